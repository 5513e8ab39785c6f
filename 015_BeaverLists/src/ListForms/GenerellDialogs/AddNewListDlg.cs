namespace BeaverLists.ListForms.GenerellDialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using BeaverLists.CommonList;

    using BeaverDll.Common;

    /// <summary>
    /// Zeigt dem Benutzer die verschiedenen Listen an und bietet die Möglichkeit daraus Listen auszuwählen die
    /// erstellt werden sollen. Auch Erstellungs-Optionen können direkt vorgenommen werden
    /// </summary>
    public class AddNewListDlg : ListsBaseDlg
    {
        /// <summary>
        /// True only when built from a string collection; it switches where the names come from and
        /// which items start ticked.
        /// </summary>
        private bool mbForPrintPrieview = false;

		#region Windows-Controls
		/// <summary>
		/// die 'MDI-Parent'-Instanz
		/// </summary>
		private ListMDI mMdi = null;
        private ListsStringManager mStrMan = null;

        private stringCollection mSelLists = null;
		// ----- für die Erstellungs-Optionen -----
		private OptionsDlg mOpts = null;
		private System.Windows.Forms.CheckedListBox checkedListBox;
        private System.Windows.Forms.GroupBox grpBoxListSelection;
		private System.Windows.Forms.CheckBox checkBoxOptions;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Für das PrintPreview
		/// </summary>
		/// <param name="sColl"></param>
		public AddNewListDlg(BeaverDll.Common.stringCollection sColl)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// No creation options in print-preview mode.
			checkBoxOptions.Visible = false;

			StandardButtonsVisible(false, eVisibleBtns.both);

			mbForPrintPrieview = true;
			// Unhooked so that Load does not refill the box from the string manager and replace
			// the collection passed in.
			this.Load -= new System.EventHandler(this.AddNewListDlg_Load);
			// Filled at once because Load no longer does it in this mode.
			FillListBox(sColl);
		}
		public void SwapButtons()
		{
			swapButtons();
		}
		/// <summary>
		/// Diesen Kontruktor sollte man verwenden, um diesen Dialog aufzurufen
		/// </summary>
        /// <param name="parent">ListMDI</param>
		public AddNewListDlg(ListMDI parent) : base(parent.TheProjekt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			if (parent != null)
			{
				mMdi		= parent;
				mStrMan		= mMdi.TheProjekt.StringMan;
			}

			StandardButtonsVisible(false, eVisibleBtns.both);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewListDlg));
            this.checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.grpBoxListSelection = new System.Windows.Forms.GroupBox();
            this.checkBoxOptions = new System.Windows.Forms.CheckBox();
            this.grpBoxListSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkedListBox
            // 
            this.checkedListBox.CheckOnClick = true;
            resources.ApplyResources(this.checkedListBox, "checkedListBox");
            this.checkedListBox.Name = "checkedListBox";
            // 
            // grpBoxListSelection
            // 
            this.grpBoxListSelection.Controls.Add(this.checkedListBox);
            resources.ApplyResources(this.grpBoxListSelection, "grpBoxListSelection");
            this.grpBoxListSelection.Name = "grpBoxListSelection";
            this.grpBoxListSelection.TabStop = false;
            // 
            // checkBoxOptions
            // 
            resources.ApplyResources(this.checkBoxOptions, "checkBoxOptions");
            this.checkBoxOptions.Name = "checkBoxOptions";
            // 
            // AddNewListDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkBoxOptions);
            this.Controls.Add(this.grpBoxListSelection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewListDlg";
            this.Load += new System.EventHandler(this.AddNewListDlg_Load);
            this.Controls.SetChildIndex(this.grpBoxListSelection, 0);
            this.Controls.SetChildIndex(this.checkBoxOptions, 0);
            this.grpBoxListSelection.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
		#endregion Windows-Controls

        /// <summary>
        /// enthält die Namen der List-Titel die vom Benutzer ausgewählt wurden.
        /// </summary>
        public BeaverDll.Common.stringCollection SelectedLists
        {
            get
            {
                // Until OK has run this returns a fresh empty collection each time, so changes
                // made to it are not kept.
                if (this.mSelLists == null)
                    return new BeaverDll.Common.stringCollection();

                return this.mSelLists;
            }
        }
		/// <summary>
		/// Null unless the options box was ticked and the options dialog ended with OK.
		/// </summary>
		public OptionsDlg NewSelection
		{
			get
			{
				return this.mOpts;
			}
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void btnOK_Click(object sender, System.EventArgs e)
		{

			// The options dialog runs before the selection is read; cancelling it leaves mOpts
			// null, but the chosen lists are still returned.
			if( this.checkBoxOptions.Checked == true ) 
			{
				OptionsDlg optData = new OptionsDlg(this.mProj, this.mProj.ProjectInfo.mCurrStorey, this.mProj.ProjectInfo.mCurrBuildSec, this.mProj.ProjectInfo.mCurrLayerNum, true);
				if( this.mProj.ParentMDI != null )
					optData.HiTim = this.mProj.ParentMDI.HiTim;
				
				if (optData.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					mOpts = optData;
			}

			SetListsToCreate();
		}

        /// <summary>
        /// Das Listenfeld wird gefüllt.
        /// </summary>
        private void FillListBox(BeaverDll.Common.stringCollection lists)
        {		
			// In normal mode without a string manager the box stays empty and nothing is ticked.
			if (this.mStrMan == null && !mbForPrintPrieview)
                return;     // Kein StringManager vorhanden; ohne aber kann nix gemacht werden
            
            try
            {
                checkedListBox.Items.Clear();
                // Die Einzelliste ausgeben
                if (!mbForPrintPrieview)
                    lists = ListDefaults.ListNames(this.mStrMan);

                int i = 0;
                foreach (string singList in lists)
                {
                    checkedListBox.Items.Add(singList, false);

                    if (mbForPrintPrieview == true)
					{
						// Print preview ticks only the first item.
						if (i < 1) 
                            checkedListBox.SetItemChecked(checkedListBox.Items.IndexOf( singList ), true);	

						i++;
					}
					else
					{
						// Pre-ticks a list when an open list window's title exactly matches its
						// name, case-sensitive; this needs mMdi to be set.
						foreach(System.Windows.Forms.Form Form in this.mMdi.MdiChildren)
						{
							if (Form is BaseList)
							{
								BaseList TheForm = Form as BaseList;
								if(TheForm != null)
								{
									if(singList == TheForm.Text)
									{
										checkedListBox.SetItemChecked(checkedListBox.Items.IndexOf( singList ), true);
									}
								}
							}
						}
					}
                }
            }
            catch (Exception ex)
            {
                // The error is logged and whatever items were added before it stay in the box.
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Es müssen noch jene Listen übergeben werden die in der ListCheckBox markiert wurden.
        /// </summary>
        private void SetListsToCreate()
        {
            try
            {
                this.mSelLists = new BeaverDll.Common.stringCollection();
                int Count = checkedListBox.CheckedIndices.Count;
                for (int i = 0; i < Count; i++)
                {
                    // CheckedIndices run in ascending order, so the result keeps the order of the
                    // box; empty names are dropped.
                    string itemName = checkedListBox.Items[checkedListBox.CheckedIndices[i]].ToString();
                    if (itemName != null && itemName.Length >= 1)
                        this.mSelLists.Add(itemName);
                }

                // Setting DialogResult closes the modal dialog with OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                // On failure the dialog closes as Cancel, and the selection may be partly filled.
                this.DialogResult = DialogResult.Cancel;
            }
        }

		private void AddNewListDlg_Load(object sender, System.EventArgs e)
		{
			// Null is enough here because normal mode ignores the argument.
			FillListBox(null);			
		}
    }
}
