/*
 * Asks for a new layer name and rejects names already used by the project's layers for the active
 * child view. The existing names are read once in the constructor, and an optional default name is
 * put into the text box on Load. EndOK checks the typed text against the list before closing with
 * OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms.Generell
{
    class CreateLayerDlg : BeaverBaseForm
    {
        private MDIParent mMdi;
        private Label labelName;
        private Label label1;
        private TextBoxX textBoxName;
        private List<string> listLayer;
        private IContainer components;

        /// <summary>
        /// Empty means no default; Load fills the text box only when this has characters.
        /// </summary>
        string mDefaultName = "";

        internal CreateLayerDlg(MDIParent mdi)
        {
            InitializeComponent();
            mMdi = mdi;
            listLayer = mMdi.project.LayerFillList((ChildViewBase)mMdi.ActiveChild, false);
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
        }

        internal CreateLayerDlg(MDIParent mdi, string defaultName)
        {
            InitializeComponent();
            mMdi = mdi;
            listLayer = mMdi.project.LayerFillList((ChildViewBase)mMdi.ActiveChild, false);
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            mDefaultName = defaultName;
        }

        /// <summary>
        ///  Clean up any resources being used.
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

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateLayerDlg));
            labelName = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            textBoxName = new DevComponents.DotNetBar.Controls.TextBoxX();
            SuspendLayout();
            // 
            // labelName
            // 
            resources.ApplyResources(labelName, "labelName");
            labelName.Name = "labelName";
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // textBoxName
            // 
            textBoxName.Border.Class = "TextBoxBorder";
            resources.ApplyResources(textBoxName, "textBoxName");
            textBoxName.Name = "textBoxName";
            // 
            // CreateLayerDlg
            // 
            resources.ApplyResources(this, "$this");
            buttonCancelVisible = true;
            buttonFromStandardVisible = true;
            buttonStandardVisible = true;
            Controls.Add(textBoxName);
            Controls.Add(label1);
            Controls.Add(labelName);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "CreateLayerDlg";
            Load += new System.EventHandler(this.CreateLayerDlg_Load);
            Controls.SetChildIndex(labelName, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(textBoxName, 0);
            ResumeLayout(false);
        }
        #endregion

        private void CreateLayerDlg_Load(object sender, EventArgs e)
        {
            if (mDefaultName.Length > 0)
            {
                textBoxName.Text = mDefaultName;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the stored layer names; a match shows a message, and
        /// returning false keeps the dialog open. A null or empty list accepts any text, including
        /// an empty one.
        /// </summary>
        protected override bool EndOK()
        {
            if (listLayer != null)
            {
                if (listLayer.Count > 0)
                {
                    for (int i = 0; i < listLayer.Count; i++)
                    {
                        if (listLayer[i] == textBoxName.Text)
                        {
                            MessageBox.Show(mMdi.StrMan.FindStringByKey("LayerExists"));
                            return false;
                        }
                    }
                }
            }
            mDefaultName = textBoxName.Text;
            this.DialogResult = DialogResult.OK;
            return true;
        }

        internal string layerName
        {
            get { return textBoxName.Text; }
        }
    }
}
