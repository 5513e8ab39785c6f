/*
 * Builds the machining for a metal connector joint between one main component and one or more
 * secondary components in the CNC buffer, and refreshes the dialog controls to match. DoInBuffer
 * treats the last entry of the component lists as the main component. For each earlier entry it
 * trims the secondary end against the target plane shifted by the joint width and picks the side
 * face of the secondary that receives the connector. It then hands borings, slot, reductions and
 * steel plate to TreeCNCStongTieConnection and groups the resulting node IDs in a joint. Dialog
 * coordinates are multiplied by a scale of 100 before they reach the buffer and divided back
 * afterwards, and each pass stores two reference points that ShowRefPoint draws in the 3D view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;

namespace Beaver.Forms
{
	public partial class StongTieConnectionDlg : ComponentPreviewBaseDlg
	{
		/// <summary>
		/// Runs the whole computation in one pass; any exception is logged and swallowed, so buffer
		/// nodes created before the failure stay in place.
		/// </summary>
		protected override void DoInBuffer()
		{
			try
			{
				if (mDoNotCompute)
					return;

				// At least two components are needed: one secondary plus the main, which is always
				// the last entry.
				if (mCntCompo < 2)
					return;

				// The dialog has only five rows of boring fields, so larger column counts are
				// clamped to five; zero or negative counts match no case below and leave the
				// fields unchanged.
				if (miAmountColumns > 5)
					miAmountColumns = 5;

				// Enables the first miAmountColumns rows of boring fields and disables the rest,
				// e.g. 3 enables rows 1 to 3 and disables rows 4 and 5.
				switch (miAmountColumns)
				{
					case 1:
						doubleBoxaB1.Enabled  = true;
						doubleBoxaBl1.Enabled = true;
						doubleBoxaBo1.Enabled = true;
						doubleBoxaB2.Enabled  = false;
						doubleBoxaBl2.Enabled = false;
						doubleBoxaBo2.Enabled = false;
						doubleBoxaB3.Enabled  = false;
						doubleBoxaBl3.Enabled = false;
						doubleBoxaBo3.Enabled = false;
						doubleBoxaB4.Enabled  = false;
						doubleBoxaBl4.Enabled = false;
						doubleBoxaBo4.Enabled = false;
						doubleBoxaB5.Enabled  = false;
						doubleBoxaBl5.Enabled = false;
						doubleBoxaBo5.Enabled = false;
						break;
					case 2:
						doubleBoxaB1.Enabled  = true;
						doubleBoxaBl1.Enabled = true;
						doubleBoxaBo1.Enabled = true;
						doubleBoxaB2.Enabled  = true;
						doubleBoxaBl2.Enabled = true;
						doubleBoxaBo2.Enabled = true;
						doubleBoxaB3.Enabled  = false;
						doubleBoxaBl3.Enabled = false;
						doubleBoxaBo3.Enabled = false;
						doubleBoxaB4.Enabled  = false;
						doubleBoxaBl4.Enabled = false;
						doubleBoxaBo4.Enabled = false;
						doubleBoxaB5.Enabled  = false;
						doubleBoxaBl5.Enabled = false;
						doubleBoxaBo5.Enabled = false;
						break;
					case 3:
						doubleBoxaB1.Enabled  = true;
						doubleBoxaBl1.Enabled = true;
						doubleBoxaBo1.Enabled = true;
						doubleBoxaB2.Enabled  = true;
						doubleBoxaBl2.Enabled = true;
						doubleBoxaBo2.Enabled = true;
						doubleBoxaB3.Enabled  = true;
						doubleBoxaBl3.Enabled = true;
						doubleBoxaBo3.Enabled = true;
						doubleBoxaB4.Enabled = false;
						doubleBoxaBl4.Enabled = false;
						doubleBoxaBo4.Enabled = false;
						doubleBoxaB5.Enabled = false;
						doubleBoxaBl5.Enabled = false;
						doubleBoxaBo5.Enabled = false;
						break;
					case 4:
						doubleBoxaB1.Enabled  = true;
						doubleBoxaBl1.Enabled = true;
						doubleBoxaBo1.Enabled = true;
						doubleBoxaB2.Enabled  = true;
						doubleBoxaBl2.Enabled = true;
						doubleBoxaBo2.Enabled = true;
						doubleBoxaB3.Enabled  = true;
						doubleBoxaBl3.Enabled = true;
						doubleBoxaBo3.Enabled = true;
						doubleBoxaB4.Enabled  = true;
						doubleBoxaBl4.Enabled = true;
						doubleBoxaBo4.Enabled = true;
						doubleBoxaB5.Enabled = false;
						doubleBoxaBl5.Enabled = false;
						doubleBoxaBo5.Enabled = false;
						break;
					case 5:
						doubleBoxaB1.Enabled = true;
						doubleBoxaBl1.Enabled = true;
						doubleBoxaBo1.Enabled = true;
						doubleBoxaB2.Enabled = true;
						doubleBoxaBl2.Enabled = true;
						doubleBoxaBo2.Enabled = true;
						doubleBoxaB3.Enabled = true;
						doubleBoxaBl3.Enabled = true;
						doubleBoxaBo3.Enabled = true;
						doubleBoxaB4.Enabled = true;
						doubleBoxaBl4.Enabled = true;
						doubleBoxaBo4.Enabled = true;
						doubleBoxaB5.Enabled = true;
						doubleBoxaBl5.Enabled = true;
						doubleBoxaBo5.Enabled = true;
						break;
				}

				// Both values are mCntCompo - 1: iCntC bounds the loop over secondaries, and
				// iIndexC indexes the main component in the buffer ID list.
				int iCntC   = mCntCompo - 1;
				int iIndexC = mCntCompo - 1;
				// Starts as the main component's end face; it may be replaced below by whichever
				// main face coincides with the target plane.
				BeaverDll.Common.FormularCut cutMain = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iIndexC], BeaverDll.Common.ePageTypes.eEnd);
				BeaverDll.Common.EqRay rayAxis = new BeaverDll.Common.EqRay();

				rayAxis = cutMain.GetAxis();

				Beaver.Common.TreeCNC treeCNC = new Beaver.Common.TreeCNC(TBuffer());

				// Target plane positions are multiplied by this factor to get buffer coordinates,
				// and reference points are divided by it again before they are stored.
				float scale = 100.0f;
				MCppLink.EqPlaneW planeMainw = new MCppLink.EqPlaneW(mTargetPlane.P.X*scale, mTargetPlane.P.Y*scale, mTargetPlane.P.Z*scale, mTargetPlane.N.X, mTargetPlane.N.Y, mTargetPlane.N.Z);

				// Every index below the main component is a secondary component that gets its own
				// trim, machining and joint.
				for (int iC = 0; iC < iCntC; iC++)
				{
					// Entries without a valid ID or direction plane are skipped, so gaps in the
					// lists are tolerated.
					if (mCompoIDs[iC] < 0 || mCompoDirs[iC] == null)
						continue;

					BeaverDll.Common.EqPlane planeSec = mCompoDirs[iC];

					BeaverDll.Common.FormularCut cutSec = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iC], BeaverDll.Common.ePageTypes.eEnd);

					BeaverDll.Common.EqRay raySec = new BeaverDll.Common.EqRay();
					raySec = cutSec.GetAxis();
				
					// Scales the target plane into buffer units and shifts it by the joint width;
					// this adjusted plane is the cutting plane for the trim and the reference for
					// all later placements.
					BeaverDll.Common.EqPlane pmainAdj = new BeaverDll.Common.EqPlane(mTargetPlane*scale);
					pmainAdj.InParallelDisplace(mdJointWidth_aFu);

					// Stays -1 when trimming fails or no machine unit is selected, which later
					// prevents the joint from being created.
					int iCN_Trim = -1;

					MCppLink.WitchCutParamW cutParam = new MCppLink.WitchCutParamW();
					MCppLink.EqRayW eqRayw1 = new MCppLink.EqRayW(pmainAdj.P.X, pmainAdj.P.Y, pmainAdj.P.Z, pmainAdj.N.X, pmainAdj.N.Y, pmainAdj.N.Z);
					MCppLink.EqPlaneW eqPlanew1 = new MCppLink.EqPlaneW(pmainAdj.P.X, pmainAdj.P.Y, pmainAdj.P.Z, pmainAdj.N.X, pmainAdj.N.Y, pmainAdj.N.Z);
					MCppLink.EqPlaneW eqPlanew2 = new MCppLink.EqPlaneW();
					// On success the trim fills cutParam with the cut angles, the offsets and the
					// position, which are reused for the CNC unit and for all connector
					// placements.
					if (TBuffer().NODE_TrimComponent(mBufferIDs[iC], eqRayw1, eqPlanew1, eqPlanew2, 0.0, cutParam))
					{
						// At least one of the two cut angles must be 90 degrees within 0.01;
						// otherwise the component is skipped after a message.
						if (!(Math.Abs(cutParam.dAnLeft - 90) < 0.01 || Math.Abs(cutParam.dPitchLeft - 90) < 0.01))
						{
							DevComponents.DotNetBar.MessageBoxEx.Show(mStringMan.err.Err_MSG_VerbSys);
							continue;
						}

						// Angles outside 5 to 175 degrees are rejected as too flat for this
						// connector, and the component is skipped.
						if (cutParam.dAnLeft < 5 || cutParam.dAnLeft > 175 || cutParam.dPitchLeft < 5 || cutParam.dPitchLeft > 175)
						{
							DevComponents.DotNetBar.MessageBoxEx.Show(mStringMan.err.Err_MSG_ZielEb);
							continue;
						}


						if (TBuffer().CNC_SelectMachineUnit("CNC_Saegeschnitt_0"))
						{
							// A negative result leaves the whole method, so later secondary
							// components are not processed in that call.
							int iCN_Nr = TBuffer().NODE_ComponentIsPointOnBegin(mBufferIDs[iC], eqRayw1);
							if (iCN_Nr < 0)
								return;

							TBuffer().NODE_SetAsCurrent(mBufferIDs[iC]);
							// Existing cutting units are removed first so that repeated
							// computations do not pile up cuts; the flag passes whether the
							// component was matched at its begin.
							TBuffer().NODE_CNC_DeleteCuttingUnits(iCN_Nr == 0);

							TBuffer().CNC_UnitSetParameter("Win", cutParam.dAnLeft );
							TBuffer().CNC_UnitSetParameter("Nei", cutParam.dPitchLeft );
							TBuffer().CNC_UnitSetParameter("Qm1", cutParam.dZ );
							TBuffer().CNC_UnitSetParameter("Qm2", cutParam.dY );
							TBuffer().CNC_UnitSetParameter("RL",  cutParam.lLeft );

							TBuffer().NODE_SetAsCurrent(mBufferIDs[iC]);
							// The unit is placed along the component at the cut's X position, and
							// the returned ID is kept for the joint.
							iCN_Trim = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(cutParam.dX, 0.0, 0.0));
						}
					}

					// The four side faces (1 top, 2 left, 3 front, 4 right) are candidates for the
					// face that carries the connector.
					BeaverDll.Common.FormularCut formularZiel1 = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iC], BeaverDll.Common.ePageTypes.eTop);
					BeaverDll.Common.FormularCut formularZiel2 = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iC], BeaverDll.Common.ePageTypes.eLeft);
					BeaverDll.Common.FormularCut formularZiel3 = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iC], BeaverDll.Common.ePageTypes.eFront);
					BeaverDll.Common.FormularCut formularZiel4 = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iC], BeaverDll.Common.ePageTypes.eRight);

					BeaverDll.Common.EqPlane pz1 = formularZiel1.GetPlaneXY();
					BeaverDll.Common.EqPlane pz2 = formularZiel2.GetPlaneXY();
					BeaverDll.Common.EqPlane pz3 = formularZiel3.GetPlaneXY();
					BeaverDll.Common.EqPlane pz4 = formularZiel4.GetPlaneXY();

					int iAuswahlZiel = 0;

					// Wahl der zutreffenden Zielebene

					BeaverDll.Common.VecXYZ mainDir = cutMain.GetAxis(0.0, 0.0).Dir;
					mainDir.Normalize();

					BeaverDll.Common.VecXYZ refPointSec = planeSec.P*scale;

					BeaverDll.Common.VecXYZ cross4 = pz4.N * pmainAdj.N;
					BeaverDll.Common.VecXYZ cross2 = pz2.N * pmainAdj.N;
					BeaverDll.Common.VecXYZ cross1 = pz1.N * pmainAdj.N;
					BeaverDll.Common.VecXYZ cross3 = pz3.N * pmainAdj.N;

					// Any side face whose normal gives a product shorter than 0.1 with the
					// adjusted plane normal stops face selection for this component and shows a
					// message instead.
					if (cross4.Length() < 0.1 || cross2.Length() < 0.1 || cross1.Length() < 0.1 || cross3.Length() < 0.1)
					{
						DevComponents.DotNetBar.MessageBoxEx.Show(mStringMan.err.Ziel_Para_Holz);
					}
					else
					{
					// A face qualifies when its line of intersection with the adjusted plane gives
					// a product shorter than 0.1 with the main axis and the secondary's reference
					// point lies within half the face's sizeZ of it.
					BeaverDll.Common.VecXYZ N = BeaverDll.Common.EqPlane.GetInterRay(pz4, pmainAdj).Dir;
					N.Normalize();
					BeaverDll.Common.VecXYZ refN = N * mainDir;
					double disPP = pz4.DistanceToPointAbs(refPointSec);
					if (refN.Length() < 0.1 && disPP < formularZiel4.sizeZ/2)
						iAuswahlZiel = 4;

					N = BeaverDll.Common.EqPlane.GetInterRay(pz2, pmainAdj).Dir;
					N.Normalize();
					refN = N * mainDir;
					disPP = pz2.DistanceToPointAbs(refPointSec);
					if (refN.Length() < 0.1 && disPP < formularZiel2.sizeZ/2)
						iAuswahlZiel = 2;

					N = BeaverDll.Common.EqPlane.GetInterRay(pz1, pmainAdj).Dir;
					N.Normalize();
					refN = N * mainDir;
					disPP = pz1.DistanceToPointAbs(refPointSec);
					if (refN.Length() < 0.1 && disPP < formularZiel1.sizeZ/2)
						iAuswahlZiel = 1;

					// Faces are tested in the order 4, 2, 1, 3 and each match overwrites the
					// previous one, so front wins over top, top over left, and left over right.
					N = BeaverDll.Common.EqPlane.GetInterRay(pz3, pmainAdj).Dir;
					N.Normalize();
					refN = N * mainDir;
					disPP = pz3.DistanceToPointAbs(refPointSec);
					if (refN.Length() < 0.1 && disPP < formularZiel3.sizeZ/2)
						iAuswahlZiel = 3;

					// No qualifying face means the connector cannot be oriented; a message titled
					// with the parent's program name is shown and this component is skipped.
					if (iAuswahlZiel == 0)
					{
						string progName = "";
						if (mMdiParent != null)
							progName = mMdiParent.progName;
						DevComponents.DotNetBar.MessageBoxEx.Show(mStringMan.FindStringByKey("Wrong-Plane"), progName);
					}
					else
					{

					// The face number is cycled within 1 to 4: "along" moves one face on, e.g. 4
					// becomes 1, and mbTurn moves two faces on, e.g. 3 becomes 1.
					if (radioButtonAlong.Checked)
					{
						iAuswahlZiel++;
						if (iAuswahlZiel > 4)
							iAuswahlZiel -= 4;
					}

					if (mbTurn)
					{
						iAuswahlZiel += 2;
						if (iAuswahlZiel > 4)
							iAuswahlZiel -= 4;
					}

					// The cut angles are re-expressed for the chosen face. Left mirrors both
					// angles, so 90/60 becomes 90/120. Top moves the old angle into the pitch and
					// 180 minus the old pitch into the angle, so angle 90 with pitch 60 becomes
					// angle 120 with pitch 90. Front moves the old pitch into the angle and 180
					// minus the old angle into the pitch.
					if (iAuswahlZiel == 2)
					{
						cutParam.dAnLeft = 180 - cutParam.dAnLeft;
						cutParam.dPitchLeft = 180 - cutParam.dPitchLeft;
					}

					if (iAuswahlZiel == 1)
					{
						double dh = cutParam.dPitchLeft;
						cutParam.dPitchLeft = cutParam.dAnLeft;
						cutParam.dAnLeft = 180 - dh;

					}
					if (iAuswahlZiel == 3)
					{
						double dh = cutParam.dAnLeft;
						cutParam.dAnLeft = cutParam.dPitchLeft;
						cutParam.dPitchLeft = 180 - dh;
					}
			
					BeaverDll.Common.FormularCut formularZiel = null;
					
					if (iAuswahlZiel == 1)
						formularZiel = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iC], BeaverDll.Common.ePageTypes.eTop);

					if (iAuswahlZiel == 2)
						formularZiel = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iC], BeaverDll.Common.ePageTypes.eLeft);

					if (iAuswahlZiel == 3)
						formularZiel = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iC], BeaverDll.Common.ePageTypes.eFront);

					if (iAuswahlZiel == 4)
						formularZiel = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iC], BeaverDll.Common.ePageTypes.eRight);

					if (formularZiel == null)
						return;

					BeaverDll.Common.EqRay adjustRay = new BeaverDll.Common.EqRay();
					// The axis offset by half of sizeY runs along the middle of the chosen face
					// and serves as the reference line for the reductions, the plates and the
					// reference point.
					adjustRay = formularZiel.GetAxis(formularZiel.sizeY/2, 0.0);

					double sign_bl = -1;
					BeaverDll.Common.EqRay originRay = new BeaverDll.Common.EqRay();
					originRay = formularZiel.GetAxis(0.0, 0.0);
					// Records which end of the secondary axis lies closer to the adjusted plane: 0
					// when the origin is farther away, 1 otherwise. This value orients the
					// borings, slot, reductions and plates.
					if (pmainAdj.DistanceToPointAbs(raySec.Org) > pmainAdj.DistanceToPointAbs(raySec.NewP2))
					{
						sign_bl = 0;
					}
					else
					{
						sign_bl = 1;
					}

					// Derived plate spacing, e.g. lSp 100, d2 20, tA2 5 and joint width 2 give 100
					// + 20 - 5 - 2 = 113.
					mdSpacingMetalLength_aFl = mdStickLength_lSp + mdEdgeSpacing_d2 - mdDepthReduction_tA2 - mdJointWidth_aFu;

					// always turned off:
					doubleBoxaFl.dValue = mdSpacingMetalLength_aFl;
					doubleBoxaFl.Enabled = false;

					// For a non-typical joint the cross spacing is zeroed and the length spacing
					// is taken from the slot length. The stick and flange fields and the size
					// selection are locked, and only hA2 is editable, which is the opposite of the
					// typical case.
					if (!mbTypicalJoint)
					{
						mdSpacingMetalCross_aFo  = 0;
						mdSpacingMetalLength_aFl = mdLengthSlot_aSl;

						doubleBoxaFo.dValue = mdSpacingMetalCross_aFo;
						doubleBoxaFl.dValue = mdSpacingMetalLength_aFl;

						doubleBoxaFo.Enabled = false;
						doubleBoxd1.Enabled  = false;
						doubleBoxd2.Enabled  = false;
						doubleBoxlSp.Enabled = false;
						doubleBoxhSp.Enabled = false;
						doubleBoxdSp.Enabled = false;
						doubleBoxlFp.Enabled = false;
						doubleBoxhFp.Enabled = false;
						doubleBoxdFp.Enabled = false;
						doubleBoxhA2.Enabled = true;

						comboBoxSelectedName.Enabled = false;
						comboBoxSize.Enabled = false;

						// The drilling picture is only replaced when the file exists under the
						// texture path; otherwise the previous image stays.
						string strBitmap = BeaverDll.Common.Globals.texturePath.ToString() + @"Balkenverbinder\Bohrbild2.bmp";
						if (System.IO.File.Exists(strBitmap))
						{
							this.pictureBoxBohrbild.Image = Image.FromFile(strBitmap, true);
						}


					}
					else
					{
						doubleBoxaFo.Enabled = true;
						doubleBoxd1.Enabled  = true;
						doubleBoxd2.Enabled  = true;
						doubleBoxlSp.Enabled = true;
						doubleBoxhSp.Enabled = true;
						doubleBoxdSp.Enabled = true;
						doubleBoxlFp.Enabled = true;
						doubleBoxhFp.Enabled = true;
						doubleBoxdFp.Enabled = true;
						doubleBoxhA2.Enabled = false;

						comboBoxSelectedName.Enabled = true;
						comboBoxSize.Enabled = true;

						string strBitmap = BeaverDll.Common.Globals.texturePath.ToString() + @"Balkenverbinder\Bohrbild.bmp";
						if (System.IO.File.Exists(strBitmap))
						{
							this.pictureBoxBohrbild.Image = Image.FromFile(strBitmap, true);
						}

					}

					// The four faces of the main component are tested so that its reduction is
					// placed on the face lying in the target plane.
					BeaverDll.Common.FormularCut formularZielMain1 = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iCntC], BeaverDll.Common.ePageTypes.eTop);
					BeaverDll.Common.FormularCut formularZielMain2 = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iCntC], BeaverDll.Common.ePageTypes.eLeft);
					BeaverDll.Common.FormularCut formularZielMain3 = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iCntC], BeaverDll.Common.ePageTypes.eFront);
					BeaverDll.Common.FormularCut formularZielMain4 = new BeaverDll.Common.FormularCut(TBuffer(), mBufferIDs[iCntC], BeaverDll.Common.ePageTypes.eRight);

					BeaverDll.Common.EqPlane pzm1 = formularZielMain1.GetPlaneXY();
					BeaverDll.Common.EqPlane pzm2 = formularZielMain2.GetPlaneXY();
					BeaverDll.Common.EqPlane pzm3 = formularZielMain3.GetPlaneXY();
					BeaverDll.Common.EqPlane pzm4 = formularZielMain4.GetPlaneXY();

					// A face matches when the product of its normal with the target normal is
					// shorter than 0.5 and the scaled target point lies within 0.1 of it; later
					// faces override earlier ones.
					int iAuswahlZielMain = 0;

					// Wahl der zutreffenden Zielebene
					if ((mTargetPlane.N * pzm1.N).Length() < 0.5 && pzm1.DistanceToPointAbs(mTargetPlane.P*scale) < 0.1)
						iAuswahlZielMain = 1;

					if ((mTargetPlane.N * pzm2.N).Length() < 0.5 && pzm2.DistanceToPointAbs(mTargetPlane.P*scale) < 0.1)
						iAuswahlZielMain = 2;

					if ((mTargetPlane.N * pzm3.N).Length() < 0.5 && pzm3.DistanceToPointAbs(mTargetPlane.P*scale) < 0.1)
						iAuswahlZielMain = 3;

					if ((mTargetPlane.N * pzm4.N).Length() < 0.5 && pzm4.DistanceToPointAbs(mTargetPlane.P*scale) < 0.1)
						iAuswahlZielMain = 4;

					// When nothing matches, cutMain keeps its earlier value, which is the end face
					// or the face chosen in a previous loop pass, because it is declared outside
					// the loop.
					if (iAuswahlZielMain == 1)
						cutMain = formularZielMain1;

					if (iAuswahlZielMain == 2)
						cutMain = formularZielMain2;

					if (iAuswahlZielMain == 3)
						cutMain = formularZielMain3;

					if (iAuswahlZielMain == 4)
						cutMain = formularZielMain4;

				
					Beaver.Common.TreeCNCStongTieConnection treeCNCStongTieConnection = new Beaver.Common.TreeCNCStongTieConnection(TBuffer());

					// Bundles all current dialog values, including the computed plate spacings,
					// into one parameter object that each placement call below reads.
					Beaver.Common.StongTieConnectionParam stongTieConnectionParam = new Beaver.Common.StongTieConnectionParam(mbTypicalJoint, mdSize, miDirType, mbTurn, mbTurnSlot, miConstructionSingleDouble, 
						mdWidthSlot_bS, mdLengthSlot_aSl, mdDepthSlot_tS, mdJointWidth_aFu, mdCrossMeasure_aFq, 
						mdDepthReduction_tA1, mdWidthReduction_bA1, mdDepthReduction_tA2, mdWidthReduction_bA2, mdHeightReduction_hA2,
						mdEdgeSpacing_d1, mdEdgeSpacing_d2, mdSpacingMetalLength_aFl, mdSpacingMetalCross_aFo, miAmountLines, 
						miAmountColumns, mdBoring_aBl1, mdBoring_aBo1, mdBoring_aB1, mdBoring_aBl2, mdBoring_aBo2, mdBoring_aB2, 
						mdBoring_aBl3, mdBoring_aBo3, mdBoring_aB3, mdBoring_aBl4, mdBoring_aBo4, mdBoring_aB4,
						mdBoring_aBl5, mdBoring_aBo5, mdBoring_aB5, mdDiameterBoring_dB, 
						mdStickLength_lSp, mdStickHeight_hSp, mdStickThickness_dSp, mdFlangeLength_lFp, mdFlangeHeight_hFp, mdFlangeThickness_dFp,
						miARF);

					// Filled per column and line, so both arrays must have at least
					// miAmountColumns by miAmountLines entries for the joint loop below.
					int[,] arIDbori;
					int[,] arIDseco;
					treeCNCStongTieConnection.PlaceBoringsSTC(formularZiel, cutParam, sign_bl, iAuswahlZiel, out arIDbori, out arIDseco, stongTieConnectionParam);

					int idSlot = -1;
					int idSlotBase = -1;
					treeCNCStongTieConnection.PlaceSlotSTC(formularZiel, cutParam, sign_bl, iAuswahlZiel, out idSlot, out idSlotBase, stongTieConnectionParam);

					int idSec = -1;
					int idSecDougth = -1;
					treeCNCStongTieConnection.PlaceReductionSecSTC(formularZiel, pmainAdj, mTargetPlane, adjustRay, cutParam, sign_bl, iAuswahlZiel, out idSec, out idSecDougth, stongTieConnectionParam);

					// Main Reduction

					int idMain = -1;
					int idMainDougth = -1;

					// The main reduction is placed relative to the main face found above, using
					// the main face number rather than the secondary face number.
					treeCNCStongTieConnection.PlaceReductionMainSTC(cutMain, formularZiel, mTargetPlane, adjustRay, cutParam, iAuswahlZielMain, out idMain, stongTieConnectionParam);

					// Metal Plates

					MCppLink.SolidObjMaterialW stahl = null;
					// The material comes from the parent's standard material list when a parent
					// window exists, otherwise from the buffer itself.
					if(mMdiParent!=null)
						stahl = mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom("ST37","Standard");
					else
						stahl = TBuffer().StandardMaterialCreateFrom("ST37","Standard");

					int idSteelPlate = -1;				
					BeaverDll.Common.VecXYZ[] vecSecPlate= { new BeaverDll.Common.VecXYZ(), new BeaverDll.Common.VecXYZ() };
					// idSteelPlate starts at -1 and receives the plate node created by this call.
					treeCNCStongTieConnection.PlaceSteelPlates(msTypeName, cutMain, formularZiel, mTargetPlane, pmainAdj, adjustRay, originRay, cutParam, stongTieConnectionParam, stahl, iAuswahlZiel, listBoxExtras, ref idSteelPlate, out vecSecPlate);

					// The size attribute is written only when the plate node can be made current.
					if(TBuffer().NODE_SetAsCurrent(idSteelPlate))
					{
						TBuffer().NODE_AttribSet("Size",mdTypeSize.ToString(),false);
					}

					// A joint is created only when both the trim unit and the slot exist; the
					// other parts are added only when their IDs are positive.
					if (iCN_Trim >= 0 && idSlot >= 0)
					{
						if (TBuffer().JOINT_Create("Balkenverbinder", 50010) > 0)
						{
							TBuffer().JOINT_Add(iCN_Trim);
							TBuffer().JOINT_Add(idSlot);
							if (idSlotBase > 0)
								TBuffer().JOINT_Add(idSlotBase);
							if (idSec > 0)
								TBuffer().JOINT_Add(idSec);
							if (idSecDougth > 0)
								TBuffer().JOINT_Add(idSecDougth);
							if (idMain > 0)
								TBuffer().JOINT_Add(idMain);
							if (idMainDougth > 0)
								TBuffer().JOINT_Add(idMainDougth);
							// Each secondary boring is moved under the steel plate before being
							// added, and the plate itself is added last.
							for (int iCol = 0; iCol < miAmountColumns; iCol++)
							{
								for (int iL = 0; iL < miAmountLines; iL++)
								{
									TBuffer().BOUGH_MoveLogical(idSteelPlate, arIDseco[iCol, iL], true);

									if (arIDbori[iCol, iL] > 0)
										TBuffer().JOINT_Add(arIDbori[iCol, iL]);
									if (arIDseco[iCol, iL] > 0)
										TBuffer().JOINT_Add(arIDseco[iCol, iL]);
								}
							}
							TBuffer().JOINT_Add(idSteelPlate);
						}
					}

					{
                        // The reference point is the point where the face's middle axis meets the
                        // adjusted plane, divided by the scale back into dialog units.
                        BeaverDll.Common.VecXYZ point2 = adjustRay.InterSection(pmainAdj);
						mRefPoint2 = point2/scale;
                        // The arrow direction runs from that point toward the point where the axis
                        // at the face's half width and half height meets the same plane.
                        BeaverDll.Common.VecXYZ point3Dir = formularZiel.GetAxis(formularZiel.sizeY / 2, formularZiel.sizeZ / 2).InterSection(pmainAdj) / scale - mRefPoint2;
                        point3Dir.Normalize();
						// The arrow length is the cross spacing divided by the scale, e.g. an aFo
						// of 50 gives 0.5; for non-typical joints aFo is 0, so both points
						// coincide.
						mRefPoint3 = mRefPoint2 + point3Dir*mdSpacingMetalCross_aFo/scale;

						// Drawing happens only with a parent window; otherwise the reference
						// points are stored without being drawn.
						if (mMdiParent != null)
						{
							ShowRefPoint();
						}
					}
				    }
					}

				}
			}
			catch (Exception e)
			{
				// Errors are collected centrally instead of being shown, so the dialog stays open.
				BeaverDll.Common.Globals.AddError(e);
			}

		}

		/// <summary>
		/// Redraws the stored reference points as temporary objects in the 3D view, using the
		/// reference points last stored by DoInBuffer.
		/// </summary>
		void ShowRefPoint()
		{
			try
			{
				// Nothing is drawn until DoInBuffer has stored both points.
				if (mRefPoint2 == null || mRefPoint3 == null)
					return;

				// Earlier running objects are cleared first so that only the current reference
				// point and arrow remain visible.
				beaverView3DControl1.ClearRunningObjs();

				BeaverDll.View3D.D3DSolidModel model = beaverView3DControl1.D3DModelCache;

				BeaverDll.View3D.XModel.PointObj poi = new BeaverDll.View3D.XModel.PointObj(mRefPoint2);
				if (poi != null)
				{
					poi.color = System.Drawing.Color.Green;
					poi.sizeInPixel = 3;
					model.runningCollection.Add(poi);
				}

				// The arrow runs from the reference point toward the second point, drawn in green
				// with an 8 by 4 pixel head.
				BeaverDll.View3D.XModel.ArrowObj arrowObj = new BeaverDll.View3D.XModel.ArrowObj(mRefPoint2, mRefPoint3);
				if (arrowObj != null)
				{
					arrowObj.color = System.Drawing.Color.Green;
					arrowObj.arrowLengthInPixel = 8;
					arrowObj.arrowWidthInPixel = 4;
					model.runningCollection.Add(arrowObj);
				}

			}
			catch (Exception e)
			{
				BeaverDll.Common.Globals.AddError(e);
			}
		}	
		/// <summary>
		/// Bereinigung der verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container is released only on explicit disposal, not from a finalizer
			// path.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base class disposal runs in both cases.
			base.Dispose( disposing );
		}
	}
}
