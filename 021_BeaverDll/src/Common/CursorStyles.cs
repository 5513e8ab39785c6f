/*
 * Turns a mouse mode into a Windows Forms cursor and keeps a previous mode so the earlier cursor
 * can be shown again. SetCurrentTyp moves the current mode into the old slot only when the mode
 * actually changes. The typ and oldTyp properties write their fields directly and skip that
 * tracking. Custom cursors are read from embedded resources found by way of the CursorStyles type.
 * The key mode only affects the text returned by GetKeyText.
 */
using System.Windows.Forms;

namespace BeaverDll.Common
{
	/// <summary>
	/// Summary description for CursorStyles.
	/// </summary>
	public class CursorStyles
	{
		/// <summary>
		/// The upper-case members at the end are aliases that share values with earlier members.
		/// For example, CLICK_POINT equals Pick, and both DEFAULT_POINT and eMouseNotPickable equal
		/// Null, so a switch case matches either name.
		/// </summary>
		public enum eMouseTyp{Null, Pick, Move, Rotation, Zoom , Selected,
							SelectedEdge, Move2DBackgroundPaper, PickNem, MoveNem, RotationNem,
							ZoomNem, SelectNem, SelectEdgeNem, MultySelect, eMouseErrorPickable,
							Move3DOrbitActive,
							MovingCross,
							ZoomRecActive,
							PickFrame,
							PickActive,
							Default,
							MultySelectBox,
							MoveView,
							XtendedCrosswire,
							Crosswire,
							Normal,
							Cross,
							Standard,
							MultiSelect,
							SelectElement,
							InitStyle,
							empty,
							arrow,
							Crosshair,
							CLICK_POINT = Pick,
							CLICK_POINTN = PickNem,
							ROTATE_POINTN = RotationNem,
							MOVE_POINTN = MoveNem,
							ZOOM_POINTN = ZoomNem,
							ROTATE_POINT = Rotation,
							MOVE_POINT = Move,
							ZOOM_POINT = Zoom,
							DEFAULT_POINT = Null,
							eMouseNotPickable = Null
};
		/// <summary>
		/// Aliases share values too: KEY_SHIFT and Point equal ShiftKey, while KEY_NULL, Normal and
		/// cross equal Null.
		/// </summary>
		public enum eKeyTyp{Null, ShiftKey, ContolKey, eShift, minus, ktRepeatKey, KEY_SHIFT = ShiftKey, KEY_NULL = Null, Point = ShiftKey, Normal = Null, cross = Null };

		/// <summary>
		/// Begins in Rotation mode. The old mode and the key mode start at their enum defaults,
		/// Null.
		/// </summary>
		private eMouseTyp mMouseTyp = eMouseTyp.Rotation;
		private eMouseTyp mMouseOldTyp;
		private eKeyTyp mKeyTyp;

		private Cursor mCMultySelect;
		
		public CursorStyles()
		{
			// The multi-select cursor is loaded once here and returned by GetCursor for every
			// MultySelect request.
			mCMultySelect = new Cursor(typeof(CursorStyles), "Cursors.MultySelect.cur");
		}

		/// <summary>
		/// Any mode without a case, such as Null and its aliases or later members like Crosshair,
		/// gets Cursors.Default. Each Nem case builds a new Cursor from a resource on every call.
		/// </summary>
		private Cursor GetCursor(eMouseTyp Typ)
		{
			Cursor retC;
			switch (Typ)
			{
				case eMouseTyp.Pick:
					retC = Cursors.Arrow;
					break;
				case eMouseTyp.Move:
					retC = Cursors.Hand;
					break;
				case eMouseTyp.Rotation:
					retC = Cursors.SizeAll;
					break;
				case eMouseTyp.Zoom:
					retC = Cursors.NoMove2D;
					break;
				case eMouseTyp.Selected:
					retC = Cursors.Help;
					break;
				case eMouseTyp.SelectedEdge:
					retC = Cursors.HSplit;
					break;
				case eMouseTyp.Move2DBackgroundPaper:
					retC = Cursors.SizeAll;
					break;	
				case eMouseTyp.PickNem:
					retC = new Cursor(typeof(CursorStyles), "Cursors.MyMausNormal.cur");
					break;
				case eMouseTyp.MoveNem:
					retC = new Cursor(typeof(CursorStyles), "Cursors.MYMausHand.cur");
					break;
				case eMouseTyp.RotationNem:
					retC = new Cursor(typeof(CursorStyles), "Cursors.MyMausDreh.cur");
					break;
				case eMouseTyp.ZoomNem:
					retC = new Cursor(typeof(CursorStyles), "Cursors.MyMausZoom.cur");
					break;
				case eMouseTyp.SelectNem:
					retC = new Cursor(typeof(CursorStyles), "Cursors.MyMausNormal.cur");
					break;
				case eMouseTyp.SelectEdgeNem:
					retC = new Cursor(typeof(CursorStyles), "Cursors.MyMausNormal.cur");
					break;
                case eMouseTyp.MultySelect:
                    // Returns the cached instance directly instead of building a new one.
                    return mCMultySelect;
                default:
					retC = Cursors.Default ; 
					break;
			}
			return retC ;
		}

		public string GetKeyText()
		{
			string keyText = "";
			// Only ShiftKey and its aliases produce "SHIFT"; every other key mode gives an empty
			// string.
			if (mKeyTyp == eKeyTyp.ShiftKey) keyText = "SHIFT";
			return keyText;
		}
		public Cursor GetCursor()
		{
			return GetCursor(mMouseTyp);
		}
		public Cursor GetOldCursor()
		{
			return GetCursor(mMouseOldTyp);
		}

		public void SetOldTyp(eMouseTyp Typ)
		{
			// Changes only the old mode; the current mode stays as it is.
			if (Typ != mMouseOldTyp) mMouseOldTyp = Typ;
		}
		/// <summary>
		/// Example: with the current mode Rotation, SetCurrentTyp(Zoom) makes the old mode Rotation
		/// and the current mode Zoom. Calling it again with Zoom changes nothing, so GetOldCursor
		/// still returns SizeAll.
		/// </summary>
		public void SetCurrentTyp(eMouseTyp Typ)
		{
			if(Typ != mMouseTyp)
			{
				mMouseOldTyp = mMouseTyp;
				mMouseTyp = Typ;
			}
		}

		public eMouseTyp typ
		{
			get{return mMouseTyp;}
			// Direct assignment; the previous mode is not saved into the old slot.
			set{mMouseTyp = value;}	
		}

		public eKeyTyp keyTyp
		{
			get{return mKeyTyp;}
			set{mKeyTyp = value;}	
		}


		public eMouseTyp oldTyp
		{
			get{return mMouseOldTyp;}
			set{mMouseOldTyp = value;}
		}
	}
}
