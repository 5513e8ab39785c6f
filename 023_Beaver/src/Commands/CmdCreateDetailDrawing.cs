/*
 * Creates a scaled detail view from a rectangular window of the drawing. The first two clicks span
 * the window and the third places it. A scale dialog then copies the clipped contents of the
 * visible layers into a new partial graphics. For a non-zero partial, hidden-line results of its
 * model objects are added as well. Mouse moves show the rubber rectangle and then its moved copy.
 * Right clicks step back or end the command.
 */
#region Using directives

using System;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver.Undo;
using Beaver.Forms;
using Beaver.Intern.Views;
using System.Collections.Generic;


#endregion

namespace Beaver.Commands
{
	public class CmdCreateDetailDrawing : CmdCreateObj2D
	{
		/// <summary>
		/// This is the window captured at the third click and used as the clip area.
		/// </summary>
		private Rect2D mRect;

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Initializes a new instance of CmdCreateDetailDrawing.
		/// </summary>
		public CmdCreateDetailDrawing(MDIParent parent) : base(parent)
		{
			mTextFunction = mChildView.mnuCreDetail.Text;
			mTextStep1 = mMdiParent.StrMan.sel.Start_Pt_Sel;
			mTextStep2 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
			mTextStep3 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
			ShowCurrendStatus();

			// The detail is taken from the currently selected partial, and picking stays off while
			// the command runs.
			mGraphic = mChildView.graphics2D[mChildView.PartialItem];
			Globals.mPickEnable = false;
		}

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when the container is clicked.
		/// </summary>
		public override void OnContainerClick(object sender, EventArgs e)
		{
			try
			{
				if (mMouseButtonMiddle) return;

				if (mMouseButtonRigth)
				{
					// Right click: any step still above zero restarts at step 1; only reaching
					// zero clears the command and its preview.
					mStep--;
					if (mStep != 0) SetStep1();
					else
					{
						mMdiParent.CommandsClear(false);
						mChildView.ClearRunningObjs();
						mChildView.RefreshRunnings();
					}
				}
				else
				{
					mStep++;
					switch (mStep)
					{
						case 2:
							ShowCurrendStatus();
							break;

						case 3:
							// The last running object is the rubber rectangle that
							// OnContainerMouseMove drew in step 2; it is kept, with a changed pen,
							// as the window.
							mRect = (Rect2D) mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1];
							mRect.mPenStyle = 0;
							mRect.mPenIndex = 10;

							ShowCurrendStatus();
							break;

						case 4:
							// The dialog starts from the current scale and returns the detail
							// scale in mDistance.
							AuxLineParaDlg cDlgPara = new AuxLineParaDlg(this, mGraphic.mMasure, mMdiParent.StrMan.FindStringByKey("Maszstab"),
																		 false);
							cDlgPara.ShowDialog(mMdiParent.ActiveChild);

							if (cDlgPara.isOK)
							{
								Obj2DList ObjList = new Obj2DList();

								// The new partial carries the dialog scale, and its first layer
								// receives every copied object.
								D2DPartialGraphics cPgMaster = new D2DPartialGraphics(mChildView.graphics2D);
								cPgMaster.mMasure = cDlgPara.mDistance;
								PartialObjects theNewPartialDrawingObjs = new PartialObjects(
									"Detail    M  1 : " + cPgMaster.mMasure, null, null, null, mMdiParent.StrMan.FindStringByKey("Layer-0"));
								LayerObjects theNewLayerObjs = (LayerObjects) theNewPartialDrawingObjs[0];
								// Pt1 and Pt2 are the lower-left and upper-right window corners,
								// computed from the centre and size.
								VecXY Pt1 = new VecXY(mRect.mCenter.X - (mRect.mWidth * 0.5), mRect.mCenter.Y - (mRect.mHeight * 0.5));
								VecXY Pt2 = new VecXY(Pt1.X + mRect.mWidth, Pt1.Y + mRect.mHeight);
								// factor is the current scale divided by the detail scale; for
								// example, 10 / 2 = 5 enlarges fivefold. The origin is set so the
								// first corner mP1 maps onto the placement point mP2.
								double factor = mGraphic.mMasure / cDlgPara.mDistance;
								mMatrix = Matrix43.Scal(factor, factor, factor);
								mMatrix.SetOrigin(mP2 - mMatrix.MultPoint2(mP1));

								// This is the partial count before the add, used at the end to
								// select the new partial.
								byte num = (byte) mChildView.graphics2D.mPartials.Count;
								mChildView.graphics2D.Add(cPgMaster);

								double dblMasure = mGraphic.mMasure;
								// While the layers are clipped, the scale holds the
								// detail-to-current ratio; the original value is put back right
								// after the loop.
								mGraphic.mMasure = cDlgPara.mDistance / dblMasure;
								foreach (LayerObjects Layer in mChildView.graphics2D.thePartialObjs)
								{
									// Only visible layers whose TypeNum is not -1 are clipped.
									if (Layer.Visible && Layer.TypeNum != -1)
									{
										foreach (Obj2D Obj in Layer)
										{
											ObjList.Add(Obj.Clip(Pt1, Pt2));
										}
									}
								}
								mGraphic.mMasure = dblMasure;

								if (ObjList.Count != 0)
								{
									foreach (Obj2D Obj in ObjList)
									{
										theNewLayerObjs.Add(Obj.TransCoordinates(mMatrix, cPgMaster));
									}
								}

								if (mGraphic.mObjs2D != null)
								{
									if (mChildView.PartialItem != 0)
									{
										// The window is mapped into the partial's own coordinates
										// before its model objects are tested.
										VecXY Pt1M = mGraphic.mTransMatrixInv.MultPoint2(Pt1);
										VecXY Pt2M = mGraphic.mTransMatrixInv.MultPoint2(Pt2);
										ObjList.Clear();

										foreach (Obj2D Obj in mGraphic.mObjs2D)
										{
											// The scan stops at the first ZLayer object, so only
											// objects before it are considered.
											if (Obj.typ == eObj2DTypes.ZLayer) break;

											if (Obj.HasRegionIntersection(Pt1M.X, Pt2M.X, Pt1M.Y, Pt2M.Y)) ObjList.Add(Obj);
										}

										// Only objects that touch the window go into the
										// hidden-line computation; a null result adds nothing.
										Obj2DList HiddenList = BeaverDll.View3D.D3DSolidModel.ComputeHiddenline(ObjList);

										if (HiddenList != null)
										{
											ObjList.Clear();

											foreach (Obj2D obj in HiddenList)
											{
												obj.partialGraphics = cPgMaster;
												ObjList.Add(obj.Clip(Pt1M, Pt2M));
											}

											if (ObjList.Count != 0)
											{
												// The partial's own transform is put in front of the
												// detail matrix, so these pieces land at the same
												// place as the layer copies.
												mMatrix = mGraphic.mTransMatrix * mMatrix;

												foreach (Obj2D Obj in ObjList)
												{
													theNewLayerObjs.Add(Obj.TransCoordinates(mMatrix, cPgMaster));
												}
											}
										}
									}
								}

								// If nothing was copied, the partial is removed again and no
								// drawing objects are added.
								if (theNewLayerObjs.Count == 0) mChildView.graphics2D.mPartials.Remove(cPgMaster);
								else
								{
									cPgMaster.mTransMatrix = mMatrix;
									cPgMaster.mTransMatrixInv = Matrix43.Invert0(cPgMaster.mTransMatrix);
									((MultiView2D) mChildView).mPartialProps.Add(new ViewPartialProps());
									mChildView.graphics2D.theDrawingObjs.Add(theNewPartialDrawingObjs);
									mChildView.PartialItem = num;
									mChildView.RefreshAll(false);
								}
							}

							// Both outcomes of the dialog return to step 1.
							SetStep1();
							break;
					}
				}
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when the mouse is moved over the container.
		/// </summary>
		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				// Dragging or a held right button leaves the preview as it is, and the base
				// handler is skipped too.
				if ((mChildView.IsBeingDragged) || mMouseButtonRigth) return;

				base.OnContainerMouseMove(sender, e);
				mChildView.ClearRunningObjs();

				switch (mStep)
				{
					case 1:
						GetRunningPoint(ref mP1, true);
						break;

					case 2:
						GetRunningPoint(ref mP2, true);
						if (mP2 != null) mChildView.graphics2D.theRunningObjs.Add(new Rect2D(mP1, mP2));
						break;

					case 3:
						GetRunningPoint(ref mP2, true);
						// In step 3 the preview is the window moved by the offset from the first
						// corner to the cursor.
						if (mP2 != null) mChildView.graphics2D.theRunningObjs.Add(mRect.GetTransformedClone(mP2 - mP1));
						break;

					default:
						break;
				}
				mChildView.RefreshRunnings();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}
	}
}
