/*
 * Defines the partial undo steps, each reversing one change: a 2D layer object list, a subtree of
 * the NC tree, a move of a subtree, or the layer assignment of components. A step's Reset applies
 * the reversal to the MDIParent's tree and view. It then builds a new step that would reverse the
 * reversal and passes it to curRedoObj.AddPartial, which drops the step when its disposed property
 * is true. Place and Delete swap roles on each Reset, Replace stays Replace, and a move step keeps
 * the forward vector, so steps can pass back and forth between the undo and redo stacks. Each kind
 * overrides disposed to mean it has nothing to apply.
 */
using System;

using BeaverDll.Common;
using Beaver.Commands;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using MCppLink;
using WW.Cad.Model.Entities;

using Object3D = BeaverDll.View3D.XModel.MBaseObj;
using Beaver.Common.Partialtree;

namespace Beaver.Undo
{
	/// <summary>
	/// Base of every partial step; its defaults describe a step that does nothing: disposed is
	/// true, Reset and IsExistBlockingComponent return false, and there is no partial tree and no
	/// roof.
	/// </summary>
	public class UndoPartialBaseObj
	{
		public eUndoTyp      mTyp;
		public bool mDeleteJoints = false; // Sollen beim löschen die Anbindungen gelösch werden
		public UndoPartialBaseObj()
		{
		}
		public virtual void Dispose()
		{
		}
		/// <summary>
		/// The default of true means a bare base instance counts as empty and is skipped by
		/// UndoBaseObj.AddPartial.
		/// </summary>
		public virtual bool disposed
		{
			get
			{
				return true;
			}
		}
		public virtual bool IsExistBlockingComponent( MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			return false;
		}
		public virtual bool Reset( MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			return false;
		}
		public virtual PartNcTreeCollection partialNcTree
		{
			get
			{
				return null;
			}
		}
		protected string mText  = "";
		/// <summary>
		/// The text is copied in and out through new char arrays; setting null throws, because
		/// ToCharArray is called on the value.
		/// </summary>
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
		public virtual bool isWithRoof
		{
			get
			{
				return false;
			}
		}
	}



	//////////////
	// 2D
	//////////////
#region 2D
	public class UndoObj2D : UndoPartialBaseObj
	{
        private Obj2D mObjBuf;
        private Obj2D mObjRef;
        private LayerObjects mObjsRef;

		/// <summary>
		/// For Place the buffer stays null: reversing a placement needs only the placed object
		/// (objRef) and the list it lives in (objsRef).
		/// </summary>
		public UndoObj2D( Obj2D objBuf, eUndoTyp type, Obj2D objRef, LayerObjects objsRef)
		{
			if ( type != eUndoTyp.Place)
				mObjBuf = objBuf;

			mTyp = type;
			mObjRef = objRef;
			mObjsRef = objsRef;
		}
		/// <summary>
		/// Each case changes mObjsRef and records the inverse step. Place removes the placed object
		/// and records a Delete holding it. Delete re-adds the buffered object and records a Place
		/// of it. Replace swaps mObjRef out for mObjBuf and records a Replace with the two roles
		/// exchanged, so the next Reset swaps them back. Place and Replace do nothing when the list
		/// no longer contains mObjRef. The method returns true whenever the list is not locked,
		/// even if nothing changed.
		/// </summary>
		public override bool Reset( MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			if (disposed)
			{
				return false;
			}
			UndoObj2D undoObj = null;
			if ( mTyp == eUndoTyp.Place)
			{
				if ( mObjsRef.Contains( mObjRef))
				{
					undoObj = new UndoObj2D( mObjRef, eUndoTyp.Delete, mObjRef, mObjsRef);
					mObjsRef.Remove(mObjRef);
				}
			}
			else if ( mTyp == eUndoTyp.Delete)
			{
				undoObj = new UndoObj2D( mObjBuf, eUndoTyp.Place, mObjBuf, mObjsRef);
				mObjsRef.Add( mObjBuf);
			}
			else if ( mTyp == eUndoTyp.Replace)
			{
				if ( mObjsRef.Contains( mObjRef))
				{
					undoObj = new UndoObj2D( mObjRef, eUndoTyp.Replace, mObjBuf, mObjsRef);
					mObjsRef.Remove( mObjRef);
					mObjsRef.Add( mObjBuf);
				}
			}

			if ( undoObj != null)
			{
				curRedoObj.AddPartial(undoObj);
			}
			return true;
		}
		public override void Dispose()
		{
			mObjBuf = null;
		}
		/// <summary>
		/// A locked target list counts as disposed, so Reset does nothing and AddPartial skips any
		/// step aimed at that list.
		/// </summary>
		public override bool disposed
		{
			get
			{
				return mObjsRef.Locked;
			}
		}
	}
#endregion


