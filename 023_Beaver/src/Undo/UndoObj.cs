/*
 * Groups partial steps into one undoable operation and keeps operations in lists.
 * UndoBaseObj.Reset runs every partial step against the MDIParent and collects the inverse steps
 * in a fresh UndoBaseObj. That object goes onto the redo stack when undoing and onto the undo
 * stack when redoing, but only if some inverse step was kept. The operation's text follows the
 * last non-empty text among the partials it receives.
 */
using System;
using Beaver.Common.Partialtree;

namespace Beaver.Undo
{
	// Sammlung aller Teiländerungen
	// eine Undo/Redo Operation besteht aus einem UndoBaseObj, also mehrerern UndoPartialBaseObjs
	public class UndoBaseObj
	{
		// Teilobjekt der Gesamten Veränderungsoperation
		public class UndoPartialBaseObjCollection : System.Collections.ArrayList
		{
			// Element zur Liste hinzufügen
			public virtual void Add(UndoPartialBaseObj undoObj) 
			{
				base.Add( undoObj );
			}
			// Indexoperator
			public UndoPartialBaseObj this[int i] 
			{
				get { return (UndoPartialBaseObj) base[i];}
				set { base[i] = value; }
			}
		}
		protected string mText  = "";
		protected UndoPartialBaseObjCollection mPartials = new UndoPartialBaseObjCollection();

		public UndoBaseObj()
		{
		}

		/// <summary>
		/// Disposed partials are not stored; a partial with non-empty text overwrites the
		/// operation's text, so the last one wins. A null argument or any other exception is
		/// swallowed, and nothing is stored.
		/// </summary>
		public void AddPartial(UndoPartialBaseObj obj)
		{
			try
			{
				if (obj.disposed)
				{
					return;
				}
				if (obj.text.Length != 0)
				{
					mText = obj.text;
				}
				mPartials.Add(obj);
			}
			catch(Exception )
			{
			}
		}
		public UndoPartialBaseObjCollection partials
		{
			get
			{
				return mPartials;
			}
		}
		public virtual void Dispose()
		{
			foreach(UndoPartialBaseObj partialObj in mPartials)
			{
				partialObj.Dispose();
			}
		}
		/// <summary>
		/// Also true when there are no partials.
		/// </summary>
		public virtual bool disposed
		{
			get
			{
				foreach(UndoPartialBaseObj partialObj in mPartials)
				{
					if (!partialObj.disposed)
						return false;
				}
				return true;
			}
		}

		public virtual bool isWithRoof
		{
			get
			{
				foreach(UndoPartialBaseObj partialObj in mPartials)
				{
					if (partialObj.isWithRoof)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Results of the partial Resets are ignored; the operation counts as done only when at
		/// least one inverse step was collected.
		/// </summary>
		public virtual bool Reset( MDIParent MDI, bool IsUndo )
		{
			// veraltete Objs löschen
			MDI.D3DModelCache.ClearReplaceObjs();
			// neue UndoObj vorbereiten
			UndoBaseObj undoObj = new UndoBaseObj();
			
			foreach (UndoPartialBaseObj partialObj in mPartials)
			{
				// Joints are deleted along with a bough only when the operation has exactly one
				// partial.
				partialObj.mDeleteJoints = mPartials.Count == 1;
				partialObj.Reset( MDI, IsUndo, undoObj);
			}
			if ( !undoObj.disposed )
			{	
				if ( IsUndo)
				{
					// neue UndoObj hinzufügen
					MDI.AddRedo( undoObj);
				}
				else
				{
					MDI.AddUndo( undoObj);
				}
				return true;
			}
			return false;
		}
		public virtual PartNcTreeCollection partialNcTree
		{
			get
			{
				return null;
			}
		}
		public string text
		{
			get
			{
				return new string( mText.ToCharArray());
			}
			set
			{
				mText = new string( value.ToCharArray());
			}
		}
	}
	public class UndoObjCollection : System.Collections.ArrayList
	{
		public virtual void Insert(int i, UndoBaseObj undoObj) 
		{
			base.Insert( i, undoObj );
		}
		public virtual void Add(UndoBaseObj undoObj) 
		{
			base.Add( undoObj );
		}
		/// <summary>
		/// Wraps one partial in a new operation; the operation is added even when AddPartial
		/// dropped the partial as disposed.
		/// </summary>
		public virtual void Add(UndoPartialBaseObj undoObj) 
		{
			UndoBaseObj undoBaseObj = new UndoBaseObj();
			undoBaseObj.AddPartial( undoObj );
			base.Add( undoBaseObj );
		}
		public virtual int IndexOf(UndoBaseObj undoObj) 
		{
			return base.IndexOf( undoObj); 
		}
		public virtual bool Contains(UndoBaseObj undoObj)
		{
			return base.Contains(undoObj);
		}
		public virtual void Remove(UndoBaseObj undoObj)
		{
			base.Remove(undoObj);
		}
		public UndoBaseObj this[int i]
		{
			get { return (UndoBaseObj) base[i];}
			set { base[i] = value; }
		}
		public void Dispose()
		{
			foreach ( UndoBaseObj undoObj in this)
			{
				undoObj.Dispose();
			}
		}
	}
}
