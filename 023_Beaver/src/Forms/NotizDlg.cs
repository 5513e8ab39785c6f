/*
 * Edits the note kept in the "Notiz" attribute of a project tree node: the current storey when
 * opened for a storey, otherwise the current build section. The tree acts on one shared current
 * node, so Load selects a node before reading its name and note, and EndOK selects it again before
 * writing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelveRix;
using MCppLink;
using BeaverDll;
using System.Resources;
using DevComponents.DotNetBar;

namespace Beaver.Forms
{
	/// <summary>
	/// Zusammenfassung für NotizDlg.
	/// </summary>
	public class NotizDlg : BeaverBaseForm
	{
		private bool mIsStory;

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevComponents.DotNetBar.Controls.RichTextBoxEx rtbNotiz;
		private DevComponents.DotNetBar.LabelX labelX1;

		public NotizDlg(MDIParent parent, bool isStory)
			:base(parent)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// This must follow InitializeComponent, which sets buttonFromStandardVisible to true.
			AsStandardButton.Visible = false;
			buttonFromStandardVisible = false;

			mIsStory = isStory;
			if(isStory)
			{
				Text += " " + parent.StrMan.FindStringByKey("Stockwerk");
			}
			else
			{
				Text += " " + parent.StrMan.FindStringByKey("Bauabschnitt");
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotizDlg));
			this.rtbNotiz = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.SuspendLayout();
			// 
			// rtbNotiz
			// 
			resources.ApplyResources(this.rtbNotiz, "rtbNotiz");
			// 
			// 
			// 
			this.rtbNotiz.BackgroundStyle.Class = "RichTextBoxBorder";
			this.rtbNotiz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rtbNotiz.Name = "rtbNotiz";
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
			// NotizDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.canceled = false;
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.rtbNotiz);
			this.DoubleBuffered = true;
			this.KeyPreview = false;
			this.Name = "NotizDlg";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.NotizDlg_Load);
			this.Controls.SetChildIndex(this.rtbNotiz, 0);
			this.Controls.SetChildIndex(this.labelX1, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void NotizDlg_Load(object sender, System.EventArgs e)
		{
			if (mIsStory) 
			{
				mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentStoreyID);
				Text += " (" + mMdiParent.NcTree.NODE_GetName() + ")";
			}
			else
			{
				// Selects the storey only to read its name for the title; the build section is
				// selected last, so the note is read from it.
				mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentStoreyID);
				Text += " (" + mMdiParent.NcTree.NODE_GetName() + "/ ";
				mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentBuildSectionID);
				Text += mMdiParent.NcTree.NODE_GetName() + ")";
				// Widened by 50 pixels to fit the longer two-name title.
				Size = new Size(Size.Width + 50, Size.Height);
			}
			AttributeW attrib = mMdiParent.NcTree.NODE_AttribGet("Notiz");
			// A node without the attribute leaves the box empty.
			if (attrib != null)
				rtbNotiz.Text = attrib.cVal;
			rtbNotiz.Select();
		}

		protected override bool EndOK()
		{
			// Sets OK before writing; the note is stored even if its text is unchanged.
			DialogResult = DialogResult.OK;
			if (mIsStory)
			{
				mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentStoreyID);
			}
			else
			{
				mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentBuildSectionID);
			}
			mMdiParent.NcTree.NODE_AttribSet("Notiz", rtbNotiz.Text, false);
			return(true);
		}
	}
}
