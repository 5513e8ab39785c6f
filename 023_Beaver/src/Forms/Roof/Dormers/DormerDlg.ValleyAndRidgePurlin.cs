/*
 * Edits the valley rafter, valley board and ridge purlin settings of a dormer dialog. The two
 * adjustment methods copy saved values from mValues into a parameter object and walk the buffer
 * tree from the dormer to a module and its edge points, so the placement commands can fill in that
 * object. They then show a modal editor and, on OK, write the results back to mValues, set
 * mbDoNotCompute and call InvalidateBuffer. The ridge purlin handlers act on the purlin of crease
 * side 1, keep its plumb and vertical up-wood boxes in step, recompute PositionHeight from pitch
 * and eaves level, and refresh through InvalidatePreview.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using WW.Cad.Model.Tables;

using Beaver;
using Beaver.Common;
using Beaver.Commands;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Commands.Roofs.Dormers;



using BeaverDll;
using BeaverDll.Common;



using MCppLink;

using Beaver.Common.Roof;
using MCppRoof;


using BeaverExplorer;
using Beaver.Common.Roof.Dormer;

namespace Beaver.Forms.Roof.Dormers
{
	public partial class DormerDlg : DormersBaseDlg
	{
        /// <summary>
        /// Opens the rafter editor with values taken from mValues and, where the tree lookup
        /// succeeds, from the dormer's edge points; errors are logged, not rethrown.
        /// </summary>
        private void ValleyRafterAdjustment()
		{
			try
			{
				AngleRafterParam rp = new AngleRafterParam();
				rp.mBotGroove = mValues.mbValleyRafterBotGroove;
				rp.mDMove = mValues.mbValleyRafterDMove;
				rp.mGMove = mValues.mbValleyRafterGMove;
				rp.mTyp = 80308;
				rp.mSize.X = mValues.mdValleyRafterWidth;
				rp.mSize.Y = mValues.mdValleyRafterHeight;

				// The surface collection turns the edge point IDs found below into edge point
				// objects for GetPlaceParam.
				RoofSurfaceCollection rsc = RoofStyleFromTree.GetGlobalSurfaces87(TBuffer(), 0, false);

                int nDormerID = DormerRafters.GetDormerID(TBuffer(), 0);

                ThroatRafter rafterparam;
				// This switch has no default, so other dormer types skip the tree lookup and the
				// editor opens with the mValues values alone.
				switch (mDormerTyp)
				{
					case eDormerTypes.DormerTriangle:
					case eDormerTypes.DormerTrapezoid:
					{
						longArrayW larD = TBuffer().BOUGH_GetTreeIDArray(nDormerID, 80127, 80127);
						// Only exactly one match is used; any other count leaves rp as seeded.
						if (larD.Count == 1)
						{
							int dID = larD.ItemVal(0);
							longArrayW lar = TBuffer().BOUGH_GetTreeIDArray(dID, 80399, 80450);
							if (lar.Count > 0)
							{
                                int moduleID = lar.ItemVal(0);
                                // A negative module ID leaves the method before any dialog is
                                // shown.
                                if(moduleID < 0)
                                {
                                    return;
                                }

                                longArrayW edgePointsBar = TBuffer().BOUGH_GetTreeIDArray(moduleID, 80308, 80309);
								// rp is passed by ref on each call, so each edge point's call
								// starts from the values the earlier calls left.
								for (int i = 0; i < edgePointsBar.Count; ++i)
								{
									RoofEdgePointW ep = rsc.FindEdgePoint(edgePointsBar.ItemVal(i));
									CmdPlaceAngleRafter.GetPlaceParam(TBuffer(), ep, ref rp);
								}
							}
						}
						break;
					}
					case eDormerTypes.DormerHip:
					case eDormerTypes.DormerSaddel:
					{
						longArrayW larD = TBuffer().BOUGH_GetTreeIDArray(nDormerID, 80121, 80121);
						// This branch needs exactly three matches and uses the middle one.
						if (larD.Count == 3)
						{
							int dID = larD.ItemVal(1);
							longArrayW lar = TBuffer().BOUGH_GetTreeIDArray(dID, 80399, 80450);
							if (lar.Count > 0)
							{
								int moduleID = lar.ItemVal(0);
								longArrayW edgePointsBar = TBuffer().BOUGH_GetTreeIDArray(moduleID, 80308, 80309);
								for (int i = 0; i < edgePointsBar.Count; ++i)
								{
									RoofEdgePointW ep = rsc.FindEdgePoint(edgePointsBar.ItemVal(i));
									CmdPlaceAngleRafter.GetPlaceParam(TBuffer(), ep, ref rp);
								}
							}
						}
						break;
					}
				}

				// The editor is built with the MDI parent when there is one, otherwise with the
				// string manager and project tree.
				if (mMdiParent != null)
				{
					rafterparam = new ThroatRafter(mMdiParent, rp, false, mValues.mValleyRafterMaterial);
				}
				else
				{
					rafterparam = new ThroatRafter(rp, false, mValues.mValleyRafterMaterial, true, this.mStringMan, ProjectTree());
				}
				rafterparam.ShowDialog();
				if (rafterparam.isOK)
				{
					mValues.mbValleyRafterBotGroove = rafterparam.Param.mBotGroove;
					mValues.mbValleyRafterDMove = rafterparam.Param.mDMove;
					mValues.mbValleyRafterGMove = rafterparam.Param.mGMove;
					mValues.mdValleyRafterWidth = rafterparam.Param.mSize.X;
					mValues.mdValleyRafterHeight = rafterparam.Param.mSize.Y;
					mValues.mValleyRafterMaterial = rafterparam.GetMaterial;

                    // Set before InvalidateBuffer, whereas InvalidatePreview clears this flag
                    // before it rebuilds.
                    this.mbDoNotCompute = true;

                    InvalidateBuffer();
				}

				// Disposed whether the user confirmed or cancelled.
				rafterparam.Dispose();
				rafterparam = null;
			}
			
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		/// <summary>
		/// Same tree walk and editor flow as the rafter method, but for the plank parameters; here
		/// a negative module ID returns in both dormer branches.
		/// </summary>
		private void ValleyBoardAdjustment()
		{
			try
			{
				ValleyBoardParam cvb = new ValleyBoardParam();

				cvb.mCutAlong = mValues.mbValleyBoardCutAlong;
				cvb.mEditionHeight = mValues.mdValleyBoardEditionHeight;
				cvb.mSpread = mValues.mdValleyBoardWidth;
				cvb.mThickness = mValues.mdValleyBoardHeight;

				RoofSurfaceCollection rsc = RoofStyleFromTree.GetGlobalSurfaces87(TBuffer(), 0, false);

				int nDormerID = DormerRafters.GetDormerID(TBuffer(), 0);

				switch (mDormerTyp)
				{
					case eDormerTypes.DormerTriangle:
					case eDormerTypes.DormerTrapezoid:
					{
						longArrayW larD = TBuffer().BOUGH_GetTreeIDArray(nDormerID, 80127, 80127);
						if (larD.Count == 1)
						{
							int dID = larD.ItemVal(0);
							longArrayW lar = TBuffer().BOUGH_GetTreeIDArray(dID, 80399, 80450);
							if (lar.Count > 0)
							{
                                int moduleID = lar.ItemVal(0);
                                if (moduleID < 0)
                                {
                                    return;
                                }

                                longArrayW edgePointsBar = TBuffer().BOUGH_GetTreeIDArray(moduleID, 80308, 80309);
								for (int i = 0; i < edgePointsBar.Count; ++i)
								{
									RoofEdgePointW ep = rsc.FindEdgePoint(edgePointsBar.ItemVal(i));
									CmdPlaceValleyBoard.GetPlaceParam(TBuffer(), ep, ref cvb);
								}
							}
						}
						break;
					}
					case eDormerTypes.DormerHip:
					case eDormerTypes.DormerSaddel:
					{
						longArrayW larD = TBuffer().BOUGH_GetTreeIDArray(nDormerID, 80121, 80121);
						if (larD.Count == 3)
						{
							int dID = larD.ItemVal(1);
							longArrayW lar = TBuffer().BOUGH_GetTreeIDArray(dID, 80399, 80450);
							if (lar.Count > 0)
							{
                                int moduleID = lar.ItemVal(0);
                                if(moduleID < 0)
                                {
                                    return;
                                }

                                longArrayW edgePointsBar = TBuffer().BOUGH_GetTreeIDArray(moduleID, 80308, 80309);
								for (int i = 0; i < edgePointsBar.Count; ++i)
								{
									RoofEdgePointW ep = rsc.FindEdgePoint(edgePointsBar.ItemVal(i));
									CmdPlaceValleyBoard.GetPlaceParam(TBuffer(), ep, ref cvb);
								}
							}
						}
						break;
					}
					// Unlike the rafter method, other dormer types return without showing the
					// editor.
					default:
						return;
				}

				PlankDlg ValleyBoard = null;

				if (mMdiParent != null)
				{
					ValleyBoard = new PlankDlg(mMdiParent, cvb, false, mValues.mValleyBoardMaterial, mSurfaceID);
				}
				else
				{
					// The constructor without an MDI parent takes its arguments in a different
					// order from the one above.
					ValleyBoard = new PlankDlg(this.mStringMan, ProjectTree(), false, cvb, mValues.mValleyBoardMaterial, mSurfaceID);
				}
				ValleyBoard.ShowDialog();
				if (ValleyBoard.isOK)
				{
					mValues.mbValleyBoardCutAlong = ValleyBoard.param.mCutAlong;
					mValues.mdValleyBoardEditionHeight = ValleyBoard.param.mEditionHeight;
					mValues.mdValleyBoardWidth = ValleyBoard.param.mSpread;
					mValues.mdValleyBoardHeight = ValleyBoard.param.mThickness;
					mValues.mValleyBoardMaterial = ValleyBoard.Material;

                    this.mbDoNotCompute = true;

                    InvalidateBuffer();
				}

				ValleyBoard.Dispose();
				ValleyBoard = null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private void tabControlArc_Enter(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// A null sender acts as an initialising call: if the purlin already exists, the box is
		/// checked silently, the fields are filled and the method returns without a preview
		/// rebuild. Worked PositionHeight: pitch 45°, ProfilWidth 2.0, Width 0.2 gives BasicSize
		/// 1.9; with EavesNiveau 3.0, UpWood 0.1 and Height 0.24, that is 3.0 + 1.9·1 − 0.1/0.7071
		/// − 0.24 ≈ 4.519.
		/// </summary>
		private void chbCreateRidgePurlin_CheckedChanged(object sender, EventArgs e)
		{
			RoofCreaseW side = GetExSidesCreaseWings(1);
			// With no side 1 crease there is no purlin to edit.
			if(side == null)
			{
				return;
			}
			RoofPurlinW pp = side.GetRidgePurlin();
			// With a null sender but no existing purlin, control falls through and PurlinCreate
			// takes the checkbox state.
			if(sender == null && pp.PurlinCreate)
			{
				// The handler is detached while Checked is set, so setting it does not call this
				// method again.
				chbCreateRidgePurlin.CheckedChanged -= new EventHandler(this.chbCreateRidgePurlin_CheckedChanged);
				chbCreateRidgePurlin.Checked = true;
				chbCreateRidgePurlin.CheckedChanged += new EventHandler(this.chbCreateRidgePurlin_CheckedChanged);

				double angle = side.Pitch * Math.PI / 180;
				pp.BasicSize = side.ProfilWidth - pp.Width * 0.5;
				pp.PositionHeight = side.EavesNiveau + pp.BasicSize * Math.Tan(angle) - pp.UpWood / Math.Cos(angle) - pp.Height;

				dbWidthRP.dValue = pp.Width;
				dbHeightRP.dValue = pp.Height;
				dbUpWoodP.dValue = pp.UpWood;
				// The vertical up-wood is the plumb value divided by the cosine of the pitch, e.g.
				// 0.1 at 45° gives about 0.1414.
				dbUpWoodV.dValue = pp.UpWood / Math.Cos(side.Pitch * Math.PI / 180);

				// Index 0 leaves the plumb box editable and disables the vertical one; index 1
				// does the reverse.
				if(pp.UpWoodIndex == 0)
				{
					dbUpWoodV.Enabled = false;
				}
				else
				{
					dbUpWoodP.Enabled = false;
				}
				this.mbDoNotCompute = false;
				return;
			}
			pp.PurlinCreate = chbCreateRidgePurlin.Checked;
			if(pp.PurlinCreate)
			{
				double angle = side.Pitch * Math.PI / 180;
				pp.BasicSize = side.ProfilWidth - pp.Width * 0.5;
				pp.PositionHeight = side.EavesNiveau + pp.BasicSize * Math.Tan(angle) - pp.UpWood / Math.Cos(angle) - pp.Height;
				// Boxes are filled from the purlin only while the width box is still zero, so
				// values already typed are kept.
				if(dbWidthRP.dValue == 0)
				{
					dbWidthRP.dValue = pp.Width;
					dbHeightRP.dValue = pp.Height;
					dbUpWoodP.dValue = pp.UpWood;
					dbUpWoodV.dValue = pp.UpWood / Math.Cos(angle);
				}
			}
			if(pp.UpWoodIndex == 0)
			{
				dbUpWoodV.Enabled = false;
			}
			else
			{
				dbUpWoodP.Enabled = false;
			}
			InvalidatePreview();
		}
		/// <summary>
		/// Each Leave handler ignores changes of 0.01 or less, so leaving an unchanged box does not
		/// rebuild the preview.
		/// </summary>
		private void dbWidthRP_Leave(object sender, EventArgs e)
		{
			try
			{
				RoofCreaseW side = GetExSidesCreaseWings(1);				
				RoofPurlinW pp = side.GetRidgePurlin();

				if(Math.Abs(dbWidthRP.dValue - pp.Width) > 0.01)
				{
					pp.Width = dbWidthRP.dValue;
					if(pp.PurlinCreate)
					{
						double angle = side.Pitch * Math.PI / 180;
						// BasicSize depends on half the width, so a width change must recompute it
						// before the height.
						pp.BasicSize = side.ProfilWidth - pp.Width * 0.5;
						pp.PositionHeight = side.EavesNiveau + pp.BasicSize * Math.Tan(angle) - pp.UpWood / Math.Cos(angle) - pp.Height;
						InvalidatePreview();
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		private void dbHeightRP_Leave(object sender, EventArgs e)
		{
			RoofCreaseW side = GetExSidesCreaseWings(1);
			RoofPurlinW pp = side.GetRidgePurlin();

			if(Math.Abs(dbHeightRP.dValue - pp.Height) > 0.01)
			{
				// Height does not enter BasicSize, so only PositionHeight is recomputed with the
				// stored BasicSize.
				pp.Height = dbHeightRP.dValue;
				if(pp.PurlinCreate)
				{
					double angle = side.Pitch * Math.PI / 180;
					pp.PositionHeight = side.EavesNiveau + pp.BasicSize * Math.Tan(angle) - pp.UpWood / Math.Cos(angle) - pp.Height;
					InvalidatePreview();
				}
			}
		}
		private void dbUpWoodP_Leave(object sender, EventArgs e)
		{
			RoofCreaseW side = GetExSidesCreaseWings(1);
			RoofPurlinW pp = side.GetRidgePurlin();

			if(Math.Abs(dbUpWoodP.dValue - pp.UpWood) > 0.01)
			{
				pp.UpWood = dbUpWoodP.dValue;
				// Keeps the vertical box in step with the new plumb value.
				dbUpWoodV.dValue = dbUpWoodP.dValue / Math.Cos(side.Pitch * Math.PI / 180);
				if(pp.PurlinCreate)
				{
					double angle = side.Pitch * Math.PI / 180;
					pp.PositionHeight = side.EavesNiveau + pp.BasicSize * Math.Tan(angle) - pp.UpWood / Math.Cos(angle) - pp.Height;
					InvalidatePreview();
				}
			}
		}
		private void dbUpWoodV_Leave(object sender, EventArgs e)
		{			
			RoofCreaseW side = GetExSidesCreaseWings(1);
			RoofPurlinW pp = side.GetRidgePurlin();
			// Converts the vertical entry back to plumb by multiplying by the cosine, e.g. 0.1414
			// at 45° gives about 0.1; the tolerance test compares this plumb value.
			double val = dbUpWoodV.dValue * Math.Cos(side.Pitch * Math.PI / 180);

			if(Math.Abs(val - pp.UpWood) > 0.01)
			{
				pp.UpWood = val;
				// Writes the converted plumb value back so both boxes agree.
				dbUpWoodP.dValue = dbUpWoodV.dValue * Math.Cos(side.Pitch * Math.PI / 180);
				if(pp.PurlinCreate)
				{
					double angle = side.Pitch * Math.PI / 180;
					pp.PositionHeight = side.EavesNiveau + pp.BasicSize * Math.Tan(angle) - pp.UpWood / Math.Cos(angle) - pp.Height;
					InvalidatePreview();
				}
			}
		}
		/// <summary>
		/// Index 0 is the same value the checkbox handler reads to disable the vertical box.
		/// </summary>
		private void rdbUpWoodP_CheckedChanged(object sender, EventArgs e)
		{
			dbUpWoodP.Enabled = rdbUpWoodP.Checked;
			dbUpWoodV.Enabled = !rdbUpWoodP.Checked;
			RoofPurlinW pp = GetExSidesCreaseWings(1).GetRidgePurlin();
			pp.UpWoodIndex = 0;
		}
		private void rdbUpWoodV_CheckedChanged(object sender, EventArgs e)
		{
			dbUpWoodV.Enabled = rdbUpWoodV.Checked;
			dbUpWoodP.Enabled = !rdbUpWoodV.Checked;
			RoofPurlinW pp = GetExSidesCreaseWings(1).GetRidgePurlin();
			// Index 1 makes the checkbox handler disable the plumb box instead.
			pp.UpWoodIndex = 1;
		}
		/// <summary>
		/// Clears mbDoNotCompute first so the rebuilt tree buffer and the 3D preview reflect the
		/// edited purlin.
		/// </summary>
		private void InvalidatePreview()
		{
			this.mbDoNotCompute = false;
			CreateNcTreeBuffer();
			Preview3dModel(false);
		}
	}
}
