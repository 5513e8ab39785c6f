/*
 * Handles input for a dialog that edits a connection's dimensions and stores connection types in
 * an XML library file. Each Leave or CheckedChanged handler copies a control value into its
 * matching field only when the value really changed. It then marks the preview as stale, either by
 * setting bInvalidateBuffer or by calling InvalidateBuffer directly. The library at
 * BibliothekFilePath has a "Verbindungssysteme" root with one child per saved connection, named by
 * its type name and holding a "Size" child, so one name can appear several times with different
 * sizes. Saving appends a new entry, deleting removes entries and trims the name and size combo
 * boxes, and choosing a name or size refills the sizes and calls LoadBibliothek.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using DevComponents.DotNetBar;
using Beaver.Common;
using BeaverView3DCrtl;
using System.Xml;

namespace Beaver.Forms
{
    public partial class StongTieConnectionDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Stores the number of boring columns and enables the input boxes for just that many
        /// columns. The double value is compared with the int field using a 0.01 tolerance, so
        /// typing 3 when the field already holds 3 changes nothing.
        /// </summary>
        private void doubleBoxColumns_Leave(object sender, EventArgs e)
        {
            if (doubleBoxColumns.bValueOK && Math.Abs(doubleBoxColumns.dValue - miAmountColumns) > 0.01)
            {
                // The cast truncates toward zero, so an entry of 3.9 is stored as 3 columns.
                miAmountColumns = (int) doubleBoxColumns.dValue;
                // Case n enables the aB, aBl and aBo boxes for columns 1 to n and disables the
                // rest. For example, 2 enables columns 1 and 2 and disables 3 to 5. There is no
                // default case, so a count outside 1 to 5 is stored but leaves every box's enabled
                // state as it was.
                switch (miAmountColumns)
                {
                    case 1:
                        doubleBoxaB1.Enabled = true;
                        doubleBoxaBl1.Enabled = true;
                        doubleBoxaBo1.Enabled = true;
                        doubleBoxaB2.Enabled = false;
                        doubleBoxaBl2.Enabled = false;
                        doubleBoxaBo2.Enabled = false;
                        doubleBoxaB3.Enabled = false;
                        doubleBoxaBl3.Enabled = false;
                        doubleBoxaBo3.Enabled = false;
                        doubleBoxaB4.Enabled = false;
                        doubleBoxaBl4.Enabled = false;
                        doubleBoxaBo4.Enabled = false;
                        doubleBoxaB5.Enabled = false;
                        doubleBoxaBl5.Enabled = false;
                        doubleBoxaBo5.Enabled = false;
                        break;
                    case 2:
                        doubleBoxaB1.Enabled = true;
                        doubleBoxaBl1.Enabled = true;
                        doubleBoxaBo1.Enabled = true;
                        doubleBoxaB2.Enabled = true;
                        doubleBoxaBl2.Enabled = true;
                        doubleBoxaBo2.Enabled = true;
                        doubleBoxaB3.Enabled = false;
                        doubleBoxaBl3.Enabled = false;
                        doubleBoxaBo3.Enabled = false;
                        doubleBoxaB4.Enabled = false;
                        doubleBoxaBl4.Enabled = false;
                        doubleBoxaBo4.Enabled = false;
                        doubleBoxaB5.Enabled = false;
                        doubleBoxaBl5.Enabled = false;
                        doubleBoxaBo5.Enabled = false;
                        break;
                    case 3:
                        doubleBoxaB1.Enabled = true;
                        doubleBoxaBl1.Enabled = true;
                        doubleBoxaBo1.Enabled = true;
                        doubleBoxaB2.Enabled = true;
                        doubleBoxaBl2.Enabled = true;
                        doubleBoxaBo2.Enabled = true;
                        doubleBoxaB3.Enabled = true;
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
                // Only raises the stale flag here, rather than rebuilding the preview at once as
                // the checkbox handlers do.
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Every numeric handler below follows the same rule. The box must report a valid value,
        /// and it must differ from the stored field by more than 0.01. For example, 12.005 against
        /// a stored 12.0 is ignored, so the field keeps 12.0 and the preview is not marked stale.
        /// </summary>
        private void doubleBoxaBl1_Leave(object sender, EventArgs e)
        {
            if (doubleBoxaBl1.bValueOK && Math.Abs(doubleBoxaBl1.dValue - mdBoring_aBl1) > 0.01)
            {
                mdBoring_aBl1 = doubleBoxaBl1.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Same validity and 0.01 rule, for the aBo value of column 1.
        /// </summary>
        private void doubleBoxaBo1_Leave(object sender, EventArgs e)
        {
            if (doubleBoxaBo1.bValueOK && Math.Abs(doubleBoxaBo1.dValue - mdBoring_aBo1) > 0.01)
            {
                mdBoring_aBo1 = doubleBoxaBo1.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Same rule, for the aB value of column 1.
        /// </summary>
        private void doubleBoxaB1_Leave(object sender, EventArgs e)
        {
            if (doubleBoxaB1.bValueOK && Math.Abs(doubleBoxaB1.dValue - mdBoring_aB1) > 0.01)
            {
                mdBoring_aB1 = doubleBoxaB1.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 2 aBl value. Its box is only enabled when at least two columns are set.
        /// </summary>
        private void doubleBoxaBl2_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaBl2.bValueOK && Math.Abs(doubleBoxaBl2.dValue - mdBoring_aBl2) > 0.01)
            {
                mdBoring_aBl2 = doubleBoxaBl2.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 2 aBo value, same rule.
        /// </summary>
        private void doubleBoxaBo2_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaBo2.bValueOK && Math.Abs(doubleBoxaBo2.dValue - mdBoring_aBo2) > 0.01)
            {
                mdBoring_aBo2 = doubleBoxaBo2.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 2 aB value, same rule.
        /// </summary>
        private void doubleBoxaB2_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaB2.bValueOK && Math.Abs(doubleBoxaB2.dValue - mdBoring_aB2) > 0.01)
            {
                mdBoring_aB2 = doubleBoxaB2.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 3 aBl value. Its box is enabled only for three or more columns.
        /// </summary>
        private void doubleBoxaBl3_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaBl3.bValueOK && Math.Abs(doubleBoxaBl3.dValue - mdBoring_aBl3) > 0.01)
            {
                mdBoring_aBl3 = doubleBoxaBl3.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 3 aBo value, same rule.
        /// </summary>
        private void doubleBoxaBo3_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaBo3.bValueOK && Math.Abs(doubleBoxaBo3.dValue - mdBoring_aBo3) > 0.01)
            {
                mdBoring_aBo3 = doubleBoxaBo3.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 3 aB value, same rule.
        /// </summary>
        private void doubleBoxaB3_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaB3.bValueOK && Math.Abs(doubleBoxaB3.dValue - mdBoring_aB3) > 0.01)
            {
                mdBoring_aB3 = doubleBoxaB3.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 4 aBl value. Its box is enabled only for four or more columns.
        /// </summary>
        private void doubleBoxaBl4_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaBl4.bValueOK && Math.Abs(doubleBoxaBl4.dValue - mdBoring_aBl4) > 0.01)
            {
                mdBoring_aBl4 = doubleBoxaBl4.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 4 aBo value, same rule.
        /// </summary>
        private void doubleBoxaBo4_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaBo4.bValueOK && Math.Abs(doubleBoxaBo4.dValue - mdBoring_aBo4) > 0.01)
            {
                mdBoring_aBo4 = doubleBoxaBo4.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 4 aB value, same rule.
        /// </summary>
        private void doubleBoxaB4_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaB4.bValueOK && Math.Abs(doubleBoxaB4.dValue - mdBoring_aB4) > 0.01)
            {
                mdBoring_aB4 = doubleBoxaB4.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 5 aBl value. Its box is enabled only when the column count is 5.
        /// </summary>
        private void doubleBoxaBl5_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaBl5.bValueOK && Math.Abs(doubleBoxaBl5.dValue - mdBoring_aBl5) > 0.01)
            {
                mdBoring_aBl5 = doubleBoxaBl5.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 5 aBo value, same rule.
        /// </summary>
        private void doubleBoxaBo5_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaBo5.bValueOK && Math.Abs(doubleBoxaBo5.dValue - mdBoring_aBo5) > 0.01)
            {
                mdBoring_aBo5 = doubleBoxaBo5.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Column 5 aB value, same rule.
        /// </summary>
        private void doubleBoxaB5_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxaB5.bValueOK && Math.Abs(doubleBoxaB5.dValue - mdBoring_aB5) > 0.01)
            {
                mdBoring_aB5 = doubleBoxaB5.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Boring diameter dB. It is saved under "DiameterBoring_dB".
        /// </summary>
        private void doubleBoxDiameterdB_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxDiameterdB.bValueOK && Math.Abs(doubleBoxDiameterdB.dValue - mdDiameterBoring_dB) > 0.01)
            {
                mdDiameterBoring_dB = doubleBoxDiameterdB.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Stick length lSp. It is saved under "StickLength_lSp".
        /// </summary>
        private void doubleBoxlSp_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxlSp.bValueOK && Math.Abs(doubleBoxlSp.dValue - mdStickLength_lSp) > 0.01)
            {
                mdStickLength_lSp = doubleBoxlSp.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Stick height hSp. It is saved under "StickHeight_hSp".
        /// </summary>
        private void doubleBoxhSp_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxhSp.bValueOK && Math.Abs(doubleBoxhSp.dValue - mdStickHeight_hSp) > 0.01)
            {
                mdStickHeight_hSp = doubleBoxhSp.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Stick thickness dSp. It is saved under "StickThickness_dSp".
        /// </summary>
        private void doubleBoxdSp_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxdSp.bValueOK && Math.Abs(doubleBoxdSp.dValue - mdStickThickness_dSp) > 0.01)
            {
                mdStickThickness_dSp = doubleBoxdSp.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Flange length lFp. It is saved under "FlangeLength_lFp".
        /// </summary>
        private void doubleBoxlFp_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxlFp.bValueOK && Math.Abs(doubleBoxlFp.dValue - mdFlangeLength_lFp) > 0.01)
            {
                mdFlangeLength_lFp = doubleBoxlFp.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Flange height hFp. It is saved under "FlangeHeight_hFp".
        /// </summary>
        private void doubleBoxhFp_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxhFp.bValueOK && Math.Abs(doubleBoxhFp.dValue - mdFlangeHeight_hFp) > 0.01)
            {
                mdFlangeHeight_hFp = doubleBoxhFp.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Flange thickness dFp. It is saved under "FlangeThickness_dFp".
        /// </summary>
        private void doubleBoxdFp_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxdFp.bValueOK && Math.Abs(doubleBoxdFp.dValue - mdFlangeThickness_dFp) > 0.01)
            {
                mdFlangeThickness_dFp = doubleBoxdFp.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Height reduction hA2. It is saved under "HeightReduction_hA2".
        /// </summary>
        private void doubleBoxhA2_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxhA2.bValueOK && Math.Abs(doubleBoxhA2.dValue - mdHeightReduction_hA2) > 0.01)
            {
                mdHeightReduction_hA2 = doubleBoxhA2.dValue;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Type size. This writes the mdTypeSize field, which is saved as "TypeSize". That is
        /// separate from the "Size" element, which the save takes straight from the box.
        /// </summary>
        private void doubleBoxTypSize_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxTypSize.bValueOK && Math.Abs(doubleBoxTypSize.dValue - mdTypeSize) > 0.01)
            {
                mdTypeSize = doubleBoxTypSize.dValue;
                bInvalidateBuffer = true;
                // Also syncs msTypeName from the name text box, so a pending name edit is picked
                // up with the size change. The name handler ignores its arguments, so passing
                // nulls is harmless.
                textBoxTypName_Leave(null, null);
            }
        }

        /// <summary>
        /// Unlike most handlers, this one rebuilds the preview immediately. Switching the option on
        /// also sets the status text and re-runs the dialog's Load handler to reinitialise it.
        /// </summary>
        private void checkBoxTypicalJoint_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxTypicalJoint.Checked != mbTypicalJoint)
            {
                mbTypicalJoint = checkBoxTypicalJoint.Checked;
                InvalidateBuffer(); 
                if (mbTypicalJoint)
                {
                    labelStatus.Text = mStringMan.sel.Gross_Sel;
                    StongTieConnectionDlg_Load(null, null);
                }
            }
        }

        /// <summary>
        /// Ignored entirely while mbFirstCall is set, so programmatic setup of the checkbox does
        /// not change mbTurn or trigger a rebuild.
        /// </summary>
        private void checkBoxTurn_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mbFirstCall) return;
            if (checkBoxTurn.Checked != mbTurn)
            {
                mbTurn = checkBoxTurn.Checked;
                InvalidateBuffer();
            }
        }

        /// <summary>
        /// Only sets the stale flag. The value is saved as 0 or 1 under "TurnSlot".
        /// </summary>
        private void checkBoxTurnSlot_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxTurnSlot.Checked != mbTurnSlot)
            {
                mbTurnSlot = checkBoxTurnSlot.Checked;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Maps the radio pair to miDirType: 0 for cross, 1 for along. If neither button is
        /// checked, the old value stays but the preview is still rebuilt.
        /// </summary>
        private void radioButtonAlongCross_CheckedChanged(object sender, System.EventArgs e)
		{
		  if (mbFirstCall) return;
		  if (radioButtonCross.Checked) miDirType = 0;
		  else if (radioButtonAlong.Checked) miDirType = 1;
		  InvalidateBuffer();
		}

	/// <summary>
	/// Keeps miConstructionSingleDouble (0 single, 1 double) in step with the radio buttons, and
	/// enables the aFq input only for double. Each block acts only when its button is checked and
	/// the field still holds the other mode. For example, with the field at 1 and Single chosen,
	/// the first block sets it to 0. The second block then sees field 0 and an unchecked Double,
	/// and does nothing.
	/// </summary>
	private void radioButtonSingle_CheckedChanged(object sender, EventArgs e)
        {
            bool check = true;
            // check is false only when the field currently says double. That is the single case in
            // which choosing Single is a real change.
            if (miConstructionSingleDouble == 1) 	check = false;
            if ((radioButtonSingle.Checked == true) && radioButtonSingle.Checked != check)
            {
                miConstructionSingleDouble = 0;
                doubleBoxaFq.Enabled = false;
                labelaFq.Enabled = false;
                bInvalidateBuffer = true;
            }

            // The check is recomputed after the first block, so a switch made just above cannot be
            // undone by this block. Any field value other than 0 or 1 makes both blocks skip.
            check = true;
            if (miConstructionSingleDouble == 0)
                check = false;
            if ((radioButtonDouble.Checked == true) && radioButtonDouble.Checked != check)
            {
                miConstructionSingleDouble = 1;
                doubleBoxaFq.Enabled = true;
                labelaFq.Enabled = true;
                bInvalidateBuffer = true;
            }
        }

	/// <summary>
	/// miARF is an int, so the checkbox state is converted to 0 or 1 before comparing and storing.
	/// </summary>
	private void checkBoxARF_CheckedChanged(object sender, System.EventArgs e)
	{
		if (mbFirstCall) return;
		if (miARF != BoolToInt(checkBoxARF.Checked))
		{
			miARF = BoolToInt(checkBoxARF.Checked);
			InvalidateBuffer();
		}
	}

	/// <summary>
	/// Rebuilds the preview now, then clears the flag so the same pending change is not rebuilt a
	/// second time.
	/// </summary>
	private void tabAllgemein_Click(object sender, System.EventArgs e)
	{
		InvalidateBuffer();
		bInvalidateBuffer = false;
	}

        private void buttonAddExtras_Click(object sender, EventArgs e)
        {
            // The entry text is the amount, a space, then the chosen extra. For example, amount 2
            // and item X gives "2 X". With no extra selected, only "2 " is added. Saving writes
            // these strings back verbatim.
            listBoxExtras.Items.Add(doubleBoxExtrasAmount.dValue.ToString() + " " + comboBoxExtras.SelectedItem);
            bInvalidateBuffer = true;
        }

        /// <summary>
        /// delete selected item in the listbox
        /// </summary>
        private void buttonDeleteExtras_Click(object sender, System.EventArgs e)
        {
            // Removes the item equal to the current selection. The stale flag is set whether or
            // not anything was removed.
            listBoxExtras.Items.Remove(listBoxExtras.SelectedItem);
            bInvalidateBuffer = true;
        }

        /// <summary>
        /// save connection parameters in XML file
        /// </summary>
        private void buttonSaveConnection_Click(object sender, EventArgs e)
        {
            // name of connection
            string sName = textBoxTypName.Text;
            // check type-size
            double curSize = doubleBoxTypSize.dValue;
            // Receives the Size of each same-named library entry in turn, for an exact comparison
            // with curSize.
            double tmpSize = 0.0;
            // load bibliothek
            XmlDocument doc = new XmlDocument();
            // The duplicate check needs the file to be loadable. This load sits outside the try
            // block further down.
            doc.Load(BibliothekFilePath);

            // Only entries directly under the "Verbindungssysteme" root are checked.
            XmlNode root = doc.SelectSingleNode("Verbindungssysteme");
            if (root != null)
            {
                // The type name serves both as the element name and as the XPath query that
                // selects all entries with that name.
                foreach (XmlNode node in root.SelectNodes(sName))
                {
                    if (node != null)
                    {
                        XmlNode sizeNode = node.SelectSingleNode("Size");
                        if (sizeNode != null)
                        {
                            tmpSize = DefaultValues.ToDouble(sizeNode.InnerText);
                            // An exact double match means this name and size already exist. The
                            // user either cancels the whole save or agrees to overwrite.
                            if (curSize == tmpSize)
                            {
                                string message = mStringMan.msgs.VerbSys_Ueber;
                                message += "\n";
                                string msg2 = mStringMan.FindStringByKey("WantToOverride");
                                string caption = mStringMan.msgs.Visk_Ueber;
                                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                                if (MessageBoxEx.Show(message + msg2, caption, buttons) == DialogResult.No) return;
                                // DeleteConnection reloads the file and saves it itself. The
                                // document loaded here is not used afterwards.
                                DeleteConnection(sName, tmpSize);
                            }
                        }
                    }
                }
            }

            // lese die bestehenden Einträge
            string strRead = "";
            // The existing file text is read with its root tags stripped, leaving a fragment of
            // all current entries. It is written back inside a fresh root below.
            if(File.Exists(BibliothekFilePath))
            {
                StreamReader sr = new StreamReader(BibliothekFilePath);
                strRead = sr.ReadToEnd();
                strRead = strRead.Replace("<Verbindungssysteme>", "");
                strRead = strRead.Replace("</Verbindungssysteme>", "");
                // The reader must be closed before the writer below opens the same path.
                sr.Close();
            }

            // Opening the writer on the path replaces the file's contents. This is why the old
            // entries were read into strRead first. The output is UTF-16.
            XmlTextWriter xmlW = new XmlTextWriter(BibliothekFilePath, Encoding.Unicode);

            try
            {
                int val = -1;
                xmlW.WriteStartElement("Verbindungssysteme");
                // The old entries are inserted raw, without re-parsing or escaping. The new entry
                // therefore comes after all existing ones.
                xmlW.WriteRaw(strRead);
                // The entry's element name is the type name, which is what the lookups select on
                // later.
                xmlW.WriteStartElement(sName);
                // TypicalJoint
                if (mbTypicalJoint) val = 1;
                else val = 0;
                // Booleans are stored as 1 or 0.
                xmlW.WriteElementString("TypicalJoint", val.ToString());
                // TurnSlot
                if (mbTurnSlot) val = 1;
                else val = 0;
                xmlW.WriteElementString("TurnSlot", val.ToString());
                // ToString() on doubles uses the current culture. On systems with a comma decimal
                // separator, 12.5 is written as "12,5".
                xmlW.WriteElementString("Boring_aB1", mdBoring_aB1.ToString());
                xmlW.WriteElementString("Boring_aB2", mdBoring_aB2.ToString());
                xmlW.WriteElementString("Boring_aB3", mdBoring_aB3.ToString());
                xmlW.WriteElementString("Boring_aB4", mdBoring_aB4.ToString());
                xmlW.WriteElementString("Boring_aB5", mdBoring_aB5.ToString());
                xmlW.WriteElementString("Boring_aBl1", mdBoring_aBl1.ToString());
                xmlW.WriteElementString("Boring_aBl2", mdBoring_aBl2.ToString());
                xmlW.WriteElementString("Boring_aBl3", mdBoring_aBl3.ToString());
                xmlW.WriteElementString("Boring_aBl4", mdBoring_aBl4.ToString());
                xmlW.WriteElementString("Boring_aBl5", mdBoring_aBl5.ToString());
                xmlW.WriteElementString("Boring_aBo1", mdBoring_aBo1.ToString());
                xmlW.WriteElementString("Boring_aBo2", mdBoring_aBo2.ToString());
                xmlW.WriteElementString("Boring_aBo3", mdBoring_aBo3.ToString());
                xmlW.WriteElementString("Boring_aBo4", mdBoring_aBo4.ToString());
                xmlW.WriteElementString("Boring_aBo5", mdBoring_aBo5.ToString());
                xmlW.WriteElementString("CrossMeasure_aFq", mdCrossMeasure_aFq.ToString());
                xmlW.WriteElementString("DepthReduction_tA1", mdDepthReduction_tA1.ToString());
                xmlW.WriteElementString("DepthReduction_tA2", mdDepthReduction_tA2.ToString());
                xmlW.WriteElementString("DiameterBoring_dB", mdDiameterBoring_dB.ToString());
                xmlW.WriteElementString("EdgeSpacing_d1", mdEdgeSpacing_d1.ToString());
                xmlW.WriteElementString("EdgeSpacing_d2", mdEdgeSpacing_d2.ToString());
                xmlW.WriteElementString("FlangeHeight_hFp", mdFlangeHeight_hFp.ToString());
                xmlW.WriteElementString("FlangeLength_lFp", mdFlangeLength_lFp.ToString());
                xmlW.WriteElementString("FlangeThickness_dFp", mdFlangeThickness_dFp.ToString());
                xmlW.WriteElementString("HeightReduction_hA2", mdHeightReduction_hA2.ToString());
                xmlW.WriteElementString("JointWidth_aFu", mdJointWidth_aFu.ToString());
                xmlW.WriteElementString("LengthSlot_aSl", mdLengthSlot_aSl.ToString());
                xmlW.WriteElementString("DepthSlot_tS", mdDepthSlot_tS.ToString());
                // Size is taken from the box, which is the same value curSize used for the
                // duplicate check above.
                xmlW.WriteElementString("Size", doubleBoxTypSize.dValue.ToString());
                xmlW.WriteElementString("SpacingMetalCross_aFo", mdSpacingMetalCross_aFo.ToString());
                xmlW.WriteElementString("SpacingMetalLength_aFl", mdSpacingMetalLength_aFl.ToString());
                xmlW.WriteElementString("StickHeight_hSp", mdStickHeight_hSp.ToString());
                xmlW.WriteElementString("StickLength_lSp", mdStickLength_lSp.ToString());
                xmlW.WriteElementString("StickThickness_dSp", mdStickThickness_dSp.ToString());
                xmlW.WriteElementString("TypeSize", mdTypeSize.ToString());
                xmlW.WriteElementString("WidthReduction_bA1", mdWidthReduction_bA1.ToString());
                xmlW.WriteElementString("WidthReduction_bA2", mdWidthReduction_bA2.ToString());
                xmlW.WriteElementString("WidthSlot_bS", mdWidthSlot_bS.ToString());
                // Integer settings follow: column and line counts, and construction mode with 0
                // for single and 1 for double.
                xmlW.WriteElementString("AmountColumns", miAmountColumns.ToString());
                xmlW.WriteElementString("AmountLines", miAmountLines.ToString());
                xmlW.WriteElementString("ConstructionSingleDouble", miConstructionSingleDouble.ToString());

                // Each extras entry becomes its own "ExtrasListBox" element, kept in list order.
                for (int i = 0; i < listBoxExtras.Items.Count; i++)
                {
                    xmlW.WriteElementString("ExtrasListBox", listBoxExtras.Items[i].ToString());
                }

                // The remark text comes last. The writer escapes its content.
                xmlW.WriteElementString("Bemerkung", textBoxBemerkung.Text);

                // The first call closes the connection entry and the second closes the root.
                xmlW.WriteEndElement();
                xmlW.WriteEndElement();
                xmlW.Flush();
                // show result in status-bar
                labelStatus.Text = "Saving successful: " + sName;
            }
            catch (Exception ekt)
            {
                // Write errors are reported through the global error list instead of a message
                // box.
                BeaverDll.Common.Globals.AddError(ekt);
            }
            finally
            {
                // Closing in finally releases the file handle whether or not writing succeeded.
                xmlW.Close();
            }
        }

        /// <summary>
        /// delete a connection type in the XML file
        /// </summary>
        private void buttonDeleteConnection_Click(object sender, EventArgs e)
        {
            // Any exception, including having no name selected, is caught below and reported
            // through AddError.
            try
            {
                string message1 = mStringMan.msgs.VerbSys_Del_MSG;
                string mapName = "";
                // The program name is used in the title only when an MDI parent is set.
                if (mMdiParent != null)
                {
                    mapName = mMdiParent.progName;
                }
                string title = mapName + " - " + mStringMan.genRL.Del_VerbSys;
                MessageBoxButtons buttonsOK = MessageBoxButtons.YesNo;
                // Answering No leaves the file and both combo boxes untouched.
                if (MessageBoxEx.Show(message1, title, buttonsOK) == DialogResult.No) return;
                // Reading the selected name throws when nothing is selected. That exception lands
                // in the catch.
                string curItem = comboBoxSelectedName.SelectedItem.ToString();
                double dCurSize = 0.0;
                // The size is read only when several sizes exist. With a single size, 0.0 is
                // passed, and DeleteConnection removes the lone entry through its "only one of
                // this name" rule.
                if(comboBoxSize.Items.Count > 1)
                    dCurSize = DefaultValues.ToDouble(comboBoxSize.SelectedItem.ToString());
                DeleteConnection(curItem, dCurSize);
                // After the file is updated, the combo boxes are brought in line. The chosen size
                // is dropped, and if none remain the name is dropped too.
                comboBoxSize.Items.Remove(comboBoxSize.SelectedItem);
                if (comboBoxSize.Items.Count == 0)
                {
                    comboBoxSelectedName.Items.Remove(comboBoxSelectedName.SelectedItem);
                    // Selecting the first remaining name lets its sizes be listed again.
                    if (comboBoxSelectedName.Items.Count > 0) 
                        comboBoxSelectedName.SelectedIndex = 0;
                }
                // Sets the size selection to the first entry, which raises SelectedIndexChanged
                // for the size list.
                comboBoxSize.SelectedIndex = 0;
            }
            catch (Exception ekt)
            {
                BeaverDll.Common.Globals.AddError(ekt);
            }
        }

        /// <summary>
        /// Lets the user edit one extras entry in a separate dialog.
        /// </summary>
        private void listBoxExtras_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxExtras.SelectedItem == null)
                return;

            // The dialog is disposed when the block ends, after its result has been read.
            using (ExtrasDlg tmpDlg = new ExtrasDlg(listBoxExtras.SelectedItem.ToString(), mSwapButtons))
            {
                tmpDlg.ShowDialog();
                string strResult = "";
                if (tmpDlg.GetOK())
                {
                    strResult = tmpDlg.GetText();
                    // gewählten Eintrag löschen
                    int index = listBoxExtras.Items.IndexOf(listBoxExtras.SelectedItem);
                    listBoxExtras.Items.Remove(listBoxExtras.SelectedItem);

                    // neuen Eintrag am gleichen Platz einfügen
                    listBoxExtras.Items.Insert(index, strResult);
                }
            }
        }

        /// <summary>
        /// Works in two modes. With a null sender and a size selected, as when called from
        /// comboBoxSize_SelectedIndexChanged, it loads that name and size. Otherwise it refills the
        /// size list from the file and loads with size 0.0. For example, with entries "A" of sizes
        /// 10 and 12, picking A lists 10 and 12 and calls LoadBibliothek("A", 0.0). Picking 12 then
        /// calls LoadBibliothek("A", 12).
        /// </summary>
        private void comboBoxSelectedName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                string curItem = comboBoxSelectedName.SelectedItem.ToString();
                double dCurItem = 0.0;
                // A real sender (a user change of name) always takes the refill branch, even when
                // a size is selected.
                if (comboBoxSize.SelectedItem != null && sender == null)
                {
                    dCurItem = DefaultValues.ToDouble(comboBoxSize.SelectedItem.ToString());
                    // mdSize is updated only in this branch. The refill branch leaves it as it
                    // was.
                    mdSize = dCurItem;
                }
                else
                {
                    // The size list is rebuilt from scratch, so sizes left from the previous name
                    // do not carry over.
                    comboBoxSize.Items.Clear();

                    // find all sizes and fill comboBox
                    XmlDocument doc = new XmlDocument();
                    doc.Load(BibliothekFilePath);
                    XmlNode root = doc.SelectSingleNode("Verbindungssysteme");
                    if (root != null)
                    {
                        foreach (XmlNode node in root.SelectNodes(curItem))
                        {
                            if (node != null)
                            {
                                // get connection size
                                XmlNode sizeNode = node.SelectSingleNode("Size");
                                double sizeValue = 0.0;
                                if (sizeNode != null)
                                {
                                    sizeValue = DefaultValues.ToDouble(sizeNode.InnerText);
                                    // Sizes are added as doubles, in file order. The size and
                                    // delete handlers read them back by converting them to
                                    // strings.
                                    comboBoxSize.Items.Add(sizeValue);
                                }
                            }
                        }
                    }
                }
                // call method for loading Bibliothek
                LoadBibliothek(curItem, dCurItem);
            }
            catch (Exception ekt)
            {
                // Failures, such as a missing selection or an unreadable file, are reported rather
                // than thrown.
                BeaverDll.Common.Globals.AddError(ekt);
            }
        }

        private void comboBoxSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passing a null sender forces the branch that uses the selected size instead of
            // rebuilding the size list.
            comboBoxSelectedName_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// The arguments are not used, so other handlers can call this with nulls. The stale flag
        /// is set only when the text really changed.
        /// </summary>
        private void textBoxTypName_Leave(object sender, EventArgs e)
        {
            if (textBoxTypName.Text != msTypeName)
            {
                msTypeName = textBoxTypName.Text;
                bInvalidateBuffer = true;
            }
        }

        /// <summary>
        /// Removes matching entries from the library file and saves it. For example, with one entry
        /// "A" of size 10, calling with 0.0 removes it because it is the only one. With entries of
        /// sizes 10 and 12, calling with 0.0 removes neither, and calling with 12 removes only the
        /// second.
        /// </summary>
        private void DeleteConnection(string curItem, double dCurSize)
        {
            // load bibliothek
            XmlDocument doc = new XmlDocument();
            double elementSize = 0.0;
            int iCount = 0;
            try
            {
                doc.Load(BibliothekFilePath);
                XmlNode root = doc.SelectSingleNode("Verbindungssysteme");
                if(root != null)
                {
                    XmlNodeList nl = root.SelectNodes(curItem);
                    // The count is taken before any removal, so the "only entry" rule is based on
                    // the original number of same-named entries.
                    iCount = nl.Count;
                    foreach (XmlNode node in nl)
                    {
                        // An entry without a Size child throws here. The catch reports it, and the
                        // file is then not saved.
                        elementSize = DefaultValues.ToDouble(node.SelectSingleNode("Size").InnerText);
                        // Sizes are compared exactly, so a stored 12.0 matches only a dCurSize of
                        // exactly 12.0.
                        if (dCurSize == elementSize || iCount < 2)
                        {
                            // remove connection if the size matches or if it is the only one of this name
                            root.RemoveChild(node);
                            // The status line reports each removal with the requested size, which
                            // is 0.0 when the lone-entry rule applied.
                            labelStatus.Text = "Knoten " + curItem + " " + dCurSize.ToString() + " wurde entfernt!";
                        }
                    }
                }
                // The file is saved even when nothing matched, which rewrites the file unchanged.
                doc.Save(BibliothekFilePath);
            }
            catch (Exception ekt)
            {
                BeaverDll.Common.Globals.AddError(ekt);
            }
        }

        /// <summary>
        /// Returns 1 for true and 0 for false. This matches the int storage of miARF.
        /// </summary>
        private int BoolToInt(bool b)
        {
            int i = 0;
            if (b)
                i = 1;
            return i;
        }
    }
}
