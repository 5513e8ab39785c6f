/*
 * Event handlers for the dormer dialog's valley board and arc, trapezoid wing, exterior side, bat
 * wing, post, sill, trimmer, lintel and parapet controls. Most handlers follow one pattern:
 * compare the edited control with the stored value in mValues, or with the left and right wings
 * from GetExSidesCreaseWings(1) and (2). Only when the two differ, they copy the new value, set
 * mbDoNotCompute and then call InvalidateBuffer, in that order. Numeric boxes usually skip entries
 * whose bValueOK is false and ignore differences of 0.01 or less. The arc and cambered rafter
 * toggles instead rebuild at once through RefreshModelBuffer, which regenerates the rafters,
 * replaces the buffer tree, re-attaches it under the dormer node and redraws the preview.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Common.Roof.Dormer;
using Beaver.Commands.Roofs.Dormers;
using beaverSketch;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;
using BeaverView3DCrtl;
using BeaverMultiButton;
using Beaver.Commands.Roofs;

namespace Beaver.Forms.Roof.Dormers {
	public partial class DormerDlg : DormersBaseDlg {

		#region a) private Methoden
		#region 3. Methoden ValleyBoardDlg, ArcCamberedDormerDlg

		#region a) private Methoden

		/// <summary>
		/// Compares exactly, with no tolerance and no bValueOK check, so any different value is
		/// stored. A rebuild follows only when both rafter creation and plank creation are on; it
		/// then passes true,true so arcs and boards are both deleted and created again.
		/// </summary>
		private void dbThickBoard_Leave(object sender, System.EventArgs e) {
			if (dbThickBoard.dValue != mValues.mdValleyBoardHeight) {
				mValues.mdValleyBoardHeight = dbThickBoard.dValue;
				if (mValues.mbCheckCreateRafterAttached &&
					mValues.mbCheckCreatePlankAttached) {
					//-- Valleyparameter entsprechend angepasst
					RefreshModelBuffer(true,true);	// komplette new Erstellung
				}
			}
		}

		/// <summary>
		/// Records the arc box's value at the moment it gains focus in mdValue.
		/// </summary>
		private void doubleBox_Arc_Enter(object sender, EventArgs e) {
			mdValue = ((DoubleEdit.DoubleBox) sender).dValue;
		}
		private void chbCreateArcs_CheckedChanged(object sender, EventArgs e) {
			// mbFirstCall is set while the dialog fills its own controls; returning here keeps
			// that programmatic Checked change from triggering a rebuild.
			if (mbFirstCall) { return; }       // Programm interne undate CheckBox
			mValues.mbCheckCreateRafterAttached = chbCreateArcs.Checked;
			// Unchecking passes true,true, so existing arcs and boards are deleted. Checking
			// passes false,false, so rafters are created without a delete step.
			RefreshModelBuffer((chbCreateArcs.Checked == false),
				(chbCreateArcs.Checked == false));
			//-- Kennzeichen setzen wenn Adjust nicht angebracht werden möchte
			if (mValues.mdRafterAttachedDistance < 0) {
				// The attached distance can be stored as a negative number to mark a state; the
				// box always shows the positive magnitude, so -120 appears as 120.
				dbDistArch.dValue = -mValues.mdRafterAttachedDistance;
			}
		}
		private void chbCreateBoards_CheckedChanged(object sender, EventArgs e) {
			if (mbFirstCall) { return; }       // Programm interne undate CheckBox
			mValues.mbCheckCreatePlankAttached = chbCreateBoards.Checked;
			// Boards hang on the arcs, so nothing is rebuilt while arc creation is off. When it is
			// on, the arc delete flag is always true, and boards are deleted only when the box is
			// being unchecked.
			if (mValues.mbCheckCreateRafterAttached) {
				RefreshModelBuffer(true, (chbCreateBoards.Checked == false));
			}
		}
		/// <summary>
		/// Builds a DormerRafters from the current mValues, tree, buffer id and string manager, and
		/// lets it create arch rafters or cambered rafters with the given delete flags. It then
		/// swaps in a fresh buffer tree and inserts a new logical client node at the parent's
		/// matrix as the representative. Any exception is passed to Globals.AddError and not
		/// rethrown.
		/// </summary>
		private void RefreshModelBuffer(bool bDelArcs,bool bDelBoards) {
			try {
				SetMouseCursorTypWait();
				DormerRafters dormer = new DormerRafters(mMdiParent, mValues, mtreeDormer, mBufferID,
					mStringMan);
				//-- ParameterSaetzte wrden in der Klasse ausgewertet und Dachflächen entsprechend bearbeitet
				if (mValues.mDormerTyp == eDormerTypes.DormerArc) {
					dormer.CreateArchRafters(bDelArcs,bDelBoards);
				}
				else {
					dormer.CreateCamberedRafters(bDelArcs,bDelBoards);
				}
				//-- TreeStruktur im Preview entsprechend anpassen
				SetBufferTree(new NCTreeStructW(true));
				//-- Repraesentant setzen und in den alten Tree einhängen
				if (mtreeDormer.NODE_SetAsCurrent(mBufferID))	{
					// The buffer node is made current first so that NODE_GetParentID returns its
					// parent. Making that parent current makes NODE_GetCurrentMatrix return the
					// parent's matrix for the new client node.
					if (mtreeDormer.NODE_SetAsCurrent(mtreeDormer.NODE_GetParentID())){
						//-- Repraesentant erstellen und alte Struktur entsptrechend aendern
						this.TBuffer().BOUGH_InsertNode(this.TBuffer().NODE_CreateLogicalClient(0, "", 
							mtreeDormer.NODE_GetCurrentMatrix()), true, mtreeDormer, mBufferID);
						//-- Preview neu aufbauen
						Preview3dModel(mbFirstCall);
						SetMouseCursorTypDefault();
					}
				}
			}
			catch(Exception ex) {
				Globals.AddError(ex);
			}
		}
		/// <summary>
		/// Gives each of the three arc boxes a new SketchCrtl, then registers each box with
		/// sketchCrtlEavesPoint together with fixed numeric arguments and its label. A failure is
		/// logged through Globals.AddError.
		/// </summary>
		private void SetSketchCrtl() {
			try {
				dbArcEavesHeight.sketchObj = new SketchCrtl();
				dbArcEavesOverhang.sketchObj = new SketchCrtl();
				dbArcPrick.sketchObj = new SketchCrtl();
				sketchCrtlEavesPoint.AddElem(dbArcEavesHeight,  6, 131, 10, labelParaEavesHeight);
				sketchCrtlEavesPoint.AddElem(dbArcEavesOverhang, 27, 169, 10, labelParaEavesOverhang);
				sketchCrtlEavesPoint.AddElem(dbArcPrick, 233, 85, 10, labelParaStick);
			}
			catch(Exception ex) {
				Globals.AddError(ex);
			}
		}
		#endregion

		#endregion
		#region 3. Methoden TrapezoidWingsDlg

		#region a) private Methoden

		/// <summary>
		/// Ignores invalid entries and changes of 0.01 or less. With 45.0 stored, 45.005 does
		/// nothing, while 45.02 is stored. Pitch sets mbDoNotCompute to false, whereas the rafter
		/// width, height and distance handlers below set it to true.
		/// </summary>
		private void dbTrapezoidWingsPitch_Leave(object sender, System.EventArgs e) {
			if (!dbTrapezoidWingsPitch.bValueOK) {
				return;
			}
			if (Math.Abs((dbTrapezoidWingsPitch.dValue - mValues.mdTrapezoidWingsPitch)) > 0.01) {
				mValues.mdTrapezoidWingsPitch = dbTrapezoidWingsPitch.dValue;
				mbDoNotCompute = false;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// The same guard and tolerance as the pitch, but mbDoNotCompute is set to true before the
		/// buffer is invalidated.
		/// </summary>
		private void dbTrapezoidWingsRafterWidth_Leave(object sender, System.EventArgs e) {
			if (!dbTrapezoidWingsRafterWidth.bValueOK) {
				return;
			}
			if (Math.Abs((dbTrapezoidWingsRafterWidth.dValue - mValues.mdTrapezoidRafterWidth)) > 0.01) {
				mValues.mdTrapezoidRafterWidth = dbTrapezoidWingsRafterWidth.dValue;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		private void dbTrapezoidWingsRafterHeight_Leave(object sender, System.EventArgs e) {
			if (!dbTrapezoidWingsRafterHeight.bValueOK) {
				return;
			}
			if (Math.Abs((dbTrapezoidWingsRafterHeight.dValue - mValues.mdTrapezoidRafterHeight)) > 0.01) {
				mValues.mdTrapezoidRafterHeight = dbTrapezoidWingsRafterHeight.dValue;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		private void dbTrapezoidWingsRafterDistance_Leave(object sender, System.EventArgs e) {
			if (!dbTrapezoidWingsRafterDistance.bValueOK) {
				return;
			}
			if (Math.Abs((dbTrapezoidWingsRafterDistance.dValue - mValues.mdTrapezoidRafterDistance)) > 0.01) {
				mValues.mdTrapezoidRafterDistance = dbTrapezoidWingsRafterDistance.dValue;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Delegates to the same valley rafter adjustment used by the exterior side button.
		/// </summary>
		private void Click_button_TrapeziodWings_ValleyRafter(object sender, System.EventArgs e) {
			ValleyRafterAdjustment();
		}
		/// <summary>
		/// Delegates to the same valley board adjustment used by the exterior side button.
		/// </summary>
		private void Click_button_TrapeziodWings_ValleyBoard(object sender, System.EventArgs e) {
			ValleyBoardAdjustment();
		}
		/// <summary>
		/// Comparing against the stored flag means setting the box to the value it already holds
		/// does not invalidate the buffer.
		/// </summary>
		private void cbTrapezoidWingsSupporting_CheckedChanged(object sender, System.EventArgs e) {
			if (cbTrapezoidWingsSupporting.Checked != mValues.mbTrapezoidWingsSupporting) {
				mValues.mbTrapezoidWingsSupporting = cbTrapezoidWingsSupporting.Checked;
				mbDoNotCompute = false;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Toggling wing rafter creation stores the flag with mbDoNotCompute true.
		/// </summary>
		private void cbCreateTrapezoidWingsRafter_CheckedChanged(object sender, System.EventArgs e) {
			if (cbCreateTrapezoidWingsRafter.Checked != mValues.mbTrapezoidWingsRafterCreate) {
				mValues.mbTrapezoidWingsRafterCreate = cbCreateTrapezoidWingsRafter.Checked;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Setting the rafters on the parapet follows the same compare, store and invalidate
		/// pattern with mbDoNotCompute true.
		/// </summary>
		private void cbTrapezoidRafterSetParapet_CheckedChanged(object sender, System.EventArgs e) {
			if (cbTrapezoidRafterSetParapet.Checked != mValues.mbTrapezoidWingsSetRafterParapet) {
				mValues.mbTrapezoidWingsSetRafterParapet = cbTrapezoidRafterSetParapet.Checked;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// The valley board flag for trapezoid wings is stored only when it differs.
		/// </summary>
		private void CheckedChanged_cb_TrapeziodWings_ValleyBoard (object sender, System.EventArgs e) {
			if (cb_TrapeziodWings_ValleyBoard.Checked != mValues.mbTrapezoidWingsCreateValleyBoard) {
				mValues.mbTrapezoidWingsCreateValleyBoard = cb_TrapeziodWings_ValleyBoard.Checked;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Placing the wings lower is handled like the other wing flags, with mbDoNotCompute true.
		/// </summary>
		private void CheckedChanged_cbTWingsPlaceLower (object sender, System.EventArgs e) {
			if (cbTWingsPlaceLower.Checked != mValues.mbTrapezoidWingsPlaceLower) {
				mValues.mbTrapezoidWingsPlaceLower = cbTWingsPlaceLower.Checked;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		#endregion

		#endregion
		#region 4. Methoden Exterior Kneewall Dlg

		#region a) private Methoden

		/// <summary>
		/// Valley beam creation for the exterior sides is kept in mValues, not on the wing objects.
		/// </summary>
		private void cbExSidesCreateValleyBeam_CheckedChanged(object sender, EventArgs e) {
			if (cbExSidesCreateValleyBeam.Checked != mValues.mbCheckCreateExSidesValleyBeam) {
				mValues.mbCheckCreateExSidesValleyBeam = cbExSidesCreateValleyBeam.Checked;
				mbDoNotCompute  = true;				// komplettte  neuberechnung mit Airbag
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Rafter creation for the exterior sides is also stored in mValues.
		/// </summary>
		private void cbExSidesRafterCreate_CheckedChanged(object sender, EventArgs e) {
			if (cbExSidesRafterCreate.Checked != mValues.mbCheckCreateExSidesRafter) {
				mValues.mbCheckCreateExSidesRafter = cbExSidesRafterCreate.Checked;
				mbDoNotCompute  = true;				// komplettte  neuberechnung mit Airbag
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Works only when both wings 1 and 2 exist. The left wing is the reference, and both wings
		/// get the same boring flag. Once both exist, the buffer is invalidated even if the flag
		/// already matched.
		/// </summary>
		private void cbBoring_CheckedChanged(object sender, System.EventArgs e) {
			RoofCreaseW left = GetExSidesCreaseWings(1);
			RoofCreaseW right = GetExSidesCreaseWings(2);
			if ((left != null) && (right != null)) {
				if (left.CreateRidgeLapBoring != cbExSidesBoring.Checked) {
					left.CreateRidgeLapBoring = 
						right.CreateRidgeLapBoring = cbExSidesBoring.Checked;
				}
				mbDoNotCompute = false;			// Aendert sich nur ein Parameter, keine Neuentwurf auf dem Gratbalken noetig
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// The box is checked exactly when the left wing's ridge type is ertCross. If left is
		/// ertParallel and the box becomes checked, bOk is false and differs from true, so both
		/// wings are set to ertCross. Any other ridge type also counts as not cross, so unchecking
		/// then leaves it unchanged.
		/// </summary>
		private void cbExSidesRafterLap_CheckedChanged(object sender, System.EventArgs e) {
			RoofCreaseW left = GetExSidesCreaseWings(1);
			RoofCreaseW right = GetExSidesCreaseWings(2);
			if ((left != null) && (right != null)) {
				bool bOk = false;
				switch (left.RidgeTyp) {
				case (int) RoofCreaseW.eRidgeTyp.ertCross:
					bOk = true;
					break;
				}
				if (cbExSidesRafterLap.Checked != bOk) {
					if (cbExSidesRafterLap.Checked == false) {
						left.RidgeTyp =
							right.RidgeTyp = (int) RoofCreaseW.eRidgeTyp.ertParallel;
					}
					else {
						left.RidgeTyp =
							right.RidgeTyp = (int) RoofCreaseW.eRidgeTyp.ertCross;
					}
					mbDoNotCompute = false;			// Aendert sich nur ein Parameter, keine Neuentwurf auf dem Gratbalken noetig
					InvalidateBuffer();
				}
			}
		}
		/// <summary>
		/// Rafter distance is a single value in mValues shared by both sides. mbDoNotCompute is
		/// true here, unlike the per-wing edits below.
		/// </summary>
		private void dbExSidesRafterDistance_Leave(object sender, System.EventArgs e) {
			if (!dbExSidesRafterDistance.bValueOK) {
				return;
			}
			if (Math.Abs((dbExSidesRafterDistance.dValue - mValues.mdExSidesRafterDistance)) > 0.01) {
				mValues.mdExSidesRafterDistance = dbExSidesRafterDistance.dValue;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Pitch is per side: only the right wing is compared and changed, and the left pitch is
		/// left alone.
		/// </summary>
		private void dbExSidesPitchRight_Leave(object sender, System.EventArgs e) {
			RoofCreaseW right = GetExSidesCreaseWings(2);
			if ((right != null)) {
				if (dbExSidesPitchRight.IsNotEqual(right.Pitch)) {
					right.Pitch = dbExSidesPitchRight.dValue;
					mbDoNotCompute = false;
					InvalidateBuffer();
				}
			}
		}
		/// <summary>
		/// The left pitch mirrors the right handler and touches only wing 1.
		/// </summary>
		private void dbExSidesPitchLeft_Leave(object sender, System.EventArgs e) {
			RoofCreaseW left = GetExSidesCreaseWings(1);
			if ((left != null)) {
				if (dbExSidesPitchLeft.IsNotEqual(left.Pitch)) {
					left.Pitch = dbExSidesPitchLeft.dValue;
					mbDoNotCompute = false;
					InvalidateBuffer();
				}
			}
		}
		/// <summary>
		/// Width is compared with the left wing only, then written to both wings, so the two sides
		/// always end up equal after an edit.
		/// </summary>
		private void dbExSidesRafterWidth_Leave(object sender, System.EventArgs e) {
			RoofCreaseW left = GetExSidesCreaseWings(1);
			RoofCreaseW right = GetExSidesCreaseWings(2);
			if ((left != null) && (right != null)) {
				if (dbExSidesRafterWidth.IsNotEqual(left.RafterWidth)) {
					left.RafterWidth = right.RafterWidth = dbExSidesRafterWidth.dValue;
					mbDoNotCompute = false;
					InvalidateBuffer();
				}
			}
		}
		/// <summary>
		/// Height follows the same left-reference, write-both rule as width.
		/// </summary>
		private void dbExSidesRafterHeight_Leave(object sender, System.EventArgs e) {
			RoofCreaseW left = GetExSidesCreaseWings(1);
			RoofCreaseW right = GetExSidesCreaseWings(2);
			if ((left != null) && (right != null)) {
				if (dbExSidesRafterHeight.IsNotEqual(left.RafterHeight)) {
					left.RafterHeight = right.RafterHeight = dbExSidesRafterHeight.dValue;
					mbDoNotCompute = false;
					InvalidateBuffer();
				}
			}
		}
		/// <summary>
		/// The ridge back cut is likewise compared on the left wing and written to both.
		/// </summary>
		private void dbExSidesRafterBackCut_Leave(object sender, System.EventArgs e) {
			RoofCreaseW left = GetExSidesCreaseWings(1);
			RoofCreaseW right = GetExSidesCreaseWings(2);
			if ((left != null) && (right != null)) {
				if (dbExSidesRafterBackCut.IsNotEqual(left.RidgeBackCut)) {
					left.RidgeBackCut = right.RidgeBackCut = dbExSidesRafterBackCut.dValue;
					mbDoNotCompute = false;
					InvalidateBuffer();
				}
			}
		}
		/// <summary>
		/// The diameter is copied to both wings only when it differs from the left wing. The
		/// invalidation runs whenever both wings exist, even without a change.
		/// </summary>
		private void dbBoringDia_Leave(object sender, System.EventArgs e) {
			RoofCreaseW left = GetExSidesCreaseWings(1);
			RoofCreaseW right = GetExSidesCreaseWings(2);
			if ((left != null) && (right != null)) {
				if (dbExSidesBoringDia.IsNotEqual(left.RidgeLapDiameter)) {
					left.RidgeLapDiameter = right.RidgeLapDiameter = dbExSidesBoringDia.dValue;
				}
				mbDoNotCompute = false;
				InvalidateBuffer();
			}
		}
		private void Click_button_ExSides_ValleyRafter(object sender, System.EventArgs e) {
			ValleyRafterAdjustment();
		}
		private void Click_button_ExSides_ValleyBoard(object sender, System.EventArgs e) {
			ValleyBoardAdjustment();
		}
		/// <summary>
		/// InitTheBattenCallBackComplete runs before the battens dialog opens.
		/// ReleaseCallBackHelper sits in finally, so it also runs when the wing is null or the
		/// dialog throws. A rebuild happens only when ShowBattensDialog returns true.
		/// </summary>
		private void buExSidesBattensLeft_Click(object sender, System.EventArgs e) {
			try {
				RoofCreaseW left = GetExSidesCreaseWings(1);
				if (left != null) {
					ProjectData.InitTheBattenCallBackComplete();
					if (left.ShowBattensDialog(false)) {
						mbDoNotCompute = false;
						InvalidateBuffer();
					}
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
			finally {
				ProjectData.ReleaseCallBackHelper();
			}
		}
		/// <summary>
		/// The right-side counterpart, with the same init and release pairing around the dialog.
		/// </summary>
		private void buExSidesBattensRight_Click(object sender, System.EventArgs e) {
			try {
				RoofCreaseW right = GetExSidesCreaseWings(2);
				if (right != null) {
					ProjectData.InitTheBattenCallBackComplete();
					if (right.ShowBattensDialog(false)) {
						mbDoNotCompute = false;
						InvalidateBuffer();
					}
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
			finally {
				ProjectData.ReleaseCallBackHelper();
			}
		}
		/// <summary>
		/// The lap side is chosen from the sender's control Name: the left name maps to erlsLeft,
		/// and the right name or any other name maps to erlsRight. The result is compared with the
		/// left wing and then written to both.
		/// </summary>
		private void rbRideLapSide_CheckedChanged(object sender, EventArgs e) {
			RoofCreaseW left = GetExSidesCreaseWings(1);
			RoofCreaseW right = GetExSidesCreaseWings(2);
			if ((left != null) && (right != null)) {
				CheckBoxX cb = sender as CheckBoxX;
				if (cb == null) { return; }
				string sName = cb.Name;
				int iVal = -1;
				switch (sName) {
				case "rbExSidesRideLapSideLeft":
					iVal = (int)RoofCreaseW.eRidgeLapSide.erlsLeft;
					break;
				case "rbExSidesRideLapSideRight":
				default:
					iVal = (int)RoofCreaseW.eRidgeLapSide.erlsRight;
					break;
				}
				if (iVal != left.RidgeLapSide) {
					left.RidgeLapSide =
						right.RidgeLapSide = iVal;
					mbDoNotCompute = false;			// Aendert sich nur ein Parameter, keine Neuentwurf auf dem Gratbalken noetig
					InvalidateBuffer();
				}
			}
		}
		#endregion

		#endregion
		#region 6. Methoden BatWings

		#region a) private Methoden
		/// <summary>
		/// Bat wing width uses the usual bValueOK check and 0.01 tolerance, with mbDoNotCompute
		/// false.
		/// </summary>
		private void dbBatWingWidth_Leave(object sender, System.EventArgs e) {
			if (!dbBatWingWidth.bValueOK) {
				return;
			}
			if (Math.Abs((dbBatWingWidth.dValue - mValues.mdBatWingWidth)) > 0.01) {
				mValues.mdBatWingWidth = dbBatWingWidth.dValue;
				mbDoNotCompute = false;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// The value is first truncated to a whole number, so 3.7 becomes 3, before bValueOK is
		/// checked. Only a change of at least 1 is applied, then clamped to 1–20. With 5 stored, 25
		/// becomes 20. With 1 stored, 0 is clamped back to 1 but still invalidates.
		/// </summary>
		private void dbBatWingsSeg_Leave(object sender, System.EventArgs e) {
			dbBatWingsSeg.dValue = (long) dbBatWingsSeg.dValue;
			if (!dbBatWingsSeg.bValueOK) {
				return;
			}
			if (Math.Abs((dbBatWingsSeg.dValue - mValues.miBatWingsSeg)) >= 1) {
				if (dbBatWingsSeg.dValue < 1) dbBatWingsSeg.dValue = 1;
				if (dbBatWingsSeg.dValue > 20) dbBatWingsSeg.dValue = 20;
				mValues.miBatWingsSeg = (int) dbBatWingsSeg.dValue;
				mbDoNotCompute = false;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// The supporting flag for bat wings is stored only on change, with mbDoNotCompute false.
		/// </summary>
		private void cbBatWingsSupporting_CheckedChanged(object sender, System.EventArgs e) {
			if (cbBatWingsSupporting.Checked != mValues.mbBatWingsSupporting) {
				mValues.mbBatWingsSupporting = cbBatWingsSupporting.Checked;
				mbDoNotCompute = false;
				InvalidateBuffer();
			}
		}
		#endregion

		#endregion
		#region 7. Methoden DormerDlg [Buffer-Explorer]

		#region a) private Methoden

		/// <summary>
		/// Opens the buffer explorer modally on the current TBuffer(); the using block disposes it
		/// after it closes.
		/// </summary>
		private void buttonShowExplorer_Click(object sender, EventArgs e) {
			using (DormerTreeDlg frm = new DormerTreeDlg(TBuffer())) {
				frm.ShowDialog();
			}
		}

		#endregion

		#endregion
		#region 8. Event-Methoden DormerDlg [Parameter _ Xml]

		/// <summary>
		/// Post creation is stored only when it differs from mValues, with mbDoNotCompute true.
		/// </summary>
		private void CheckedChanged_cbPostCreate(object sender, EventArgs e) {
			if (cbPostCreate.Checked != mValues.mbPostCreate) {
				mValues.mbPostCreate = cbPostCreate.Checked;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Middle post creation follows the same compare-then-invalidate pattern.
		/// </summary>
		private void CheckedChanged_cbPostMiddelPostCreate(object sender, EventArgs e) {
			if (cbPostMiddelPostCreate.Checked != mValues.mbPostCenterCreate) {
				mValues.mbPostCenterCreate = cbPostMiddelPostCreate.Checked;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// No comparison is made, so every Checked change stores the flag and invalidates.
		/// </summary>
		private void chbWallSillCreate_CheckedChanged(object sender, EventArgs e) {
			mValues.mbSillCreate = chbSillCreate.Checked;
			mbDoNotCompute = true;
			InvalidateBuffer();
		}
		/// <summary>
		/// The flag is always stored, but a rebuild happens only while sill creation is on, because
		/// the setting has no effect otherwise.
		/// </summary>
		private void chbWallSillBetween_CheckedChanged(object sender, EventArgs e) {
			mValues.mbSillBetween = chbSillBetween.Checked;
			if (mValues.mbSillCreate) {
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Always stores the flag and invalidates, with mbDoNotCompute false.
		/// </summary>
		private void chbTrimInfPurlins_CheckedChanged(object sender, EventArgs e) {
			mValues.mbTrimInfPurlins = chbTrimInfPurlins.Checked;
			// nur Neuaufbau der relevanten Dachfläche (ohne den Errichter, ohne die Zwischenfette am Sparren
			mbDoNotCompute = false;
			InvalidateBuffer();
		}
		/// <summary>
		/// The width is always stored, even with sill creation off. The buffer is invalidated only
		/// when sills are created and the change exceeds 0.001, a finer tolerance than the 0.01
		/// used elsewhere. There is no bValueOK check.
		/// </summary>
		private void dbWallSillWidth_Leave(object sender, System.EventArgs e) {
			if ((mValues.mbSillCreate) &&
				(Math.Abs(dbSillWidth.dValue - mValues.mdSillWidth) > 0.001)) {
				mValues.mdSillWidth = dbSillWidth.dValue;
				mbDoNotCompute = true;		// Neuberechnung Kontur des Errichters (Kontur auf Null Bezug)
				InvalidateBuffer();
			}
			else { mValues.mdSillWidth = dbSillWidth.dValue; }
		}
		/// <summary>
		/// Height follows the width rule: always stored, and rebuilt only with sills on and a
		/// change above 0.001.
		/// </summary>
		private void dbWallSillHeight_Leave(object sender, System.EventArgs e) {
			if ((mValues.mbSillCreate) &&
				(Math.Abs(dbSillHeight.dValue - mValues.mdSillHeight) > 0.001)) {
				mValues.mdSillHeight = dbSillHeight.dValue;
				mbDoNotCompute = true;		// Neuberechnung Kontur des Errichters (Kontur auf Null Bezug)
				InvalidateBuffer();
			}
			else { mValues.mdSillHeight = dbSillHeight.dValue; }
		}
		/// <summary>
		/// Offset follows the same store-always, rebuild-when-sills-on rule.
		/// </summary>
		private void dbWallSillOffset_Leave(object sender, System.EventArgs e) {
			if ((mValues.mbSillCreate) &&
				(Math.Abs(dbSillOffset.dValue - mValues.mdSillOffset) > 0.001)) {
				mValues.mdSillOffset = dbSillOffset.dValue;
				mbDoNotCompute = true;		// Neuberechnung Kontur des Errichters (Kontur auf Null Bezug)
				InvalidateBuffer();
			}
			else { mValues.mdSillOffset = dbSillOffset.dValue; }
		}
		/// <summary>
		/// Requires a valid entry and a change above 0.01 before storing.
		/// </summary>
		private void Leave_dbPostWidth (object sender, System.EventArgs e) {
			if (dbPostWidth.bValueOK &&
				Math.Abs((dbPostWidth.dValue - mValues.mdPostWidth)) > 0.01) {
				mValues.mdPostWidth = dbPostWidth.dValue;
				// kompletter Neuaufbau der relevanten Dachfläche
				mbDoNotCompute = true;		
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Post height uses the same validity and tolerance guard.
		/// </summary>
		private void Leave_dbPostHeight (object sender, System.EventArgs e) {
			if (dbPostHeight.bValueOK &&
				Math.Abs((dbPostHeight.dValue - mValues.mdPostHeight)) > 0.01) {
				mValues.mdPostHeight = dbPostHeight.dValue;
				// kompletter Neuaufbau der relevanten Dachfläche
				mbDoNotCompute = true;		
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// The value edited here is stored as mdPostZeroLevelAdd.
		/// </summary>
		private void Leave_dbPostZeroLevel (object sender, System.EventArgs e) {
			if (dbPostZeroLevel.bValueOK &&
				Math.Abs((dbPostZeroLevel.dValue - mValues.mdPostZeroLevelAdd)) > 0.01) {
				mValues.mdPostZeroLevelAdd = dbPostZeroLevel.dValue;
				// kompletter Neuaufbau der relevanten Dachfläche
				mbDoNotCompute = true;		
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Maps the sender Name to a code: Paraped gives 1, Rafter gives 2, SupportPlank gives 3,
		/// and ZeroLevel or any other name gives 0. The buffer is invalidated only when the code
		/// changes.
		/// </summary>
		private void CheckedChanged_radioButtonPostUnderSide(object sender, System.EventArgs e) {
			CheckBoxX cb = sender as CheckBoxX;
			if( cb == null) { return; }
			string sName = cb.Name;
			int iVal = -1;
			switch(sName) {
			case "radioButtonPostParaped": iVal = 1; break;
			case "radioButtonPostRafter": iVal = 2; break;
			case "radioButtonPostSupportPlank": iVal = 3; break;
			case "radioButtonPostZeroLevel":
			default: iVal = 0; break;
			}
			if (iVal != mValues.miRadioPostUnderside) {
				mValues.miRadioPostUnderside = iVal;
				// kompletter Neuaufbau der relevanten Dachfläche
				mbDoNotCompute = true;		
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Trimmer creation is stored with mbDoNotCompute true.
		/// </summary>
		private void cbTrimmerCreate_CheckedChanged(object sender, System.EventArgs e) {
			if (cbTrimmerCreate.Checked != mValues.mbTrimmerCreate) {
				mValues.mbTrimmerCreate = cbTrimmerCreate.Checked;
				// Neuberechnung der gesamten Dachfläche wegen der Fenster
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Trimmer width needs a valid entry and a change above 0.01.
		/// </summary>
		private void dbTrimmerWidth_Leave(object sender, System.EventArgs e) {
			if (dbTrimmerWidth.bValueOK &&
				(Math.Abs((dbTrimmerWidth.dValue - mValues.mdTrimmerWidth)) > 0.01)) {
				mValues.mdTrimmerWidth = dbTrimmerWidth.dValue;
				
				// Neuberechnung der gesamten Dachfläche wegen der Fenster
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Trimmer height uses the same guard as the width.
		/// </summary>
		private void dbTrimmerHeight_Leave(object sender, System.EventArgs e) {
			if (dbTrimmerHeight.bValueOK &&
				(Math.Abs((dbTrimmerHeight.dValue - mValues.mdTrimmerHeight)) > 0.01)) {
				mValues.mdTrimmerHeight = dbTrimmerHeight.dValue;
				
				// Neuberechnung der gesamten Dachfläche wegen der Fenster
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Side addition for the trimmer is applied under the same validity and tolerance rules.
		/// </summary>
		private void dbTrimmerSideAddition_Leave(object sender, System.EventArgs e) {
			if (dbTrimmerSideAddition.bValueOK &&
				(Math.Abs((dbTrimmerSideAddition.dValue - mValues.mdTrimmerSideAddition)) > 0.01)) {
				mValues.mdTrimmerSideAddition = dbTrimmerSideAddition.dValue;
				
				// nur Neuberechnung des Fenstercontur
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// The ground measure is handled like the other trimmer values.
		/// </summary>
		private void dbTrimmerGroundMeasure_Leave(object sender, System.EventArgs e) {
			if (dbTrimmerGroundMeasure.bValueOK &&
				(Math.Abs((dbTrimmerGroundMeasure.dValue - mValues.mdTrimmerGroundMeasure)) > 0.01)) {
				mValues.mdTrimmerGroundMeasure = dbTrimmerGroundMeasure.dValue;
				// nur Neuberechnung des Fenstercontur
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// When the window height is fixed, mbDoNotCompute becomes false; otherwise it is true.
		/// SetWindowsHeight runs before InvalidateBuffer so the adjusted height is in place when
		/// the buffer is invalidated.
		/// </summary>
		private void cbLintelCreate_CheckedChanged(object sender, System.EventArgs e) {
			if (cbLintelCreate.Checked != mValues.mbLintelCreate) {
				mValues.mbLintelCreate = cbLintelCreate.Checked;
				// Neuberechnung der gesamten Dachfläche wegen der Fenster
				mbDoNotCompute = !cbWindowheightfix.Checked;
				SetWindowsHeight();
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Parapet creation is stored with mbDoNotCompute true.
		/// </summary>
		private void cbParapedCreate_CheckedChanged(object sender, System.EventArgs e) {
			if (cbParapedCreate.Checked != mValues.mbParapedCreate) {
				mValues.mbParapedCreate = cbParapedCreate.Checked;
				// Neuberechnung der gesamten Dachfläche wegen der Fenster
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// The parapet roof-cut flag is stored only on change.
		/// </summary>
		private void cbParepedEssayRoofCut_CheckedChanged(object sender, System.EventArgs e) {
			if (cbParepedEssayRoofCut.Checked != mValues.mbParapedEssayRoofCut) {
				mValues.mbParapedEssayRoofCut = cbParepedEssayRoofCut.Checked;
				// Neuberechnung der gesamten Dachfläche wegen der Fenster
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Unlike the other lintel edits, width sets mbDoNotCompute true regardless of the fixed
		/// window height, but still calls SetWindowsHeight first.
		/// </summary>
		private void dbLintelWidth_Leave(object sender, System.EventArgs e) {
			if (dbLintelWidth.bValueOK &&
				(Math.Abs((dbLintelWidth.dValue - mValues.mdLintelWidth)) > 0.01)) {
				mValues.mdLintelWidth = dbLintelWidth.dValue;
				mbDoNotCompute = true;
				SetWindowsHeight();
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// As with lintel creation, mbDoNotCompute follows the inverse of the fixed-height box, and
		/// SetWindowsHeight runs before invalidation.
		/// </summary>
		private void dbLintelHeight_Leave(object sender, System.EventArgs e) {
			if (dbLintelHeight.bValueOK &&
				(Math.Abs((dbLintelHeight.dValue - mValues.mdLintelHeight)) > 0.01)) {
				mValues.mdLintelHeight = dbLintelHeight.dValue;
				// ist fixiert gibt es keine änderung für das Fenster
				mbDoNotCompute = !cbWindowheightfix.Checked;
				SetWindowsHeight();
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Cutting the purlin at the lintel uses the same fixed-height rule and SetWindowsHeight
		/// call.
		/// </summary>
		private void dbLintelCutPurlin_Leave(object sender, System.EventArgs e) {
			if (dbLintelCutPurlin.bValueOK &&
				(Math.Abs((dbLintelCutPurlin.dValue - mValues.mdLintelCutPurlin)) > 0.01)) {
				mValues.mdLintelCutPurlin = dbLintelCutPurlin.dValue;
				// ist fixiert gibt es keine änderung für das Fenster
				mbDoNotCompute = !cbWindowheightfix.Checked;
				SetWindowsHeight();
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Side addition for the lintel does not call SetWindowsHeight.
		/// </summary>
		private void dbLintelSideAddition_Leave(object sender, System.EventArgs e) {
			if (dbLintelSideAddition.bValueOK &&
				(Math.Abs((dbLintelSideAddition.dValue - mValues.mdLintelSideAddition)) > 0.01)) {
				mValues.mdLintelSideAddition = dbLintelSideAddition.dValue;
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Parapet width needs a valid entry and a change above 0.01.
		/// </summary>
		private void dbParapedWidth_Leave(object sender, System.EventArgs e) {
			if (dbParapedWidth.bValueOK &&
				(Math.Abs((dbParapedWidth.dValue - mValues.mdParapedWidth)) > 0.01)) {
				mValues.mdParapedWidth = dbParapedWidth.dValue;
				
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Parapet thickness is handled the same way.
		/// </summary>
		private void dbParapedThickness_Leave(object sender, System.EventArgs e) {
			if (dbParapedThickness.bValueOK &&
				(Math.Abs((dbParapedThickness.dValue - mValues.mdParapedThickness)) > 0.01)) {
				mValues.mdParapedThickness = dbParapedThickness.dValue;
				
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Parapet side addition uses the same guard.
		/// </summary>
		private void dbParapedSideAddition_Leave(object sender, System.EventArgs e) {
			if (dbParapedSideAddition.bValueOK &&
				Math.Abs((dbParapedSideAddition.dValue - mValues.mdParapedSideAddition)) > 0.01) {
				mValues.mdParapedSideAddition = dbParapedSideAddition.dValue;
				
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Compares exactly and skips the bValueOK check, so any differing value, valid or not, is
		/// stored and invalidates.
		/// </summary>
		private void dbParapetCutDistBot_Leave(object sender, System.EventArgs e) {
			if (dbParapetCutDistBot.dValue != mValues.mdParapetCutDistBot) {
				mValues.mdParapetCutDistBot = dbParapetCutDistBot.dValue;
				// Neuberechnung der gesamten Dachfläche wegen der Fenster
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Maps the sender Name to a lintel position: BetweenInfPurlin gives 1, OverInfPurlin gives
		/// 0, and UnderInfPurlin or any other name gives 2. It then applies the fixed-height rule
		/// and SetWindowsHeight before invalidating.
		/// </summary>
		private void radioButtonLintelPosition_CheckedChanged(object sender, System.EventArgs e) {
			CheckBoxX cb = sender as CheckBoxX;
			if( cb == null) { return; }
			string sName = cb.Name;
			int iVal = -1;
			switch(sName) {
			case "radioButtonLintelBetweenInfPurlin": iVal = 1; break;
			case "radioButtonLintelOverInfPurlin": iVal = 0; break;
			case "radioButtonLintelUnderInfPurlin":
			default: iVal = 2; break;
			}
			if (iVal != mValues.miRadioLintelPosition) {
				mValues.miRadioLintelPosition = iVal;
				// kompletter Neuaufbau der relevanten Dachfläche, ist die WindowHeigthFixed aufgehoben neu berechnen das Fenster
				mbDoNotCompute = !cbWindowheightfix.Checked;
				SetWindowsHeight();
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// WholeWidth gives 0, and BetweenPost or any other name gives 1. The buffer is invalidated
		/// only when the stored position changes.
		/// </summary>
		private void radioButtonParapedPosition_CheckedChanged(object sender, System.EventArgs e) {
			CheckBoxX cb = sender as CheckBoxX;
			if( cb == null) { return; }
			string sName = cb.Name;
			int iVal = -1;
			switch(sName) {
			case "radioButtonParapedWholeWidth": iVal = 0; break;
			case "radioButtonParapedBetweenPost":
			default: iVal = 1; break;
			}
			if (iVal != mValues.miRadioParapedPosition) {
				mValues.miRadioParapedPosition = iVal;
				// kompletter Neuaufbau der relevanten Dachfläche
				mbDoNotCompute = true;
				InvalidateBuffer();
			}
		}
		#endregion

		#endregion
    }
}
