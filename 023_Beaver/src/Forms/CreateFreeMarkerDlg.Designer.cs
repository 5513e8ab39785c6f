using Beaver.Common;
namespace Beaver.Forms
{
    partial class CreateFreeMarkerDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateFreeMarkerDlg));
            this.chbDesignNotch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbDepthNotch = new DoubleEdit.DoubleBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chbQuadrangle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = new BeaverDll.Common.fXYZ();
            this.beaverView3DControl1.visualDirection = new BeaverDll.Common.VisualAngles();
            // 
            // chbDesignNotch
            // 
            this.chbDesignNotch.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDesignNotch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbDesignNotch, "chbDesignNotch");
            this.chbDesignNotch.Name = "chbDesignNotch";
            this.chbDesignNotch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbDesignNotch.TabStop = false;
            this.chbDesignNotch.CheckedChanged += new System.EventHandler(this.chbDesignNotch_CheckedChanged);
            // 
            // dbDepthNotch
            // 
            this.dbDepthNotch.decimalPlaces = 0;
            this.dbDepthNotch.dValue = 0D;
            resources.ApplyResources(this.dbDepthNotch, "dbDepthNotch");
            this.dbDepthNotch.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDepthNotch.Name = "dbDepthNotch";
            this.dbDepthNotch.Leave += new System.EventHandler(this.dbDepthNotch_Leave);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // chbQuadrangle
            // 
            this.chbQuadrangle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbQuadrangle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbQuadrangle, "chbQuadrangle");
            this.chbQuadrangle.Name = "chbQuadrangle";
            this.chbQuadrangle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbQuadrangle.TabStop = false;
            this.chbQuadrangle.CheckedChanged += new System.EventHandler(this.chbDesignNotch_CheckedChanged);
            // 
            // CreateFreeMarkerDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dbDepthNotch);
            this.Controls.Add(this.chbQuadrangle);
            this.Controls.Add(this.chbDesignNotch);
            this.Name = "CreateFreeMarkerDlg";
            this.Load += new System.EventHandler(this.CreateFreeMarkerDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.chbDesignNotch, 0);
            this.Controls.SetChildIndex(this.chbQuadrangle, 0);
            this.Controls.SetChildIndex(this.dbDepthNotch, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal DevComponents.DotNetBar.Controls.CheckBoxX chbDesignNotch;
        private DoubleEdit.DoubleBox dbDepthNotch;
        private DevComponents.DotNetBar.LabelX labelX1;

        private Defaults.CreateFreeMarkerDlg mDefaults;

        private int miTarget;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbQuadrangle;
    }
}
