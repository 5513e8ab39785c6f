/*
 * A dialog that places a rectangular opening on a component, or edits one that already exists,
 * shows it live in the 3D view and writes it into the host's part tree. Load picks the mode: a
 * null P2 means editing an existing opening, whose size and position are read back from the tree.
 * Otherwise a new 50 by 50 opening is started. Position and length edits and the anchor option
 * clicks go through RefreshRunnings, which recomputes mP2 and redraws cursors, arrows and a
 * preview box. On OK, EndOK deletes the old opening when editing, CreateAperture adds the new
 * plate from mP1 and mP2, the component is trimmed and the model objects are rebuilt, and
 * EndCancel then restores the host's command state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using VelveRix;
using DoubleEdit;
using SeldeNia.CommonHRB;

namespace SeldeNia.HRBForms.BeamCeiling
{
    /// <summary>
    /// Öffnung auf einem Bauteil einfügen
    /// </summary>
    public partial class CreateApertureDlg : HrbBaseForm
    {
        #region Attribute

		IPluginHost mRaltalia;
        /// <summary>
        /// Working tree into which the relevant branch of the host tree is inserted on Load.
        /// CreateAperture, the trimming and CreateModelObjects all work on it.
        /// </summary>
        NCTreeStructW mTree;
        /// <summary>
        /// mM maps construction coordinates into the component's local system, and m_M maps the
        /// scaled reference point into the construction system.
        /// </summary>
        Matrix43 mM, m_M;
        /// <summary>
        /// Reference point the position boxes are measured from. CreateAperture later overwrites it
        /// with the minus-X end of the opening's centre line.
        /// </summary>
        VecXYZ mP1;
        /// <summary>
        /// Null on entry means edit mode. After Load and every refresh it holds the plus-X end of
        /// the opening's centre line in construction coordinates.
        /// </summary>
        VecXYZ mP2;
        /// <summary>
        /// Offset from the entered position to the opening centre, set by the anchor option
        /// handlers.
        /// </summary>
        VecXYZ mVec;
        double mdVal;

        /// <summary>
        /// In new mode this is the component. In edit mode it is the existing opening plate, until
        /// EndOK replaces it with its level-2 parent.
        /// </summary>
        int mComID;
        /// <summary>
        /// Set only by Load in edit mode. EndOK clears it right after deleting the old opening.
        /// </summary>
        bool mDoReplace = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DoubleEdit.PreviewBox previewBox1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DoubleBox dbPosY;
        private DoubleBox dbPosX;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DoubleBox dbLengthY;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DoubleBox dbLengthX;
        private DevComponents.DotNetBar.LabelX labelX4;
        /// <summary>
        /// Five radio-style anchor options: rdb0 centre, rdb1 to rdb4 the corners, each handled by
        /// a click method that sets mVec.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX rdb2;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdb3;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdb1;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdb4;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdb0;
        private GroupPanel grpBorder;
        private CheckBoxX chbCreateBordBeams;
        private DoubleBox dbWidthY;
        private LabelX labelX5;
        private DoubleBox dbWidthX;
        private LabelX labelX6;
        #endregion

        #region Konstruktor, Init und Load
        /// <summary>
        /// Öffnung auf einem Bauteil einfügen
        /// </summary>
		public CreateApertureDlg(Plugin plug, Matrix43 M, Matrix43 M_, VecXYZ P1, VecXYZ P2, int comID)
            :base(plug) 
        {
            InitializeComponent();
		    // Must follow InitializeComponent, which sets these buttons to visible.
		    buttonStandardVisible = false;
		    buttonFromStandardVisible = false;
			mRaltalia = mPlugInHRB.Raltalia;

            mComID = comID;
            mM = M;
            m_M = M_;
            mP1 = P1;
            mP2 = P2;

            mTree = new NCTreeStructW();
            // The root client of the working tree takes the matrix of the host's current build
            // section.
            mTree.NODE_CreateLogicalClient(0, "", mRaltalia.getNCTreeStruct.NODE_GetMatrix(mRaltalia.getCurrentBulidSection.Id));
        }

        /// <summary>
        /// Anzeige aktualisieren (Running, Dimensionskette)
        /// </summary>
        void RefreshRunnings()
        {
            try
            {// Objekte zurücksetzen Dimensionskette soll erhalten sein
                // Removes only the plugin's preview boxes, so the previous cursors and box vanish
                // before the new ones are added.
                mRaltalia.ClearBoxesFromPlugin();

                VecXYZ vt, vt1;
                int w = mRaltalia.GetRunningCursorWidth();

                // Ursprungskoordinaten auf System der aktuellen Konstruktion umrechnen
                vt = m_M.MultPoint(mP1 * 100);
                mP2 = new VecXYZ(vt.X + dbPosX.dValue, vt.Y + dbPosY.dValue, vt.Z);       // 2D-Ursprung im System der Konstruktion (nicht lokales System)
                // The X offset alone is applied, so the two arrows below draw an L-shaped
                // dimension chain: first along X, then along Y.
                vt = mM.MultPoint(mP2.X, vt.Y, mP2.Z) * 0.01;    // in lokales System des Bauteils überführen
                vt1 = mM.MultPoint(mP2) * 0.01;                  // 2D-Ursprung am Kreispunkt berechnen

                // Cursoren und Distanzen für Anzeige
                mRaltalia.ViewModell.AddRuningCursorObj(mP1, w, Color.Red);
                mRaltalia.ViewModell.AddRuningCursorObj(vt1, w, Color.Red);
                mRaltalia.AddRunningArrowObject(mP1, vt);
                mRaltalia.AddRunningArrowObject(vt, vt1);

                // den Quader für Anzeige erzeugen
                NCTreeStructW treeAxis = new NCTreeStructW();
                // The axis client carries mM, the same matrix used above for the cursor points.
                treeAxis.NODE_SetAsCurrent(treeAxis.NODE_CreateLogicalClient(0, "", mM.ConvertW()));
                treeAxis.NODE_SelectComponent("QUADER");
                // Example: position (100,40), lengths 50 and 30, rdb1 gives mVec (25,15) and
                // centre (125,55). The box then runs from x 100 to 150 and y 40 to 70, so the
                // entered point is its min-X, min-Y corner.
                mP2 += mVec;
                vt = new VecXYZ(mP2);
                vt.X -= dbLengthX.dValue * 0.5;
                // After this step mP2 is the plus-X end of the centre line, which CreateAperture
                // expects.
                mP2.X += dbLengthX.dValue * 0.5;
                // Spans vt to mP2 along X, with dbLengthY as width and a flat 0.1 thickness, for
                // display only.
                treeAxis.NODE_PlaceComponent("", vt.convertW(), mP2.convertW(), 0, dbLengthY.dValue, 0.1);

                // Box aus der Baumstruktur erzeugen
                D3DSolidModel model = new D3DSolidModel();
                model.CreateFromNCTreeStruct(treeAxis, 0, false);
                // zum View3D-Objekte hinzufügen
                mRaltalia.ViewModell.boxCollection.Add(model.objCollection[0] as MBaseObj);
                // Änderungen auf die Grafikkarte zeichnen
                mRaltalia.RefreshBoxesFromPlugin();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Öffnung in den Teilebaum einfügen
        /// </summary>
        int CreateAperture()
        {
            try
            {
                // Looks for an existing group node under mComID marked with machine number 80245,
                // the number set below when the group is created.
                longArrayW la = mTree.BOUGH_GetTreeIDArray(mComID, 80245, 0);
                int count = 0;

                if (la.Count == 0)
                {
                    Matrix43W M = new Matrix43W();
                    M.SetOrigin(0, 0, mP2.Z);
                    // First opening on this component: a new group client named "Öffnungen" is
                    // created whose origin Z is the opening's Z, so the polygon below can lie at Z
                    // 0.
                    mTree.NODE_SetCurrent(mTree.NODE_CreateLogicalClient(mComID, "Öffnungen", M));
                    mTree.NODE_SetMachineNumber(80245);
                }
                else
                {
                    mTree.NODE_SetCurrent(la.ItemVal(0));
                    // Continues numbering from the last client's "Nr". If parsing fails, count
                    // stays 0 and the new plate gets "1".
                    mTree.NODE_ClientSetCurrent(mTree.NODE_ClientGetCnt() - 1);
                    Int32.TryParse(mTree.NODE_AttribGet("Nr", -1), out count);
                }

                // Ursprungspunkt im KS der Konstruktion bestimmen
                mP1 = new VecXYZ(mP2);
                // Derives the minus-X end from the plus-X end. Example: mP2.X 125, length 50 gives
                // mP1.X 75, and with width 30 at Y 40 the corners are (75,25), (125,25), (125,55),
                // (75,55).
                mP1.X -= dbLengthX.dValue;

                PolygonW hPoly = new PolygonW();
                hPoly.Add(new PolyPointW(mP1.X, mP1.Y - dbLengthY.dValue * 0.5, 0));
                hPoly.Add(new PolyPointW(mP2.X, mP1.Y - dbLengthY.dValue * 0.5, 0));
                hPoly.Add(new PolyPointW(mP2.X, mP2.Y + dbLengthY.dValue * 0.5, 0));
                hPoly.Add(new PolyPointW(mP1.X, mP2.Y + dbLengthY.dValue * 0.5, 0));

                int plateID = mTree.PLATE_Create(mPlugInHRB.GetStringFromResMan("Opening"), hPoly, 41020, 0, null);
                mTree.NODE_SetCurrent(plateID);
                mTree.NODE_AttribSet("VisuMat", "Blau", false);
                mTree.NODE_AttribSet("Nr", (count + 1).ToString(), false);
                if (chbCreateBordBeams.Checked)
                {
                    // DX and DY are stored only with border beams. Load uses their presence to
                    // re-tick the checkbox when the opening is edited.
                    mTree.NODE_AttribSet("DX", dbWidthX.dValue.ToString(), false);
                    mTree.NODE_AttribSet("DY", dbWidthY.dValue.ToString(), false);
                }

                // The plate is returned only if the joint could be created and made current;
                // otherwise the result is -1, like on an exception.
                if (mTree.JOINT_SetAsCurrent(mTree.JOINT_Create("", 0)))
                {
                    mTree.JOINT_Add(plateID);
                    return plateID;
                }

                return -1;
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return -1;
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Eingabedialog öffnen
        /// <para>Name: CreateApertureDlg_Load() </para>
        /// </summary>
        private void CreateApertureDlg_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Width boxes start disabled; only the border beam checkbox enables them.
                dbWidthX.Enabled = dbWidthY.Enabled = false;
                VecXYZ vt;

                if (mP2 == null)
                {// Öffnung ändern, Werte in den Dialog-Kontrollen einstellen
                    // Edit mode: the level-2 parent of the opening is the same node EndOK later
                    // treats as the component.
                    mTree.BOUGH_InsertNode(2, true, mRaltalia.getNCTreeStruct, mRaltalia.getNCTreeStruct.NODE_GetParentID(mComID, 2));          // temporäre Markierung für MapBox4Gravity
                    mTree.NODE_SetAsCurrent(mComID);

                    XYZW vMin = new XYZW(), vMax = new XYZW();
                    mTree.NODE_GetBox(true, vMin, vMax);
                    // The box centre becomes the provisional centre, and the position shown is its
                    // offset from the reference point.
                    mP2 = new VecXYZ((vMin.GetX() + vMax.GetX()) * 0.5, (vMin.GetY() + vMax.GetY()) * 0.5, (vMin.GetZ() + vMax.GetZ()) * 0.5);     // Mittelpunkt Bounding Box

                    mP1.Z = mM.M43 * 0.01;
                    vt = mP2 - m_M.MultPoint(mP1 * 100);

                    dbLengthX.dValue = mTree.NODE_ParameterGet(-1, 0);
                    // Shifted so mP2 is the plus-X end, matching what RefreshRunnings and
                    // CreateAperture produce.
                    mP2.X += dbLengthX.dValue * 0.5;
                    dbLengthY.dValue = mTree.NODE_ParameterGet(-1, 1);

                    string hStr = mTree.NODE_AttribGet("DX", -1);
                    if (hStr != null)
                    {
                        dbWidthX.dValue = Double.Parse(hStr);
                        dbWidthY.dValue = Double.Parse(mTree.NODE_AttribGet("DY", -1));

                        chbCreateBordBeams.Checked = true;
                    }

                    mDoReplace = true;
                }
                else
                {// Öffnung neu anlegen
                    dbLengthX.dValue = 50;
                    dbLengthY.dValue = 50;

                    // New mode: the offset is the transformed vector between the two given points,
                    // so the position boxes show it directly.
                    vt = m_M.MultVec((mP2 - mP1) * 100);
                    // 2D-Ursprung als Kreispunkt
                    mP2 = m_M.MultPoint(mP2 * 100);
                    // 25 is half the default length of 50, which again makes mP2 the plus-X end.
                    mP2.X += 25;

                    // temporäre Markierung für MapBox4Gravity
                    mTree.BOUGH_InsertNode(2, true, mRaltalia.getNCTreeStruct, mComID);
                }

                // Position des Zentrums relativ zum Kreuzungspunkt
                dbPosX.dValue = vt.X;
                dbPosY.dValue = vt.Y;

                rdb0.Checked = true;
                // Load draws no preview. The first one appears when a position box is left with a
                // changed value or an anchor is clicked.
                mVec = new VecXYZ();

                dbPosX.SelectAll();
                dbPosX.Focus();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        private void chbCreateBordBeams_CheckedChanged(object sender, EventArgs e)
        {
            dbWidthX.Enabled = chbCreateBordBeams.Checked;
            dbWidthY.Enabled = chbCreateBordBeams.Checked;
        }

        /// <summary>
        /// Keeps the value of the position box on entry, which doubleBox_Leave compares with
        /// </summary>
        void doubleBox_X_Enter(object sender, EventArgs e)
        {
            mdVal = dbPosX.dValue;
            dbPosX.SelectAll();
        }

        /// <summary>
        /// Same as the X handler for dbPosY, and wired to the Enter events of dbPosY, dbLengthY and
        /// dbWidthY.
        /// </summary>
        void doubleBox_Y_Enter(object sender, EventArgs e)
        {
            mdVal = dbPosY.dValue;
            dbPosY.SelectAll();
        }

        void doubleBox_Leave(object sender, EventArgs e)
        {
            // Changes of 0.001 or less are ignored. The else chain binds to the rdb0 test, so it
            // runs only when the value changed, and re-runs the checked anchor's handler so mVec
            // picks up new lengths.
            if (Math.Abs((sender as DoubleBox).dValue - mdVal) > 0.001)
                if (rdb0.Checked) rdb0_Click(null, null);
                else if (rdb1.Checked) rdb1_Click(null, null);
                else if (rdb2.Checked) rdb2_Click(null, null);
                else if (rdb3.Checked) rdb3_Click(null, null);
                else if (rdb4.Checked) rdb4_Click(null, null);
        }

        private void rdb0_Click(object sender, EventArgs e)
        {
            mVec = new VecXYZ();
            RefreshRunnings();
        }
        private void rdb1_Click(object sender, EventArgs e)
        {
            // Shifts the centre by half the size in plus X and plus Y, so the entered position is
            // the min-X, min-Y corner. rdb2 to rdb4 mirror this for the other corners.
            mVec = new VecXYZ(dbLengthX.dValue / 2, dbLengthY.dValue / 2, 0);
            RefreshRunnings();
        }
        private void rdb2_Click(object sender, EventArgs e)
        {
            mVec = new VecXYZ(-dbLengthX.dValue / 2, dbLengthY.dValue / 2, 0);
            RefreshRunnings();
        }
        private void rdb3_Click(object sender, EventArgs e)
        {
            mVec = new VecXYZ(-dbLengthX.dValue / 2, -dbLengthY.dValue / 2, 0);
            RefreshRunnings();
        }
        private void rdb4_Click(object sender, EventArgs e)
        {
            mVec = new VecXYZ(dbLengthX.dValue / 2, -dbLengthY.dValue / 2, 0);
            RefreshRunnings();
        }
        #endregion

        #region Standardmethoden OK, Abbruch
        /// <summary>
        /// Buttonclick für "OK"
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                int comID;
                // mComID is switched to the component before deletion, so the trimming and rebuild
                // below operate on the component.
                if (mDoReplace)
                {// alte Öffnung löschen
                    comID = mComID;
                    mComID = mTree.NODE_GetParentID(mComID, 2);
                    TimberWorkPoly.DeleteAperture(mRaltalia, mTree, mComID, comID);
                    // Cleared at once, so a second OK after a failed creation does not repeat the
                    // deletion with mComID already replaced by the parent.
                    mDoReplace = false;
                }
                comID = CreateAperture();
                // Returns false without running EndCancel, leaving the host command state
                // untouched.
                if (comID == -1)
                    return false;

                // Half the opening width and the border widths, or zeros, go to the trimming,
                // which works on the 2D ends mP1 and mP2.
                if (chbCreateBordBeams.Checked)
                    TimberWorkPoly.TrimComponents(mTree, mM, new VecXY(mP1), new VecXY(mP2), dbLengthY.dValue * 0.5, dbWidthX.dValue, dbWidthY.dValue, mComID, comID, true, mPlugInHRB);
                else
                    TimberWorkPoly.TrimComponents(mTree, mM, new VecXY(mP1), new VecXY(mP2), dbLengthY.dValue * 0.5, 0, 0, mComID, comID, false, mPlugInHRB);

                // Transfers the result from the working tree into the host tree and model.
                TimberWorkPoly.CreateModelObjects(mRaltalia, mRaltalia.getNCTreeStruct, mTree, mComID, true);

                // Shared cleanup; returns true once the opening is written.
                return EndCancel();
            }
            catch (Exception ex) { Globals.AddError(ex); return false; }
        }

        /// <summary>
        /// Buttonclick für "Abbrechen" und "OK"
        /// </summary>
        protected override bool EndCancel()
        {
		    mPlugInHRB.CheckButtonLicense();
		    // Events are reset before the command reference is cleared, since the call needs the
		    // still-set command.
		    mPlugInHRB.ActiveHrbCommand.ResetEvents();
		    mPlugInHRB.ActiveHrbCommand = null;
		    mRaltalia.EnableWhatButtonsAndMenues(true);
		    mRaltalia.ResetHrbCommand();
		    return true;
        }
        #endregion

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout: position and length boxes get Enter and Leave handlers, width boxes
        /// only Enter, so width changes do not refresh the preview.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateApertureDlg));
            this.previewBox1 = new DoubleEdit.PreviewBox(null);
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbPosY = new DoubleEdit.DoubleBox();
            this.dbPosX = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbLengthY = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbLengthX = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdb2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdb3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdb0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdb1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdb4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpBorder = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCreateBordBeams = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbWidthY = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthX = new DoubleEdit.DoubleBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.grpBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewBox1
            // 
            this.previewBox1.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.previewBox1, "previewBox1");
            this.previewBox1.Name = "previewBox1";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.groupPanel1.Controls.Add(this.dbPosY);
            this.groupPanel1.Controls.Add(this.dbPosX);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX1);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseOver.Class = "";
            // 
            // dbPosY
            // 
            this.dbPosY.decimalPlaces = 0;
            this.dbPosY.dValue = 0;
            resources.ApplyResources(this.dbPosY, "dbPosY");
            this.dbPosY.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.dbPosY.Name = "dbPosY";
            this.dbPosY.Leave += new System.EventHandler(this.doubleBox_Leave);
            this.dbPosY.Enter += new System.EventHandler(this.doubleBox_Y_Enter);
            // 
            // dbPosX
            // 
            this.dbPosX.decimalPlaces = 0;
            this.dbPosX.dValue = 0;
            resources.ApplyResources(this.dbPosX, "dbPosX");
            this.dbPosX.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.dbPosX.Name = "dbPosX";
            this.dbPosX.Leave += new System.EventHandler(this.doubleBox_Leave);
            this.dbPosX.Enter += new System.EventHandler(this.doubleBox_X_Enter);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.groupPanel2.Controls.Add(this.dbLengthY);
            this.groupPanel2.Controls.Add(this.labelX3);
            this.groupPanel2.Controls.Add(this.dbLengthX);
            this.groupPanel2.Controls.Add(this.labelX4);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.Class = "";
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.Class = "";
            this.groupPanel2.StyleMouseOver.Class = "";
            // 
            // dbLengthY
            // 
            this.dbLengthY.decimalPlaces = 0;
            this.dbLengthY.dValue = 0;
            resources.ApplyResources(this.dbLengthY, "dbLengthY");
            this.dbLengthY.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.dbLengthY.Name = "dbLengthY";
            this.dbLengthY.Leave += new System.EventHandler(this.doubleBox_Leave);
            this.dbLengthY.Enter += new System.EventHandler(this.doubleBox_Y_Enter);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // dbLengthX
            // 
            this.dbLengthX.decimalPlaces = 0;
            this.dbLengthX.dValue = 0;
            resources.ApplyResources(this.dbLengthX, "dbLengthX");
            this.dbLengthX.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.dbLengthX.Name = "dbLengthX";
            this.dbLengthX.Leave += new System.EventHandler(this.doubleBox_Leave);
            this.dbLengthX.Enter += new System.EventHandler(this.doubleBox_X_Enter);
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.Class = "";
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.groupPanel3.Controls.Add(this.rdb2);
            this.groupPanel3.Controls.Add(this.rdb3);
            this.groupPanel3.Controls.Add(this.rdb0);
            this.groupPanel3.Controls.Add(this.rdb1);
            this.groupPanel3.Controls.Add(this.rdb4);
            resources.ApplyResources(this.groupPanel3, "groupPanel3");
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.Class = "";
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.Class = "";
            this.groupPanel3.StyleMouseOver.Class = "";
            // 
            // rdb2
            // 
            this.rdb2.BackgroundStyle.Class = "";
            this.rdb2.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
            this.rdb2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdb2, "rdb2");
            this.rdb2.Name = "rdb2";
            this.rdb2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.rdb2.TabStop = false;
            this.rdb2.Click += new System.EventHandler(this.rdb2_Click);
            // 
            // rdb3
            // 
            this.rdb3.BackgroundStyle.Class = "";
            this.rdb3.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
            this.rdb3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdb3, "rdb3");
            this.rdb3.Name = "rdb3";
            this.rdb3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.rdb3.TabStop = false;
            this.rdb3.Click += new System.EventHandler(this.rdb3_Click);
            // 
            // rdb0
            // 
            this.rdb0.BackgroundStyle.Class = "";
            this.rdb0.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdb0, "rdb0");
            this.rdb0.Name = "rdb0";
            this.rdb0.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.rdb0.TabStop = false;
            this.rdb0.Click += new System.EventHandler(this.rdb0_Click);
            // 
            // rdb1
            // 
            this.rdb1.BackgroundStyle.Class = "";
            this.rdb1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdb1, "rdb1");
            this.rdb1.Name = "rdb1";
            this.rdb1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.rdb1.TabStop = false;
            this.rdb1.Click += new System.EventHandler(this.rdb1_Click);
            // 
            // rdb4
            // 
            this.rdb4.BackgroundStyle.Class = "";
            this.rdb4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdb4, "rdb4");
            this.rdb4.Name = "rdb4";
            this.rdb4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.rdb4.TabStop = false;
            this.rdb4.Click += new System.EventHandler(this.rdb4_Click);
            // 
            // grpBorder
            // 
            this.grpBorder.BackColor = System.Drawing.Color.Transparent;
            this.grpBorder.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpBorder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.grpBorder.Controls.Add(this.chbCreateBordBeams);
            this.grpBorder.Controls.Add(this.dbWidthY);
            this.grpBorder.Controls.Add(this.labelX5);
            this.grpBorder.Controls.Add(this.dbWidthX);
            this.grpBorder.Controls.Add(this.labelX6);
            resources.ApplyResources(this.grpBorder, "grpBorder");
            this.grpBorder.Name = "grpBorder";
            this.grpBorder.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpBorder.Style.BackColorGradientAngle = 90;
            this.grpBorder.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpBorder.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBorder.Style.BorderBottomWidth = 1;
            this.grpBorder.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpBorder.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBorder.Style.BorderLeftWidth = 1;
            this.grpBorder.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBorder.Style.BorderRightWidth = 1;
            this.grpBorder.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBorder.Style.BorderTopWidth = 1;
            this.grpBorder.Style.Class = "";
            this.grpBorder.Style.CornerDiameter = 4;
            this.grpBorder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpBorder.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpBorder.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpBorder.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpBorder.StyleMouseDown.Class = "";
            this.grpBorder.StyleMouseOver.Class = "";
            // 
            // chbCreateBordBeams
            // 
            this.chbCreateBordBeams.BackgroundStyle.Class = "";
            resources.ApplyResources(this.chbCreateBordBeams, "chbCreateBordBeams");
            this.chbCreateBordBeams.Name = "chbCreateBordBeams";
            this.chbCreateBordBeams.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.chbCreateBordBeams.TabStop = false;
            this.chbCreateBordBeams.CheckedChanged += new System.EventHandler(this.chbCreateBordBeams_CheckedChanged);
            // 
            // dbWidthY
            // 
            this.dbWidthY.decimalPlaces = 0;
            this.dbWidthY.dValue = 0;
            resources.ApplyResources(this.dbWidthY, "dbWidthY");
            this.dbWidthY.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.dbWidthY.Name = "dbWidthY";
            this.dbWidthY.Enter += new System.EventHandler(this.doubleBox_Y_Enter);
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // dbWidthX
            // 
            this.dbWidthX.decimalPlaces = 0;
            this.dbWidthX.dValue = 0;
            resources.ApplyResources(this.dbWidthX, "dbWidthX");
            this.dbWidthX.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.dbWidthX.Name = "dbWidthX";
            this.dbWidthX.Enter += new System.EventHandler(this.doubleBox_X_Enter);
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.Class = "";
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // CreateApertureDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.grpBorder);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel3);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.previewBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateApertureDlg";
            this.panelVisible = true;
            this.Load += new System.EventHandler(this.CreateApertureDlg_Load);
            this.Controls.SetChildIndex(this.previewBox1, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel3, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.Controls.SetChildIndex(this.grpBorder, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.grpBorder.ResumeLayout(false);
            this.grpBorder.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
