/*
 * Lets the user choose one of the installed printers. The combo box lists every installed printer,
 * with the one whose name matches the given default preselected. OK and Cancel close the dialog
 * through their DialogResult values, and SelectedPrinterName returns the chosen name.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using BeaverDll.Common;

namespace Beaver.Forms
{
	public class PrintPdfSettingsDlg : Office2007Form
	{
		private System.ComponentModel.IContainer components;
		private ComboBoxEx comboInstalledPrinters;
		private LabelX labelX1;
		private ButtonX buttonX1;
		private ButtonX buttonX2;

		public PrintPdfSettingsDlg(string defaultPrintername)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			int selectedIndex = -1;
			
			// Items are added in enumeration order, so k is also the combo index of the matching
			// name.
			for (int k = 0; k < PrinterSettings.InstalledPrinters.Count; k++)
			{
				string name = PrinterSettings.InstalledPrinters[k];
				this.comboInstalledPrinters.Items.Add(name);

				if (name == defaultPrintername) { selectedIndex = k; }
			}

			// Without a matching name the first printer is selected. With no printers installed
			// nothing is selected.
			if (comboInstalledPrinters.Items.Count > 0)
			{
				if (selectedIndex != -1)
				{
					comboInstalledPrinters.SelectedIndex = selectedIndex;
				}
				else
				{
					comboInstalledPrinters.SelectedIndex = 0;
				}
			}

		}

		public string SelectedPrinterName
		{
			get
			{
				// Returns an empty string when the list is empty or nothing is selected.
				if (this.comboInstalledPrinters.Items.Count > 0 && comboInstalledPrinters.SelectedIndex >= 0) { return this.comboInstalledPrinters.Items[comboInstalledPrinters.SelectedIndex].ToString(); }
				return "";
			}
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPdfSettingsDlg));
            this.comboInstalledPrinters = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // comboInstalledPrinters
            // 
            this.comboInstalledPrinters.DisplayMember = "Text";
            this.comboInstalledPrinters.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboInstalledPrinters.FormattingEnabled = true;
            resources.ApplyResources(this.comboInstalledPrinters, "comboInstalledPrinters");
            this.comboInstalledPrinters.Name = "comboInstalledPrinters";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            // 
            // PrintPdfSettingsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonX1;
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.comboInstalledPrinters);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintPdfSettingsDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);

		}
	}
}
