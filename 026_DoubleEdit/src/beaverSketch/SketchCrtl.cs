using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace beaverSketch {
	public class SketchCrtl : System.Windows.Forms.UserControl {
		public Color Color = Color.Blue;
		private System.Windows.Forms.Timer timer;
		public int SetColor;

		public DoubleElemCollection mElems = new DoubleElemCollection();

		private System.ComponentModel.IContainer components;

		public SketchCrtl() {
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			
			this.timer.Enabled = true;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			
			this.BackColor = System.Drawing.Color.White;
			this.Name = "SketchCrtl";

			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SketchCrtl_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SketchCrtl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SketchCrtl_MouseDown);
			
		} // InitializeComponent()

		#endregion

		public void AddElem(DoubleEdit.DoubleBox dBox, int x, int y, int font, System.Windows.Forms.Label text) {
			mElems.Add(new DoubleElem(dBox, x, y, font, text));
		}

		public void AddElem(DoubleEdit.DoubleBox dBox, int x, int y, int font, DevComponents.DotNetBar.LabelX text) {
			mElems.Add(new DoubleElem(dBox, x, y, font, text));
		}

		/// <summary>
		/// Invalidate(true) also repaints child controls; the next paint reads each box's current
		/// Enabled state and Color.
		/// </summary>
		public void ChangeColor() {
			this.Invalidate(true);
		} // public void ChangeColor()

		//----- eigene Event-Handler -----//

		/// <summary>
		/// Behandelt das Paint-Event des Steuerelements.
		/// </summary>
		private void SketchCrtl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			// nette Darstellung
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// für alle Doublebox-Elemente den Namen (Text in Klammern) zentriert an Pos x-y zeichnen, ausgegraut wenn nicht enabled
			foreach (DoubleElem elem in mElems) {
				DoubleEdit.DoubleBox d = elem.dBoxer;
				string label = elem.LabelText;

				// Keeps what follows the first "("; without one, IndexOf gives -1 and nothing is
				// removed. Example: "Width (B)" becomes "B)".
				label = label.Remove(0, label.IndexOf("(") + 1);
				// Cuts from the first ")" on, so "B)" becomes "B"; without ")" the rest is kept.
				if (label.IndexOf(")") >= 0)
					label = label.Remove(label.IndexOf(")"), label.Length - label.IndexOf(")"));

				float fSize = elem.Font;
				Font f = new Font("Arial", fSize , FontStyle.Bold);

				SizeF size = e.Graphics.MeasureString(label, f);
				// Centres the text on the point: a 40 x 16 text at (100, 50) starts at (80, 42).
				float x = elem.XPos - size.Width / 2;
				float y = elem.YPos - size.Height / 2;

				if (d.Enabled) {
					e.Graphics.DrawString(label, f, new SolidBrush(d.Color), x, y);
				} else {
					// Ausgrauen
					e.Graphics.DrawString(label, f, new SolidBrush(Color.Gray), x, y);
				}
			} // for all Elements
		} // private void SketchCrtl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) 

		/// <summary>
		/// Behandelt das MouseDown-Event des Steuerelements.
		/// </summary>
		private void SketchCrtl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			DoubleElem d = FindDoubleElem(e.X, e.Y);

			if (d != null) {
				// Clicking a label moves focus to its box; Refresh repaints at once instead of
				// waiting for the next paint cycle.
				d.dBoxer.Select();
				this.Refresh();
			}
		} // private void SketchCrtl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) 

		/// <summary>
		/// Behandelt das MouseMove-Event des Steuerelements.
		/// </summary>
		private void SketchCrtl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Wenn Maus im Bereich einer Box ist, Cursor "Hand" 
			if (FindDoubleElem(e.X, e.Y) != null) {
				this.Cursor = Cursors.Hand;
			} else {
				this.Cursor = Cursors.Default;
			}
		} // private void SketchCrtl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) 

		//----- Eigenschaften -----//

		// Sketch-Farbe des Steuerelements
		public Color SketchObjColor { get { return this.Color; } }


		//----- Hilfsfunktionen -----//
		// suche Point(x,y) zwischen den Pos = Zentrums-Pos der gelegten DoubleBox Objekt und gebe Objektpointer zurück
		// von Objekt dann DoubleBox Größe und Color per Eigenschaften erfragbar
		private DoubleElem FindDoubleElem(int mouseX, int mouseY) {
			double x = mouseX;
			double y = mouseY;
			// Only points closer than 10 pixels hit; the nearest wins, and on equal distance the
			// earlier added element is kept.
			double dist = 10;
			double t = 0;

			DoubleElem gD = null;

			foreach (DoubleElem l in mElems) {
				double xDiff = x - l.XPos;
				double yDiff = y - l.YPos;

				t = Math.Sqrt(xDiff * xDiff + yDiff * yDiff);
				if (t < dist) {
					dist = t;
					gD = l;
				}
			} // foreach DoubleElem

			// Null when no element is within range; both mouse handlers check for it.
			return gD;
		} // FindDoubleElem

		private void timer_Tick(object sender, System.EventArgs e) {
		}
	} // public class SketchCrtl : System.Windows.Forms.UserControl
} // namespace beaverSketch
