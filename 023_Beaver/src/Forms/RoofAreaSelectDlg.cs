/*
 * Edits the entries of a DisplayFilter (always group 1) through check boxes for roof drawing
 * elements. The constructor picks the filter, then SetValues loads each box from it. Every box's
 * CheckedChanged handler writes straight back into that shared filter, adding or removing one or
 * more numbers, so each change applies as soon as a box changes. The select-all and select-none
 * buttons only set the boxes and rely on those handlers.
 */
using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Beaver.Forms
{
	public class RoofAreaSelectDlg : BeaverBaseForm
	{
		private CheckBoxX checkRoofSurface;

		private CheckBoxX checkBoxRoofSurfaceTrans;

		private CheckBoxX checkBoxVerges;

		private CheckBoxX checkRefLine;

		private CheckBoxX checkVisible;

		private CheckBoxX checkUnplaned;

		private CheckBoxX checkTile;

		private CheckBoxX checkIsolation;

		private CheckBoxX checkBoxRoofEdges;

		private CheckBoxX checkBoxRoofLight;

		private ButtonX chooseAllBtn;

		private ButtonX chooseNoneBtn;

		private IContainer components;

		private CheckBoxX chbRoofTile;

		private CheckBoxX chBSightRoof;

		private CheckBoxX chbRoofGroundPolygon;

		private CheckBoxX chBCornice;

		private CheckBoxX chBEavesGutter;

		/// <summary>
		/// Filter that every handler changes in place. It stays null when no suitable filter is
		/// found, and then the form disposes itself.
		/// </summary>
		public DisplayFilter mFilter = null;

		public RoofAreaSelectDlg(MDIParent parent)
			: base(parent)
		{
			InitializeComponent();
			// InitializeComponent sets these buttons visible, so they can only be hidden after it
			// has run.
			base.buttonFromStandardVisible = false;
			base.buttonStandardVisible = false;
			// A MultiView2D child supplies a filter only when it shows a partial item (index above
			// zero) in RoofAxo view and that partial has properties. Any other MultiView2D leaves
			// mFilter null. A child of another type falls back to the project filter.
			MultiView2D multiView2D = parent.ActiveChild as MultiView2D;
			if (multiView2D != null)
			{
				if (multiView2D.PartialItem > 0 && multiView2D.mVisualAngles.viewTyp == eViewTypes.RoofAxo && multiView2D.mPartialProps[multiView2D.PartialItem] != null)
				{
					mFilter = multiView2D.mPartialProps[multiView2D.PartialItem].mComFilter;
				}
			}
			else
			{
				mFilter = parent.mProject.mFilter;
			}
			// Without a filter the form disposes itself and skips SetValues, so the new instance
			// is already disposed.
			if (mFilter == null)
			{
				((Component)this).Dispose();
				return;
			}
			SetValues();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Beaver.Forms.RoofAreaSelectDlg));
			checkRoofSurface = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxRoofSurfaceTrans = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxVerges = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkRefLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkVisible = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkUnplaned = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkTile = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkIsolation = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxRoofEdges = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxRoofLight = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chooseAllBtn = new DevComponents.DotNetBar.ButtonX();
			chooseNoneBtn = new DevComponents.DotNetBar.ButtonX();
			chbRoofTile = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chBSightRoof = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chbRoofGroundPolygon = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chBCornice = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chBEavesGutter = new DevComponents.DotNetBar.Controls.CheckBoxX();
			((System.Windows.Forms.Control)this).SuspendLayout();
			((DevComponents.DotNetBar.BaseItemControl)checkRoofSurface).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkRoofSurface, "checkRoofSurface");
			((System.Windows.Forms.Control)checkRoofSurface).Name = "checkRoofSurface";
			checkRoofSurface.CheckedChanged += new System.EventHandler(checkRoofSurface_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)checkBoxRoofSurfaceTrans).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkBoxRoofSurfaceTrans, "checkBoxRoofSurfaceTrans");
			((System.Windows.Forms.Control)checkBoxRoofSurfaceTrans).Name = "checkBoxRoofSurfaceTrans";
			checkBoxRoofSurfaceTrans.CheckedChanged += new System.EventHandler(checkBoxRoofSurfaceTrans_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)checkBoxVerges).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkBoxVerges, "checkBoxVerges");
			((System.Windows.Forms.Control)checkBoxVerges).Name = "checkBoxVerges";
			checkBoxVerges.CheckedChanged += new System.EventHandler(checkBoxVerges_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)checkRefLine).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkRefLine, "checkRefLine");
			((System.Windows.Forms.Control)checkRefLine).Name = "checkRefLine";
			checkRefLine.CheckedChanged += new System.EventHandler(checkRefLine_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)checkVisible).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkVisible, "checkVisible");
			((System.Windows.Forms.Control)checkVisible).Name = "checkVisible";
			checkVisible.CheckedChanged += new System.EventHandler(checkVisible_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)checkUnplaned).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkUnplaned, "checkUnplaned");
			((System.Windows.Forms.Control)checkUnplaned).Name = "checkUnplaned";
			checkUnplaned.CheckedChanged += new System.EventHandler(checkUnplaned_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)checkTile).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkTile, "checkTile");
			((System.Windows.Forms.Control)checkTile).Name = "checkTile";
			checkTile.CheckedChanged += new System.EventHandler(checkTile_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)checkIsolation).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkIsolation, "checkIsolation");
			((System.Windows.Forms.Control)checkIsolation).Name = "checkIsolation";
			checkIsolation.CheckedChanged += new System.EventHandler(checkIsolation_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)checkBoxRoofEdges).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkBoxRoofEdges, "checkBoxRoofEdges");
			((System.Windows.Forms.Control)checkBoxRoofEdges).Name = "checkBoxRoofEdges";
			checkBoxRoofEdges.CheckedChanged += new System.EventHandler(checkBoxRoofEdges_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)checkBoxRoofLight).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(checkBoxRoofLight, "checkBoxRoofLight");
			((System.Windows.Forms.Control)checkBoxRoofLight).Name = "checkBoxRoofLight";
			checkBoxRoofLight.CheckedChanged += new System.EventHandler(checkBoxRoofLight_CheckedChanged);
			((System.Windows.Forms.Control)chooseAllBtn).AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			chooseAllBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			resources.ApplyResources(chooseAllBtn, "chooseAllBtn");
			((System.Windows.Forms.Control)chooseAllBtn).Name = "chooseAllBtn";
			((System.Windows.Forms.Control)chooseAllBtn).Click += new System.EventHandler(Click_chooseAllBtn);
			((System.Windows.Forms.Control)chooseNoneBtn).AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			chooseNoneBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			resources.ApplyResources(chooseNoneBtn, "chooseNoneBtn");
			((System.Windows.Forms.Control)chooseNoneBtn).Name = "chooseNoneBtn";
			((System.Windows.Forms.Control)chooseNoneBtn).Click += new System.EventHandler(Click_chooseNoneBtn);
			((DevComponents.DotNetBar.BaseItemControl)chbRoofTile).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(chbRoofTile, "chbRoofTile");
			((System.Windows.Forms.Control)chbRoofTile).Name = "chbRoofTile";
			chbRoofTile.CheckedChanged += new System.EventHandler(chbRoofTile_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)chBSightRoof).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(chBSightRoof, "chBSightRoof");
			((System.Windows.Forms.Control)chBSightRoof).Name = "chBSightRoof";
			chBSightRoof.CheckedChanged += new System.EventHandler(chBSightRoof_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)chbRoofGroundPolygon).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(chbRoofGroundPolygon, "chbRoofGroundPolygon");
			((System.Windows.Forms.Control)chbRoofGroundPolygon).Name = "chbRoofGroundPolygon";
			chbRoofGroundPolygon.CheckedChanged += new System.EventHandler(chbRoofGroundPolygon_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)chBCornice).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(chBCornice, "chBCornice");
			((System.Windows.Forms.Control)chBCornice).Name = "chBCornice";
			chBCornice.CheckedChanged += new System.EventHandler(chBCornice_CheckedChanged);
			((DevComponents.DotNetBar.BaseItemControl)chBEavesGutter).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(chBEavesGutter, "chBEavesGutter");
			((System.Windows.Forms.Control)chBEavesGutter).Name = "chBEavesGutter";
			chBEavesGutter.CheckedChanged += new System.EventHandler(chBEavesGutter_CheckedChanged);
			base.buttonCancelVisible = true;
			base.buttonFromStandardVisible = true;
			base.buttonStandardVisible = true;
			resources.ApplyResources(this, "$this");
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)chBEavesGutter);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)chBCornice);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)chbRoofGroundPolygon);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)chBSightRoof);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)chbRoofTile);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)chooseNoneBtn);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)chooseAllBtn);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkBoxRoofLight);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkBoxRoofEdges);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkIsolation);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkTile);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkUnplaned);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkVisible);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkRefLine);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkBoxVerges);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkBoxRoofSurfaceTrans);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)checkRoofSurface);
			((System.Windows.Forms.Form)this).FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			((System.Windows.Forms.Form)this).MaximizeBox = false;
			((System.Windows.Forms.Form)this).MinimizeBox = false;
			((System.Windows.Forms.Control)this).Name = "RoofAreaSelectDlg";
			((System.Windows.Forms.Form)this).ShowInTaskbar = false;
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkRoofSurface, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkBoxRoofSurfaceTrans, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkBoxVerges, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkRefLine, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkVisible, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkUnplaned, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkTile, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkIsolation, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkBoxRoofEdges, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.checkBoxRoofLight, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.chooseAllBtn, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.chooseNoneBtn, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.chbRoofTile, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.chBSightRoof, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.chbRoofGroundPolygon, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.chBCornice, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.chBEavesGutter, 0);
			((System.Windows.Forms.Control)this).ResumeLayout(false);
		}

		/// <summary>
		/// Because InitializeComponent has already wired CheckedChanged, a box whose value changes
		/// here runs its handler, which writes the state back to mFilter. For example,
		/// checkRoofSurface is checked when 80400 is present, and its handler then also adds the
		/// other eight surface numbers. Exceptions go to Globals.AddError, and boxes after the
		/// failing line keep their earlier state.
		/// </summary>
		private void SetValues()
		{
			try
			{
				checkBoxRoofSurfaceTrans.Checked = mFilter.GetTransparent(1);
				checkRoofSurface.Checked = mFilter.Find(1, 80400);
				checkBoxVerges.Checked = mFilter.Find(1, 80501);
				checkRefLine.Checked = mFilter.Find(1, 80121);
				checkVisible.Checked = mFilter.Find(1, 80463);
				checkUnplaned.Checked = mFilter.Find(1, 80460);
				checkTile.Checked = mFilter.Find(1, 80461);
				checkIsolation.Checked = mFilter.Find(1, 80462);
				checkBoxRoofLight.Checked = mFilter.Find(1, 44000);
				checkBoxRoofEdges.Checked = FindRoofEdgeFilter(mFilter);
				chbRoofTile.Checked = mFilter.Find(1, 80512);
				chBSightRoof.Checked = mFilter.Find(1, 80469);
				chbRoofGroundPolygon.Checked = mFilter.Find(1, 80470);
				chBCornice.Checked = mFilter.Find(1, 83012);
				chBEavesGutter.Checked = mFilter.Find(1, 10231);
			}
			catch (Exception eArg)
			{
				Globals.AddError(eArg);
			}
		}

		/// <summary>
		/// Maps each value from 80299 to 80313 through SetMachineNumbersForRoofEdge and skips zero
		/// results. Each hit overwrites result, so the answer is Find for the last nonzero mapping,
		/// or false if none map.
		/// </summary>
		private bool FindRoofEdgeFilter(DisplayFilter Filter)
		{
			bool result = false;
			for (int i = 80299; i <= 80313; i++)
			{
				int num = DisplayFilters.SetMachineNumbersForRoofEdge(i);
				if (num != 0)
				{
					result = Filter.Find(1, num);
				}
			}
			return result;
		}

		/// <summary>
		/// Each assignment that changes a value runs that box's handler, which updates mFilter. The
		/// transparency box is not touched.
		/// </summary>
		private void Click_chooseAllBtn(object sender, EventArgs e)
		{
			checkRoofSurface.Checked = true;
			checkVisible.Checked = true;
			checkUnplaned.Checked = true;
			checkBoxVerges.Checked = true;
			checkRefLine.Checked = true;
			checkTile.Checked = true;
			checkIsolation.Checked = true;
			checkBoxRoofLight.Checked = true;
			checkBoxRoofEdges.Checked = true;
			chbRoofTile.Checked = true;
			chBSightRoof.Checked = true;
			chbRoofGroundPolygon.Checked = true;
			chBCornice.Checked = true;
			chBEavesGutter.Checked = true;
		}

		/// <summary>
		/// Mirrors Click_chooseAllBtn: handlers remove the numbers, and transparency is left
		/// unchanged.
		/// </summary>
		private void Click_chooseNoneBtn(object sender, EventArgs e)
		{
			checkRoofSurface.Checked = false;
			checkVisible.Checked = false;
			checkUnplaned.Checked = false;
			checkBoxVerges.Checked = false;
			checkRefLine.Checked = false;
			checkTile.Checked = false;
			checkIsolation.Checked = false;
			checkBoxRoofLight.Checked = false;
			checkBoxRoofEdges.Checked = false;
			chbRoofTile.Checked = false;
			chBSightRoof.Checked = false;
			chbRoofGroundPolygon.Checked = false;
			chBCornice.Checked = false;
			chBEavesGutter.Checked = false;
		}

		private void checkUnplaned_CheckedChanged(object sender, EventArgs e)
		{
			RebuildFilter(checkUnplaned, 80460);
		}

		private void checkTile_CheckedChanged(object sender, EventArgs e)
		{
			// One box drives two numbers, but SetValues reads only 80461 to set it.
			RebuildFilter(checkTile, 80461);
			RebuildFilter(checkTile, 10230);
		}

		private void checkIsolation_CheckedChanged(object sender, EventArgs e)
		{
			// Pairs 80462 with 80464. SetValues derives the box from 80462 alone.
			if (checkIsolation.Checked)
			{
				mFilter.AddFilter(1, 80462);
				mFilter.AddFilter(1, 80464);
			}
			else
			{
				mFilter.Remove(1, 80462);
				mFilter.Remove(1, 80464);
			}
		}

		private void checkVisible_CheckedChanged(object sender, EventArgs e)
		{
			RebuildFilter(checkVisible, 80463);
		}

		private void checkBoxVerges_CheckedChanged(object sender, EventArgs e)
		{
			RebuildFilter(checkBoxVerges, 80501);
		}

		private void checkRefLine_CheckedChanged(object sender, EventArgs e)
		{
			RebuildFilter(checkRefLine, 80121);
		}

		private void checkBoxRoofLight_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxRoofLight.Checked)
			{
				mFilter.AddFilter(1, 44000);
				mFilter.AddFilter(1, 44002);
			}
			else
			{
				mFilter.Remove(1, 44000);
				mFilter.Remove(1, 44002);
			}
		}

		private void checkBoxRoofEdges_CheckedChanged(object sender, EventArgs e)
		{
			// Uses the same range and zero skip as FindRoofEdgeFilter, so loading and toggling
			// cover the same numbers.
			if (checkBoxRoofEdges.Checked)
			{
				for (int i = 80299; i <= 80313; i++)
				{
					int num = DisplayFilters.SetMachineNumbersForRoofEdge(i);
					if (num != 0)
					{
						mFilter.AddFilter(1, num);
					}
				}
			}
			else
			{
				for (int j = 80299; j <= 80313; j++)
				{
					int num2 = DisplayFilters.SetMachineNumbersForRoofEdge(j);
					if (num2 != 0)
					{
						mFilter.Remove(1, num2);
					}
				}
			}
		}

		private void checkRoofSurface_CheckedChanged(object sender, EventArgs e)
		{
			// Nine numbers toggle together. SetValues derives the box from 80400 alone.
			if (checkRoofSurface.Checked)
			{
				mFilter.AddFilter(1, 80400);
				mFilter.AddFilter(1, 80415);
				mFilter.AddFilter(1, 80413);
				mFilter.AddFilter(1, 80412);
				mFilter.AddFilter(1, 80411);
				mFilter.AddFilter(1, 80410);
				mFilter.AddFilter(1, 80414);
				mFilter.AddFilter(1, 80221);
				mFilter.AddFilter(1, 80416);
			}
			else
			{
				mFilter.Remove(1, 80400);
				mFilter.Remove(1, 80415);
				mFilter.Remove(1, 80413);
				mFilter.Remove(1, 80412);
				mFilter.Remove(1, 80411);
				mFilter.Remove(1, 80410);
				mFilter.Remove(1, 80414);
				mFilter.Remove(1, 80221);
				mFilter.Remove(1, 80416);
			}
		}

		private void checkBoxRoofSurfaceTrans_CheckedChanged(object sender, EventArgs e)
		{
			// This is the only handler that checks mFilter for null.
			if (mFilter != null)
			{
				mFilter.SetTransparent(1, checkBoxRoofSurfaceTrans.Checked);
			}
		}

		/// <summary>
		/// Adds iMachineNr only when Find reports it absent, so checking a box again does not add
		/// it twice. Removal is unconditional.
		/// </summary>
		private void RebuildFilter(CheckBoxX box, int iMachineNr)
		{
			if (box.Checked)
			{
				if (!mFilter.Find(1, iMachineNr))
				{
					mFilter.AddFilter(1, iMachineNr);
				}
			}
			else
			{
				mFilter.Remove(1, iMachineNr);
			}
		}

		private void chbRoofTile_CheckedChanged(object sender, EventArgs e)
		{
			RebuildFilter(chbRoofTile, 80512);
			RebuildFilter(chbRoofTile, 80513);
		}

		private void chBSightRoof_CheckedChanged(object sender, EventArgs e)
		{
			RebuildFilter(chBSightRoof, 80469);
		}

		private void chbRoofGroundPolygon_CheckedChanged(object sender, EventArgs e)
		{
			if (chbRoofGroundPolygon.Checked)
			{
				mFilter.AddFilter(1, 80470);
			}
			else
			{
				mFilter.Remove(1, 80470);
			}
		}

		private void chBCornice_CheckedChanged(object sender, EventArgs e)
		{
			if (chBCornice.Checked)
			{
				mFilter.AddFilter(1, 83012);
			}
			else
			{
				mFilter.Remove(1, 83012);
			}
		}

		private void chBEavesGutter_CheckedChanged(object sender, EventArgs e)
		{
			RebuildFilter(chBEavesGutter, 10231);
			RebuildFilter(chBEavesGutter, 10232);
		}
	}
}
