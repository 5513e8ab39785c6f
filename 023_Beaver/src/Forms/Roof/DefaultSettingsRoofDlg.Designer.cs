#region Using directives
using System;
using System.Collections.Generic;

using System.Text;
using System.Windows.Forms;

using System.IO;

using BeaverDll;
using BeaverDll.Forms;
using Beaver.Forms;
using BeaverDll.Common;
#endregion



namespace Beaver.Forms.Roof
{
    public partial class DefaultSettingsRoofDlg : BeaverBaseFormDummy
    {
        private void saveData()
        {
            try
            {
                //speichern
                //Sparen
                mDataRafter[10] = boolToString(cbUseRafter.Checked);	 //IdUse
                mDataRafter[0] = dIRafterHeigth.dValue.ToString().Replace(',', '.');	//Breite
                mDataRafter[1] = dIRafterThick.dValue.ToString().Replace(',', '.');	//Dicke
                if (cbRafterRidgePurlinVertical.Checked) //a = 0, w = 1
                {
                    mDataRafter[2] = "0";
                }
                else if (cbRafterRidgePurlinBlattung.Checked) //a = 0, w = 1
                {
                    mDataRafter[2] = "1";
                }
                mDataRafter[3] = dIRafterRidgePurlinRueck.dValue.ToString().Replace(',', '.');	//Rückhöhe 

                if (cbRafterRidgePurlinAusLeft.Checked) //a = 0, w = 1, r = 2
                {
                    mDataRafter[11] = "0";
                }
                else if (cbRafterRidgePurlinAusRigth.Checked) //a = 0, w = 1, r = 2
                {
                    mDataRafter[11] = "1";
                }
                // 23.08.2016: weiters 2 Parameter dazu, benötigt für VHIP Integration
                mDataRafter[12] = boolToString(cbRafterRidgePurlinBoring.Checked); //Bohren  
                mDataRafter[13] = dIRafterRidgePurlinBoring.dValue.ToString().Replace(',', '.');	//Mittig

                if (cbRafterTraufeSquare.Checked) //q = 0, l = 1, a = 2, d = 3, p = 4
                {
                    mDataRafter[4] = "0";
                }
                else if (cbRafterTraufeVertical.Checked) //q = 0, l = 1, a = 2, d = 3, p = 4
                {
                    mDataRafter[4] = "1";
                }
                else if (cbRafterTraufeHorizontal.Checked) //q = 0, l = 1, a = 2, d = 3, p = 4
                {
                    mDataRafter[4] = "2";
                }
                else if (cbRafterTraufeProfil.Checked) //q = 0, l = 1, a = 2, d = 3, p = 4
                {
                    mDataRafter[4] = "4";
                }
                else if (cbRafterTraufeCorner.Checked) //q = 0, l = 1, a = 2, d = 3, P = 4
                {
                    mDataRafter[4] = "3";
                }
                mDataRafter[5] = dIRafterTraufeCorner.dValue.ToString().Replace(',', '.');	//Ausklinken

                mDataRafter[6] = boolToString(cbRafterTraufeTwoSection.Checked);	//2 Schnitt
                if (cbRafterTraufeTwoSectionHorizontal.Checked)	//w = 0, a = 1
                {
                    mDataRafter[7] = "0";
                }
                else if (cbRafterTraufeTwoSectionCorner.Checked)	//w = 0, a = 1
                {
                    mDataRafter[7] = "1";
                }
                mDataRafter[8] = dIRafterTraufeTwoSectionCorner.dValue.ToString().Replace(',', '.');    //2 Schnitt (Ausklinkung)

                mDataRafter[9] = dIRafterTraufeTwoSectionAbStirn.dValue.ToString().Replace(',', '.');	//2 Schnitt (Ab Stirn)
                mDataInfPurlin[3] = dIRafterTraufeAufh.dValue.ToString().Replace(',', '.');
                if (mHeadProfRafter != "")
                {
                    if (mDataRafter.Count >= 15)
                    {
                        mDataRafter[14] = mHeadProfRafter;
                    }
                    else
                    {
                        mDataRafter.Add(mHeadProfRafter);
                    }
                }


                if (rbBattensEaves1.Checked)
                {
                    mDataBattens[0] = "0";
                }
                else if (rbBattensEaves2.Checked)
                {
                    mDataBattens[0] = "1";
                }
                else if (rbBattensEaves3.Checked)
                {
                    mDataBattens[0] = "2";
                }

                mDataBattens[1] = dIBattensParamsDist.dValue.ToString().Replace(',', '.');
                mDataBattens[3] = dIBattensParamsFirstDist.dValue.ToString().Replace(',', '.');
                mDataBattens[4] = dIBattensParamsLastDist.dValue.ToString().Replace(',', '.');
                mDataBattens[5] = dIBattensParamsRidgePurlinDist.dValue.ToString().Replace(',', '.');
                mDataBattens[6] = dIBattensParamsRoof.dValue.ToString().Replace(',', '.');
                mDataBattens[7] = dIBattensCrossSectionWidth.dValue.ToString().Replace(',', '.');//*
                mDataBattens[8] = dIBattensCrossSectionThick.dValue.ToString().Replace(',', '.');//*
                if (cbBattensLocationFlat.Checked) //a = 0, h = 1, d = 2
                {
                    mDataBattens[9] = "0";
                }
                else if (cbBattensLocationUpright.Checked) //a = 0, h = 1, d = 2
                {
                    mDataBattens[9] = "1";
                }
                else if (cbBattensLocationDouble.Checked) //a = 0, h = 1, d = 2
                {
                    mDataBattens[9] = "2";
                }
                mDataBattens[10] = boolToString(cbUseBattens.Checked);
                mDataBattens[11] = dIBattensParamsVers.dValue.ToString().Replace(',', '.');
                mDataBattens[12] = dIRoofRoofCladdingThick.dValue.ToString().Replace(',', '.');
                mDataBattens[13] = dIRoofIsulationThick.dValue.ToString().Replace(',', '.');
                mDataBattens[14] = dIRoofCladdingThick.dValue.ToString().Replace(',', '.');
                mDataBattens[15] = dIRoofSubBattenThick.dValue.ToString().Replace(',', '.');
                mDataBattens[16] = dIRoofSurfaceThick.dValue.ToString().Replace(',', '.');
                mDataBattens[17] = dIRoofRoofCladdingDist.dValue.ToString().Replace(',', '.');
                mDataBattens[18] = dIRoofIsulationDist.dValue.ToString().Replace(',', '.');
                mDataBattens[19] = dIRoofCladdingDist.dValue.ToString().Replace(',', '.');
                mDataBattens[20] = dIRoofSubBattenDist.dValue.ToString().Replace(',', '.');
                mDataBattens[21] = boolToString(cbUseRoof.Checked);
                mDataBattens[22] = dIRoofRoofCladdingWidth.dValue.ToString().Replace(',', '.'); //*
                mDataBattens[23] = dlRoofCoverWidth.dValue.ToString().Replace(',', '.'); //*
                mDataBattens[24] = dIRoofSubBattenWidth.dValue.ToString().Replace(',', '.');//*
                mDataBattens[28] = boolToString(rbLastBattenFix.Checked);
                mDataBattens[29] = dbSightRoofCladThick.dValue.ToString().Replace(',', '.');
                mDataBattens[30] = btnBattensRoofTile.Text;
                mDataBattens[32] = btnRoofStructure.Text;
                //Firstart
                mDataBattens[33] = this.cboRidgeType.SelectedItem.ToString();
                mDataBattens[34] = this.dbRidgeWidth.dValue.ToString().Replace(',', '.');
                mDataBattens[35] = this.dbRidgeHeight.dValue.ToString().Replace(',', '.');

                mDataEavesBoard[4] = boolToString(cbUseEavesBohle.Checked);
                mDataEavesBoard[0] = dIEavesBohleDimensionWidth.dValue.ToString().Replace(',', '.');//*
                mDataEavesBoard[1] = dIEavesBohleDimensionThick.dValue.ToString().Replace(',', '.');//*
                mDataEavesBoard[2] = dIEavesBohleDimension.dValue.ToString().Replace(',', '.');//*
                mDataEavesBoard[3] = dIEavesBohleDimensionRoof.dValue.ToString().Replace(',', '.');//*

                mDataInfPurlin[4] = boolToString(cbUseInfPurlin.Checked);
                mDataInfPurlin[0] = dIInfPurlinDimensionWidth.dValue.ToString().Replace(',', '.');//*
                mDataInfPurlin[1] = dIInfPurlinDimensionThick.dValue.ToString().Replace(',', '.');//*
                mDataInfPurlin[2] = dIInfPurlinDimensionGround.dValue.ToString().Replace(',', '.');//*
                if (cbInfPurlinAlongCutNo.Checked) //k = 0, u = 1, o = 2
                {
                    mDataInfPurlin[5] = "0";
                }
                else if (cbInfPurlinAlongCutBottum.Checked) //k = 0, u = 1, o = 2
                {
                    mDataInfPurlin[5] = "1";
                }
                else if (cbInfPurlinAlongCutTop.Checked) //k = 0, u = 1, o = 2
                {
                    mDataInfPurlin[5] = "2";
                }

                if (cbInfPurlinOffCentreRectangular.Checked) //r = 0, l = 1
                {
                    mDataInfPurlin[6] = "0";
                }
                else if (cbInfPurlinOffCentrePlumb.Checked) //r = 0, l = 1
                {
                    mDataInfPurlin[6] = "1";
                }

                if (mHeadProfInfPurlin != "")
                {
                    if (mDataInfPurlin.Count >= 8)
                    {
                        mDataInfPurlin[7] = mHeadProfInfPurlin;
                    }
                    else
                    {
                        mDataInfPurlin.Add(mHeadProfInfPurlin);
                    }
                }

                mDataPurlin[4] = boolToString(cbUsePurlin.Checked);
                mDataPurlin[0] = dIPurlinDimensionWidth.dValue.ToString().Replace(',', '.');//*
                mDataPurlin[1] = dIPurlinDimensionThick.dValue.ToString().Replace(',', '.');//*
                mDataPurlin[2] = dIPurlinDimensionDim.dValue.ToString().Replace(',', '.');//*
                if (cbPurlinAlongCutNo.Checked) //k = 0, u = 1, o = 2
                {
                    mDataPurlin[5] = "0";
                }
                else if (cbPurlinAlongCutBottum.Checked) //k = 0, u = 1, o = 2
                {
                    mDataPurlin[5] = "1";
                }
                else if (cbPurlinAlongCutTop.Checked) //k = 0, u = 1, o = 2
                {
                    mDataPurlin[5] = "2";
                }

                if (cbPurlinOffCentreRectangle.Checked) //r = 0, l = 1
                {
                    mDataPurlin[6] = "0";
                }
                else if (cbPurlinOffCentrePlumb.Checked) //r = 0, l = 1
                {
                    mDataPurlin[6] = "1";
                }

                if (cbPurlinFromHeight.Checked) //r = 0, l = 1
                {
                    mDataPurlin[7] = "0";
                }
                else if (cbPurlinFromDim.Checked) //r = 0, l = 1
                {
                    mDataPurlin[7] = "1";
                }

                if (mHeadProfPurlin != "")
                {
                    if (mDataPurlin.Count >= 9)
                    {
                        mDataPurlin[8] = mHeadProfPurlin;
                    }
                    else
                    {
                        mDataPurlin.Add(mHeadProfPurlin);
                    }
                }

                mDataRidgePurlin[3] = boolToString(cbUseRidgePurlin.Checked);
                mDataRidgePurlin[0] = dIRidgePurlinDimensionWidth.dValue.ToString().Replace(',', '.');//*
                mDataRidgePurlin[1] = dIRidgePurlinDimensionThick.dValue.ToString().Replace(',', '.');//*
                mDataRidgePurlin[2] = dIRidgePurlinDimensionDim.dValue.ToString().Replace(',', '.');//*
                if (cbRidgePurlinAlongCutNo.Checked) //k = 0, u = 1, o = 2
                {
                    mDataRidgePurlin[4] = "0";
                }
                else if (cbRidgePurlinAlongCutBottum.Checked) //k = 0, u = 1, o = 2
                {
                    mDataRidgePurlin[4] = "1";
                }
                else if (cbRidgePurlinAlongCutTop.Checked) //k = 0, u = 1, o = 2
                {
                    mDataRidgePurlin[4] = "2";
                }

                if (cbRidgePurlinOffCentreRectangle.Checked) //r = 0, l = 1
                {
                    mDataRidgePurlin[5] = "0";
                }
                else if (cbRidgePurlinOffCentrePlumb.Checked) //r = 0, l = 1
                {
                    mDataRidgePurlin[5] = "1";
                }

                if (mHeadProfRidgePurlin != "")
                {
                    if (mDataRidgePurlin.Count >= 7)
                    {
                        mDataRidgePurlin[6] = mHeadProfRidgePurlin;
                    }
                    else
                    {
                        mDataRidgePurlin.Add(mHeadProfRidgePurlin);
                    }
                }

                mDataCollar[6] = boolToString(cbUseCollarBeam.Checked);

                if (cbCollarBeamDirectionTwo.Checked) //2 = 0, r = 1, l = 2, m = 3
                {
                    mDataCollar[0] = "0";
                }
                else if (cbCollarBeamDirectionRigth.Checked) //2 = 0, r = 1, l = 2, m = 3
                {
                    mDataCollar[0] = "1";
                }
                else if (cbCollarBeamDirectionLeft.Checked) //2 = 0, r = 1, l = 2, m = 3
                {
                    mDataCollar[0] = "2";
                }
                else if (cbCollarBeamDirectionCenter.Checked) //2 = 0, r = 1, l = 2, m = 3
                {
                    mDataCollar[0] = "3";
                }

                if (cbCollarBeamPositionBottum.Checked) //u = 0, o = 1, z = 2, f = 3
                {
                    mDataCollar[1] = "0";
                }
                else if (cbCollarBeamPositionTop.Checked) //u = 0, o = 1, z = 2, f = 3
                {
                    mDataCollar[1] = "1";
                }
                else if (cbCollarBeamPositionBetween.Checked) //u = 0, o = 1, z = 2, f = 3
                {
                    mDataCollar[1] = "2";
                }
                else if (cbCollarBeamPositionFree.Checked) //u = 0, o = 1, z = 2, f = 3
                {
                    mDataCollar[1] = "3";
                }
                mDataCollar[2] = dICollarBeamDimensionWidth.dValue.ToString().Replace(',', '.');//*
                mDataCollar[3] = dICollarBeamDimensionThick.dValue.ToString().Replace(',', '.');//*
                mDataCollar[4] = dICollarBeamDimensionGroove.dValue.ToString().Replace(',', '.');//*
                mDataCollar[5] = dICollarBeamDimensionRueck.dValue.ToString().Replace(',', '.');//*

                mDataCollarbeamConnections[4] = boolToString(cbUseCollarBeamEdge.Checked);
                mDataCollarbeamConnections[3] = boolToString(cbCollarBeamEdgeRafterBohring.Checked);
                mDataCollarbeamConnections[1] = dICollarBeamEdgeRafterBohring.dValue.ToString().Replace(',', '.');//*
                mDataCollarbeamConnections[2] = boolToString(cbCollarBeamEdgePurlinBohring.Checked);
                mDataCollarbeamConnections[0] = dICollarBeamEdgePurlinBohring.dValue.ToString().Replace(',', '.');//*
                mDataCollarbeamConnections[5] = boolToString(chbCollarDrillWithoutPurlin.Checked);

                mDataStraps[6] = boolToString(cbUseRidgeStraps.Checked);
                mDataStraps[2] = dIRidgeStrapsDimensionWidth.dValue.ToString().Replace(',', '.');//*
                mDataStraps[3] = dIRidgeStrapsDimensionThick.dValue.ToString().Replace(',', '.');//*

                if (cbRidgeStrapsDirectionTwo.Checked) //2 = 0, l = 1, r = 2
                {
                    mDataStraps[0] = "0";
                }
                else if (cbRidgeStrapsDirectionLeft.Checked) //2 = 0, l = 1, r = 2
                {
                    mDataStraps[0] = "1";
                }
                else if (cbRidgeStrapsDirectionRight.Checked) //2 = 0, l = 1, r = 2
                {
                    mDataStraps[0] = "2";
                }

                if (cbRidgeStrapsPositionBottum.Checked) //u = 0, o = 1
                {
                    mDataStraps[1] = "0";
                }
                else if (cbRidgeStrapsPositionTop.Checked) //u = 0, o = 1
                {
                    mDataStraps[1] = "1";
                }
                mDataStraps[4] = dIRidgeStrapsValsRueck.dValue.ToString().Replace(',', '.');//*
                mDataStraps[5] = dIRidgeStrapsValsKamm.dValue.ToString().Replace(',', '.');//*

                mDataEdge[7] = boolToString(cbUseProjectionEdge.Checked);
                mDataEdge[0] = dIProjectionEdgeDimensionWdith.dValue.ToString().Replace(',', '.');//*
                mDataEdge[1] = dIProjectionEdgeDimensionThick.dValue.ToString().Replace(',', '.');//*
                mDataEdge[2] = dIProjectionEdgeDimensionDim.dValue.ToString().Replace(',', '.');//*
                mDataEdge[3] = dIProjectionEdgeVersatzTop.dValue.ToString().Replace(',', '.');//*
                mDataEdge[4] = dIProjectionEdgeVersatzBottum.dValue.ToString().Replace(',', '.');//*
                mDataEdge[5] = dIProjectionEdgeBohringTop.dValue.ToString().Replace(',', '.');//*
                mDataEdge[6] = dIProjectionEdgeBohringBottum.dValue.ToString().Replace(',', '.');//*

                mDataVerge[5] = boolToString(cbUseVerge.Checked);
                if (cbVergeTypePara.Checked) //p = 0, t = 1, d = 2
                {
                    mDataVerge[0] = "0";
                }
                else if (cbVergeTypeTrap.Checked) //p = 0, t = 1, d = 2
                {
                    mDataVerge[0] = "1";
                }
                else if (cbVergeTypeDrei.Checked) //p = 0, t = 1, d = 2
                {
                    mDataVerge[0] = "2";
                }
                mDataVerge[1] = dIVergeOverhangLeft.dValue.ToString().Replace(',', '.');//*
                mDataVerge[2] = dIVergeOverhangRigth.dValue.ToString().Replace(',', '.');//*
                mDataVerge[3] = dIVergeOverhangPurlin.dValue.ToString().Replace(',', '.');//*
                mDataVerge[4] = dIVergeOverhang.dValue.ToString().Replace(',', '.');//*

                mDataOther[2] = boolToString(cbUseWall.Checked);
                mDataOther[4] = boolToString(cbCreateWall.Checked);
                mDataOther[5] = boolToString(cbWallShowAssistent.Checked);
                mDataOther[0] = dIWallWidth.dValue.ToString().Replace(',', '.');
                mDataOther[3] = boolToString(cbWallOnInfPurlin.Checked);
                if (btnSellWallType.Text != btnSellWallTypeText)
                {
                    mDataOther[6] = btnSellWallType.Text;
                }
                else
                {
                    mDataOther[6] = btnSellWallTypeText;
                }

                //In File schreiben
                WriteFile();
            }
            catch (Exception xcp)
            {
                Globals.AddError(xcp);
            }
        }

