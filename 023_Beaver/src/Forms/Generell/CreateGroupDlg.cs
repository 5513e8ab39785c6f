/*
 * Asks for a group name, prefilled with the localized string for the key "Gruppe", and exposes it
 * through groupName. The two-argument constructor also loads the build section names of the given
 * storey and adds a red hint label. On each text change, a name equal to one of them shows the
 * hint, disables the accept button and blocks the Return key. With the one-argument constructor no
 * names are loaded, so mbName stays false and Return is never forwarded to the base form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Commands;
using Beaver.Common;
using BeaverDll.Common;
using BeaverExplorer;
using DevComponents.DotNetBar.Controls;
using stringCollection = BeaverDll.Common.stringCollection;

namespace Beaver.Forms.Generell
{
    public class CreateGroupDlg : BeaverBaseForm
    {
        private MDIParent mMdi;
        private CmdMdiBase mCMD;
        private Label label1;
        private Label lblHint;
        private stringCollection mcBuildSecNames;

        /// <summary>
        /// True only after a text change found no existing build section name equal to the text;
        /// gates the Return key.
        /// </summary>
        private bool mbName = false;
        private TextBoxX textBox1;
        public CheckBoxX cbMoldsAndPartsList;
        private IContainer components;

        public CreateGroupDlg(CmdMdiBase cmd)
        {
            InitializeComponent();
            mCMD = cmd;
            mMdi = cmd.Mdi;
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            this.SetOKButtonText = mMdi.StrMan.genRL.Uebernimm;
            buttonAcceptEnable = true;
            textBox1.Text = mMdi.StrMan.FindStringByKey("Gruppe");
        }

        public CreateGroupDlg(CmdMdiBase cmd, int CurrentStoreyID)
        {
            InitializeComponent();
            // The hint label must exist before textBox1.Text is set below, because that assignment
            // raises TextChanged, which writes to lblHint once the name list is loaded.
            CreateLblHint();
            mCMD = cmd;
            mMdi = cmd.Mdi;
            mcBuildSecNames = TreeCNC.GetBuildSecNames(mMdi.NcTree, CurrentStoreyID);
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            this.SetOKButtonText = mMdi.StrMan.genRL.Uebernimm;
            buttonAcceptEnable = true;
            textBox1.Text = mMdi.StrMan.FindStringByKey("Gruppe");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateGroupDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cbMoldsAndPartsList = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox1
            // 
            this.textBox1.Border.Class = "TextBoxBorder";
            this.textBox1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // cbMoldsAndPartsList
            // 
            this.cbMoldsAndPartsList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbMoldsAndPartsList.Checked = true;
            this.cbMoldsAndPartsList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMoldsAndPartsList.CheckValue = "Y";
            resources.ApplyResources(this.cbMoldsAndPartsList, "cbMoldsAndPartsList");
            this.cbMoldsAndPartsList.Name = "cbMoldsAndPartsList";
            this.cbMoldsAndPartsList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CreateGroupDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.cbMoldsAndPartsList);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CreateGroupDlg";
            this.Load += new System.EventHandler(this.CreateGroupDlg_Load);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.Controls.SetChildIndex(this.cbMoldsAndPartsList, 0);
            this.ResumeLayout(false);

        }

        #endregion
        private void CreateGroupDlg_Load(object sender, EventArgs e)
        {
            textBox1.SelectAll();

        }

        private void CreateLblHint()
        {
            // Enlarges the form to make room for the hint label at (8, 80).
            this.Size = new Size(432, 175);

            lblHint = new Label();
            lblHint.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold, GraphicsUnit.Point, (Byte)(0));
            lblHint.ForeColor = Color.Red;
            lblHint.Size = new Size(232, 16);
            lblHint.Location = new Point(8, 80);
            lblHint.Name = "lblHint";
            lblHint.TabIndex = 0;
            lblHint.Visible = true;
            lblHint.Enabled = true;
            lblHint.Text = "";
            this.Controls.Add(lblHint);
            lblHint.BringToFront();
        }

        /// <summary>
        /// Culture-sensitive, case-sensitive comparison against each existing name. The first match
        /// sets the hint and returns; every non-match clears it, so after the loop the state shows
        /// whether any name matched. An empty list leaves the state untouched.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (mcBuildSecNames == null)
                return;

            foreach (string s in mcBuildSecNames)
            {
                if (string.Compare(textBox1.Text, s) == 0)
                {
                    lblHint.Text = mMdi.StrMan.FindStringByKey("Name-Exists");
                    buttonAcceptEnable = false;
                    mbName = false;
                    return;
                }
                else
                {
                    lblHint.Text = "";
                    buttonAcceptEnable = true;
                    mbName = true;
                }
            }
        }

        public string groupName
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        /// <summary>
        /// Return reaches the base handler only while the name is valid; every other key stops
        /// here.
        /// </summary>
        protected override void BeaverBaseForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (!mbName)
                return;
            if (e.KeyCode == Keys.Return)
                base.BeaverBaseForm_KeyDown(sender, e);
        }
    }
}
