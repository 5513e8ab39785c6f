/*
 * Declares the nested helper types of the 2D single-component drawing view. MachineValue holds a
 * caption with an optional number and appendix text, and MachineData bundles eight of them.
 * MachineAngle records a side, pitch and Z angle, stored in the typed MachineAngleCollection.
 * RetransObject pairs an Obj2D with a part item index, and private enums name sides, views, boring
 * types and eHeartKervType values.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using BeaverDll;
using BeaverDll.View2D;
using BeaverTBar;
using DevComponents.DotNetBar;
using WW.Cad.Model.Entities;

#pragma warning disable IDE0017, IDE1006

namespace Beaver
{
	public partial class ChildSingleCompDrawing2D : ChildView2D
	{
		#region public class definitions

		public partial class MachineValue
		{
			/// <summary>
			/// Caption-only entry: hasValue stays false, so FullString returns the caption alone.
			/// </summary>
			public MachineValue( string sOnlyHeadline )
			{
				mCaption = sOnlyHeadline;
				mValid = true;
			}
			/// <summary>
			/// Entry with a number, so FullString joins the caption, the formatted value and the
			/// appendix.
			/// </summary>
			public MachineValue( string sCaption, string sValueAppendix, double dValue )
			{
				mCaption = sCaption;
				mValue = dValue;
				mValueAppendix = sValueAppendix;
				mHasValue = true;
				mValid = true;
			}
			public string caption
			{
				get
				{
					return mCaption;
				}
			}
			public string FullString
			{
				get
				{
					if ( !mHasValue ) 
						return mCaption;
					// A degree-sign appendix formats the value with ConvertToText2, while any
					// other appendix uses ConvertToText with false.
					return mCaption + ( mValueAppendix == "°" ? ProjectData.ConvertToText2( mValue ) : ProjectData.ConvertToText( mValue, false ) ) + mValueAppendix;
				}
			}
			public bool hasValue
			{
				get
				{
					return mHasValue;
				}
			}
			public bool valid
			{
				get
				{
					return mValid;
				}
			}
		};

		public class MachineData
		{
			public MachineData() {}
			
			/// <summary>
			/// Only the four Abgrat and Auskehl entries get fresh MachineValue instances, so the
			/// title, pitch and mash angles keep their contents.
			/// </summary>
			public void ClearCNCValues()
			{
				mAbgratTitle  = new MachineValue();
				mAbgratTitle2 = new MachineValue();
				mAuskehlTitle = new MachineValue();
				mAuskehlTitle2 = new MachineValue();
			}

			public MachineValue mTitle = new MachineValue();
			public MachineValue mPartPitch = new MachineValue();
			public MachineValue mMashAngleL = new MachineValue();
			public MachineValue mMashAngleR = new MachineValue();
			public MachineValue mAbgratTitle = new MachineValue();
			public MachineValue mAbgratTitle2 = new MachineValue();
			public MachineValue mAuskehlTitle = new MachineValue();
			public MachineValue mAuskehlTitle2 = new MachineValue();
		};

		public class MachineAngle
		{
			public MachineAngle( int side, double pitch, double angle )
			{
				mSide = side;
				mPitch = pitch;
				mAngleZ = angle;
			}

			public double mPitch;
			public double mAngleZ;
			public int mSide = -1;

		};
		public class MachineAngleCollection : CollectionBase
		{
			public int Add(MachineAngle obj)
			{
				// Returns the list index at which the angle was stored.
				return List.Add(obj);
			}

			public MachineAngle this[int i]
			{
				// The cast throws InvalidCastException if a non-MachineAngle entry reached the
				// list through the IList interface.
				get { return (MachineAngle)List[i]; }
				set { List[i] = value; }
			}
		}

		#endregion
		#region private class definitions

		private class RetransObject
		{
			public RetransObject( Obj2D obj, int partItem )
			{
				mObj = obj;
				mPartItem = partItem;
			}
			public Obj2D mObj;
			public int mPartItem = -1;
		};

		private class RetransObjectCollection : CollectionBase
		{
			public void Add( RetransObject obj )
			{
				List.Add( obj );
			}
		}

		private enum eSides
		{
			/// <summary>
			/// The explicit numbers fix each side's integer value from 0 to 5.
			/// </summary>
			left = 0,
			right = 1,
			top = 2,
			bottom = 3,
			foot = 4,
			head = 5
		}

		private enum eView
		{
			side,
			top,
			cross
		}

		private enum eBoringType
		{
			normal = 0,
			geneigt = 1,
			stirnseitig = 2
		}
		private enum eHeartKervType
		{
			normal = 0,
			spitz = 1
		}

		#endregion
	}
}
