/*
 * Modal form that lists materials in a BeaverMaterialTree, previews the selected material's
 * texture and remembers its screen position in user settings. Each constructor builds the
 * controls, loads materials with an optional copied group filter and restores the saved position.
 * Selecting a tree node redraws the preview. OK copies the tree's group and name into public
 * fields. Closing the form saves the position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using BeaverDll.Common;
using BeaverMaterialSelect;


namespace MaterialDlg
{
	/// <summary>
	/// Dialog for selecting a material with texture preview.
	/// </summary>
	public class ShowMaterialDlg : DevComponents.DotNetBar.Office2007Form
	{
	
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel ButtonPanel;

        private string msMatName = "";
        /// <summary>
        /// Set by the preview whenever the selected name resolves to a material, even if no image
        /// is shown.
        /// </summary>
        public BeaverDll.Common.DataSetMat mData;
        public string msMatNameKurz = "NH II";
        public string msMatNameLang = "NH II";
        public string msMatGrp = "Holz";
        private IniAwsFiles mMat = new IniAwsFiles();
        private System.Windows.Forms.PictureBox picBoxPreview;
        public BeaverDll.Common.intCollection mMatGrpFilter;
        private BeaverMaterialSelect.BeaverMaterialTree matTree;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.Controls.GroupPanel gBoxPreview;
        /// <summary>
        /// Shared Settings.Default instance, so every dialog reads and writes the same saved
        /// position.
        /// </summary>
        private MaterialDlg.Properties.Settings mProps = Properties.Settings.Default;

        public ShowMaterialDlg()
		{
			InitializeComponent();
            LoadMaterialFromFile();
            // On first use there is no stored position, so (300,300) is used.
            if (mProps.showMaterialDlg == null)
                mProps.showMaterialDlg = new BeaverDll.Common.FormLocation(300,300);
            this.Location = new Point(mProps.showMaterialDlg.X, mProps.showMaterialDlg.Y);
        }

        public ShowMaterialDlg(bool swapButtons)
        {
            InitializeComponent();
            LoadMaterialFromFile();
            // Runs after InitializeComponent because it moves the buttons that method creates.
            if (swapButtons) SwapButtons();
            LoadLocation();
        }

        public ShowMaterialDlg(BeaverDll.Common.intCollection matGrpFilter)
		{
            InitializeComponent();
            // The filter is copied before LoadMaterialFromFile because that method reads
            // mMatGrpFilter; with the order swapped, the tree would be built unfiltered.
            mMatGrpFilter = new BeaverDll.Common.intCollection(matGrpFilter);
            LoadMaterialFromFile();
            LoadLocation();
		}

        public ShowMaterialDlg(BeaverDll.Common.intCollection matGrpFilter, bool swapButtons)
        {
            InitializeComponent();
            mMatGrpFilter = new BeaverDll.Common.intCollection(matGrpFilter);
            LoadMaterialFromFile();
            if (swapButtons) SwapButtons();
            LoadLocation();
        }

        private void LoadLocation()
        {
            try
            {
                if (mProps.showMaterialDlg == null)
                    mProps.showMaterialDlg = new BeaverDll.Common.FormLocation(300, 300);
                this.Location = new Point(mProps.showMaterialDlg.X, mProps.showMaterialDlg.Y);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Reset restores every setting in this class to its default, including the saved dialog
        /// position.
        /// </summary>
        public static void ResetDialogPositions()
        {
            try
            {
                MaterialDlg.Properties.Settings.Default.Reset();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Exchanges the OK and Cancel positions and also hides the taskbar entry and minimize box.
        /// </summary>
        private void SwapButtons()
        {
            System.Drawing.Point temp = this.btnOK.Location;
            this.btnOK.Location = this.btnCancel.Location;
            this.btnCancel.Location = temp;

            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowMaterialDlg));
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.picBoxPreview = new System.Windows.Forms.PictureBox();
            this.matTree = new BeaverMaterialSelect.BeaverMaterialTree();
            this.gBoxPreview = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.ButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).BeginInit();
            this.gBoxPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.btnOK);
            this.ButtonPanel.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.ButtonPanel, "ButtonPanel");
            this.ButtonPanel.Name = "ButtonPanel";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OfficeBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OfficeBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // picBoxPreview
            // 
            this.picBoxPreview.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picBoxPreview, "picBoxPreview");
            this.picBoxPreview.Name = "picBoxPreview";
            this.picBoxPreview.TabStop = false;
            // 
            // matTree
            // 
            this.matTree.HideSelection = false;
            resources.ApplyResources(this.matTree, "matTree");
            this.matTree.ItemHeight = 16;
            this.matTree.Name = "matTree";
            this.matTree.rootExpand = true;
            this.matTree.selectedMatGroup = "";
            this.matTree.selectedMatName = "";
            this.matTree.selectedMatName2 = "";
            this.matTree.showOnlyMatGroups = false;
            this.matTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.matTree_AfterSelect);
            // 
            // gBoxPreview
            // 
            this.gBoxPreview.CanvasColor = System.Drawing.SystemColors.Control;
            this.gBoxPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gBoxPreview.Controls.Add(this.picBoxPreview);
            resources.ApplyResources(this.gBoxPreview, "gBoxPreview");
            this.gBoxPreview.Name = "gBoxPreview";
            // 
            // 
            // 
            this.gBoxPreview.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gBoxPreview.Style.BackColorGradientAngle = 90;
            this.gBoxPreview.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gBoxPreview.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBoxPreview.Style.BorderBottomWidth = 1;
            this.gBoxPreview.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gBoxPreview.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBoxPreview.Style.BorderLeftWidth = 1;
            this.gBoxPreview.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBoxPreview.Style.BorderRightWidth = 1;
            this.gBoxPreview.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBoxPreview.Style.BorderTopWidth = 1;
            this.gBoxPreview.Style.CornerDiameter = 4;
            this.gBoxPreview.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gBoxPreview.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gBoxPreview.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // ShowMaterialDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gBoxPreview);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.matTree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowMaterialDlg";
            this.Load += new System.EventHandler(this.SetMaterialDlg_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ShowMaterialDlg_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowMaterialDlg_FormClosing);
            this.ButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).EndInit();
            this.gBoxPreview.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Loads material data into mMat, gives the tree its own copy of the filter, then builds
        /// the tree items; expands the root and returns true only if building succeeded.
        /// </summary>
        private bool LoadMaterialFromFile()
        {
            mMat.LoadMaterial();

            if (mMatGrpFilter != null)
                matTree.mGrpFilter = new intCollection(mMatGrpFilter);

            if (matTree.CreateMaterialItems())
            {
                matTree.rootExpand = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// msMatName is set through the materialName setter before showing; here it is resolved to
        /// a short name and selected in the tree, and an unknown name leaves the selection
        /// unchanged.
        /// </summary>
        private void SetMaterialDlg_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.BringToFront();
                DataSetMat specData = matTree.theMat.GetMaterial(msMatName);
                if (specData != null)
                    matTree.selectedMatName = specData.MaterialKurz;
            }catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The getter returns the tree's current selection, not the value stored by the setter, and
        /// returns an empty string if reading the tree throws.
        /// </summary>
        public string materialName
        {
            get
            {
                try
                {
                    return matTree.selectedMatName;
                }
                catch
                { return ""; }
            }
            set { msMatName = value; }
        }

        public string VisuMaterialName
        {
            get
            {
                // Exact, case-sensitive match; the default group "Holz" yields "Standard".
                if (msMatGrp == "Glas") return "Glas";
                return "Standard";
            }
        }

        /// <summary>
        /// Returns silently, leaving the old preview, when the name is empty, the name is not
        /// found, the texture is empty or the file does not exist.
        /// </summary>
        private void ShowMaterialPreview()
        {

            string tempmat = matTree.selectedMatName;
            string textur = "";
            if (tempmat.Length <= 0) return;
            int erg = mMat.GetMatKeyFromName(tempmat);
            if (erg < 0) return;
            mData = mMat.mMaterial[erg];
            textur = mData.msTextur;


            if (textur.Length <= 0) return;

            string filePath = textur;
            // The Substring is safe because empty textures returned above. A leading '>' marks a
            // path relative to Globals.texturePath; otherwise the texture string is used as the
            // path as is. Example: ">WAND\STEEL.BMP" becomes Globals.texturePath +
            // "Wand\STEEL_alternativ.bmp".
            if (string.Compare(">", textur.Substring(0, 1)) == 0)
            {
                textur = textur.Substring(1, textur.Length - 1);
                if (string.Compare(textur, "WAND\\GRAU01.BMP") == 0)
                {
                    textur = "Wand\\GRAU01_alternativ.bmp";
                    filePath = Globals.texturePath + textur;
                }
                else
                {
                    if (string.Compare(textur, "WAND\\STEEL.BMP") == 0)
                    {
                        textur = "Wand\\STEEL_alternativ.bmp";
                        filePath = Globals.texturePath + textur;

                    }
                    else
                    {
                        filePath = Globals.texturePath + textur;
                    }
                }
            }
            if (!File.Exists(filePath)) return;

            // Image.FromFile keeps the file locked until the image is disposed, so the previous
            // image is released before it is replaced.
            if (picBoxPreview.Image != null)
                picBoxPreview.Image.Dispose();

            this.picBoxPreview.Image = Image.FromFile(filePath);
            // Stores the texture path with its '>' removed, not a material name.
            this.msMatNameLang = textur;
        }

        private void matTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowMaterialPreview();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // btnOK's own DialogResult is OK, so a modal form still closes with OK when this
                // returns early.
                if (!matTree.mLoadOk) return;

                // When the selection is not valid, the group and short name keep their earlier
                // values.
                if (matTree.isValid)
                {
                    msMatGrp  = matTree.selectedMatGroup;
                    msMatNameKurz = matTree.selectedMatName;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void ShowMaterialDlg_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form even while the tree has focus.
            if (e.KeyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void ShowMaterialDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The constructors fill this setting in, so the position is normally saved; Save
            // persists it to user-scope settings.
            if (mProps.showMaterialDlg != null)
            {
                mProps.showMaterialDlg.X = this.Location.X;
                mProps.showMaterialDlg.Y = this.Location.Y;
                mProps.Save();
            }
        }

	}
}
