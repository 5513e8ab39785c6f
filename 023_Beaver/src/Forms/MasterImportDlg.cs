/*
 * Asks where imported data should go. It lists the storeys under the project's building in a combo
 * box, lets the user create a new storey, and collects a building-section name and level. Picking
 * an entry at once makes that storey current in the project, so the combo position also serves as
 * the storey index. On load, the name box is filled according to the import source, and
 * mdBuildSecNiveau comes from the incoming tree; after OK the caller reads mBuildSecName and
 * buildSectionNiveau.
 */
using System;
using System.Windows.Forms;
using DoubleEdit;

using Beaver;
using MCppLink;

namespace Beaver.Forms
{
	public class MasterImportDlg : BeaverBaseForm
	{
		private System.Windows.Forms.Label labelSelStorey;
		private System.Windows.Forms.ComboBox comboBoxStorey;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label labelBuildSecName;
		private System.Windows.Forms.TextBox textBoxBuildSecName;
		private System.Windows.Forms.Label labelBuildSecLevel;
		private DoubleEdit.DoubleBox doubleBoxBuildSecNiveau;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxStorey;
		private DevComponents.DotNetBar.ButtonX buttonNewStorey;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxBuildSection;

		private ProjectData mProject;
		private NCTreeStructW mNewTree;
		public string mStoreyName = "", mBuildSecName = "";
		public double mdStoreyNiveau, mdBuildSecNiveau;
		/// <summary>
		/// Chooses which fixed label SetBoxBuildSecName returns.
		/// </summary>
		private bool mIsFromHRB;

		public MasterImportDlg(MDIParent parent, ProjectData project, NCTreeStructW newTree, double refHeigth, bool IsFromHRB)
			: base(parent)
		{
			InitializeComponent();

			mProject = project;
			mNewTree = newTree;
			mIsFromHRB = IsFromHRB;

			double dNiv = 0.0;
			mProject.GetNiveau(mProject.CurrentStoreyID, ref dNiv);
			// The level box starts at the caller's reference height, not at the current storey's
			// level.
			doubleBoxBuildSecNiveau.dValue = refHeigth;
		}

