namespace Beaver.Forms
{
    partial class PreselectionBaseDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreselectionBaseDlg));
            this.groupBoxPreselect = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonProject = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonStory = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonBldSection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonSelectedObjects = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxPreselect.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPreselect
            // 
            this.groupBoxPreselect.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxPreselect.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxPreselect.Controls.Add(this.radioButtonSelectedObjects);
            this.groupBoxPreselect.Controls.Add(this.radioButtonBldSection);
            this.groupBoxPreselect.Controls.Add(this.radioButtonStory);
            this.groupBoxPreselect.Controls.Add(this.radioButtonProject);
            resources.ApplyResources(this.groupBoxPreselect, "groupBoxPreselect");
            this.groupBoxPreselect.Name = "groupBoxPreselect";
            // 
            // 
            // 
            this.groupBoxPreselect.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxPreselect.Style.BackColorGradientAngle = 90;
            this.groupBoxPreselect.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxPreselect.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPreselect.Style.BorderBottomWidth = 1;
            this.groupBoxPreselect.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxPreselect.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPreselect.Style.BorderLeftWidth = 1;
            this.groupBoxPreselect.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPreselect.Style.BorderRightWidth = 1;
            this.groupBoxPreselect.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPreselect.Style.BorderTopWidth = 1;
            this.groupBoxPreselect.Style.CornerDiameter = 4;
            this.groupBoxPreselect.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxPreselect.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxPreselect.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxPreselect.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // radioButtonProject
            // 
            this.radioButtonProject.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonProject.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonProject, "radioButtonProject");
            this.radioButtonProject.Name = "radioButtonProject";
            this.radioButtonProject.CheckedChanged += new System.EventHandler(this.radioButtonProject_CheckedChanged);
            // 
            // radioButtonStory
            // 
            this.radioButtonStory.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonStory.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonStory, "radioButtonStory");
            this.radioButtonStory.Name = "radioButtonStory";
            this.radioButtonStory.CheckedChanged += new System.EventHandler(this.radioButtonStory_CheckedChanged);
            // 
            // radioButtonBldSection
            // 
            this.radioButtonBldSection.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonBldSection.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonBldSection, "radioButtonBldSection");
            this.radioButtonBldSection.Name = "radioButtonBldSection";
            this.radioButtonBldSection.CheckedChanged += new System.EventHandler(this.radioButtonBldSection_CheckedChanged);
            // 
            // radioButtonSelectedObjects
            // 
            this.radioButtonSelectedObjects.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonSelectedObjects.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonSelectedObjects, "radioButtonSelectedObjects");
            this.radioButtonSelectedObjects.Name = "radioButtonSelectedObjects";
            this.radioButtonSelectedObjects.CheckedChanged += new System.EventHandler(this.radioButtonSelectedObjects_CheckedChanged);
            // 
            // PreselectionBaseDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.groupBoxPreselect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PreselectionBaseDlg";
            this.Load += new System.EventHandler(this.PreselectionBaseDlg_Load);
            this.Controls.SetChildIndex(this.groupBoxPreselect, 0);
            this.groupBoxPreselect.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
