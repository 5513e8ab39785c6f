/*
 * Dialog for switching the six text-area legend flags of
 * mMdiParent.mProject.mLegendSettingsTextArea on and off. On Load, each check box is set from the
 * matching project flag. After that, cb_CheckedChanged writes every toggle straight back to the
 * same project object, so changes take effect immediately. Both handlers are wired up in
 * InitializeComponent.
 */
using System;
using BeaverDll.Common;

namespace Beaver.Forms
{
    public partial class LegendeSettingsTextAreaDlg : BeaverBaseForm
    {
        public LegendeSettingsTextAreaDlg(MDIParent parent) : base(parent)
        {
            InitializeComponent();
			this.AsStandardButton.Visible = false;
			this.buttonFromStandardVisible = false;
		}
        void LegendeSettingsTextAreaDlg_Load(object sender, EventArgs e)
        {
            // Setting Checked here raises cb_CheckedChanged for each box whose state actually
            // changes. That handler writes the same value back to the project, so loading leaves
            // the flags unchanged.
            this.cbName.Checked = mMdiParent.mProject.mLegendSettingsTextArea.bName;
            this.cbArea.Checked = mMdiParent.mProject.mLegendSettingsTextArea.bArea;
            this.cbScope.Checked = mMdiParent.mProject.mLegendSettingsTextArea.bScope;
            this.cbMaterial.Checked = mMdiParent.mProject.mLegendSettingsTextArea.bMaterial;
            this.cbTopEdge.Checked = mMdiParent.mProject.mLegendSettingsTextArea.bTopEdge;
            this.cbLowerEdge.Checked = mMdiParent.mProject.mLegendSettingsTextArea.bLowerEdge;
        }
        void cb_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only CheckBoxX senders are handled; any other sender returns without changing
                // anything.
                DevComponents.DotNetBar.Controls.CheckBoxX cb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
                if (cb == null) return;
                // The switch matches on the Name string set in the designer, so a renamed check
                // box needs its case label renamed too. A name with no matching case falls through
                // and changes nothing.
                switch (cb.Name)
                {
                    case "cbName":
                        this.mMdiParent.mProject.mLegendSettingsTextArea.bName = cb.Checked;
                        break;
                    case "cbArea":
                        this.mMdiParent.mProject.mLegendSettingsTextArea.bArea = cb.Checked;
                        break;
                    case "cbScope":
                        this.mMdiParent.mProject.mLegendSettingsTextArea.bScope = cb.Checked;
                        break;
                    case "cbMaterial":
                        this.mMdiParent.mProject.mLegendSettingsTextArea.bMaterial = cb.Checked;
                        break;
                    case "cbTopEdge":
                        this.mMdiParent.mProject.mLegendSettingsTextArea.bTopEdge = cb.Checked;
                        break;
                    case "cbLowerEdge":
                        this.mMdiParent.mProject.mLegendSettingsTextArea.bLowerEdge = cb.Checked;
                        break;
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
    }
}
