/*
 * Runs a roof-part dialog over a shared project tree: the user picks a part type, adds, lists and
 * deletes roof parts, and sees a 3D preview of them. On load it reads the parts already stored
 * under the first node with machine number 80102 into the list view and into per-part pick points.
 * The construct button hides the dialog and raises DoConstruct with a type code, AddPartial builds
 * a part from two rays, and DeleteItem removes one from the tree and the list. Almost every tree
 * call acts on the tree's current node, so the order of NODE_SetAsCurrent calls decides which node
 * the next call reads or changes. EndOK asks for confirmation and then shifts the roof node up by
 * the reference-line height.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MCppLink;
using MCppRoof;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Common;
namespace Beaver.Forms.Roof
{
    public class CreateRoofPartialsDlg : Beaver.Forms.BeaverBaseForm
    {
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbMain;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbHip;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbEx;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbVerge;
        private DevComponents.DotNetBar.Controls.GroupPanel grbTyp;
        private DevComponents.DotNetBar.ButtonX btnConstruct;
        private DevComponents.DotNetBar.Controls.ListViewEx lvPartials;
        private ColumnHeader Rooflist;
        private IContainer components;
        /// <summary>
        /// Largest roof displacement over all surfaces; only SurfacesOkForExport updates it,
        /// through s_GetSurfacePolygons.
        /// </summary>
        private double mRoofdisplace;
        /// <summary>
        /// Largest batten height over all surfaces; updated together with mRoofdisplace.
        /// </summary>
        private double mBattenHeight;
        /// <summary>
        /// Set in AddPartial to the first ray's origin Z times 100; used as the Z offset in the
        /// preview and in EndOK.
        /// </summary>
        private double mReflineHeight;
        /// <summary>
        /// Height added to every purlin of a newly read roof style in Add_AdditionalHeightToRoof.
        /// </summary>
        private double mAdditionalHeight;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem löschenToolStripMenuItem;
        /// <summary>
        /// One entry per roof part found on load: its roof form code from GetRoofTyp and the start
        /// and end points of its reference lines. It stays null if no roof parts were found.
        /// </summary>
        private List<KeyValue<short, List<VecXYZ>>> mPickPoints;
        /// <summary>
        /// Ereignis wird ausgelöst bei der Dachkonstruktion
        /// </summary>
        public event DoConstructHandler DoConstruct;
        /// <summary>
        /// Ereignis wird ausgelöst, falls ein Dachteil gelöscht wurde
        /// </summary>
        public event PartialRoofDeletedHandler PartialRoofDeleted;
        public CreateRoofPartialsDlg(NCTreeStructW tree, bool isCalledFromNemetschek,
            BeaverRes.StringManager strMan, double additionalHeight) : 
            base(isCalledFromNemetschek, strMan, tree)
        {
            // InitializeComponent sets the standard buttons visible, so they must be hidden after
            // it runs for the hiding to last.
            InitializeComponent();
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;
            RoofAssW.SetStandardPath(Globals.mStandardPath);
            mAdditionalHeight = additionalHeight;
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateRoofPartialsDlg));
            this.rdbMain = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbHip = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbEx = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbVerge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grbTyp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnConstruct = new DevComponents.DotNetBar.ButtonX();
            this.lvPartials = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.Rooflist = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grbTyp.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbMain
            // 
            this.rdbMain.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbMain.BackgroundStyle.Class = "";
            this.rdbMain.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbMain.Checked = true;
            this.rdbMain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbMain.CheckValue = "Y";
            resources.ApplyResources(this.rdbMain, "rdbMain");
            this.rdbMain.Name = "rdbMain";
            // 
            // rdbHip
            // 
            this.rdbHip.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbHip.BackgroundStyle.Class = "";
            this.rdbHip.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbHip, "rdbHip");
            this.rdbHip.Name = "rdbHip";
            // 
            // rdbEx
            // 
            this.rdbEx.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbEx.BackgroundStyle.Class = "";
            this.rdbEx.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbEx, "rdbEx");
            this.rdbEx.Name = "rdbEx";
            // 
            // rdbVerge
            // 
            this.rdbVerge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbVerge.BackgroundStyle.Class = "";
            this.rdbVerge.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbVerge, "rdbVerge");
            this.rdbVerge.Name = "rdbVerge";
            // 
            // grbTyp
            // 
            this.grbTyp.CanvasColor = System.Drawing.SystemColors.Control;
            this.grbTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbTyp.Controls.Add(this.rdbMain);
            this.grbTyp.Controls.Add(this.rdbVerge);
            this.grbTyp.Controls.Add(this.rdbHip);
            this.grbTyp.Controls.Add(this.rdbEx);
            resources.ApplyResources(this.grbTyp, "grbTyp");
            this.grbTyp.Name = "grbTyp";
            // 
            // 
            // 
            this.grbTyp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbTyp.Style.BackColorGradientAngle = 90;
            this.grbTyp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbTyp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbTyp.Style.BorderBottomWidth = 1;
            this.grbTyp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbTyp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbTyp.Style.BorderLeftWidth = 1;
            this.grbTyp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbTyp.Style.BorderRightWidth = 1;
            this.grbTyp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbTyp.Style.BorderTopWidth = 1;
            this.grbTyp.Style.Class = "";
            this.grbTyp.Style.CornerDiameter = 4;
            this.grbTyp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbTyp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbTyp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbTyp.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.grbTyp.StyleMouseOver.Class = "";
            this.grbTyp.TitleImagePosition = DevComponents.DotNetBar.eTitleImagePosition.Right;
            // 
            // btnConstruct
            // 
            this.btnConstruct.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnConstruct.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnConstruct, "btnConstruct");
            this.btnConstruct.Name = "btnConstruct";
            this.btnConstruct.Click += new System.EventHandler(this.btnConstruct_Click);
            // 
            // lvPartials
            // 
            resources.ApplyResources(this.lvPartials, "lvPartials");
            // 
            // 
            // 
            this.lvPartials.Border.Class = "ListViewBorder";
            this.lvPartials.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Rooflist});
            this.lvPartials.MultiSelect = false;
            this.lvPartials.Name = "lvPartials";
            this.lvPartials.UseCompatibleStateImageBehavior = false;
            this.lvPartials.View = System.Windows.Forms.View.Details;
            this.lvPartials.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvPartials_MouseClick);
            this.lvPartials.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvPartials_KeyUp);
            // 
            // Rooflist
            // 
            resources.ApplyResources(this.Rooflist, "Rooflist");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.löschenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // löschenToolStripMenuItem
            // 
            this.löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            resources.ApplyResources(this.löschenToolStripMenuItem, "löschenToolStripMenuItem");
            this.löschenToolStripMenuItem.Click += new System.EventHandler(this.löschenToolStripMenuItem_Click);
            // 
            // CreateRoofPartialsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.lvPartials);
            this.Controls.Add(this.btnConstruct);
            this.Controls.Add(this.grbTyp);
            this.DoubleBuffered = true;
            this.Name = "CreateRoofPartialsDlg";
            this.Load += new System.EventHandler(this.CreateRoofPartialsDlg_Load);
            this.Controls.SetChildIndex(this.grbTyp, 0);
            this.Controls.SetChildIndex(this.btnConstruct, 0);
            this.Controls.SetChildIndex(this.lvPartials, 0);
            this.grbTyp.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Ignores senders that are not CheckBoxX and any uncheck; each named case only breaks, so
        /// a checked radio button changes nothing here.
        /// </summary>
        private void rdb_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxX checkBox = sender as CheckBoxX;
            if (checkBox == null) return;
            if (checkBox.Checked == false) return;

            string nodeName = checkBox.Name;
            switch (nodeName)
            {
                case "rdbMain":
                    break;
                case "rdbEx":
                    break;
                case "rdbHip":
                    break;
                case "rdbVerge":
                    break;
            }
        }

        private void btnConstruct_Click(object sender, System.EventArgs e)
        {
            // Type codes: main 0 (the default when no other button is checked), hip 1, extension
            // 2, verge 3.
            int roofType = 0;
            if (rdbEx.Checked)
                roofType = 2;
            else if (rdbHip.Checked)
                roofType = 1;
            else if (rdbVerge.Checked)
                roofType = 3;

            // The dialog hides only when a handler is attached; with none, the click does nothing.
            if (DoConstruct != null)
            {
                Hide();
                DoConstruct(roofType);
            }
        }

        #region Vorschau
        private void lvPartials_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                DeleteItem();
            }
        }

        /// <summary>
        /// Deletes the selected list entry from the tree and the list, assuming the list order
        /// matches the order of the roof parts' children in the tree.
        /// </summary>
        private void DeleteItem()
        {
            int partialsID = GetPartialsID();
            // Makes the roof parts node current so NODE_ClientGetID below counts children from it.
            ProjectTree().NODE_SetAsCurrent(partialsID);
            int cnt = ProjectTree().NODE_ClientGetCnt();
            foreach (ListViewItem item in lvPartials.SelectedItems)
            {
                // The list index is also the child index in the tree; with MultiSelect off, at
                // most one item is handled.
                int index = item.Index;
                int partialroofID = ProjectTree().NODE_ClientGetID(index);
                ProjectTree().BOUGH_Delete(partialroofID); //alle selektierten Dachteile in Baum löschen
                lvPartials.Items.Remove(item);
                // Subscribers get the list index the part had before it was removed.
                if (PartialRoofDeleted != null)
                    PartialRoofDeleted(index);
            }
            CoordinatePreview();
        }
        private void lvPartials_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CoordinatePreview();
        }

        private void CreateRoofPartialsDlg_Load(object sender, EventArgs e)
        {
            try
            {
                //gespeicherte Punkte auslesen (2D und 3D)
                int partialsID = GetPartialsID();
                // A value of 0 or less means no roof parts node exists, which leaves the list
                // empty and mPickPoints null.
                if (partialsID > 0)
                {
                    ProjectTree().NODE_SetAsCurrent(partialsID);
                    int cntPartition = ProjectTree().NODE_ClientGetCnt();
                    mPickPoints = new List<KeyValue<short, List<VecXYZ>>>(cntPartition);

                    for (int i = 0; i < cntPartition; i++)
                    {
                        // Moves the cursor down to the i-th roof part, so the name and machine
                        // number below belong to that part.
                        int partialroofID = ProjectTree().NODE_ClientSetAsCurrent(i);
                        lvPartials.Items.Add(ProjectTree().NODE_GetName());
                        int machineNo = ProjectTree().NODE_GetMachineNumber(); //Macro-Dachteil-Nummer: je nach Typ (Haupt:80111, Anbau:80112, ...)
                        short roofForm = GetRoofTyp(machineNo);

                        //jeder Dachteil hat ein 3D-Polygon
                        List<VecXYZ> points = AddReflinePointsGlobal(partialroofID);
                        KeyValue<short, List<VecXYZ>> kv = new KeyValue<short,List<VecXYZ>>(roofForm, points); 
                        mPickPoints.Add(kv);
                        // Needed before the next loop pass, because NODE_ClientSetAsCurrent counts
                        // from the roof parts node.
                        ProjectTree().NODE_ClientParentAsCurrent(); //Parent des akt. DachTeils
                    }
                    CoordinatePreview();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // Attached only after the list is filled, so adding the loaded items does not trigger
            // a preview for each one; it is attached even if loading failed.
            lvPartials.SelectedIndexChanged += new EventHandler(lvPartials_SelectedIndexChanged);
        }

        protected override bool EndOK()
        {
          
            try
            {
                // Lets the message box show above this dialog.
                this.TopMost = false;
                if (DevComponents.DotNetBar.MessageBoxEx.Show(mStrMan.FindStringByKey("End-Roof_Constr"),
                       this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    // DialogResult None keeps the form open after the user answers No.
                    this.DialogResult = DialogResult.None; //beim Close() wird so der FormClosingEvent auch aufgerufen
                    this.TopMost = true; //Focus ist durch Messagebox verloren gegangen, daher wieder im Vordergrund anzeigen
                    return (false);
                }
                Matrix43W transMatrix = new Matrix43W();
                transMatrix.Init();
                // Shifts along Z only, by mReflineHeight; for example 250 moves the roof node up
                // by 250.
                transMatrix.SetOrigin(0, 0, mReflineHeight);
                longArrayW ids = ProjectTree().BOUGH_GetTreeIDArray(0, 80102, 80102);
                // With no roof node nothing is moved, but closing is still allowed.
                if (ids.Count < 1) 
                    return true;
                int dachID = ids.ItemVal(0);
                ProjectTree().BOUGH_TranslationCoordinates(dachID, transMatrix);
            }
            catch(Exception ex){
                // After a logged exception the dialog still closes, because the method falls
                // through to true.
                Globals.AddError(ex);
            }
            return (true);
        }

        /// <summary>
        /// Returns true when there is no tree, no roof node, no surface, or when all surfaces merge
        /// into exactly one outline; multiple outlines or an exception give false.
        /// </summary>
        private bool SurfacesOkForExport()
        {
            try
            {
                if (ProjectTree() == null)
                    return (true);

                // Solids are computed first so that the surface nodes queried below exist.
                ProjectTree().SOLID_Compute(0);
                longArrayW ids = ProjectTree().BOUGH_GetTreeIDArray(0, 80102, 80102);
                if (ids.Count < 1)
                    return true;

                int dachID = ids.ItemVal(0);

                // As a side effect this raises mBattenHeight and mRoofdisplace to the largest
                // values found on any surface.
                PolygonArrayW surfPolyArr = CreateRoofPartialsDlg.s_GetSurfacePolygons(ProjectTree(),
                    ref mBattenHeight, ref mRoofdisplace);
                if (surfPolyArr == null)
                    return (true);

                if (surfPolyArr.Count == 1)
                    return (true);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return (false);
        }

        public void AddPartial(EqRay r1, EqRay r2)
        {
            try
            {
                // Detached so that list changes during insertion do not start a preview; the
                // finally block reattaches it on every path, early returns included.
                lvPartials.SelectedIndexChanged -= new EventHandler(lvPartials_SelectedIndexChanged);
                
                if (r1 == null || r2 == null)
                    return;

                string iniText = "Main";
                // Fills iniText with the ini section that matches the checked type; "Main" stays
                // only if no type button is checked.
                string nodeText = GetTextForListView(ref iniText);

                RoofStyleW rs = new RoofStyleW();
                rs.ReadIniFromFile(Globals.mStandardPath + "RoofAss\\RoofPartials.ini", iniText);
                rs.CreateFromIni();

                // Raises the purlins before the style is used, so the new part is built at the
                // raised height.
                Add_AdditionalHeightToRoof(rs); //zusätzliche Höhe addieren

                // Set before the part is built, so it changes even when building fails below; for
                // example, Z 2.5 gives 250.
                this.mReflineHeight = r1.Org.Z * 100;
                //ins Roofobject nur den 2D-Anteil reinreichen
                {
                    // Main and extension parts are built from both rays with two sections.
                    if (rdbMain.Checked || rdbEx.Checked)
                    {
                        var tmp = new Beaver.Common.Roof.RoofPartialBase(this.ProjectTree(), this.mStrMan, r1, r2);
                        var ptyp = Beaver.Common.Roof.ePartialTyp.MAIN;
                        if (rdbEx.Checked)
                        {
                            ptyp = Beaver.Common.Roof.ePartialTyp.EX;
                        }
                        // If the part cannot be built, the method returns before a list item is
                        // added, which keeps the list and the tree in step.
                        if (tmp.SetPartialRoof(ptyp, rs, false) == false)
                            return;

                    }
                    // Hip and verge parts use one section, built from the first ray and the second
                    // ray's NewP2.
                    if (rdbHip.Checked || rdbVerge.Checked)
                    {
                        var tmp = new Beaver.Common.Roof.RoofPartialBase(this.ProjectTree(), this.mStrMan, r1, r2.NewP2);
                        var ptyp = Beaver.Common.Roof.ePartialTyp.HIP;
                        if (rdbVerge.Checked)
                        {
                            ptyp = Beaver.Common.Roof.ePartialTyp.VERGE;
                        }
                        if( tmp.SetPartialRoofOneSection(ptyp, rs, false) == false)
                            return;
                    }
                }
                
                //falls eingefügt wurde, dann auch im Tree den letzten holen und einfügen
                  
                int partialID = GetPartialsID();  //ID des Tree-Bauteils, das als letztes eigefügt wurde
                // Leaves the roof parts node current after insertion; the list text comes from the
                // type that was checked.
                ProjectTree().NODE_SetAsCurrent(partialID); //Node als aktuell festlegen
                this.lvPartials.Items.Add(nodeText);
                CoordinatePreview();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                lvPartials.SelectedIndexChanged += new EventHandler(lvPartials_SelectedIndexChanged);
            }
        }

        #region Koordinatenvorschau
        /// <summary>
        /// Builds a 3D model of all roof parts from a copy of the tree and hands it on for display,
        /// drawing the focused part in material 100.
        /// </summary>
        private void CoordinatePreview()
        {
            D3DSolidModel xModel = new D3DSolidModel();
            ProjectTree().NODE_SetAsCurrent(0);
            int dachTeilungsID = ProjectTree().NODE_ClientGetID(0);
            // A copy of the subtree is translated here, so the Z shift for the preview leaves the
            // project tree unchanged.
            NCTreeStructW tree = new NCTreeStructW(false);
            tree.BOUGH_InsertNode(0, ProjectTree(), dachTeilungsID);
            Matrix43W mat = new Matrix43W();
            mat.Init();
            mat.SetOrigin(0, 0, mReflineHeight);
            tree.BOUGH_TranslationCoordinates(2, mat);
            // Machine numbers 80110 to 80119 select every roof part in the copy.
            longArrayW ids = tree.BOUGH_GetTreeIDArray(0, 80110, 80119); //alle Dachteile
            int selectedDachTeilID = -1;
            if (lvPartials.Focused)
            {
                // Looks up the roof parts node ID from the project tree and makes that ID current
                // in the copy, which relies on the copy keeping the same IDs.
                int curDTTID = GetPartialsID();
                tree.NODE_SetAsCurrent(curDTTID);
                if (lvPartials.FocusedItem == null)
                {
                    // A focused list with no focused item refreshes with an empty model.
                    Trigger_ReadyToRefresh(xModel);
                    return;
                }
                int selDTTIndex = lvPartials.FocusedItem.Index;
                selectedDachTeilID = tree.NODE_ClientGetID(selDTTIndex); //bisher ausgewähltes Dachteil ist rot
            }
            // Only nodes with machine numbers 80400 or 80121 are turned into 3D objects.
            List<int> dachMachineNumbers = new List<int>(2);
            dachMachineNumbers.Add(80400);
            dachMachineNumbers.Add(80121);
            for (int i = 0; i < ids.Count; i++)
            {  
                xModel.CreateFromNCTreeStruct(tree, ids.ItemVal(i), dachMachineNumbers);
                bool selectedReflinieRed = false;
                if (selectedDachTeilID == ids.ItemVal(i))
                    selectedReflinieRed = true;
                foreach (BeaverDll.View3D.XModel.MBaseObj o in xModel.objCollection)
                {
                    if (selectedReflinieRed)
                        o.mMaterialItem = 100;
                    xModel.boxCollection.Add(o);
                }
                // Cleared after each part so that objects are moved into boxCollection once and
                // the selection colour applies only to that part's objects.
                xModel.objCollection.Clear();
            }
            Trigger_ReadyToRefresh(xModel);
        }
        #endregion

        /// <summary>
        /// Returns the localized list label for the checked type and sets iniText to the matching
        /// ini section; with no button checked it returns an empty string and leaves iniText
        /// unchanged.
        /// </summary>
        private string GetTextForListView(ref string iniText)
        {
            string retValue = "";
            if (rdbMain.Checked)
            {
                retValue = mStrMan.FindStringByKey("Hauptdach");
                iniText = "Main";
            }

            // A separate chain from the main check above, but the radio buttons are meant to leave
            // only one of them checked.
            if (rdbEx.Checked)
            {
                retValue = mStrMan.FindStringByKey("Anbau");
                iniText = "Ex";
            }
            else if (rdbHip.Checked)
            {
                retValue = mStrMan.FindStringByKey("Walm");
                iniText = "Hip";
            }
            else if (rdbVerge.Checked)
            {
                retValue = mStrMan.FindStringByKey("Ortgang");
                iniText = "Verge";
            }
            return (retValue);
        }

        /// <summary>
        /// Finds the first roof node (80102), makes it current and returns the ID of its first
        /// child; the cursor is left on the roof node.
        /// </summary>
        private int GetPartialsID()
        {
            longArrayW ids = ProjectTree().BOUGH_GetTreeIDArray(0, 80102, 80102);
            ProjectTree().NODE_SetAsCurrent(ids.ItemVal(0));
            return (ProjectTree().NODE_ClientGetID(0));

        }
        /// <summary>
        /// Vereinigung der Umrisse aller Dachflächen in der x-y-Ebene (z = 0)
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="battenHeight"></param>
        /// <param name="roofDisplace"></param>
        /// <returns></returns>
        public static PolygonArrayW s_GetSurfacePolygons(NCTreeStructW tree, ref double battenHeight, ref double roofDisplace)
        {
            // The caller's incoming battenHeight and roofDisplace act as a floor, since each
            // surface can only raise them; for example, 0 with surfaces of 3 and 4 gives 4.
            try
            {
                PolygonArrayW polyRetArr = new PolygonArrayW();

                longArrayW machNrIDs = new longArrayW();
                machNrIDs.Add(80400);
                machNrIDs.Add(80410);
                machNrIDs.Add(80411);
                machNrIDs.Add(80415);

                // Machine numbers 80400, 80410, 80411 and 80415 select the roof surfaces and laid
                // plates under the root.
                longArrayW surfIDs = tree.BOUGH_GetTreeIDArray(0, machNrIDs);
                if (surfIDs == null || surfIDs.Count < 1)
                {
                    return (null);
                }
                for (int i = 0; i < surfIDs.Count; i++)
                {
                    int surfaceID = surfIDs.ItemVal(i); //einzelne Dachteile oder verlegte Platte aktuell setzen

                    if (tree.NODE_SetAsCurrent(surfaceID))
                    {
                        PolygonW dachPoly = tree.PLATE_GetPolygon(-1); //Plattenumriss muß im umschließenden Matrixkoordinatensystem liegen
                        if (dachPoly != null)
                        {
                            Matrix43W dachMat = tree.NODE_GetMatrix(surfaceID);
                            // Moves the outline into the coordinates of the enclosing frame before
                            // it is flattened.
                            dachPoly.Trans(dachMat);

                            double dachBattenHeight = 0, dachRoofDisplace = 0;
                            CreateRoofPartialsDlg.s_SetBattenAndRoofdisplace(tree, surfaceID,
                                ref dachBattenHeight, ref dachRoofDisplace);
                            battenHeight = Math.Max(battenHeight, dachBattenHeight);
                            roofDisplace = Math.Max(roofDisplace, dachRoofDisplace);
                            PolygonW polyRet = new PolygonW();
                            // Drops Z to 0 so that surfaces at different heights can be merged in
                            // the x-y plane.
                            for (int p = 0; p < dachPoly.Count; p++)
                            {
                                PolyPointW pt = dachPoly.Item(p);
                                polyRet.Add(new PolyPointW(pt.X, pt.Y, 0));
                            }
                            polyRetArr.Add(polyRet);
                        }
                    }
                }
                if (polyRetArr.Count < 1)
                {
                    // Null also results when no surface had a polygon.
                    return (null);
                }
                return (PolygonW.BoolUnion(polyRetArr, 1));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return (null);
        }

        /// <summary>
        /// Ermittelt die Lattenhöhe und den Dachabstand für die Dachfläche.
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="surfaceID"></param>
        /// <param name="battenHeight"></param>
        /// <param name="roofDisplace"></param>
        /// <returns></returns>
        public static bool s_SetBattenAndRoofdisplace(NCTreeStructW tree, int surfaceID,
                                                      ref double battenHeight, ref double roofDisplace)
        {
            try
            {
                // Zeroed first, so every false return leaves both outputs at 0.
                battenHeight = roofDisplace = 0;
                if (!tree.NODE_SetAsCurrent(surfaceID))
                    return (false);
                // The batten attributes are read from the first 80136 node under the surface's
                // nearest ancestor with machine number 80004.
                int partialID = tree.NODE_FindParent(surfaceID, 80004);
                longArrayW atrIDs = tree.BOUGH_GetTreeIDArray(partialID, 80136, 80136);
                if (atrIDs == null || atrIDs.Count < 1)
                    return (false);
                tree.NODE_SetAsCurrent(atrIDs.ItemVal(0));
                int firstBattenPosition = Beaver.Common.TreeCNC.GetAttibuteLong(tree, RoofBattensW.SFirstBattenPosition());
                // A first batten position of 0 takes the batten width as its height; any other
                // value takes the batten height.
                if (firstBattenPosition == 0)
                    battenHeight = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, RoofBattensW.SBattenWidth()); //Latten hochkant
                else
                    battenHeight = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, RoofBattensW.SBattenHeight()); //Latten flach          
                roofDisplace = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, RoofBattensW.SRoofDistance());
                return (true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return (false);
        }

        /// <summary>
        /// Maps roof-part machine numbers to form codes 0 to 3; unknown numbers give -1.
        /// </summary>
        private short GetRoofTyp(int machineNumber)
        {
            switch (machineNumber)
            {
                case 80111: //Hauptdach
                    return (0);
                case 80112: //Anbau
                    return (1);
                case 80113: //Walmdach
                    return (2);
                case 80114: //Ortgang
                    return (3);
                default:
                    return (-1); 
            }
        }

        /// <summary>
        /// Returns two points for each reference line of the part, its start (x = 0) and its end (x
        /// = LX), both transformed by the line's node matrix; three lines give six points. Returns
        /// null if the part cannot be made current or an exception occurs.
        /// </summary>
        private List<VecXYZ> AddReflinePointsGlobal(int partialID)
        {
            try
            {
                if (!ProjectTree().NODE_SetAsCurrent(partialID))
                    return (null);

                int cntRef = ProjectTree().NODE_ClientGetCnt();
                List<VecXYZ> pts = new List<VecXYZ>(cntRef * 2);
                for (int i = 0; i < cntRef; i++)
                {
                    int refLineID = ProjectTree().NODE_ClientGetID(i);
                    Matrix43 mat = new Matrix43(ProjectTree().NODE_GetMatrix(refLineID));
                    // Reading LX needs the line as current node, so the part is made current again
                    // below before the next child ID is read.
                    ProjectTree().NODE_SetAsCurrent(refLineID);
                    double refLen = Beaver.Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "LX");
                    pts.Add(mat.MultPointX(0));
                    pts.Add(mat.MultPointX(refLen));
                    ProjectTree().NODE_SetAsCurrent(partialID);
                }
                return (pts);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return (null);
        }
       

        /// <summary>
        /// Addiert die zusätzliche Höhe auf die Pfetten aller Dachteile
        /// </summary>
        /// <param name="rs"></param>
        private void Add_AdditionalHeightToRoof(RoofStyleW rs)
        {
            try
            {
                if (rs == null)
                    return;
                // Adds mAdditionalHeight to the infPurlin and to every crease purlin in the left
                // and right sections of each partial; a height of 10 plus 5 becomes 15.
                int srPart = rs.CntPartials();
                for (int j = 0; j < srPart; j++)
                {
                    RoofPartialBaseW dlgRoofObj = rs.GetPartialRoof(j);
                    RoofSectionW[] sects = { dlgRoofObj.GetRoofSectionLeft(), dlgRoofObj.GetRoofSectionRight() };
                    foreach (RoofSectionW rsect in sects)
                    {
                        if (rsect != null)
                        {
                            int cntCreases = rsect.CntCreases();
                            for (int i = 0; i < cntCreases; i++)
                            {
                                RoofCreaseW cgb = rsect.GetCrease(i);
                                if (cgb == null)
                                    continue;
                                // Creases with a pitch of 90 are skipped, so their purlins keep
                                // their height.
                                if (cgb.Pitch == 90)
                                    continue;
                                //zuerst infPurlin, dann alle CreasePurlin
                                RoofPurlinW p = cgb.GetInfPurlin();
                                if (p != null)
                                {
                                   p.PositionHeight += mAdditionalHeight;
                                }
                                int cntPurlin = cgb.CntPurlin();
                                for (int k = 0; k < cntPurlin; k++)
                                {
                                    p = cgb.GetPurlin(k);
                                    if (p != null)
                                    {
                                        p.PositionHeight += mAdditionalHeight;
                                    }
                                }
                            }
                        }
                    }
                   
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region Eigenschaften
        public double RoofDisplace { get { return mRoofdisplace; } }
        public double BattenHeight { get { return mBattenHeight; } }
        public List<KeyValue<short, List<VecXYZ>>> PickPoints
        {
            get { return (mPickPoints); }
        }
        public double ReflineHeight
        {
            get { return (mReflineHeight); }
        }
        #endregion

        /// <summary>
        /// A right-click opens the delete menu at the click point; both the menu and the Delete key
        /// end in DeleteItem.
        /// </summary>
        private void lvPartials_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuStrip1.Show(this.lvPartials, e.X, e.Y);
            }
        }

        private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }
    }

    #region Eventhandler
    
    /// <summary>
    /// Receives the type code from btnConstruct_Click: 0 main, 1 hip, 2 extension, 3 verge.
    /// </summary>
    public delegate void DoConstructHandler(int dachTyp); //Walm, Anbau, Hauptdach, Ortgang

    /// <summary>
    /// Wird ausgelöst, wenn ein Dachteil gelöscht wurde.
    /// </summary>
  
    public delegate void PartialRoofDeletedHandler(int index);
    #endregion
}
