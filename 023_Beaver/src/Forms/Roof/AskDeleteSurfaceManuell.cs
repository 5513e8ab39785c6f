/*
 * Shows a dialog telling the user that a roof surface was edited manually, and lets them cancel
 * those manual settings. The orange button sets mDeleteManuell and then finishes through the base
 * form's OK path. The two checkboxes pass their toggles to a handler the caller supplies, or are
 * disabled when none is given.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Beaver.Forms.Roof
{
	public class AskDeleteSurfaceManuell : BeaverBaseForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevComponents.DotNetBar.ButtonX buttonCancelBlocking;
		public DevComponents.DotNetBar.Controls.CheckBoxX cbShowManuals;
		public DevComponents.DotNetBar.Controls.CheckBoxX cbShowManualCreases;

		/// <summary>
		/// Only the orange button sets this to true; it stays false if the dialog closes any other
		/// way.
		/// </summary>
		public bool mDeleteManuell;

		internal AskDeleteSurfaceManuell(Beaver.MDIParent parent, EventHandler eCheckedChange) : base(parent)
		{
			InitializeComponent();

			label1.Text = mMdiParent.StrMan.FindStringByKey("Dachfl-Manuel-Edit");
			label2.Text = mMdiParent.StrMan.FindStringByKey("Manuel-Einstl-Aufh");

			// The designer code sets these three to true, so they must be hidden here, after
			// InitializeComponent.
			buttonCancelVisible = false;
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;

			if (eCheckedChange == null)
			{
				cbShowManuals.Enabled = false;
				cbShowManualCreases.Enabled = false;
			}
			else
			{
				cbShowManuals.CheckedChanged += eCheckedChange;
				cbShowManualCreases.CheckedChanged += eCheckedChange;
				// These are set after subscribing, so if the boxes start unchecked the handler
				// fires at once with the initial state.
				cbShowManuals.Checked = true;
				cbShowManualCreases.Checked = true;
			}

		}


		/// <summary>
		/// This constructor does the same setup without an MDI parent and reads its texts from the
		/// given string manager.
		/// </summary>
		internal AskDeleteSurfaceManuell(BeaverRes.StringManager strMan, EventHandler eCheckedChange)
		{
			InitializeComponent();

			label1.Text = strMan.FindStringByKey("Dachfl-Manuel-Edit");
			label2.Text = strMan.FindStringByKey("Manuel-Einstl-Aufh");

			buttonCancelVisible = false;
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;

			if (eCheckedChange == null)
			{
				cbShowManuals.Enabled = false;
				cbShowManualCreases.Enabled = false;
			}
			else
			{
				cbShowManuals.CheckedChanged += eCheckedChange;
				cbShowManualCreases.CheckedChanged += eCheckedChange;
				cbShowManuals.Checked = true;
				cbShowManualCreases.Checked = true;
			}

		}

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

		#region Vom Windows Form-Designer generierter Code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AskDeleteSurfaceManuell));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonCancelBlocking = new DevComponents.DotNetBar.ButtonX();
			this.cbShowManuals = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbShowManualCreases = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.SuspendLayout();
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
			// buttonCancelBlocking
			// 
			this.buttonCancelBlocking.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonCancelBlocking, "buttonCancelBlocking");
			this.buttonCancelBlocking.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonCancelBlocking.Name = "buttonCancelBlocking";
			this.buttonCancelBlocking.Click += new System.EventHandler(this.Click_buttonCancelManuell);
			// 
			// cbShowManuals
			// 
			this.cbShowManuals.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbShowManuals, "cbShowManuals");
			this.cbShowManuals.Name = "cbShowManuals";
			this.cbShowManuals.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbShowManualCreases
			// 
			this.cbShowManualCreases.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbShowManualCreases, "cbShowManualCreases");
			this.cbShowManualCreases.Name = "cbShowManualCreases";
			this.cbShowManualCreases.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// AskDeleteSurfaceManuell
			// 
			resources.ApplyResources(this, "$this");
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.Controls.Add(this.cbShowManualCreases);
			this.Controls.Add(this.cbShowManuals);
			this.Controls.Add(this.buttonCancelBlocking);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AskDeleteSurfaceManuell";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.buttonCancelBlocking, 0);
			this.Controls.SetChildIndex(this.cbShowManuals, 0);
			this.Controls.SetChildIndex(this.cbShowManualCreases, 0);
			this.ResumeLayout(false);

		}
		#endregion


		private void Click_buttonCancelManuell(object sender, System.EventArgs e)
		{
			mDeleteManuell = true;
			// The flag is set before buttonOkClick so that it already holds when the dialog ends.
			buttonOkClick();
		}

		
	}
}
