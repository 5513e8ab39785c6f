using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver.Commands;

namespace Beaver.Forms
{
	/// <summary>
	/// Auswahl eines 2D-Makros aus XmlFiles\Macros2D.xml (Gruppen, Untergruppen, Makros, wie
	/// ChildViewBase2D sie speichert). Ohne Titel bleibt der Dialog neben der Zeichnung offen: OK
	/// übergibt das Makro an CmdInsertMacro2D und blendet den Dialog aus, bis es platziert ist.
	/// Mit Titel ist er modal und gibt die Objekte in mObjs zurück.
	/// </summary>
	public class InsertMacroDlg : BeaverBaseForm
	{
		private TreeView treeMacros;
		private bool mbPlacing;

		/// <summary>
		/// the objects of the chosen macro, in its own coordinates
		/// </summary>
		public Obj2DList mObjs;
		/// <summary>
		/// the stored objects, one per macro entry; null for a text
		/// </summary>
		public List<TmpObj2D> mTmpObjs = new List<TmpObj2D>();
		/// <summary>
		/// handle point of the macro: the first point of its first object
		/// </summary>
		public VecXY mPos = new VecXY();
		/// <summary>
		/// half the diagonal of the macro's box, never below 0.001
		/// </summary>
		public double mRadius = 0.001;

		public InsertMacroDlg(MDIParent parent, string title)
			: base(parent)
		{
			InitializeComponent();
			this.mbPlacing = (title == null);
			if (title != null)
				this.Text = title;
			this.buttonStandardVisible = false;
			this.buttonFromStandardVisible = false;
			FillTree();
		}

		/// <summary>
		/// the macros are inserted at their stored size
		/// </summary>
		public double Scalar
		{
			get { return 1.0; }
		}

		private void InitializeComponent()
		{
			this.treeMacros = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// treeMacros
			// 
			this.treeMacros.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeMacros.HideSelection = false;
			this.treeMacros.Name = "treeMacros";
			// 
			// InsertMacroDlg
			// 
			this.ClientSize = new System.Drawing.Size(300, 400);
			this.Controls.Add(this.treeMacros);
			this.treeMacros.BringToFront();
			this.Name = "InsertMacroDlg";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InsertMacroDlg_FormClosing);
			this.ResumeLayout(false);
		}

		private void FillTree()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(Globals.mStandardPath + "XmlFiles\\Macros2D.xml");
				XmlNode root = doc.DocumentElement;
				if (root != null)
					AddNodes(root, this.treeMacros.Nodes);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private static void AddNodes(XmlNode xmlParent, TreeNodeCollection nodes)
		{
			foreach (XmlNode xmlNode in xmlParent.ChildNodes)
			{
				XmlElement element = xmlNode as XmlElement;
				if (element == null)
					continue;
				if (element.Name == "Group" || element.Name == "Subgroup")
				{
					TreeNode group = nodes.Add(element.GetAttribute("Name"));
					AddNodes(element, group.Nodes);
				}
				else if (element.Name == "Macro")
				{
					TreeNode macro = nodes.Add(element.GetAttribute("Name"));
					macro.Tag = element;
				}
			}
		}

		/// <summary>
		/// Reads the entries of the macro element: Text entries become text objects, all others
		/// lines, rectangles, circles, arcs or polygons after their stored type.
		/// </summary>
		private void LoadMacro(XmlElement macro)
		{
			this.mObjs = new Obj2DList();
			this.mTmpObjs = new List<TmpObj2D>();
			VecXY min = null, max = null;
			foreach (XmlNode entry in macro.ChildNodes)
			{
				if (!(entry is XmlElement))
					continue;
				object data = ProjectData.GetObjectFromDataString(entry.InnerText);
				TmpTextObj text = data as TmpTextObj;
				if (text != null)
				{
					this.mTmpObjs.Add(null);
					string s = (text.mText != null && text.mText.Count > 0) ? text.mText[0] : "";
					this.mObjs.Add(new Obj2DTextMM(s, text.mTextInd, eTextPlacePoint.top_left, new VecXYZ(text.mP2), text.mAngle));
					continue;
				}
				TmpObj2D tmp = data as TmpObj2D;
				if (tmp == null || tmp.mPoints == null || tmp.mPoints.Count == 0)
					continue;
				this.mTmpObjs.Add(tmp);
				Obj2D obj = CreateObj2D(entry.Name, tmp);
				if (obj != null)
					this.mObjs.Add(obj);
				foreach (VecXY p in tmp.mPoints)
				{
					if (min == null) { min = new VecXY(p.X, p.Y); max = new VecXY(p.X, p.Y); }
					min = new VecXY(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y));
					max = new VecXY(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y));
				}
			}
			this.mPos = new VecXY();
			foreach (TmpObj2D tmp in this.mTmpObjs)
				if (tmp != null) { this.mPos = new VecXY(tmp.mPoints[0].X, tmp.mPoints[0].Y); break; }
			this.mRadius = (min == null) ? 0.001 : Math.Max(0.001, (max - min).Length() * 0.5);
		}

		private static Obj2D CreateObj2D(string kind, TmpObj2D tmp)
		{
			List<VecXY> p = tmp.mPoints;
			switch (kind)
			{
				case "Linie":
					return p.Count > 1 ? new Line2D(null, tmp.mFormat, p[0], p[1]) : null;
				case "Rechteck":
					return p.Count > 2 ? new Rect2D(null, tmp.mFormat, p[0], p[2]) : null;
				case "Kreis":
					return p.Count > 2 ? new Circle2D(null, tmp.mFormat, p[0], p[1].X, p[2].X) : null;
				case "Bogen":
					return p.Count > 2 ? new Arc2D(null, tmp.mFormat, p[0], p[1].Length(), p[2].X, p[2].Y) : null;
				default:
					return new Polygon2D(null, tmp.mFormat, p.ToArray());
			}
		}

		protected override bool EndOK()
		{
			TreeNode node = this.treeMacros.SelectedNode;
			if (node == null || !(node.Tag is XmlElement))
				return false;
			LoadMacro((XmlElement)node.Tag);
			if (this.mbPlacing)
			{
				// Hands the placement to the command and hides the dialog; the command shows it
				// again after each placement.
				this.mMdiParent.commandList.Clear();
				this.mMdiParent.commandList.Add(new CmdInsertMacro2D(this.mMdiParent, this));
				this.Visible = false;
				return false;
			}
			return base.EndOK();
		}

		private void InsertMacroDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.mbPlacing)
			{
				this.mMdiParent.SetWhatBarEnable(true, true);
				this.mMdiParent.mIsChildviewEscapeKeyAllowed = true;
			}
		}
	}
}
