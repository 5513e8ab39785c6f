/*
 * Shows a read-only, always-on-top window for two 3D points after scaling them by a length factor.
 * It displays their component differences, their straight-line distance, a running total of
 * distances, and the heading and pitch angles between them. The constructor takes its own copies
 * of both points and runs ShowInfo once. Assigning point2 stores the point and runs ShowInfo
 * again, but assigning point1 does not refresh. Escape closes the window.
 */
using BeaverDll.Common;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BeaverDll.Forms
{
	public class InfoTwoPoints : Office2007Form
	{
		/// <summary>
		/// Scale applied to both points; it is the constructor's lengthFactor times 100, so 0.01
		/// shows raw coordinates.
		/// </summary>
		private double mLengthFactor;

		private VecXYZ mP1 = new VecXYZ();

		private VecXYZ mP2 = new VecXYZ();

		private Label x1txt;

		private TextBox x1;

		private TextBox y1;

		private Label y1txt;

		private Label z1txt;

		private TextBox z1;

		private TextBox z2;

		private Label y2txt;

		private TextBox y2;

		private Label z2txt;

		private TextBox x2;

		private Label x2txt;

		private Label pitchtxt;

		private Label gntxt;

		private Label lentxt;

		private Label dxtxt;

		private Label dztxt;

		private Label dytxt;

		private TextBox dx;

		private TextBox dy;

		private TextBox dz;

		private TextBox gn;

		private TextBox pitch;

		private TextBox len;

		/// <summary>
		/// Running total: every ShowInfo call adds its rounded distance, so each point2 assignment
		/// grows the value shown in tbGL.
		/// </summary>
		private double mLength;

		private Label label1;

		private TextBox tbGL;

		private Container components;

		public VecXYZ point1
		{
			get
			{
				return mP1;
			}
			set
			{
				mP1 = value;
			}
		}

		public VecXYZ point2
		{
			// Only this setter refreshes the display, so a new point1 shows up at the next point2
			// assignment.
			set
			{
				mP2 = value;
				ShowInfo();
			}
		}

		public InfoTwoPoints(VecXYZ p1, VecXYZ p2, double lengthFactor)
		{
			InitializeComponent();
			mP1 = new VecXYZ(p1);
			mP2 = new VecXYZ(p2);
			mLengthFactor = lengthFactor * 100.0;
			ShowInfo();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeaverDll.Forms.InfoTwoPoints));
			this.x1txt = new System.Windows.Forms.Label();
			this.x1 = new System.Windows.Forms.TextBox();
			this.y1 = new System.Windows.Forms.TextBox();
			this.y1txt = new System.Windows.Forms.Label();
			this.z1txt = new System.Windows.Forms.Label();
			this.z1 = new System.Windows.Forms.TextBox();
			this.z2 = new System.Windows.Forms.TextBox();
			this.y2txt = new System.Windows.Forms.Label();
			this.y2 = new System.Windows.Forms.TextBox();
			this.z2txt = new System.Windows.Forms.Label();
			this.x2 = new System.Windows.Forms.TextBox();
			this.x2txt = new System.Windows.Forms.Label();
			this.pitchtxt = new System.Windows.Forms.Label();
			this.gn = new System.Windows.Forms.TextBox();
			this.gntxt = new System.Windows.Forms.Label();
			this.pitch = new System.Windows.Forms.TextBox();
			this.len = new System.Windows.Forms.TextBox();
			this.lentxt = new System.Windows.Forms.Label();
			this.dxtxt = new System.Windows.Forms.Label();
			this.dx = new System.Windows.Forms.TextBox();
			this.dztxt = new System.Windows.Forms.Label();
			this.dy = new System.Windows.Forms.TextBox();
			this.dytxt = new System.Windows.Forms.Label();
			this.dz = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbGL = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			resources.ApplyResources(this.x1txt, "x1txt");
			this.x1txt.Name = "x1txt";
			this.x1.BackColor = System.Drawing.Color.White;
			this.x1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.x1, "x1");
			this.x1.Name = "x1";
			this.x1.ReadOnly = true;
			this.x1.TabStop = false;
			this.y1.BackColor = System.Drawing.Color.White;
			this.y1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.y1, "y1");
			this.y1.Name = "y1";
			this.y1.ReadOnly = true;
			this.y1.TabStop = false;
			resources.ApplyResources(this.y1txt, "y1txt");
			this.y1txt.Name = "y1txt";
			resources.ApplyResources(this.z1txt, "z1txt");
			this.z1txt.Name = "z1txt";
			this.z1.BackColor = System.Drawing.Color.White;
			this.z1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.z1, "z1");
			this.z1.Name = "z1";
			this.z1.ReadOnly = true;
			this.z1.TabStop = false;
			this.z2.BackColor = System.Drawing.Color.White;
			this.z2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.z2, "z2");
			this.z2.Name = "z2";
			this.z2.ReadOnly = true;
			this.z2.TabStop = false;
			resources.ApplyResources(this.y2txt, "y2txt");
			this.y2txt.Name = "y2txt";
			this.y2.BackColor = System.Drawing.Color.White;
			this.y2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.y2, "y2");
			this.y2.Name = "y2";
			this.y2.ReadOnly = true;
			this.y2.TabStop = false;
			resources.ApplyResources(this.z2txt, "z2txt");
			this.z2txt.Name = "z2txt";
			this.x2.BackColor = System.Drawing.Color.White;
			this.x2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.x2, "x2");
			this.x2.Name = "x2";
			this.x2.ReadOnly = true;
			this.x2.TabStop = false;
			resources.ApplyResources(this.x2txt, "x2txt");
			this.x2txt.Name = "x2txt";
			resources.ApplyResources(this.pitchtxt, "pitchtxt");
			this.pitchtxt.Name = "pitchtxt";
			this.gn.BackColor = System.Drawing.Color.White;
			this.gn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.gn, "gn");
			this.gn.Name = "gn";
			this.gn.ReadOnly = true;
			this.gn.TabStop = false;
			resources.ApplyResources(this.gntxt, "gntxt");
			this.gntxt.Name = "gntxt";
			this.pitch.BackColor = System.Drawing.Color.White;
			this.pitch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pitch, "pitch");
			this.pitch.Name = "pitch";
			this.pitch.ReadOnly = true;
			this.pitch.TabStop = false;
			this.len.BackColor = System.Drawing.Color.White;
			this.len.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.len, "len");
			this.len.Name = "len";
			this.len.ReadOnly = true;
			this.len.TabStop = false;
			resources.ApplyResources(this.lentxt, "lentxt");
			this.lentxt.Name = "lentxt";
			resources.ApplyResources(this.dxtxt, "dxtxt");
			this.dxtxt.Name = "dxtxt";
			this.dx.BackColor = System.Drawing.Color.White;
			this.dx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.dx, "dx");
			this.dx.Name = "dx";
			this.dx.ReadOnly = true;
			this.dx.TabStop = false;
			resources.ApplyResources(this.dztxt, "dztxt");
			this.dztxt.Name = "dztxt";
			this.dy.BackColor = System.Drawing.Color.White;
			this.dy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.dy, "dy");
			this.dy.Name = "dy";
			this.dy.ReadOnly = true;
			this.dy.TabStop = false;
			resources.ApplyResources(this.dytxt, "dytxt");
			this.dytxt.Name = "dytxt";
			this.dz.BackColor = System.Drawing.Color.White;
			this.dz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.dz, "dz");
			this.dz.Name = "dz";
			this.dz.ReadOnly = true;
			this.dz.TabStop = false;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.tbGL.BackColor = System.Drawing.Color.White;
			this.tbGL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.tbGL, "tbGL");
			this.tbGL.Name = "tbGL";
			this.tbGL.TabStop = false;
			resources.ApplyResources(this, "$this");
			base.Controls.Add(this.label1);
			base.Controls.Add(this.tbGL);
			base.Controls.Add(this.x1);
			base.Controls.Add(this.x1txt);
			base.Controls.Add(this.y1);
			base.Controls.Add(this.y1txt);
			base.Controls.Add(this.z1txt);
			base.Controls.Add(this.z1);
			base.Controls.Add(this.z2);
			base.Controls.Add(this.y2txt);
			base.Controls.Add(this.y2);
			base.Controls.Add(this.z2txt);
			base.Controls.Add(this.x2);
			base.Controls.Add(this.x2txt);
			base.Controls.Add(this.pitchtxt);
			base.Controls.Add(this.gn);
			base.Controls.Add(this.gntxt);
			base.Controls.Add(this.pitch);
			base.Controls.Add(this.len);
			base.Controls.Add(this.lentxt);
			base.Controls.Add(this.dxtxt);
			base.Controls.Add(this.dx);
			base.Controls.Add(this.dztxt);
			base.Controls.Add(this.dy);
			base.Controls.Add(this.dytxt);
			base.Controls.Add(this.dz);
			this.DoubleBuffered = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "InfoTwoPoints";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.TopMost = true;
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(InfoTwoPoints_KeyUp);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void ShowInfo()
		{
			int decimals = 3;
			VecXYZ scaledP1 = mP1 * mLengthFactor;
			VecXYZ scaledP2 = mP2 * mLengthFactor;
			VecXYZ t = scaledP2 - scaledP1;
			double p1x = Math.Round(scaledP1.X, decimals);
			double p1y = Math.Round(scaledP1.Y, decimals);
			double p1z = Math.Round(scaledP1.Z, decimals);
			double p2x = Math.Round(scaledP2.X, decimals);
			double p2y = Math.Round(scaledP2.Y, decimals);
			double p2z = Math.Round(scaledP2.Z, decimals);
			double txt_dx = Math.Round(t.X, decimals);
			double txt_dy = Math.Round(t.Y, decimals);
			double txt_dz = Math.Round(t.Z, decimals);
			double delta = t.Length();
			double txt_xy = Math.Sqrt(t.X * t.X + t.Y * t.Y);
			double txt_pitch = 0.0;
			double txt_gn = 0.0;
			// Heading is the XY difference's angle from the X axis and pitch its elevation above
			// the XY plane, both in degrees; t = (1, 1, 0) gives 45 and 0.
			if (txt_xy > 0.0001)
			{
				txt_gn = Math.Atan2(t.Y, t.X) * 180.0 / Math.PI;
				txt_pitch = Math.Atan2(t.Z, txt_xy) * 180.0 / Math.PI;
			}
			else if (delta > 0.0001)
			{
				// For a near-vertical difference, heading stays 0 and pitch is 90 or -90; if the
				// points coincide, both angles stay 0.
				txt_pitch = Math.Round(Math.Atan2(t.Z, 0.0) * 180.0 / Math.PI, decimals);
			}
			txt_gn = Math.Round(txt_gn, decimals);
			txt_pitch = Math.Round(txt_pitch, decimals);
			// Distance comes from unrounded differences and is rounded before it is shown and
			// added to the total.
			delta = Math.Round(delta, decimals);
			x1.Text = p1x.ToString();
			y1.Text = p1y.ToString();
			z1.Text = p1z.ToString();
			x2.Text = p2x.ToString();
			y2.Text = p2y.ToString();
			z2.Text = p2z.ToString();
			dx.Text = txt_dx.ToString();
			dy.Text = txt_dy.ToString();
			dz.Text = txt_dz.ToString();
			len.Text = delta.ToString();
			TextBox textBox = tbGL;
			textBox.Text = (mLength += delta).ToString();
			gn.Text = txt_gn.ToString();
			pitch.Text = txt_pitch.ToString();
		}

		private void InfoTwoPoints_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				Close();
			}
		}
	}
}
