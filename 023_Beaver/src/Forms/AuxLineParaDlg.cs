/*
 * Builds one label and one text box for each value handed in (one to three), and passes a changed
 * value to the running command's preview as soon as its box loses focus. After closing, the public
 * fields hold the values for the caller, and isOK and canceled tell how the dialog ended. The
 * public constructors map their arguments onto the private one, turning the bool bDistance into
 * eMeasureTyp.distance or eMeasureTyp.nothing.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DoubleEdit;
using Beaver.Commands;

namespace Beaver.Forms
{
	/// <summary>
	/// dialog for up to three values (distance, second value, third value) of a running command
	/// </summary>
	public class AuxLineParaDlg : Office2007Form
	{
		public double mDistance;
		public double mDistance2;
		public double mDistance3;
		public int mRepeate = 1;
		public bool isOK = false;
		public bool canceled = true;
		protected CmdMdiBase mCmd;
		private eMeasureTyp mMeasureTyp = eMeasureTyp.distance;
		private TextBox[] mBoxes;
		/// <summary>
		/// Stores the last value applied for each box, so leaving a box whose value has not changed
		/// by more than 0.001 sends no preview.
		/// </summary>
		private double[] mShown;
		private Label[] mLabels;
		private Button mButtonOK;
		private Button mButtonCancel;

		public AuxLineParaDlg(CmdMdiBase cmd, double distance, bool bDistance)
			: this(cmd, new double[] { distance }, new string[] { null }, bDistance ? eMeasureTyp.distance : eMeasureTyp.nothing)
		{
		}

		public AuxLineParaDlg(CmdMdiBase cmd, double distance, string label, bool bDistance)
			: this(cmd, new double[] { distance }, new string[] { label }, bDistance ? eMeasureTyp.distance : eMeasureTyp.nothing)
		{
		}

		public AuxLineParaDlg(CmdMdiBase cmd, double distance, double distance2, string label, string label2, eMeasureTyp typ)
			: this(cmd, new double[] { distance, distance2 }, new string[] { label, label2 }, typ)
		{
		}

		public AuxLineParaDlg(CmdMdiBase cmd, double distance, double repeate, string label, string label2, bool bDistance, bool bRepeate)
			: this(cmd, new double[] { distance, repeate }, new string[] { label, label2 }, bDistance ? eMeasureTyp.distance : eMeasureTyp.nothing)
		{
		}

		public AuxLineParaDlg(CmdMdiBase cmd, double distance, double distance2, double distance3, string label, string label2, string label3,
			eMeasureTyp typ, bool bThirdActive)
			: this(cmd, new double[] { distance, distance2, distance3 }, new string[] { label, label2, label3 }, typ)
		{
			// This runs after the boxes exist; the third box stays visible but cannot be edited.
			if (!bThirdActive)
				SetDoubleBoxInactive(2);
		}

		private AuxLineParaDlg(CmdMdiBase cmd, double[] values, string[] labels, eMeasureTyp typ)
		{
			mCmd = cmd;
			mMeasureTyp = typ;
			mDistance = values[0];
			if (values.Length > 1) mDistance2 = values[1];
			if (values.Length > 2) mDistance3 = values[2];
			InitializeComponent(values, labels);
		}

		private void InitializeComponent(double[] values, string[] labels)
		{
			this.SuspendLayout();
			mBoxes = new TextBox[values.Length];
			mShown = (double[])values.Clone();
			mLabels = new Label[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				mLabels[i] = new Label();
				mLabels[i].Text = labels[i] ?? "";
				mLabels[i].SetBounds(8, 12 + i * 28, 110, 20);
				mBoxes[i] = new TextBox();
				mBoxes[i].Text = values[i].ToString();
				mBoxes[i].SetBounds(122, 10 + i * 28, 100, 20);
				mBoxes[i].Leave += new EventHandler(box_Leave);
				this.Controls.Add(mLabels[i]);
				this.Controls.Add(mBoxes[i]);
			}
			mButtonOK = new Button();
			mButtonOK.Text = "OK";
			mButtonOK.SetBounds(8, 16 + values.Length * 28, 100, 24);
			mButtonOK.Click += new EventHandler(buttonOK_Click);
			mButtonCancel = new Button();
			mButtonCancel.Text = "Cancel";
			mButtonCancel.DialogResult = DialogResult.Cancel;
			mButtonCancel.SetBounds(122, 16 + values.Length * 28, 100, 24);
			mButtonCancel.Click += new EventHandler(buttonCancel_Click);
			this.Controls.Add(mButtonOK);
			this.Controls.Add(mButtonCancel);
			this.AcceptButton = mButtonOK;
			this.CancelButton = mButtonCancel;
			this.ClientSize = new System.Drawing.Size(232, 48 + values.Length * 28);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// the value box with index idx (0..2) is shown read-only
		/// </summary>
		public void SetDoubleBoxInactive(int idx)
		{
			// An index that has no box is ignored.
			if (idx >= 0 && idx < mBoxes.Length)
				mBoxes[idx].ReadOnly = true;
		}

		public void SetCancelButtonText(string text)
		{
			mButtonCancel.Text = text;
		}

		public DialogResult ButtonCancelResult
		{
			get { return mButtonCancel.DialogResult; }
			set { mButtonCancel.DialogResult = value; }
		}

		/// <summary>
		/// a changed value is kept in its field (mDistance..mDistance3, as shown) and goes to the
		/// command's preview
		/// </summary>
		private void box_Leave(object sender, EventArgs e)
		{
			int i = Array.IndexOf(mBoxes, sender);
			double val;
			// If the text does not parse, or there is no command, the field and the preview are
			// left untouched.
			if (mCmd == null || !double.TryParse(mBoxes[i].Text, out val) || Math.Abs(val - mShown[i]) <= 0.001)
				return;
			mShown[i] = val;
			if (i == 0) mDistance = val;
			else if (i == 1) mDistance2 = val;
			else mDistance3 = val;
			RefreshPreview(i, val);
		}

		/// <summary>
		/// RefreshPreview1..3 for the boxes 1..3, each in the unit its command reads: a length
		/// (shown in cm) in m, a hundredth; box 2 is a length only under the measure type distance,
		/// under another (an angle in degrees, the 2D line's length type beside its angle) it goes
		/// on as shown
		/// </summary>
		protected virtual void RefreshPreview(int i, double val)
		{
			// Example: 250 in box 0 becomes RefreshPreview1(2.5), while 45 in box 1 under a
			// non-distance type stays 45.
			double para = (i == 1 && mMeasureTyp != eMeasureTyp.distance) ? val : val * 0.01;
			if (i == 0) mCmd.RefreshPreview1(para);
			else if (i == 1) mCmd.RefreshPreview2(para);
			else mCmd.RefreshPreview3(para);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// If any value does not parse, the dialog stays open with nothing stored. Otherwise
			// box_Leave sends each box's value to the preview, including a value typed and
			// confirmed with Enter without leaving its box.
			double[] vals = new double[mBoxes.Length];
			for (int i = 0; i < mBoxes.Length; i++)
			{
				if (!double.TryParse(mBoxes[i].Text, out vals[i]))
					return;
				box_Leave(mBoxes[i], e);
			}
			mDistance = vals[0];
			// The second value also serves as the repeat count, truncated: 3.7 gives 3.
			if (vals.Length > 1) { mDistance2 = vals[1]; mRepeate = (int)vals[1]; }
			if (vals.Length > 2) mDistance3 = vals[2];
			isOK = true;
			canceled = false;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// The Cancel button also carries DialogResult.Cancel, unless ButtonCancelResult has
			// changed it.
			isOK = false;
			canceled = true;
			this.Close();
		}
	}
}
