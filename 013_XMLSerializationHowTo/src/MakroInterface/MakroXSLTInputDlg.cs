/*
 * Collects one XSLT step: source version, target version (prefilled 2011) and an XSLT path. On OK
 * it appends the step to the Transformator held by MakroAdministrateDlg and rewrites
 * Transformator.xml. Transformat chains the stored steps by FromVersion, so a step entered here is
 * used once such a chain reaches its target.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverDll.Common;
using BeaverRes;
using MakroInterface.MakroSupport;

namespace MakroInterface
{
	/// <summary>
	/// Enters an XSLT file that converts macro documents of one NOI version into another; the step
	/// is added to the shared Transformator and stored.
	/// </summary>
	public class MakroXSLTInputDlg : Office2007Form
	{
		private TextBoxX tbFrom = new TextBoxX();
		private TextBoxX tbTo = new TextBoxX();
		private TextBoxX tbXslt = new TextBoxX();
		private ButtonX btnBrows = new ButtonX();
		private ButtonX btnOk = new ButtonX();
		private ButtonX cancle = new ButtonX();
		private StringManager mStrMan;

		public MakroXSLTInputDlg(StringManager strMan)
		{
			// A null string manager is replaced so the GetString calls below still work.
			mStrMan = strMan != null ? strMan : new StringManager();
			Text = mStrMan.GetString("xsltInsert");
			ClientSize = new System.Drawing.Size(400, 130);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			// Rows sit 30 pixels apart, at y 10, 40 and 70.
			addRow(0, "Version", tbFrom);
			addRow(1, "2011", tbTo);
			tbTo.Text = "2011";
			addRow(2, "XSLT", tbXslt);
			// At 230 pixels the box ends at x 340, left of the browse button at 350.
			tbXslt.Width = 230;
			btnBrows.Text = "...";
			btnBrows.SetBounds(350, 70, 40, 20);
			btnBrows.Click += new EventHandler(btnBrows_Click);
			btnOk.Text = "OK";
			btnOk.SetBounds(230, 100, 75, 23);
			btnOk.Click += new EventHandler(btnOk_Click);
			cancle.Text = mStrMan.GetString("Finish");
			cancle.SetBounds(315, 100, 75, 23);
			cancle.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { btnBrows, btnOk, cancle });
			AcceptButton = btnOk;
			CancelButton = cancle;
		}

		private void addRow(int row, string label, TextBoxX tb)
		{
			LabelX lb = new LabelX();
			lb.Text = label;
			lb.SetBounds(10, 10 + row * 30, 100, 20);
			tb.SetBounds(110, 10 + row * 30, 280, 20);
			Controls.Add(lb);
			Controls.Add(tb);
		}

		private void btnBrows_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "XSLT (*.xsl;*.xslt)|*.xsl;*.xslt";
			if (ofd.ShowDialog() == DialogResult.OK)
				tbXslt.Text = ofd.FileName;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				XsltTransformation step = new XsltTransformation();
				// int.Parse throws on empty or non-numeric text before anything is added; the
				// catch logs it and the dialog stays open.
				step.FromVersion = int.Parse(tbFrom.Text);
				step.ToVersion = int.Parse(tbTo.Text);
				step.XsltPath = tbXslt.Text;
				MakroAdministrateDlg.mTransformator.Transformations.Add(step);
				// If writing fails, the step already sits in the in-memory list.
				MakroAdministrateDlg.mTransformator.SerializeObjekt();
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	}
}
