/*
 * Finds timber elements in a project tree whose CNC position or saw-list position attribute equals
 * the entered text. The radio buttons set mESearchType through AllRadioButton_CheckedChanged,
 * which Load also calls so the label and search type start out on the CNC choice. With the
 * MDI-parent constructor, btnSearch_Click runs Search, which walks the tree's node IDs, collects
 * matches in mIcFoundIDs and marks them as found-element boxes in the view. In the external-call
 * mode set up by the tree constructor, the button instead parses the input as a number, adds it to
 * one of two lists and hands both lists to the RefreshFoundedTimbers event. The add-to-search
 * check box decides whether earlier results are kept.
 */
namespace Beaver.Forms.Generell {
    using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using BeaverDll;
	using BeaverDll.Common;
	using BeaverDll.View3D.XModel;
	using BeaverRes;
    using DevComponents.DotNetBar.Controls;
    using MCppLink;

    public class SearchForCompDlg : BeaverBaseForm {
		private intCollection mIcFoundIDs; //Hier werden die gefundenen Elemente-Nr. gespeichert, die dem Suchbegriff entsprechen.
		private Label lblEntryType;
		private Label lblError;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnListNr;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnCNC;
        private DevComponents.DotNetBar.Controls.CheckBoxX cBoxAddToSearch;
		private DevComponents.DotNetBar.Controls.TextBoxX tBoxEntryType;
        private DevComponents.DotNetBar.ButtonX btnSearch;
        /// <summary>
        /// Current search kind; Search maps CNC_Nummer to the attribute CNC_Pos and
        /// Saegelisten_Pos_Nummer to SLI_POS, and any other value leaves the attribute name empty.
        /// </summary>
        private eSearchType mESearchType;
        /// <summary>
        /// Saw-list position numbers collected in external-call mode; created only by the tree
        /// constructor and passed, together with mCNCNumbersNEM, to RefreshFoundedTimbers.
        /// </summary>
        private System.Collections.Generic.List<Int32> mListPosNumbersNEM;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxOnlyVisibleElements;
        /// <summary>
        /// CNC numbers collected in external-call mode; cleared together with mListPosNumbersNEM
        /// unless the add-to-search box is checked.
        /// </summary>
        private System.Collections.Generic.List<Int32> mCNCNumbersNEM;

		/// <summary>
		/// Der Konstruktor für das Dialogfenster zum finden/hinzufügen/markieren von Bauteilen.
		/// </summary>
		public SearchForCompDlg(MDIParent parent) : base(parent) {
			InitializeComponent();
			// Removes boxes and running objects still shown in the view, so only this dialog's
			// results are marked.
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.ClearRunningObjs();

			buttonCancelVisible = false;
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;
			SetOKButtonText = mMdiParent.StrMan.FindStringByKey("Finish"); //Button Text Fertig 
			// The visible-only filter is disabled only when neither the element-exists nor the
			// element-found sound is available; one of them is enough to keep it usable.
			if(!mMdiParent.mSounder.IsSoundAvailable((Int16)BeaverDll.eSoundTypes.elementExist) &&
				!mMdiParent.mSounder.IsSoundAvailable((Int16)BeaverDll.eSoundTypes.elementFound)) {
				this.cbxOnlyVisibleElements.Enabled = false;
			}
		}

