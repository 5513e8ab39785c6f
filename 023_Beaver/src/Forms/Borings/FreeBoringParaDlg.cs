/*
 * Places a row of CNC borings along the auxiliary line that a command found on a component face.
 * On load, the distance, diameter, depth, overhang and fixed-distance values come from an XML
 * defaults file. On OK, EndOK turns the line into points, finds the nearest reference page of the
 * component for each point, places a boring there and collects the new tree IDs. When at least one
 * boring was placed and an undo snapshot exists, ReplaceComponents later recomputes the
 * component's solid for the 3D model and registers the undo step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Common;
using Beaver.Commands.Auxiliary;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Forms.Borings
{
    /// <summary>
    /// Borings along the line that the command found parallel to an edge: the line runs from the
    /// start to the end point in the picked face, each boring goes into the face ("CNC_Bohrung").
    /// </summary>
    public class FreeBoringParaDlg : ComponentProcessingBaseDlg
    {
        private CmdHowAuxLineBase mCmd;

        /// <summary>
        /// Holds the built-in values until FromStandard replaces them with those read from file;
        /// SaveAsStandard writes the form's values back into this same object.
        /// </summary>
        private Beaver.Forms.Defaults.FreeBoringParaDlgParam mDefaults = new Beaver.Forms.Defaults.FreeBoringParaDlgParam();

        private DoubleEdit.DoubleBox dbDistance;
        private DoubleEdit.DoubleBox dbDiameter;
        private DoubleEdit.DoubleBox dbDepth;
        private DoubleEdit.DoubleBox dbOverhang1;
        private DoubleEdit.DoubleBox dbOverhang2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDistanceFix;

        /// <summary>
        /// True when the borings were placed with OK.
        /// </summary>
        public bool isOK;

        /// <summary>
        /// Tree IDs of the placed borings.
        /// </summary>
        public List<int> mTreeIds = new List<int>();
        /// <summary>
        /// Component and undo step of the last EndOK that placed a boring, kept for
        /// ReplaceComponents.
        /// </summary>
        private int mCompoID = -1;
        private UndoNcTreeObj mUndo;

        public FreeBoringParaDlg(CmdHowAuxLineBase cmd, MDIParent parent) : base(parent, null)
        {
            mCmd = cmd;
            InitializeComponent();
        }

        public FreeBoringParaDlg(CmdHowAuxLineBase cmd, NCTreeStructW tree)
            : base(tree, new BeaverRes.StringManager(), null, true)
        {
            mCmd = cmd;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dbDistance = AddBox("Abstand", 0);
            dbDiameter = AddBox("Durchmesser", 1);
            dbDepth = AddBox("Tiefe (0 = durch)", 2);
            dbOverhang1 = AddBox("Überstand Anfang", 3);
            dbOverhang2 = AddBox("Überstand Ende", 4);
            chbDistanceFix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbDistanceFix.Text = "Abstand fix";
            chbDistanceFix.Location = new Point(12, 12 + 5 * 26);
            chbDistanceFix.Size = new Size(200, 20);
            Controls.Add(chbDistanceFix);
            ClientSize = new Size(260, 12 + 7 * 26 + 40);
            Name = "FreeBoringParaDlg";
            Text = "FreeBoringParaDlg";
            Load += new EventHandler(FreeBoringParaDlg_Load);
        }

        private DoubleEdit.DoubleBox AddBox(string text, int row)
        {
            Label label = new Label();
            label.Text = text;
            // Row n puts the label at y = 14 + 26n and its box two pixels higher, at 12 + 26n; for
            // row 2 they sit at 66 and 64.
            label.Location = new Point(12, 14 + row * 26);
            label.Size = new Size(130, 20);
            DoubleEdit.DoubleBox box = new DoubleEdit.DoubleBox();
            box.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            box.Location = new Point(150, 12 + row * 26);
            box.Size = new Size(90, 20);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        private void FreeBoringParaDlg_Load(object sender, EventArgs e)
        {
            FromStandard();
        }

        protected override void FromStandard()
        {
            try
            {
                // If reading throws, the error is logged and the previous defaults stay; a null
                // result also keeps them, so the boxes are filled either way.
                object o = GetDefaultParams("FreeBoringParaDlg.xml", typeof(Beaver.Forms.Defaults.FreeBoringParaDlgParam));
                if (o != null)
                    mDefaults = (Beaver.Forms.Defaults.FreeBoringParaDlgParam)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            dbDistance.dValue = mDefaults.mdDistance;
            dbDiameter.dValue = mDefaults.mdDiameter;
            dbDepth.dValue = mDefaults.mdDepth;
            dbOverhang1.dValue = mDefaults.mdOverhang1;
            dbOverhang2.dValue = mDefaults.mdOverhang2;
            chbDistanceFix.Checked = mDefaults.mDistanceFix;
        }

        protected override bool SaveAsStandard()
        {
            try
            {
                mDefaults.mdDistance = dbDistance.dValue;
                mDefaults.mdDiameter = dbDiameter.dValue;
                mDefaults.mdDepth = dbDepth.dValue;
                mDefaults.mdOverhang1 = dbOverhang1.dValue;
                mDefaults.mdOverhang2 = dbOverhang2.dValue;
                mDefaults.mDistanceFix = chbDistanceFix.Checked;
                SaveDefaultParams(mDefaults, "FreeBoringParaDlg.xml", typeof(Beaver.Forms.Defaults.FreeBoringParaDlgParam));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // Returns false whether or not the save succeeded.
            return false;
        }

        /// <summary>
        /// The points along the line, in cm: the overhangs shorten the line at both ends. With a
        /// fixed distance the borings keep it from the start, otherwise the line is divided evenly
        /// so that no gap is larger than the distance.
        /// </summary>
        private List<VecXYZ> GetBoringPoints(EqRay line)
        {
            List<VecXYZ> points = new List<VecXYZ>();
            // Scaling by 100 brings the end points into the same unit as the box values that are
            // added and subtracted below.
            VecXYZ start = line.Org * 100.0;
            VecXYZ end = line.NewP2 * 100.0;
            VecXYZ dir = end - start;
            double len = dir.Length();
            // A degenerate line shorter than 0.001 gives one boring at its start, with no overhang
            // applied.
            if (len < 0.001)
            {
                points.Add(start);
                return points;
            }
            dir.Normalize();
            start = start + dir * dbOverhang1.dValue;
            len -= dbOverhang1.dValue + dbOverhang2.dValue;
            // Overhangs longer than the line, or a distance of nearly zero, also give one boring,
            // at the shifted start. A remaining length of exactly 0 passes on and yields cnt = 1
            // in either branch.
            if (len < 0.0 || dbDistance.dValue < 0.001)
            {
                points.Add(start);
                return points;
            }
            int cnt;
            double step;
            // Example with 80 left and a distance of 25: fixed gives floor(3.2001) + 1 = 4 points
            // at 0, 25, 50 and 75, leaving 5 unbored; even gives ceil(3.1999) + 1 = 5 points with
            // step 80 / 4 = 20, at 0, 20, 40, 60 and 80. The 0.0001 terms keep exact multiples
            // stable: with 75 left, both branches give 4 points 25 apart.
            if (chbDistanceFix.Checked)
            {
                step = dbDistance.dValue;
                cnt = (int)Math.Floor(len / step + 0.0001) + 1;
            }
            else
            {
                cnt = (int)Math.Ceiling(len / dbDistance.dValue - 0.0001) + 1;
                step = cnt > 1 ? len / (cnt - 1) : 0.0;
            }
            for (int i = 0; i < cnt; i++)
            {
                points.Add(start + dir * (step * i));
            }
            return points;
        }

        protected override bool EndOK()
        {
            try
            {
                NCTreeStructW tree = ProjectTree();
                // without a pick (in the host) the plane names the component, as SetStepFour tags it
                int compoID = mCmd == null ? -1 : mCmd.currentTreeID >= 0 ? mCmd.currentTreeID : mCmd.refPlaneID;
                // Without a tree, a component ID, or a node that can be made current, nothing is
                // placed and the dialog simply ends through the base.
                if (tree == null || compoID < 0 || !tree.NODE_SetAsCurrent(compoID))
                {
                    return base.EndOK();
                }
                UndoNcTreeObj undo = null;
                // The component's subtree is copied before any boring is placed, so the undo step
                // holds the component as it was; without an MDI parent no undo is recorded.
                if (mMdiParent != null)
                {
                    undo = new UndoNcTreeObj(tree, eUndoTyp.Replace);
                    undo.text = Text;
                    NCTreeStructW tOld = new NCTreeStructW(false);
                    tOld.BOUGH_InsertNode(0, true, tree, compoID);
                    undo.AddPartialTree(tOld, compoID, compoID);
                }
                foreach (VecXYZ p in GetBoringPoints(mCmd.NewEdgeOnPlane))
                {
                    EqPlane face = new EqPlane();
                    // Each point takes the component's reference face nearest to it within 1.0; a
                    // point with no face (page below 1) is skipped instead of ending the loop.
                    int page = TreeCNC.GetNearestRefPage(tree, compoID, p, 1.0, ref face);
                    if (page < 1)
                        continue;
                    FormularCut F = new FormularCut(tree, compoID, FormularCut.Page(page));
                    // The inverse page matrix turns the world point into the page's own
                    // coordinates before the boring is placed; a negative ID means no boring was
                    // placed, and it is not recorded.
                    int id = TreeCNC.PlaceBoring(tree, compoID, F.matrixInvers.MultPoint(p), dbDiameter.dValue, dbDepth.dValue, 0, page);
                    if (id >= 0)
                        mTreeIds.Add(id);
                }
                // Success means at least one boring was placed; only then are the component and
                // undo step kept for ReplaceComponents.
                isOK = mTreeIds.Count != 0;
                if (isOK)
                {
                    mCompoID = compoID;
                    mUndo = undo;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return base.EndOK();
        }

        /// <summary>
        /// The bored component's new solid goes to the replace list of the model, as in
        /// ComponentPreviewBaseDlg.ReplaceComponents, and the boring to the undo list.
        /// </summary>
        protected override void ReplaceComponents()
        {
            try
            {
                NCTreeStructW tree = ProjectTree();
                // mUndo is set only when mMdiParent was non-null in EndOK, so the uses of
                // mMdiParent below depend on that earlier check.
                if (!isOK || mUndo == null || tree == null)
                    return;
                // The replace list is filled only when the solid recomputes; each object of the
                // new collection is wrapped and added.
                if (tree.SOLID_Compute(mCompoID))
                {
                    int cntObj = tree.SOLID_CollectionCreate(mCompoID);
                    for (int i = 0; i != cntObj; i++)
                        mMdiParent.D3DModelCache.replaceObjCollection.Add(MBaseObj.CreateFromSolid(tree, i));
                }
                if (!mUndo.disposed)
                    mMdiParent.AddUndo(mUndo);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
