/*
 * Copies the stored roof default settings from positional lists of values (rafters, battens and
 * roofing, eaves board, eaves purlin, purlin, ridge purlin, collar beam and its connections, ridge
 * straps, projection edge, verge, wall) into the dialog's controls. Numeric entries are parsed
 * into the dValue of the input controls, flag entries go through stringToBool, and small numeric
 * codes pick one box out of a group of check boxes or radio buttons. Each value's meaning depends
 * only on its index, so the order of entries in each list must stay fixed. setData also lengthens
 * mDataBattens and mDataOther in place when they are short. boolToString produces the same "1"/"0"
 * flag text in the other direction.
 */
using System;
using System.Windows.Forms;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using WW.Cad.Model.Entities;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;

using BeaverDll.Common;

namespace Beaver.Forms.Roof
{
    /// <summary>
    /// Defaulteinstellungen für den Dachstuhl
    /// </summary>
    public partial class DefaultSettingsRoofDlg : BeaverBaseFormDummy
    {
	
       

		/// <summary>
		/// Reads every entry by a fixed index, not in index order. Each group starts with its "use"
		/// flag, then its dimensions and codes. All work sits in one try block. A missing index, an
		/// entry that does not parse as a number, or a failed cast stops the method at that point.
		/// Controls that come later keep whatever values they had before.
		/// </summary>
		private void setData()
		{
			// Because the whole body is a single try, one bad entry in an early list (for example
			// a malformed rafter height) also leaves the later lists, such as battens, purlins and
			// wall, unloaded.
			try
			{
				
				// The rafter "use" flag sits at index 10, after the ten value entries 0–9. Indices
				// 11–13 were read after it and 14 is optional.
				cbUseRafter.Checked = stringToBool(mDataRafter[10].ToString());
				// Numbers are read with the invariant culture after ',' is swapped for '.', so
				// "12.5" and "12,5" both give 12.5 whatever the current culture.
				dIRafterHeigth.dValue = (double.Parse(mDataRafter[0].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIRafterThick.dValue = (double.Parse(mDataRafter[1].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				// Entry 2 is a code: "0" checks the vertical box and "1" checks the Blattung box.
				// Each comparison sets its own box, so any other text, such as "2" or "", leaves
				// both boxes unchecked.
				if (mDataRafter[2].ToString() == "0")
				{
					cbRafterRidgePurlinVertical.Checked = true;
				}
				else
				{
					cbRafterRidgePurlinVertical.Checked = false;
				}
				if (mDataRafter[2].ToString() == "1")
				{
					cbRafterRidgePurlinBlattung.Checked = true;
				}
				else
				{
					cbRafterRidgePurlinBlattung.Checked = false;
				}
				dIRafterRidgePurlinRueck.dValue = (double.Parse(mDataRafter[3].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				// Entry 11 chooses left ("0") or right ("1") for the ridge purlin. Any other value
				// leaves both boxes cleared.
				if (mDataRafter[11].ToString() == "0")
				{
					cbRafterRidgePurlinAusLeft.Checked = true;
				}
				else
				{
					cbRafterRidgePurlinAusLeft.Checked = false;
				}
				if (mDataRafter[11].ToString() == "1")
				{
					cbRafterRidgePurlinAusRigth.Checked = true;
				}
				else
				{
					cbRafterRidgePurlinAusRigth.Checked = false;
				}
				// Entry 12 is the boring flag and entry 13 its value. The number is loaded whether
				// or not the flag is set.
				cbRafterRidgePurlinBoring.Checked = stringToBool(mDataRafter[12].ToString());
				dIRafterRidgePurlinBoring.dValue = (double.Parse(mDataRafter[13].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				
				// Eaves cut code at entry 4: "0" square, "1" vertical, "2" horizontal, "3" corner,
				// "4" profile. The five tests compare against distinct values, so their order
				// doesn't matter. For example, "3" checks only cbRafterTraufeCorner and clears the
				// other four.
				if (mDataRafter[4].ToString() == "0")
				{
					cbRafterTraufeSquare.Checked = true;
				}
				else
				{
					cbRafterTraufeSquare.Checked = false;
				}
				if (mDataRafter[4].ToString() == "1")
				{
					cbRafterTraufeVertical.Checked = true;
				}
				else
				{
					cbRafterTraufeVertical.Checked = false;
				}
				if (mDataRafter[4].ToString() == "2")
				{
					cbRafterTraufeHorizontal.Checked = true;
				}
				else
				{
					cbRafterTraufeHorizontal.Checked = false;
				}
				if (mDataRafter[4].ToString() == "4")
				{
					cbRafterTraufeProfil.Checked = true;
				}
				else
				{
					cbRafterTraufeProfil.Checked = false;
				}

				if (mDataRafter[4].ToString() == "3")
				{
					cbRafterTraufeCorner.Checked = true;
				}
				else
				{
					cbRafterTraufeCorner.Checked = false;
				}		
				// The corner value at entry 5 is loaded even when the corner mode is not selected,
				// so it is kept for later use.
				dIRafterTraufeCorner.dValue = (double.Parse(mDataRafter[5].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				cbRafterTraufeTwoSection.Checked = stringToBool(mDataRafter[6].ToString());
				// Entry 7 selects the two-section variant: "0" horizontal, "1" corner. The numbers
				// at entries 8 and 9 are loaded unconditionally.
				if (mDataRafter[7].ToString() == "0")
				{
					cbRafterTraufeTwoSectionHorizontal.Checked = true;
				}
				else
				{
					cbRafterTraufeTwoSectionHorizontal.Checked = false;
				}
				if (mDataRafter[7].ToString() == "1")
				{
					cbRafterTraufeTwoSectionCorner.Checked = true;
				}
				else
				{
					cbRafterTraufeTwoSectionCorner.Checked = false;
				}		
				dIRafterTraufeTwoSectionCorner.dValue = (double.Parse(mDataRafter[8].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIRafterTraufeTwoSectionAbStirn.dValue = (double.Parse(mDataRafter[9].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				// Entry 14 is optional. A list with only 15 values, indices 0–14, still sets it,
				// but a 14-value list leaves mHeadProfRafter unchanged instead of throwing.
				if(mDataRafter.Count >= 15)
					mHeadProfRafter = mDataRafter[14].ToString();


				//Pfette
				dIRafterTraufeAufh.dValue = (double.Parse(mDataInfPurlin[3].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));


				//Lattenwerk seit 1.10.2014
				cbUseBattens.Checked = stringToBool(mDataBattens[10].ToString());
				// Index 30 is read here, before the padding further down. So mDataBattens must
				// already hold at least 31 entries, or the method stops here. The padding only
				// supplies indices 31 to 35.
				btnBattensRoofTile.Text = mDataBattens[30].ToString();
				// Eaves batten code at entry 0 maps "0", "1" and "2" to the three radio buttons.
				// Any other value clears all three.
				if (mDataBattens[0].ToString() == "0")
				{
					rbBattensEaves1.Checked = true;
				}
				else
				{
					rbBattensEaves1.Checked = false;
				}
				if (mDataBattens[0].ToString() == "1")
				{
					rbBattensEaves2.Checked = true;
				}
				else
				{
					rbBattensEaves2.Checked = false;
				}
				if (mDataBattens[0].ToString() == "2")
				{
					rbBattensEaves3.Checked = true;
				}
				else
				{
					rbBattensEaves3.Checked = false;
				}				
				// Batten spacing values are read from indices 1, 3–6 and 11. The cross-section
				// width and thickness come from 7 and 8.
				dIBattensParamsDist.dValue = (double.Parse(mDataBattens[1].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIBattensParamsFirstDist.dValue = (double.Parse(mDataBattens[3].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIBattensParamsLastDist.dValue = (double.Parse(mDataBattens[4].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIBattensParamsRidgePurlinDist.dValue = (double.Parse(mDataBattens[5].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIBattensParamsRoof.dValue = (double.Parse(mDataBattens[6].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIBattensParamsVers.dValue = (double.Parse(mDataBattens[11].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));			
				dIBattensCrossSectionWidth.dValue = (double.Parse(mDataBattens[7].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIBattensCrossSectionThick.dValue = (double.Parse(mDataBattens[8].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				// Batten location code at entry 9: "0" flat, "1" upright, "2" double.
				if (mDataBattens[9].ToString() == "0")
				{
					cbBattensLocationFlat.Checked = true;
				}
				else
				{
					cbBattensLocationFlat.Checked = false;
				}
				if (mDataBattens[9].ToString() == "1")
				{
					cbBattensLocationUpright.Checked = true;
				}
				else
				{
					cbBattensLocationUpright.Checked = false;
				}
				if (mDataBattens[9].ToString() == "2")
				{
					cbBattensLocationDouble.Checked = true;
				}
				else
				{
					cbBattensLocationDouble.Checked = false;
				}



				//Dacheindeckung seit 1.10.2014
				cbUseRoof.Checked = stringToBool(mDataBattens[21].ToString());
				// Pads the list itself with empty strings up to 36 entries, so the caller's list
				// is longer afterwards. Example: with 33 entries, three "" entries are added at
				// 33–35. The ridge type then falls back to the first combo item, and index 32
				// already exists.
				while (mDataBattens.Count < 36)
					mDataBattens.Add("");
				// A padded "" at index 32 gives the button empty text.
				btnRoofStructure.Text = mDataBattens[32].ToString();
				// Uses `as string` instead of ToString, so an entry that is not a string, or a
				// padded "", leaves the radio button unchecked. Only the exact text "1" checks it.
				rbLastBattenFix.Checked = (mDataBattens[28] as string) == "1";
				
				//Dacheindeckung
				dIRoofRoofCladdingThick.dValue = (double.Parse(mDataBattens[12].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIRoofRoofCladdingDist.dValue = (double.Parse(mDataBattens[17].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIRoofRoofCladdingWidth.dValue = (double.Parse(mDataBattens[22].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				// The create box is derived from the thickness, not stored. Values up to 0.0001
				// count as "none": 0 or 0.00005 leaves it unchecked, 2.5 checks it.
				cbRoofCreateRoofCladding.Checked = dIRoofRoofCladdingThick.dValue > 0.0001;

				//Dacheindeckung
				dIRoofCladdingThick.dValue = (double.Parse(mDataBattens[14].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));								
				dIRoofCladdingDist.dValue = (double.Parse(mDataBattens[19].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));				
				// Same threshold rule for the second cladding layer, based on entry 14.
				cbRoofCreate.Checked = dIRoofCladdingThick.dValue > 0.0001;

				//Ziegel
				dIRoofSurfaceThick.dValue = (double.Parse(mDataBattens[16].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));

				//Unterspannbahn
				dIRoofIsulationThick.dValue = (double.Parse(mDataBattens[13].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIRoofIsulationDist.dValue = (double.Parse(mDataBattens[18].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				// Same threshold rule for the underlay, based on entry 13.
				cbRoofCreateIsulation.Checked = dIRoofIsulationThick.dValue > 0.0001;

				//Blech und Konterlattung
				dIRoofSubBattenThick.dValue = (double.Parse(mDataBattens[15].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				// The sub-batten width comes from entry 24, and the cover width and visible
				// cladding thickness come from 23 and 29. Indices 25–27 are not read in this
				// method.
				dIRoofSubBattenDist.dValue = (double.Parse(mDataBattens[20].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIRoofSubBattenWidth.dValue =(double.Parse(mDataBattens[24].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dlRoofCoverWidth.dValue = (double.Parse(mDataBattens[23].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
			    dbSightRoofCladThick.dValue = (double.Parse(mDataBattens[29].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				
				//Dachbinder
				var selectCur = false;
				// Selects the ridge type whose item text equals entry 33 exactly, stopping at the
				// first match. The (string) cast throws if that entry holds a non-string object.
				for (int iI = 0; iI < cboRidgeType.Items.Count; iI++)
				{
					if ((string)mDataBattens[33] == cboRidgeType.Items[iI].ToString())
					{
						selectCur = true;
						cboRidgeType.SelectedIndex = iI;
						break;
					}
				}

				// When nothing matched, including a padded "" entry, the first item is selected.
				// The combo box must therefore contain at least one item.
				if (!selectCur) cboRidgeType.SelectedIndex = 0;
				// Entries 34 and 35 go through Globals.GetDoubleOfString rather than the
				// Replace/Parse pattern used elsewhere in the method.
				dbRidgeWidth.dValue = Globals.GetDoubleOfString((string)mDataBattens[34]);
                dbRidgeHeight.dValue = Globals.GetDoubleOfString((string)mDataBattens[35]);



                //Ortgangbohle
                cbUseEavesBohle.Checked = stringToBool(mDataEavesBoard[4].ToString());
				// The eaves board reads its four dimensions from entries 0–3, after its flag at 4.
				dIEavesBohleDimensionWidth.dValue = (double.Parse(mDataEavesBoard[0].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIEavesBohleDimensionThick.dValue = (double.Parse(mDataEavesBoard[1].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIEavesBohleDimension.dValue = (double.Parse(mDataEavesBoard[2].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIEavesBohleDimensionRoof.dValue = (double.Parse(mDataEavesBoard[3].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));

				
				// Traufpfette			
				cbUseInfPurlin.Checked = stringToBool(mDataInfPurlin[4].ToString());
				// The eaves purlin uses entries 0–2 for dimensions, 4 for the flag, and 5 and 6
				// for codes. Entry 3 was already read earlier for dIRafterTraufeAufh.
				dIInfPurlinDimensionWidth.dValue = (double.Parse(mDataInfPurlin[0].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIInfPurlinDimensionThick.dValue = (double.Parse(mDataInfPurlin[1].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIInfPurlinDimensionGround.dValue = (double.Parse(mDataInfPurlin[2].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				// Along-cut code at entry 5: "0" none, "1" bottom, "2" top.
				if (mDataInfPurlin[5].ToString() == "0")
				{
					cbInfPurlinAlongCutNo.Checked = true;
				}
				else
				{
					cbInfPurlinAlongCutNo.Checked = false;
				}
				if (mDataInfPurlin[5].ToString() == "1")
				{
					cbInfPurlinAlongCutBottum.Checked = true;
				}
				else
				{
					cbInfPurlinAlongCutBottum.Checked = false;
				}
				if (mDataInfPurlin[5].ToString() == "2")
				{
					cbInfPurlinAlongCutTop.Checked = true;
				}
				else
				{
					cbInfPurlinAlongCutTop.Checked = false;
				}
				// Off-centre code at entry 6: "0" rectangular, "1" plumb. Other values clear both.
				if (mDataInfPurlin[6].ToString() == "0")
				{
					cbInfPurlinOffCentreRectangular.Checked = true;
				}
				else
				{
					cbInfPurlinOffCentreRectangular.Checked = false;
				}
				if (mDataInfPurlin[6].ToString() == "1")
				{
					cbInfPurlinOffCentrePlumb.Checked = true;
				}
				else
				{
					cbInfPurlinOffCentrePlumb.Checked = false;
				}

				// Entry 7 is optional and only read when the list has 8 or more entries.
				if (mDataInfPurlin.Count >= 8)
					mHeadProfInfPurlin = mDataInfPurlin[7].ToString();

				//Pfette
				cbUsePurlin.Checked = stringToBool(mDataPurlin[4].ToString());
				// The purlin list follows the eaves purlin layout: dimensions at 0–2, flag at 4,
				// along-cut code at 5, off-centre code at 6.
				dIPurlinDimensionWidth.dValue = (double.Parse(mDataPurlin[0].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIPurlinDimensionThick.dValue = (double.Parse(mDataPurlin[1].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIPurlinDimensionDim.dValue = (double.Parse(mDataPurlin[2].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				if (mDataPurlin[5].ToString() == "0")
				{
					cbPurlinAlongCutNo.Checked = true;
				}
				else
				{
					cbPurlinAlongCutNo.Checked = false;
				}
				if (mDataPurlin[5].ToString() == "1")
				{
					cbPurlinAlongCutBottum.Checked = true;
				}
				else
				{
					cbPurlinAlongCutBottum.Checked = false;
				}
				if (mDataPurlin[5].ToString() == "2")
				{
					cbPurlinAlongCutTop.Checked = true;
				}
				else
				{
					cbPurlinAlongCutTop.Checked = false;
				}
				if (mDataPurlin[6].ToString() == "0")
				{
					cbPurlinOffCentreRectangle.Checked = true;
				}
				else
				{
					cbPurlinOffCentreRectangle.Checked = false;
				}
				if (mDataPurlin[6].ToString() == "1")
				{
					cbPurlinOffCentrePlumb.Checked = true;
				}
				else
				{
					cbPurlinOffCentrePlumb.Checked = false;
				}

				// Entry 7 is an additional purlin code: "0" checks cbPurlinFromHeight and "1"
				// checks cbPurlinFromDim.
				if (mDataPurlin[7].ToString() == "0")
				{
					cbPurlinFromHeight.Checked = true;
				}
				else
				{
					cbPurlinFromHeight.Checked = false;
				}
				if (mDataPurlin[7].ToString() == "1")
				{
					cbPurlinFromDim.Checked = true;
				}
				else
				{
					cbPurlinFromDim.Checked = false;
				}

				// Because entry 7 is used here, the optional entry moves to index 8 for the
				// purlin, so 9 entries are needed.
				if (mDataPurlin.Count >= 9)
					mHeadProfPurlin = mDataPurlin[8].ToString();



				// First-Pfette
				cbUseRidgePurlin.Checked = stringToBool(mDataRidgePurlin[3].ToString());
				// The ridge purlin has no entry between dimensions and flag. The flag is at 3, the
				// along-cut code at 4, the off-centre code at 5, and the optional entry at 6.
				dIRidgePurlinDimensionWidth.dValue = (double.Parse(mDataRidgePurlin[0].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIRidgePurlinDimensionThick.dValue = (double.Parse(mDataRidgePurlin[1].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIRidgePurlinDimensionDim.dValue = (double.Parse(mDataRidgePurlin[2].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				if (mDataRidgePurlin[4].ToString() == "0")
				{
					cbRidgePurlinAlongCutNo.Checked = true;
				}
				else
				{
					cbRidgePurlinAlongCutNo.Checked = false;
				}
				if (mDataRidgePurlin[4].ToString() == "1")
				{
					cbRidgePurlinAlongCutBottum.Checked = true;
				}
				else
				{
					cbRidgePurlinAlongCutBottum.Checked = false;
				}
				if (mDataRidgePurlin[4].ToString() == "2")
				{
					cbRidgePurlinAlongCutTop.Checked = true;
				}
				else
				{
					cbRidgePurlinAlongCutTop.Checked = false;
				}
				if (mDataRidgePurlin[5].ToString() == "0")
				{
					cbRidgePurlinOffCentreRectangle.Checked = true;
				}
				else
				{
					cbRidgePurlinOffCentreRectangle.Checked = false;
				}
				if (mDataRidgePurlin[5].ToString() == "1")
				{
					cbRidgePurlinOffCentrePlumb.Checked = true;
				}
				else
				{
					cbRidgePurlinOffCentrePlumb.Checked = false;
				}

				if (mDataRidgePurlin.Count >= 7)
					mHeadProfRidgePurlin = mDataRidgePurlin[6].ToString();


				// Kehlbalken
				cbUseCollarBeam.Checked = stringToBool(mDataCollar[6].ToString());
				// Collar beam direction code at entry 0: "0" two, "1" right, "2" left, "3" centre.
				if (mDataCollar[0].ToString() == "0")
				{
					cbCollarBeamDirectionTwo.Checked = true;
				}
				else
				{
					cbCollarBeamDirectionTwo.Checked = false;
				}
				if (mDataCollar[0].ToString() == "1")
				{
					cbCollarBeamDirectionRigth.Checked = true;
				}
				else
				{
					cbCollarBeamDirectionRigth.Checked = false;
				}
				if (mDataCollar[0].ToString() == "2")
				{
					cbCollarBeamDirectionLeft.Checked = true;
				}
				else
				{
					cbCollarBeamDirectionLeft.Checked = false;
				}
				if (mDataCollar[0].ToString() == "3")
				{
					cbCollarBeamDirectionCenter.Checked = true;
				}
				else
				{
					cbCollarBeamDirectionCenter.Checked = false;
				}
				// Collar beam position code at entry 1: "0" bottom, "1" top, "2" between, "3"
				// free.
				if (mDataCollar[1].ToString() == "0")
				{
					cbCollarBeamPositionBottum.Checked = true;
				}
				else
				{
					cbCollarBeamPositionBottum.Checked = false;
				}
				if (mDataCollar[1].ToString() == "1")
				{
					cbCollarBeamPositionTop.Checked = true;
				}
				else
				{
					cbCollarBeamPositionTop.Checked = false;
				}
				if (mDataCollar[1].ToString() == "2")
				{
					cbCollarBeamPositionBetween.Checked = true;
				}
				else
				{
					cbCollarBeamPositionBetween.Checked = false;
				}
				if (mDataCollar[1].ToString() == "3")
				{
					cbCollarBeamPositionFree.Checked = true;
				}
				else
				{
					cbCollarBeamPositionFree.Checked = false;
				}
				dICollarBeamDimensionWidth.dValue = (double.Parse(mDataCollar[2].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dICollarBeamDimensionThick.dValue = (double.Parse(mDataCollar[3].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dICollarBeamDimensionGroove.dValue = (double.Parse(mDataCollar[4].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dICollarBeamDimensionRueck.dValue = (double.Parse(mDataCollar[5].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));

				// In the connection list the flags are at 2–4 and the values at 0–1. The rafter
				// boring pairs flag 3 with value 1, and the purlin boring pairs flag 2 with value
				// 0.
				cbUseCollarBeamEdge.Checked = stringToBool(mDataCollarbeamConnections[4].ToString());
				cbCollarBeamEdgeRafterBohring.Checked = stringToBool(mDataCollarbeamConnections[3].ToString());
				dICollarBeamEdgeRafterBohring.dValue = (double.Parse(mDataCollarbeamConnections[1].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				cbCollarBeamEdgePurlinBohring.Checked = stringToBool(mDataCollarbeamConnections[2].ToString());
				dICollarBeamEdgePurlinBohring.dValue = (double.Parse(mDataCollarbeamConnections[0].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				//Neue Flagg ber rechnen (0014122)
				chbCollarDrillWithoutPurlin.Checked = stringToBool(mDataCollarbeamConnections[5].ToString());


				
				// Firststreben
				cbUseRidgeStraps.Checked = stringToBool(mDataStraps[6].ToString());
				// The ridge strap list places its dimensions at 2 and 3, its codes at 0 and 1, and
				// its flag at 6.
				dIRidgeStrapsDimensionWidth.dValue = (double.Parse(mDataStraps[2].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIRidgeStrapsDimensionThick.dValue = (double.Parse(mDataStraps[3].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				// The direction code here uses "1" for left and "2" for right, the reverse of the
				// collar beam code above. Mapping values between these two groups needs care.
				if (mDataStraps[0].ToString() == "0")
				{
					cbRidgeStrapsDirectionTwo.Checked = true;
				}
				else
				{
					cbRidgeStrapsDirectionTwo.Checked = false;
				}
				if (mDataStraps[0].ToString() == "1")
				{
					cbRidgeStrapsDirectionLeft.Checked = true;
				}
				else
				{
					cbRidgeStrapsDirectionLeft.Checked = false;
				}
				if (mDataStraps[0].ToString() == "2")
				{
					cbRidgeStrapsDirectionRight.Checked = true;
				}
				else
				{
					cbRidgeStrapsDirectionRight.Checked = false;
				}
				// Strap position code at entry 1 only knows "0" bottom and "1" top.
				if (mDataStraps[1].ToString() == "0")
				{
					cbRidgeStrapsPositionBottum.Checked = true;
				}
				else
				{
					cbRidgeStrapsPositionBottum.Checked = false;
				}
				if (mDataStraps[1].ToString() == "1")
				{
					cbRidgeStrapsPositionTop.Checked = true;
				}
				else
				{
					cbRidgeStrapsPositionTop.Checked = false;
				}
				
				// Entry 5 is read before entry 4 here. The order of reads has no effect because
				// each entry goes to its own control.
				dIRidgeStrapsValsRueck.dValue = (double.Parse(mDataStraps[5].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));			
				dIRidgeStrapsValsKamm.dValue = (double.Parse(mDataStraps[4].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));	



				// Ausmittigen, Ortgang
				cbUseProjectionEdge.Checked = stringToBool(mDataEdge[7].ToString());
				// All seven projection-edge values at entries 0–6 are plain numbers, with the flag
				// at 7.
				dIProjectionEdgeDimensionWdith.dValue = (double.Parse(mDataEdge[0].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIProjectionEdgeDimensionThick.dValue = (double.Parse(mDataEdge[1].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIProjectionEdgeDimensionDim.dValue = (double.Parse(mDataEdge[2].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIProjectionEdgeVersatzTop.dValue = (double.Parse(mDataEdge[3].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIProjectionEdgeVersatzBottum.dValue = (double.Parse(mDataEdge[4].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIProjectionEdgeBohringTop.dValue = (double.Parse(mDataEdge[5].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIProjectionEdgeBohringBottum.dValue = (double.Parse(mDataEdge[6].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));



				// Ortgang
				cbUseVerge.Checked = stringToBool(mDataVerge[5].ToString());
				// Verge type code at entry 0: "0" parallel, "1" trapezoid, "2" the third type.
				if (mDataVerge[0].ToString() == "0")
				{
					cbVergeTypePara.Checked = true;
				}
				else
				{
					cbVergeTypePara.Checked = false;
				}
				if (mDataVerge[0].ToString() == "1")
				{
					cbVergeTypeTrap.Checked = true;
				}
				else
				{
					cbVergeTypeTrap.Checked = false;
				}
				if (mDataVerge[0].ToString() == "2")
				{
					cbVergeTypeDrei.Checked = true;
				}
				else
				{
					cbVergeTypeDrei.Checked = false;
				}

				// The four overhang values are at entries 1–4, and the flag at 5 was read first.
				dIVergeOverhangLeft.dValue = (double.Parse(mDataVerge[1].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIVergeOverhangRigth.dValue = (double.Parse(mDataVerge[2].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIVergeOverhangPurlin.dValue = (double.Parse(mDataVerge[3].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				dIVergeOverhang.dValue = (double.Parse(mDataVerge[4].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));


				//Wand 04/2014
				cbUseWall.Checked = stringToBool(mDataOther[2].ToString());
				// Wall flags are at 2–5 and the width at 0. Index 1 of mDataOther is not read
				// here.
				cbCreateWall.Checked = stringToBool(mDataOther[4].ToString());
				cbWallShowAssistent.Checked = stringToBool(mDataOther[5].ToString());
				dIWallWidth.dValue = (double.Parse(mDataOther[0].ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				cbWallOnInfPurlin.Checked = stringToBool(mDataOther[3].ToString());

				// With a count other than 7, one "" is appended and the button text is not set on
				// this call. A 6-entry list thus becomes 7 and is handled on the next call. With
				// exactly 7, an empty entry 6 shows the default text btnSellWallTypeText, and any
				// other value shows its text. A non-string entry makes `as string` null, so it
				// also takes the last branch.
				if(mDataOther.Count != 7)
					mDataOther.Add("");
				else if ((mDataOther[6] as string) == "")
					btnSellWallType.Text = btnSellWallTypeText;
				else
					btnSellWallType.Text = mDataOther[6].ToString();
			}
			catch (Exception exc)
			{
				// The exception is recorded and not rethrown, so the dialog opens with the values
				// loaded up to the failing entry.
				Globals.AddError(exc);
			}
		}

        /// <summary>
        /// Returns "1" for true and "0" for false. That is the flag text the stored lists use, for
        /// example the "1" that rbLastBattenFix is compared against.
        /// </summary>
        private string boolToString(bool val)
		{
			if (val)
			{				
				return "1";
			}
			else
			{				
				return "0";
			}
		}
    }
}