		/// <summary>
        /// Constructor for the Nemetschek call. 
		/// </summary>
        public SearchForCompDlg(NCTreeStructW tree, bool isCalledFromNemetschek) {
            // This constructor has no MDI parent, so it builds its own StringManager and stores
            // the tree, which Search later reads through ProjectTree().
            mStrMan = new StringManager();
            mIsCalledFromNemetschek = isCalledFromNemetschek;
            SetProjectTree(tree);
            mListPosNumbersNEM = new List<int>();
            mCNCNumbersNEM = new List<int>();
            InitializeComponent();
            buttonCancelVisible = false;
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            // In external-call mode the dialog starts on CNC search; Load later syncs the label
            // and search type through AllRadioButton_CheckedChanged.
            if (mIsCalledFromNemetschek) {
                radioBtnCNC.Checked = true;
                //Taskbar displayed in this way, only when Nemetschek calls it.
                this.ShowInTaskbar = false;
                this.MinimizeBox = false;
            }
            SetOKButtonText = mStrMan.FindStringByKey("Finish"); //Button Text Fertig 
            // This constructor never passes mMdiParent to a base constructor, so the sounds are
            // asked from SoundControl directly, as mSounder does.
            if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed((Int16)BeaverDll.eSoundTypes.elementExist) &&
                !BeaverDll.Sounds.SoundControl.s_IsSoundListed((Int16)BeaverDll.eSoundTypes.elementFound)) {
                this.cbxOnlyVisibleElements.Enabled = false;
            }
        }

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForCompDlg));
            this.lblError = new System.Windows.Forms.Label();
            this.lblEntryType = new System.Windows.Forms.Label();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBtnListNr = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBtnCNC = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cBoxAddToSearch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tBoxEntryType = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnSearch = new DevComponents.DotNetBar.ButtonX();
            this.cbxOnlyVisibleElements = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Name = "lblError";
            // 
            // lblEntryType
            // 
            resources.ApplyResources(this.lblEntryType, "lblEntryType");
            this.lblEntryType.Name = "lblEntryType";
            // 
            // groupBox1
            // 
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.groupBox1.Controls.Add(this.radioBtnListNr);
            this.groupBox1.Controls.Add(this.radioBtnCNC);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // 
            // 
            this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox1.Style.BackColorGradientAngle = 90;
            this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderBottomWidth = 1;
            this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderLeftWidth = 1;
            this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderRightWidth = 1;
            this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderTopWidth = 1;
            this.groupBox1.Style.CornerDiameter = 4;
            this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBtnListNr
            // 
            this.radioBtnListNr.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBtnListNr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBtnListNr.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBtnListNr, "radioBtnListNr");
            this.radioBtnListNr.Name = "radioBtnListNr";
            this.radioBtnListNr.CheckedChanged += new System.EventHandler(this.AllRadioButton_CheckedChanged);
            // 
            // radioBtnCNC
            // 
            this.radioBtnCNC.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBtnCNC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBtnCNC.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBtnCNC.Checked = true;
            this.radioBtnCNC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioBtnCNC.CheckValue = "Y";
            resources.ApplyResources(this.radioBtnCNC, "radioBtnCNC");
            this.radioBtnCNC.Name = "radioBtnCNC";
            this.radioBtnCNC.CheckedChanged += new System.EventHandler(this.AllRadioButton_CheckedChanged);
            // 
            // cBoxAddToSearch
            // 
            // 
            // 
            // 
            this.cBoxAddToSearch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cBoxAddToSearch, "cBoxAddToSearch");
            this.cBoxAddToSearch.Name = "cBoxAddToSearch";
            // 
            // 
            // 
            this.tBoxEntryType.Border.Class = "TextBoxBorder";
            this.tBoxEntryType.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tBoxEntryType, "tBoxEntryType");
            this.tBoxEntryType.Name = "tBoxEntryType";
            // 
            // btnSearch
            // 
            this.btnSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cbxOnlyVisibleElements
            // 
            // 
            // 
            // 
            this.cbxOnlyVisibleElements.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbxOnlyVisibleElements, "cbxOnlyVisibleElements");
            this.cbxOnlyVisibleElements.Name = "cbxOnlyVisibleElements";
            // 
            // SearchForCompDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.cbxOnlyVisibleElements);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.tBoxEntryType);
            this.Controls.Add(this.cBoxAddToSearch);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblEntryType);
            this.Controls.Add(this.lblError);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SearchForCompDlg";
            this.Load += new System.EventHandler(this.SearchForCompDlg_Load);
            this.Controls.SetChildIndex(this.lblError, 0);
            this.Controls.SetChildIndex(this.lblEntryType, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.cBoxAddToSearch, 0);
            this.Controls.SetChildIndex(this.tBoxEntryType, 0);
            this.Controls.SetChildIndex(this.btnSearch, 0);
            this.Controls.SetChildIndex(this.cbxOnlyVisibleElements, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Raised in external-call mode with the CNC list as the first argument and the saw-list
        /// list as the second.
        /// </summary>
        public event IsReadyToRefreshFoundTimbers RefreshFoundedTimbers;

		/// <summary>
		/// Setzt die Suchart entsprechend dem gewählten Radiobutton.
		/// </summary>
		private void AllRadioButton_CheckedChanged(object sender, System.EventArgs e) {
			try {
                DevComponents.DotNetBar.Controls.CheckBoxX senderElement = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
				// Unchecking a radio button also raises CheckedChanged; only the newly checked
				// button changes the label and mESearchType.
				if (senderElement != null && senderElement.Checked) {
					switch(senderElement.Name) {
						case "radioBtnCNC": {
							lblEntryType.Text = radioBtnCNC.Text + ":";
							mESearchType = eSearchType.CNC_Nummer;
							break;
						}
						case "radioBtnListNr": {
							lblEntryType.Text = radioBtnListNr.Text + ":"; 
							mESearchType = eSearchType.Saegelisten_Pos_Nummer;
							break;
						}
					}
				}
			} catch(Exception ex) {
				Globals.AddError(ex);
			}
		}

        /// <summary>
        /// Lets code outside the dialog show or hide the red error hint.
        /// </summary>
        public void SetErrorVisible(bool vis) {
            lblError.Visible = vis;
        }

        /// <summary>
        /// Reaktion auf das Klicken des Such-Buttons.
        /// Sucht in der MDI-Struktur nach einem Element, dessen dazugehörige ID in der mIcFoundIDs gespeichert wird.
        /// Findet die Methode des Sortierten Sucherelements Übereinstimmungen in der Struktur, werden diese in der Ansicht markiert.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, System.EventArgs e) {
            try {
                // In normal mode, boxes from a previous search are removed before the new search
                // runs.
                if (!mIsCalledFromNemetschek) {
                    mMdiParent.view.ClearBoxes();
                } else {
                    // External-call mode: the input is added as a number to the list for the
                    // current search type and both lists are sent; the return skips Search and the
                    // view update.
                    if (mESearchType == eSearchType.CNC_Nummer) {
                        try {
                            // With add-to-search unchecked both lists are emptied, so the event
                            // receives only this number; for example, input 42 gives a CNC list of
                            // [42] and an empty saw-list list.
                            if (!cBoxAddToSearch.Checked) {
                                mCNCNumbersNEM.Clear();
                                mListPosNumbersNEM.Clear();
                            }
                            // Convert.ToInt32 throws on text such as "12a" or a number out of
                            // Int32 range; the catch then shows the error label, and any clearing
                            // already done stays in place.
                            mCNCNumbersNEM.Add(Convert.ToInt32(tBoxEntryType.Text));
                            RefreshFoundedTimbers(mCNCNumbersNEM, mListPosNumbersNEM);
                        } catch (Exception) {
                            lblError.Visible = true;
                        }
                        //only one search Possible
                        return;
                    } else {
                        try {
                            if (!cBoxAddToSearch.Checked) {
                                mListPosNumbersNEM.Clear();
                                mCNCNumbersNEM.Clear();
                            }
                            mListPosNumbersNEM.Add(Convert.ToInt32(tBoxEntryType.Text));
                            RefreshFoundedTimbers(mCNCNumbersNEM, mListPosNumbersNEM);
                        } catch (Exception) {
                            lblError.Visible = true;
                        }
                        //only one search Possible
                        return;
                    }
                }
                // A false result, whether from no match or from an exception caught inside Search,
                // shows the error hint.
                if (!Search()) {
                    lblError.Visible = true;        //Makes a hint for the user that his input has no real reference                                        
                } else {
                    lblError.Visible = false;
                    // Every collected ID is marked, including IDs kept from earlier searches when
                    // add-to-search is checked.
                    foreach (intObj intval in mIcFoundIDs) {
                        //Timbers are displayed blinking
                        mMdiParent.view.SetBoxElement(eBoxTypes.FoundedElement, new VecXYZ(), intval.mVal);
                    }
                }
                // Redraws the boxes on both paths, so cleared boxes also disappear when nothing
                // was found.
                mMdiParent.view.RefreshBoxes();
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Liste der gefundenen IDs in der Struktur.
        /// </summary>
        /// <returns></returns>
        private bool Search() {
            try {
                // Without add-to-search each search starts a fresh collection; with it, earlier
                // IDs remain and new matches are appended.
                if (!cBoxAddToSearch.Checked) {
                    mIcFoundIDs = new intCollection();
                }
                // Covers the first search made with add-to-search already checked, when no
                // collection exists yet.
                if (mIcFoundIDs == null) {
                    mIcFoundIDs = new intCollection();
                }
                NCTreeStructW currTree = null;
                if (!mIsCalledFromNemetschek) {
                    currTree = mMdiParent.NcTree;
                } else {
                    currTree = ProjectTree();
                }
                // A missing tree, or a tree with no IDs, counts as not found.
                if (currTree == null)
                    return false;
                longArrayW aIDs = currTree.BOUGH_GetTreeIDArray(0, 10000, 19999);
                if (aIDs == null || aIDs.Count < 1)
                    return false;
                string attributeName = "";
                switch (mESearchType) {
                    case eSearchType.CNC_Nummer: {
                            attributeName = "CNC_Pos";
                            break;
                        }
                    case eSearchType.Saegelisten_Pos_Nummer: {
                            attributeName = "SLI_POS";
                            break;
                        }
                    default: {
                            break;
                        }
                }
                bool found = false;
                for (int i = 0; i < aIDs.Count; i++) {
                    if (currTree.NODE_SetAsCurrent(aIDs.ItemVal(i))) {
                        string currentVal;
                        currentVal = Beaver.Common.TreeCNC.GetAttibuteString(currTree, attributeName);
                        // Nodes with an empty attribute value are skipped, so an empty input can
                        // never match anything.
                        if (currentVal.Length >= 1) {
                            // string.Compare compares the whole text, case- and
                            // culture-sensitively; for example, input "7" does not match a stored
                            // value "07".
                            if (string.Compare(currentVal, tBoxEntryType.Text) == 0) {
                                found = true;
                                // With the visible-only filter, a node whose model object in
                                // D3DModelCache has mIsActiveToView false is left out, even though
                                // found has already been set to true at this point.
                                if (cbxOnlyVisibleElements.Checked) {
                                    Boolean IsCurrentElementDeactivated = false;
                                    foreach (MBaseObj objectElm in mMdiParent.D3DModelCache.objCollection) {
                                        if (objectElm.mTreeID == currTree.NODE_GetCurrentID() &&
                                           objectElm.mIsActiveToView == false) {
                                            IsCurrentElementDeactivated = true;
                                        }
                                    }
                                    if (IsCurrentElementDeactivated)
                                        continue;
                                }
                                // A FindVal result below zero means the ID is not stored yet,
                                // which keeps duplicates out when results build up over several
                                // searches.
                                if (mIcFoundIDs.FindVal(currTree.NODE_GetCurrentID()) < 0) {
                                    mIcFoundIDs.Add(currTree.NODE_GetCurrentID());
                                }
                            }
                        }
                    }
                }
                // found alone is not enough: if every match was skipped by the visibility filter
                // and the collection is empty, the result is false.
                if (mIcFoundIDs.Count <= 0) {
                    found = false;
                }
                return found;
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
            return false;
        }
        private void SearchForCompDlg_Load(object sender, EventArgs e) {
            // Runs the radio handler once for the CNC button, which the designer checks by
            // default, so the label text and mESearchType match it before the first search.
            AllRadioButton_CheckedChanged(radioBtnCNC, null);
        }
	} //eof class
} //eof namespace