        private void WriteFile()
        {
            string section1 = "";
            foreach (object o in mDataRafter)
            {
                if (section1 != "")
                {
                    section1 += ",";
                }
                section1 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("Rafter").entryWerte = section1;

            string section2 = "";
            foreach (object o in mDataInfPurlin)
            {
                if (section2 != "")
                {
                    section2 += ",";
                }
                section2 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("InfPurlin").entryWerte = section2;

            string section3 = "";
            foreach (object o in mDataPurlin)
            {
                if (section3 != "")
                {
                    section3 += ",";
                }
                section3 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("Purlin").entryWerte = section3;

            string section4 = "";
            foreach (object o in mDataRidgePurlin)
            {
                if (section4 != "")
                {
                    section4 += ",";
                }
                section4 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("RidgePurlin").entryWerte = section4;

            string section5 = "";
            foreach (object o in mDataCollar)
            {
                if (section5 != "")
                {
                    section5 += ",";
                }
                section5 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("Collar").entryWerte = section5;

            string section6 = "";
            foreach (object o in mDataStraps)
            {
                if (section6 != "")
                {
                    section6 += ",";
                }
                section6 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("Straps").entryWerte = section6;

            string section7 = "";
            foreach (object o in mDataBattens)
            {
                if (section7 != "")
                {
                    section7 += ",";
                }
                section7 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("Battens").entryWerte = section7;

            string section8 = "";
            foreach (object o in mDataEdge)
            {
                if (section8 != "")
                {
                    section8 += ",";
                }
                section8 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("Edge").entryWerte = section8;

            string section9 = "";
            foreach (object o in mDataCollarbeamConnections)
            {
                if (section9 != "")
                {
                    section9 += ",";
                }
                section9 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("CollarbeamConnections").entryWerte = section9;

            string section10 = "";
            foreach (object o in mDataEavesBoard)
            {
                if (section10 != "")
                {
                    section10 += ",";
                }
                section10 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("EavesBoard").entryWerte = section10;

            string section11 = "";
            foreach (object o in mDataVerge)
            {
                if (section11 != "")
                {
                    section11 += ",";
                }
                section11 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("Verge").entryWerte = section11;

            string section12 = "";
            foreach (object o in mDataOther)
            {
                if (section12 != "")
                {
                    section12 += ",";
                }
                section12 += o.ToString();
            }
            mAdjustmentSection.SelectEntry("Other").entryWerte = section12;


            mAdjustmentSection.WriteSectionToFile(mPathRoofAss, new List<IniSection> { mIniFile.mSections[0] });
        }

        private void cbCollarBeamEdgeRafterBohring_CheckedChanged(object sender, EventArgs e)
        {
            dICollarBeamEdgeRafterBohring.Enabled = cbCollarBeamEdgeRafterBohring.Checked;
        }

        private void cbCollarBeamEdgePurlinBohring_CheckedChanged(object sender, EventArgs e)
        {
            dICollarBeamEdgePurlinBohring.Enabled = cbCollarBeamEdgePurlinBohring.Checked;
        }

        private void cboRidgeType_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Achsbauteile aus WBT-Datei holen
        /// </summary>
        private void AddFreeTimberRidge()
        {
            try
            {
                if (!System.IO.File.Exists(Globals.mStandardPath + "Deu_Achsbauteile.wbt"))
                {
                    return;
                }
                using (System.IO.StreamReader sr = new System.IO.StreamReader(
                                Globals.mStandardPath + "Deu_Achsbauteile.wbt",
                                System.Text.Encoding.Unicode))
                {
                    while (sr.EndOfStream == false)
                    {
                        string s = sr.ReadLine();
                        if (s == "[Bauteiltyp]")
                        {
                            s = sr.ReadLine();
                            s = s.Substring(5);
                            if (s.StartsWith("First"))
                            {
                                this.cboRidgeType.Items.Add(s);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
