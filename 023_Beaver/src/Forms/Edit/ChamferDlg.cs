/*
 * Previews chamfers on the components in the dialog's buffer tree. The constructor loads the
 * defaults and, in free range, keeps the position and length taken from the picked points. Load
 * then runs TrimComponents once and wires up the edge list, so later changes to the checked edges
 * rebuild the buffer and the preview. Position, length and depth live in mPosX, mLength and
 * mDepth, while the edges are read straight from the list. FromStandard and SaveAsStandard map
 * these values to ChamferDlg.xml, storing the checked edges as indices 0 to 3.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll.Common;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Chamfer along the edges of the components: the straight chamfer of an edge is the
    /// "CNC_Abgratung" unit (see TreeCNC.CutAlongComponent), one per checked edge at 45 degrees
    /// with the chamfer depth as its height.
    /// </summary>
    public class ChamferDlg : TrimCompoAlongBaseDlg
    {
        /// <summary>
        /// Machine number of the chamfer trims that are deleted before each build unless Zusätzlich
        /// is checked.
        /// </summary>
        private const int MACHINE_ABGRATUNG = 102;

        private Beaver.Forms.Defaults.ChamferDlg mDefaults = new Beaver.Forms.Defaults.ChamferDlg();

        private DoubleEdit.DoubleBox dbPosX;
        private DoubleEdit.DoubleBox dbLength;
        private DoubleEdit.DoubleBox dbDepth;
        private CheckedListBox chlbEdges;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbAdditional;

        public ChamferDlg(MDIParent parent, ChildViewBase ChildView, VecXYZ Point1, VecXYZ Point2) : base(parent, ChildView, Point1, Point2)
        {
            InitializeComponent();
            FromStandard();
            GetRefPages(0);
            if (mFreeRange)
            {
                dbPosX.dValue = mPosX;
                dbLength.dValue = mLength;
            }
        }

        private void InitializeComponent()
        {
            beaverView3DControl1.Location = new Point(8, 8);
            beaverView3DControl1.Size = new Size(260, 260);
            dbPosX = AddBox("Position X", 0);
            dbLength = AddBox("Länge (0 = ganz)", 1);
            dbDepth = AddBox("Tiefe", 2);
            dbPosX.Leave += new EventHandler(dbPosX_Leave);
            dbLength.Leave += new EventHandler(dbLength_Leave);
            dbDepth.Leave += new EventHandler(dbDepth_Leave);
            // The edges between the pages, named as in the machine data: 1-2, 2-3, 3-4, 4-1.
            chlbEdges = new CheckedListBox();
            chlbEdges.CheckOnClick = true;
            chlbEdges.Items.AddRange(new object[] { "Kante 1-2", "Kante 2-3", "Kante 3-4", "Kante 4-1" });
            chlbEdges.Location = new Point(280, 12 + 3 * 26);
            chlbEdges.Size = new Size(205, 70);
            Controls.Add(chlbEdges);
            chbAdditional = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbAdditional.Text = "Zusätzlich";
            chbAdditional.Location = new Point(280, 90 + 3 * 26);
            chbAdditional.Size = new Size(200, 20);
            Controls.Add(chbAdditional);
            ClientSize = new Size(500, 320);
            Name = "ChamferDlg";
            Load += new EventHandler(ChamferDlg_Load);
        }

        /// <summary>
        /// Adds a label and a distance box in a grid of 26-pixel rows starting at y 12; the edge
        /// list follows at row 3 (y 90).
        /// </summary>
        private DoubleEdit.DoubleBox AddBox(string text, int row)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(280, 14 + row * 26);
            label.Size = new Size(110, 20);
            DoubleEdit.DoubleBox box = new DoubleEdit.DoubleBox();
            box.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            box.Location = new Point(395, 12 + row * 26);
            box.Size = new Size(90, 20);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        private void ChamferDlg_Load(object sender, EventArgs e)
        {
            TrimComponents();
            chbAdditional.CheckedChanged += new EventHandler(chbAdditional_CheckedChanged);
            // The handlers are attached here, after the constructor's FromStandard has set the
            // checks, so those settings do not start a rebuild.
            chlbEdges.ItemCheck += new ItemCheckEventHandler(chlbEdges_ItemCheck);
        }

        /// <summary>
        /// Builds the buffer again and places one chamfer per component and checked edge; the
        /// edge n-(n+1) lies on page n. A length of 0 chamfers the whole edge.
        /// </summary>
        protected override void TrimComponents()
        {
            try
            {
                CreateNcTreeBuffer();
                if (!chbAdditional.Checked)
                {
                    // Without Zusätzlich, the existing trims of machine 102 are deleted first;
                    // with it they stay and the new chamfers are added to them.
                    DeleteTrims(MACHINE_ABGRATUNG);
                }
                MCppLink.XYZW boxMin = new MCppLink.XYZW();
                MCppLink.XYZW boxMax = new MCppLink.XYZW();
                for (int i = 0; i != mCntCompo; i++)
                {
                    if (!TBuffer().NODE_SetAsCurrent(mBufferIDs[i]))
                        continue;
                    double x = mPosX;
                    // Outside free range, mPosX counts from the component's box minimum X, so a
                    // box starting at 150 with position 20 gives x = 170. In free range, or if the
                    // box cannot be read, mPosX is used as it is.
                    if (!mFreeRange && TBuffer().NODE_GetBox(true, boxMin, boxMax))
                    {
                        x = boxMin.GetX() + mPosX;
                    }
                    foreach (int edge in chlbEdges.CheckedIndices)
                    {
                        if (!TBuffer().CNC_SelectMachineUnit("CNC_Abgratung"))
                            continue;
                        TBuffer().CNC_UnitSetParameter("Hoe", mDepth);
                        TBuffer().CNC_UnitSetParameter("Wi2", 45.0);
                        // Ber 0 machines the whole length, 1 the length ending at the position.
                        TBuffer().CNC_UnitSetParameter("Ber", mLength == 0 ? 0.0 : 1.0);
                        // Edge index 2 (Kante 3-4) is placed on reference page 3.
                        TBuffer().CNC_SetReferencePage(edge + 1);
                        TBuffer().NODE_SetAsCurrent(mBufferIDs[i]);
                        // The unit is placed at x + mLength, which is the end of the chamfer: x
                        // 170 and length 50 give 220. A length of 0 places it at x.
                        TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(x + mLength, 0, 0));
                    }
                }
                // The first-call flag is passed to GeneratePreview once and then cleared, so
                // FromStandard rebuilds from now on.
                GeneratePreview(mbFirstCall);
                mbFirstCall = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected override void FromStandard()
        {
            try
            {
                object o = GetDefaultParams("ChamferDlg.xml", typeof(Beaver.Forms.Defaults.ChamferDlg));
                if (o != null)
                    mDefaults = (Beaver.Forms.Defaults.ChamferDlg)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // In free range the length and X position come from the picked points.
            if (!mFreeRange)
            {
                mLength = mDefaults.mLength;
                mPosX = mDefaults.mPosX;
            }
            mDepth = mDefaults.mDepth;
            dbPosX.dValue = mPosX;
            dbLength.dValue = mLength;
            dbDepth.dValue = mDepth;
            for (int i = 0; i != chlbEdges.Items.Count; i++)
            {
                // A null edge list leaves every edge unchecked.
                chlbEdges.SetItemChecked(i, mDefaults.mEdges != null && mDefaults.mEdges.Contains(i));
            }
            chbAdditional.Checked = mDefaults.mAdditional;
            // While mbFirstCall is set, as it is during the constructor, nothing is built here;
            // Load does the first build.
            if (!mbFirstCall)
            {
                TrimComponents();
            }
        }

        protected override bool SaveAsStandard()
        {
            try
            {
                mDefaults.mPosX = mPosX;
                mDefaults.mLength = mLength;
                mDefaults.mDepth = mDepth;
                mDefaults.mAdditional = chbAdditional.Checked;
                // A new list is made each time, so edges that are now unchecked do not carry over
                // from the previous save.
                mDefaults.mEdges = new System.Collections.ArrayList();
                foreach (int edge in chlbEdges.CheckedIndices)
                {
                    mDefaults.mEdges.Add(edge);
                }
                SaveDefaultParams(mDefaults, "ChamferDlg.xml", typeof(Beaver.Forms.Defaults.ChamferDlg));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        private void chlbEdges_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck comes before the state changes, so the machining follows once it is set.
            BeginInvoke(new MethodInvoker(TrimComponents));
        }
    }
}
