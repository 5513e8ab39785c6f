// MDIParent.cs

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Http;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Rectangle = System.Drawing.Rectangle;
using TextBox = System.Windows.Forms.TextBox;

namespace Beaver {
/// <summary> MDI parent form of Beaver. Is responsible for:
///		a/ Main menu related events
///
/// </summary>
	public partial class MDIParent : DevComponents.DotNetBar.Office2007Form {
		/// <summary>
		/// Each control loads its icon, tooltip and layout from the MDIParent resources by its name
		/// key, so renamed keys need matching entries.
		/// </summary>
		private void InitializeComponentPart2() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIParent));
			this.sTooltip.SetSuperTooltip(this.gBarBtnPlate, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnPlate.SuperTooltip"), resources.GetString("gBarBtnPlate.SuperTooltip1"), resources.GetString("gBarBtnPlate.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnPlate.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnPlate.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnPlate.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnPlate, "gBarBtnPlate");
			this.gBarBtnPlate.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnRoof.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnRoof.Icon")));
			this.gBarBtnRoof.Name = "gBarBtnRoof";
			this.sTooltip.SetSuperTooltip(this.gBarBtnRoof, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnRoof.SuperTooltip"), resources.GetString("gBarBtnRoof.SuperTooltip1"), resources.GetString("gBarBtnRoof.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnRoof.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnRoof.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnRoof.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnRoof, "gBarBtnRoof");
			this.gBarBtnRoof.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnRoof.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gBarBtnRoof_MouseUp);
			this.gBarBtnTrimmer.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnTrimmer.Icon")));
			this.gBarBtnTrimmer.Name = "gBarBtnTrimmer";
			this.sTooltip.SetSuperTooltip(this.gBarBtnTrimmer, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnTrimmer.SuperTooltip"), resources.GetString("gBarBtnTrimmer.SuperTooltip1"), resources.GetString("gBarBtnTrimmer.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnTrimmer.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnTrimmer.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnTrimmer.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnTrimmer, "gBarBtnTrimmer");
			this.gBarBtnTrimmer.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnDormer.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnDormer.Icon")));
			this.gBarBtnDormer.Name = "gBarBtnDormer";
			this.sTooltip.SetSuperTooltip(this.gBarBtnDormer, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnDormer.SuperTooltip"), resources.GetString("gBarBtnDormer.SuperTooltip1"), resources.GetString("gBarBtnDormer.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnDormer.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnDormer.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnDormer.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnDormer, "gBarBtnDormer");
			this.gBarBtnDormer.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnEditPoly.Image = ((System.Drawing.Image)(resources.GetObject("gBarBtnEditPoly.Image")));
			this.gBarBtnEditPoly.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.gBarBtnEditPoly.Name = "gBarBtnEditPoly";
			this.sTooltip.SetSuperTooltip(this.gBarBtnEditPoly, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnEditPoly.SuperTooltip"), resources.GetString("gBarBtnEditPoly.SuperTooltip1"), resources.GetString("gBarBtnEditPoly.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnEditPoly.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnEditPoly.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnEditPoly.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnEditPoly, "gBarBtnEditPoly");
			this.gBarBtnEditPoly.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gBarBtnEditPoly_MouseDown);
			this.etyBtn1.Enabled = false;
			this.etyBtn1.FixedSize = new System.Drawing.Size(16, 16);
			this.etyBtn1.Name = "etyBtn1";
			this.etyBtn1.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnSparren.BeginGroup = true;
			this.gBarBtnSparren.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnSparren.Icon")));
			this.gBarBtnSparren.Name = "gBarBtnSparren";
			this.sTooltip.SetSuperTooltip(this.gBarBtnSparren, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnSparren.SuperTooltip"), resources.GetString("gBarBtnSparren.SuperTooltip1"), resources.GetString("gBarBtnSparren.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnSparren.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnSparren.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnSparren.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnSparren, "gBarBtnSparren");
			this.gBarBtnSparren.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnZangen.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnZangen.Icon")));
			this.gBarBtnZangen.Name = "gBarBtnZangen";
			this.sTooltip.SetSuperTooltip(this.gBarBtnZangen, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnZangen.SuperTooltip"), resources.GetString("gBarBtnZangen.SuperTooltip1"), resources.GetString("gBarBtnZangen.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnZangen.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnZangen.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnZangen.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnZangen, "gBarBtnZangen");
			this.gBarBtnZangen.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnGsKb.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnGsKb.Icon")));
			this.gBarBtnGsKb.ImagePaddingHorizontal = 16;
			this.gBarBtnGsKb.ImagePaddingVertical = 16;
			this.gBarBtnGsKb.Name = "gBarBtnGsKb";
			this.sTooltip.SetSuperTooltip(this.gBarBtnGsKb, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnGsKb.SuperTooltip"), resources.GetString("gBarBtnGsKb.SuperTooltip1"), resources.GetString("gBarBtnGsKb.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnGsKb.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnGsKb.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnGsKb.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnGsKb, "gBarBtnGsKb");
			this.gBarBtnGsKb.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnBundholz.Image = ((System.Drawing.Image)(resources.GetObject("gBarBtnBundholz.Image")));
			this.gBarBtnBundholz.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.gBarBtnBundholz.ImagePaddingHorizontal = 16;
			this.gBarBtnBundholz.ImagePaddingVertical = 16;
			this.gBarBtnBundholz.Name = "gBarBtnBundholz";
			this.sTooltip.SetSuperTooltip(this.gBarBtnBundholz, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnBundholz.SuperTooltip"), resources.GetString("gBarBtnBundholz.SuperTooltip1"), resources.GetString("gBarBtnBundholz.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnBundholz.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnBundholz.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnBundholz.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnBundholz, "gBarBtnBundholz");
			this.gBarBtnBundholz.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnBundholz.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gBarBtnBundholz_MouseDown);
			this.gBarBtnRoundArch.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnRoundArch.Icon")));
			this.gBarBtnRoundArch.Name = "gBarBtnRoundArch";
			this.sTooltip.SetSuperTooltip(this.gBarBtnRoundArch, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnRoundArch.SuperTooltip"), resources.GetString("gBarBtnRoundArch.SuperTooltip1"), resources.GetString("gBarBtnRoundArch.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnRoundArch.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnRoundArch.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnRoundArch.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnRoundArch, "gBarBtnRoundArch");
			this.gBarBtnRoundArch.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnBalkenlage.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnBalkenlage.Icon")));
			this.gBarBtnBalkenlage.Name = "gBarBtnBalkenlage";
			this.sTooltip.SetSuperTooltip(this.gBarBtnBalkenlage, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnBalkenlage.SuperTooltip"), resources.GetString("gBarBtnBalkenlage.SuperTooltip1"), resources.GetString("gBarBtnBalkenlage.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnBalkenlage.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnBalkenlage.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnBalkenlage.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnBalkenlage, "gBarBtnBalkenlage");
			this.gBarBtnBalkenlage.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnGuideLine.BeginGroup = true;
			this.gBarBtnGuideLine.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnGuideLine.Icon")));
			this.gBarBtnGuideLine.Name = "gBarBtnGuideLine";
			this.sTooltip.SetSuperTooltip(this.gBarBtnGuideLine, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnGuideLine.SuperTooltip"), resources.GetString("gBarBtnGuideLine.SuperTooltip1"), resources.GetString("gBarBtnGuideLine.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnGuideLine.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnGuideLine.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnGuideLine.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnGuideLine, "gBarBtnGuideLine");
			this.gBarBtnGuideLine.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnGuideLine.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gBarBtnGuideLine_MouseDown);
			this.gBarBtnEdit.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnEdit.Icon")));
			this.gBarBtnEdit.Name = "gBarBtnEdit";
			this.sTooltip.SetSuperTooltip(this.gBarBtnEdit, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnEdit.SuperTooltip"), resources.GetString("gBarBtnEdit.SuperTooltip1"), resources.GetString("gBarBtnEdit.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnEdit.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnEdit.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnEdit.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnEdit, "gBarBtnEdit");
			this.gBarBtnEdit.Click += new System.EventHandler(this.genBar_Click);
			this.etyBtn2.Enabled = false;
			this.etyBtn2.FixedSize = new System.Drawing.Size(16, 16);
			this.etyBtn2.Name = "etyBtn2";
			this.gBarBtnDel.BeginGroup = true;
			this.gBarBtnDel.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnDel.Icon")));
			this.gBarBtnDel.Name = "gBarBtnDel";
			this.sTooltip.SetSuperTooltip(this.gBarBtnDel, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnDel.SuperTooltip"), resources.GetString("gBarBtnDel.SuperTooltip1"), resources.GetString("gBarBtnDel.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnDel.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnDel.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnDel.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnDel, "gBarBtnDel");
			this.gBarBtnDel.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnCopy.Icon")));
			this.gBarBtnCopy.Name = "gBarBtnCopy";
			this.sTooltip.SetSuperTooltip(this.gBarBtnCopy, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnCopy.SuperTooltip"), resources.GetString("gBarBtnCopy.SuperTooltip1"), resources.GetString("gBarBtnCopy.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnCopy.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnCopy.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnCopy.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnCopy, "gBarBtnCopy");
			this.gBarBtnCopy.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnText.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnText.Icon")));
			this.gBarBtnText.Name = "gBarBtnText";
			this.sTooltip.SetSuperTooltip(this.gBarBtnText, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnText.SuperTooltip"), resources.GetString("gBarBtnText.SuperTooltip1"), resources.GetString("gBarBtnText.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnText.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnText.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnText.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnText, "gBarBtnText");
			this.gBarBtnText.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gBarBtnText_MouseUp);
			this.gBarBtnRule.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnRule.Icon")));
			this.gBarBtnRule.Name = "gBarBtnRule";
			this.sTooltip.SetSuperTooltip(this.gBarBtnRule, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnRule.SuperTooltip"), resources.GetString("gBarBtnRule.SuperTooltip1"), resources.GetString("gBarBtnRule.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnRule.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnRule.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnRule.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnRule, "gBarBtnRule");
			this.gBarBtnRule.Click += new System.EventHandler(this.genBar_Click);
			this.gBarBtnSteel.Icon = ((System.Drawing.Icon)(resources.GetObject("gBarBtnSteel.Icon")));
			this.gBarBtnSteel.Name = "gBarBtnSteel";
			this.sTooltip.SetSuperTooltip(this.gBarBtnSteel, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("gBarBtnSteel.SuperTooltip"), resources.GetString("gBarBtnSteel.SuperTooltip1"), resources.GetString("gBarBtnSteel.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("gBarBtnSteel.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("gBarBtnSteel.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("gBarBtnSteel.SuperTooltip5")))));
			resources.ApplyResources(this.gBarBtnSteel, "gBarBtnSteel");
			this.gBarBtnSteel.Click += new System.EventHandler(this.genBar_Click);
			resources.ApplyResources(this.whatToolbar, "whatToolbar");
			this.whatToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.whatToolbar.CanDockBottom = false;
			this.whatToolbar.CanDockLeft = false;
			this.whatToolbar.CanDockRight = false;
			this.whatToolbar.CanDockTab = false;
			this.whatToolbar.CanDockTop = false;
			this.whatToolbar.CanUndock = false;
			this.whatToolbar.DockLine = 1;
			this.whatToolbar.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.whatToolbar.DockSide = DevComponents.DotNetBar.eDockSide.Left;
			this.whatToolbar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Windows8;
			this.whatToolbar.Name = "whatToolbar";
			this.whatToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.whatToolbar.TabStop = false;
			resources.ApplyResources(this.howToolbar, "howToolbar");
			this.howToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.howToolbar.CanDockBottom = false;
			this.howToolbar.CanDockLeft = false;
			this.howToolbar.CanDockRight = false;
			this.howToolbar.CanDockTab = false;
			this.howToolbar.CanDockTop = false;
			this.howToolbar.CanUndock = false;
			this.howToolbar.DockLine = 2;
			this.howToolbar.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.howToolbar.DockSide = DevComponents.DotNetBar.eDockSide.Left;
			this.howToolbar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Windows8;
			this.howToolbar.Name = "howToolbar";
			this.howToolbar.SingleLineColor = System.Drawing.Color.Transparent;
			this.howToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.howToolbar.TabStop = false;
			this.howToolbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.howToolbar_MouseUp);
			this.dockSiteRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSiteRight.Controls.Add(this.pickToolbar);
			this.dockSiteRight.Controls.Add(this.settingsToolbar);
			this.dockSiteRight.Controls.Add(this.rightToolbar);
			this.dockSiteRight.Controls.Add(this.sightPropertyBar);
			resources.ApplyResources(this.dockSiteRight, "dockSiteRight");
			this.dockSiteRight.Name = "dockSiteRight";
			this.dockSiteRight.TabStop = false;
			this.dockSiteRight.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.dockSiteRight_ControlAdded);
			this.dockSiteRight.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.dockSiteRight_ControlRemoved);
			resources.ApplyResources(this.sightPropertyBar, "sightPropertyBar");
			this.sightPropertyBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.sightPropertyBar.CanDockBottom = false;
			this.sightPropertyBar.CanDockLeft = false;
			this.sightPropertyBar.CanDockRight = false;
			this.sightPropertyBar.CanDockTab = false;
			this.sightPropertyBar.CanDockTop = false;
			this.sightPropertyBar.CanUndock = false;
			this.sightPropertyBar.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.sightPropertyBar.DockSide = DevComponents.DotNetBar.eDockSide.Right;
			this.sightPropertyBar.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.sightPropertyBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSightProperty});
			this.sightPropertyBar.Name = "sightPropertyBar";
			this.sightPropertyBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.sightPropertyBar.TabStop = false;
			this.btnSightProperty.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSightProperty.Icon")));
			this.btnSightProperty.ImagePaddingHorizontal = 6;
			this.btnSightProperty.Name = "btnSightProperty";
			this.sTooltip.SetSuperTooltip(this.btnSightProperty, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSightProperty.SuperTooltip"), resources.GetString("btnSightProperty.SuperTooltip1"), resources.GetString("btnSightProperty.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSightProperty.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSightProperty.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSightProperty.SuperTooltip5")))));
			resources.ApplyResources(this.btnSightProperty, "btnSightProperty");
			this.btnSightProperty.Click += new System.EventHandler(this.btnSightProperty_Click);
			resources.ApplyResources(this.rightToolbar, "rightToolbar");
			this.rightToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.rightToolbar.CanDockBottom = false;
			this.rightToolbar.CanDockLeft = false;
			this.rightToolbar.CanDockRight = false;
			this.rightToolbar.CanDockTab = false;
			this.rightToolbar.CanDockTop = false;
			this.rightToolbar.CanUndock = false;
			this.rightToolbar.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.rightToolbar.DockSide = DevComponents.DotNetBar.eDockSide.Right;
			this.rightToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNew3D,
            this.btnNew2DTop,
            this.btnNew2DLeft,
            this.btnNew2DRight,
            this.btnNew2DFront,
            this.btnNew2DBack,
            this.btnNewPerspective,
            this.btnManageWindows,
            this.btnNewAreaView,
            this.btnSectionDrawing,
            this.btnSingleCompDrawing,
            this.btn3DCompView,
            this.btnCutView,
            this.btnSingleWallView,
            this.btnSingleCeilingView,
            this.btnSingleDormerView,
            this.btnUserdefinedView,
            this.btnMultiView,
            this.btnWallChooser,
            this.btnStairpartsView,
            this.btnRefresh2D});
			this.rightToolbar.Name = "rightToolbar";
			this.rightToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rightToolbar.TabStop = false;
			this.btnNew3D.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNew3D.Icon")));
			this.btnNew3D.Name = "btnNew3D";
			this.sTooltip.SetSuperTooltip(this.btnNew3D, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnNew3D.SuperTooltip"), resources.GetString("btnNew3D.SuperTooltip1"), resources.GetString("btnNew3D.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnNew3D.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnNew3D.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnNew3D.SuperTooltip5")))));
			resources.ApplyResources(this.btnNew3D, "btnNew3D");
			this.btnNew3D.Click += new System.EventHandler(this.btnNew3D_Click);
			this.btnNew2DTop.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNew2DTop.Icon")));
			this.btnNew2DTop.Name = "btnNew2DTop";
			this.sTooltip.SetSuperTooltip(this.btnNew2DTop, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnNew2DTop.SuperTooltip"), resources.GetString("btnNew2DTop.SuperTooltip1"), resources.GetString("btnNew2DTop.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnNew2DTop.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnNew2DTop.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnNew2DTop.SuperTooltip5")))));
			resources.ApplyResources(this.btnNew2DTop, "btnNew2DTop");
			this.btnNew2DTop.Click += new System.EventHandler(this.btnNew2DTop_Click);
			this.btnNew2DLeft.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNew2DLeft.Icon")));
			this.btnNew2DLeft.Name = "btnNew2DLeft";
			this.sTooltip.SetSuperTooltip(this.btnNew2DLeft, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnNew2DLeft.SuperTooltip"), resources.GetString("btnNew2DLeft.SuperTooltip1"), resources.GetString("btnNew2DLeft.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnNew2DLeft.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnNew2DLeft.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnNew2DLeft.SuperTooltip5")))));
			resources.ApplyResources(this.btnNew2DLeft, "btnNew2DLeft");
			this.btnNew2DLeft.Click += new System.EventHandler(this.btnNew2DLeft_Click);
			this.btnNew2DRight.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNew2DRight.Icon")));
			this.btnNew2DRight.Name = "btnNew2DRight";
			this.sTooltip.SetSuperTooltip(this.btnNew2DRight, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnNew2DRight.SuperTooltip"), resources.GetString("btnNew2DRight.SuperTooltip1"), resources.GetString("btnNew2DRight.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnNew2DRight.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnNew2DRight.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnNew2DRight.SuperTooltip5")))));
			resources.ApplyResources(this.btnNew2DRight, "btnNew2DRight");
			this.btnNew2DRight.Click += new System.EventHandler(this.btnNew2DRight_Click);
			this.btnNew2DFront.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNew2DFront.Icon")));
			this.btnNew2DFront.Name = "btnNew2DFront";
			this.sTooltip.SetSuperTooltip(this.btnNew2DFront, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnNew2DFront.SuperTooltip"), resources.GetString("btnNew2DFront.SuperTooltip1"), resources.GetString("btnNew2DFront.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnNew2DFront.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnNew2DFront.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnNew2DFront.SuperTooltip5")))));
			resources.ApplyResources(this.btnNew2DFront, "btnNew2DFront");
			this.btnNew2DFront.Click += new System.EventHandler(this.btnNew2DFront_Click);
			this.btnNew2DBack.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNew2DBack.Icon")));
			this.btnNew2DBack.Name = "btnNew2DBack";
			this.sTooltip.SetSuperTooltip(this.btnNew2DBack, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnNew2DBack.SuperTooltip"), resources.GetString("btnNew2DBack.SuperTooltip1"), resources.GetString("btnNew2DBack.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnNew2DBack.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnNew2DBack.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnNew2DBack.SuperTooltip5")))));
			resources.ApplyResources(this.btnNew2DBack, "btnNew2DBack");
			this.btnNew2DBack.Click += new System.EventHandler(this.btnNew2DBack_Click);
			this.btnNewPerspective.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNewPerspective.Icon")));
			this.btnNewPerspective.Name = "btnNewPerspective";
			this.sTooltip.SetSuperTooltip(this.btnNewPerspective, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnNewPerspective.SuperTooltip"), resources.GetString("btnNewPerspective.SuperTooltip1"), resources.GetString("btnNewPerspective.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnNewPerspective.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnNewPerspective.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnNewPerspective.SuperTooltip5")))));
			resources.ApplyResources(this.btnNewPerspective, "btnNewPerspective");
			this.btnNewPerspective.Click += new System.EventHandler(this.btnNewPerspective_Click);
			this.btnManageWindows.Icon = ((System.Drawing.Icon)(resources.GetObject("btnManageWindows.Icon")));
			this.btnManageWindows.Name = "btnManageWindows";
			this.sTooltip.SetSuperTooltip(this.btnManageWindows, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnManageWindows.SuperTooltip"), resources.GetString("btnManageWindows.SuperTooltip1"), resources.GetString("btnManageWindows.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnManageWindows.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnManageWindows.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnManageWindows.SuperTooltip5")))));
			resources.ApplyResources(this.btnManageWindows, "btnManageWindows");
			this.btnManageWindows.Click += new System.EventHandler(this.btnManageWindows_Click);
			this.btnNewAreaView.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNewAreaView.Icon")));
			this.btnNewAreaView.Name = "btnNewAreaView";
			this.sTooltip.SetSuperTooltip(this.btnNewAreaView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnNewAreaView.SuperTooltip"), resources.GetString("btnNewAreaView.SuperTooltip1"), resources.GetString("btnNewAreaView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnNewAreaView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnNewAreaView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnNewAreaView.SuperTooltip5")))));
			resources.ApplyResources(this.btnNewAreaView, "btnNewAreaView");
			this.btnNewAreaView.Click += new System.EventHandler(this.menuItemAreaView_Click);
			this.btnSectionDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSectionDrawing.Icon")));
			this.btnSectionDrawing.Name = "btnSectionDrawing";
			this.sTooltip.SetSuperTooltip(this.btnSectionDrawing, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSectionDrawing.SuperTooltip"), resources.GetString("btnSectionDrawing.SuperTooltip1"), resources.GetString("btnSectionDrawing.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSectionDrawing.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSectionDrawing.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSectionDrawing.SuperTooltip5")))));
			resources.ApplyResources(this.btnSectionDrawing, "btnSectionDrawing");
			this.btnSectionDrawing.Click += new System.EventHandler(this.btnSectionDrawing_Click);
			this.btnSectionDrawing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSectionDrawing_MouseUp);
			this.btnSingleCompDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSingleCompDrawing.Icon")));
			this.btnSingleCompDrawing.ImagePaddingHorizontal = 16;
			this.btnSingleCompDrawing.ImagePaddingVertical = 16;
			this.btnSingleCompDrawing.Name = "btnSingleCompDrawing";
			this.sTooltip.SetSuperTooltip(this.btnSingleCompDrawing, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSingleCompDrawing.SuperTooltip"), resources.GetString("btnSingleCompDrawing.SuperTooltip1"), resources.GetString("btnSingleCompDrawing.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSingleCompDrawing.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSingleCompDrawing.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSingleCompDrawing.SuperTooltip5")))));
			resources.ApplyResources(this.btnSingleCompDrawing, "btnSingleCompDrawing");
			this.btnSingleCompDrawing.Click += new System.EventHandler(this.btnSingleCompDrawing_Click);
			this.btnSingleCompDrawing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSingleCompDrawing_MouseUp);
			this.btn3DCompView.Icon = ((System.Drawing.Icon)(resources.GetObject("btn3DCompView.Icon")));
			this.btn3DCompView.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.btn3DCompView.ImagePaddingHorizontal = 16;
			this.btn3DCompView.ImagePaddingVertical = 16;
			this.btn3DCompView.Name = "btn3DCompView";
			this.sTooltip.SetSuperTooltip(this.btn3DCompView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btn3DCompView.SuperTooltip"), resources.GetString("btn3DCompView.SuperTooltip1"), resources.GetString("btn3DCompView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btn3DCompView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btn3DCompView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btn3DCompView.SuperTooltip5")))));
			resources.ApplyResources(this.btn3DCompView, "btn3DCompView");
			this.btn3DCompView.Click += new System.EventHandler(this.btn3DCompView_Click);
			this.btnCutView.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCutView.Icon")));
			this.btnCutView.Name = "btnCutView";
			this.sTooltip.SetSuperTooltip(this.btnCutView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnCutView.SuperTooltip"), resources.GetString("btnCutView.SuperTooltip1"), resources.GetString("btnCutView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnCutView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnCutView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnCutView.SuperTooltip5")))));
			resources.ApplyResources(this.btnCutView, "btnCutView");
			this.btnCutView.Click += new System.EventHandler(this.btnCutView_Click);
			this.btnCutView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCutView_MouseUp);
			this.btnSingleWallView.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSingleWallView.Icon")));
			this.btnSingleWallView.Name = "btnSingleWallView";
			this.sTooltip.SetSuperTooltip(this.btnSingleWallView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSingleWallView.SuperTooltip"), resources.GetString("btnSingleWallView.SuperTooltip1"), resources.GetString("btnSingleWallView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSingleWallView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSingleWallView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSingleWallView.SuperTooltip5"))), ((bool)(resources.GetObject("btnSingleWallView.SuperTooltip6"))), ((bool)(resources.GetObject("btnSingleWallView.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("btnSingleWallView.SuperTooltip8")))));
			resources.ApplyResources(this.btnSingleWallView, "btnSingleWallView");
			this.btnSingleWallView.Click += new System.EventHandler(this.btnSingleWallView_Click);
			this.btnSingleWallView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSingleWallView_MouseUp);
			this.btnSingleCeilingView.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSingleCeilingView.Icon")));
			this.btnSingleCeilingView.Name = "btnSingleCeilingView";
			this.sTooltip.SetSuperTooltip(this.btnSingleCeilingView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSingleCeilingView.SuperTooltip"), resources.GetString("btnSingleCeilingView.SuperTooltip1"), resources.GetString("btnSingleCeilingView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSingleCeilingView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSingleCeilingView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSingleCeilingView.SuperTooltip5"))), ((bool)(resources.GetObject("btnSingleCeilingView.SuperTooltip6"))), ((bool)(resources.GetObject("btnSingleCeilingView.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("btnSingleCeilingView.SuperTooltip8")))));
			resources.ApplyResources(this.btnSingleCeilingView, "btnSingleCeilingView");
			this.btnSingleCeilingView.Click += new System.EventHandler(this.btnSingleCeilingView_Click);
			this.btnSingleCeilingView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSingleCeilingView_MouseUp);
			this.btnSingleDormerView.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSingleDormerView.Icon")));
			this.btnSingleDormerView.Name = "btnSingleDormerView";
			this.sTooltip.SetSuperTooltip(this.btnSingleDormerView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSingleDormerView.SuperTooltip"), resources.GetString("btnSingleDormerView.SuperTooltip1"), resources.GetString("btnSingleDormerView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSingleDormerView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSingleDormerView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSingleDormerView.SuperTooltip5"))), ((bool)(resources.GetObject("btnSingleDormerView.SuperTooltip6"))), ((bool)(resources.GetObject("btnSingleDormerView.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("btnSingleDormerView.SuperTooltip8")))));
			resources.ApplyResources(this.btnSingleDormerView, "btnSingleDormerView");
			this.btnSingleDormerView.Click += new System.EventHandler(this.btnSingleDormerView_Click);
			this.btnSingleDormerView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSingleDormerView_MouseUp);
			this.btnUserdefinedView.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUserdefinedView.Icon")));
			this.btnUserdefinedView.Name = "btnUserdefinedView";
			this.sTooltip.SetSuperTooltip(this.btnUserdefinedView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnUserdefinedView.SuperTooltip"), resources.GetString("btnUserdefinedView.SuperTooltip1"), resources.GetString("btnUserdefinedView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnUserdefinedView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnUserdefinedView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnUserdefinedView.SuperTooltip5"))), ((bool)(resources.GetObject("btnUserdefinedView.SuperTooltip6"))), ((bool)(resources.GetObject("btnUserdefinedView.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("btnUserdefinedView.SuperTooltip8")))));
			resources.ApplyResources(this.btnUserdefinedView, "btnUserdefinedView");
			this.btnUserdefinedView.Click += new System.EventHandler(this.menuItemAreaView_Click);
			this.btnMultiView.Icon = ((System.Drawing.Icon)(resources.GetObject("btnMultiView.Icon")));
			this.btnMultiView.Name = "btnMultiView";
			this.sTooltip.SetSuperTooltip(this.btnMultiView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnMultiView.SuperTooltip"), resources.GetString("btnMultiView.SuperTooltip1"), resources.GetString("btnMultiView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnMultiView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnMultiView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnMultiView.SuperTooltip5"))), ((bool)(resources.GetObject("btnMultiView.SuperTooltip6"))), ((bool)(resources.GetObject("btnMultiView.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("btnMultiView.SuperTooltip8")))));
			resources.ApplyResources(this.btnMultiView, "btnMultiView");
			this.btnMultiView.Click += new System.EventHandler(this.menuItemMultiView_Click);
			this.btnWallChooser.Icon = ((System.Drawing.Icon)(resources.GetObject("btnWallChooser.Icon")));
			this.btnWallChooser.Name = "btnWallChooser";
			this.sTooltip.SetSuperTooltip(this.btnWallChooser, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnWallChooser.SuperTooltip"), resources.GetString("btnWallChooser.SuperTooltip1"), resources.GetString("btnWallChooser.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnWallChooser.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnWallChooser.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnWallChooser.SuperTooltip5")))));
			resources.ApplyResources(this.btnWallChooser, "btnWallChooser");
			this.btnWallChooser.Click += new System.EventHandler(this.menuItemWallChoser_Click);
			this.btnStairpartsView.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStairpartsView.Icon")));
			this.btnStairpartsView.Name = "btnStairpartsView";
			this.sTooltip.SetSuperTooltip(this.btnStairpartsView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnStairpartsView.SuperTooltip"), resources.GetString("btnStairpartsView.SuperTooltip1"), resources.GetString("btnStairpartsView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnStairpartsView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnStairpartsView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnStairpartsView.SuperTooltip5"))), ((bool)(resources.GetObject("btnStairpartsView.SuperTooltip6"))), ((bool)(resources.GetObject("btnStairpartsView.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("btnStairpartsView.SuperTooltip8")))));
			resources.ApplyResources(this.btnStairpartsView, "btnStairpartsView");
			this.btnStairpartsView.Click += new System.EventHandler(this.menuItemAreaView_Click);
			this.btnRefresh2D.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh2D.Icon")));
			this.btnRefresh2D.Name = "btnRefresh2D";
			this.sTooltip.SetSuperTooltip(this.btnRefresh2D, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnRefresh2D.SuperTooltip"), resources.GetString("btnRefresh2D.SuperTooltip1"), resources.GetString("btnRefresh2D.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnRefresh2D.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnRefresh2D.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnRefresh2D.SuperTooltip5")))));
			resources.ApplyResources(this.btnRefresh2D, "btnRefresh2D");
			this.btnRefresh2D.Click += new System.EventHandler(this.btnRefresh2D_Click);
			resources.ApplyResources(this.settingsToolbar, "settingsToolbar");
			this.settingsToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.settingsToolbar.CanDockBottom = false;
			this.settingsToolbar.CanDockLeft = false;
			this.settingsToolbar.CanDockRight = false;
			this.settingsToolbar.CanDockTab = false;
			this.settingsToolbar.CanDockTop = false;
			this.settingsToolbar.CanUndock = false;
			this.settingsToolbar.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.settingsToolbar.DockSide = DevComponents.DotNetBar.eDockSide.Right;
			this.settingsToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSchriftfeld,
            this.btnLayout,
            this.btnBlattrand,
            this.btnMoveSheet,
            this.btnBackView});
			this.settingsToolbar.Name = "settingsToolbar";
			this.settingsToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.settingsToolbar.TabStop = false;
			this.btnSchriftfeld.AutoCheckOnClick = true;
			this.btnSchriftfeld.Checked = true;
			this.btnSchriftfeld.Image = ((System.Drawing.Image)(resources.GetObject("btnSchriftfeld.Image")));
			this.btnSchriftfeld.Name = "btnSchriftfeld";
			this.sTooltip.SetSuperTooltip(this.btnSchriftfeld, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSchriftfeld.SuperTooltip"), resources.GetString("btnSchriftfeld.SuperTooltip1"), resources.GetString("btnSchriftfeld.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSchriftfeld.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSchriftfeld.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSchriftfeld.SuperTooltip5")))));
			resources.ApplyResources(this.btnSchriftfeld, "btnSchriftfeld");
			this.btnSchriftfeld.Click += new System.EventHandler(this.menuItemTitle_Click);
			this.btnSchriftfeld.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSchriftfeld_MouseDown);
			this.btnLayout.AutoCheckOnClick = true;
			this.btnLayout.Checked = true;
			this.btnLayout.Image = ((System.Drawing.Image)(resources.GetObject("btnLayout.Image")));
			this.btnLayout.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.btnLayout.Name = "btnLayout";
			this.sTooltip.SetSuperTooltip(this.btnLayout, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnLayout.SuperTooltip"), resources.GetString("btnLayout.SuperTooltip1"), resources.GetString("btnLayout.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnLayout.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnLayout.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnLayout.SuperTooltip5")))));
			resources.ApplyResources(this.btnLayout, "btnLayout");
			this.btnLayout.Click += new System.EventHandler(this.menuItemLayout_Click);
			this.btnBlattrand.AutoCheckOnClick = true;
			this.btnBlattrand.Checked = true;
			this.btnBlattrand.Image = ((System.Drawing.Image)(resources.GetObject("btnBlattrand.Image")));
			this.btnBlattrand.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.btnBlattrand.Name = "btnBlattrand";
			this.sTooltip.SetSuperTooltip(this.btnBlattrand, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnBlattrand.SuperTooltip"), resources.GetString("btnBlattrand.SuperTooltip1"), resources.GetString("btnBlattrand.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnBlattrand.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnBlattrand.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnBlattrand.SuperTooltip5")))));
			resources.ApplyResources(this.btnBlattrand, "btnBlattrand");
			this.btnBlattrand.Click += new System.EventHandler(this.menuItemBlattrand_Click);
			this.btnMoveSheet.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveSheet.Image")));
			this.btnMoveSheet.Name = "btnMoveSheet";
			this.sTooltip.SetSuperTooltip(this.btnMoveSheet, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnMoveSheet.SuperTooltip"), resources.GetString("btnMoveSheet.SuperTooltip1"), resources.GetString("btnMoveSheet.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnMoveSheet.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnMoveSheet.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnMoveSheet.SuperTooltip5")))));
			resources.ApplyResources(this.btnMoveSheet, "btnMoveSheet");
			this.btnMoveSheet.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMoveSheet_MouseDown);
			this.btnBackView.Image = ((System.Drawing.Image)(resources.GetObject("btnBackView.Image")));
			this.btnBackView.Name = "btnBackView";
			this.sTooltip.SetSuperTooltip(this.btnBackView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnBackView.SuperTooltip"), resources.GetString("btnBackView.SuperTooltip1"), resources.GetString("btnBackView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnBackView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnBackView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnBackView.SuperTooltip5")))));
			resources.ApplyResources(this.btnBackView, "btnBackView");
			this.btnBackView.Click += new System.EventHandler(this.btnBackView_Click);
			resources.ApplyResources(this.pickToolbar, "pickToolbar");
			this.pickToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.pickToolbar.CanDockBottom = false;
			this.pickToolbar.CanDockLeft = false;
			this.pickToolbar.CanDockRight = false;
			this.pickToolbar.CanDockTab = false;
			this.pickToolbar.CanDockTop = false;
			this.pickToolbar.CanUndock = false;
			this.pickToolbar.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.pickToolbar.DockSide = DevComponents.DotNetBar.eDockSide.Right;
			this.pickToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPickEndpoint,
            this.btnPickCenterpoint,
            this.btnPickInterpoint,
            this.btnPickEdgepoint,
            this.btnMoveOrtho});
			this.pickToolbar.Name = "pickToolbar";
			this.pickToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pickToolbar.TabStop = false;
			this.btnPickEndpoint.AutoCheckOnClick = true;
			this.btnPickEndpoint.Checked = true;
			this.btnPickEndpoint.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPickEndpoint.Icon")));
			this.btnPickEndpoint.Name = "btnPickEndpoint";
			this.sTooltip.SetSuperTooltip(this.btnPickEndpoint, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnPickEndpoint.SuperTooltip"), resources.GetString("btnPickEndpoint.SuperTooltip1"), resources.GetString("btnPickEndpoint.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnPickEndpoint.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnPickEndpoint.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnPickEndpoint.SuperTooltip5")))));
			resources.ApplyResources(this.btnPickEndpoint, "btnPickEndpoint");
			this.btnPickEndpoint.Click += new System.EventHandler(this.btnPickEndpoint_Click);
			this.btnPickCenterpoint.AutoCheckOnClick = true;
			this.btnPickCenterpoint.Checked = true;
			this.btnPickCenterpoint.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPickCenterpoint.Icon")));
			this.btnPickCenterpoint.Name = "btnPickCenterpoint";
			this.sTooltip.SetSuperTooltip(this.btnPickCenterpoint, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnPickCenterpoint.SuperTooltip"), resources.GetString("btnPickCenterpoint.SuperTooltip1"), resources.GetString("btnPickCenterpoint.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnPickCenterpoint.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnPickCenterpoint.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnPickCenterpoint.SuperTooltip5")))));
			resources.ApplyResources(this.btnPickCenterpoint, "btnPickCenterpoint");
			this.btnPickCenterpoint.Click += new System.EventHandler(this.btnPickCenterpoint_Click);
			this.btnPickInterpoint.AutoCheckOnClick = true;
			this.btnPickInterpoint.Checked = true;
			this.btnPickInterpoint.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPickInterpoint.Icon")));
			this.btnPickInterpoint.Name = "btnPickInterpoint";
			this.sTooltip.SetSuperTooltip(this.btnPickInterpoint, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnPickInterpoint.SuperTooltip"), resources.GetString("btnPickInterpoint.SuperTooltip1"), resources.GetString("btnPickInterpoint.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnPickInterpoint.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnPickInterpoint.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnPickInterpoint.SuperTooltip5")))));
			resources.ApplyResources(this.btnPickInterpoint, "btnPickInterpoint");
			this.btnPickInterpoint.Click += new System.EventHandler(this.btnPickInterpoint_Click);
			this.btnPickEdgepoint.AutoCheckOnClick = true;
			this.btnPickEdgepoint.Checked = true;
			this.btnPickEdgepoint.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPickEdgepoint.Icon")));
			this.btnPickEdgepoint.Name = "btnPickEdgepoint";
			this.sTooltip.SetSuperTooltip(this.btnPickEdgepoint, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnPickEdgepoint.SuperTooltip"), resources.GetString("btnPickEdgepoint.SuperTooltip1"), resources.GetString("btnPickEdgepoint.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnPickEdgepoint.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnPickEdgepoint.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnPickEdgepoint.SuperTooltip5")))));
			resources.ApplyResources(this.btnPickEdgepoint, "btnPickEdgepoint");
			this.btnPickEdgepoint.Click += new System.EventHandler(this.btnPickEdgepoint_Click);
			this.btnMoveOrtho.AutoCheckOnClick = true;
			this.btnMoveOrtho.Icon = ((System.Drawing.Icon)(resources.GetObject("btnMoveOrtho.Icon")));
			this.btnMoveOrtho.Name = "btnMoveOrtho";
			this.sTooltip.SetSuperTooltip(this.btnMoveOrtho, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnMoveOrtho.SuperTooltip"), resources.GetString("btnMoveOrtho.SuperTooltip1"), resources.GetString("btnMoveOrtho.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnMoveOrtho.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnMoveOrtho.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnMoveOrtho.SuperTooltip5")))));
			resources.ApplyResources(this.btnMoveOrtho, "btnMoveOrtho");
			this.btnMoveOrtho.Click += new System.EventHandler(this.btnMoveOrtho_Click);
			this.dockSite10.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite10.Controls.Add(this.menuBar);
			this.dockSite10.Controls.Add(this.toolBarFile);
			this.dockSite10.Controls.Add(this.toolBarView);
			this.dockSite10.Controls.Add(this.toolBarSets);
			this.dockSite10.Controls.Add(this.toolBarDly);
			this.dockSite10.Controls.Add(this.toolBoxCombo);
			resources.ApplyResources(this.dockSite10, "dockSite10");
			this.dockSite10.Name = "dockSite10";
			this.dockSite10.TabStop = false;
			resources.ApplyResources(this.menuBar, "menuBar");
			this.menuBar.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.menuBar.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
			this.menuBar.DockSide = DevComponents.DotNetBar.eDockSide.Top;
			this.menuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.fileItem,
            this.settingsItem,
            this.windowItem,
            this.editItem,
            this.menuItemInsert,
            this.menuItemStoreys,
            this.menuItemBuildingSections,
            this.menuItemLayer,
            this.menuItemRoof,
            this.ExportItem,
            this.btnReturn,
            this.L});
			this.menuBar.MenuBar = true;
			this.menuBar.Name = "menuBar";
			this.menuBar.Stretch = true;
			this.menuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.menuBar.TabStop = false;
			this.fileItem.GlobalName = "test";
			this.fileItem.Name = "fileItem";
			this.fileItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.newProject,
            this.mItemOpenProjectRoot,
            this.menuItemImport,
            this.menuItemExport,
            this.menuItemLOF,
            this.menuItemPrint,
            this.menuItemViewPage,
            this.menuItemSaveProject,
            this.menuItemSaveProjectAs,
            this.exitProject});
			resources.ApplyResources(this.fileItem, "fileItem");
			this.newProject.Image = ((System.Drawing.Image)(resources.GetObject("newProject.Image")));
			this.newProject.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.newProject.Name = "newProject";
			resources.ApplyResources(this.newProject, "newProject");
			this.newProject.Click += new System.EventHandler(this.newProject_Click);
			this.mItemOpenProjectRoot.Image = ((System.Drawing.Image)(resources.GetObject("mItemOpenProjectRoot.Image")));
			this.mItemOpenProjectRoot.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.mItemOpenProjectRoot.Name = "mItemOpenProjectRoot";
		}
	}
}