	//////////////
	// 3D
	//////////////
#region 3D
	public class UndoNcTreeObj : UndoPartialBaseObj
	{
		/// <summary>
		/// Each entry holds a detached tree, a node number inside it and a node ID in the main
		/// tree. For Replace entries sourceID names the node in both trees. For Delete entries
		/// destinationID is the parent to reinsert under. For Place entries destinationID is the
		/// inserted node to remove.
		/// </summary>
		private PartNcTreeCollection mPartialNcTree;
		private MCppLink.NCTreeStructW mRefNcTree;

		public UndoNcTreeObj( MCppLink.NCTreeStructW tree, eUndoTyp typ)
		{
			mPartialNcTree = new PartNcTreeCollection();
			mRefNcTree = tree;
			mTyp = typ;
		}

		public override void Dispose()
		{
			mPartialNcTree.Dispose();
		}

		/// <summary>
		/// A step with no entries has nothing to restore.
		/// </summary>
		public override bool disposed
		{
			get
			{
				return mPartialNcTree.Count < 1;
			}
		}

		/// <summary>
		/// True when any entry's stored tree, searched from its node 0, contains IDs in the machine
		/// range eCuboid to eRoofBoard.
		/// </summary>
		public override bool isWithRoof
		{
			get
			{
				foreach (PartialNcTreeObj partialNcTreeObj in mPartialNcTree)
				{
					if ( partialNcTreeObj.sourceNcTree != null)
					{
						MCppLink.longArrayW lIDs = partialNcTreeObj.sourceNcTree.BOUGH_GetTreeIDArray(0, (int)eMachines.eCuboid, (int)eMachines.eRoofBoard);
						if (lIDs != null && lIDs.Count > 0)
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		public override PartNcTreeCollection partialNcTree
		{
			get
			{
				return mPartialNcTree;
			}
		}

		/// <summary>
		/// Swaps the stored subtrees back into the main tree in two passes. The first pass removes,
		/// for all entries, the view objects built from the current subtrees. 3D text nodes give no
		/// subtree IDs and are removed by their own ID; text groups are removed through their
		/// e3dText children.
		/// </summary>
		private bool ResetReplaceTyp( MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			bool retVal = false;
			UndoNcTreeObj undoObj = new UndoNcTreeObj(MDI.NcTree, eUndoTyp.Replace);
			undoObj.text = text;
			// Rücknahme des alten Zustandes
			foreach (PartialNcTreeObj partialNcTreeObj in mPartialNcTree)
			{
				longCollectionW treeIDs = MDI.NcTree.BOUGH_GetTreeIDs( partialNcTreeObj.sourceID );
				if ( treeIDs != null)
				{
					for (int i = 0, cnt = treeIDs.GetCount(); i != cnt; i++ )
					{
						MDI.view.DeleteTesselObj( treeIDs.GetItem(i));
					}
				}
				else if ( MDI.NcTree.NODE_GetMachineNumber( partialNcTreeObj.sourceID) == (int) eMachines.e3dText)
				{
					MDI.view.DeleteTesselObj(partialNcTreeObj.sourceID);
				}
                else if (MDI.NcTree.NODE_GetMachineNumber(partialNcTreeObj.sourceID) == (int)eMachines.e3dTextGroup)
                {
                    longArrayW refTreeIDs = MDI.NcTree.BOUGH_GetTreeIDArray(partialNcTreeObj.sourceID, (int) eMachines.e3dText, (int) eMachines.e3dText);
                    if (refTreeIDs != null)
                    {
                        for (int i = 0; i != refTreeIDs.Count; i++)
                            MDI.view.DeleteTesselObj(refTreeIDs.ItemVal(i));
                    }
                }
			}
			// Rücknahme der neuen Operation
			foreach (PartialNcTreeObj partialNcTreeObj in mPartialNcTree)
			{
				if ( partialNcTreeObj.sourceNcTree != null && partialNcTreeObj.sourceID >= 0)
				{
					// source alte das Ziel muss nochmal zurückgenommen weden
					MCppLink.NCTreeStructW sourceCopy = new MCppLink.NCTreeStructW(false);
					// The current subtree is copied into a detached tree before BOUGH_Replace
					// overwrites it; that copy becomes the entry of the new Replace step, so the
					// next Reset can swap it back.
					int nodeNr = sourceCopy.BOUGH_InsertNode(  0, true, MDI.NcTree, partialNcTreeObj.sourceID );
					if ( MDI.NcTree.BOUGH_Replace( partialNcTreeObj.sourceID, partialNcTreeObj.sourceNcTree, partialNcTreeObj.sourceID))
					{
						if ( MDI.NcTree.SOLID_Compute( partialNcTreeObj.sourceID))
						{
							// Each created solid becomes a view object. A count of zero means the
							// node has no solid; text nodes are then shown as 3D text instead.
							int count = MDI.NcTree.SOLID_CollectionCreate( partialNcTreeObj.sourceID);
							if (count != 0)
							{
								for ( int ii = 0; ii < count; ii++) // falls durch das replace ein Kasten zum Dach wird
								{
									Object3D tesselObj = Object3D.CreateFromSolid( MDI.NcTree, ii );
									if (tesselObj != null)
									{
										MDI.view.AddTesselObj( tesselObj );
									}
								}
							}
							else if ( MDI.NcTree.NODE_GetMachineNumber( partialNcTreeObj.sourceID) == (int) eMachines.e3dText)
							{
								MDI.view.Add3DTextTesselObj( partialNcTreeObj.sourceID ,false);
							}
                            else if (MDI.NcTree.NODE_GetMachineNumber(partialNcTreeObj.sourceID) == (int)eMachines.e3dTextGroup)
                            {
                                longArrayW refTreeIDs = MDI.NcTree.BOUGH_GetTreeIDArray(partialNcTreeObj.sourceID, (int)eMachines.e3dText, (int)eMachines.e3dText);
                                if (refTreeIDs != null)
                                {
                                    for (int i = 0; i != refTreeIDs.Count; i++)
                                        MDI.view.Add3DTextTesselObj( refTreeIDs.ItemVal(i),false);
                                }
                            }
							// Recorded only when the solid could be computed; retVal becomes true
							// once any entry gets this far.
							undoObj.AddPartialTree( sourceCopy, nodeNr, partialNcTreeObj.sourceID );
							retVal = true;
						}
					}
				}
			}
			if ( !undoObj.disposed)
			{
				curRedoObj.AddPartial( undoObj );
			}
			return retVal;
		}

		/// <summary>
		/// Undoes a placement by deleting each placed subtree. Before deletion the subtree at
		/// destinationID is copied into a detached tree and recorded with its parent ID as
		/// destination. That is the form ResetDeleteTyp needs to reinsert it under the same parent.
		/// retVal holds only the result of the last DeleteBough call.
		/// </summary>
		private bool ResetPlaceTyp( MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			bool retVal = false;
			UndoNcTreeObj undoObj = new UndoNcTreeObj(MDI.NcTree, eUndoTyp.Delete);
			undoObj.text = text;
			try
			{
				foreach ( PartialNcTreeObj partialNcTreeObj in mPartialNcTree)
				{
					if ( partialNcTreeObj.destinationID >= 0 && partialNcTreeObj.sourceID >= 0)
					{ // das Hinzugefügt Objekt muss gelöscht werden	
						MCppLink.NCTreeStructW copy = new MCppLink.NCTreeStructW(false);
						int nodeNr = copy.BOUGH_InsertNode(  0, true, MDI.NcTree, partialNcTreeObj.destinationID, true);
						// NODE_GetParentID reads the current node, so NODE_SetCurrent must succeed
						// first; the short-circuit also skips entries whose copy failed (nodeNr
						// below zero).
						if (nodeNr >= 0 && MDI.NcTree.NODE_SetCurrent(partialNcTreeObj.destinationID))
						{
							int parentID = MDI.NcTree.NODE_GetParentID();  											
							undoObj.AddPartialTree( copy, nodeNr, parentID);
							// mDeleteJoints is set by UndoBaseObj.Reset, true only when its
							// operation has a single partial.
							retVal = MDI.view.DeleteBough( partialNcTreeObj.destinationID, false, mDeleteJoints);
						}
					}
				}
			}
			catch(Exception e)
			{
				// Any exception is logged and ends the method with false; the inverse step
				// gathered so far is not passed to curRedoObj.
				Globals.AddError(e);
				return false;
			}
			if ( !undoObj.disposed)
			{
				curRedoObj.AddPartial( undoObj);
			}
			return retVal;
		}

		/// <summary>
		/// Undoes a deletion by reinserting each stored subtree under destinationID and rebuilding
		/// its view objects. It records a Place step whose destination is the new node, so
		/// ResetPlaceTyp can remove it again. Each failure throws and ends in a logged false: an
		/// insert result not above zero, a solid that cannot be computed, or no entry recorded at
		/// all.
		/// </summary>
		private bool ResetDeleteTyp( MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			bool retVal = false;
			UndoNcTreeObj undoObj = new UndoNcTreeObj(MDI.NcTree, eUndoTyp.Place);
			undoObj.text = text;
			try
			{
				foreach ( PartialNcTreeObj partialNcTreeObj in mPartialNcTree)
				{
					if ( partialNcTreeObj.destinationID >= 0 && partialNcTreeObj.sourceNcTree != null && partialNcTreeObj.sourceID >= 0)
					{
						// Knoten in den Baum einfügen 
						int nodeNr = MDI.NcTree.BOUGH_InsertNode( partialNcTreeObj.destinationID, true, partialNcTreeObj.sourceNcTree, partialNcTreeObj.sourceID);
						if (nodeNr > 0)
						{
							// ein 3D-Objekt erzeugen und anzeigen
							if (MDI.NcTree.SOLID_Compute( nodeNr))
							{
								longArrayW listCopiedObj = new longArrayW();
								//baue alle Solids zusammen und erzeuge je einen Body
								int cnt = MDI.NcTree.SOLID_CollectionCreate( nodeNr);
								if ( cnt > 0)
								{	
									MCppLink.NCTreeStructW srcCopy = new MCppLink.NCTreeStructW(false);
									// The copy is taken after the solids are created and before
									// nodeNr is overwritten for the connected nodes below.
									int srcNodeNr = srcCopy.BOUGH_InsertNode(  0, true, MDI.NcTree, nodeNr, true);
									for ( int ii = 0; ii < cnt; ii++)
									{	
										Object3D tesselObj = Object3D.CreateFromSolid( MDI.NcTree , ii);
										if (tesselObj != null)
										{
											MDI.view.AddTesselObj( tesselObj);
											// The tree IDs of the tessellated solids are collected
											// and handed to Revise on the connected list.
											listCopiedObj.Add( MDI.NcTree.SOLID_GetTreeID(ii) );
										}
									}
									undoObj.AddPartialTree( srcCopy, srcNodeNr, nodeNr);
									// Each connected node left after the two Revise calls has its
									// view objects deleted and rebuilt from freshly computed
									// solids. nodeNr is overwritten in this loop; the Place entry
									// above already holds the inserted node.
									longArrayW connected = MDI.NcTree.BOUGH_GetConnectedIDs( nodeNr, true);
									if ( connected != null)
									{
										connected.Revise();
										connected.Revise( listCopiedObj);
										for ( int ii = 0; ii < connected.Count; ii ++ )
										{
											nodeNr = (int) connected.ItemVal(ii);
											MDI.view.DeleteBoughObjects( nodeNr );
											MDI.NcTree.SOLID_Compute( nodeNr);
											cnt = MDI.NcTree.SOLID_CollectionCreate(nodeNr);
											for ( int iii = 0; iii != cnt; iii++ )
											{

												Object3D tesselObj = Object3D.CreateFromSolid( MDI.NcTree, iii);
												MDI.view.AddTesselObj( tesselObj);
											}
										}
									}
								}
								else
								{ // als Textobj anzeigen
									// Without solids the node is still recorded as placed; only 3D
									// text and text groups get view objects here.
									MCppLink.NCTreeStructW srcCopy = new MCppLink.NCTreeStructW(false);
									int srcNodeNr = srcCopy.BOUGH_InsertNode(  0, true, MDI.NcTree, nodeNr, true);
									undoObj.AddPartialTree( srcCopy, srcNodeNr, nodeNr);
									if (MDI.NcTree.NODE_GetMachineNumber(nodeNr) == (int) eMachines.e3dText)
									{
										MDI.view.Add3DTextTesselObj( nodeNr ,false);
									}
                                    else if (MDI.NcTree.NODE_GetMachineNumber(nodeNr) == (int) eMachines.e3dTextGroup)
                                    {
                                        longArrayW refTreeIDs = MDI.NcTree.BOUGH_GetTreeIDArray(nodeNr, (int) eMachines.e3dText, (int) eMachines.e3dText);
                                        if (refTreeIDs != null)
                                        {
                                            for (int i = 0; i != refTreeIDs.Count; i++)
                                                MDI.view.Add3DTextTesselObj( refTreeIDs.ItemVal(i) ,false);
                                        }
                                    }
								}
							}
							else
							{
								throw new Exception("can't SOLID_Compute( id )");
							}
						}
						else
						{
							throw new Exception("can't BOUGH_InsertNode");
						}
					}
				}

				// An empty inverse step is treated as a failure and leads to the exception below.
				if ( !undoObj.disposed)
				{
					curRedoObj.AddPartial( undoObj );
					retVal = true;
				}
				else
				{
					throw new Exception("can't AddPartial( redoObj )");
				}
			}
			catch(Exception e)
			{
				Globals.AddError(e);
				return false;
			}
			return retVal;
		}
		/// <summary>
		/// Dispatches on mTyp; any other type shows a message box and returns false.
		/// </summary>
		public override bool Reset( MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			bool retVal = false;
			switch ( mTyp)
			{
				case eUndoTyp.Replace :
					retVal = ResetReplaceTyp( MDI, IsUndo, curRedoObj);
					break;
				case eUndoTyp.Place :
					retVal = ResetPlaceTyp( MDI, IsUndo, curRedoObj);
					break;
				case eUndoTyp.Delete :
					retVal = ResetDeleteTyp( MDI, IsUndo, curRedoObj);
					break;
				default :
					MessageBoxEx.Show("Unbekannter Undo-Typ in UndoNcTreeObj::Redo");
					break;
			}
			return retVal;
		}

		/// <summary>
		/// For each entry's stored tree, takes the IDs in the normal machine range. Each ID is made
		/// current in the main tree and CmdMdiBase.StopCommand is asked; the first ID for which
		/// both return true makes the check true. StopCommand is not called for IDs that cannot be
		/// made current.
		/// </summary>
		public override bool IsExistBlockingComponent( MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			MCppLink.NCTreeStructW tree = MDI.NcTree;
			foreach ( PartialNcTreeObj partialTree in mPartialNcTree)
			{
				longArrayW lIDs = partialTree.sourceNcTree == null ? null : partialTree.sourceNcTree.BOUGH_GetTreeIDArray( 0, (int)eMachines.eNormalMachinesBegin, (int)eMachines.eNormalMachinesEnd );
				for (int i = 0; lIDs != null && i < lIDs.Count; i++)
				{
					if ( tree.NODE_SetAsCurrent( lIDs.ItemVal(i)) && CmdMdiBase.StopCommand( MDI))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Arguments reach PartialNcTreeObj in the same order: detached tree, node in it, node in
		/// the main tree.
		/// </summary>
		public void AddPartialTree( MCppLink.NCTreeStructW sourceTree, int sourceID, int destinationID )
		{
			PartialNcTreeObj ncTree = new PartialNcTreeObj( sourceTree, sourceID, destinationID);
			mPartialNcTree.Add( ncTree );
		}
	}

	/// <summary>
	/// Reverses a translation of one subtree. The subtree's IDs are read once in the constructor,
	/// and both the view cache and the tree are moved by the stored vector or by its negation.
	/// </summary>
	public class UndoNcTreeMoveObj : UndoPartialBaseObj
	{
		private VecXYZ mRedoMoves;
		private VecXYZ mUndoMoves;
		private int mMoveNodeID = -1;
        private longCollectionW mMovedIDs;

		public UndoNcTreeMoveObj( MDIParent MDI, int MoveID, VecXYZ MoveVecInCm)
		{
			if (MoveVecInCm == null || MDI == null) 
			{
				throw new NullReferenceException("Undo: Verschiebung oder mdiParent nicht festgelegt!");
			}
			mMoveNodeID = MoveID;
			// Captured at construction; a node without subtree IDs gives an empty collection, and
			// MoveVisuList then moves nothing.
			mMovedIDs = MDI.NcTree.BOUGH_GetTreeIDs(mMoveNodeID);
			if ( mMovedIDs == null)
				mMovedIDs = new longCollectionW(0);

			// The vector is copied, and mUndoMoves is its negation, e.g. (250, 0, -40) gives
			// (-250, 0, 40).
			mRedoMoves = new VecXYZ( MoveVecInCm);
			mUndoMoves = (mRedoMoves) * (-1.0);
		}

		public override void Dispose()
		{
		}
		/// <summary>
		/// Always false, so every move step is kept by AddPartial.
		/// </summary>
		public override bool disposed
		{
			get
			{
				return false;
			}
		}
		public override PartNcTreeCollection partialNcTree
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Replaces each cached object whose tree ID is in mMovedIDs with the object returned by
		/// TransformCoordinates; other objects stay as they are.
		/// </summary>
		private void MoveVisuList( MObjCollection VisuList, VecXYZ MoveVec)
		{
			Matrix43 moveMatrix = Matrix43.Translation( MoveVec.X, MoveVec.Y, MoveVec.Z) ;

			for ( int i = 0; i < VisuList.Count; i++ )
			{
				Object3D curVisuObj = VisuList[i];
				if (mMovedIDs.Find( curVisuObj.mTreeID ) >=0)
				{
					VisuList[i] = curVisuObj.TransformCoordinates( moveMatrix);
				}
			}
		}
		private void SetMovement( MDIParent MDI, VecXYZ moveVec )
		{
			MCppLink.Matrix43W mm = Matrix43.ConvertToMatrix43W( Matrix43.Translation(moveVec.X, moveVec.Y, moveVec.Z), 1.0 );
			MDI.NcTree.BOUGH_TranslationCoordinates( this.mMoveNodeID, mm);
		}
		/// <summary>
		/// Undo applies the negated vector, redo the forward one. In both cases the new step is
		/// built with the forward vector, so Reset applies the matching direction on whichever
		/// stack it lands. The cache moves by the vector divided by 100 while the tree gets it
		/// unscaled: with mUndoMoves (-250, 0, 40) the cache moves by (-2.5, 0, 0.4).
		/// </summary>
		public override bool Reset(MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			if ( MDI == null)
			{
				return false;
			}
			UndoNcTreeMoveObj undoObj = null;
			if ( IsUndo)
			{
				MoveVisuList( MDI.D3DModelCache.objCollection, mUndoMoves / 100.0);
				SetMovement( MDI, mUndoMoves );
				// The new step re-reads the subtree IDs from the tree as it is now.
				undoObj = new UndoNcTreeMoveObj( MDI, mMoveNodeID, mRedoMoves);
				undoObj.text = text;
			}
			else 
			{
				MoveVisuList( MDI.D3DModelCache.objCollection, mRedoMoves / 100.0);
				SetMovement(MDI, mRedoMoves );
				undoObj = new UndoNcTreeMoveObj(MDI, mMoveNodeID, mRedoMoves );
				undoObj.text = text;
			}
			if (!undoObj.disposed)
			{ 
				curRedoObj.AddPartial( undoObj );
			}
			return true;
		}
	}
#endregion

#region Layer
	/// <summary>
	/// Restores the layer numbers of components. mCompoIds and mLayerNumbers are parallel, index i
	/// of one matching index i of the other, which Add keeps by appending to both.
	/// </summary>
	public class UndoLayerObj : UndoPartialBaseObj
	{
		public intCollection mCompoIds;
		public intCollection mLayerNumbers;
		public int mLayerID = -1;
		public UndoLayerObj( int layerID)
		{
			mCompoIds = new intCollection();
			mLayerNumbers = new intCollection();
			mLayerID = layerID;
		}

		public void Add( int CompoId, int oldLayer)
		{
			mCompoIds.Add( CompoId );
			mLayerNumbers.Add( oldLayer );
		}
		/// <summary>
		/// For each component that can be made current, the inverse step records its present layer.
		/// The stored layer is then written to the tree and, when a cached view object exists, to
		/// that object too; other components are skipped and left out of the inverse. retVal is
		/// true only if some view object was updated. Afterwards mLayerID becomes the current
		/// layer, and all layers are made visible when undoing but not when redoing.
		/// </summary>
		public override bool Reset( MDIParent MDI, bool IsUndo, UndoBaseObj curRedoObj)
		{
			try
			{
				// hole den Baum und alle vorhandenen tesselObjs
				bool retVal = false;
				MCppLink.NCTreeStructW tree = MDI.NcTree;
				int cnt = mCompoIds.Count;

				UndoLayerObj undoObj = new UndoLayerObj(  mLayerID);
				undoObj.text = text;
				for(int i = 0; i < cnt; i++)
				{
					int id = mCompoIds[i].mVal;
					if (tree.NODE_SetAsCurrent(id))
					{
						tree.NODE_GetLayerNumber();
						undoObj.Add( id, tree.NODE_GetLayerNumber() );
						tree.NODE_SetLayerNumber( mLayerNumbers[i].mVal );
						Object3D tesselObj = MDI.D3DModelCache.FindTesselObj( id );
						if ( tesselObj != null )
						{
							// The view object keeps its layer number as a short.
							tesselObj.mLayerNumber = (short) mLayerNumbers[i].mVal;
							retVal = true;
						}
					}
				}
				MDI.project.CurrentLayer = mLayerID;
                MDI.RefreshLayerComboBox();
				if ( IsUndo )
				{
					MDI.project.AllLayersVisible = true;
				}
				else
				{
					MDI.project.AllLayersVisible = false;

				}
				// Added unconditionally; AddPartial drops it if no component was recorded.
				curRedoObj.AddPartial( undoObj);
				return retVal;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}
		}

		public override bool disposed
		{
			get
			{
				return mCompoIds.Count < 1;
			}
		}
	}

#endregion
}
