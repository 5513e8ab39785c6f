/*
 * Runs a dialog for editing a project's info block and three contact blocks (builder, planner,
 * structure planner), all stored as attributes on node 0 of an MCppLink tree. The constructor
 * reads the four blocks from the tree into mInfoData and loads the country list from XML. Load
 * then fills the four country combo boxes and fills each tab from its block through the eBlockInfo
 * tag on the tab item. OK writes every control back to node 0, adds new countries or PLZ/Ort pairs
 * to the list, saves it, and re-reads the blocks. Choosing a country feeds PLZ/Ort auto-complete,
 * which relies on a leading space that the Enter, Click and KeyUp handlers type into the box;
 * three tabs also import and export vCard files.
 */
using BeaverDll.Common;
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BeaverDll.Forms {
   public partial class ProjektDataInfoDlg : DevComponents.DotNetBar.Office2007Form {
      /// <summary>
      /// Viskonfile is only used for the file-date labels and the file name box; tree is the source
      /// and target of all project data, through node 0.
      /// </summary>
      public ProjektDataInfoDlg(string Viskonfile, MCppLink.NCTreeStructW tree) {
         InitializeComponent();

         mInfoData = new ProjectInfoData();
         mRaltaliaFile = Viskonfile;
         mTree = tree;

         // A false result returns here. The tab tags, file labels, string manager, country list
         // and default country are then left unset, and Load finds no tagged tabs to fill.
         if (!FillProjektData())
            return;

         SetTabPageTags();
         SetLableText();
         mResMan = new BeaverRes.StringManager();
         // Must run before Load, which turns mLanguageList into the items of the four country
         // combo boxes.
         Deserialize();

         // The country name is everything after the first word of the UI culture's display name
         // once parentheses are dropped. Example: "German (Germany)" becomes "German Germany",
         // giving "Germany". A display name without a space is used whole. The result is used
         // wherever a stored country is empty.
         string strDispName = Thread.CurrentThread.CurrentUICulture.DisplayName.Replace("(", "").Replace(")", "");
         mDefStrLang = strDispName.IndexOf(' ') < 0 ? strDispName : strDispName.Substring(strDispName.IndexOf(' ') + 1);

         foreach (System.Windows.Forms.Control c in Controls) {
            if (c is System.Windows.Forms.TextBox) {
               ((System.Windows.Forms.TextBox)c).MaxLength = 100;
            }
         }
      }

      /// <summary>
      /// Holds the blocks read from the tree in the constructor and again after a save; SetInfoData
      /// overwrites them with the current control texts.
      /// </summary>
      public ProjectInfoData getProjektData { get { return mInfoData; } }
      /// <summary>
      /// Exchanges only the screen positions of OK and Cancel; their DialogResult values and
      /// handlers stay with the same buttons.
      /// </summary>
      public void SwapButtons() {
         System.Drawing.Point pt = buCancel.Location;
         buCancel.Location = buOK.Location;
         buOK.Location = pt;
      }
      public string SetCheckboxText {
         set { checkBox1.Text = value; }
      }
      public bool isChecked {
         get { return checkBox1.Checked; }
         set { checkBox1.Checked = value; }
      }

      /// <summary>
      /// Controls only visibility; this class attaches no click handlers to the two standard
      /// buttons, so whoever shows them handles their clicks.
      /// </summary>
      public void SetVisibleButtons(bool asStandard, bool fromStandard, bool theCheckBox) {
         buStandardSave.Visible = asStandard;
         buFromStandard.Visible = fromStandard;
         checkBox1.Visible = theCheckBox;
      }
      /// <summary>
      /// Hides the check box; otherwise the same as the three-argument overload.
      /// </summary>
      public void SetVisibleButtons(bool asStandard, bool fromStandard) {
         SetVisibleButtons(asStandard, fromStandard, false); 
      }
      /// <summary>
      /// Copies control texts into the four DataBlocks of mInfoData, field by field. Nothing is
      /// written to the tree, which is SaveProjektDataInfo's job. A null block (FillProjektData can
      /// leave one null) throws; the exception is logged and false is returned, and fields copied
      /// before that point keep their new values.
      /// </summary>
      public bool SetInfoData() {
         try {
            mInfoData.mProjInfo.msName = tBoxProjName.Text;
            mInfoData.mProjInfo.msStrasse = tbProStrasse.Text;
            mInfoData.mProjInfo.msHNr = tbProHNr.Text;
            mInfoData.mProjInfo.msPLZ = tbProPLZ.Text;
            mInfoData.mProjInfo.msOrt = tbProOrt.Text;
            // The country comes from the text box, not the combo box. A country typed into the
            // combo box without selecting an item reaches the text box only in
            // SaveProjektDataInfo.
            mInfoData.mProjInfo.msLand = tbProLand.Text;
            mInfoData.mProjInfo.msTelefonNr = tbProTel.Text;
            mInfoData.mProjInfo.msFaxNr = tbProFax.Text;
            mInfoData.mProjInfo.msMail = tbProMail.Text;
            mInfoData.mProjInfo.msZusatz = tbProZusatz.Text;
            
            mInfoData.mProjInfo.msRemark = tbRemarksProj.Text;
            // The project block has no last-name or title fields; the three person blocks take
            // first name, last name and title from separate controls.
            mInfoData.mBuilderInfo.msName = tbBauVName.Text;
            mInfoData.mBuilderInfo.msNName = tbBauNName.Text;
            // Combo box Text holds a selected item or free text, so any title the user typed is
            // kept as is.
            mInfoData.mBuilderInfo.msTitle = cboTitleBuilder.Text;
            mInfoData.mBuilderInfo.msStrasse = tbBauStrasse.Text;
            mInfoData.mBuilderInfo.msHNr = tbBauHNr.Text;
            mInfoData.mBuilderInfo.msPLZ = tbBauPLZ.Text;
            mInfoData.mBuilderInfo.msOrt = tbBauOrt.Text;
            mInfoData.mBuilderInfo.msTelefonNr = tbBauTel.Text;
            mInfoData.mBuilderInfo.msFaxNr = tbBauFax.Text;
            mInfoData.mBuilderInfo.msMail = tbBauMail.Text;
            mInfoData.mBuilderInfo.msLand = tbBauLand.Text;
            mInfoData.mBuilderInfo.msZusatz = tbBauZusatz.Text;
            mInfoData.mBuilderInfo.msRemark = tbRemarksBuilder.Text;
            
            mInfoData.mPlanerInfo.msName = tbPlanVName.Text;
            mInfoData.mPlanerInfo.msNName = tbPlanNName.Text;
            mInfoData.mPlanerInfo.msTitle = cboTitlePlaner.Text;
            mInfoData.mPlanerInfo.msStrasse = tbPlanStrasse.Text;
            mInfoData.mPlanerInfo.msHNr = tbPlanHNr.Text;
            mInfoData.mPlanerInfo.msPLZ = tbPlanPLZ.Text;
            mInfoData.mPlanerInfo.msOrt = tbPlanOrt.Text;
            mInfoData.mPlanerInfo.msTelefonNr = tbPlanTel.Text;
            mInfoData.mPlanerInfo.msFaxNr = tbPlanFax.Text;
            mInfoData.mPlanerInfo.msMail = tbPlanMail.Text;
            mInfoData.mPlanerInfo.msLand = tbPlanLand.Text;
            mInfoData.mPlanerInfo.msZusatz = tbPlanZusatz.Text;
            mInfoData.mPlanerInfo.msRemark = tbRemarksPlaner.Text;
          
            mInfoData.mStructurePlanerInfo.msName = tbTragVName.Text;
            mInfoData.mStructurePlanerInfo.msNName = tbTragNName.Text;
            mInfoData.mStructurePlanerInfo.msTitle = cboTitleConstructr.Text;
            mInfoData.mStructurePlanerInfo.msStrasse = tbTragStrasse.Text;
            mInfoData.mStructurePlanerInfo.msHNr = tbTragHNr.Text;
            mInfoData.mStructurePlanerInfo.msPLZ = tbTragPLZ.Text;
            mInfoData.mStructurePlanerInfo.msOrt = tbTragOrt.Text;
            mInfoData.mStructurePlanerInfo.msTelefonNr = tbTragTel.Text;
            mInfoData.mStructurePlanerInfo.msFaxNr = tbTragFax.Text;
            mInfoData.mStructurePlanerInfo.msMail = tbTragMail.Text;
            mInfoData.mStructurePlanerInfo.msLand = tbTragLand.Text;
            mInfoData.mStructurePlanerInfo.msZusatz = tbTragZusatz.Text;
            mInfoData.mStructurePlanerInfo.msRemark = tbRemarksConstructor.Text;

            return true;
         } catch (Exception e) {
            Globals.AddError(e);
            return false;
         }
      }

      /// <summary>
      /// Does the reverse of SetInfoData for all four blocks. An empty stored country is replaced
      /// by mDefStrLang, the culture-based default computed in the constructor, in both the text
      /// box and the combo box.
      /// </summary>
      public bool WriteInfoDataInControls() {
         try {
            tBoxProjName.Text = mInfoData.mProjInfo.msName;
            tbProZusatz.Text = mInfoData.mProjInfo.msZusatz;
            tbProStrasse.Text = mInfoData.mProjInfo.msStrasse;
            tbProHNr.Text = mInfoData.mProjInfo.msHNr;
            tbProOrt.Text = mInfoData.mProjInfo.msOrt;
            tbProTel.Text = mInfoData.mProjInfo.msTelefonNr;
            tbProFax.Text = mInfoData.mProjInfo.msFaxNr;
            tbProMail.Text = mInfoData.mProjInfo.msMail;
            if (mInfoData.mProjInfo.msLand != "") {
               tbProLand.Text = mInfoData.mProjInfo.msLand;
               // FindString matches the start of an item text, ignoring case, and returns -1 when
               // nothing matches; -1 clears the selection. A changed index raises the country
               // handler, which, once Load has run, copies the item text into the text box and
               // rebuilds the PLZ/Ort suggestions.
               cbProLand.SelectedIndex = cbProLand.FindString(mInfoData.mProjInfo.msLand);
            } else {
               tbProLand.Text = mDefStrLang;
               cbProLand.SelectedIndex = cbProLand.FindString(mDefStrLang);
            }
            tbProZusatz.Text = mInfoData.mProjInfo.msZusatz;
            tbRemarksProj.Text = mInfoData.mProjInfo.msRemark;
            tbProPLZ.Text = mInfoData.mProjInfo.msPLZ;

            tbBauVName.Text = mInfoData.mBuilderInfo.msName;
            tbBauNName.Text = mInfoData.mBuilderInfo.msNName;
            cboTitleBuilder.Text = mInfoData.mBuilderInfo.msTitle;
            tbBauStrasse.Text = mInfoData.mBuilderInfo.msStrasse;
            tbBauHNr.Text = mInfoData.mBuilderInfo.msHNr;
            tbBauPLZ.Text = mInfoData.mBuilderInfo.msPLZ;
            tbBauOrt.Text = mInfoData.mBuilderInfo.msOrt;
            tbBauTel.Text = mInfoData.mBuilderInfo.msTelefonNr;
            tbBauFax.Text = mInfoData.mBuilderInfo.msFaxNr;
            tbBauMail.Text = mInfoData.mBuilderInfo.msMail;
            if (mInfoData.mBuilderInfo.msLand != "") {
               tbBauLand.Text = mInfoData.mBuilderInfo.msLand;
               cbBauLand.SelectedIndex = cbBauLand.FindString(mInfoData.mBuilderInfo.msLand);
            } else {
               tbBauLand.Text = mDefStrLang;
               cbBauLand.SelectedIndex = cbBauLand.FindString(mDefStrLang);
            }
            tbBauZusatz.Text = mInfoData.mBuilderInfo.msZusatz;
            tbRemarksBuilder.Text = mInfoData.mBuilderInfo.msRemark;

            tbPlanVName.Text = mInfoData.mPlanerInfo.msName;
            tbPlanNName.Text = mInfoData.mPlanerInfo.msNName;
            cboTitlePlaner.Text = mInfoData.mPlanerInfo.msTitle;
            tbPlanStrasse.Text = mInfoData.mPlanerInfo.msStrasse;
            tbPlanHNr.Text = mInfoData.mPlanerInfo.msHNr;
            tbPlanPLZ.Text = mInfoData.mPlanerInfo.msPLZ;
            tbPlanOrt.Text = mInfoData.mPlanerInfo.msOrt;
            tbPlanTel.Text = mInfoData.mPlanerInfo.msTelefonNr;
            tbPlanFax.Text = mInfoData.mPlanerInfo.msFaxNr;
            tbPlanMail.Text = mInfoData.mPlanerInfo.msMail;
            if (mInfoData.mPlanerInfo.msLand != "") {
               tbPlanLand.Text = mInfoData.mPlanerInfo.msLand;
               cbPlanLand.SelectedIndex = cbPlanLand.FindString(mInfoData.mPlanerInfo.msLand);
            } else {
               tbPlanLand.Text = mDefStrLang;
               cbPlanLand.SelectedIndex = cbPlanLand.FindString(mDefStrLang);
            }
            tbPlanZusatz.Text = mInfoData.mPlanerInfo.msZusatz;
            tbRemarksPlaner.Text = mInfoData.mPlanerInfo.msRemark;

            tbTragVName.Text = mInfoData.mStructurePlanerInfo.msName;
            tbTragNName.Text = mInfoData.mStructurePlanerInfo.msNName;
            cboTitleConstructr.Text = mInfoData.mStructurePlanerInfo.msTitle;
            tbTragStrasse.Text = mInfoData.mStructurePlanerInfo.msStrasse;
            tbTragHNr.Text = mInfoData.mStructurePlanerInfo.msHNr;
            tbTragPLZ.Text = mInfoData.mStructurePlanerInfo.msPLZ;
            tbTragOrt.Text = mInfoData.mStructurePlanerInfo.msOrt;
            tbTragTel.Text = mInfoData.mStructurePlanerInfo.msTelefonNr;
            tbTragFax.Text = mInfoData.mStructurePlanerInfo.msFaxNr;
            tbTragMail.Text = mInfoData.mStructurePlanerInfo.msMail;
            if (mInfoData.mStructurePlanerInfo.msLand != "") {
               tbTragLand.Text = mInfoData.mStructurePlanerInfo.msLand;
               cbTragLand.SelectedIndex = cbTragLand.FindString(mInfoData.mStructurePlanerInfo.msLand);
            } else {
               tbTragLand.Text = mDefStrLang;
               cbTragLand.SelectedIndex = cbTragLand.FindString(mDefStrLang);
            }
            tbTragZusatz.Text = mInfoData.mStructurePlanerInfo.msZusatz;
            tbRemarksConstructor.Text = mInfoData.mStructurePlanerInfo.msRemark;

            return true;
         } catch (Exception e) {
            Globals.AddError(e);
            return false;
         }
      }

      /// <summary>
      /// The tags let FillTabPageBoxes(page) map a tab to its DataBlock without knowing the tab's
      /// identity; an untagged tab is skipped there.
      /// </summary>
      private void SetTabPageTags() {
         try {
            this.tabProject.Tag = eBlockInfo.proj;
            this.tabBuilder.Tag = eBlockInfo.builder;
            this.tabPlaner.Tag = eBlockInfo.planer;
            this.tabConstructPlaner.Tag = eBlockInfo.strctPlaner;
         } catch (Exception e) {
            Globals.AddError(e);
         }
      }

      /// <summary>
      /// Does nothing when no file path was passed or the file no longer exists, so the date and
      /// name controls keep their designer state in those cases.
      /// </summary>
      private void SetLableText() {
         try {
            if (mRaltaliaFile == null)
               return;
            if (!System.IO.File.Exists(mRaltaliaFile))
               return;
            // Creation and last-write times come from the file system and are shown as short dates
            // in the current culture; only the file name without its folder goes into the
            // read-only box.
            lblproMade.Text = System.IO.File.GetCreationTime(mRaltaliaFile).ToShortDateString();
            labelProChanged.Text = System.IO.File.GetLastWriteTime(mRaltaliaFile).ToShortDateString();
            txtBoxFileName.Text = System.IO.Path.GetFileName(mRaltaliaFile);
            SetLablesVisible();
         } catch (Exception e) {
            Globals.AddError(e);
         }
      }

      private void SetLablesVisible() {
         try {
            // Chained assignment: all six controls become visible together. This is reached only
            // after SetLableText has filled them.
            labelFileName.Visible = txtBoxFileName.Visible = labelProChanged.Visible = labelProLastset.Visible = labelProDate.Visible = lblproMade.Visible = true;
         } catch (Exception e) {
            Globals.AddError(e);
         }
      }

      /// <summary>
      /// Resolves the tab's tag to one of the four blocks and delegates. A tag outside the four
      /// cases leaves block null, and the first field access in the overload then throws; that is
      /// logged and false is returned.
      /// </summary>
      private bool FillTabPageBoxes(DevComponents.DotNetBar.TabItem page) {
         try {
            if (page.Tag == null)
               return false;
            DataBlock block = null;
            switch ((eBlockInfo)page.Tag) {
            case eBlockInfo.proj: block = mInfoData.mProjInfo; break;
            case eBlockInfo.builder: block = mInfoData.mBuilderInfo; break;
            case eBlockInfo.planer: block = mInfoData.mPlanerInfo; break;
            case eBlockInfo.strctPlaner: block = mInfoData.mStructurePlanerInfo; break;
            }
            return FillTabPageBoxes(page, block);
         } catch (Exception e) {
            Globals.AddError(e);
            return false;
         }
      }

      /// <summary>
      /// Walks the panel's direct children and one level into each GroupPanel, matching controls by
      /// Tag. Deeper nesting is not visited, so a control moved into a nested container stops being
      /// filled.
      /// </summary>
      private bool FillTabPageBoxes(DevComponents.DotNetBar.TabItem page, DataBlock info) {
         try {
            if (page.AttachedControl == null)
               return false;
            foreach (System.Windows.Forms.Control c in page.AttachedControl.Controls) {
               if (c is System.Windows.Forms.TextBox) {
                  System.Windows.Forms.TextBox tBox = (System.Windows.Forms.TextBox)c;
                  // A null Tag skips the box. txtBoxFileName has an empty Tag rather than null, so
                  // it reaches WriteTextBoxText, matches no case and keeps the file name.
                  if (tBox.Tag == null)
                     continue;
                  WriteTextBoxText(tBox, info);
               }
               if (c is System.Windows.Forms.ComboBox) {
                  System.Windows.Forms.ComboBox cBox = (System.Windows.Forms.ComboBox)c;
                  if (cBox.Tag == null)
                     continue;
                  // Only the title combo boxes carry this tag at panel level; the country combo
                  // boxes sit inside the group panels and are handled below.
                  if (cBox.Tag.ToString() == "title") {
                     cBox.Text = info.msTitle;
                  }
               }
               if (c is DevComponents.DotNetBar.Controls.GroupPanel) {
                  foreach (System.Windows.Forms.Control c2 in c.Controls) {
                     if (c2 is System.Windows.Forms.TextBox) {
                        System.Windows.Forms.TextBox tBox = (System.Windows.Forms.TextBox)c2;
                        if (tBox.Tag == null)
                           continue;
                        WriteTextBoxText(tBox, info);
                     }
                     if (c2 is DevComponents.DotNetBar.Controls.ComboBoxEx) {
                        DevComponents.DotNetBar.Controls.ComboBoxEx cbx = (DevComponents.DotNetBar.Controls.ComboBoxEx)c2;
                        if (cbx.Tag != null) {
                           // The country text boxes also have Tag "Land", but WriteTextBoxText has
                           // no such case, so they get their text when this selection raises the
                           // country handler. The index is looked up in cbProLand and applied to
                           // cbx. That works because Load gives all four combo boxes the same
                           // items and all four are sorted, so each name has the same index in
                           // each of them.
                           if (cbx.Tag.ToString() == "Land") {
                              if (info.msLand != "") {
                                 cbx.SelectedIndex = cbProLand.FindString(info.msLand);
                              } else {
                                 cbx.SelectedIndex = cbProLand.FindString(mDefStrLang);
                              }
                           }
                        }
                     }
                  }
               }
            }
            return true;
         } catch (Exception e) {
            Globals.AddError(e);
            return false;
         }
      }

      /// <summary>
      /// Maps a Tag to a DataBlock field. A Tag that matches no case, such as "Land" or an empty
      /// string, leaves the text unchanged and still returns true.
      /// </summary>
      private bool WriteTextBoxText(System.Windows.Forms.TextBox tBox, DataBlock info) {
         try {
            switch (tBox.Tag.ToString()) {
            case "Strasse": tBox.Text = info.msStrasse; break;
            case "HNr": tBox.Text = info.msHNr; break;
            case "PLZ": tBox.Text = info.msPLZ; break;
            case "Ort": tBox.Text = info.msOrt; break;
            case "Zusatz": tBox.Text = info.msZusatz; break;
            case "nname": tBox.Text = info.msNName; break;
            case "name": tBox.Text = info.msName; break;
            case "remark": tBox.Text = info.msRemark; break;
            case "titel": tBox.Text = info.msTitle; break;
            case "Mail": tBox.Text = info.msMail; break;
            case "Fax": tBox.Text = info.msFaxNr; break;
            case "Telefon": tBox.Text = info.msTelefonNr; break;
            }
            return true;
         } catch (Exception e) {
            Globals.AddError(e);
            return false;
         }
      }

      /// <summary>
      /// Replaces all four blocks with fresh reads from the tree. Each block may come back null on
      /// its own without making this return false; false comes only from a missing data object or
      /// tree, or an exception.
      /// </summary>
      private bool FillProjektData() {
         try {
            if (mInfoData == null || mTree == null)
               return false;
            mInfoData.mProjInfo = InfoBlockObject(eBlockInfo.proj);
            mInfoData.mBuilderInfo = InfoBlockObject(eBlockInfo.builder);
            mInfoData.mPlanerInfo = InfoBlockObject(eBlockInfo.planer);
            mInfoData.mStructurePlanerInfo = InfoBlockObject(eBlockInfo.strctPlaner);
            return true;
         } catch (Exception e) {
            Globals.AddError(e);
            return false;
         }
      }

      /// <summary>
      /// Chooses the list of tree attribute names for the block kind. A kind outside the four cases
      /// leaves the list null, and null is returned.
      /// </summary>
      private DataBlock InfoBlockObject(eBlockInfo blInf) {
         try {
            if (blInf == eBlockInfo.error)
               return null;
            stringCollection attStrings = null;
            switch (blInf) {
            case eBlockInfo.proj: attStrings = ProjectInfoData.ProjInfos(); break;
            case eBlockInfo.builder: attStrings = ProjectInfoData.BuildesInfo(); break;
            case eBlockInfo.planer: attStrings = ProjectInfoData.PlanerInfos(); break;
            case eBlockInfo.strctPlaner: attStrings = ProjectInfoData.StructPlanerInfo(); break;
            }
            if (attStrings == null)
               return null;
            return ReadProjectDataInfoFromTree(attStrings, blInf);
         } catch (Exception e) {
            Globals.AddError(e);
            return null;
         }
      }

      /// <summary>
      /// Turns attribute names into a DataBlock whose thirteen constructor arguments are filled by
      /// position, with "" where a name list has no entry for that position.
      /// </summary>
      private DataBlock ReadProjectDataInfoFromTree(stringCollection attStrings, eBlockInfo blInf) {

         try {
            if (attStrings == null)
               return null;
            stringCollection attValues = new stringCollection();

            // Each value is read from node 0 in list order; a missing attribute gives "", so the
            // count of values always equals the count of names.
            foreach (string name in attStrings) {
               attValues.Add(GetAttString(0, name));
            }

            // The project name list may have 8, 9 or 12 entries. With 9, values 0–5 go to
            // arguments 0 and 2–6, and values 6–8 go to arguments 10–12. With 8, arguments 1, 2
            // and 10–12 are empty. With 12, only argument 1 is empty. Any other count gives a
            // default DataBlock.
            if (blInf == eBlockInfo.proj) {
               if (attValues.Count == 8)
                  return new DataBlock(attValues[0].ToString(), "", "", attValues[1].ToString(), attValues[2].ToString(), attValues[3].ToString(), attValues[4].ToString()
                  , attValues[5].ToString(), attValues[6].ToString(), attValues[7].ToString(), "", "", "");
               else if (attValues.Count == 9)
                  return new DataBlock(attValues[0].ToString(), "", attValues[1].ToString(), attValues[2].ToString(), attValues[3].ToString(), attValues[4].ToString(), attValues[5].ToString()
                  , "", "", "", attValues[6].ToString(), attValues[7].ToString(), attValues[8].ToString());
               else if (attValues.Count == 12)
                  return new DataBlock(attValues[0].ToString(), "", attValues[1].ToString(), attValues[2].ToString(), attValues[3].ToString(), attValues[4].ToString(), attValues[5].ToString()
                  , attValues[6].ToString(), attValues[7].ToString(), attValues[8].ToString(), attValues[9].ToString(), attValues[10].ToString(), attValues[11].ToString());
               else
                  return new DataBlock();
            }
            // The person blocks need exactly 13 values, mapped one to one; any other count gives
            // null, which the callers log as an exception once a field of that block is used.
            if (blInf == eBlockInfo.builder || blInf == eBlockInfo.planer || blInf == eBlockInfo.strctPlaner) {
               if (attValues.Count != 13)
                  return null;
               return new DataBlock(attValues[0].ToString(), attValues[1].ToString(), attValues[2].ToString(), attValues[3].ToString(), attValues[4].ToString(),
                  attValues[5].ToString(), attValues[6].ToString(), attValues[7].ToString(), attValues[8].ToString(), attValues[9].ToString(),
                  attValues[10].ToString(), attValues[11].ToString(), attValues[12].ToString());
            }
            return null;
         } catch (Exception e) {
            Globals.AddError(e);
            return null;
         }
      }

      /// <summary>
      /// Makes the node current on every call, so attribute reads do not depend on earlier tree
      /// calls. An unknown node, a missing attribute or any exception yields "".
      /// </summary>
      private string GetAttString(int NodeID, string attName) {
         try {
            if (mTree == null || !mTree.NODE_SetAsCurrent(NodeID))
               return "";
            MCppLink.AttributeW pAtt = mTree.NODE_AttribGet(attName);
            if (pAtt != null)
               return pAtt.cVal;
            return "";
         } catch (Exception e) {
            Globals.AddError(e);
            return "";
         }
      }

      /// <summary>
      /// Called only from buOK_Click. It grows the country/PLZ/Ort list from the entered addresses,
      /// writes every field as an attribute of node 0, and re-reads the blocks.
      /// </summary>
      private bool SaveProjektDataInfo() {
         try {
            // Every later SetAtt writes to the current node, so this call must precede them; if
            // node 0 cannot be made current, nothing is saved.
            if (!mTree.NODE_SetAsCurrent(0))
               return false;
            bool blNewLanguage = false;

            // Index -1 means the country was typed rather than picked. The typed text becomes the
            // stored country. It is added as a new Language only when no language has exactly that
            // name and both PLZ and Ort are filled.
            if (cbProLand.SelectedIndex == -1) {
               tbProLand.Text = cbProLand.Text;
               if (!findLang(tbProLand.Text) && tbProPLZ.Text != "" && tbProOrt.Text != "") {
                  blNewLanguage = true;
                  // The new language starts with a single "PLZ;Ort" entry, the same semicolon
                  // format that loadPLZOrt and the lookups split on.
                  mLanguageList.Add(new Language(tbProLand.Text, new List<string>(new string[] { tbProPLZ.Text + ";" + tbProOrt.Text })));
               }
            }

            if (cbBauLand.SelectedIndex == -1) {
               tbBauLand.Text = cbBauLand.Text;

               if (!findLang(tbBauLand.Text) && tbBauPLZ.Text != "" && tbBauOrt.Text != "") {
                  blNewLanguage = true;
                  mLanguageList.Add(new Language(tbBauLand.Text, new List<string>(new string[] { tbBauPLZ.Text + ";" + tbBauOrt.Text })));
               }
            }

            if (cbPlanLand.SelectedIndex == -1) {
               tbPlanLand.Text = cbPlanLand.Text;
               if (!findLang(tbPlanLand.Text) && tbPlanPLZ.Text != "" && tbPlanOrt.Text != "") {
                  blNewLanguage = true;
                  mLanguageList.Add(new Language(tbPlanLand.Text, new List<string>(new string[] { tbPlanPLZ.Text + ";" + tbPlanOrt.Text })));
               }
            }

            if (cbTragLand.SelectedIndex == -1) {
               tbTragLand.Text = cbTragLand.Text;
               if (!findLang(tbTragLand.Text) && tbTragPLZ.Text != "" && tbTragOrt.Text != "") {
                  blNewLanguage = true;
                  mLanguageList.Add(new Language(tbTragLand.Text, new List<string>(new string[] { tbTragPLZ.Text + ";" + tbTragOrt.Text })));
               }
            }

            //Prüfung auf neuen Ort / PLZ in bestehenden Sprachen
            foreach (Language l in mLanguageList) {

               // Applies only to a picked country (index ≥ 0) whose language has exactly the
               // entered name. A language created in the step above does not pass, because its
               // combo index is -1, so its pair is not added twice. The pair is added when findPLZ
               // or findOrt reports a miss.
               if (cbProLand.SelectedIndex >= 0 && l.Name == tbProLand.Text && tbProPLZ.Text.Length > 0 && tbProOrt.Text.Length > 0) {
                  if (!l.findPLZ(tbProPLZ.Text) || !l.findOrt(tbProOrt.Text)) {
                     l.ListPLZOrt.Add(tbProPLZ.Text + ";" + tbProOrt.Text);
                     blNewLanguage = true;
                  }
               }

               if (cbBauLand.SelectedIndex >= 0 && l.Name == tbBauLand.Text && tbBauPLZ.Text.Length > 0 && tbBauOrt.Text.Length > 0) {
                  if (!l.findPLZ(tbBauPLZ.Text) || !l.findOrt(tbBauOrt.Text)) {
                     l.ListPLZOrt.Add(tbBauPLZ.Text + ";" + tbBauOrt.Text);
                     blNewLanguage = true;
                  }
               }

               if (cbPlanLand.SelectedIndex >= 0 && l.Name == tbPlanLand.Text && tbPlanPLZ.Text.Length > 0 && tbPlanOrt.Text.Length > 0) {
                  if (!l.findPLZ(tbPlanPLZ.Text) || !l.findOrt(tbPlanOrt.Text)) {
                     l.ListPLZOrt.Add(tbPlanPLZ.Text + ";" + tbPlanOrt.Text);
                     blNewLanguage = true;
                  }
               }

               if (cbTragLand.SelectedIndex >= 0 && l.Name == tbTragLand.Text && tbTragPLZ.Text.Length > 0 && tbTragOrt.Text.Length > 0) {
                  if (!l.findPLZ(tbTragPLZ.Text) || !l.findOrt(tbTragOrt.Text)) {
                     l.ListPLZOrt.Add(tbTragPLZ.Text + ";" + tbTragOrt.Text);
                     blNewLanguage = true;
                  }
               }
            }

            // All SetAtt calls rely on node 0 being current since the start of this method; no
            // tree navigation happens in between.
            SetAtt(ProjectInfoData.mprojectname, tBoxProjName.Text);
            SetAtt(ProjectInfoData.mprojectzusatz, tbProZusatz.Text);
            SetAtt(ProjectInfoData.mprojectstrasse, tbProStrasse.Text);
            SetAtt(ProjectInfoData.mprojecthnr, tbProHNr.Text);
            SetAtt(ProjectInfoData.mprojectplz, tbProPLZ.Text);
            SetAtt(ProjectInfoData.mprojectort, tbProOrt.Text);
            SetAtt(ProjectInfoData.mprojecttel, tbProTel.Text);
            SetAtt(ProjectInfoData.mprojectfax, tbProFax.Text);
            SetAtt(ProjectInfoData.mprojectmail, tbProMail.Text);
            SetAtt(ProjectInfoData.mprojectland, tbProLand.Text);
            
            SetAtt(ProjectInfoData.mprojectremark, tbRemarksProj.Text);

            SetAtt(ProjectInfoData.mbldname, tbBauVName.Text);
            SetAtt(ProjectInfoData.mbldnname, tbBauNName.Text);
            // The title combo text is stored under the attribute named with "adresses"; the same
            // holds for the planner and structure planner blocks below.
            SetAtt(ProjectInfoData.mbldadresses, cboTitleBuilder.Text);
            SetAtt(ProjectInfoData.mbldstrasse, tbBauStrasse.Text);
            SetAtt(ProjectInfoData.mbldhnr, tbBauHNr.Text);
            SetAtt(ProjectInfoData.mbldplz, tbBauPLZ.Text);
            SetAtt(ProjectInfoData.mbldort, tbBauOrt.Text);
            SetAtt(ProjectInfoData.mbldtel, tbBauTel.Text);
            SetAtt(ProjectInfoData.mbldfax, tbBauFax.Text);
            SetAtt(ProjectInfoData.mbldmail, tbBauMail.Text);
            SetAtt(ProjectInfoData.mbldland, tbBauLand.Text);
            SetAtt(ProjectInfoData.mbldzusatz, tbBauZusatz.Text);
            SetAtt(ProjectInfoData.mbldremark, tbRemarksBuilder.Text);
            
            SetAtt(ProjectInfoData.mfltname, tbPlanVName.Text);
            SetAtt(ProjectInfoData.mfltnname, tbPlanNName.Text);
            SetAtt(ProjectInfoData.mfltadresses, cboTitlePlaner.Text);
            SetAtt(ProjectInfoData.mfltstrasse, tbPlanStrasse.Text);
            SetAtt(ProjectInfoData.mflthnr, tbPlanHNr.Text);
            SetAtt(ProjectInfoData.mfltplz, tbPlanPLZ.Text);
            SetAtt(ProjectInfoData.mfltort, tbPlanOrt.Text);
            SetAtt(ProjectInfoData.mflttel, tbPlanTel.Text);
            SetAtt(ProjectInfoData.mfltfax, tbPlanFax.Text);
            SetAtt(ProjectInfoData.mfltmail, tbPlanMail.Text);
            SetAtt(ProjectInfoData.mfltland, tbPlanLand.Text);
            SetAtt(ProjectInfoData.mfltzusatz, tbPlanZusatz.Text);
            SetAtt(ProjectInfoData.mfltremark, tbRemarksPlaner.Text);
            
            SetAtt(ProjectInfoData.mstructname, tbTragVName.Text);
            SetAtt(ProjectInfoData.mstructnname, tbTragNName.Text);
            SetAtt(ProjectInfoData.mstructadresses, cboTitleConstructr.Text);
            SetAtt(ProjectInfoData.mstructstrasse, tbTragStrasse.Text);
            SetAtt(ProjectInfoData.mstructhnr, tbTragHNr.Text);
            SetAtt(ProjectInfoData.mstructplz, tbTragPLZ.Text);
            SetAtt(ProjectInfoData.mstructort, tbTragOrt.Text);
            SetAtt(ProjectInfoData.mstructtel, tbTragTel.Text);
            SetAtt(ProjectInfoData.mstructfax, tbTragFax.Text);
            SetAtt(ProjectInfoData.mstructmail, tbTragMail.Text);
            SetAtt(ProjectInfoData.mstructland, tbTragLand.Text);
            SetAtt(ProjectInfoData.mstructzusatz, tbTragZusatz.Text);
            SetAtt(ProjectInfoData.mstructremark, tbRemarksConstructor.Text);
           
            // The country file is rewritten only when a language or a PLZ/Ort pair was added
            // during this save.
            if (blNewLanguage)
               Serialize();


            FillProjektData();//geändere Projekt Daten einlesen und bereitstellen
            return true;
         } catch (Exception e) {
            Globals.AddError(e);
            return false;
         }
      }

      /// <summary>
      /// Writes to whatever node is current in mTree; callers must make node 0 current first.
      /// </summary>
      private bool SetAtt(string attName, string Text) {
         return mTree.NODE_AttribSet(attName, Text, false);
      }

      /// <summary>
      /// Runs after the constructor, so mLanguageList already holds the deserialized countries when
      /// the combo boxes are filled.
      /// </summary>
      private void ProjektDataInfoDlg_Load(object sender, EventArgs e) {
         try {

            foreach (Language l in mLanguageList) {
               // Each item carries its Language in Tag; the SelectedIndexChanged handlers read it
               // back from there to set the current language for the PLZ/Ort lookups.
               DevComponents.DotNetBar.ComboBoxItem cboi = new DevComponents.DotNetBar.ComboBoxItem("cbi" + l.Name, l.Name);
               cboi.Tag = l;
               cbProLand.Items.Add(cboi);
               // The other three combo boxes get clones of the item, so each list holds its own
               // item objects in the same order.
               cbBauLand.Items.Add(cboi.Clone());
               cbPlanLand.Items.Add(cboi.Clone());
               cbTragLand.Items.Add(cboi.Clone());
            }

            // Cleared before the tabs are filled so that selecting each stored country runs the
            // country handlers, which fill the country text boxes and PLZ/Ort suggestions. While
            // the flag is true, those handlers return at once.
            mIsLoad = false;
            foreach (DevComponents.DotNetBar.TabItem page in tabCont.Tabs) {
               FillTabPageBoxes(page);
            }
         } catch (Exception ex) {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// buOK has DialogResult OK, so the dialog reports OK even when the save returns false.
      /// </summary>
      private void buOK_Click(object sender, EventArgs e) {
         SaveProjektDataInfo();
         Close();
      }
      private void buCancel_Click(object sender, EventArgs e) {
         
         Close();
      }

      /// <summary>
      /// Writes a vCard 3.0 file for the person of the clicked tab into a folder the user picks.
      /// The builder and planner files use a code page chosen from the UI culture; the structure
      /// planner file uses Encoding.Default.
      /// </summary>
      private void btnExport_Click(object sender, EventArgs e) {

         int temp = Thread.CurrentThread.CurrentUICulture.LCID;
         // The listed LCIDs map to 0, 936, 1250 or 1251, and every other culture maps to 1252;
         // Encoding.GetEncoding(0) returns the system's default ANSI encoding.
         switch (temp) {
            //Korrekte Kodierung der SpracheID herausfinden 
            case 1029://Tschechien
            case 5:
            case 14:
            case 1038://Ungarn
            case 21:
            case 24:
            case 25:
            case 26:
            case 27:
            case 36:
            case 1048://Rumänien
            case 1050://Kroatien
            case 1051://Slowakei
            case 1060://Slowenien
               temp = 0; break;
            case 31748://chinesisch Taiwan
               temp = 936;//traditionell Taiwan,CP950 if supported
               break;

            case 1045://poln. Norm
               temp = 1250;
               break;
            case 1049://russisch
               temp = 1251;
               break;
            default:
               temp = 1252;
               break;
         }
         #region Builder befehle
         if (sender == btnExportBuilder) {
            // Date strips the time of day, so the REV line below always has 0 for hour, minute and
            // second.
            DateTime now = DateTime.Now.Date;
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.Description = mResMan.GetString("ChooseDirectory");
            dlg.SelectedPath = "C:\\";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
               String fileName = tbBauVName.Text + " " + tbBauNName.Text;

               if (!string.IsNullOrEmpty(fileName))
                  fileName.Replace('\\', ' ');

               fileName = Regex.Replace(fileName, @"[\\/:*?""<>|].", string.Empty);

               // The file name is "first last" with surrounding spaces trimmed, placed directly in
               // the chosen folder.
               string pfadname = dlg.SelectedPath + "\\" + fileName.Trim() + ".vcf";

               // Tries suffixes _1 to _100 until a name is free. If all hundred exist, the loop
               // ends on _100, and that file is overwritten because the writer opens with append
               // false.
               if (System.IO.File.Exists(pfadname)) {
                  for (int i = 1; i <= 100; i++) {
                     pfadname = dlg.SelectedPath + "\\" + fileName.Trim() + "_" + i + ".vcf";
                     if (!System.IO.File.Exists(pfadname))
                        break;
                  }
               }
               using (StreamWriter sw = new StreamWriter(pfadname, false, Encoding.GetEncoding(temp))) {

                  sw.WriteLine("BEGIN:VCARD");
                  sw.WriteLine("VERSION:3.0");
                  // vCard N puts the family name first, then the given name; the title goes in the
                  // fourth field only when an item is selected, so a typed title is not exported.
                  string strN = "N;:" + tbBauNName.Text + ";" + tbBauVName.Text + ";;";
                  if (cboTitleBuilder.SelectedItem != null)
                     strN += cboTitleBuilder.SelectedItem.ToString();
                  sw.WriteLine(strN);
                  sw.WriteLine("TEL;TYPE=CELL:" + tbBauTel.Text);
                  sw.WriteLine("TEL;HOME;FAX:" + tbBauFax.Text);
                  // The address goes into the third to sixth ADR fields with an empty fifth field.
                  // For example, street "Ringweg", number "12", town "Town", PLZ "12345" and
                  // country "Land" give "ADR;TYPE=HOME:;;Ringweg 12;Town;;12345;Land".
                  // btnImport_Click splits this same layout back apart.
                  sw.WriteLine("ADR;TYPE=HOME:;;" + tbBauStrasse.Text + " " + tbBauHNr.Text + ";" + tbBauOrt.Text + ";;" + tbBauPLZ.Text + ";" + (cbBauLand.SelectedItem?.ToString()));
                  sw.WriteLine("EMAIL;PREF;INTERNET:" + tbBauMail.Text);
                  // The parts are joined without zero padding, so a month or day below ten gives a
                  // single digit, and the time part is always "T000Z".
                  sw.WriteLine("REV:" + now.Year.ToString() + now.Month.ToString() + now.Day.ToString() + "T" + now.Hour.ToString() + now.Minute.ToString() + now.Second.ToString() + "Z");
                  sw.WriteLine("END:VCARD");
               }
            }
         }
         #endregion
         #region Planer 2 befehle
         // This is a separate if, not else-if, so the test runs even after the builder branch;
         // only one sender can match.
         if (sender == btnExportFramePlaner) {
            DateTime now = DateTime.Now.Date;
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.Description = mResMan.GetString("ChooseDirectory");
            dlg.SelectedPath = "C:\\";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
               String fileName = tbTragVName.Text + " " + tbTragNName.Text;

               if (!string.IsNullOrEmpty(fileName))
                  fileName.Replace('\\', ' ');

               fileName = Regex.Replace(fileName, @"[\\/:*?""<>|].", string.Empty);

               string pfadname = dlg.SelectedPath + "\\" + fileName.Trim() + ".vcf";

               if (System.IO.File.Exists(pfadname)) {
                  for (int i = 1; i <= 100; i++) {
                     pfadname = dlg.SelectedPath + "\\" + fileName.Trim() + "_" + i + ".vcf";
                     if (!System.IO.File.Exists(pfadname))
                        break;
                  }
               }
               // Unlike the other two branches, this one ignores the culture-based code page.
               using (StreamWriter sw = new StreamWriter(pfadname, false, Encoding.Default)) {
                  sw.WriteLine("BEGIN:VCARD");
                  sw.WriteLine("VERSION:3.0");
                  sw.WriteLine("N;:" + tbTragNName.Text + ";" + tbTragVName.Text + ";;" + cboTitleConstructr.SelectedItem?.ToString());
                  sw.WriteLine("TEL;TYPE=HOME:" + tbTragTel.Text);
                  sw.WriteLine("TEL;HOME;FAX:" + tbTragFax.Text);
                  sw.WriteLine("ADR;TYPE=HOME:;;" + tbTragStrasse.Text + " " + tbTragHNr.Text + ";" + tbTragOrt.Text + ";;" + tbTragPLZ.Text + ";" + (cbTragLand.SelectedItem?.ToString()));
                  sw.WriteLine("EMAIL;PREF;INTERNET:" + tbTragMail.Text);
                  sw.WriteLine("REV:" + now.Year.ToString() + now.Month.ToString() + now.Day.ToString() + "T" + now.Hour.ToString() + now.Minute.ToString() + now.Second.ToString() + "Z");
                  sw.WriteLine("END:VCARD");
               }
            }
         }
         #endregion
         #region Planer 1 befehle
         else if (sender == btnExportPlaner) {
            DateTime now = DateTime.Now.Date;
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.Description = mResMan.GetString("ChooseDirectory");
            dlg.SelectedPath = "C:\\";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
               String fileName = tbPlanVName.Text + " " + tbPlanNName.Text;

               if (!string.IsNullOrEmpty(fileName))
                  fileName.Replace('\\', ' ');

               fileName = Regex.Replace(fileName, @"[\\/:*?""<>|].", string.Empty);

               string pfadname = dlg.SelectedPath + "\\" + fileName.Trim() + ".vcf";

               if (System.IO.File.Exists(pfadname)) {
                  for (int i = 1; i <= 100; i++) {
                     pfadname = dlg.SelectedPath + "\\" + fileName.Trim() + "_" + i + ".vcf";
                     if (!System.IO.File.Exists(pfadname))
                        break;
                  }
               }
               using (StreamWriter sw = new StreamWriter(pfadname, false, Encoding.GetEncoding(temp))) {
                  sw.WriteLine("BEGIN:VCARD");
                  sw.WriteLine("VERSION:3.0");                  
                  sw.WriteLine("N;:" + tbPlanNName.Text + ";" + tbPlanVName.Text + ";;" + cboTitlePlaner.SelectedItem?.ToString() );
                  sw.WriteLine("TEL;TYPE=HOME:" + tbPlanTel.Text);
                  sw.WriteLine("TEL;HOME;FAX:" + tbPlanFax.Text);
                  sw.WriteLine("ADR;TYPE=HOME:;;" + tbPlanStrasse.Text + " " + tbPlanHNr.Text + ";" + tbPlanOrt.Text + ";;" + tbPlanPLZ.Text + ";" + (cbPlanLand.SelectedItem?.ToString()));
                  sw.WriteLine("EMAIL;PREF;INTERNET:" + tbPlanMail.Text);
                  sw.WriteLine("REV:" + now.Year.ToString() + now.Month.ToString() + now.Day.ToString() + "T" + now.Hour.ToString() + now.Minute.ToString() + now.Second.ToString() + "Z");
                  sw.WriteLine("END:VCARD");
               }
            }
         }
         #endregion
      }

      /// <summary>
      /// Reads a vCard into the clicked tab's name, title, phone, fax, mail and address fields.
      /// Lines are recognised only by the prefixes the export writes, and lines with other prefixes
      /// are ignored. This handler has no try/catch, so a malformed line raises an exception to the
      /// caller.
      /// </summary>
      private void btnImport_Click(object sender, EventArgs e) {
         System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
         dlg.ShowHelp = true;
         dlg.Title = mResMan.GetString("Contact");

         if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK && dlg.CheckFileExists) {
            // The same LCID-to-code-page choice as in btnExport_Click, so files exported on a
            // machine with the same UI culture are read back with the encoding they were written
            // in.
            int intcc = Thread.CurrentThread.CurrentUICulture.LCID;
            switch (intcc) {
               //Korrekte Kodierung der SpracheID herausfinden 
               case 1029://Tschechien
               case 5:
               case 14:
               case 1038://Ungarn
               case 21:
               case 24:
               case 25:
               case 26:
               case 27:
               case 36:
               case 1048://Rumänien
               case 1050://Kroatien
               case 1051://Slowakei
               case 1060://Slowenien
                  intcc = 0; break;
               
               case 31748://chinesisch Taiwan
                  intcc = 936;//traditionell Taiwan,CP950 if supported
                  break;
               
               case 1045://poln. Norm
                  intcc = 1250;
                  break;
               case 1049://russisch
                  intcc = 1251;
                  break;
               default:
                  intcc = 1252;
                  break;
            }
            // OpenFile opens the chosen file read-only; disposing the reader closes it.
            using (StreamReader sr = new StreamReader(dlg.OpenFile(), Encoding.GetEncoding(intcc))) {
               String line;
               // Collects one five-entry list per non-empty ADR line, in file order: house number,
               // street, town, PLZ, country.
               List<List<string>> listList = new List<List<string>>();


               #region Builder befehle
               // The three import branches share this parsing and differ only in the target
               // controls.
               if (sender == btnImportBuilder) {
                  while ((line = sr.ReadLine()) != null) {
                     if (line.StartsWith("N;")) {
                        // Text after the first colon is "last;first;;title". Index 1 goes to the
                        // first-name box and index 0 to the last-name box, which matches the order
                        // the export writes.
                        string str = line.Split(':')[1];
                        tbBauVName.Text = str.Split(';')[1];
                        tbBauNName.Text = str.Split(';')[0];
                        string[] strarr = str.Split(';');
                        // Only the three literal titles are applied; any other fourth field leaves
                        // the title combo unchanged.
                        if (strarr.Length > 3) {
                           if (strarr[3].Equals("Herr")) {
                              cboTitleBuilder.SelectedItem = "Herr";
                           } else if (strarr[3].Equals("Frau")) {
                              cboTitleBuilder.SelectedItem = "Frau";
                           } else if (strarr[3].Equals("Firma")) {
                              cboTitleBuilder.SelectedItem = "Firma";
                           }
                        }
                     }
                     // Telefon
                     else if (line.StartsWith("TEL;"))
                        if (line.Contains("FAX:"))
                           tbBauFax.Text = line.Split(':')[line.Split(':').Length - 1];
                        else
                           tbBauTel.Text = line.Split(':')[line.Split(':').Length - 1];

                     //Email
                     else if (line.StartsWith("EMAIL;")) {
                        // Takes the part between the first and second colon, so an address that
                        // itself contained a colon would be cut there.
                        tbBauMail.Text = line.Split(':')[1];
                     }
                     // Adresszeile
                     else if (line.StartsWith("ADR;") && line.Contains(":;;")) {
                        // Drops "ADR;…:;;", the label and the two empty fields, leaving "street
                        // number;town;;PLZ;country".
                        string addrs = line.Substring(line.IndexOf(":;;") + 3);
                        // An address with all fields empty is skipped and not offered for
                        // selection.
                        if (addrs != ";;;;") {//"Strasse;HNummer;Ort;PLZ;Land"
                           List<string> tmp = new List<string>();

                           if (addrs.Split(';').Length != 0) {
                              // The house number is the last space-separated word of the first
                              // field, and the street (next entry) is the text before that word.
                              tmp.Add(addrs.Split(';')[0].Split(' ')[addrs.Split(';')[0].Split(' ').Length - 1]);
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length != 0) {
                              // With no space in the first field, the whole field is both street
                              // and house number. For example, "Marktplatz" yields "Marktplatz" in
                              // both entries.
                              tmp.Add(addrs.Split(';')[0].LastIndexOf(' ') < 0 ? addrs.Split(';')[0] : addrs.Split(';')[0].Substring(0, addrs.Split(';')[0].LastIndexOf(' ')));
                           } else
                              tmp.Add("");
                           // Field 2 is the empty fifth vCard field, so field 1 is the town, field
                           // 3 the PLZ and field 4 the country; missing fields become "".
                           if (addrs.Split(';').Length > 1) {
                              tmp.Add(addrs.Split(';')[1]);
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length > 3) {
                              tmp.Add(addrs.Split(';')[3]);
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length > 4) {
                              tmp.Add(addrs.Split(';')[4]);
                           } else
                              tmp.Add("");
                           listList.Add(tmp);
                        }
                     }
                  }
                  // With one address, the fields are filled directly. The country box gets the
                  // vCard text even when no combo item has that exact text; in that case the combo
                  // selection stays unchanged.
                  if (listList.Count == 1) {
                     tbBauLand.Text = listList[0][4];
                     // Selecting a matching item raises cbBauLand_SelectedIndexChanged, which sets
                     // the current language and rebuilds the PLZ/Ort suggestions before town and
                     // PLZ are filled below.
                     for (int i = 0; i < cbBauLand.Items.Count; i++) {
                        DevComponents.DotNetBar.ComboBoxItem cbi = cbBauLand.Items[i] as DevComponents.DotNetBar.ComboBoxItem;
                        if (cbi.Text == tbBauLand.Text) {
                           cbBauLand.SelectedItem = cbi;
                           break;
                        }
                     }

                     tbBauOrt.Text = listList[0][2];
                     tbBauPLZ.Text = listList[0][3];
                     tbBauStrasse.Text = listList[0][1];
                     tbBauHNr.Text = listList[0][0];
                  } else if (listList.Count > 1) {//noch auswahlbox für mehrere addressen
                     SelectValue sv = new SelectValue(new List<string>() { mResMan.GetString("Business"), mResMan.GetString("Private") }, mResMan.GetString("ChooseAddress"));
                     if (sv.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        tbBauLand.Text = listList[sv.GetIndex][4];
                        for (int i = 0; i < cbBauLand.Items.Count; i++) {
                           DevComponents.DotNetBar.ComboBoxItem cbi = cbBauLand.Items[i] as DevComponents.DotNetBar.ComboBoxItem;
                           if (cbi.Text == tbBauLand.Text) {
                              cbBauLand.SelectedItem = cbi;
                              break;
                           }
                        }
                        tbBauOrt.Text = listList[sv.GetIndex][2];
                        tbBauPLZ.Text = listList[sv.GetIndex][3];
                        tbBauStrasse.Text = listList[sv.GetIndex][1];
                        tbBauHNr.Text = listList[sv.GetIndex][0];
                     }
                  }
               }
               #endregion

               #region Tragwerksplaner 2 befehle
               else if (sender == btnImportFramePlaner) {
                  // Same parsing as the builder branch, with results going to the structure
                  // planner controls.
                  while ((line = sr.ReadLine()) != null) {
                     if (line.StartsWith("N;")) {
                        string str = line.Split(':')[1];
                        tbTragVName.Text = str.Split(';')[1];
                        tbTragNName.Text = str.Split(';')[0];
                        if (str.Split(';').Length > 3)
                        if (str.Split(';')[3].Equals("Herr")) {
                           cboTitleConstructr.SelectedItem = "Herr";
                        } else if (str.Split(';')[3].Equals("Frau")) {
                           cboTitleConstructr.SelectedItem = "Frau";
                        } else if (str.Split(';')[3].Equals("Firma")) {
                           cboTitleConstructr.SelectedItem = "Firma";
                        }
                     }
                     // Telefon
                     else if (line.StartsWith("TEL;"))
                        if (line.Contains("FAX:"))
                           tbTragFax.Text = line.Split(':')[line.Split(':').Length - 1];
                        else
                           tbTragTel.Text = line.Split(':')[line.Split(':').Length - 1];

                     //Email
                     else if (line.StartsWith("EMAIL;")) {
                        tbTragMail.Text = line.Split(':')[1];
                     }
                     // Adresszeile
                     else if (line.StartsWith("ADR;") && line.Contains(":;;")) {
                        string addrs = line.Substring(line.IndexOf(":;;") + 3);
                        if (addrs != ";;;;") {//"Strasse;HNummer;Ort;PLZ;Land"
                           List<string> tmp = new List<string>();

                           if (addrs.Split(';').Length != 0) {
                              tmp.Add(addrs.Split(';')[0].Split(' ')[addrs.Split(';')[0].Split(' ').Length - 1]);
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length != 0) {
                              tmp.Add(addrs.Split(';')[0].LastIndexOf(' ') < 0 ? addrs.Split(';')[0] : addrs.Split(';')[0].Substring(0, addrs.Split(';')[0].LastIndexOf(' ')));
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length > 1) {
                              tmp.Add(addrs.Split(';')[1]);
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length > 3) {
                              tmp.Add(addrs.Split(';')[3]);
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length > 4) {
                              tmp.Add(addrs.Split(';')[4]);
                           } else
                              tmp.Add("");
                           listList.Add(tmp);
                        }
                     }
                  }
                  // Same address handling as the builder branch, using cbTragLand and the
                  // structure planner boxes.
                  if (listList.Count == 1) {
                     tbTragLand.Text = listList[0][4];
                     for (int i = 0; i < cbTragLand.Items.Count; i++) {
                        DevComponents.DotNetBar.ComboBoxItem cbi = cbTragLand.Items[i] as DevComponents.DotNetBar.ComboBoxItem;
                        if (cbi.Text == tbTragLand.Text) {
                           cbTragLand.SelectedItem = cbi;
                           break;
                        }
                     }
                     tbTragOrt.Text = listList[0][2];
                     tbTragPLZ.Text = listList[0][3];
                     tbTragStrasse.Text = listList[0][1];
                     tbTragHNr.Text = listList[0][0];
                  } else if (listList.Count > 1) {//noch auswahlbox für mehrere addressen
                     SelectValue sv = new SelectValue(new List<string>() { mResMan.GetString("Business"), mResMan.GetString("Private") }, mResMan.GetString("ChooseAddress"));
                     if (sv.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        tbTragLand.Text = listList[sv.GetIndex][4];
                        for (int i = 0; i < cbTragLand.Items.Count; i++) {
                           DevComponents.DotNetBar.ComboBoxItem cbi = cbTragLand.Items[i] as DevComponents.DotNetBar.ComboBoxItem; 
                           if (cbi.Text == tbTragLand.Text) {
                              cbTragLand.SelectedItem = cbi;
                              break;
                           }
                        }
                        tbTragOrt.Text = listList[sv.GetIndex][2];
                        tbTragPLZ.Text = listList[sv.GetIndex][3];
                        tbTragStrasse.Text = listList[sv.GetIndex][1];
                        tbTragHNr.Text = listList[sv.GetIndex][0];
                     }
                  }
               }
               #endregion
               #region Planer 1 befehle
               else if (sender == btnImportPlaner) {
                  // Same parsing as the builder branch, with results going to the planner
                  // controls.
                  while ((line = sr.ReadLine()) != null) {
                     if (line.StartsWith("N;")) {
                        string str = line.Split(':')[1];
                        tbPlanVName.Text = str.Split(';')[1];
                        tbPlanNName.Text = str.Split(';')[0];
                        if (str.Split(';').Length > 3)
                        if (str.Split(';')[3].Equals("Herr")) {
                           cboTitlePlaner.SelectedItem = "Herr";
                        } else if (str.Split(';')[3].Equals("Frau")) {
                           cboTitlePlaner.SelectedItem = "Frau";
                        } else if (str.Split(';')[3].Equals("Firma")) {
                           cboTitlePlaner.SelectedItem = "Firma";
                        }
                     }
                     // Telefon
                     else if (line.StartsWith("TEL;"))
                        if (line.Contains("FAX:"))
                           tbPlanFax.Text = line.Split(':')[line.Split(':').Length - 1];
                        else
                           tbPlanTel.Text = line.Split(':')[line.Split(':').Length - 1];

                     //Email
                     else if (line.StartsWith("EMAIL;")) {
                        tbPlanMail.Text = line.Split(':')[1];
                     }
                     // Adresszeile
                     else if (line.StartsWith("ADR;") && line.Contains(":;;")) {
                        string addrs = line.Substring(line.IndexOf(":;;") + 3);
                        if (addrs != ";;;;") {//"Strasse;HNummer;Ort;PLZ;Land"
                           List<string> tmp = new List<string>();

                           if (addrs.Split(';').Length != 0) {
                              tmp.Add(addrs.Split(';')[0].Split(' ')[addrs.Split(';')[0].Split(' ').Length - 1]);
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length != 0) {
                              tmp.Add(addrs.Split(';')[0].LastIndexOf(' ') < 0 ? addrs.Split(';')[0] : addrs.Split(';')[0].Substring(0, addrs.Split(';')[0].LastIndexOf(' ')));
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length > 1) {
                              tmp.Add(addrs.Split(';')[1]);
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length > 3) {
                              tmp.Add(addrs.Split(';')[3]);
                           } else
                              tmp.Add("");
                           if (addrs.Split(';').Length > 4) {
                              tmp.Add(addrs.Split(';')[4]);
                           } else
                              tmp.Add("");
                           listList.Add(tmp);
                        }
                     }
                  }
                  // Same address handling as the builder branch, using cbPlanLand and the planner
                  // boxes.
                  if (listList.Count == 1) {
                     tbPlanLand.Text = listList[0][4];
                     for (int i = 0; i < cbPlanLand.Items.Count; i++) {
                        DevComponents.DotNetBar.ComboBoxItem cbi = cbPlanLand.Items[i] as DevComponents.DotNetBar.ComboBoxItem;
                        if (cbi.Text == tbPlanLand.Text) {
                           cbPlanLand.SelectedItem = cbi;
                           break;
                        }
                     }
                     tbPlanOrt.Text = listList[0][2];
                     tbPlanPLZ.Text = listList[0][3];
                     tbPlanStrasse.Text = listList[0][1];
                     tbPlanHNr.Text = listList[0][0];
                  } else if (listList.Count > 1) {//noch auswahlbox für mehrere addressen
                     SelectValue sv = new SelectValue(new List<string>() { mResMan.GetString("Business"), mResMan.GetString("Private") }, mResMan.GetString("ChooseAddress"));
                     if (sv.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        tbPlanLand.Text = listList[sv.GetIndex][4];
                        for (int i = 0; i < cbPlanLand.Items.Count; i++) {
                           DevComponents.DotNetBar.ComboBoxItem cbi = cbPlanLand.Items[i] as DevComponents.DotNetBar.ComboBoxItem;
                           if (cbi.Text == tbPlanLand.Text) {
                              cbPlanLand.SelectedItem = cbi;
                              break;
                           }
                        }
                        tbPlanOrt.Text = listList[sv.GetIndex][2];
                        tbPlanPLZ.Text = listList[sv.GetIndex][3];
                        tbPlanStrasse.Text = listList[sv.GetIndex][1];
                        tbPlanHNr.Text = listList[sv.GetIndex][0];
                     }
                  }
               }
               #endregion

            }

         }
      }

      /// <summary>
      /// Overwrites the country file with the whole list. Any failure is swallowed silently here,
      /// unlike most methods, which call Globals.AddError.
      /// </summary>
      private void Serialize() {
         StreamWriter textWriter = null;

         try {
            if (mLanguageList == null)
               return;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Language>));

            // The folder is written "XMLFiles" here and "XmlFiles" in Deserialize; on Windows's
            // case-insensitive file system both name the same file.
            textWriter = new StreamWriter(Globals.mStandardPath + "XMLFiles\\allCountrys.xml", false);
            xmlSerializer.Serialize(textWriter, mLanguageList);
         }
         catch (Exception) {
         }
         finally {
            if (textWriter != null)
               textWriter.Close();
         }
      }
      /// <summary>
      /// Replaces mLanguageList with the file's content. A missing file leaves the empty list from
      /// the field initializer, and a read error is logged and leaves the list as it was.
      /// </summary>
      public void Deserialize() {
         FileStream myFileStream = null;
         try {
            if (File.Exists(Globals.mStandardPath + "XmlFiles\\allCountrys.xml")) {
               XmlSerializer myXmlSerializer = new XmlSerializer(typeof(List<Language>));
               myFileStream = new FileStream(Globals.mStandardPath + "XmlFiles\\allCountrys.xml", FileMode.Open);
               mLanguageList = (List<Language>)myXmlSerializer.Deserialize(myFileStream);
            }

         } catch (Exception e) {
            Globals.AddError(e);
         } finally {
            if (myFileStream != null)
               myFileStream.Close();
         }
      }

      /// <summary>
      /// Rebuilds both auto-complete lists from the language's "PLZ;Ort" entries, clearing the old
      /// suggestions first.
      /// </summary>
      private void loadPLZOrt(Language lang, System.Windows.Forms.TextBox tbxPLZ, System.Windows.Forms.TextBox tbxOrt) {
         try {
            string tmpStrPLZ = "";
            string tmpStrOrt = "";

            List<string> lPLZ = new List<string>();
            List<string> lOrt = new List<string>();

            for (int i = 0; i < lang.ListPLZOrt.Count; i++) {
               string[] plzort = lang.ListPLZOrt[i].Split(';');
               // Compares only with the previous entry, so only adjacent repeats are dropped. For
               // example, entries "10;A", "10;B", "20;A" give PLZ " 10", " 20" and Ort " A", " B",
               // " A". An entry without ';' throws, and the exception is logged.
               if (tmpStrPLZ != plzort[0]) {
                  // Every suggestion starts with a space. Suggest mode matches from the start of
                  // the text, so the single space typed by tb_Enter or tb_Click brings up the
                  // whole list.
                  lPLZ.Add(" " + plzort[0]);
                  tmpStrPLZ = plzort[0];
               }
               if (tmpStrOrt != plzort[1]) {
                  lOrt.Add(" " + plzort[1]);
                  tmpStrOrt = plzort[1];
               }
            }
            string[] strplzort = new string[lPLZ.Count];
            for (int i = 0; i < lPLZ.Count; i++) {
               strplzort[i] = lPLZ[i];
            }
            tbxPLZ.AutoCompleteCustomSource.Clear();
            tbxPLZ.AutoCompleteCustomSource.AddRange(strplzort);
            strplzort = new string[lOrt.Count];
            for (int i = 0; i < lOrt.Count; i++) {
               strplzort[i] = lOrt[i];
            }
            tbxOrt.AutoCompleteCustomSource.Clear();
            tbxOrt.AutoCompleteCustomSource.AddRange(strplzort);
         } catch (Exception e) {
            Globals.AddError(e);
         }
      }
      /// <summary>
      /// Detaches the Leave and Enter handlers of all eight PLZ/Ort boxes; setEvents reattaches
      /// them. The pair must stay balanced, or a handler runs twice or not at all.
      /// </summary>
      private void removeEvents() {
         this.tbProPLZ.Leave -= new System.EventHandler(this.tbProPLZ_Leave);
         this.tbProOrt.Leave -= new System.EventHandler(this.tbProOrt_Leave);
         this.tbBauPLZ.Leave -= new System.EventHandler(this.tbBauPLZ_Leave);
         this.tbBauOrt.Leave -= new System.EventHandler(this.tbBauOrt_Leave);
         this.tbPlanPLZ.Leave -= new System.EventHandler(this.tbPlanPLZ_Leave);
         this.tbPlanOrt.Leave -= new System.EventHandler(this.tbPlanOrt_Leave);
         this.tbTragPLZ.Leave -= new System.EventHandler(this.tbTragPLZ_Leave);
         this.tbTragOrt.Leave -= new System.EventHandler(this.tbTragOrt_Leave);
         this.tbProPLZ.Enter -= new System.EventHandler(this.tb_Enter);
         this.tbProOrt.Enter -= new System.EventHandler(this.tb_Enter);
         this.tbBauPLZ.Enter -= new System.EventHandler(this.tb_Enter);
         this.tbBauOrt.Enter -= new System.EventHandler(this.tb_Enter);
         this.tbPlanPLZ.Enter -= new System.EventHandler(this.tb_Enter);
         this.tbPlanOrt.Enter -= new System.EventHandler(this.tb_Enter);
         this.tbTragPLZ.Enter -= new System.EventHandler(this.tb_Enter);
         this.tbTragOrt.Enter -= new System.EventHandler(this.tb_Enter);
      }
      /// <summary>
      /// Attaching without an earlier removeEvents adds each handler a second time, so call it only
      /// after removeEvents.
      /// </summary>
      private void setEvents() {
         this.tbProPLZ.Leave += new System.EventHandler(this.tbProPLZ_Leave);
         this.tbProOrt.Leave += new System.EventHandler(this.tbProOrt_Leave);
         this.tbBauPLZ.Leave += new System.EventHandler(this.tbBauPLZ_Leave);
         this.tbBauOrt.Leave += new System.EventHandler(this.tbBauOrt_Leave);
         this.tbPlanPLZ.Leave += new System.EventHandler(this.tbPlanPLZ_Leave);
         this.tbPlanOrt.Leave += new System.EventHandler(this.tbPlanOrt_Leave);
         this.tbTragPLZ.Leave += new System.EventHandler(this.tbTragPLZ_Leave);
         this.tbTragOrt.Leave += new System.EventHandler(this.tbTragOrt_Leave);
         this.tbProPLZ.Enter += new System.EventHandler(this.tb_Enter);
         this.tbProOrt.Enter += new System.EventHandler(this.tb_Enter);
         this.tbBauPLZ.Enter += new System.EventHandler(this.tb_Enter);
         this.tbBauOrt.Enter += new System.EventHandler(this.tb_Enter);
         this.tbPlanPLZ.Enter += new System.EventHandler(this.tb_Enter);
         this.tbPlanOrt.Enter += new System.EventHandler(this.tb_Enter);
         this.tbTragPLZ.Enter += new System.EventHandler(this.tb_Enter);
         this.tbTragOrt.Enter += new System.EventHandler(this.tb_Enter);
      }
      /// <summary>
      /// Used by reset after a PLZ box has been emptied. Unlike loadPLZOrt, it does not clear the
      /// existing suggestions; the PLZ list is added to them.
      /// </summary>
      private void loadPLZ(Language lang, System.Windows.Forms.TextBox tbxPLZ) {
         try {
            // While the handlers are detached, Enter and Leave events on these boxes skip the
            // space insertion and the lookups. If anything below throws, setEvents is skipped and
            // the handlers stay detached.
            removeEvents();
            string tmpStrPLZ = "";

            List<string> lPLZ = new List<string>();
            List<string> lOrt = new List<string>();

            for (int i = 0; i < lang.ListPLZOrt.Count; i++) {
               string[] plzort = lang.ListPLZOrt[i].Split(';');
               if (tmpStrPLZ != plzort[0]) {
                  lPLZ.Add(" " + plzort[0]);
                  tmpStrPLZ = plzort[0];
               }
            }
            string[] strplzort = new string[lPLZ.Count];
            for (int i = 0; i < lPLZ.Count; i++) {
               strplzort[i] = lPLZ[i];
            }
            tbxPLZ.AutoCompleteCustomSource.AddRange(strplzort);
            setEvents();
         } catch (Exception e) {
            Globals.AddError(e);
         }
      }
      /// <summary>
      /// Sets the Ort suggestions to the towns of the given PLZ, matched exactly, or to all towns
      /// when the PLZ is empty. Without a current language it does nothing.
      /// </summary>
      private void loadOrtFromPLZ(Language lang, string plz, System.Windows.Forms.TextBox tbx) {
         if (lang == null)
            return;
         List<string> lOrt = new List<string>();

         for (int i = 0; i < lang.ListPLZOrt.Count; i++) {
            string[] plzort = lang.ListPLZOrt[i].Split(';');
            if (plz.Length > 0) {
               if (plzort[0] == plz) {
                  lOrt.Add(plzort[1]);
               }
            } else {
               lOrt.Add(plzort[1]);
            }
         }
         // An unknown PLZ falls back to all towns through one recursive call with an empty PLZ.
         // For example, with entries "10;A", "10;B", "20;C": PLZ "10" gives A and B, and "30"
         // gives A, B and C.
         if (lOrt.Count == 0 && plz.Length > 0) {
            loadOrtFromPLZ(lang, "", tbx);
            return;
         }
         string[] strOrt = new string[lOrt.Count];

         for (int i = 0; i < lOrt.Count; i++) {
            strOrt[i] = " " + lOrt[i];
         }
         tbx.AutoCompleteCustomSource.Clear();
         tbx.AutoCompleteCustomSource.AddRange(strOrt);
         // A single match fills an empty Ort box, without the leading space. For example, PLZ "20"
         // with an empty box sets "C".
         if (strOrt.Length == 1 && tbx.Text == "")
            tbx.Text = strOrt[0].TrimStart();
      }
      /// <summary>
      /// Mirror of loadOrtFromPLZ, from town to PLZ. A null language throws inside the try and is
      /// only logged, and that happens until a country has been selected for the block.
      /// </summary>
      private void loadPLZFromOrt(Language lang, string ort, System.Windows.Forms.TextBox tbx) {
         try {
            List<string> lPLZ = new List<string>();
            for (int i = 0; i < lang.ListPLZOrt.Count; i++) {
               string[] plzort = lang.ListPLZOrt[i].Split(';');
               if (ort.Length > 0) {
                  if (plzort[1] == ort) {
                     lPLZ.Add(plzort[0]);
                  }
               } else {
                  lPLZ.Add(plzort[0]);
               }
            }
            // An unknown town falls back to the full PLZ list, just as an unknown PLZ does in
            // loadOrtFromPLZ.
            if (lPLZ.Count == 0 && ort.Length > 0) {
               loadPLZFromOrt(lang, "", tbx);
               return;
            }
            string[] plzARR = new string[lPLZ.Count];

            for (int i = 0; i < lPLZ.Count; i++) {
               plzARR[i] = " " + lPLZ[i];
            }
            tbx.AutoCompleteCustomSource.Clear();
            tbx.AutoCompleteCustomSource.AddRange(plzARR);
            if (plzARR.Length == 1 && tbx.Text == "")
               tbx.Text = plzARR[0].TrimStart();
         } catch (Exception e) {
            Globals.AddError(e);
         }
      }
      /// <summary>
      /// Exact, case-sensitive match on the language name; an exception while iterating is logged
      /// and counts as not found.
      /// </summary>
      private bool findLang(string sNameLang) {
         try {
            foreach (Language l in mLanguageList) {
               if (l.Name == sNameLang)
                  return true;
            }
         } catch (Exception e) {
            Globals.AddError(e);
         }
         return false;
      }

      /// <summary>
      /// Fires on every selection change, including those made in code by FillTabPageBoxes,
      /// WriteInfoDataInControls and the vCard import.
      /// </summary>
      private void cbProLand_SelectedIndexChanged(object sender, EventArgs e) {
         try {
            if (mIsLoad)
               return;
            DevComponents.DotNetBar.ComboBoxItem cbitem = cbProLand.SelectedItem as DevComponents.DotNetBar.ComboBoxItem;
            if (cbitem == null)
               return;
            // This field is what the Leave handlers and reset use as the project block's language;
            // it stays null until a valid item is selected here.
            mAktLangProj = cbitem.Tag as Language;
            if (mAktLangProj == null)
               return;
            tbProLand.Text = cbitem.Text;
            // Replaces both suggestion lists with the chosen country's PLZs and towns.
            loadPLZOrt(mAktLangProj, tbProPLZ, tbProOrt);
         } catch (Exception ex) {
            Globals.AddError(ex);
         }
      }
      /// <summary>
      /// Same as cbProLand_SelectedIndexChanged for the builder block.
      /// </summary>
      private void cbBauLand_SelectedIndexChanged(object sender, EventArgs e) {
         try {
            if (mIsLoad)
               return;
            DevComponents.DotNetBar.ComboBoxItem cbitem = cbBauLand.SelectedItem as DevComponents.DotNetBar.ComboBoxItem;
            if (cbitem == null)
               return;
            mAktLangBau = cbitem.Tag as Language;
            if (mAktLangBau == null)
               return;
            tbBauLand.Text = cbitem.Text;
            loadPLZOrt(mAktLangBau, tbBauPLZ, tbBauOrt);
         } catch (Exception ex) {
            Globals.AddError(ex);
         }
      }
      /// <summary>
      /// Same as cbProLand_SelectedIndexChanged for the planner block.
      /// </summary>
      private void cbPlanLand_SelectedIndexChanged(object sender, EventArgs e) {
         try {
            if (mIsLoad)
               return;
            DevComponents.DotNetBar.ComboBoxItem cbitem = cbPlanLand.SelectedItem as DevComponents.DotNetBar.ComboBoxItem;
            if (cbitem == null)
               return;
            mAktLangPlan = cbitem.Tag as Language;
            if (mAktLangPlan == null)
               return;
            tbPlanLand.Text = cbitem.Text;
            loadPLZOrt(mAktLangPlan, tbPlanPLZ, tbPlanOrt);
         } catch (Exception ex) {
            Globals.AddError(ex);
         }
      }
      /// <summary>
      /// Same as cbProLand_SelectedIndexChanged for the structure planner block.
      /// </summary>
      private void cbTragLand_SelectedIndexChanged(object sender, EventArgs e) {
         try {
            if (mIsLoad)
               return;
            DevComponents.DotNetBar.ComboBoxItem cbitem = cbTragLand.SelectedItem as DevComponents.DotNetBar.ComboBoxItem;
            if (cbitem == null)
               return;
            mAktLangTrag = cbitem.Tag as Language;
            if (mAktLangTrag == null)
               return;
            tbTragLand.Text = cbitem.Text;
            loadPLZOrt(mAktLangTrag, tbTragPLZ, tbTragOrt);
         } catch (Exception ex) {
            Globals.AddError(ex);
         }
      }
      private void tbProPLZ_Leave(object sender, EventArgs e) {
         // Removes the leading space that the Enter, Click and KeyUp handlers add for
         // auto-complete, so stored and compared values carry no leading space.
         tbProPLZ.Text = tbProPLZ.Text.TrimStart();
         loadOrtFromPLZ(mAktLangProj, tbProPLZ.Text, tbProOrt);
      }
      /// <summary>
      /// The other direction: a town typed here narrows the PLZ suggestions and may fill an empty
      /// PLZ box.
      /// </summary>
      private void tbProOrt_Leave(object sender, EventArgs e) {
         tbProOrt.Text = tbProOrt.Text.TrimStart();
         loadPLZFromOrt(mAktLangProj, tbProOrt.Text, tbProPLZ);
      }
      private void tbBauPLZ_Leave(object sender, EventArgs e) {
         tbBauPLZ.Text = tbBauPLZ.Text.TrimStart();
         loadOrtFromPLZ(mAktLangBau, tbBauPLZ.Text, tbBauOrt);
      }
      private void tbBauOrt_Leave(object sender, EventArgs e) {
         tbBauOrt.Text = tbBauOrt.Text.TrimStart();
         loadPLZFromOrt(mAktLangBau, tbBauOrt.Text, tbBauPLZ);
      }
      private void tbPlanPLZ_Leave(object sender, EventArgs e) {
         tbPlanPLZ.Text = tbPlanPLZ.Text.TrimStart();
         loadOrtFromPLZ(mAktLangPlan, tbPlanPLZ.Text, tbPlanOrt);
      }
      private void tbPlanOrt_Leave(object sender, EventArgs e) {
         tbPlanOrt.Text = tbPlanOrt.Text.TrimStart();
         loadPLZFromOrt(mAktLangPlan, tbPlanOrt.Text, tbPlanPLZ);
      }
      private void tbTragPLZ_Leave(object sender, EventArgs e) {
         tbTragPLZ.Text = tbTragPLZ.Text.TrimStart();
         loadOrtFromPLZ(mAktLangTrag, tbTragPLZ.Text, tbTragOrt);
      }
      private void tbTragOrt_Leave(object sender, EventArgs e) {
         tbTragOrt.Text = tbTragOrt.Text.TrimStart();
         loadPLZFromOrt(mAktLangTrag, tbTragOrt.Text, tbTragPLZ);
      }
      /// <summary>
      /// Keeps exactly one leading space in the shared PLZ/Ort boxes while the user types, so the
      /// space-prefixed suggestions stay matched.
      /// </summary>
      private void tb_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
         try {
            System.Windows.Forms.TextBox tbx = sender as System.Windows.Forms.TextBox;
            if (tbx == null)
               return;

            if ((e.KeyValue <= 90 /*Z*/ && e.KeyValue >= 65 /*A*/) ||
               (e.KeyValue <= 57 /*9*/ && e.KeyValue >= 48 /*0*/) ||
               (e.KeyValue <= 105 && e.KeyValue >= 96 /*Numpad*/) ||
               e.KeyValue == 8 /*backspace*/ || e.KeyValue == 32) /*leertaste*/
            {
               // Rewrites the text when it has no leading space or starts with two. The box is
               // cleared and " " plus the trimmed text is typed again through SendKeys. For
               // example, typing "5" into an empty box gives " 5". The resent keys raise KeyUp
               // again, but " 5" starts with exactly one space and is left alone, so this does not
               // loop.
               if (tbx.Text.Length != 0 && (tbx.Text.Substring(0, 1) != " " || (tbx.Text.Length >= 2 && tbx.Text.Substring(0, 2) == "  "))) {
                  string tmp = tbx.Text.Trim();
                  tbx.Text = "";
                  if (tbx.AutoCompleteCustomSource.Count < 20 && tmp.Length == 1) { //bei Anzahl von weniger als 20 Einträgen wird nur Liste mit ersten Zahl/Buchstaben angezeigt
                     reset(tbx);
                  }
                  // SendKeys types into the focused control, and that is this box, since KeyUp
                  // came from it.
                  System.Windows.Forms.SendKeys.Send(" " + tmp);
               }
            } else if (e.KeyValue == 46) {//delete
               // Delete on an empty box or a lone space restores the single space and, for PLZ
               // boxes, reloads the PLZ list.
               if (tbx.Text.Length == 0 || (tbx.Text.Length == 1 && tbx.Text == " ")) {
                  reset(tbx);
                  System.Windows.Forms.SendKeys.Send(" ");
               }
            }
         } catch (Exception ex) {
            Globals.AddError(ex);
         }
      }
      /// <summary>
      /// Acts only on the four PLZ boxes, matched by control name: it clears the paired Ort box and
      /// adds the language's PLZ list to the suggestions. Ort boxes match no case and are left
      /// unchanged.
      /// </summary>
      private void reset(System.Windows.Forms.TextBox tbx) {
         switch (tbx.Name) {
            case "tbProPLZ": tbProOrt.Text = ""; loadPLZ(mAktLangProj, tbProPLZ);break;
            case "tbBauPLZ": tbBauOrt.Text = ""; loadPLZ(mAktLangBau, tbBauPLZ); break;
            case "tbPlanPLZ": tbPlanOrt.Text = ""; loadPLZ(mAktLangPlan, tbPlanPLZ); break;
            case "tbTragPLZ": tbTragOrt.Text = ""; loadPLZ(mAktLangTrag, tbTragPLZ); break;
         }
      }
      /// <summary>
      /// On entering an empty PLZ or Ort box, a space is typed so the full suggestion list opens at
      /// once.
      /// </summary>
      private void tb_Enter(object sender, EventArgs e) {
         try {
            System.Windows.Forms.TextBox tbx = sender as System.Windows.Forms.TextBox;
            if (tbx == null)
               return;
            if (tbx.Text.Length == 0) {
               tbx.Text = "";
               System.Windows.Forms.SendKeys.Send(" ");              
            }
         } catch (Exception ex) {
            Globals.AddError(ex);
         }
      }
      /// <summary>
      /// Does the same as tb_Enter for a mouse click into an empty box that already has focus,
      /// where Enter does not fire again.
      /// </summary>
      private void tb_Click(object sender, EventArgs e) {
         try {
            System.Windows.Forms.TextBox tbx = sender as System.Windows.Forms.TextBox;
            if (tbx == null)
               return;
            if (tbx.Text.Length == 0) {
               tbx.Text = "";
               System.Windows.Forms.SendKeys.Send(" ");
            }
         } catch (Exception ex) {
            Globals.AddError(ex);
         }
      }
   }
}
