/*
 * A modal dialog for picking two colors, a back color and a blink color, each preset from the
 * constructor arguments. The two buttons close it with OK or Cancel as the dialog result. The
 * getters return whatever each picker holds when they are called, whichever button was pressed.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevComponents.DotNetBar;

namespace Beaver.Forms
{
    public class ToolbarColorChooser : Office2007Form
    {
        private IContainer components;

        private Label label1;
        private Label label2;
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        private ColorPickerButton colorPickerBackColor;
        private ColorPickerButton colorPickerBlinkColor;

        /// <summary>
        /// InitializeComponent must run first because it creates the two pickers that the next
        /// lines preset.
        /// </summary>
        public ToolbarColorChooser(Color backColor, Color blinkColor)
        {
            InitializeComponent();
            colorPickerBackColor.SelectedColor = backColor;
            colorPickerBlinkColor.SelectedColor = blinkColor;
        }

        public Color getSelectedBackColor()
        {
            return colorPickerBackColor.SelectedColor;
        }

        public Color getSelectedBlinkColor()
        {
            return colorPickerBlinkColor.SelectedColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolbarColorChooser));
            this.colorPickerBackColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerBlinkColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // colorPickerBackColor
            // 
            this.colorPickerBackColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerBackColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerBackColor.DisplayMoreColors = false;
            this.colorPickerBackColor.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerBackColor.Image")));
            resources.ApplyResources(this.colorPickerBackColor, "colorPickerBackColor");
            this.colorPickerBackColor.Name = "colorPickerBackColor";
            this.colorPickerBackColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            // 
            // colorPickerBlinkColor
            // 
            this.colorPickerBlinkColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerBlinkColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerBlinkColor.DisplayMoreColors = false;
            this.colorPickerBlinkColor.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerBlinkColor.Image")));
            resources.ApplyResources(this.colorPickerBlinkColor, "colorPickerBlinkColor");
            this.colorPickerBlinkColor.Name = "colorPickerBlinkColor";
            this.colorPickerBlinkColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            // 
            // ToolbarColorChooser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.colorPickerBlinkColor);
            this.Controls.Add(this.colorPickerBackColor);
            this.DoubleBuffered = true;
            this.Name = "ToolbarColorChooser";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
