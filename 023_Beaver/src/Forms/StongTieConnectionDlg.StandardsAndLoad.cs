/*
 * Saves the dialog's connection parameters as an XML standard file, loads them back, fills the
 * dialog when it opens, and copies edited input boxes back into their fields. SaveAsStandard
 * copies each field into mDefaults and serializes it to a fixed file under Globals.mStandardPath.
 * FromStandard reads that file, writes each value to both its field and its control, then calls
 * InvalidateBuffer. The Load handler lists the entries of the library file at BibliothekFilePath,
 * picks one of three sources for the starting values, and attaches input boxes to the sketch
 * controls. Each Leave handler copies a box into its field only when the value parsed and differs
 * from the field by more than 0.01, and then sets bInvalidateBuffer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;


using Beaver.Common;
using BeaverDll.Common;

using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;


namespace Beaver.Forms
{
    public partial class StongTieConnectionDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Returns true on every path, also after an exception has been logged through
        /// Globals.AddError, so the return value does not tell the caller whether the file was
        /// written.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            // Declared outside the try so the finally block can close it; it stays null if the
            // StreamWriter constructor throws, which the null check in finally allows for.
            System.IO.StreamWriter XMLStandardStream = null;
            try
            {
                // With no mDefaults object nothing is written and the status label is left alone,
                // yet the method still returns true.
                if (mDefaults != null)
                {
                    //from components to structure
                    mDefaults.mbTypicalJoint = mbTypicalJoint;
                    mDefaults.mbTurn = mbTurn;
                    mDefaults.mbTurnSlot = mbTurnSlot;

                    mDefaults.mdBoring_aB1 = mdBoring_aB1;
                    mDefaults.mdBoring_aB2 = mdBoring_aB2;
                    mDefaults.mdBoring_aB3 = mdBoring_aB3;
                    mDefaults.mdBoring_aB4 = mdBoring_aB4;
                    mDefaults.mdBoring_aB5 = mdBoring_aB5;

                    mDefaults.mdBoring_aBl1 = mdBoring_aBl1;
                    mDefaults.mdBoring_aBl2 = mdBoring_aBl2;
                    mDefaults.mdBoring_aBl3 = mdBoring_aBl3;
                    mDefaults.mdBoring_aBl4 = mdBoring_aBl4;
                    mDefaults.mdBoring_aBl5 = mdBoring_aBl5;

                    mDefaults.mdBoring_aBo1 = mdBoring_aBo1;
                    mDefaults.mdBoring_aBo2 = mdBoring_aBo2;
                    mDefaults.mdBoring_aBo3 = mdBoring_aBo3;
                    mDefaults.mdBoring_aBo4 = mdBoring_aBo4;
                    mDefaults.mdBoring_aBo5 = mdBoring_aBo5;

                    mDefaults.mdSpacingMetalLength_aFl = mdSpacingMetalLength_aFl;
                    mDefaults.mdSpacingMetalCross_aFo = mdSpacingMetalCross_aFo;
                    mDefaults.mdCrossMeasure_aFq = mdCrossMeasure_aFq;
                    mDefaults.mdJointWidth_aFu = mdJointWidth_aFu;

                    mDefaults.mdLengthSlot_aSl = mdLengthSlot_aSl;
                    mDefaults.mdDepthSlot_tS = mdDepthSlot_tS;
                    mDefaults.mdWidthReduction_bA1 = mdWidthReduction_bA1;
                    mDefaults.mdWidthReduction_bA2 = mdWidthReduction_bA2;
                    mDefaults.mdHeightReduction_hA2 = mdHeightReduction_hA2;

                    mDefaults.mdWidthSlot_bS = mdWidthSlot_bS;
                    mDefaults.miAmountColumns = miAmountColumns;
                    mDefaults.mdEdgeSpacing_d1 = mdEdgeSpacing_d1;
                    mDefaults.mdEdgeSpacing_d2 = mdEdgeSpacing_d2;
                    mDefaults.mdFlangeThickness_dFp = mdFlangeThickness_dFp;
                    mDefaults.mdDiameterBoring_dB = mdDiameterBoring_dB;
                    mDefaults.mdStickThickness_dSp = mdStickThickness_dSp;
                    mDefaults.miExtrasAmount = miExtrasAmount;
                    mDefaults.mdFlangeHeight_hFp = mdFlangeHeight_hFp;
                    mDefaults.mdStickHeight_hSp = mdStickHeight_hSp;
                    mDefaults.mdFlangeLength_lFp = mdFlangeLength_lFp;

                    mDefaults.miAmountLines = miAmountLines;
                    mDefaults.mdStickLength_lSp = mdStickLength_lSp;
                    mDefaults.mdDepthReduction_tA1 = mdDepthReduction_tA1;
                    mDefaults.mdDepthReduction_tA2 = mdDepthReduction_tA2;
                    mDefaults.mdTypeSize = mdTypeSize;
                    // Saved although no control in this file shows it; FromStandard and Load
                    // restore it only into the field.
                    mDefaults.miConstructionSingleDouble = miConstructionSingleDouble;
                    mDefaults.msExtras = msExtras;
                    mDefaults.msName = msName;
                    mDefaults.mdSize = mdSize;
                    mDefaults.msTypeName = msTypeName;
                    mDefaults.miARF = miARF;
                    // The serializer is built for the Defaults type, not the dialog, so only that
                    // type's public serializable members end up in the file.
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Beaver.Forms.Defaults.StongTieConnectionDlg));
                    // The path is built by plain concatenation, so mStandardPath must already end
                    // in a backslash; append is false, so an existing standard is overwritten. A
                    // missing XmlFiles folder makes the constructor throw, and the catch below
                    // logs it.
                    XMLStandardStream = new System.IO.StreamWriter(BeaverDll.Common.Globals.mStandardPath + "XmlFiles\\" + "StongTieConnectionDlg" + ".xml", false);
                    serializer.Serialize(XMLStandardStream, mDefaults);

                    // Reached only after Serialize has returned, so the "saved" message never
                    // appears for a failed write.
                    labelStatus.Text = mMdiParent.StrMan.FindStringByKey("StandardSaved");
                }
            }
            catch (System.Exception ex)
            {
                // The error is only logged; the finally block still runs and closes a writer that
                // was opened.
                BeaverDll.Common.Globals.AddError(ex);
                return true;
            }
            finally
            {
                if (XMLStandardStream != null)
                {
                    // Closing flushes the buffered XML to disk and releases the file, so a later
                    // FromStandard can open it.
                    XMLStandardStream.Close();
                }
            }
            return true;
        }
        /// <summary>
        /// Reads the file that SaveAsStandard writes. A missing file makes FileMode.Open throw; the
        /// exception is logged and all fields and controls keep their current values.
        /// </summary>
        protected override void FromStandard()
        {
            System.IO.FileStream FileStream = null;
            try
            {
                System.Xml.Serialization.XmlSerializer Deserializer = new System.Xml.Serialization.XmlSerializer(typeof(Beaver.Forms.Defaults.StongTieConnectionDlg));
                FileStream = new System.IO.FileStream(BeaverDll.Common.Globals.mStandardPath + "XmlFiles\\" + "StongTieConnectionDlg" + ".xml", System.IO.FileMode.Open);
                // If Deserialize throws, the assignment does not happen and mDefaults keeps its
                // previous object; on success the new object is the one later saves write into.
                mDefaults = (Beaver.Forms.Defaults.StongTieConnectionDlg)Deserializer.Deserialize(FileStream);

                if (mDefaults != null)
                {
                    // Chained assignment runs right to left: the field is set before the control,
                    // so any change event raised by the control already sees the new field value.
                    checkBoxTypicalJoint.Checked = mbTypicalJoint = mDefaults.mbTypicalJoint;
                    checkBoxTurn.Checked = mbTurn = mDefaults.mbTurn;
                    checkBoxTurnSlot.Checked = mbTurnSlot = mDefaults.mbTurnSlot;


                    doubleBoxaB1.dValue = mdBoring_aB1 = mDefaults.mdBoring_aB1;
                    doubleBoxaB2.dValue = mdBoring_aB2 = mDefaults.mdBoring_aB2;
                    doubleBoxaB3.dValue = mdBoring_aB3 = mDefaults.mdBoring_aB3;
                    doubleBoxaB4.dValue = mdBoring_aB4 = mDefaults.mdBoring_aB4;
                    doubleBoxaB5.dValue = mdBoring_aB5 = mDefaults.mdBoring_aB5;

                    doubleBoxaBl1.dValue = mdBoring_aBl1 = mDefaults.mdBoring_aBl1;
                    doubleBoxaBl2.dValue = mdBoring_aBl2 = mDefaults.mdBoring_aBl2;
                    doubleBoxaBl3.dValue = mdBoring_aBl3 = mDefaults.mdBoring_aBl3;
                    doubleBoxaBl4.dValue = mdBoring_aBl4 = mDefaults.mdBoring_aBl4;
                    doubleBoxaBl5.dValue = mdBoring_aBl5 = mDefaults.mdBoring_aBl5;

                    doubleBoxaBo1.dValue = mdBoring_aBo1 = mDefaults.mdBoring_aBo1;
                    doubleBoxaBo2.dValue = mdBoring_aBo2 = mDefaults.mdBoring_aBo2;
                    doubleBoxaBo3.dValue = mdBoring_aBo3 = mDefaults.mdBoring_aBo3;
                    doubleBoxaBo4.dValue = mdBoring_aBo4 = mDefaults.mdBoring_aBo4;
                    doubleBoxaBo5.dValue = mdBoring_aBo5 = mDefaults.mdBoring_aBo5;

                    doubleBoxaFl.dValue = mdSpacingMetalLength_aFl = mDefaults.mdSpacingMetalLength_aFl;
                    doubleBoxaFo.dValue = mdSpacingMetalCross_aFo = mDefaults.mdSpacingMetalCross_aFo;
                    doubleBoxaFq.dValue = mdCrossMeasure_aFq = mDefaults.mdCrossMeasure_aFq;
                    doubleBoxaFu.dValue = mdJointWidth_aFu = mDefaults.mdJointWidth_aFu;

                    doubleBoxaSl.dValue = mdLengthSlot_aSl = mDefaults.mdLengthSlot_aSl;
                    doubleBoxtS.dValue = mdDepthSlot_tS = mDefaults.mdDepthSlot_tS;
                    doubleBoxbA1.dValue = mdWidthReduction_bA1 = mDefaults.mdWidthReduction_bA1;
                    doubleBoxbA2.dValue = mdWidthReduction_bA2 = mDefaults.mdWidthReduction_bA2;
                    doubleBoxhA2.dValue = mdHeightReduction_hA2 = mDefaults.mdHeightReduction_hA2;

                    doubleBoxbS.dValue = mdWidthSlot_bS = mDefaults.mdWidthSlot_bS;
                    // The int field widens to the box's double value.
                    doubleBoxColumns.dValue = miAmountColumns = mDefaults.miAmountColumns;
                    doubleBoxd1.dValue = mdEdgeSpacing_d1 = mDefaults.mdEdgeSpacing_d1;
                    doubleBoxd2.dValue = mdEdgeSpacing_d2 = mDefaults.mdEdgeSpacing_d2;
                    doubleBoxdFp.dValue = mdFlangeThickness_dFp = mDefaults.mdFlangeThickness_dFp;
                    doubleBoxDiameterdB.dValue = mdDiameterBoring_dB = mDefaults.mdDiameterBoring_dB;
                    doubleBoxdSp.dValue = mdStickThickness_dSp = mDefaults.mdStickThickness_dSp;
                    doubleBoxExtrasAmount.dValue = miExtrasAmount = mDefaults.miExtrasAmount;
                    doubleBoxhFp.dValue = mdFlangeHeight_hFp = mDefaults.mdFlangeHeight_hFp;
                    doubleBoxhSp.dValue = mdStickHeight_hSp = mDefaults.mdStickHeight_hSp;
                    doubleBoxlFp.dValue = mdFlangeLength_lFp = mDefaults.mdFlangeLength_lFp;

                    doubleBoxLines.dValue = miAmountLines = mDefaults.miAmountLines;
                    doubleBoxlSp.dValue = mdStickLength_lSp = mDefaults.mdStickLength_lSp;
                    doubleBoxtA1.dValue = mdDepthReduction_tA1 = mDefaults.mdDepthReduction_tA1;
                    doubleBoxtA2.dValue = mdDepthReduction_tA2 = mDefaults.mdDepthReduction_tA2;
                    doubleBoxTypSize.dValue = mdTypeSize = mDefaults.mdTypeSize;
                    // Only the field is restored; no control here displays this value.
                    miConstructionSingleDouble = mDefaults.miConstructionSingleDouble;
                    comboBoxExtras.Text = msExtras = mDefaults.msExtras;
                    comboBoxSelectedName.Text = msName = mDefaults.msName;
                    mdSize = mDefaults.mdSize;
                    // The size is shown through ToString, which formats with the current culture.
                    comboBoxSize.Text = mdSize.ToString();
                    textBoxTypName.Text = msTypeName = mDefaults.msTypeName;
                    miARF = mDefaults.miARF;
                    // The ARF value is stored as an int; the box is checked only for exactly 1, so
                    // 0, 2 or -1 all leave it unchecked.
                    checkBoxARF.Checked = miARF == 1;

                    // This status text comes from mStringMan, while SaveAsStandard uses
                    // mMdiParent.StrMan.
                    labelStatus.Text = mStringMan.FindStringByKey("StandardLoad");

                    // Called once, after all values are in place, rather than once per changed
                    // field.
                    InvalidateBuffer();
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, from opening, deserializing or setting a control, is logged and not
                // rethrown, so the dialog stays open with whatever values had been applied up to
                // that point.
                BeaverDll.Common.Globals.AddError(ex);
            }
            finally
            {
                if (FileStream != null)
                {
                    FileStream.Close();
                }
            }
        }

        /// <summary>
        /// The empty name and zero size serve as "nothing found in the library" markers for the
        /// first branch of the choice below.
        /// </summary>
        private void StongTieConnectionDlg_Load(object sender, System.EventArgs e)
        {
            string sSelectedName = "";
            double dSize = 0;

            XmlDocument SI_xDoc = new XmlDocument();
            // Without the library file the name list is not filled, sSelectedName stays empty, and
            // the first-call branch cannot be taken.
            if (System.IO.File.Exists(BibliothekFilePath))
            {
                SI_xDoc.Load(BibliothekFilePath);
                // Looks up the document's root element by this name; if the root has another name,
                // no entries are listed and no size is read.
                XmlNode Beauftragter = SI_xDoc.SelectSingleNode("Verbindungssysteme");
                if (Beauftragter != null)
                {
                    XmlNodeList PositionNode = Beauftragter.ChildNodes;
                    string Name = "";
                    // Each child node's name becomes a combo box entry.
                    foreach (XmlNode PositionNameNode in PositionNode)
                    {
                        bool bAdd = false;
                        Name = PositionNameNode.Name;
                        // Linear duplicate check against the items already present, whether from
                        // the designer or from an earlier run of this handler; children named A,
                        // B, A give the items A and B.
                        int Iloop = comboBoxSelectedName.Items.Count;
                        if (Iloop > 0)
                        {
                            for (int i = 0; i < Iloop; i++)
                            {
                                string StringName = comboBoxSelectedName.Items[i].ToString();
                                if (StringName == Name)
                                {
                                    // The loop keeps scanning after a match; the result is the
                                    // same, only the flag matters.
                                    bAdd = true;
                                }
                            }
                        }
                        if (!bAdd)
                        {
                            comboBoxSelectedName.Items.Add(Name);
                        }
                    }
                }

                // Takes the first item in the list, which is the first library entry unless items
                // were already present before this handler ran.
                if (comboBoxSelectedName.Items.Count > 0)
                {
                    sSelectedName = comboBoxSelectedName.Items[0].ToString();
                }

                if (Beauftragter != null && sSelectedName.Length != 0)
                {
                    // Finds the child element named like the selected entry, to read that entry's
                    // size.
                    XmlNode PositionNameNode = Beauftragter.SelectSingleNode(sSelectedName);
                    if (PositionNameNode != null)
                    {
                        XmlNode ZuStandNode = PositionNameNode.SelectSingleNode("Size");
                        if (ZuStandNode != null)
                        {
                            // If there is no Size element, dSize stays 0 and the first-call branch
                            // is skipped.
                            dSize = DefaultValues.ToDouble(ZuStandNode.InnerText);
                        }
                    }
                }
            }
            // Three sources, in this order: on the first call with a library entry of nonzero
            // size, that entry is selected; otherwise an existing type name is reselected;
            // otherwise the values come from mDefaults. The size test is an exact comparison with
            // 0.
            if (mbFirstCall && sSelectedName.Length != 0 && dSize != 0)
            {
                comboBoxSelectedName.SelectedItem = sSelectedName;
                // SelectedItem is matched with Equals, so this selects an item only if the size
                // combo holds a boxed double equal to dSize; a string such as "12" does not match
                // 12.0.
                comboBoxSize.SelectedItem = dSize;

                checkBoxTurn.Checked = mbTurn;

                // Zero selects the cross radio button and any other value selects the along
                // button.
                if (miDirType == 0)
                {
                    radioButtonCross.Checked = true;
                }
                else
                {
                    radioButtonAlong.Checked = true;
                }
            }
            else if (msTypeName != "")
            {
                // The size is read into a local before the name is selected, so the value applied
                // next is the one held before that selection's change events run.
                double dummy = mdSize;
                comboBoxSelectedName.SelectedItem = msTypeName;
                comboBoxSize.SelectedItem = dummy;

                checkBoxTurn.Checked = mbTurn;

            }
            else if (mDefaults != null)
            {
                // Mirrors FromStandard without reading a file; the ARF check box and
                // InvalidateBuffer are handled below for all three branches.
                checkBoxTypicalJoint.Checked = mbTypicalJoint = mDefaults.mbTypicalJoint;
                checkBoxTurn.Checked = mbTurn = mDefaults.mbTurn;
                checkBoxTurnSlot.Checked = mbTurnSlot = mDefaults.mbTurnSlot;


                doubleBoxaB1.dValue = mdBoring_aB1 = mDefaults.mdBoring_aB1;
                doubleBoxaB2.dValue = mdBoring_aB2 = mDefaults.mdBoring_aB2;
                doubleBoxaB3.dValue = mdBoring_aB3 = mDefaults.mdBoring_aB3;
                doubleBoxaB4.dValue = mdBoring_aB4 = mDefaults.mdBoring_aB4;
                doubleBoxaB5.dValue = mdBoring_aB5 = mDefaults.mdBoring_aB5;

                doubleBoxaBl1.dValue = mdBoring_aBl1 = mDefaults.mdBoring_aBl1;
                doubleBoxaBl2.dValue = mdBoring_aBl2 = mDefaults.mdBoring_aBl2;
                doubleBoxaBl3.dValue = mdBoring_aBl3 = mDefaults.mdBoring_aBl3;
                doubleBoxaBl4.dValue = mdBoring_aBl4 = mDefaults.mdBoring_aBl4;
                doubleBoxaBl5.dValue = mdBoring_aBl5 = mDefaults.mdBoring_aBl5;

                doubleBoxaBo1.dValue = mdBoring_aBo1 = mDefaults.mdBoring_aBo1;
                doubleBoxaBo2.dValue = mdBoring_aBo2 = mDefaults.mdBoring_aBo2;
                doubleBoxaBo3.dValue = mdBoring_aBo3 = mDefaults.mdBoring_aBo3;
                doubleBoxaBo4.dValue = mdBoring_aBo4 = mDefaults.mdBoring_aBo4;
                doubleBoxaBo5.dValue = mdBoring_aBo5 = mDefaults.mdBoring_aBo5;

                doubleBoxaFl.dValue = mdSpacingMetalLength_aFl = mDefaults.mdSpacingMetalLength_aFl;
                doubleBoxaFo.dValue = mdSpacingMetalCross_aFo = mDefaults.mdSpacingMetalCross_aFo;
                doubleBoxaFq.dValue = mdCrossMeasure_aFq = mDefaults.mdCrossMeasure_aFq;
                doubleBoxaFu.dValue = mdJointWidth_aFu = mDefaults.mdJointWidth_aFu;

                doubleBoxaSl.dValue = mdLengthSlot_aSl = mDefaults.mdLengthSlot_aSl;
                doubleBoxtS.dValue = mdDepthSlot_tS = mDefaults.mdDepthSlot_tS;
                doubleBoxbA1.dValue = mdWidthReduction_bA1 = mDefaults.mdWidthReduction_bA1;
                doubleBoxbA2.dValue = mdWidthReduction_bA2 = mDefaults.mdWidthReduction_bA2;
                doubleBoxhA2.dValue = mdHeightReduction_hA2 = mDefaults.mdHeightReduction_hA2;

                doubleBoxbS.dValue = mdWidthSlot_bS = mDefaults.mdWidthSlot_bS;
                doubleBoxColumns.dValue = miAmountColumns = mDefaults.miAmountColumns;
                doubleBoxd1.dValue = mdEdgeSpacing_d1 = mDefaults.mdEdgeSpacing_d1;
                doubleBoxd2.dValue = mdEdgeSpacing_d2 = mDefaults.mdEdgeSpacing_d2;
                doubleBoxdFp.dValue = mdFlangeThickness_dFp = mDefaults.mdFlangeThickness_dFp;
                doubleBoxDiameterdB.dValue = mdDiameterBoring_dB = mDefaults.mdDiameterBoring_dB;
                doubleBoxdSp.dValue = mdStickThickness_dSp = mDefaults.mdStickThickness_dSp;
                doubleBoxExtrasAmount.dValue = miExtrasAmount = mDefaults.miExtrasAmount;
                doubleBoxhFp.dValue = mdFlangeHeight_hFp = mDefaults.mdFlangeHeight_hFp;
                doubleBoxhSp.dValue = mdStickHeight_hSp = mDefaults.mdStickHeight_hSp;
                doubleBoxlFp.dValue = mdFlangeLength_lFp = mDefaults.mdFlangeLength_lFp;

                doubleBoxLines.dValue = miAmountLines = mDefaults.miAmountLines;
                doubleBoxlSp.dValue = mdStickLength_lSp = mDefaults.mdStickLength_lSp;
                doubleBoxtA1.dValue = mdDepthReduction_tA1 = mDefaults.mdDepthReduction_tA1;
                doubleBoxtA2.dValue = mdDepthReduction_tA2 = mDefaults.mdDepthReduction_tA2;
                doubleBoxTypSize.dValue = mdTypeSize = mDefaults.mdTypeSize;
                miConstructionSingleDouble = mDefaults.miConstructionSingleDouble;
                comboBoxExtras.Text = msExtras = mDefaults.msExtras;
                comboBoxSelectedName.Text = msName = mDefaults.msName;
                mdSize = mDefaults.mdSize;
                comboBoxSize.Text = mdSize.ToString();
                textBoxTypName.Text = msTypeName = mDefaults.msTypeName;
                miARF = mDefaults.miARF;
            }

            // Cleared only after the starting values are in place, so the flag is still set during
            // the assignments above.
            mDoNotCompute = false;

            // Applied after every branch, so the check box reflects miARF however it was filled.
            checkBoxARF.Checked = miARF == 1;

            // Called once here for all three branches.
            InvalidateBuffer();

            // After this, a later Load skips the first branch and uses the type name or the
            // defaults instead.
            mbFirstCall = false;

            // Each box is given a SketchCrtl object, then registered on one of the sketch controls
            // with three numbers and the label shown for it; the numbers are fixed per box.
            doubleBoxaFl.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxaFo.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxDiameterdB.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxaBo1.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxaB1.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxaB1.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxaBl1.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxaBl2.sketchObj = new beaverSketch.SketchCrtl();

            sketchCrtldrilltemplate.AddElem(doubleBoxaFl, 135, 45, 14, labelaFl);
            sketchCrtldrilltemplate.AddElem(doubleBoxaFo, 165, 105, 14, labelaFo);
            sketchCrtldrilltemplate.AddElem(doubleBoxDiameterdB, 288, 177, 14, labeldB);
            sketchCrtldrilltemplate.AddElem(doubleBoxaBo1, 40, 153, 14, labelaBo);
            // The boxes aB1 and aB2 share labelaB, and aBl1 and aBl2 share labelaBl, so one label
            // names two places on the drill template sketch.
            sketchCrtldrilltemplate.AddElem(doubleBoxaB1, 40, 214, 14, labelaB);
            sketchCrtldrilltemplate.AddElem(doubleBoxaB2, 40, 275, 14, labelaB);
            sketchCrtldrilltemplate.AddElem(doubleBoxaBl1, 93, 345, 14, labelaBl);
            sketchCrtldrilltemplate.AddElem(doubleBoxaBl2, 170, 345, 14, labelaBl);

            doubleBoxbS.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxaSl.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxaFu.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxaFq.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxtA1.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxbA1.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxtA2.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxbA2.sketchObj = new beaverSketch.SketchCrtl();

            // The slot-top sketch holds the slot width, joint width, both reduction pairs and the
            // slot length.
            sketchCrtlSlotTop.AddElem(doubleBoxbS, 107, 75, 10, labelbS);
            sketchCrtlSlotTop.AddElem(doubleBoxaFu, 256, 20, 10, labelaFu);
            sketchCrtlSlotTop.AddElem(doubleBoxbA1, 275, 95, 10, labelbA1);
            sketchCrtlSlotTop.AddElem(doubleBoxtA1, 194, 152, 10, labeltA1);
            sketchCrtlSlotTop.AddElem(doubleBoxbA2, 285, 216, 10, labelbA2);
            sketchCrtlSlotTop.AddElem(doubleBoxtA2, 260, 258, 10, labeltA2);
            sketchCrtlSlotTop.AddElem(doubleBoxaSl, 177, 277, 10, labelaSl);

            doubleBoxtS.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxd1.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxd2.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxhA2.sketchObj = new beaverSketch.SketchCrtl();

            // The slot-cut sketch holds the slot depth, both edge spacings and the height
            // reduction.
            sketchCrtlSlotCut.AddElem(doubleBoxtS, 92, 88, 10, labeltS);
            sketchCrtlSlotCut.AddElem(doubleBoxd1, 180, 155, 10, labeld1);
            sketchCrtlSlotCut.AddElem(doubleBoxd2, 260, 150, 10, labeld2);
            sketchCrtlSlotCut.AddElem(doubleBoxhA2, 287, 76, 10, labelhA2);

            

            doubleBoxlSp.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxhSp.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxdSp.sketchObj = new beaverSketch.SketchCrtl();


            // The first connection sketch holds the stick length and thickness and the flange
            // length and thickness; heights go on the second sketch below.
            sketchCrtlConn1.AddElem(doubleBoxlSp, 64, 38, 10, labellSp);
            sketchCrtlConn1.AddElem(doubleBoxdSp, 35, 70, 10, labeldSp);
            sketchCrtlConn1.AddElem(doubleBoxlFp, 138, 55, 10, labellFp);
            sketchCrtlConn1.AddElem(doubleBoxdFp, 115, 92, 10, labeldFp);

            doubleBoxlFp.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxhFp.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxdFp.sketchObj = new beaverSketch.SketchCrtl();


            // The second connection sketch holds the two heights, the stick height and the flange
            // height.
            sketchCrtlConn2.AddElem(doubleBoxhSp, 15, 58, 10, labelhSp);
            sketchCrtlConn2.AddElem(doubleBoxhFp, 136, 58, 10, labelhFp);
        }

        //---------------START-----------------Font Slot------------------------------------
        private void doubleBoxbS_Leave(object sender, System.EventArgs e)
        {
            // A box whose text did not parse (bValueOK false) leaves the field alone. Changes of
            // 0.01 or less are ignored: with the field at 12.0, 12.005 changes nothing, while 12.5
            // sets the field to 12.5 and raises bInvalidateBuffer. The flag is only set here,
            // never cleared.
            if (doubleBoxbS.bValueOK && Math.Abs(doubleBoxbS.dValue - mdWidthSlot_bS) > 0.01)
            {
                mdWidthSlot_bS = doubleBoxbS.dValue;

                bInvalidateBuffer = true;

            }
        }
        /// <summary>
        /// The slot length box sits on the slot-top sketch; it follows the same parse and 0.01
        /// rule.
        /// </summary>
        private void doubleBoxaSl_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaSl.bValueOK && Math.Abs(doubleBoxaSl.dValue - mdLengthSlot_aSl) > 0.01)
            {
                mdLengthSlot_aSl = doubleBoxaSl.dValue;

                bInvalidateBuffer = true;

            }
        }
        /// <summary>
        /// The slot depth box belongs to the slot-cut sketch; a change there marks the buffer in
        /// the same way.
        /// </summary>
        private void doubleBoxtS_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxtS.bValueOK && Math.Abs(doubleBoxtS.dValue - mdDepthSlot_tS) > 0.01)
            {
                mdDepthSlot_tS = doubleBoxtS.dValue;

                bInvalidateBuffer = true;

            }
        }
        /// <summary>
        /// The joint width box is on the slot-top sketch.
        /// </summary>
        private void doubleBoxaFu_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaFu.bValueOK && Math.Abs(doubleBoxaFu.dValue - mdJointWidth_aFu) > 0.01)
            {
                mdJointWidth_aFu = doubleBoxaFu.dValue;

                bInvalidateBuffer = true;

            }
        }
        /// <summary>
        /// The aFq box has no sketch registration in the Load handler; only its field is updated
        /// here.
        /// </summary>
        private void doubleBoxaFq_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaFq.bValueOK && Math.Abs(doubleBoxaFq.dValue - mdCrossMeasure_aFq) > 0.01)
            {
                mdCrossMeasure_aFq = doubleBoxaFq.dValue;

                bInvalidateBuffer = true;

            }
        }

        /// <summary>
        /// The depth reduction tA1 is paired with the width reduction bA1 on the slot-top sketch;
        /// each box updates only its own field.
        /// </summary>
        private void doubleBoxtA1_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxtA1.bValueOK && Math.Abs(doubleBoxtA1.dValue - mdDepthReduction_tA1) > 0.01)
            {
                mdDepthReduction_tA1 = doubleBoxtA1.dValue;

                bInvalidateBuffer = true;

            }
        }
        private void doubleBoxbA1_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxbA1.bValueOK && Math.Abs(doubleBoxbA1.dValue - mdWidthReduction_bA1) > 0.01)
            {
                mdWidthReduction_bA1 = doubleBoxbA1.dValue;

                bInvalidateBuffer = true;

            }
        }
        /// <summary>
        /// The second reduction pair, tA2 and bA2, behaves like the first.
        /// </summary>
        private void doubleBoxtA2_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxtA2.bValueOK && Math.Abs(doubleBoxtA2.dValue - mdDepthReduction_tA2) > 0.01)
            {
                mdDepthReduction_tA2 = doubleBoxtA2.dValue;

                bInvalidateBuffer = true;

            }
        }
        private void doubleBoxbA2_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxbA2.bValueOK && Math.Abs(doubleBoxbA2.dValue - mdWidthReduction_bA2) > 0.01)
            {
                mdWidthReduction_bA2 = doubleBoxbA2.dValue;

                bInvalidateBuffer = true;

            }
        }
        //---------------ENDE------------------Font Slot---------------
        //---------------START-----------------Slot Cut---------------

        private void doubleBoxd1_Leave(object sender, System.EventArgs e)
        {
            // The edge spacing d1 is shown on the slot-cut sketch next to d2, with independent
            // fields.
            if (doubleBoxd1.bValueOK && Math.Abs(doubleBoxd1.dValue - mdEdgeSpacing_d1) > 0.01)
            {
                mdEdgeSpacing_d1 = doubleBoxd1.dValue;

                bInvalidateBuffer = true;

            }
        }

        /// <summary>
        /// The edge spacing d2 follows the same rule as d1.
        /// </summary>
        private void doubleBoxd2_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxd2.bValueOK && Math.Abs(doubleBoxd2.dValue - mdEdgeSpacing_d2) > 0.01)
            {
                mdEdgeSpacing_d2 = doubleBoxd2.dValue;

                bInvalidateBuffer = true;

            }
        }



        //---------------ENDE------------------Slot Cut---------------






        //---------------Bohrschablone------------------
        private void doubleBoxaFl_Leave(object sender, System.EventArgs e)
        {
            // The metal spacing along the length is on the drill template sketch.
            if (doubleBoxaFl.bValueOK && Math.Abs(doubleBoxaFl.dValue - mdSpacingMetalLength_aFl) > 0.01)
            {
                mdSpacingMetalLength_aFl = doubleBoxaFl.dValue;

                bInvalidateBuffer = true;

            }
        }

        /// <summary>
        /// The cross spacing of the metal is likewise placed on the drill template sketch.
        /// </summary>
        private void doubleBoxaFo_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaFo.bValueOK && Math.Abs(doubleBoxaFo.dValue - mdSpacingMetalCross_aFo) > 0.01)
            {
                mdSpacingMetalCross_aFo = doubleBoxaFo.dValue;

                bInvalidateBuffer = true;

            }
        }

        /// <summary>
        /// The comparison uses the unrounded box value, while the store truncates toward zero. With
        /// the field at 3, an entry of 4.6 stores 4; an entry of 3.7 stores 3 again but still sets
        /// bInvalidateBuffer, because 0.7 exceeds 0.01.
        /// </summary>
        private void doubleBoxLines_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxLines.bValueOK && Math.Abs(doubleBoxLines.dValue - miAmountLines) > 0.01)
            {
                miAmountLines = (int)doubleBoxLines.dValue;

                bInvalidateBuffer = true;

            }
        }
    }
}