		public bool EnabledButtonNewStorey
		{
			set { buttonNewStorey.Enabled = value; }
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterImportDlg));
            this.comboBoxStorey = new System.Windows.Forms.ComboBox();
            this.labelSelStorey = new System.Windows.Forms.Label();
            this.doubleBoxBuildSecNiveau = new DoubleEdit.DoubleBox();
            this.labelBuildSecLevel = new System.Windows.Forms.Label();
            this.textBoxBuildSecName = new System.Windows.Forms.TextBox();
            this.labelBuildSecName = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.groupBoxStorey = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonNewStorey = new DevComponents.DotNetBar.ButtonX();
            this.groupBoxBuildSection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBoxStorey.SuspendLayout();
            this.groupBoxBuildSection.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxStorey
            // 
            this.comboBoxStorey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxStorey, "comboBoxStorey");
            this.comboBoxStorey.Name = "comboBoxStorey";
            this.comboBoxStorey.SelectedIndexChanged += new System.EventHandler(this.comboBoxStorey_SelectedIndexChanged);
            // 
            // labelSelStorey
            // 
            this.labelSelStorey.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelSelStorey, "labelSelStorey");
            this.labelSelStorey.Name = "labelSelStorey";
            // 
            // doubleBoxBuildSecNiveau
            // 
            this.doubleBoxBuildSecNiveau.decimalPlaces = 0;
            this.doubleBoxBuildSecNiveau.dValue = 0;
            resources.ApplyResources(this.doubleBoxBuildSecNiveau, "doubleBoxBuildSecNiveau");
            this.doubleBoxBuildSecNiveau.MeasureTyp = DoubleEdit.eMeasureTyp._m;
            this.doubleBoxBuildSecNiveau.Name = "doubleBoxBuildSecNiveau";
            // 
            // labelBuildSecLevel
            // 
            this.labelBuildSecLevel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBuildSecLevel, "labelBuildSecLevel");
            this.labelBuildSecLevel.Name = "labelBuildSecLevel";
            // 
            // textBoxBuildSecName
            // 
            resources.ApplyResources(this.textBoxBuildSecName, "textBoxBuildSecName");
            this.textBoxBuildSecName.Name = "textBoxBuildSecName";
            // 
            // labelBuildSecName
            // 
            this.labelBuildSecName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBuildSecName, "labelBuildSecName");
            this.labelBuildSecName.Name = "labelBuildSecName";
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // groupBoxStorey
            // 
            this.groupBoxStorey.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxStorey.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxStorey.Controls.Add(this.buttonNewStorey);
            this.groupBoxStorey.Controls.Add(this.comboBoxStorey);
            this.groupBoxStorey.Controls.Add(this.labelSelStorey);
            resources.ApplyResources(this.groupBoxStorey, "groupBoxStorey");
            this.groupBoxStorey.Name = "groupBoxStorey";
            // 
            // 
            // 
            this.groupBoxStorey.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxStorey.Style.BackColorGradientAngle = 90;
            this.groupBoxStorey.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxStorey.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxStorey.Style.BorderBottomWidth = 1;
            this.groupBoxStorey.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxStorey.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxStorey.Style.BorderLeftWidth = 1;
            this.groupBoxStorey.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxStorey.Style.BorderRightWidth = 1;
            this.groupBoxStorey.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxStorey.Style.BorderTopWidth = 1;
            this.groupBoxStorey.Style.CornerDiameter = 4;
            this.groupBoxStorey.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxStorey.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxStorey.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // buttonNewStorey
            // 
            this.buttonNewStorey.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonNewStorey.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonNewStorey, "buttonNewStorey");
            this.buttonNewStorey.Name = "buttonNewStorey";
            this.buttonNewStorey.Click += new System.EventHandler(this.buttonNewStorey_Click);
            // 
            // groupBoxBuildSection
            // 
            this.groupBoxBuildSection.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxBuildSection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxBuildSection.Controls.Add(this.doubleBoxBuildSecNiveau);
            this.groupBoxBuildSection.Controls.Add(this.labelBuildSecName);
            this.groupBoxBuildSection.Controls.Add(this.labelBuildSecLevel);
            this.groupBoxBuildSection.Controls.Add(this.textBoxBuildSecName);
            resources.ApplyResources(this.groupBoxBuildSection, "groupBoxBuildSection");
            this.groupBoxBuildSection.Name = "groupBoxBuildSection";
            // 
            // 
            // 
            this.groupBoxBuildSection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxBuildSection.Style.BackColorGradientAngle = 90;
            this.groupBoxBuildSection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxBuildSection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBuildSection.Style.BorderBottomWidth = 1;
            this.groupBoxBuildSection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxBuildSection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBuildSection.Style.BorderLeftWidth = 1;
            this.groupBoxBuildSection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBuildSection.Style.BorderRightWidth = 1;
            this.groupBoxBuildSection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBuildSection.Style.BorderTopWidth = 1;
            this.groupBoxBuildSection.Style.CornerDiameter = 4;
            this.groupBoxBuildSection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxBuildSection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxBuildSection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // MasterImportDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.groupBoxBuildSection);
            this.Controls.Add(this.groupBoxStorey);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MasterImportDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.MasterImportDlg_Load);
            this.Controls.SetChildIndex(this.labelInfo, 0);
            this.Controls.SetChildIndex(this.groupBoxStorey, 0);
            this.Controls.SetChildIndex(this.groupBoxBuildSection, 0);
            this.groupBoxStorey.ResumeLayout(false);
            this.groupBoxBuildSection.ResumeLayout(false);
            this.groupBoxBuildSection.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void MasterImportDlg_Load(object sender, System.EventArgs e)
		{
			NCTreeStructW ncTree = mProject.NcTree;
			comboBoxStorey.Items.Clear();

			if (ncTree.NODE_SetAsCurrent(mProject.CurrentStoreyID))
			{
				comboBoxStorey.Text = ncTree.NODE_GetName();

				mProject.GoToBuilding();
				int iCntKids = ncTree.NODE_ClientGetCnt();
				for (int i = 0; i < iCntKids; i++)
				{
					// The building node is entered again on each pass because
					// NODE_ClientSetAsCurrent moves the tree's current node down to a child.
					mProject.GoToBuilding();
					if (ncTree.NODE_ClientSetAsCurrent(i) > 0)
					{
						string sName = ncTree.NODE_GetName();
						// Only the entry of the current storey becomes selected; the selection
						// fires SetCurrentStorey with its index.
						int nIdx = comboBoxStorey.Items.Add(sName);
						if (ncTree.NODE_GetCurrentID() == mProject.CurrentStoreyID)
							comboBoxStorey.SelectedIndex = nIdx;
					}
				}
			}
			else
			{
				// With no current storey, a single placeholder entry is added and selected, which
				// calls SetCurrentStorey(0).
				comboBoxStorey.SelectedIndex = comboBoxStorey.Items.Add(mMdiParent.StrMan.proj.Unbekannt);
			}

			// The loop left a child node current, so the storey is made current again before the
			// new tree is read.
			if (ncTree.NODE_SetAsCurrent(mProject.CurrentStoreyID))
			{
				if (mNewTree.NODE_ClientGetCnt() > 0)
				{
					mNewTree.NODE_ClientSetAsCurrent(0);
					textBoxBuildSecName.Text = SetBoxBuildSecName();
					// Example: a first movement with dValZ 2.75 gives mdBuildSecNiveau 2.75, while
					// the level box keeps refHeigth.
					MovementW mv = mNewTree.NODE_MovementGet(0);
					if (mv != null)
					{
						mdBuildSecNiveau = mv.dValZ;
					}
				}
			}
		}

		private string SetBoxBuildSecName()
		{
			if (mIsFromHRB)
				return mMdiParent.StrMan.proj.Grundrisz;
			else if (!mIsFromHRB)
				return mMdiParent.StrMan.roof.Dachkonst;
			return mNewTree.NODE_GetName();
		}

		public double buildSectionNiveau
		{
			get { return doubleBoxBuildSecNiveau.dValue; }
			set { doubleBoxBuildSecNiveau.dValue = value; }
		}

		protected override bool EndOK()
		{
			// Hands the typed name to the caller; the input is accepted as it is.
			mBuildSecName = textBoxBuildSecName.Text;
			return true;
		}

		private void buttonNewStorey_Click(object sender, System.EventArgs e)
		{
			// The new-storey dialog is prefilled with the current level. Only when it is confirmed
			// and CreateStorey succeeds is the name appended and selected, and
			// SelectedIndexChanged then makes that storey current.
			using (CreateStoreyDlg dlg = new CreateStoreyDlg(false, mMdiParent, true))
			{
				dlg.mdNiveau = doubleBoxBuildSecNiveau.dValue;
				dlg.ShowDialog();
				if (dlg.isOK)
				{
					if (mProject.CreateStorey(dlg.mName, dlg.mdNiveau, false, dlg.mdFFB))
					{
						int nIndex = comboBoxStorey.Items.Add(dlg.mName);
						comboBoxStorey.SelectedIndex = nIndex;
						comboBoxStorey.Text = dlg.mName;
						doubleBoxBuildSecNiveau.dValue = dlg.mdNiveau;
					}
				}
			}
		}

		private void comboBoxStorey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo position is passed directly as the storey index.
			mProject.SetCurrentStorey(comboBoxStorey.SelectedIndex);
		}
	}
}
