/*
 * Edits the end profile of timber components, applies it to a buffer copy of the selected
 * components and shows the result in a 3D preview. The profile type and most dimensions are static
 * fields, so they carry over between dialog instances; Leave handlers write them and call
 * InvalidateBuffer. DoInBuffer dispatches on mTyp to saw cuts with trim planes and CNC units, to
 * TrimComponents_Curve, or to TrimComponents_FreeContour, and stores the first component's place
 * point and axes for the Enter handlers' dimension arrows. ReplaceComponents copies the buffer
 * branches back into the main tree as one undo step. Settings round-trip through an XML defaults
 * file or a semicolon string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Beaver.Common;
using Beaver.Forms.Defaults;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using DoubleEdit;
using MCppLink;

namespace Beaver.Forms
{
    /// <summary>
    /// Derives from ComponentPreviewBaseDlg, which supplies TBuffer(), mCompoIDs, mCompoDirs,
    /// mBufferIDs, mCntCompo, mbFirstCall, mMdiParent and the preview control beaverView3DControl1
    /// used throughout. None of these are declared in this class, so their lifetime and filling are
    /// governed by the base class.
    /// </summary>
    public class PurlinHeadProfileDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Set once the user toggles chbMirrorX after the first call. Until then,
        /// TrimComponents_FreeContour forces X mirroring for contours placed at a component's far
        /// end; afterwards the checkbox alone decides.
        /// </summary>
        private bool mMirrorXChanged;
        /// <summary>
        /// True only for the constructor that builds its own one-beam tree. It keeps the "nothing"
        /// type selectable in SetRadioTyp, hides the extra-cuts group for the simple type in
        /// ShowControls, and lets Load apply mValueString.
        /// </summary>
        private bool mIsCalledFromProfile;
        /// <summary>
        /// Semicolon string handed to the profile constructor. Load applies it with
        /// SetValuesOfString after FromStandard, and only when it is neither null nor empty.
        /// </summary>
        private string mValueString;
        /// <summary>
        /// Contour built by CreateContourPolygon from the macro objects, in buffer units.
        /// TrimComponents_FreeContour returns at once while it is null, so the free type places
        /// nothing until a macro has been accepted.
        /// </summary>
        private PolygonW mContour;
        /// <summary>
        /// Second trim plane of the first component, in buffer coordinates. It is written by
        /// DoInBuffer or SetMoreCuts and read by doubleBoxAngleCut_Enter, which intersects a ray
        /// with it.
        /// </summary>
        private EqPlane mCutPlane;
        /// <summary>
        /// Place point on the first component in preview units, which are the buffer coordinates
        /// times 0.01. It is the origin of every dimension arrow drawn by the Enter handlers, and
        /// it stays null until DoInBuffer or TrimComponents_Curve has run.
        /// </summary>
        private VecXYZ mPlacePoint1;
        /// <summary>
        /// Unit axes of the first component's reference page, in preview orientation. X is negated
        /// when the head lies at the far end (iRL 0); Y and Z are taken unchanged from the page
        /// matrix.
        /// </summary>
        private VecXYZ mDirectionX;
        private VecXYZ mDirectionY;
        private VecXYZ mDirectionZ;
        /// <summary>
        /// The four offsets are set by SetOffsetts. They are nonzero only for the two combined
        /// profile types, where they shift the second profile beyond the first in length and depth.
        /// </summary>
        private double mdDepthKonkavOffset;
        private double mdDepthKonvexOffset;
        private double mdLengthKonkavOffset;
        private double mdLengthKonvexOffset;
        /// <summary>
        /// The type and the dimension values below are static, so they are shared by every instance
        /// and keep their last values after the dialog closes. Only the reference side is reset by
        /// the constructors.
        /// </summary>
        private static eHeadProfileTyp mTyp = eHeadProfileTyp.simple;
        /// <summary>
        /// Reference side from 1 to 4, counted on from the component's top page. Each constructor
        /// resets it to 2, which matches radioBuRef2 being checked in the designer.
        /// </summary>
        private static int miPegRefSide = 2;
        /// <summary>
        /// Head dimensions in buffer units. The konvex and konkav sets feed the "Tie", "R" and
        /// "Abs" CNC parameters and the X placement of their units, while LengthCut and AngleCut
        /// (degrees, open range 0 to 90) drive the simple trim planes.
        /// </summary>
        private static double mdLengthKonvex = 0d;
        private static double mdRadiusKonvex = 6d;
        private static double mdHeadstartKonvex = 1d;
        private static double mdDepthKonvex = 8d;
        private static double mdLengthKonkav = 7d;
        private static double mdRadiusKonkav = 6d;
        private static double mdHeadstartKonkav = 1d;
        private static double mdDepthKonkav = 1d;
        private static double mdLengthCut = 5d;
        private static double mdAngleCut = 45d;
        /// <summary>
        /// Value a DoubleBox held when it got focus. doubleBox_Leave compares against it so that
        /// leaving an unchanged box triggers no rebuild.
        /// </summary>
        private double mdValue;
        /// <summary>
        /// X positions and depths of the camber maximum and minimum, relative to PosX.
        /// ComputeParams_Camber writes all four, SetValuesOfString seeds the two depths, and
        /// doubleBoxDepth_Camber_Enter reads them to draw its arrows.
        /// </summary>
        private double mdMinX;
        private double mdMaxX;
        private double mdMinDepth;
        private double mdMaxDepth;
        private DoubleBox doubleBoxLengthKonvex;
        private DoubleBox doubleBoxRadiusKonvex;
        private DoubleBox doubleBoxHeadstartKonvex;
        private DoubleBox doubleBoxDepthKonvex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private DoubleBox doubleBoxDepthKonkav;
        private DoubleBox doubleBoxHeadstartKonkav;
        private DoubleBox doubleBoxRadiusKonkav;
        private DoubleBox doubleBoxLengthKonkav;
        private DoubleBox doubleBoxLengthCut;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private DoubleBox doubleBoxAngleCut;
        private DevComponents.DotNetBar.Controls.GroupPanel boxTyp;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxRefSide;
        private DevComponents.DotNetBar.Controls.GroupPanel grbCuts;
        private DevComponents.DotNetBar.Controls.CheckBoxX chb4;
        private DevComponents.DotNetBar.Controls.CheckBoxX chb3;
        private DevComponents.DotNetBar.Controls.CheckBoxX chb2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chb1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMoreCuts;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef4;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef3;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef2;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox2;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioTyp3;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioTyp5;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioTyp2;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioTyp4;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioTyp1;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioTyp7;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioTyp6;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCamber;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private DoubleBox dbDepthMax;
        private System.Windows.Forms.Label label13;
        private DoubleBox dbDepth1;
        private DoubleBox dbPosX_c;
        private DoubleBox dbLength_c;
        private System.Windows.Forms.Label label14;
        private DevComponents.DotNetBar.Controls.GroupPanel grpRoundArch;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private DoubleBox dbPosX_r;
        private DoubleBox dbLength_r;
        private DoubleBox dbDepth2;
        private System.Windows.Forms.Label label18;
        private DoubleBox dbDepthMin;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private DoubleBox dbDepth;
        /// <summary>
        /// Serializable defaults object. SaveAsStandard fills it before writing, and FromStandard
        /// replaces it with the deserialized file.
        /// </summary>
        private Beaver.Forms.Defaults.PurlinHeadProfileDlg mDefaults = new Beaver.Forms.Defaults.PurlinHeadProfileDlg();
        private DevComponents.DotNetBar.Controls.CheckBoxX chbAngular;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbAddCnc;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMirror;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioTyp8;
        private System.Windows.Forms.Label lblCutAddition;
        private DoubleBox dbCutAddition;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbFreeContour;
        private DevComponents.DotNetBar.Controls.GroupPanel grpFreeContour;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMirrorY;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMirrorX;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbStartEnd;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private DoubleBox dbPosX;
        private DoubleBox dbPosY;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDirectionY;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFreePosition;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor for use inside the main window. The component data arrives through the base
        /// class from the parent and child view, and the caption is passed in.
        /// </summary>
        internal PurlinHeadProfileDlg(MDIParent parent, ChildViewBase ChildView, string sCaption)
            : base(parent, ChildView)
        {
            // The reference side restarts at 2 on every construction, while the other statics keep
            // the values they had last.
            PurlinHeadProfileDlg.miPegRefSide = 2;
            this.InitializeComponent();
            this.Text = sCaption;
        }

        /// <summary>
        /// Constructor around an existing solid model and tree. The caption comes from the string
        /// manager.
        /// </summary>
        public PurlinHeadProfileDlg(BeaverDll.View3D.D3DSolidModel model, MCppLink.NCTreeStructW tree,
            BeaverRes.StringManager stringMan)
            : base(model, tree, stringMan)
        {
            PurlinHeadProfileDlg.miPegRefSide = 2;
            this.InitializeComponent();
            this.Text = stringMan.com.Fun_Pfe_Kop;
        }

        /// <summary>
        /// Standalone constructor used when the dialog edits a profile string rather than real
        /// components. It builds a private tree holding one beam of the given section, so the
        /// preview has something to cut. mIsCalledFromProfile turns on the "nothing" radio and the
        /// string round trip.
        /// </summary>
        public PurlinHeadProfileDlg(double timberWidth, double timberHeight, string valueString)
        {
            PurlinHeadProfileDlg.miPegRefSide = 2;
            this.InitializeComponent();
            if (this.mStringMan == null)
                this.mStringMan = new BeaverRes.StringManager();
            this.Text = this.mStringMan.com.Fun_Pfe_Kop;
            this.mIsCalledFromProfile = true;
            this.mValueString = valueString;
            // radioTyp8 is the radio SetRadioTyp checks for the "nothing" type; it is made visible
            // here.
            this.radioTyp8.Visible = true;
            this.SetProjectTree(new MCppLink.NCTreeStructW(1000));
            this.ProjectTree().NODE_SelectComponent("BEAM");
            this.ProjectTree().NODE_SetAsCurrent(0);
            // The beam runs from the origin to X = 200 with the given width and height, so
            // DoInBuffer finds one component to profile.
            this.ProjectTree().NODE_PlaceComponent("Bauteil", new MCppLink.XYZW(), new MCppLink.XYZW(200.0, 0.0, 0.0), 0.0, timberWidth, timberHeight);
            this.mSolidModel = new BeaverDll.View3D.D3DSolidModel();
            this.mSolidModel.CreateFromNCTreeStruct(this.ProjectTree(), false);
            MBaseObj mbaseObj;
            // When solid creation yields no objects, a new empty MBaseObj is used so the ident
            // plane can still be set.
            if (this.mSolidModel.objCollection.Count == 0)
            {
                mbaseObj = new MBaseObj();
            }
            else
            {
                mbaseObj = this.mSolidModel.objCollection[0].Clone();
            }
            // The ident plane sits timberHeight·0.01 below the origin and faces -Z. The factor
            // 0.01 converts buffer units to preview units; for example, height 240 gives Z = -2.4.
            mbaseObj.mIdentPoint = new EqPlane(new VecXYZ(0.0, 0.0, -timberHeight * 0.01),
                new VecXYZ(0.0, 0.0, -1.0));
            this.mSolidModel.boxCollection.Add(mbaseObj);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Writes the buffer results back to the main tree; without an MDI parent a different
        /// replace path runs instead. Components are handled in two passes: first the branch, solid
        /// and tessellated view object, then RoofNumbersAutoCut for every component. The undo
        /// object is registered once for all of them.
        /// </summary>
        protected override void ReplaceComponents()
        {
            if (this.mMdiParent == null)
            {
                this.ReplaceComponentsForAllplan();
                return;
            }
            // One undo object covers every component replaced in this call.
            UndoNcTreeObj undoObj = new UndoNcTreeObj(this.mMdiParent.NcTree, eUndoTyp.Replace);
            undoObj.text = this.Text;
            int cntCompo = this.mCntCompo;
            for (int index = 0; index < cntCompo; ++index)
            {
                // Components with a negative ID or no direction were not processed in the buffer
                // and are left as they are.
                if (this.mCompoIDs[index] >= 0 && this.mCompoDirs[index] != null)
                {
                    int mCompoID = this.mCompoIDs[index];
                    // The partial tree is filled from the main tree before BOUGH_Replace runs. It
                    // reaches the undo object only when replace, solid computation, collection
                    // creation and tessellation all succeed.
                    NCTreeStructW parTree = new NCTreeStructW(false);
                    int mainID = parTree.BOUGH_InsertNode(0, true, this.mMdiParent.NcTree, mCompoID);
                    // The && chain stops at the first failing step, so a failed replace never
                    // computes a solid and never adds an undo entry for that component.
                    if (this.mMdiParent.NcTree.BOUGH_Replace(mCompoID, this.TBuffer(), this.mBufferIDs[index]) &&
                         this.mMdiParent.NcTree.SOLID_Compute(mCompoID) &&
                         this.mMdiParent.NcTree.SOLID_CollectionCreate(mCompoID) > 0)
                    {
                        // The tessellated object is made from entry 0 of the solid collection just
                        // created and queued so the view swaps in the new geometry.
                        MBaseObj newObj = MBaseObj.CreateFromSolid(this.mMdiParent.NcTree, 0);
                        if (newObj != null)
                        {
                            this.mMdiParent.view.AddTesselObjToReplaceList(newObj);
                            undoObj.AddPartialTree(parTree, mainID, mCompoID);
                        }
                    }
                }
            }
            // Roof numbers are cut in a separate pass, only after every branch has been replaced.
            for (int index = 0; index < cntCompo; ++index)
            {
                if (this.mCompoIDs[index] >= 0 && this.mCompoDirs[index] != null)
                {
                    this.mMdiParent.project.RoofNumbersAutoCut(this.mCompoIDs[index]);
                }
            }
            // The undo entry is added only while the undo object is not disposed.
            if (!undoObj.disposed)
                this.mMdiParent.AddUndo(undoObj);
        }
        /// <summary>
        /// Computes how far the second profile of a combined type is shifted along and into the
        /// head. With default values, konvex_konkav gives DepthKonvexOffset = 1 + 6 + 1 = 8 (konkav
        /// depth, radius and headstart) and LengthKonkavOffset = 0 + 1 + 6 = 7. konkav_konvex gives
        /// DepthKonkavOffset = 8 + 6 = 14 and LengthKonvexOffset = 7 + 2·1 + 6 = 15.
        /// </summary>
        private void SetOffsetts()
        {
            // The reset comes first, so every other type leaves all four offsets at zero and the
            // single profiles sit directly on the saw cut.
            this.mdDepthKonkavOffset = this.mdDepthKonvexOffset = 0.0;
            this.mdLengthKonkavOffset = this.mdLengthKonvexOffset = 0.0;
            // Only konvex_konkav and konkav_konvex get past the early return.
            eHeadProfileTyp typ = mTyp;
            if (typ != eHeadProfileTyp.konvex_konkav)
            {
                if (typ != eHeadProfileTyp.konkav_konvex)
                    return;
                this.mdDepthKonkavOffset = (double)PurlinHeadProfileDlg.mdDepthKonvex * 1.0 + (double)PurlinHeadProfileDlg.mdRadiusKonvex;
                this.mdLengthKonvexOffset = (double)PurlinHeadProfileDlg.mdLengthKonkav + 2.0 * (double)PurlinHeadProfileDlg.mdHeadstartKonkav + (double)PurlinHeadProfileDlg.mdRadiusKonkav;
            }
            else
            {
                this.mdDepthKonvexOffset = (double)PurlinHeadProfileDlg.mdDepthKonkav * 1.0 + (double)PurlinHeadProfileDlg.mdRadiusKonkav + (double)PurlinHeadProfileDlg.mdHeadstartKonkav;
                this.mdLengthKonkavOffset = (double)PurlinHeadProfileDlg.mdLengthKonvex + (double)PurlinHeadProfileDlg.mdHeadstartKonvex + (double)PurlinHeadProfileDlg.mdRadiusKonvex;
            }
        }

        /// <summary>
        /// Rebuilds the buffer for the current type; the curved and free types have their own
        /// routines. Otherwise it walks every component, finds whether the picked head is at its
        /// start or end, places a square saw cut, and then adds the simple trim planes, the extra
        /// cuts or the konkav and konvex CNC units. The first component also fixes mPlacePoint1,
        /// the axes and mModelCenter for the preview.
        /// </summary>
        protected override void DoInBuffer()
        {
            // Removes preview arrows left from the previous build before anything is recomputed.
            this.ClearRunnings();
            if (mTyp == eHeadProfileTyp.cambered ||
                 mTyp == eHeadProfileTyp.roundArch)
            {
               
                this.TrimComponents_Curve();
            }
            else if (mTyp == eHeadProfileTyp.free)
            {
                this.TrimComponents_FreeContour();
            }
            else
            {
                // The offsets must be current before the konkav and konvex units are placed below,
                // because their depth and X position add them.
                this.SetOffsetts();
                try
                {
                    int mCntCompo = this.mCntCompo;
                    // Picked planes are in preview units, and multiplying by 100 gives buffer
                    // coordinates for the ray test.
                    double scale = 100.0;
                    for (int index = 0; index < mCntCompo; ++index)
                    {
                        FormularCut formCutComponent = new FormularCut(this.TBuffer(), this.mBufferIDs[index]);
                        int mBufferID = this.mBufferIDs[index];
                        // A negative top page falls back to page 4.
                        int topPage = MCppLink.NcCollisionCollectionW.GetTopPage(this.TBuffer(), mBufferID);
                        if (topPage < 0)
                            topPage = 4;
                        // The reference page is the top page stepped on by miPegRefSide and
                        // wrapped into 1 to 4. For example, top page 3 with side 2 gives 5, which
                        // wraps to 1.
                        int refPage = topPage + miPegRefSide;
                        if (refPage > 4)
                            refPage -= 4;
                        EqPlane eqPlane = this.mCompoDirs[index];
                        MCppLink.EqRayW eqRayW = new MCppLink.EqRayW(eqPlane.P.X * scale, eqPlane.P.Y * scale, eqPlane.P.Z * scale, eqPlane.N.X, eqPlane.N.Y, eqPlane.N.Z);
                        // A negative result means the picked point was not matched to either end,
                        // and that component gets no profile at all.
                        int onBegin = this.TBuffer().NODE_ComponentIsPointOnBegin(mBufferID, eqRayW);
                        if (onBegin >= 0)
                        {
                            // iRL = 1 when the picked point is at the beam's start end, 0 at its
                            // far end. It is passed as "RL" and selects which box face the cut
                            // sits on.
                            int iRL = 1 - onBegin;
                            this.TBuffer().NODE_SetAsCurrent(mBufferID);
                            // The cut addition moves the saw cut beyond the bounding box. When
                            // existing CNC profiles are kept (chbAddCnc), no addition is applied.
                            double dCutAdd = this.dbCutAddition.dValue;
                            if (this.chbAddCnc.Checked)
                                dCutAdd = 0;
                            double cutX = 0.0;
                            XYZW ptMin = new XYZW();
                            XYZW ptMax = new XYZW();
                            // cutX is the X of the saw cut: the box minimum minus the addition at
                            // the start, or the maximum plus the addition at the end. It stays 0
                            // if the box query fails.
                            if (this.TBuffer().NODE_GetBox(true, ptMin, ptMax))
                            {
                                switch (iRL ==
                                         1)
                                {
                                    case true:
                                        cutX = ptMin.GetX() - dCutAdd;
                                        break;
                                    default:
                                        cutX = ptMax.GetX() + dCutAdd;
                                        break;
                                }
                            }
                            // Earlier profiles and the cutting units on this end are removed
                            // unless the new profile is to be added to them.
                            if (!chbAddCnc.Checked)
                                DeleteCncProfile(mBufferID, iRL, true);
                            // The saw cut is square, with both angles 90 and both Qm values 0, and
                            // is placed at cutX on the chosen end.
                            if (this.TBuffer().CNC_SelectMachineUnit("CNC_Saegeschnitt_0"))
                            {
                                this.TBuffer().CNC_UnitSetParameter("Win", 90.0);
                                this.TBuffer().CNC_UnitSetParameter("Nei", 90.0);
                                this.TBuffer().CNC_UnitSetParameter("Qm1", 0.0);
                                this.TBuffer().CNC_UnitSetParameter("Qm2", 0.0);
                                this.TBuffer().CNC_UnitSetParameter("RL", (double)iRL);
                                this.TBuffer().NODE_SetAsCurrent(mBufferID);
                                this.TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(cutX, 0.0, 0.0));
                                // Preview geometry is taken from the first component only; later
                                // components are cut but leave the preview axes alone.
                                if (index == 0)
                                {
                                    FormularCut formularCut = new FormularCut(this.TBuffer(), mBufferID, FormularCut.Page(refPage));
                                    // The place point is mapped from the reference page to model
                                    // coordinates and then scaled into preview units.
                                    this.mPlacePoint1 = formularCut.matrix.MultPoint(new VecXYZ(cutX, 0.0, 0.0)) *
                                                         0.01;
                                    if (iRL == 1)
                                    {
                                        this.mDirectionX = formularCut.matrix.MultNormal(new VecXYZ(1.0, 0.0, 0.0));
                                        this.mDirectionY = formularCut.matrix.MultNormal(new VecXYZ(0.0, 1.0, 0.0));
                                        this.mDirectionZ = formularCut.matrix.MultNormal(new VecXYZ(0.0, 0.0, 1.0));
                                    }
                                    else
                                    {
                                        this.mDirectionX = formularCut.matrix.MultNormal(new VecXYZ(-1.0, 0.0, 0.0));
                                        this.mDirectionY = formularCut.matrix.MultNormal(new VecXYZ(0.0, 1.0, 0.0));
                                        this.mDirectionZ = formularCut.matrix.MultNormal(new VecXYZ(0.0, 0.0, 1.0));
                                    }
                                    // The preview is centred on the place point of the first
                                    // component.
                                    VecXYZ vecXYZ = this.mPlacePoint1 * 1.0;
                                    this.mModelCenter = new fXYZ(vecXYZ.fX, vecXYZ.fY, vecXYZ.fZ);
                                }
                            }
                            // Extra cuts replace the single simple trim. SetMoreCuts stores
                            // mCutPlane only when called for the first component.
                            if (mTyp == eHeadProfileTyp.simple_morecuts)
                            {
                                bool isFirst = false;
                                if (index == 0)
                                    isFirst = true;
                                this.SetMoreCuts(iRL, cutX, topPage, mBufferID, isFirst);
                            }
                            else
                            {
                                switch (mTyp ==
                                         eHeadProfileTyp.simple)
                                {
                                    case true:
                                        EqPlane cutPlane1 = null;
                                        EqPlane cutPlane2 = null;
                                        // AngleCut is converted to radians. At 45° the tilted
                                        // plane's normal becomes (∓0.707, 0, -0.707), with the
                                        // sign depending on the end.
                                        double angleRad = mdAngleCut * Math.PI / 180.0;
                                        switch (iRL ==
                                                 1)
                                        {
                                            case true:
                                                // At the start end, the first plane faces -X at
                                                // cutX, and the second sits LengthCut further into
                                                // the timber with its normal tilted by AngleCut; the
                                                // far end mirrors both in X. For example, cutX 100,
                                                // LengthCut 5 and 45° give a second plane through X
                                                // 105 with normal (-0.707, 0, -0.707).
                                                cutPlane1 = new EqPlane(new VecXYZ(cutX, 0.0, 0.0),
                                                    new VecXYZ(-1.0, 0.0, 0.0));
                                                cutPlane2 = new EqPlane(
                                                    new VecXYZ(cutX + mdLengthCut, 0.0, 0.0),
                                                    new VecXYZ(-Math.Sin(angleRad), 0.0, -Math.Cos(angleRad)));
                                                break;
                                            default:
                                                cutPlane1 = new EqPlane(new VecXYZ(cutX, 0.0, 0.0),
                                                    new VecXYZ(1.0, 0.0, 0.0));
                                                cutPlane2 = new EqPlane(
                                                    new VecXYZ(cutX - mdLengthCut, 0.0, 0.0),
                                                    new VecXYZ(Math.Sin(angleRad), 0.0, -Math.Cos(angleRad)));
                                                break;
                                        }
                                        // Both planes are built in reference-page coordinates and
                                        // then transformed by that page's matrix, so the trim
                                        // follows the chosen side.
                                        FormularCut formularCut1 = new FormularCut(this.TBuffer(), mBufferID,
                                            FormularCut.Page(refPage));
                                        cutPlane1.Trans(formularCut1.matrix);
                                        cutPlane2.Trans(formularCut1.matrix);
                                        if (index == 0)
                                        {
                                            // The second plane of the first component is kept for
                                            // doubleBoxAngleCut_Enter.
                                            this.mCutPlane = EqPlane.Clone(cutPlane2);
                                        }

                                        TreeCNC treeCnc = new TreeCNC(this.TBuffer());
                                        int outID = -1;
                                        // TrimComponent receives both planes and no third plane.
                                        // The ID it returns through outID is not read here.
                                        treeCnc.TrimComponent(mBufferID, cutPlane1, cutPlane2, (EqPlane)null, true, 0.0,
                                            out outID);
                                        break;
                                }
                            }
                            // The konkav unit is used alone and in both combined types. Its depth
                            // Tie adds mdDepthKonkavOffset, and its X position adds
                            // mdLengthKonkavOffset, measured inward from cutX. For konkav_konvex
                            // with defaults, Tie = 14 + 1 = 15 and X = cutX + 0 + 7 at the start
                            // end; for konvex_konkav, Tie = 1 and X = cutX + 14.
                            if (mTyp == eHeadProfileTyp.konkav ||
                                 mTyp == eHeadProfileTyp.konkav_konvex || mTyp == eHeadProfileTyp.konvex_konkav)
                            {
                                // If the unit cannot be selected, no konkav profile is placed for
                                // this component.
                                if (this.TBuffer().CNC_SelectMachineUnit("CNC_Profil_konkav"))
                                {
                                    this.TBuffer().CNC_UnitSetParameter("Tie", this.mdDepthKonkavOffset + (double)PurlinHeadProfileDlg.mdDepthKonkav);
                                    this.TBuffer().CNC_UnitSetParameter("R", (double)PurlinHeadProfileDlg.mdRadiusKonkav);
                                    this.TBuffer().CNC_UnitSetParameter("Abs", (double)PurlinHeadProfileDlg.mdHeadstartKonkav);
                                    this.TBuffer().CNC_UnitSetParameter("RL", (double)iRL);
                                    // The reference page is set before the node is made current
                                    // and the unit placed, so the head direction and RL apply on
                                    // that side.
                                    this.TBuffer().CNC_SetReferencePage(refPage);
                                    this.TBuffer().NODE_SetAsCurrent(mBufferID);
                                    if (iRL == 1)
                                        this.TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(cutX + this.mdLengthKonkavOffset + (double)PurlinHeadProfileDlg.mdLengthKonkav, 0.0, 0.0));
                                    else
                                        this.TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(cutX - this.mdLengthKonkavOffset - (double)PurlinHeadProfileDlg.mdLengthKonkav, 0.0, 0.0));
                                }
                            }
                            // The konvex unit works the same way. With defaults, konvex_konkav
                            // places it at cutX with Tie 8 + 8 = 16, while konkav_konvex places it
                            // at cutX + 15 with Tie 8.
                            if (mTyp == eHeadProfileTyp.konvex ||
                                 mTyp == eHeadProfileTyp.konvex_konkav || mTyp == eHeadProfileTyp.konkav_konvex)
                            {
                                if (this.TBuffer().CNC_SelectMachineUnit("CNC_Profil_konvex"))
                                {
                                    this.TBuffer().CNC_UnitSetParameter("Tie", this.mdDepthKonvexOffset + (double)PurlinHeadProfileDlg.mdDepthKonvex);
                                    this.TBuffer().CNC_UnitSetParameter("R", (double)PurlinHeadProfileDlg.mdRadiusKonvex);
                                    this.TBuffer().CNC_UnitSetParameter("Abs", (double)PurlinHeadProfileDlg.mdHeadstartKonvex);
                                    this.TBuffer().CNC_UnitSetParameter("RL", (double)iRL);
                                    this.TBuffer().CNC_SetReferencePage(refPage);
                                    this.TBuffer().NODE_SetAsCurrent(mBufferID);
                                    if (iRL == 1)
                                        this.TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(cutX + this.mdLengthKonvexOffset + (double)PurlinHeadProfileDlg.mdLengthKonvex, 0.0, 0.0));
                                    else
                                        this.TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(cutX - this.mdLengthKonvexOffset - (double)PurlinHeadProfileDlg.mdLengthKonvex, 0.0, 0.0));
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
        }

        /// <summary>
        /// Copies the static head values and the curve boxes into mDefaults and writes them as XML
        /// to XmlFiles\PurlinHeadProfileDlg.xml under the standard path. Errors are logged, and the
        /// method returns false in every case.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            StreamWriter strWriter = null;
            try
            {
                this.mDefaults.mTyp = PurlinHeadProfileDlg.mTyp;
                this.mDefaults.mdDepthKonkav = PurlinHeadProfileDlg.mdDepthKonkav;
                this.mDefaults.mdDepthKonvex = PurlinHeadProfileDlg.mdDepthKonvex;
                this.mDefaults.mdHeadstartKonkav = PurlinHeadProfileDlg.mdHeadstartKonkav;
                this.mDefaults.mdHeadstartKonvex = PurlinHeadProfileDlg.mdHeadstartKonvex;
                this.mDefaults.mdLengthKonkav = PurlinHeadProfileDlg.mdLengthKonkav;
                this.mDefaults.mdLengthKonvex = PurlinHeadProfileDlg.mdLengthKonvex;
                this.mDefaults.mdRadiusKonkav = PurlinHeadProfileDlg.mdRadiusKonkav;
                this.mDefaults.mdRadiusKonvex = PurlinHeadProfileDlg.mdRadiusKonvex;
                this.mDefaults.mdLengthCut = PurlinHeadProfileDlg.mdLengthCut;
                this.mDefaults.mdAngleCut = PurlinHeadProfileDlg.mdAngleCut;

                // Camber and round-arch values have no static copies and are read straight from
                // their boxes.
                mDefaults.mdPosX_c = dbPosX_c.dValue;
                mDefaults.mdPosX_r = dbPosX_r.dValue;
                mDefaults.mdLength_c = dbLength_c.dValue;
                mDefaults.mdLength_r = dbLength_r.dValue;
                mDefaults.mdDepth = dbDepth.dValue;
                mDefaults.mdDepth1 = dbDepth1.dValue;
                mDefaults.mdDepthMax = dbDepthMax.dValue;
                mDefaults.mdDepthMin = dbDepthMin.dValue;
                mDefaults.mdDepth2 = dbDepth2.dValue;
                mDefaults.mbAngular = chbAngular.Checked;
                XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.PurlinHeadProfileDlg));
                // append is false, so the whole file is rewritten each time.
                strWriter = new StreamWriter(Globals.mStandardPath + "XmlFiles\\PurlinHeadProfileDlg.xml", false);
                serializer.Serialize(strWriter, this.mDefaults);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // The writer is closed even after an error.
                strWriter?.Close();
            }
            return false;
        }

        /// <summary>
        /// Reads the XML defaults back. Each head value goes to its static and its box in one
        /// chained assignment, the curve boxes are set directly, and then mTyp is set. A missing or
        /// broken file is logged, and any values assigned before the failure stay assigned.
        /// </summary>
        protected override void FromStandard()
        {
            FileStream fileStream = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.PurlinHeadProfileDlg));
                // FileMode.Open fails when the file does not exist yet, so nothing is loaded
                // before the first SaveAsStandard.
                fileStream = new FileStream(Globals.mStandardPath + "XmlFiles\\PurlinHeadProfileDlg.xml", FileMode.Open);
                this.mDefaults =
                    (Beaver.Forms.Defaults.PurlinHeadProfileDlg)serializer.Deserialize(fileStream);
                this.doubleBoxDepthKonkav.dValue = (double)(PurlinHeadProfileDlg.mdDepthKonkav = this.mDefaults.mdDepthKonkav);
                this.doubleBoxDepthKonvex.dValue = (double)(PurlinHeadProfileDlg.mdDepthKonvex = this.mDefaults.mdDepthKonvex);
                this.doubleBoxHeadstartKonkav.dValue = (double)(PurlinHeadProfileDlg.mdHeadstartKonkav = this.mDefaults.mdHeadstartKonkav);
                this.doubleBoxHeadstartKonvex.dValue = (double)(PurlinHeadProfileDlg.mdHeadstartKonvex = this.mDefaults.mdHeadstartKonvex);
                this.doubleBoxLengthKonkav.dValue = (double)(PurlinHeadProfileDlg.mdLengthKonkav = this.mDefaults.mdLengthKonkav);
                this.doubleBoxLengthKonvex.dValue = (double)(PurlinHeadProfileDlg.mdLengthKonvex = this.mDefaults.mdLengthKonvex);
                this.doubleBoxRadiusKonkav.dValue = (double)(PurlinHeadProfileDlg.mdRadiusKonkav = this.mDefaults.mdRadiusKonkav);
                this.doubleBoxRadiusKonvex.dValue = (double)(PurlinHeadProfileDlg.mdRadiusKonvex = this.mDefaults.mdRadiusKonvex);
                this.doubleBoxLengthCut.dValue = (double)(PurlinHeadProfileDlg.mdLengthCut = this.mDefaults.mdLengthCut);
                this.doubleBoxAngleCut.dValue = (double)(PurlinHeadProfileDlg.mdAngleCut = this.mDefaults.mdAngleCut);

                dbPosX_c.dValue = mDefaults.mdPosX_c;
                dbPosX_r.dValue = mDefaults.mdPosX_r;
                dbLength_c.dValue = mDefaults.mdLength_c;
                dbLength_r.dValue = mDefaults.mdLength_r;
                dbDepth.dValue = mDefaults.mdDepth;
                dbDepth1.dValue = mDefaults.mdDepth1;
                dbDepthMax.dValue = mDefaults.mdDepthMax;
                dbDepthMin.dValue = mDefaults.mdDepthMin;
                dbDepth2.dValue = mDefaults.mdDepth2;
                chbAngular.Checked = mDefaults.mbAngular;

                // mTyp is set before SetRadioTyp, so the radio that gets checked already matches
                // mTyp and radioTyp_CheckedChanged returns early.
                mTyp = mDefaults.mTyp;
                this.SetRadioTyp();
                this.ShowControls();
                // On the first call, Load invalidates after this method returns, so only later
                // calls rebuild here.
                if (!mbFirstCall)
                {
                    this.InvalidateBuffer();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                fileStream?.Close();
            }
        }

        /// <summary>
        /// Designer layout. Every radioTyp button shares radioTyp_CheckedChanged, which casts the
        /// button's TabIndex to eHeadProfileTyp, so those resource TabIndex values must match the
        /// enum. Reference-side radios are identified by their index in groupBoxRefSide, so their
        /// Add order from 1 to 4 matters, and radioBuRef2 starts checked to match miPegRefSide = 2.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(PurlinHeadProfileDlg));
            BeaverDll.Common.fXYZ fxyz = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles = new BeaverDll.Common.VisualAngles();
            this.doubleBoxLengthKonvex = new DoubleEdit.DoubleBox();
            this.doubleBoxRadiusKonvex = new DoubleEdit.DoubleBox();
            this.doubleBoxHeadstartKonvex = new DoubleEdit.DoubleBox();
            this.doubleBoxDepthKonvex = new DoubleEdit.DoubleBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.doubleBoxDepthKonkav = new DoubleEdit.DoubleBox();
            this.doubleBoxHeadstartKonkav = new DoubleEdit.DoubleBox();
            this.doubleBoxRadiusKonkav = new DoubleEdit.DoubleBox();
            this.doubleBoxLengthKonkav = new DoubleEdit.DoubleBox();
            this.doubleBoxLengthCut = new DoubleEdit.DoubleBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.doubleBoxAngleCut = new DoubleEdit.DoubleBox();
            this.boxTyp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioTyp8 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbFreeContour = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioTyp1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioTyp2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioTyp3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioTyp4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioTyp5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioTyp6 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioTyp7 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxRefSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBuRef1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grbCuts = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chb4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chb3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chb2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chb1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMoreCuts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBox2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBox3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpCamber = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbMirror = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbAngular = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.dbDepth2 = new DoubleEdit.DoubleBox();
            this.dbDepthMax = new DoubleEdit.DoubleBox();
            this.label18 = new System.Windows.Forms.Label();
            this.dbDepthMin = new DoubleEdit.DoubleBox();
            this.label13 = new System.Windows.Forms.Label();
            this.dbDepth1 = new DoubleEdit.DoubleBox();
            this.dbPosX_c = new DoubleEdit.DoubleBox();
            this.label17 = new System.Windows.Forms.Label();
            this.dbLength_c = new DoubleEdit.DoubleBox();
            this.label14 = new System.Windows.Forms.Label();
            this.chbAddCnc = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpRoundArch = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.dbDepth = new DoubleEdit.DoubleBox();
            this.dbPosX_r = new DoubleEdit.DoubleBox();
            this.dbLength_r = new DoubleEdit.DoubleBox();
            this.lblCutAddition = new System.Windows.Forms.Label();
            this.dbCutAddition = new DoubleEdit.DoubleBox();
            this.grpFreeContour = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbDirectionY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbFreePosition = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMirrorY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMirrorX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbStartEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.dbPosX = new DoubleEdit.DoubleBox();
            this.dbPosY = new DoubleEdit.DoubleBox();
            this.boxTyp.SuspendLayout();
            this.groupBoxRefSide.SuspendLayout();
            this.grbCuts.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpCamber.SuspendLayout();
            this.grpRoundArch.SuspendLayout();
            this.grpFreeContour.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fxyz;
            this.beaverView3DControl1.visualDirection = visualAngles;
            // 
            // doubleBoxLengthKonvex
            // 
            this.doubleBoxLengthKonvex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLengthKonvex.decimalPlaces = 0;
            this.doubleBoxLengthKonvex.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxLengthKonvex, "doubleBoxLengthKonvex");
            this.doubleBoxLengthKonvex.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.doubleBoxLengthKonvex.Name = "doubleBoxLengthKonvex";
            this.doubleBoxLengthKonvex.Enter += new System.EventHandler(this.doubleBoxLengthKonvex_Enter);
            this.doubleBoxLengthKonvex.Leave += new System.EventHandler(this.doubleBoxLengthKonvex_Leave);
            // 
            // doubleBoxRadiusKonvex
            // 
            this.doubleBoxRadiusKonvex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxRadiusKonvex.decimalPlaces = 0;
            this.doubleBoxRadiusKonvex.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxRadiusKonvex, "doubleBoxRadiusKonvex");
            this.doubleBoxRadiusKonvex.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.doubleBoxRadiusKonvex.Name = "doubleBoxRadiusKonvex";
            this.doubleBoxRadiusKonvex.Enter += new System.EventHandler(this.doubleBoxRadiusKonvex_Enter);
            this.doubleBoxRadiusKonvex.Leave += new System.EventHandler(this.doubleBoxRadiusKonvex_Leave);
            // 
            // doubleBoxHeadstartKonvex
            // 
            this.doubleBoxHeadstartKonvex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHeadstartKonvex.decimalPlaces = 0;
            this.doubleBoxHeadstartKonvex.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxHeadstartKonvex, "doubleBoxHeadstartKonvex");
            this.doubleBoxHeadstartKonvex.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.doubleBoxHeadstartKonvex.Name = "doubleBoxHeadstartKonvex";
            this.doubleBoxHeadstartKonvex.Enter += new System.EventHandler(this.doubleBoxHeadstartKonvex_Enter);
            this.doubleBoxHeadstartKonvex.Leave += new System.EventHandler(this.doubleBoxHeadstartKonvex_Leave);
            // 
            // doubleBoxDepthKonvex
            // 
            this.doubleBoxDepthKonvex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDepthKonvex.decimalPlaces = 0;
            this.doubleBoxDepthKonvex.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxDepthKonvex, "doubleBoxDepthKonvex");
            this.doubleBoxDepthKonvex.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.doubleBoxDepthKonvex.Name = "doubleBoxDepthKonvex";
            this.doubleBoxDepthKonvex.Enter += new System.EventHandler(this.doubleBoxDepthKonvex_Enter);
            this.doubleBoxDepthKonvex.Leave += new System.EventHandler(this.doubleBoxDepthKonvex_Leave);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // doubleBoxDepthKonkav
            // 
            this.doubleBoxDepthKonkav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDepthKonkav.decimalPlaces = 0;
            this.doubleBoxDepthKonkav.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxDepthKonkav, "doubleBoxDepthKonkav");
            this.doubleBoxDepthKonkav.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.doubleBoxDepthKonkav.Name = "doubleBoxDepthKonkav";
            this.doubleBoxDepthKonkav.Enter += new System.EventHandler(this.doubleBoxDepthKonkav_Enter);
            this.doubleBoxDepthKonkav.Leave += new System.EventHandler(this.doubleBoxDepthKonkav_Leave);
            // 
            // doubleBoxHeadstartKonkav
            // 
            this.doubleBoxHeadstartKonkav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHeadstartKonkav.decimalPlaces = 0;
            this.doubleBoxHeadstartKonkav.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxHeadstartKonkav, "doubleBoxHeadstartKonkav");
            this.doubleBoxHeadstartKonkav.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.doubleBoxHeadstartKonkav.Name = "doubleBoxHeadstartKonkav";
            this.doubleBoxHeadstartKonkav.Enter += new System.EventHandler(this.doubleBoxHeadstartKonkav_Enter);
            this.doubleBoxHeadstartKonkav.Leave += new System.EventHandler(this.doubleBoxHeadstartKonkav_Leave);
            // 
            // doubleBoxRadiusKonkav
            // 
            this.doubleBoxRadiusKonkav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxRadiusKonkav.decimalPlaces = 0;
            this.doubleBoxRadiusKonkav.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxRadiusKonkav, "doubleBoxRadiusKonkav");
            this.doubleBoxRadiusKonkav.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.doubleBoxRadiusKonkav.Name = "doubleBoxRadiusKonkav";
            this.doubleBoxRadiusKonkav.Enter += new System.EventHandler(this.doubleBoxRadiusKonkav_Enter);
            this.doubleBoxRadiusKonkav.Leave += new System.EventHandler(this.doubleBoxRadiusKonkav_Leave);
            // 
            // doubleBoxLengthKonkav
            // 
            this.doubleBoxLengthKonkav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLengthKonkav.decimalPlaces = 0;
            this.doubleBoxLengthKonkav.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxLengthKonkav, "doubleBoxLengthKonkav");
            this.doubleBoxLengthKonkav.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.doubleBoxLengthKonkav.Name = "doubleBoxLengthKonkav";
            this.doubleBoxLengthKonkav.Enter += new System.EventHandler(this.doubleBoxLengthKonkav_Enter);
            this.doubleBoxLengthKonkav.Leave += new System.EventHandler(this.doubleBoxLengthKonkav_Leave);
            // 
            // doubleBoxLengthCut
            // 
            this.doubleBoxLengthCut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLengthCut.decimalPlaces = 0;
            this.doubleBoxLengthCut.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxLengthCut, "doubleBoxLengthCut");
            this.doubleBoxLengthCut.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.doubleBoxLengthCut.Name = "doubleBoxLengthCut";
            this.doubleBoxLengthCut.Enter += new System.EventHandler(this.doubleBoxLengthCut_Enter);
            this.doubleBoxLengthCut.Leave += new System.EventHandler(this.doubleBoxLengthCut_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // doubleBoxAngleCut
            // 
            this.doubleBoxAngleCut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxAngleCut.decimalPlaces = 0;
            this.doubleBoxAngleCut.dValue = 0.0;
            resources.ApplyResources(this.doubleBoxAngleCut, "doubleBoxAngleCut");
            this.doubleBoxAngleCut.MeasureTyp = DoubleEdit.eMeasureTyp.Angular;
            this.doubleBoxAngleCut.Name = "doubleBoxAngleCut";
            this.doubleBoxAngleCut.Enter += new System.EventHandler(this.doubleBoxAngleCut_Enter);
            this.doubleBoxAngleCut.Leave += new System.EventHandler(this.doubleBoxAngleCut_Leave);
            // 
            // boxTyp
            // 
            this.boxTyp.CanvasColor = System.Drawing.SystemColors.Control;
            this.boxTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.boxTyp.Controls.Add(this.radioTyp8);
            this.boxTyp.Controls.Add(this.rdbFreeContour);
            this.boxTyp.Controls.Add(this.radioTyp1);
            this.boxTyp.Controls.Add(this.radioTyp2);
            this.boxTyp.Controls.Add(this.radioTyp3);
            this.boxTyp.Controls.Add(this.radioTyp4);
            this.boxTyp.Controls.Add(this.radioTyp5);
            this.boxTyp.Controls.Add(this.radioTyp6);
            this.boxTyp.Controls.Add(this.radioTyp7);
            resources.ApplyResources(this.boxTyp, "boxTyp");
            this.boxTyp.Name = "boxTyp";
            // 
            // 
            // 
            this.boxTyp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.boxTyp.Style.BackColorGradientAngle = 90;
            this.boxTyp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.boxTyp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.boxTyp.Style.BorderBottomWidth = 1;
            this.boxTyp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.boxTyp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.boxTyp.Style.BorderLeftWidth = 1;
            this.boxTyp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.boxTyp.Style.BorderRightWidth = 1;
            this.boxTyp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.boxTyp.Style.BorderTopWidth = 1;
            this.boxTyp.Style.CornerDiameter = 4;
            this.boxTyp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.boxTyp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.boxTyp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.boxTyp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.boxTyp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioTyp8
            // 
            this.radioTyp8.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            resources.ApplyResources(this.radioTyp8, "radioTyp8");
            this.radioTyp8.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioTyp8.BackgroundStyle.BackgroundImage")));
            this.radioTyp8.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
            this.radioTyp8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioTyp8.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp8.Name = "radioTyp8";
            this.radioTyp8.TabStop = false;
            this.radioTyp8.CheckedChanged += new System.EventHandler(this.radioTyp_CheckedChanged);
            // 
            // rdbFreeContour
            // 
            this.rdbFreeContour.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            resources.ApplyResources(this.rdbFreeContour, "rdbFreeContour");
            this.rdbFreeContour.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
            this.rdbFreeContour.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbFreeContour.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbFreeContour.Name = "rdbFreeContour";
            this.rdbFreeContour.TabStop = false;
            this.rdbFreeContour.CheckedChanged += new System.EventHandler(this.rdbFreeContour_CheckedChanged);
            // 
            // radioTyp1
            // 
            this.radioTyp1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            resources.ApplyResources(this.radioTyp1, "radioTyp1");
            this.radioTyp1.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioTyp1.BackgroundStyle.BackgroundImage")));
            this.radioTyp1.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
            this.radioTyp1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioTyp1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp1.Name = "radioTyp1";
            this.radioTyp1.TabStop = false;
            this.radioTyp1.CheckedChanged += new System.EventHandler(this.radioTyp_CheckedChanged);
            // 
            // radioTyp2
            // 
            this.radioTyp2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            resources.ApplyResources(this.radioTyp2, "radioTyp2");
            this.radioTyp2.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioTyp2.BackgroundStyle.BackgroundImage")));
            this.radioTyp2.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
            this.radioTyp2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioTyp2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp2.Name = "radioTyp2";
            this.radioTyp2.TabStop = false;
            this.radioTyp2.CheckedChanged += new System.EventHandler(this.radioTyp_CheckedChanged);
            // 
            // radioTyp3
            // 
            this.radioTyp3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            resources.ApplyResources(this.radioTyp3, "radioTyp3");
            this.radioTyp3.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioTyp3.BackgroundStyle.BackgroundImage")));
            this.radioTyp3.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
            this.radioTyp3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioTyp3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp3.Name = "radioTyp3";
            this.radioTyp3.TabStop = false;
            this.radioTyp3.CheckedChanged += new System.EventHandler(this.radioTyp_CheckedChanged);
            // 
            // radioTyp4
            // 
            this.radioTyp4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            resources.ApplyResources(this.radioTyp4, "radioTyp4");
            this.radioTyp4.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioTyp4.BackgroundStyle.BackgroundImage")));
            this.radioTyp4.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
            this.radioTyp4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioTyp4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp4.Name = "radioTyp4";
            this.radioTyp4.TabStop = false;
            this.radioTyp4.CheckedChanged += new System.EventHandler(this.radioTyp_CheckedChanged);
            // 
            // radioTyp5
            // 
            this.radioTyp5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            resources.ApplyResources(this.radioTyp5, "radioTyp5");
            this.radioTyp5.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioTyp5.BackgroundStyle.BackgroundImage")));
            this.radioTyp5.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
            this.radioTyp5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioTyp5.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp5.Name = "radioTyp5";
            this.radioTyp5.TabStop = false;
            this.radioTyp5.CheckedChanged += new System.EventHandler(this.radioTyp_CheckedChanged);
            // 
            // radioTyp6
            // 
            this.radioTyp6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            resources.ApplyResources(this.radioTyp6, "radioTyp6");
            this.radioTyp6.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioTyp6.BackgroundStyle.BackgroundImage")));
            this.radioTyp6.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
            this.radioTyp6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioTyp6.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp6.Name = "radioTyp6";
            this.radioTyp6.TabStop = false;
            this.radioTyp6.CheckedChanged += new System.EventHandler(this.radioTyp_CheckedChanged);
            // 
            // radioTyp7
            // 
            this.radioTyp7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            resources.ApplyResources(this.radioTyp7, "radioTyp7");
            this.radioTyp7.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioTyp7.BackgroundStyle.BackgroundImage")));
            this.radioTyp7.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
            this.radioTyp7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioTyp7.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp7.Name = "radioTyp7";
            this.radioTyp7.TabStop = false;
            this.radioTyp7.CheckedChanged += new System.EventHandler(this.radioTyp_CheckedChanged);
            // 
            // groupBoxRefSide
            // 
            this.groupBoxRefSide.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxRefSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxRefSide.Controls.Add(this.radioBuRef1);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef2);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef3);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef4);
            resources.ApplyResources(this.groupBoxRefSide, "groupBoxRefSide");
            this.groupBoxRefSide.Name = "groupBoxRefSide";
            // 
            // 
            // 
            this.groupBoxRefSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxRefSide.Style.BackColorGradientAngle = 90;
            this.groupBoxRefSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxRefSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderBottomWidth = 1;
            this.groupBoxRefSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxRefSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderLeftWidth = 1;
            this.groupBoxRefSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderRightWidth = 1;
            this.groupBoxRefSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderTopWidth = 1;
            this.groupBoxRefSide.Style.CornerDiameter = 4;
            this.groupBoxRefSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxRefSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxRefSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuRef1
            // 
            this.radioBuRef1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef1, "radioBuRef1");
            this.radioBuRef1.Name = "radioBuRef1";
            this.radioBuRef1.TabStop = false;
            this.radioBuRef1.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
            // 
            // radioBuRef2
            // 
            this.radioBuRef2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBuRef2.Checked = true;
            this.radioBuRef2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioBuRef2.CheckValue = "Y";
            resources.ApplyResources(this.radioBuRef2, "radioBuRef2");
            this.radioBuRef2.Name = "radioBuRef2";
            this.radioBuRef2.TabStop = false;
            this.radioBuRef2.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
            // 
            // radioBuRef3
            // 
            this.radioBuRef3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef3, "radioBuRef3");
            this.radioBuRef3.Name = "radioBuRef3";
            this.radioBuRef3.TabStop = false;
            this.radioBuRef3.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
            // 
            // radioBuRef4
            // 
            this.radioBuRef4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef4, "radioBuRef4");
            this.radioBuRef4.Name = "radioBuRef4";
            this.radioBuRef4.TabStop = false;
            this.radioBuRef4.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
            // 
            // grbCuts
            // 
            this.grbCuts.CanvasColor = System.Drawing.SystemColors.Control;
            this.grbCuts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grbCuts.Controls.Add(this.chb4);
            this.grbCuts.Controls.Add(this.chb3);
            this.grbCuts.Controls.Add(this.chb2);
            this.grbCuts.Controls.Add(this.chb1);
            this.grbCuts.Controls.Add(this.chbMoreCuts);
            resources.ApplyResources(this.grbCuts, "grbCuts");
            this.grbCuts.Name = "grbCuts";
            // 
            // 
            // 
            this.grbCuts.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbCuts.Style.BackColorGradientAngle = 90;
            this.grbCuts.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbCuts.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbCuts.Style.BorderBottomWidth = 1;
            this.grbCuts.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbCuts.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbCuts.Style.BorderLeftWidth = 1;
            this.grbCuts.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbCuts.Style.BorderRightWidth = 1;
            this.grbCuts.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbCuts.Style.BorderTopWidth = 1;
            this.grbCuts.Style.CornerDiameter = 4;
            this.grbCuts.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbCuts.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbCuts.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbCuts.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grbCuts.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chb4
            // 
            this.chb4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chb4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chb4, "chb4");
            this.chb4.Name = "chb4";
            this.chb4.TabStop = false;
            this.chb4.CheckedChanged += new System.EventHandler(this.chbPages_CheckedChanged);
            // 
            // chb3
            // 
            this.chb3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chb3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chb3, "chb3");
            this.chb3.Name = "chb3";
            this.chb3.TabStop = false;
            this.chb3.CheckedChanged += new System.EventHandler(this.chbPages_CheckedChanged);
            // 
            // chb2
            // 
            this.chb2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chb2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chb2, "chb2");
            this.chb2.Name = "chb2";
            this.chb2.TabStop = false;
            this.chb2.CheckedChanged += new System.EventHandler(this.chbPages_CheckedChanged);
            // 
            // chb1
            // 
            this.chb1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chb1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chb1, "chb1");
            this.chb1.Name = "chb1";
            this.chb1.TabStop = false;
            this.chb1.CheckedChanged += new System.EventHandler(this.chbPages_CheckedChanged);
            // 
            // chbMoreCuts
            // 
            this.chbMoreCuts.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMoreCuts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMoreCuts, "chbMoreCuts");
            this.chbMoreCuts.Name = "chbMoreCuts";
            this.chbMoreCuts.TabStop = false;
            this.chbMoreCuts.CheckedChanged += new System.EventHandler(this.chbMoreCuts_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.doubleBoxDepthKonvex);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.doubleBoxHeadstartKonvex);
            this.groupBox1.Controls.Add(this.doubleBoxLengthKonvex);
            this.groupBox1.Controls.Add(this.doubleBoxRadiusKonvex);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // 
            // 
            this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox1.Style.BackColorGradientAngle = 90;
            this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderBottomWidth = 1;
            this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderLeftWidth = 1;
            this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderRightWidth = 1;
            this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderTopWidth = 1;
            this.groupBox1.Style.CornerDiameter = 4;
            this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupBox2
            // 
            this.groupBox2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox2.Controls.Add(this.doubleBoxRadiusKonkav);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.doubleBoxHeadstartKonkav);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.doubleBoxLengthKonkav);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.doubleBoxDepthKonkav);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            // 
            // 
            // 
            this.groupBox2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox2.Style.BackColorGradientAngle = 90;
            this.groupBox2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderBottomWidth = 1;
            this.groupBox2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderLeftWidth = 1;
            this.groupBox2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderRightWidth = 1;
            this.groupBox2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderTopWidth = 1;
            this.groupBox2.Style.CornerDiameter = 4;
            this.groupBox2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupBox3
            // 
            this.groupBox3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox3.Controls.Add(this.doubleBoxLengthCut);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.doubleBoxAngleCut);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            // 
            // 
            // 
            this.groupBox3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox3.Style.BackColorGradientAngle = 90;
            this.groupBox3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderBottomWidth = 1;
            this.groupBox3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderLeftWidth = 1;
            this.groupBox3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderRightWidth = 1;
            this.groupBox3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderTopWidth = 1;
            this.groupBox3.Style.CornerDiameter = 4;
            this.groupBox3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // grpCamber
            // 
            this.grpCamber.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCamber.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpCamber.Controls.Add(this.chbMirror);
            this.grpCamber.Controls.Add(this.chbAngular);
            this.grpCamber.Controls.Add(this.label11);
            this.grpCamber.Controls.Add(this.label12);
            this.grpCamber.Controls.Add(this.dbDepth2);
            this.grpCamber.Controls.Add(this.dbDepthMax);
            this.grpCamber.Controls.Add(this.label18);
            this.grpCamber.Controls.Add(this.dbDepthMin);
            this.grpCamber.Controls.Add(this.label13);
            this.grpCamber.Controls.Add(this.dbDepth1);
            this.grpCamber.Controls.Add(this.dbPosX_c);
            this.grpCamber.Controls.Add(this.label17);
            this.grpCamber.Controls.Add(this.dbLength_c);
            this.grpCamber.Controls.Add(this.label14);
            resources.ApplyResources(this.grpCamber, "grpCamber");
            this.grpCamber.Name = "grpCamber";
            // 
            // 
            // 
            this.grpCamber.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpCamber.Style.BackColorGradientAngle = 90;
            this.grpCamber.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpCamber.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCamber.Style.BorderBottomWidth = 1;
            this.grpCamber.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCamber.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCamber.Style.BorderLeftWidth = 1;
            this.grpCamber.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCamber.Style.BorderRightWidth = 1;
            this.grpCamber.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCamber.Style.BorderTopWidth = 1;
            this.grpCamber.Style.CornerDiameter = 4;
            this.grpCamber.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCamber.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCamber.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpCamber.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpCamber.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbMirror
            // 
            this.chbMirror.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMirror.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMirror, "chbMirror");
            this.chbMirror.Name = "chbMirror";
            this.chbMirror.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // chbAngular
            // 
            this.chbAngular.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbAngular.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbAngular, "chbAngular");
            this.chbAngular.Name = "chbAngular";
            this.chbAngular.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // dbDepth2
            // 
            this.dbDepth2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepth2.decimalPlaces = 0;
            this.dbDepth2.dValue = 0.0;
            resources.ApplyResources(this.dbDepth2, "dbDepth2");
            this.dbDepth2.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbDepth2.Name = "dbDepth2";
            this.dbDepth2.Enter += new System.EventHandler(this.doubleBoxDepth_Camber_Enter);
            this.dbDepth2.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // dbDepthMax
            // 
            this.dbDepthMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepthMax.decimalPlaces = 0;
            this.dbDepthMax.dValue = 0.0;
            resources.ApplyResources(this.dbDepthMax, "dbDepthMax");
            this.dbDepthMax.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbDepthMax.Name = "dbDepthMax";
            this.dbDepthMax.Enter += new System.EventHandler(this.doubleBoxDepth_Camber_Enter);
            this.dbDepthMax.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // dbDepthMin
            // 
            this.dbDepthMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepthMin.decimalPlaces = 0;
            this.dbDepthMin.dValue = 0.0;
            resources.ApplyResources(this.dbDepthMin, "dbDepthMin");
            this.dbDepthMin.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbDepthMin.Name = "dbDepthMin";
            this.dbDepthMin.Enter += new System.EventHandler(this.doubleBoxDepth_Camber_Enter);
            this.dbDepthMin.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // dbDepth1
            // 
            this.dbDepth1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepth1.decimalPlaces = 0;
            this.dbDepth1.dValue = 0.0;
            resources.ApplyResources(this.dbDepth1, "dbDepth1");
            this.dbDepth1.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbDepth1.Name = "dbDepth1";
            this.dbDepth1.Enter += new System.EventHandler(this.doubleBoxDepth_Camber_Enter);
            this.dbDepth1.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // dbPosX_c
            // 
            this.dbPosX_c.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbPosX_c.decimalPlaces = 0;
            this.dbPosX_c.dValue = 0.0;
            resources.ApplyResources(this.dbPosX_c, "dbPosX_c");
            this.dbPosX_c.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbPosX_c.Name = "dbPosX_c";
            this.dbPosX_c.Enter += new System.EventHandler(this.doubleBoxPosX_Camber_Enter);
            this.dbPosX_c.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // dbLength_c
            // 
            this.dbLength_c.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbLength_c.decimalPlaces = 0;
            this.dbLength_c.dValue = 0.0;
            resources.ApplyResources(this.dbLength_c, "dbLength_c");
            this.dbLength_c.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbLength_c.Name = "dbLength_c";
            this.dbLength_c.Enter += new System.EventHandler(this.doubleBoxLength_Camber_Enter);
            this.dbLength_c.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // chbAddCnc
            // 
            this.chbAddCnc.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbAddCnc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbAddCnc, "chbAddCnc");
            this.chbAddCnc.Name = "chbAddCnc";
            this.chbAddCnc.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // grpRoundArch
            // 
            this.grpRoundArch.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpRoundArch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpRoundArch.Controls.Add(this.label19);
            this.grpRoundArch.Controls.Add(this.label15);
            this.grpRoundArch.Controls.Add(this.label16);
            this.grpRoundArch.Controls.Add(this.dbDepth);
            this.grpRoundArch.Controls.Add(this.dbPosX_r);
            this.grpRoundArch.Controls.Add(this.dbLength_r);
            resources.ApplyResources(this.grpRoundArch, "grpRoundArch");
            this.grpRoundArch.Name = "grpRoundArch";
            // 
            // 
            // 
            this.grpRoundArch.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpRoundArch.Style.BackColorGradientAngle = 90;
            this.grpRoundArch.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpRoundArch.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRoundArch.Style.BorderBottomWidth = 1;
            this.grpRoundArch.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpRoundArch.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRoundArch.Style.BorderLeftWidth = 1;
            this.grpRoundArch.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRoundArch.Style.BorderRightWidth = 1;
            this.grpRoundArch.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRoundArch.Style.BorderTopWidth = 1;
            this.grpRoundArch.Style.CornerDiameter = 4;
            this.grpRoundArch.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpRoundArch.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpRoundArch.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpRoundArch.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpRoundArch.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // dbDepth
            // 
            this.dbDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepth.decimalPlaces = 0;
            this.dbDepth.dValue = 0.0;
            resources.ApplyResources(this.dbDepth, "dbDepth");
            this.dbDepth.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbDepth.Name = "dbDepth";
            this.dbDepth.Enter += new System.EventHandler(this.doubleBoxDepth_RoundArch_Enter);
            this.dbDepth.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // dbPosX_r
            // 
            this.dbPosX_r.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbPosX_r.decimalPlaces = 0;
            this.dbPosX_r.dValue = 0.0;
            resources.ApplyResources(this.dbPosX_r, "dbPosX_r");
            this.dbPosX_r.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbPosX_r.Name = "dbPosX_r";
            this.dbPosX_r.Enter += new System.EventHandler(this.doubleBoxPosX_RoundArch_Enter);
            this.dbPosX_r.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // dbLength_r
            // 
            this.dbLength_r.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbLength_r.decimalPlaces = 0;
            this.dbLength_r.dValue = 0.0;
            resources.ApplyResources(this.dbLength_r, "dbLength_r");
            this.dbLength_r.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbLength_r.Name = "dbLength_r";
            this.dbLength_r.Enter += new System.EventHandler(this.doubleBoxLength_RoundArch_Enter);
            this.dbLength_r.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // lblCutAddition
            // 
            this.lblCutAddition.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCutAddition, "lblCutAddition");
            this.lblCutAddition.Name = "lblCutAddition";
            // 
            // dbCutAddition
            // 
            this.dbCutAddition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbCutAddition.decimalPlaces = 0;
            this.dbCutAddition.dValue = 0.0;
            resources.ApplyResources(this.dbCutAddition, "dbCutAddition");
            this.dbCutAddition.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbCutAddition.Name = "dbCutAddition";
            this.dbCutAddition.Leave += new System.EventHandler(this.dbCutAddition_Leave);
            // 
            // grpFreeContour
            // 
            this.grpFreeContour.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpFreeContour.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpFreeContour.Controls.Add(this.chbDirectionY);
            this.grpFreeContour.Controls.Add(this.chbFreePosition);
            this.grpFreeContour.Controls.Add(this.chbMirrorY);
            this.grpFreeContour.Controls.Add(this.chbMirrorX);
            this.grpFreeContour.Controls.Add(this.chbStartEnd);
            this.grpFreeContour.Controls.Add(this.label20);
            this.grpFreeContour.Controls.Add(this.label21);
            this.grpFreeContour.Controls.Add(this.dbPosX);
            this.grpFreeContour.Controls.Add(this.dbPosY);
            resources.ApplyResources(this.grpFreeContour, "grpFreeContour");
            this.grpFreeContour.Name = "grpFreeContour";
            // 
            // 
            // 
            this.grpFreeContour.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpFreeContour.Style.BackColorGradientAngle = 90;
            this.grpFreeContour.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpFreeContour.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFreeContour.Style.BorderBottomWidth = 1;
            this.grpFreeContour.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpFreeContour.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFreeContour.Style.BorderLeftWidth = 1;
            this.grpFreeContour.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFreeContour.Style.BorderRightWidth = 1;
            this.grpFreeContour.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFreeContour.Style.BorderTopWidth = 1;
            this.grpFreeContour.Style.CornerDiameter = 4;
            this.grpFreeContour.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpFreeContour.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpFreeContour.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpFreeContour.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpFreeContour.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbDirectionY
            // 
            this.chbDirectionY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDirectionY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbDirectionY, "chbDirectionY");
            this.chbDirectionY.Name = "chbDirectionY";
            this.chbDirectionY.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // chbFreePosition
            // 
            this.chbFreePosition.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbFreePosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbFreePosition, "chbFreePosition");
            this.chbFreePosition.Name = "chbFreePosition";
            this.chbFreePosition.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // chbMirrorY
            // 
            this.chbMirrorY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMirrorY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMirrorY, "chbMirrorY");
            this.chbMirrorY.Name = "chbMirrorY";
            this.chbMirrorY.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // chbMirrorX
            // 
            this.chbMirrorX.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMirrorX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMirrorX, "chbMirrorX");
            this.chbMirrorX.Name = "chbMirrorX";
            this.chbMirrorX.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // chbStartEnd
            // 
            this.chbStartEnd.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbStartEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbStartEnd, "chbStartEnd");
            this.chbStartEnd.Name = "chbStartEnd";
            this.chbStartEnd.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // dbPosX
            // 
            this.dbPosX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbPosX.decimalPlaces = 0;
            this.dbPosX.dValue = 0.0;
            resources.ApplyResources(this.dbPosX, "dbPosX");
            this.dbPosX.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbPosX.Name = "dbPosX";
            this.dbPosX.Enter += new System.EventHandler(this.doubleBox_Enter);
            this.dbPosX.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // dbPosY
            // 
            this.dbPosY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbPosY.decimalPlaces = 0;
            this.dbPosY.dValue = 0.0;
            resources.ApplyResources(this.dbPosY, "dbPosY");
            this.dbPosY.MeasureTyp = DoubleEdit.eMeasureTyp.mmNat;
            this.dbPosY.Name = "dbPosY";
            this.dbPosY.Enter += new System.EventHandler(this.doubleBox_Enter);
            this.dbPosY.Leave += new System.EventHandler(this.doubleBox_Leave);
            // 
            // PurlinHeadProfileDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblCutAddition);
            this.Controls.Add(this.dbCutAddition);
            this.Controls.Add(this.chbAddCnc);
            this.Controls.Add(this.grbCuts);
            this.Controls.Add(this.groupBoxRefSide);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpRoundArch);
            this.Controls.Add(this.grpFreeContour);
            this.Controls.Add(this.grpCamber);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.boxTyp);
            this.Name = "PurlinHeadProfileDlg";
            this.Load += new System.EventHandler(this.PurlinHeadProfileDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.boxTyp, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.grpCamber, 0);
            this.Controls.SetChildIndex(this.grpFreeContour, 0);
            this.Controls.SetChildIndex(this.grpRoundArch, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBoxRefSide, 0);
            this.Controls.SetChildIndex(this.grbCuts, 0);
            this.Controls.SetChildIndex(this.chbAddCnc, 0);
            this.Controls.SetChildIndex(this.dbCutAddition, 0);
            this.Controls.SetChildIndex(this.lblCutAddition, 0);
            this.boxTyp.ResumeLayout(false);
            this.groupBoxRefSide.ResumeLayout(false);
            this.grbCuts.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpCamber.ResumeLayout(false);
            this.grpCamber.PerformLayout();
            this.grpRoundArch.ResumeLayout(false);
            this.grpRoundArch.PerformLayout();
            this.grpFreeContour.ResumeLayout(false);
            this.grpFreeContour.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Checks the radio that matches mTyp. simple_morecuts shares radioTyp1 with simple, and
        /// the free type has no case here, so it leaves the radios unchanged.
        /// </summary>
        private void SetRadioTyp()
        {
            // Outside the profile constructor, "nothing" is not a valid choice and becomes simple
            // before the radio is set.
            if (!this.mIsCalledFromProfile && mTyp == eHeadProfileTyp.nothing)
                mTyp = eHeadProfileTyp.simple;
            switch (mTyp)
            {
                case eHeadProfileTyp.simple:
                    this.radioTyp1.Checked = true;
                    break;
                case eHeadProfileTyp.konkav:
                    this.radioTyp2.Checked = true;
                    break;
                case eHeadProfileTyp.konvex:
                    this.radioTyp3.Checked = true;
                    break;
                case eHeadProfileTyp.konvex_konkav:
                    this.radioTyp4.Checked = true;
                    break;
                case eHeadProfileTyp.konkav_konvex:
                    this.radioTyp5.Checked = true;
                    break;
                case eHeadProfileTyp.cambered:
                    this.radioTyp6.Checked = true;
                    break;
                case eHeadProfileTyp.simple_morecuts:
                    this.radioTyp1.Checked = true;
                    break;
                case eHeadProfileTyp.roundArch:
                    this.radioTyp7.Checked = true;
                    break;
                case eHeadProfileTyp.nothing:
                    this.radioTyp8.Checked = true;
                    break;
             }
        }

        /// <summary>
        /// Places groupBox3 where groupBox1 sits and grbCuts 4 pixels below it. It loads defaults
        /// on the first call and then lets a non-empty value string override them. Order matters:
        /// the string must come after FromStandard, and SetRadioTyp and ShowControls must come
        /// after both.
        /// </summary>
        private void PurlinHeadProfileDlg_Load(object sender, EventArgs e)
        {
            this.groupBox3.Visible = false;
            // groupBox3 takes groupBox1's slot, so the simple cut values appear where the konvex
            // values would otherwise be.
            Point location = this.groupBox1.Location;
            this.groupBox3.Location = location;
            Point point = new Point(location.X, location.Y + this.groupBox3.Size.Height + 4);
            this.grbCuts.Location = point;
            if (mbFirstCall)
                this.FromStandard();
            if (this.mIsCalledFromProfile && this.mValueString != null && this.mValueString != string.Empty)
                this.SetValuesOfString(this.mValueString);
            this.SetRadioTyp();
            this.ShowControls();
            this.InvalidateBuffer();
            // Cleared only after the first rebuild has been requested, so doubleBox_Leave and
            // checkbox_CheckedChanged stay quiet while the controls are filled.
            mbFirstCall = false;
            // The free contour needs an MDI parent and at least one of the two sound ids reported
            // as available; otherwise its radio is disabled.
            if (this.mMdiParent == null || !this.mMdiParent.mSounder.IsSoundAvailable((short)7000) && !this.mMdiParent.mSounder.IsSoundAvailable((short)7001))
                this.rdbFreeContour.Enabled = false;
        }

        /// <summary>
        /// Removes running objects from the preview and redraws it.
        /// </summary>
        private void ClearRunnings()
        {
            this.beaverView3DControl1.ClearRunningObjs();
            this.beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// The Leave handlers share one pattern: an invalid entry or a change of 0.01 or less is
        /// ignored; otherwise the static takes the value and the buffer is invalidated. For
        /// example, static 7 with entry 7.005 does nothing, while entry 7.5 sets the static to 7.5
        /// and rebuilds. This one feeds the konvex X position and, for konvex_konkav,
        /// mdLengthKonkavOffset.
        /// </summary>
        private void doubleBoxLengthKonvex_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxLengthKonvex.bValueOK || Math.Abs(this.doubleBoxLengthKonvex.dValue - (double)PurlinHeadProfileDlg.mdLengthKonvex) <= 0.01)
                return;
            PurlinHeadProfileDlg.mdLengthKonvex = this.doubleBoxLengthKonvex.dValue;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// The konvex radius feeds "R", mdLengthKonkavOffset for konvex_konkav, and
        /// mdDepthKonkavOffset for konkav_konvex.
        /// </summary>
        private void doubleBoxRadiusKonvex_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxRadiusKonvex.bValueOK || Math.Abs(this.doubleBoxRadiusKonvex.dValue - (double)PurlinHeadProfileDlg.mdRadiusKonvex) <= 0.01)
                return;
            PurlinHeadProfileDlg.mdRadiusKonvex = this.doubleBoxRadiusKonvex.dValue;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// The konvex headstart feeds "Abs" and, for konvex_konkav, mdLengthKonkavOffset.
        /// </summary>
        private void doubleBoxHeadstartKonvex_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxHeadstartKonvex.bValueOK || Math.Abs(this.doubleBoxHeadstartKonvex.dValue - (double)PurlinHeadProfileDlg.mdHeadstartKonvex) <= 0.01)
                return;
            PurlinHeadProfileDlg.mdHeadstartKonvex = this.doubleBoxHeadstartKonvex.dValue;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// The konvex depth feeds "Tie" and, for konkav_konvex, mdDepthKonkavOffset.
        /// </summary>
        private void doubleBoxDepthKonvex_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxDepthKonvex.bValueOK || Math.Abs(this.doubleBoxDepthKonvex.dValue - (double)PurlinHeadProfileDlg.mdDepthKonvex) <= 0.01)
                return;
            PurlinHeadProfileDlg.mdDepthKonvex = this.doubleBoxDepthKonvex.dValue;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// The konkav length feeds the konkav X position and, for konkav_konvex,
        /// mdLengthKonvexOffset.
        /// </summary>
        private void doubleBoxLengthKonkav_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxLengthKonkav.bValueOK || Math.Abs(this.doubleBoxLengthKonkav.dValue - (double)PurlinHeadProfileDlg.mdLengthKonkav) <= 0.01)
                return;
            PurlinHeadProfileDlg.mdLengthKonkav = this.doubleBoxLengthKonkav.dValue;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// The konkav radius feeds "R" and both mdDepthKonvexOffset and mdLengthKonvexOffset.
        /// </summary>
        private void doubleBoxRadiusKonkav_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxRadiusKonkav.bValueOK || Math.Abs(this.doubleBoxRadiusKonkav.dValue - (double)PurlinHeadProfileDlg.mdRadiusKonkav) <= 0.01)
                return;
            PurlinHeadProfileDlg.mdRadiusKonkav = this.doubleBoxRadiusKonkav.dValue;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// The konkav headstart feeds "Abs" and mdDepthKonvexOffset, and it counts twice in
        /// mdLengthKonvexOffset.
        /// </summary>
        private void doubleBoxHeadstartKonkav_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxHeadstartKonkav.bValueOK || Math.Abs(this.doubleBoxHeadstartKonkav.dValue - (double)PurlinHeadProfileDlg.mdHeadstartKonkav) <= 0.01)
                return;
            PurlinHeadProfileDlg.mdHeadstartKonkav = this.doubleBoxHeadstartKonkav.dValue;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// The konkav depth feeds "Tie" and, for konvex_konkav, mdDepthKonvexOffset.
        /// </summary>
        private void doubleBoxDepthKonkav_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxDepthKonkav.bValueOK || Math.Abs(this.doubleBoxDepthKonkav.dValue - (double)PurlinHeadProfileDlg.mdDepthKonkav) <= 0.01)
                return;
            PurlinHeadProfileDlg.mdDepthKonkav = this.doubleBoxDepthKonkav.dValue;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// The cut length sets how far the tilted plane lies inside the saw cut, for both the
        /// simple trim and the extra cuts.
        /// </summary>
        private void doubleBoxLengthCut_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxLengthCut.bValueOK || Math.Abs(this.doubleBoxLengthCut.dValue - (double)PurlinHeadProfileDlg.mdLengthCut) <= 0.01)
                return;
            PurlinHeadProfileDlg.mdLengthCut = this.doubleBoxLengthCut.dValue;
            this.InvalidateBuffer();
        }

        private void doubleBoxAngleCut_Leave(object sender, EventArgs e)
        {
            if (!this.doubleBoxAngleCut.bValueOK || Math.Abs(this.doubleBoxAngleCut.dValue - (double)PurlinHeadProfileDlg.mdAngleCut) <= 0.01)
                return;
            // The angle must lie strictly between 0 and 90 degrees. 0, 90 or anything beyond puts
            // the previous angle back into the box without a rebuild, so an entry of 90 reverts to
            // 45 with the defaults.
            if (this.doubleBoxAngleCut.dValue >= 90.0 || this.doubleBoxAngleCut.dValue <= 0.0)
            {
                this.doubleBoxAngleCut.dValue = (double)PurlinHeadProfileDlg.mdAngleCut;
            }
            else
            {
                PurlinHeadProfileDlg.mdAngleCut = this.doubleBoxAngleCut.dValue;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// Sets the reference side from the radio that changed.
        /// </summary>
        private void radioBuRef_CheckedChanged(object sender, EventArgs e)
        {
            this.ClearRunnings();
            DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (checkBoxX == null)
                return;
            // The side number is the sender's index among groupBoxRefSide's children plus one, so
            // radioBuRef1 to radioBuRef4 give 1 to 4. A number outside 1 to 4, or one equal to the
            // current side, is ignored.
            int refSide = checkBoxX.Parent.Controls.GetChildIndex((Control)sender) + 1;
            if (refSide == PurlinHeadProfileDlg.miPegRefSide || refSide < 1 || (refSide > 4 || refSide == PurlinHeadProfileDlg.miPegRefSide))
                return;
            PurlinHeadProfileDlg.miPegRefSide = refSide;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// Switches the profile type when one of the type radios is checked.
        /// </summary>
        private void radioTyp_CheckedChanged(object sender, EventArgs e)
        {
            // The reference-side group is re-enabled here because the extra-cuts mode disables it.
            if (!this.groupBoxRefSide.Enabled)
                this.groupBoxRefSide.Enabled = true;
            this.ClearRunnings();
            DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (checkBoxX == null)
                return;
            int tabIndex = checkBoxX.TabIndex;
            // Only a newly checked radio acts; the radio being unchecked and a repeat of the
            // current type return before mTyp changes.
            if (!checkBoxX.Checked || tabIndex == (int)PurlinHeadProfileDlg.mTyp)
                return;
            PurlinHeadProfileDlg.mTyp = (eHeadProfileTyp)tabIndex;
            this.ShowControls();
            this.InvalidateBuffer();
        }

        /// <summary>
        /// Opens the macro dialog. On cancel or with no objects, mTyp stays unchanged. Otherwise
        /// mTyp becomes free and mbFirstCall is set, so the checkbox resets in ShowControls do not
        /// rebuild before mContour exists, and TrimComponents_FreeContour presets chbMirrorX on its
        /// next run.
        /// </summary>
        private void rdbFreeContour_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked)
                    return;
                this.ClearRunnings();
                using (InsertMacroDlg insertMacroDlg = new InsertMacroDlg(this.mMdiParent, this.mMdiParent.StrMan.FindStringByKey("FreeContour")))
                {
                    if (insertMacroDlg.ShowDialog((IWin32Window)this) != DialogResult.OK || insertMacroDlg.mObjs == null)
                        return;
                    mTyp = eHeadProfileTyp.free;
                    this.mbFirstCall = true;

                    this.ShowControls();
                    // The contour is built before InvalidateBuffer, because
                    // TrimComponents_FreeContour does nothing without it.
                    this.mContour = PurlinHeadProfileDlg.CreateContourPolygon(insertMacroDlg.mObjs);

                    this.InvalidateBuffer();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Enables or disables the four konkav boxes; visibility of their group is handled by
        /// ShowControls.
        /// </summary>
        private void ShowControlsKonkav(bool show)
        {
            this.doubleBoxDepthKonkav.Enabled = show;
            this.doubleBoxHeadstartKonkav.Enabled = show;
            this.doubleBoxLengthKonkav.Enabled = show;
            this.doubleBoxRadiusKonkav.Enabled = show;
        }

        /// <summary>
        /// Enables or disables the four konvex boxes in the same way.
        /// </summary>
        private void ShowControlsKonvex(bool show)
        {
            this.doubleBoxDepthKonvex.Enabled = show;
            this.doubleBoxHeadstartKonvex.Enabled = show;
            this.doubleBoxLengthKonvex.Enabled = show;
            this.doubleBoxRadiusKonvex.Enabled = show;
        }

        /// <summary>
        /// Resets every group to the konkav/konvex layout and then adjusts it for mTyp. The curve
        /// and free groups are moved onto groupBox1's location so they occupy the same slot.
        /// </summary>
        private void ShowControls()
        {
            this.groupBox1.Visible = true;
            this.groupBox2.Visible = true;
            this.groupBox3.Visible = false;
            this.grbCuts.Visible = false;
            this.grpCamber.Visible = false;
            this.grpRoundArch.Visible = false;
            this.grpFreeContour.Visible = false;
            switch (mTyp)
            {
                case eHeadProfileTyp.simple:
                    this.ShowControlsKonkav(false);
                    this.ShowControlsKonvex(false);
                    // The extra-cuts group is offered for the simple type only when real
                    // components are being edited.
                    this.ShowControlsSimpleMoreCuts(!this.mIsCalledFromProfile);
                    this.groupBox1.Visible = false;
                    this.groupBox2.Visible = false;
                    this.groupBox3.Visible = true;
                    break;
                case eHeadProfileTyp.konkav:
                    this.ShowControlsKonkav(true);
                    this.ShowControlsKonvex(false);
                    this.ShowControlsSimpleMoreCuts(false);
                    break;
                case eHeadProfileTyp.konvex:
                    this.ShowControlsKonkav(false);
                    this.ShowControlsKonvex(true);
                    this.ShowControlsSimpleMoreCuts(false);
                    break;
                case eHeadProfileTyp.konvex_konkav:
                    this.ShowControlsKonkav(true);
                    this.ShowControlsKonvex(true);
                    this.ShowControlsSimpleMoreCuts(false);
                    break;
                case eHeadProfileTyp.konkav_konvex:
                    this.ShowControlsKonkav(true);
                    this.ShowControlsKonvex(true);
                    this.ShowControlsSimpleMoreCuts(false);
                    break;
                // Cambered and round-arch types replace both profile groups with their own group
                // in groupBox1's place.
                case eHeadProfileTyp.cambered:
                    this.groupBox1.Visible = false;
                    this.groupBox2.Visible = false;
                    this.grpCamber.Visible = true;
                    this.grpCamber.Location = this.groupBox1.Location;
                    break;
                case eHeadProfileTyp.roundArch:
                    this.groupBox1.Visible = false;
                    this.groupBox2.Visible = false;
                    this.grpRoundArch.Visible = true;
                    this.grpRoundArch.Location = this.groupBox1.Location;
                    break;
                case eHeadProfileTyp.free:
                    this.groupBox2.Visible = false;
                    this.grpFreeContour.Visible = true;
                    this.grpFreeContour.Location = this.groupBox1.Location;
                    // Choosing the free contour clears all five contour options; mbFirstCall, set
                    // just before by rdbFreeContour_CheckedChanged, keeps their CheckedChanged
                    // events from rebuilding.
                    this.chbStartEnd.Checked = false;
                    this.chbDirectionY.Checked = false;
                    this.chbMirrorX.Checked = false;
                    this.chbMirrorY.Checked = false;
                    this.chbFreePosition.Checked = false;
                    break;
                // Any other type, such as nothing or simple_morecuts, hides all parameter groups.
                default:
                    this.ShowControlsKonkav(false);
                    this.ShowControlsKonvex(false);
                    this.ShowControlsSimpleMoreCuts(false);
                    this.groupBox1.Visible = false;
                    this.groupBox2.Visible = false;
                    this.groupBox3.Visible = false;
                    break;
            }
            // The cut addition is editable only while existing CNC profiles are replaced, matching
            // DoInBuffer, which ignores it when chbAddCnc is checked.
            this.dbCutAddition.Enabled = !this.chbAddCnc.Checked;
        }

        /// <summary>
        /// Clears the running objects and adds a blue three-pixel point; the caller refreshes the
        /// view.
        /// </summary>
        private void ShowRefPoint(VecXYZ Point)
        {
            this.beaverView3DControl1.ClearRunningObjs();
            BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
            PointObj pointObj = new PointObj(Point);
            if (pointObj == null)
                return;
            pointObj.color = Color.Blue;
            pointObj.sizeInPixel = 3;
            d3DModelCache.runningCollection.Add((MBaseObj)pointObj);
        }

        /// <summary>
        /// Draws a blue marker 0.2 preview units long along X at the depth offset of the requested
        /// profile, only when mTyp contains that profile as its first part.
        /// </summary>
        private void ShowRefLine(eHeadProfileTyp showTyp)
        {
            switch (showTyp)
            {
                case eHeadProfileTyp.konkav:
                    switch (mTyp)
                    {
                        case eHeadProfileTyp.konkav:
                        case eHeadProfileTyp.konkav_konvex:
                            // For plain konkav the offset is zero and the marker starts at the
                            // place point; for konkav_konvex with defaults it starts 0.14 along Z.
                            VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionZ * (double)this.mdDepthKonkavOffset * 0.01;
                            VecXYZ p2 = vecXyz1 + this.mDirectionX * 0.2;
                            Line3DObj line3Dobj1 = new Line3DObj(vecXyz1, p2, Color.Blue);
                            if (line3Dobj1 == null)
                                break;
                            this.beaverView3DControl1.D3DModelCache.runningCollection.Add((MBaseObj)line3Dobj1);
                            break;
                    }
                    break;
                case eHeadProfileTyp.konvex:
                    switch (mTyp)
                    {
                        case eHeadProfileTyp.konvex:
                        case eHeadProfileTyp.konvex_konkav:
                            VecXYZ vecXyz2 = this.mPlacePoint1 + this.mDirectionZ * (double)this.mdDepthKonvexOffset * 0.01;
                            VecXYZ p2_1 = vecXyz2 + this.mDirectionX * 0.2;
                            Line3DObj line3Dobj2 = new Line3DObj(vecXyz2, p2_1, Color.Blue);
                            if (line3Dobj2 == null)
                                break;
                            this.beaverView3DControl1.D3DModelCache.runningCollection.Add((MBaseObj)line3Dobj2);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows the konkav length. ShowRefPoint clears the old objects and marks the profile's
        /// start corner, an arrow spans mdLengthKonkav lifted by depth, radius and headstart, and a
        /// green and a blue upright mark its ends.
        /// </summary>
        private void doubleBoxLengthKonkav_Enter(object sender, EventArgs e)
        {
            BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
            VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionX * this.mdLengthKonkavOffset * 0.01;
            VecXYZ vecXyz2 = vecXyz1 + this.mDirectionZ * this.mdDepthKonkavOffset * 0.01;
            VecXYZ vecXyz3 = vecXyz2 + this.mDirectionX * (double)PurlinHeadProfileDlg.mdLengthKonkav * 0.01;
            // The lift is depth + radius + headstart. With defaults for plain konkav it is (1 + 6
            // + 1)·0.01 = 0.08, so the arrow runs from the place point + Z·0.08 over X·0.07.
            VecXYZ vecXyz4 = this.mDirectionZ * ((double)PurlinHeadProfileDlg.mdDepthKonkav + (double)PurlinHeadProfileDlg.mdRadiusKonkav + (double)PurlinHeadProfileDlg.mdHeadstartKonkav) * 0.01;
            this.ShowRefPoint(vecXyz2);
            ArrowObj arrowObj1 = new ArrowObj(vecXyz2 + vecXyz4, vecXyz3 + vecXyz4);
            if (arrowObj1 != null)
            {
                arrowObj1.arrowLengthInPixel = 6;
                arrowObj1.arrowWidthInPixel = 4;
                d3DModelCache.runningCollection.Add((MBaseObj)arrowObj1);
            }
            VecXYZ p2 = vecXyz3 + vecXyz4;
            Line3DObj line3Dobj1 = new Line3DObj(vecXyz3, p2, Color.Green);
            if (line3Dobj1 != null)
                d3DModelCache.runningCollection.Add(line3Dobj1.Clone());
            Line3DObj line3Dobj2 = new Line3DObj(vecXyz2, vecXyz2 + vecXyz4, Color.Blue);
            if (line3Dobj2 != null)
                d3DModelCache.runningCollection.Add(line3Dobj2.Clone());
            this.beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// Shows the konkav radius as a 45° arrow from the arc centre, which lies headstart +
        /// length + offset along X and depth + offset along Z, plus red radius lines along X and Z.
        /// </summary>
        private void doubleBoxRadiusKonkav_Enter(object sender, EventArgs e)
        {
            try
            {
                this.beaverView3DControl1.ClearRunningObjs();
                BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
                VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionX * ((double)PurlinHeadProfileDlg.mdHeadstartKonkav + (double)PurlinHeadProfileDlg.mdLengthKonkav + (double)this.mdLengthKonkavOffset) * 0.01 + this.mDirectionZ * ((double)PurlinHeadProfileDlg.mdDepthKonkav + this.mdDepthKonkavOffset) * 0.01;
                // Each arrow component is R·0.01·cos 45°, so the arrow is exactly one radius long;
                // R 6 gives about 0.042 per axis.
                double radius45 = (double)PurlinHeadProfileDlg.mdRadiusKonkav * 0.01 * Math.Cos(Math.PI / 4.0);
                VecXYZ vecXyz2 = vecXyz1 + this.mDirectionX * radius45 + this.mDirectionZ * radius45;
                ArrowObj arrowObj = new ArrowObj(vecXyz1, vecXyz2);
                if (arrowObj != null)
                    d3DModelCache.runningCollection.Add((MBaseObj)arrowObj);
                Line3DObj line3Dobj1 = new Line3DObj(vecXyz1, vecXyz1 + this.mDirectionX * (double)PurlinHeadProfileDlg.mdRadiusKonkav * 0.01, Color.Red);
                if (line3Dobj1 != null)
                    d3DModelCache.runningCollection.Add(line3Dobj1.Clone());
                Line3DObj line3Dobj2 = new Line3DObj(vecXyz1, vecXyz1 + this.mDirectionZ * (double)PurlinHeadProfileDlg.mdRadiusKonkav * 0.01, Color.Red);
                if (line3Dobj2 != null)
                    d3DModelCache.runningCollection.Add(line3Dobj2.Clone());
                this.beaverView3DControl1.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the konkav headstart with three arrows of headstart length: along X at depth +
        /// radius, along Z from that point, and along X after the arc at the konkav depth. A green
        /// line marks the total depth.
        /// </summary>
        private void doubleBoxHeadstartKonkav_Enter(object sender, EventArgs e)
        {
            this.beaverView3DControl1.ClearRunningObjs();
            BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
            VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionX * ((double)PurlinHeadProfileDlg.mdLengthKonkav + this.mdLengthKonkavOffset) * 0.01;
            VecXYZ vecXyz2 = vecXyz1 + this.mDirectionZ * this.mdDepthKonkavOffset * 0.01;
            VecXYZ vecXyz3 = vecXyz2 + this.mDirectionX * (double)PurlinHeadProfileDlg.mdHeadstartKonkav * 0.01;
            VecXYZ vecXyz4 = this.mDirectionZ * ((double)PurlinHeadProfileDlg.mdDepthKonkav + (double)PurlinHeadProfileDlg.mdRadiusKonkav) * 0.01;
            VecXYZ vecXyz5 = vecXyz2 + vecXyz4;
            VecXYZ p2 = vecXyz3 + vecXyz4;
            ArrowObj arrowObj1 = new ArrowObj(vecXyz5, p2);
            if (arrowObj1 != null)
            {
                arrowObj1.arrowLengthInPixel = 6;
                arrowObj1.arrowWidthInPixel = 4;
                d3DModelCache.runningCollection.Add(arrowObj1.Clone());
            }
            ArrowObj arrowObj2 = new ArrowObj(p2, p2 + this.mDirectionZ * (double)PurlinHeadProfileDlg.mdHeadstartKonkav * 0.01);
            if (arrowObj2 != null)
            {
                arrowObj2.arrowLengthInPixel = 6;
                arrowObj2.arrowWidthInPixel = 4;
                d3DModelCache.runningCollection.Add(arrowObj2.Clone());
            }
            VecXYZ vecXyz6 = vecXyz2 + this.mDirectionX * ((double)PurlinHeadProfileDlg.mdHeadstartKonkav + (double)PurlinHeadProfileDlg.mdRadiusKonkav) * 0.01;
            VecXYZ p1 = vecXyz6 + this.mDirectionZ * (double)PurlinHeadProfileDlg.mdDepthKonkav * 0.01;
            VecXYZ p2_1 = p1 + this.mDirectionX * (double)PurlinHeadProfileDlg.mdHeadstartKonkav * 0.01;
            ArrowObj arrowObj3 = new ArrowObj(p1, p2_1);
            if (arrowObj3 != null)
            {
                arrowObj3.arrowLengthInPixel = 6;
                arrowObj3.arrowWidthInPixel = 4;
                d3DModelCache.runningCollection.Add(arrowObj3.Clone());
            }
            VecXYZ p2_2 = vecXyz5 + this.mDirectionZ * (double)PurlinHeadProfileDlg.mdDepthKonkav * 0.01;
            Line3DObj line3Dobj = new Line3DObj(vecXyz2, p2_2, Color.Green);
            if (line3Dobj != null)
                d3DModelCache.runningCollection.Add((MBaseObj)line3Dobj);
            this.beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// Shows the konkav depth as an arrow along Z that starts length + headstart + radius past
        /// the offset corner, together with the ShowRefLine marker.
        /// </summary>
        private void doubleBoxDepthKonkav_Enter(object sender, EventArgs e)
        {
            this.beaverView3DControl1.ClearRunningObjs();
            BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
            VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionX * this.mdLengthKonkavOffset * 0.01 + this.mDirectionZ * this.mdDepthKonkavOffset * 0.01 + this.mDirectionX * ((double)PurlinHeadProfileDlg.mdLengthKonkav + (double)PurlinHeadProfileDlg.mdHeadstartKonkav + (double)PurlinHeadProfileDlg.mdRadiusKonkav) * 0.01;
            VecXYZ vecXyz2 = this.mDirectionZ * (double)PurlinHeadProfileDlg.mdDepthKonkav * 0.01;
            this.ShowRefLine(eHeadProfileTyp.konkav);
            ArrowObj arrowObj = new ArrowObj(vecXyz1, vecXyz1 + vecXyz2);
            if (arrowObj != null)
            {
                arrowObj.arrowLengthInPixel = 6;
                arrowObj.arrowWidthInPixel = 4;
                d3DModelCache.runningCollection.Add((MBaseObj)arrowObj);
            }
            this.beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// Shows the konvex length the same way as the konkav one.
        /// </summary>
        private void doubleBoxLengthKonvex_Enter(object sender, EventArgs e)
        {
            // This handler returns when no place point exists yet, before any geometry has been
            // built.
            if (this.mPlacePoint1 == null)
                return;
            BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
            VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionX * this.mdLengthKonvexOffset * 0.01;
            VecXYZ vecXyz2 = vecXyz1 + this.mDirectionZ * this.mdDepthKonvexOffset * 0.01;
            VecXYZ vecXyz3 = vecXyz2 + this.mDirectionX * (double)PurlinHeadProfileDlg.mdLengthKonvex * 0.01;
            VecXYZ vecXyz4 = this.mDirectionZ * ((double)PurlinHeadProfileDlg.mdDepthKonvex + (double)PurlinHeadProfileDlg.mdRadiusKonvex + (double)PurlinHeadProfileDlg.mdHeadstartKonvex) * 0.01;
            this.ShowRefPoint(vecXyz2);
            ArrowObj arrowObj1 = new ArrowObj(vecXyz2 + vecXyz4, vecXyz3 + vecXyz4);
            if (arrowObj1 != null)
            {
                arrowObj1.arrowLengthInPixel = 6;
                arrowObj1.arrowWidthInPixel = 4;
                d3DModelCache.runningCollection.Add((MBaseObj)arrowObj1);
            }
            VecXYZ p2 = vecXyz3 + vecXyz4;
            Line3DObj line3Dobj1 = new Line3DObj(vecXyz3, p2, Color.Green);
            if (line3Dobj1 != null)
                d3DModelCache.runningCollection.Add(line3Dobj1.Clone());
            Line3DObj line3Dobj2 = new Line3DObj(vecXyz2, vecXyz2 + vecXyz4, Color.Blue);
            if (line3Dobj2 != null)
                d3DModelCache.runningCollection.Add(line3Dobj2.Clone());
            this.beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// Shows the konvex radius. The arc corner lies at length + headstart + radius along X and
        /// depth + radius along Z, and the 45° arrow and the red lines point back along -X and -Z.
        /// </summary>
        private void doubleBoxRadiusKonvex_Enter(object sender, EventArgs e)
        {
            try
            {
                this.beaverView3DControl1.ClearRunningObjs();
                BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
                VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionX * ((double)PurlinHeadProfileDlg.mdLengthKonvex + (double)PurlinHeadProfileDlg.mdHeadstartKonvex + (double)PurlinHeadProfileDlg.mdRadiusKonvex) * 0.01 + this.mDirectionX * this.mdLengthKonvexOffset * 0.01 + this.mDirectionZ * this.mdDepthKonvexOffset * 0.01;
                VecXYZ vecXyz2 = this.mDirectionZ * ((double)PurlinHeadProfileDlg.mdDepthKonvex + (double)PurlinHeadProfileDlg.mdRadiusKonvex) * 0.01;
                VecXYZ vecXyz3 = vecXyz1 + vecXyz2;
                double radius45 = (double)PurlinHeadProfileDlg.mdRadiusKonvex * 0.01 * Math.Cos(Math.PI / 4.0);
                VecXYZ vecXyz4 = vecXyz3 + this.mDirectionX * -radius45 + this.mDirectionZ * -radius45;
                ArrowObj arrowObj = new ArrowObj(vecXyz3, vecXyz4);
                if (arrowObj != null)
                    d3DModelCache.runningCollection.Add((MBaseObj)arrowObj);
                Line3DObj line3Dobj1 = new Line3DObj(vecXyz3, vecXyz3 + this.mDirectionX * (double)PurlinHeadProfileDlg.mdRadiusKonvex * 0.01 * -1.0, Color.Red);
                if (line3Dobj1 != null)
                    d3DModelCache.runningCollection.Add(line3Dobj1.Clone());
                Line3DObj line3Dobj2 = new Line3DObj(vecXyz3, vecXyz3 + this.mDirectionZ * (double)PurlinHeadProfileDlg.mdRadiusKonvex * 0.01 * -1.0, Color.Red);
                if (line3Dobj2 != null)
                    d3DModelCache.runningCollection.Add(line3Dobj2.Clone());
                this.beaverView3DControl1.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the konvex headstart as an arrow along X at depth + radius, and a green line from
        /// the offset corner reaching 2·depth + radius along Z.
        /// </summary>
        private void doubleBoxHeadstartKonvex_Enter(object sender, EventArgs e)
        {
            this.beaverView3DControl1.ClearRunningObjs();
            BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
            VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionX * ((double)PurlinHeadProfileDlg.mdLengthKonvex + this.mdLengthKonvexOffset) * 0.01;
            VecXYZ p1 = vecXyz1 + this.mDirectionZ * this.mdDepthKonvexOffset * 0.01;
            VecXYZ vecXyz2 = this.mDirectionZ * ((double)PurlinHeadProfileDlg.mdDepthKonvex + (double)PurlinHeadProfileDlg.mdRadiusKonvex) * 0.01;
            VecXYZ p2 = p1 + vecXyz2;
            VecXYZ p2_1 = p1 + this.mDirectionX * (double)PurlinHeadProfileDlg.mdHeadstartKonvex * 0.01 + vecXyz2;
            ArrowObj arrowObj = new ArrowObj(p2, p2_1);
            if (arrowObj != null)
            {
                arrowObj.arrowLengthInPixel = 6;
                arrowObj.arrowWidthInPixel = 4;
                d3DModelCache.runningCollection.Add((MBaseObj)arrowObj);
            }
            VecXYZ vecXyz3 = p1 + vecXyz2;
            VecXYZ p2_2 = vecXyz3 + this.mDirectionZ * (double)PurlinHeadProfileDlg.mdDepthKonvex * 0.01;
            Line3DObj line3Dobj = new Line3DObj(p1, p2_2, Color.Green);
            if (line3Dobj != null)
                d3DModelCache.runningCollection.Add((MBaseObj)line3Dobj);
            this.beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// Shows the konvex depth like the konkav one, with its own ShowRefLine marker.
        /// </summary>
        private void doubleBoxDepthKonvex_Enter(object sender, EventArgs e)
        {
            this.beaverView3DControl1.ClearRunningObjs();
            BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
            VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionX * this.mdLengthKonvexOffset * 0.01 + this.mDirectionZ * this.mdDepthKonvexOffset * 0.01 + this.mDirectionX * ((double)PurlinHeadProfileDlg.mdLengthKonvex + (double)PurlinHeadProfileDlg.mdHeadstartKonvex + (double)PurlinHeadProfileDlg.mdRadiusKonvex) * 0.01;
            VecXYZ vecXyz2 = this.mDirectionZ * (double)PurlinHeadProfileDlg.mdDepthKonvex * 0.01;
            this.ShowRefLine(eHeadProfileTyp.konvex);
            ArrowObj arrowObj = new ArrowObj(vecXyz1, vecXyz1 + vecXyz2);
            if (arrowObj != null)
            {
                arrowObj.arrowLengthInPixel = 6;
                arrowObj.arrowWidthInPixel = 4;
                d3DModelCache.runningCollection.Add((MBaseObj)arrowObj);
            }
            this.beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// Shows the cut length as an arrow from the place point along X, LengthCut·0.01 long.
        /// </summary>
        private void doubleBoxLengthCut_Enter(object sender, EventArgs e)
        {
            this.beaverView3DControl1.ClearRunningObjs();
            BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
            VecXYZ vecXyz = this.mPlacePoint1 + this.mDirectionX * (double)PurlinHeadProfileDlg.mdLengthCut * 0.01;
            ArrowObj arrowObj = new ArrowObj(this.mPlacePoint1, vecXyz);
            if (arrowObj != null)
            {
                arrowObj.arrowLengthInPixel = 6;
                arrowObj.arrowWidthInPixel = 4;
                d3DModelCache.runningCollection.Add((MBaseObj)arrowObj);
            }
            this.beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// Shows the cut angle: an arrow from the inner plane position back to the place point, an
        /// arrow to where the Z ray through the place point meets mCutPlane, and a red line opening
        /// from X towards that direction.
        /// </summary>
        private void doubleBoxAngleCut_Enter(object sender, EventArgs e)
        {
            try
            {
                this.beaverView3DControl1.ClearRunningObjs();
                BeaverDll.View3D.D3DSolidModel d3DModelCache = this.beaverView3DControl1.D3DModelCache;
                VecXYZ vecXyz1 = this.mPlacePoint1 + this.mDirectionX * (double)PurlinHeadProfileDlg.mdLengthCut * 0.01;
                VecXYZ mPlacePoint1 = this.mPlacePoint1;
                ArrowObj arrowObj1 = new ArrowObj(vecXyz1, mPlacePoint1);
                if (arrowObj1 != null)
                {
                    arrowObj1.arrowLengthInPixel = 6;
                    arrowObj1.arrowWidthInPixel = 4;
                    d3DModelCache.runningCollection.Add(arrowObj1.Clone());
                }
                // The ray is built in buffer units (×100) because mCutPlane is stored in buffer
                // coordinates, and the hit is scaled back by 0.01.
                VecXYZ p1 = this.mPlacePoint1 * 100.0;
                VecXYZ vecXyz2 = new EqRay(true, p1, p1 + this.mDirectionZ).InterSection(this.mCutPlane) * 0.01;
                if (vecXyz2 == null)
                    return;
                VecXYZ p2 = VecXYZ.Normalize(vecXyz2 - vecXyz1);
                ArrowObj arrowObj2 = new ArrowObj(vecXyz1, vecXyz2);
                if (arrowObj2 != null)
                {
                    arrowObj2.arrowLengthInPixel = 6;
                    arrowObj2.arrowWidthInPixel = 4;
                    d3DModelCache.runningCollection.Add(arrowObj2.Clone());
                }
                // The red line reaches 0.75·LengthCut back along X and the same distance along the
                // cut direction, so it shows the angle between them.
                VecXYZ p1_1 = vecXyz1 - this.mDirectionX * (double)PurlinHeadProfileDlg.mdLengthCut * 0.0075;
                VecXYZ vecXyz3 = vecXyz1 + p2 * (double)PurlinHeadProfileDlg.mdLengthCut * 0.0075;
                Line3DObj line3Dobj = new Line3DObj(p1_1, vecXyz3, Color.Red);
                if (line3Dobj != null)
                    d3DModelCache.runningCollection.Add((MBaseObj)line3Dobj);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            this.beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// Trims the head once for every checked page box. Page i is the top page plus i, wrapped
        /// into 1 to 4, and the planes are the simple cut planes transformed into that page; with
        /// top page 3, chb2 gives page 1 and chb4 page 3. For the first component, each trimmed
        /// page overwrites mCutPlane, so the last checked page is kept.
        /// </summary>
        private void SetMoreCuts(int iRechts, double dX, int topPage, int nodeID, bool isFirst)
        {
            try
            {
                // Four page transforms are built once per component and picked by page number
                // below.
                FormularCut formularCut1 = new FormularCut(this.TBuffer(), nodeID, FormularCut.Page(1));
                FormularCut formularCut2 = new FormularCut(this.TBuffer(), nodeID, FormularCut.Page(2));
                FormularCut formularCut3 = new FormularCut(this.TBuffer(), nodeID, FormularCut.Page(3));
                FormularCut formularCut4 = new FormularCut(this.TBuffer(), nodeID, FormularCut.Page(4));
                TreeCNC treeCnc = new TreeCNC(this.TBuffer());
                // The angle is the same AngleCut used by the simple trim, so each page gets the
                // same cut shape.
                double angleRad = mdAngleCut * Math.PI / 180.0;
                for (int index = 1; index < 5; ++index)
                {
                    int pageNo;
                    switch (index)
                    {
                        case 1:
                            if (!this.chb1.Checked)
                                continue;
                            pageNo = topPage + 1;
                            break;
                        case 2:
                            if (!this.chb2.Checked)
                                continue;
                            pageNo = topPage + 2;
                            break;
                        case 3:
                            if (!this.chb3.Checked)
                                continue;
                            pageNo = topPage + 3;
                            break;
                        default:
                            if (!this.chb4.Checked)
                                continue;
                            pageNo = topPage + 4;
                            break;
                    }
                    if (pageNo > 4)
                        pageNo -= 4;
                    // A node that cannot be made current is skipped for this page.
                    if (this.TBuffer().NODE_SetAsCurrent(nodeID))
                    {
                        EqPlane NCut1 = null;
                        EqPlane NCut2 = null;
                        switch (iRechts == 1)
                        {
                            case true:
                                NCut1 = new EqPlane(new VecXYZ(dX, 0.0, 0.0), new VecXYZ(-1.0, 0.0, 0.0));
                                NCut2 = new EqPlane(new VecXYZ(dX + (double)PurlinHeadProfileDlg.mdLengthCut, 0.0, 0.0), new VecXYZ(-Math.Sin(angleRad), 0.0, -Math.Cos(angleRad)));
                                break;
                            default:
                                NCut1 = new EqPlane(new VecXYZ(dX, 0.0, 0.0), new VecXYZ(1.0, 0.0, 0.0));
                                NCut2 = new EqPlane(new VecXYZ(dX - (double)PurlinHeadProfileDlg.mdLengthCut, 0.0, 0.0), new VecXYZ(Math.Sin(angleRad), 0.0, -Math.Cos(angleRad)));
                                break;
                        }
                        FormularCut pageCut = null;
                        switch (pageNo)
                        {
                            case 1:
                                pageCut = formularCut1;
                                break;
                            case 2:
                                pageCut = formularCut2;
                                break;
                            case 3:
                                pageCut = formularCut3;
                                break;
                            // Page 4 uses the fourth transform.
                            default:
                                pageCut = formularCut4;
                                break;
                        }
                        NCut1.Trans(pageCut.matrix);
                        NCut2.Trans(pageCut.matrix);
                        if (isFirst)
                            this.mCutPlane = EqPlane.Clone(NCut2);
                        int OutID = -1;
                        // Each page trim is applied in turn to the same node.
                        treeCnc.TrimComponent(nodeID, NCut1, NCut2, (EqPlane)null, true, 0.0, out OutID);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Resets chbMoreCuts without running its handler, so mTyp is not changed here. When the
        /// group is shown, the four page boxes stay disabled until more cuts is checked.
        /// </summary>
        private void ShowControlsSimpleMoreCuts(bool visible)
        {
            this.chbMoreCuts.CheckedChanged -= new EventHandler(this.chbMoreCuts_CheckedChanged);
            this.chbMoreCuts.Checked = false;
            this.chbMoreCuts.CheckedChanged += new EventHandler(this.chbMoreCuts_CheckedChanged);
            if (!visible)
            {
                this.grbCuts.Visible = false;
            }
            else
            {
                this.grbCuts.Visible = true;
                this.chb1.Enabled = false;
                this.chb2.Enabled = false;
                this.chb3.Enabled = false;
                this.chb4.Enabled = false;
            }
        }

        /// <summary>
        /// Checking switches to simple_morecuts, disables the reference-side group and preselects
        /// the page box matching miPegRefSide. Unchecking returns to simple and disables the page
        /// boxes. Rebuilds come from the page boxes' own handler.
        /// </summary>
        private void chbMoreCuts_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chbMoreCuts.Checked)
            {
                this.chb1.Enabled = false;
                this.chb2.Enabled = false;
                this.chb3.Enabled = false;
                this.chb4.Enabled = false;
                this.groupBoxRefSide.Enabled = true;
                mTyp = eHeadProfileTyp.simple;
            }
            else
            {
                // The boxes are cleared while still disabled, so chbPages_CheckedChanged does not
                // re-check them, and are enabled afterwards.
                this.groupBoxRefSide.Enabled = false;
                mTyp = eHeadProfileTyp.simple_morecuts;
                this.chb1.Checked = false;
                this.chb2.Checked = false;
                this.chb3.Checked = false;
                this.chb4.Checked = false;
                this.chb1.Enabled = true;
                this.chb2.Enabled = true;
                this.chb3.Enabled = true;
                this.chb4.Enabled = true;
                switch (miPegRefSide)
                {
                    case 1:
                        this.chb1.Checked = true;
                        break;
                    case 2:
                        this.chb2.Checked = true;
                        break;
                    case 3:
                        this.chb3.Checked = true;
                        break;
                    case 4:
                        this.chb4.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps at least one page box checked.
        /// </summary>
        private void chbPages_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == null)
                return;
            DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (checkBoxX == null)
                return;
            bool anyChecked = false;
            if (this.chb1.Checked)
                anyChecked = true;
            else if (this.chb2.Checked)
                anyChecked = true;
            else if (this.chb3.Checked)
                anyChecked = true;
            else if (this.chb4.Checked)
                anyChecked = true;
            // If the sender leaves none checked and is enabled, it is checked again; this fires
            // the handler once more, which then finds a checked box and invalidates. Disabled
            // boxes may be cleared freely.
            if (!anyChecked && checkBoxX.Enabled)
                checkBoxX.Checked = true;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// Rebuilds only when the value differs exactly from the one captured on Enter, and never
        /// during the first call.
        /// </summary>
        private void doubleBox_Leave(object sender, EventArgs e)
        {
            if (this.mbFirstCall || this.mdValue == ((DoubleBox)sender).dValue)
                return;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// Enables the cut addition according to chbAddCnc, records a manual change of chbMirrorX
        /// for the end-of-beam contour rule, and rebuilds.
        /// </summary>
        private void checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.mbFirstCall)
                return;
            this.dbCutAddition.Enabled = !this.chbAddCnc.Checked;
            if (sender == this.chbMirrorX)
                this.mMirrorXChanged = true;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// Captures the value for the comparison in doubleBox_Leave.
        /// </summary>
        private void doubleBox_Enter(object sender, EventArgs e) => this.mdValue = ((DoubleBox)sender).dValue;

        /// <summary>
        /// Draws the camber depth that belongs to the focused box. The tab index picks the point: 2
        /// is the start at PosX, 3 the maximum, 4 the minimum and 5 the end at PosX + Length. Start
        /// and end draw the entered value, and the extreme points draw the depths computed by
        /// ComputeParams_Camber.
        /// </summary>
        private void doubleBoxDepth_Camber_Enter(object sender, EventArgs e)
        {
            try
            {
                DoubleBox doubleBox = (DoubleBox)sender;
                this.mdValue = doubleBox.dValue;
                VecXYZ p1 = null;
                VecXYZ p2 = null;
                int tabIndex;
                // With mirroring, the index is mapped to 7 minus itself, so 2↔5 and 3↔4, matching
                // the swapped ends in TrimComponents_Curve.
                if (this.chbMirror.Checked)
                    tabIndex = 7 - doubleBox.TabIndex;
                else
                    tabIndex = doubleBox.TabIndex;
                switch (tabIndex)
                {
                    case 2:
                        p1 = this.mPlacePoint1 + this.mDirectionX * this.dbPosX_c.dValue / 100.0;
                        p2 = p1 + this.mDirectionZ * this.mdValue / 100.0;
                        break;
                    case 3:
                        p1 = this.mPlacePoint1 + this.mDirectionX * (this.dbPosX_c.dValue + this.mdMaxX) / 100.0;
                        p2 = p1 + this.mDirectionZ * this.mdMaxDepth / 100.0;
                        break;
                    case 4:
                        p1 = this.mPlacePoint1 + this.mDirectionX * (this.dbPosX_c.dValue + this.mdMinX) / 100.0;
                        p2 = p1 + this.mDirectionZ * this.mdMinDepth / 100.0;
                        break;
                    case 5:
                        p1 = this.mPlacePoint1 + this.mDirectionX * (this.dbPosX_c.dValue + this.dbLength_c.dValue) / 100.0;
                        p2 = p1 + this.mDirectionZ * this.mdValue / 100.0;
                        break;
                }
                this.ShowArrow(p1, p2, false, true, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the camber length as a double arrow from PosX, with red uprights for Depth1 at the
        /// start and Depth2 at the end. ShowArrow is told not to refresh, so the refresh waits
        /// until both lines are added.
        /// </summary>
        private void doubleBoxLength_Camber_Enter(object sender, EventArgs e)
        {
            try
            {
                DoubleBox doubleBox = (DoubleBox)sender;
                this.mdValue = doubleBox.dValue;
                VecXYZ p1 = this.mPlacePoint1 + this.mDirectionX * this.dbPosX_c.dValue / 100.0;
                VecXYZ p2 = p1 + this.mDirectionX * this.mdValue / 100.0;
                this.ShowArrow(p1, p2, true, false, false);
                Line3DObj line3Dobj1 = new Line3DObj(p1, p1 + this.mDirectionZ * this.dbDepth1.dValue / 100.0, Color.Red);
                this.beaverView3DControl1.D3DModelCache.runningCollection.Add((MBaseObj)line3Dobj1);
                Line3DObj line3Dobj2 = new Line3DObj(p2, p2 + this.mDirectionZ * this.dbDepth2.dValue / 100.0, Color.Red);
                this.beaverView3DControl1.D3DModelCache.runningCollection.Add((MBaseObj)line3Dobj2);
                this.beaverView3DControl1.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the camber start position as an arrow from the place point along X, with a
        /// reference point at its origin.
        /// </summary>
        private void doubleBoxPosX_Camber_Enter(object sender, EventArgs e)
        {
            try
            {
                DoubleBox doubleBox = (DoubleBox)sender;
                this.mdValue = doubleBox.dValue;
                this.ShowArrow(this.mPlacePoint1, this.mPlacePoint1 + this.mDirectionX * this.mdValue / 100.0, false, true, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the round-arch depth as an arrow along Z. For a negative depth the arrow starts
        /// |depth| away and ends on the base point; depth -10 starts 0.1 preview units along Z and
        /// ends at PosX on the axis.
        /// </summary>
        private void doubleBoxDepth_RoundArch_Enter(object sender, EventArgs e)
        {
            try
            {
                DoubleBox doubleBox = (DoubleBox)sender;
                this.mdValue = doubleBox.dValue;
                VecXYZ p1;
                if (this.dbDepth.dValue > 0.0)
                    p1 = this.mPlacePoint1 + this.mDirectionX * this.dbPosX_r.dValue / 100.0;
                else
                    p1 = this.mPlacePoint1 + this.mDirectionX * this.dbPosX_r.dValue / 100.0 - this.mDirectionZ * this.mdValue / 100.0;
                this.ShowArrow(p1, p1 + this.mDirectionZ * this.mdValue / 100.0, false, true, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the arch length centred on PosX. For example, PosX 50 and length 40 draw a double
        /// arrow from 30 to 70, which is 0.3 to 0.7 preview units.
        /// </summary>
        private void doubleBoxLength_RoundArch_Enter(object sender, EventArgs e)
        {
            try
            {
                DoubleBox doubleBox = (DoubleBox)sender;
                this.mdValue = doubleBox.dValue;
                VecXYZ p1 = this.mPlacePoint1 + this.mDirectionX * this.dbPosX_r.dValue / 100.0 - this.mDirectionX * this.mdValue / 200.0;
                VecXYZ p2 = p1 + this.mDirectionX * this.mdValue / 100.0;
                this.ShowArrow(p1, p2, true, false, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the arch position as an arrow from the place point, with a reference point at its
        /// origin.
        /// </summary>
        private void doubleBoxPosX_RoundArch_Enter(object sender, EventArgs e)
        {
            try
            {
                DoubleBox doubleBox = (DoubleBox)sender;
                this.mdValue = doubleBox.dValue;
                this.ShowArrow(this.mPlacePoint1, this.mPlacePoint1 + this.mDirectionX * this.mdValue / 100.0, false, true, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Replaces all running objects with one arrow, an optional reverse arrow for double-headed
        /// dimensions and an optional blue point at P1. It refreshes only when asked, so callers
        /// can add more objects first.
        /// </summary>
        private void ShowArrow(VecXYZ P1, VecXYZ P2, bool bDoubleArrow, bool bShowRefPoint, bool bRefresh)
        {
            try
            {
                this.beaverView3DControl1.ClearRunningObjs();
                ArrowObj arrowObj1 = new ArrowObj(P1, P2);
                arrowObj1.arrowLengthInPixel = 6;
                arrowObj1.arrowWidthInPixel = 4;
                this.beaverView3DControl1.D3DModelCache.runningCollection.Add((MBaseObj)arrowObj1);
                if (bDoubleArrow)
                {
                    ArrowObj arrowObj2 = new ArrowObj(P2, P1);
                    arrowObj2.arrowLengthInPixel = 6;
                    arrowObj2.arrowWidthInPixel = 4;
                    this.beaverView3DControl1.D3DModelCache.runningCollection.Add((MBaseObj)arrowObj2);
                }
                if (bShowRefPoint)
                {
                    PointObj pointObj = new PointObj(P1);
                    pointObj.color = Color.Blue;
                    pointObj.sizeInPixel = 3;
                    this.beaverView3DControl1.D3DModelCache.runningCollection.Add((MBaseObj)pointObj);
                }
                if (!bRefresh)
                    return;
                this.beaverView3DControl1.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Places cambered or round-arch CNC units. The first component fixes mPlacePoint1 at its
        /// axis end and the axes on its reference page. The parameters are computed once, and then
        /// every component gets the unit at its own end, positioned pos1 along the axis from that
        /// end.
        /// </summary>
        private void TrimComponents_Curve()
        {
            try
            {
                this.TBuffer().NODE_SetAsCurrent(this.mCompoIDs[0]);
                VecXYZ vecXyz = this.mCompoDirs[0].P * 100.0;
                // A zero-direction ray from the picked point decides between start (iRL 1) and end
                // (iRL 0).
                int iRL = 1 - this.TBuffer().NODE_ComponentIsPointOnBegin(this.mCompoIDs[0], new EqRayW(vecXyz.X, vecXyz.Y, vecXyz.Z, 0.0, 0.0, 0.0));
                int refPage = MCppLink.NcCollisionCollectionW.GetTopPage(this.TBuffer(), this.mCompoIDs[0]) + miPegRefSide;
                if (refPage > 4)
                    refPage -= 4;
                FormularCut formularCut = new FormularCut(this.TBuffer(), this.mCompoIDs[0], (ePageTypes)refPage);
                // The axis point is taken at the start or the end depending on iRL and then scaled
                // into preview units.
                this.mPlacePoint1 = formularCut.matrix.MultPoint(new VecXYZ(this.TBuffer().NODE_GetAxisPoint(-1, iRL == 0, true, true).GetX(), 0.0, 0.0)) * 0.01;
                if (iRL != 0)
                    this.mDirectionX = formularCut.matrix.MultNormal(new VecXYZ(1f, 0.0f, 0.0f));
                else
                    this.mDirectionX = formularCut.matrix.MultNormal(new VecXYZ(-1f, 0.0f, 0.0f));
                this.mDirectionY = formularCut.matrix.MultNormal(new VecXYZ(0.0f, 1f, 0.0f));
                this.mDirectionZ = formularCut.matrix.MultNormal(new VecXYZ(0.0f, 0.0f, 1f));
                double[] camberParams = null;
                double pos1;
                int count = -1;
                if (mTyp == eHeadProfileTyp.cambered)
                {
                    camberParams = this.ComputeParams_Camber();
                    // An invalid camber input places nothing on any component.
                    if (camberParams == null)
                        return;
                    pos1 = this.dbPosX_c.dValue;
                }
                else
                {
                    // A round arch needs a depth of at least 0.1 in size and a length of at least
                    // 0.1; smaller inputs place nothing.
                    if (Math.Abs(this.dbDepth.dValue) < 0.1 || this.dbLength_r.dValue < 0.1)
                        return;
                    // Chord-and-rise relation r = (L² + 4h²)/(8|h|). For example, length 100 and
                    // depth 10 give (10000 + 400)/80 = 130.
                    int radius = (int)((Math.Pow(this.dbLength_r.dValue, 2.0) + 4.0 * Math.Pow(this.dbDepth.dValue, 2.0)) / (8.0 * Math.Abs(this.dbDepth.dValue)));
                    pos1 = this.dbPosX_r.dValue;
                }
                // count walks mCompoDirs in step with mCompoIDs, so the two must stay
                // index-aligned.
                foreach (int mCompoID in this.mCompoIDs)
                {
                    if (this.TBuffer().NODE_SetAsCurrent(mCompoID))
                    {
                        double pos2;
                        refPage = MCppLink.NcCollisionCollectionW.GetTopPage(this.TBuffer(), mCompoID) + miPegRefSide;
                        if (refPage > 4)
                            refPage -= 4;
                        int index = ++count;
                        vecXyz = this.mCompoDirs[index].P * 100.0;
                        iRL = 1 - this.TBuffer().NODE_ComponentIsPointOnBegin(mCompoID, new EqRayW(vecXyz.X, vecXyz.Y, vecXyz.Z, 0.0, 0.0, 0.0));
                        switch (iRL)
                        {
                            case 1:
                                // At the start end the position is measured forward from the axis
                                // point, at the far end backward. With pos1 50, axis X 0 gives 50,
                                // and axis X 600 gives 550.
                                pos2 = this.TBuffer().NODE_GetAxisPoint(-1, iRL == 0, true, true).GetX() + pos1;
                                break;
                            default:
                                pos2 = this.TBuffer().NODE_GetAxisPoint(-1, iRL == 0, true, true).GetX() - pos1;
                                break;
                        }
                        // Existing profiles on this end are removed first unless the new unit is
                        // added to them; cutting units are kept.
                        if (!this.chbAddCnc.Checked)
                            this.DeleteCncProfile(mCompoID, iRL, false);
                        if (mTyp == eHeadProfileTyp.cambered)
                        {
                            // Mirroring moves the placement to the other end of the camber and
                            // flips RL. For example, start end, pos2 50 and length 80 give 130
                            // with RL 0.
                            if (chbMirror.Checked)
                            {
                                if (iRL != 0)
                                    pos2 += dbLength_c.dValue;
                                else
                                    pos2 -= dbLength_c.dValue;
                                if (iRL == 1)
                                    iRL = 0;
                                else
                                    iRL = 1;
                            }
                            // camberParams slots 0 to 7 map to R1, X1, Y1, R2, X2, Y2, Xi and Yi;
                            // slot 8 is sent as Wi only with the angular option.
                            if (this.TBuffer().CNC_SelectMachineUnit("CNC_Profil_Geschweift"))
                            {
                                this.TBuffer().CNC_UnitSetParameter("L", this.dbLength_c.dValue);
                                this.TBuffer().CNC_UnitSetParameter("T1", this.dbDepth1.dValue);
                                this.TBuffer().CNC_UnitSetParameter("Tmax", this.dbDepthMax.dValue);
                                this.TBuffer().CNC_UnitSetParameter("Tmin", this.dbDepthMin.dValue);
                                this.TBuffer().CNC_UnitSetParameter("T2", this.dbDepth2.dValue);
                                this.TBuffer().CNC_UnitSetParameter("RL", (double)iRL);
                                this.TBuffer().CNC_UnitSetParameter("R1", camberParams[0]);
                                this.TBuffer().CNC_UnitSetParameter("X1", camberParams[1]);
                                this.TBuffer().CNC_UnitSetParameter("Y1", camberParams[2]);
                                this.TBuffer().CNC_UnitSetParameter("R2", camberParams[3]);
                                this.TBuffer().CNC_UnitSetParameter("X2", camberParams[4]);
                                this.TBuffer().CNC_UnitSetParameter("Y2", camberParams[5]);
                                this.TBuffer().CNC_UnitSetParameter("Xi", camberParams[6]);
                                this.TBuffer().CNC_UnitSetParameter("Yi", camberParams[7]);
                                if (this.chbAngular.Checked)
                                    this.TBuffer().CNC_UnitSetParameter("Wi", camberParams[8]);
                            }
                        }
                        else
                        {
                            // The sign of the depth picks the arch unit: positive depth uses the
                            // konkav unit, otherwise the konvex unit.
                            if (this.dbDepth.dValue > 0.0)
                                this.TBuffer().CNC_SelectMachineUnit("CNC_Rundbogen_Konkav");
                            else
                                this.TBuffer().CNC_SelectMachineUnit("CNC_Rundbogen_Konvex");
                            this.TBuffer().CNC_UnitSetParameter("L", this.dbLength_r.dValue);
                            this.TBuffer().CNC_UnitSetParameter("T", this.dbDepth.dValue);
                        }
                        // The component is made current again because DeleteCncProfile moves the
                        // current node to its children.
                        this.TBuffer().NODE_SetAsCurrent(mCompoID);
                        this.TBuffer().CNC_SetReferencePage(refPage);
                        this.TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(pos2, 0.0, 0.0));
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dbCutAddition_Leave(object sender, EventArgs e) => this.InvalidateBuffer();

        /// <summary>
        /// Fits a cubic depth curve d(x) = coefX3·x³ + coefX2·x² + coefX1·x + dDepth1 through (0,
        /// Depth1), (x1, DepthMax), (x2, DepthMin) and (Length, Depth2), then re-places x1 and x2
        /// at the curve's turning points and repeats until both move less than 0.1. Returns nine
        /// parameters for the CNC unit (R1, X1, Y1, R2, X2, Y2, Xi, Yi, Wi), or null when the
        /// depths are out of order, the curve has no two turning points, or an exception occurs.
        /// </summary>
        private double[] ComputeParams_Camber()
        {
            try
            {
                // Depths must rise from Depth1 to the maximum, fall below it to the minimum and
                // rise again to Depth2. For example, 10, 30, 5, 20 passes, while 10, 30, 35, 20 is
                // rejected because the minimum is not below the maximum.
                if (this.dbDepth1.dValue > this.dbDepthMax.dValue || this.dbDepthMax.dValue <= this.dbDepthMin.dValue || this.dbDepthMin.dValue > this.dbDepth2.dValue)
                    return null;
                double dDepth1 = this.dbDepth1.dValue;
                // The starting guesses are the quarter points; length 400 gives 100 and 300.
                double x1 = this.dbLength_c.dValue / 4.0;
                double x2 = x1 * 3.0;
                double dLength = this.dbLength_c.dValue;
                double dDepthMax = this.dbDepthMax.dValue;
                double dDepthMin = this.dbDepthMin.dValue;
                double dDepth2 = this.dbDepth2.dValue;
                // Nine slots, all 0 until filled; slots the code skips are sent as 0.
                double[] OutRadiusPosParam = new double[9];
                double slope1;
                double diff2;
                double coefX3;
                double coefX2;
                double coefX1;
                double halfSpread;
                do
                {
                    // The previous positions are kept for the convergence test, and they remain in
                    // mdMaxX and mdMinX for the preview.
                    this.mdMaxX = x1;
                    this.mdMinX = x2;
                    // These three lines are Newton divided differences: slope1 is the slope to the
                    // maximum, diff2 the second and coefX3 the third difference. Together they give
                    // the cubic through all four fixed points.
                    slope1 = (dDepthMax - dDepth1) / x1;
                    diff2 = (dDepthMin - dDepth1 - slope1 * x2) / (x2 * (x2 - x1));
                    coefX3 = (dDepth2 - dDepth1 - slope1 * dLength - diff2 * dLength * (dLength - x1)) / (dLength * (dLength - x1) * (dLength - x2));
                    // Convert the Newton form to power-form coefficients. coefX2 is the x²
                    // coefficient and coefX1 the x coefficient.
                    coefX2 = diff2 - coefX3 * (x1 + x2);
                    coefX1 = slope1 - diff2 * x1 + coefX3 * x1 * x2;
                    // Discriminant of the derivative 3·coefX3·x² + 2·coefX2·x + coefX1. Below 1e-6 the
                    // curve has no separate maximum and minimum, so no profile exists.
                    double discriminant = coefX2 * coefX2 - 3.0 * coefX3 * coefX1;
                    if (discriminant < 1E-06)
                        return null;
                    // Half the distance between the two stationary points. The new x1/x2 are the
                    // vertex -coefX2/(3·coefX3) minus and plus this value. The same value is later
                    // used as the start radius.
                    halfSpread = Math.Sqrt(discriminant / (9.0 * coefX3 * coefX3));
                    x1 = -coefX2 / (3.0 * coefX3) - halfSpread;
                    x2 = -coefX2 / (3.0 * coefX3) + halfSpread;
                }
                while (Math.Abs(x1 - this.mdMaxX) > 0.1 || Math.Abs(x2 - this.mdMinX) > 0.1);
                // These are the final positions after convergence; the circle fits below may
                // replace them with arc centres.
                this.mdMaxX = x1;
                this.mdMinX = x2;
                // -2·coefX2/(6·coefX3) is where the second derivative vanishes, the inflection
                // point between the two arcs; inflectionDepth is the cubic's depth there.
                double X2 = -2.0 * coefX2 / (6.0 * coefX3);
                double inflectionDepth = coefX3 * X2 * X2 * X2 + coefX2 * X2 * X2 + coefX1 * X2 + dDepth1;
                // The half spread seeds the radius passed by reference to ComputeCircleCenter, and
                // the value it holds afterwards is the one stored.
                double Radius = halfSpread;
                // When the radius is 1e-5 or smaller, slots 0 to 5 stay 0 and the preview depths
                // keep their earlier values.
                if (Math.Abs(Radius) > 1E-05)
                {
                    // The first arc runs through the start, the maximum and the inflection point.
                    // Its centre X replaces mdMaxX, and centre Y plus radius becomes mdMaxDepth.
                    VecXY vecXy = VecXY.ComputeCircleCenter(new VecXY(0.0, dDepth1), new VecXY(this.mdMaxX, this.dbDepthMax.dValue), new VecXY(X2, inflectionDepth), ref Radius);
                    OutRadiusPosParam[0] = Radius;
                    OutRadiusPosParam[1] = this.mdMaxX = vecXy.X;
                    OutRadiusPosParam[2] = vecXy.Y;
                    this.mdMaxDepth = Radius + vecXy.Y;
                }
                if (Math.Abs(Radius) > 1E-05)
                {
                    // The second arc runs through the inflection point, the minimum and the end,
                    // starting from the radius left by the first. Centre Y minus radius becomes
                    // mdMinDepth.
                    VecXY vecXy = VecXY.ComputeCircleCenter(new VecXY(X2, inflectionDepth), new VecXY(this.mdMinX, this.dbDepthMin.dValue), new VecXY(dLength, dDepth2), ref Radius);
                    OutRadiusPosParam[3] = Radius;
                    OutRadiusPosParam[4] = this.mdMinX = vecXy.X;
                    OutRadiusPosParam[5] = vecXy.Y;
                    this.mdMinDepth = vecXy.Y - Radius;
                }
                OutRadiusPosParam[6] = X2;
                OutRadiusPosParam[7] = inflectionDepth;
                // Wi is the slope of the cubic at Length, in degrees; a derivative of 1 gives
                // atan(1) = 45.
                if (this.chbAngular.Checked)
                    OutRadiusPosParam[8] = Math.Atan(3.0 * coefX3 * dLength * dLength + 2.0 * coefX2 * dLength + coefX1) / Math.PI * 180.0;
                // With mirroring, the preview depths change roles so the arrows of
                // doubleBoxDepth_Camber_Enter match the mirrored placement.
                if (this.chbMirror.Checked)
                {
                    this.mdMinDepth = this.mdMaxDepth;
                    this.mdMaxDepth = dDepthMin - OutRadiusPosParam[3];
                }
                return OutRadiusPosParam;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Removes profile units from one end before a new one is placed, and with bDelCuts first
        /// deletes that end's cutting units. It then walks the part's nodes. Machine 902 with a
        /// matching RL and machine 4040 with a "Frei" value of 2 − iRL are deleted and end the
        /// search. Machine 903 is deleted and the walk continues. Without bDelCuts, the first 900
        /// or 901 found is deleted and ends the search.
        /// </summary>
        private void DeleteCncProfile(int partID, int iRL, bool bDelCuts)
        {
            try
            {
                if (bDelCuts)
                    this.TBuffer().NODE_CNC_DeleteCuttingUnits(iRL == 1);
                // The IDs are collected once up front, and each node is made current before its
                // machine number and parameters are read.
                MCppLink.longArrayW longArrayW = this.TBuffer().BOUGH_GetTreeIDArray(partID, -1, 0);
                for (int index = 0; index != longArrayW.Count; ++index)
                {
                    this.TBuffer().NODE_SetCurrent(longArrayW.ItemVal(index));
                    int numberOfMachine = this.TBuffer().NODE_GetMachineNumber();
                    switch (numberOfMachine)
                    {
                        case 902:
                            if (this.TBuffer().NODE_ParameterGet("RL").dVal == (double)iRL)
                            {
                                this.TBuffer().BOUGH_Delete(longArrayW.ItemVal(index), true, false);
                                return;
                            }
                            break;
                        case 903:
                            this.TBuffer().BOUGH_Delete(longArrayW.ItemVal(index), true, false);
                            break;
                        case 4040:
                            // TrimComponents_FreeContour writes "Frei" as 2 − iRL, so start-end
                            // contours carry 1 and far-end contours 2, and this match finds the
                            // one on the same end.
                            if (this.TBuffer().NODE_ParameterGet("Frei").dVal == (double)(2 - iRL))
                            {
                                this.TBuffer().BOUGH_Delete(longArrayW.ItemVal(index), true, false);
                                return;
                            }
                            break;
                    }
                    // DoInBuffer passes true, while the curve and free paths pass false and so
                    // also remove the 900 and 901 units.
                    if (!bDelCuts)
                    {
                        switch (numberOfMachine)
                        {
                            case 900:
                            case 901:
                                this.TBuffer().BOUGH_Delete(longArrayW.ItemVal(index), true, false);
                                return;
                            default:
                                continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a buffer-unit polygon from macro objects. The first object must be a circle whose
        /// centre marks the start point; the rest are lines (filter number 81030) or arcs, chained
        /// end to end from that point, with arcs sampled into points. The list passed in is
        /// consumed: the marker and every chained segment are removed, and arcs are scaled in
        /// place.
        /// </summary>
        public static PolygonW CreateContourPolygon(Obj2DList objs)
        {
            VecXY p1 = ((Circle2D)objs[0]).mCenter * 100.0;
            objs.RemoveAt(0);
            // vecXyList holds each segment's two ends in the same order as objs, so an index into
            // one is valid in the other until both are removed together.
            List<VecXY[]> vecXyList = new List<VecXY[]>(objs.Count);
            foreach (Obj2D obj in (List<Obj2D>)objs)
            {
                // Objects with filter number 81030 are read as lines; every other object is cast
                // to Arc2D.
                int filterNumber = obj.mFilterNumber;
                switch (filterNumber != 81030)
                {
                    case false:
                        vecXyList.Add(new VecXY[2]
                        {
                            ((Line2D) obj).mP1*100.0,
                            ((Line2D) obj).mP2*100.0
                        });
                        continue;
                    default:
                        Arc2D arc2D = (Arc2D)obj;
                        // Arc radius and centre are scaled by 100 on the object itself, so the
                        // sampling below already works in buffer units.
                        arc2D.mRadius *= 100.0;
                        arc2D.mCenter *= 100.0;
                        vecXyList.Add(new VecXY[2]
                        {
                            arc2D.mCenter+new VecXY(Math.Cos(arc2D.mStartAngle),Math.Sin(arc2D.mStartAngle))* arc2D.mRadius,
                            arc2D.mCenter+new VecXY(Math.Cos(arc2D.mStartAngle+arc2D.mSweepAngle),Math.Sin(arc2D.mStartAngle+arc2D.mSweepAngle))* arc2D.mRadius
                        });
                        continue;
                }
            }
            // The polygon starts at the marker point.
            PolygonW polygonW = new PolygonW();
            polygonW.Add(new PolyPointW(p1.X, p1.Y, 0.0, 2147483647.0));
            VecXY vecXy;
            bool found;
            // Walk the chain. Each pass finds one segment touching the current point, steps to its
            // other end, and removes it. If no segment touches the point, the walk stops and the
            // polygon holds only the part connected from the marker.
            do
            {
                found = false;
                foreach (VecXY[] vecXyArray in vecXyList)
                {
                    // Whichever end matches the current point, the other end becomes the new
                    // current point.
                    if (p1.CompareLocation(vecXyArray[0]))
                        p1 = vecXyArray[1];
                    else if (p1.CompareLocation(vecXyArray[1]))
                        p1 = vecXyArray[0];
                    else
                        continue;
                    // The segment's index finds its source object, which decides whether a single
                    // point or a sampled arc is added.
                    int index = vecXyList.IndexOf(vecXyArray);
                    switch (objs[index].mFilterNumber != 81030)
                    {
                        case false:
                            polygonW.Add(new PolyPointW(p1.X, p1.Y, 0.0, 2147483647.0));
                            break;
                        default:
                            Arc2D arc2D = (Arc2D)objs[index];
                            // The sample count grows with √(2r) and the sweep and is rounded up to
                            // an even number. For example, r 100 and a quarter turn give
                            // √200·0.5·4 ≈ 28.3, which becomes 28; r 50 and a half turn give 40.
                            int sampleCount = (int)(Math.Sqrt(2.0 * arc2D.mRadius) * Math.Abs(arc2D.mSweepAngle) / Math.PI * 4.0);
                            if (sampleCount % 2 != 0)
                                ++sampleCount;
                            double angleStep = arc2D.mSweepAngle / (double)sampleCount;
                            double angle = arc2D.mStartAngle;
                            // ReferenceEquals is true when the walk entered at the arc's end, so
                            // sampling runs backwards from start + sweep.
                            if (object.ReferenceEquals(p1, vecXyArray[0]))
                            {
                                angleStep = -angleStep;
                                angle = arc2D.mStartAngle + arc2D.mSweepAngle;
                            }
                            // Only sampleCount-1 interior samples are emitted. The last point is added
                            // below as the arc end, carrying the signed radius.
                            int innerCount = sampleCount - 1;
                            for (int sampleIndex = 0; sampleIndex != innerCount; ++sampleIndex)
                            {
                                angle += angleStep;
                                vecXy = arc2D.mCenter + new VecXY(Math.Cos(angle), Math.Sin(angle)) * arc2D.mRadius;
                                polygonW.Add(new PolyPointW(vecXy.X, vecXy.Y, 0.0, 0.0));
                            }
                            // The arc end carries the radius with the sign of the step, so the
                            // direction of travel around the arc is kept.
                            polygonW.Add(new PolyPointW(p1.X, p1.Y, 0.0, arc2D.mRadius * (double)Math.Sign(angleStep)));
                            break;
                    }
                    // The segment and its object are removed together to keep both lists aligned,
                    // and the scan starts again from the new point.
                    vecXyList.Remove(vecXyArray);
                    objs.RemoveAt(index);
                    found = true;
                    break;
                }
            }
            while (found && vecXyList.Count != 0);
            return polygonW;
        }

        /// <summary>
        /// Places the free contour as a polygonal CNC unit on each component. The contour is
        /// optionally reversed and mirrored, optionally rotated, moved so its minimum corner sits
        /// at the origin, and closed with two outside points. Each component then gets a clone
        /// positioned at its start or end with its own mirroring.
        /// </summary>
        private void TrimComponents_FreeContour()
        {
            if (mContour == null)
                return;
            try
            {
                PolygonW artPolygon;
                // The start/end swap reverses the point order and mirrors the polygon in X.
                if (this.chbStartEnd.Checked)
                {
                    artPolygon = new PolygonW();
                    for (int index = mContour.Count - 1; index != -1; --index)
                        artPolygon.Add(mContour.Item(index).Clone());
                    artPolygon.Mirror(true, false);
                }
                else
                    artPolygon = mContour.Clone();
                // Flag starts at 1 and is negated once for each mirror axis applied later; it is
                // sent as "WK".
                artPolygon.Flag = 1;
                // With chbDirectionY, the contour is transformed by the RotationZ matrix built
                // from (0, 1) before it is moved.
                if (this.chbDirectionY.Checked)
                    artPolygon.Transform2D(BeaverDll.Common.Matrix43.RotationZ(0.0, 1.0).ConvertW());
                // Moves the contour so its smallest X and Y become 0.
                artPolygon.Translate(-artPolygon.Get_Xmin(), -artPolygon.Get_Ymin());
                if (this.chbDirectionY.Checked)
                {
                    // Two closing points lie 10 units outside the contour. Along Y they sit at X
                    // -10 beyond both ends; otherwise they sit at Y -10 beyond both ends, so a
                    // last point at X 120 gives (130, -10).
                    artPolygon.Add(new PolyPointW(-10.0, artPolygon.Item(artPolygon.Count - 1).Y - 10.0, 0.0));
                    artPolygon.Add(new PolyPointW(-10.0, artPolygon.Item(0).Y + 10.0, 0.0));
                }
                else
                {
                    artPolygon.Add(new PolyPointW(artPolygon.Item(artPolygon.Count - 1).X + 10.0, -10.0, 0.0));
                    artPolygon.Add(new PolyPointW(artPolygon.Item(0).X - 10.0, -10.0, 0.0));
                }
                this.TBuffer().CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                this.TBuffer().CNC_SetReferencePage(4040);
                this.TBuffer().CNC_SetReferencePage(miPegRefSide);
                int dirIndex = 0;
                bool contourAtStart = false;
                bool contourAtEnd = false;
                // mCompoIDs and mCompoDirs must be index-aligned. dirIndex walks the directions
                // alongside the IDs.
                foreach (int mCompoID in this.mCompoIDs)
                {
                    PolygonW polygonW = artPolygon.Clone();
                    this.TBuffer().NODE_SetAsCurrent(mCompoID);
                    BeaverDll.Common.VecXYZ vecXyz = this.mCompoDirs[dirIndex++].P * 100.0;
                    // Parameter 0 of the current node is used as the component length for the
                    // start/end decision and the far-end position.
                    double length = this.TBuffer().NODE_ParameterGet(-1, (short)0);
                    int iRL;
                    double posX;
                    bool mirrorX;
                    // The picked point lies in the first half of the beam length, so the contour
                    // belongs at the start end (iRL = 1). Otherwise it belongs at the end,
                    // measured back from the length.
                    if (this.TBuffer().NODE_GetCurrentMatrixInv().MultPointXY(vecXyz.X, vecXyz.Y, vecXyz.Z).X < 0.5 * length)
                    {
                        iRL = 1;
                        contourAtStart = true;
                        posX = this.dbPosX.dValue;
                        mirrorX = this.chbMirrorX.Checked;
                        polygonW.Mirror(mirrorX, this.chbMirrorY.Checked);
                    }
                    else
                    {
                        iRL = 0;
                        contourAtEnd = true;
                        // The position is measured back from the far end; length 600 and PosX 30
                        // give 570.
                        posX = length - this.dbPosX.dValue;
                        // At the far end, X is mirrored unless the user has toggled mirror X;
                        // after that, the checkbox decides.
                        mirrorX = !this.mMirrorXChanged || this.chbMirrorX.Checked;
                        polygonW.Mirror(mirrorX, this.chbMirrorY.Checked);
                    }
                    // Without chbAddCnc, the earlier profile on this end is removed first.
                    if (!this.chbAddCnc.Checked)
                    {
                        this.DeleteCncProfile(mCompoID, iRL, false);
                        // DeleteCncProfile moved the current node, so the component is made
                        // current again before the unit is placed.
                        this.TBuffer().NODE_SetCurrent(mCompoID);
                    }
                    // Mirroring in both axes gives 1·(−1)·(−1) = 1, and a single mirror gives −1.
                    if (mirrorX)
                        polygonW.Flag *= -1;
                    double offsetY = 0.0;
                    if (this.chbMirrorY.Checked)
                    {
                        polygonW.Flag *= -1;
                        // Mirroring in Y shifts the contour by a component parameter: index 2 for
                        // sides 1 and 3, index 1 for sides 2 and 4.
                        if (miPegRefSide == 1 || miPegRefSide == 3)
                            offsetY = this.TBuffer().NODE_ParameterGet(-1, (short)2);
                        else
                            offsetY = this.TBuffer().NODE_ParameterGet(-1, (short)1);
                    }
                    this.TBuffer().CNC_UnitSetParameter("WK", (double)polygonW.Flag);
                    // "Frei" ties the unit to its end so DeleteCncProfile can find it later; with
                    // free position it is not written.
                    if (!this.chbFreePosition.Checked)
                        this.TBuffer().CNC_UnitSetParameter("Frei", (double)(2 - iRL));
                    // The direction is normalised after all mirroring, and the Flag sent above
                    // keeps the mirror state.
                    polygonW.SetDirection(false, false);
                    
                    this.TBuffer().CNC_PlaceMachineUnit(new XYZW(posX, this.dbPosY.dValue + offsetY, 0.0), polygonW);
                }
                // Right after the contour is chosen, mirror X is checked unless a contour went to
                // a start end. mbFirstCall still blocks the rebuild this would cause.
                if (mbFirstCall)
                    this.chbMirrorX.Checked = !contourAtStart;
                // Mirror X is disabled only when contours went to both start and far ends in this
                // pass.
                this.chbMirrorX.Enabled = !contourAtStart || !contourAtEnd;
                this.mbFirstCall = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Encodes the current type as a code followed by values separated by semicolons, ending
        /// with the cut addition. The codes are 0 for both simple types, 1 konkav, 2 konvex, 3 and
        /// 4 for the combined types with konvex values before konkav, 5 cambered and 6 round arch;
        /// the free and nothing types give "". Values are read from the boxes and formatted with
        /// the current culture, so length 5, angle 45 and addition 0 give "0;5;45;0".
        /// </summary>
        public string GetValueString()
        {
            if (mTyp == eHeadProfileTyp.simple || mTyp == eHeadProfileTyp.simple_morecuts)
                return 0.ToString() + ";" + this.doubleBoxLengthCut.dValue + ";" +
                       this.doubleBoxAngleCut.dValue + ";" + this.dbCutAddition.dValue;
            if (mTyp == eHeadProfileTyp.konkav)
                return 1.ToString() + ";" + this.doubleBoxLengthKonkav.dValue + ";" +
                       this.doubleBoxRadiusKonkav.dValue + ";" +
                       this.doubleBoxHeadstartKonkav.dValue + ";" + this.doubleBoxDepthKonkav.dValue + ";" +
                       this.dbCutAddition.dValue;
            if (mTyp == eHeadProfileTyp.konvex)
                return 2.ToString() + ";" + this.doubleBoxLengthKonvex.dValue + ";" +
                       this.doubleBoxRadiusKonvex.dValue + ";" + this.doubleBoxHeadstartKonvex.dValue +
                       ";" + this.doubleBoxDepthKonvex.dValue + ";" + this.dbCutAddition.dValue;
            if (mTyp == eHeadProfileTyp.konvex_konkav)
                return 3.ToString() + ";" + this.doubleBoxLengthKonvex.dValue + ";" +
                       this.doubleBoxRadiusKonvex.dValue + ";" +
                       this.doubleBoxHeadstartKonvex.dValue + ";" + this.doubleBoxDepthKonvex.dValue + ";" +
                       this.doubleBoxLengthKonkav.dValue + ";" + this.doubleBoxRadiusKonkav.dValue +
                       ";" + this.doubleBoxHeadstartKonkav.dValue + ";" + this.doubleBoxDepthKonkav.dValue + ";" +
                       this.dbCutAddition.dValue;
            if (mTyp == eHeadProfileTyp.konkav_konvex)
                return 4.ToString() + ";" + this.doubleBoxLengthKonvex.dValue + ";" +
                       this.doubleBoxRadiusKonvex.dValue + ";" +
                       this.doubleBoxHeadstartKonvex.dValue + ";" + this.doubleBoxDepthKonvex.dValue + ";" +
                       this.doubleBoxLengthKonkav.dValue + ";" + this.doubleBoxRadiusKonkav.dValue +
                       ";" + this.doubleBoxHeadstartKonkav.dValue + ";" + this.doubleBoxDepthKonkav.dValue + ";" +
                       this.dbCutAddition.dValue;
            // Booleans are written as True or False, which bool.Parse in SetValuesOfString reads
            // back.
            if (mTyp == eHeadProfileTyp.cambered)
                return 5.ToString() + ";" + this.dbPosX_c.dValue + ";" + this.dbLength_c.dValue + ";" +
                       this.dbDepth1.dValue + ";" + this.dbDepthMax.dValue + ";" + this.dbDepthMin.dValue +
                       ";" + this.dbDepth2.dValue + ";" + this.chbAngular.Checked + ";" +
                       this.chbMirror.Checked + ";" + this.dbCutAddition.dValue;
            return mTyp == eHeadProfileTyp.roundArch ? 
                "6;" + this.dbPosX_r.dValue + ";" + this.dbLength_r.dValue + ";" + this.dbDepth.dValue +
                       ";" + this.dbCutAddition.dValue : "";
        }

        /// <summary>
        /// Decodes a string from GetValueString into the statics, the boxes and mTyp, then checks
        /// the matching radio. Numbers are parsed with the current culture, matching how they were
        /// written.
        /// </summary>
        public void SetValuesOfString(string valueString)
        {
            try
            {
                // Strings shorter than 5 characters are ignored; "0;5;45" has 6 and is read.
                if (valueString == null || valueString.Length < 5)
                    return;
                string[] strArray = valueString.Split(';');
                // An unknown code changes no fields, yet SetRadioTyp still runs. A parse error is
                // logged after any earlier fields were already set.
                switch (int.Parse(strArray[0]))
                {
                    case 0:
                        // The trailing cut addition is optional in every case, so strings without
                        // it still load and leave the box unchanged.
                        this.doubleBoxLengthCut.dValue = (double)(PurlinHeadProfileDlg.mdLengthCut = double.Parse(strArray[1]));
                        this.doubleBoxAngleCut.dValue = (double)(PurlinHeadProfileDlg.mdAngleCut = double.Parse(strArray[2]));
                        PurlinHeadProfileDlg.mTyp = eHeadProfileTyp.simple;
                        if (strArray.Length > 3)
                            this.dbCutAddition.dValue = double.Parse(strArray[3]);
                        break;
                    case 1:
                        this.doubleBoxLengthKonkav.dValue = (double)(PurlinHeadProfileDlg.mdLengthKonkav = double.Parse(strArray[1]));
                        this.doubleBoxRadiusKonkav.dValue = (double)(PurlinHeadProfileDlg.mdRadiusKonkav = double.Parse(strArray[2]));
                        this.doubleBoxHeadstartKonkav.dValue = (double)(PurlinHeadProfileDlg.mdHeadstartKonkav = double.Parse(strArray[3]));
                        this.doubleBoxDepthKonkav.dValue = (double)(PurlinHeadProfileDlg.mdDepthKonkav = double.Parse(strArray[4]));
                        PurlinHeadProfileDlg.mTyp = eHeadProfileTyp.konkav;
                        if (strArray.Length > 5)
                            this.dbCutAddition.dValue = double.Parse(strArray[5]);
                        break;
                    case 2:
                        this.doubleBoxLengthKonvex.dValue = (double)(PurlinHeadProfileDlg.mdLengthKonvex = double.Parse(strArray[1]));
                        this.doubleBoxRadiusKonvex.dValue = (double)(PurlinHeadProfileDlg.mdRadiusKonvex = double.Parse(strArray[2]));
                        this.doubleBoxHeadstartKonvex.dValue = (double)(PurlinHeadProfileDlg.mdHeadstartKonvex = double.Parse(strArray[3]));
                        this.doubleBoxDepthKonvex.dValue = (double)(PurlinHeadProfileDlg.mdDepthKonvex = double.Parse(strArray[4]));
                        PurlinHeadProfileDlg.mTyp = eHeadProfileTyp.konvex;
                        if (strArray.Length > 5)
                            this.dbCutAddition.dValue = double.Parse(strArray[5]);
                        break;
                    case 3:
                        this.doubleBoxLengthKonvex.dValue = (double)(PurlinHeadProfileDlg.mdLengthKonvex = double.Parse(strArray[1]));
                        this.doubleBoxRadiusKonvex.dValue = (double)(PurlinHeadProfileDlg.mdRadiusKonvex = double.Parse(strArray[2]));
                        this.doubleBoxHeadstartKonvex.dValue = (double)(PurlinHeadProfileDlg.mdHeadstartKonvex = double.Parse(strArray[3]));
                        this.doubleBoxDepthKonvex.dValue = (double)(PurlinHeadProfileDlg.mdDepthKonvex = double.Parse(strArray[4]));
                        this.doubleBoxLengthKonkav.dValue = (double)(PurlinHeadProfileDlg.mdLengthKonkav = double.Parse(strArray[5]));
                        this.doubleBoxRadiusKonkav.dValue = (double)(PurlinHeadProfileDlg.mdRadiusKonkav = double.Parse(strArray[6]));
                        this.doubleBoxHeadstartKonkav.dValue = (double)(PurlinHeadProfileDlg.mdHeadstartKonkav = double.Parse(strArray[7]));
                        this.doubleBoxDepthKonkav.dValue = (double)(PurlinHeadProfileDlg.mdDepthKonkav = double.Parse(strArray[8]));
                        PurlinHeadProfileDlg.mTyp = eHeadProfileTyp.konvex_konkav;
                        if (strArray.Length > 9)
                            this.dbCutAddition.dValue = double.Parse(strArray[9]);
                        break;
                    case 4:
                        this.doubleBoxLengthKonvex.dValue = (double)(PurlinHeadProfileDlg.mdLengthKonvex = double.Parse(strArray[1]));
                        this.doubleBoxRadiusKonvex.dValue = (double)(PurlinHeadProfileDlg.mdRadiusKonvex = double.Parse(strArray[2]));
                        this.doubleBoxHeadstartKonvex.dValue = (double)(PurlinHeadProfileDlg.mdHeadstartKonvex = double.Parse(strArray[3]));
                        this.doubleBoxDepthKonvex.dValue = (double)(PurlinHeadProfileDlg.mdDepthKonvex = double.Parse(strArray[4]));
                        this.doubleBoxLengthKonkav.dValue = (double)(PurlinHeadProfileDlg.mdLengthKonkav = double.Parse(strArray[5]));
                        this.doubleBoxRadiusKonkav.dValue = (double)(PurlinHeadProfileDlg.mdRadiusKonkav = double.Parse(strArray[6]));
                        this.doubleBoxHeadstartKonkav.dValue = (double)(PurlinHeadProfileDlg.mdHeadstartKonkav = double.Parse(strArray[7]));
                        this.doubleBoxDepthKonkav.dValue = (double)(PurlinHeadProfileDlg.mdDepthKonkav = double.Parse(strArray[8]));
                        PurlinHeadProfileDlg.mTyp = eHeadProfileTyp.konkav_konvex;
                        if (strArray.Length > 9)
                            this.dbCutAddition.dValue = double.Parse(strArray[9]);
                        break;
                    case 5:
                        this.dbPosX_c.dValue = double.Parse(strArray[1]);
                        this.dbLength_c.dValue = double.Parse(strArray[2]);
                        this.dbDepth1.dValue = double.Parse(strArray[3]);
                        // The camber extreme depths also seed the preview depths until
                        // ComputeParams_Camber runs.
                        this.dbDepthMax.dValue = this.mdMaxDepth = double.Parse(strArray[4]);
                        this.dbDepthMin.dValue = this.mdMinDepth = double.Parse(strArray[5]);
                        this.dbDepth2.dValue = double.Parse(strArray[6]);
                        // Angular and mirror flags are read from the True/False texts written by
                        // GetValueString.
                        this.chbAngular.Checked = bool.Parse(strArray[7]);
                        this.chbMirror.Checked = bool.Parse(strArray[8]);
                        PurlinHeadProfileDlg.mTyp = eHeadProfileTyp.cambered;
                        if (strArray.Length > 9)
                            this.dbCutAddition.dValue = double.Parse(strArray[9]);
                        break;
                    case 6:
                        this.dbPosX_r.dValue = double.Parse(strArray[1]);
                        this.dbLength_r.dValue = double.Parse(strArray[2]);
                        this.dbDepth.dValue = double.Parse(strArray[3]);
                        PurlinHeadProfileDlg.mTyp = eHeadProfileTyp.roundArch;
                        if (strArray.Length > 4)
                            this.dbCutAddition.dValue = double.Parse(strArray[4]);
                        break;
                }
                // The radio is set last so it matches the mTyp just decoded.
                this.SetRadioTyp();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
