/*
 * Places one edge groove on each component in the buffer, open to the edge of its reference page,
 * and keeps the values as XML defaults. The constructor loads the defaults and fetches the
 * reference pages. When a range was picked between two points, it puts the picked position and
 * length into the boxes. TrimComponents rebuilds the tree buffer and removes earlier grooves
 * unless "Zusätzlich" is checked. It then places a "CNC_Nuten" unit per component from mPosX,
 * mLength, mWidth and mDepth and refreshes the preview. Leave handlers such as dbWidth_Leave copy
 * a changed value into its field and run TrimComponents again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll.Common;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Edge groove (rabbet) along the components: a "CNC_Nuten" unit lying against the edge of the
    /// reference page, so the groove is open to that edge. Same values as GrooveDlg without the Y
    /// position.
    /// </summary>
    public class EdgeGrooveDlg : TrimCompoAlongBaseDlg
    {
        /// <summary>
        /// Processing kind passed to DeleteTrims to remove the grooves placed before.
        /// </summary>
        private const int MACHINE_GROOVE = 0x5dc;

        private Beaver.Forms.Defaults.EdgeGrooveDlg mDefaults = new Beaver.Forms.Defaults.EdgeGrooveDlg();

        /// <summary>
        /// Groove width, kept in step with dbWidth; unlike mPosX, mLength and mDepth, this field is
        /// declared in this dialog.
        /// </summary>
        private double mWidth;

        private DoubleEdit.DoubleBox dbPosX;
        private DoubleEdit.DoubleBox dbLength;
        private DoubleEdit.DoubleBox dbWidth;
        private DoubleEdit.DoubleBox dbDepth;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbAdditional;

        public EdgeGrooveDlg(MDIParent parent, ChildViewBase ChildView, VecXYZ Point1, VecXYZ Point2) : base(parent, ChildView, Point1, Point2)
        {
            InitializeComponent();
            FromStandard();
            // In free range the boxes then show the position and length taken from the picked
            // points, not the stored defaults.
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
            dbWidth = AddBox("Breite", 2);
            dbDepth = AddBox("Tiefe", 3);
            dbPosX.Leave += new EventHandler(dbPosX_Leave);
            dbLength.Leave += new EventHandler(dbLength_Leave);
            dbDepth.Leave += new EventHandler(dbDepth_Leave);
            dbWidth.Leave += new EventHandler(dbWidth_Leave);
            chbAdditional = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbAdditional.Text = "Zusätzlich";
            chbAdditional.Location = new Point(280, 12 + 4 * 26);
            chbAdditional.Size = new Size(200, 20);
            Controls.Add(chbAdditional);
            ClientSize = new Size(500, 320);
            Name = "EdgeGrooveDlg";
            Load += new EventHandler(EdgeGrooveDlg_Load);
        }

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

        private void EdgeGrooveDlg_Load(object sender, EventArgs e)
        {
            TrimComponents();
            // Hooked after the first TrimComponents, so setting Checked from the defaults in
            // FromStandard starts no rebuild.
            chbAdditional.CheckedChanged += new EventHandler(chbAdditional_CheckedChanged);
        }

        /// <summary>
        /// Builds the buffer again and places one groove per component on its reference page,
        /// measured from the start of the component (or at the picked range).
        /// </summary>
        protected override void TrimComponents()
        {
            try
            {
                CreateNcTreeBuffer();
                // When unchecked, the grooves already present are removed first, so the new one
                // replaces them; when checked, the new groove is added beside them.
                if (!chbAdditional.Checked)
                {
                    DeleteTrims(MACHINE_GROOVE);
                }
                MCppLink.XYZW boxMin = new MCppLink.XYZW();
                MCppLink.XYZW boxMax = new MCppLink.XYZW();
                for (int i = 0; i != mCntCompo; i++)
                {
                    if (!TBuffer().NODE_SetAsCurrent(mBufferIDs[i]))
                        continue;
                    // With variation and a page list, each component uses its own entry of
                    // mRefPages; otherwise all of them share mRefPage.
                    int page = mVariation && mRefPages != null ? mRefPages[i] : mRefPage;
                    double x = mPosX;
                    // Without a picked range, mPosX is measured from the component's start: box
                    // minimum X 120 and position 300 give X 420. In free range, or when the box
                    // cannot be read, mPosX is used as it stands.
                    if (!mFreeRange && TBuffer().NODE_GetBox(true, boxMin, boxMax))
                    {
                        x = boxMin.GetX() + mPosX;
                    }
                    if (TBuffer().CNC_SelectMachineUnit("CNC_Nuten"))
                    {
                        TBuffer().CNC_UnitSetParameter("L", mLength);
                        TBuffer().CNC_UnitSetParameter("B", mWidth);
                        TBuffer().CNC_UnitSetParameter("T", mDepth);
                        TBuffer().CNC_UnitSetParameter("RL", 1.0);
                        TBuffer().CNC_SetReferencePage(page);
                        // The groove is centred on Y, so half its width puts it against the edge.
                        TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(x, 0.5 * mWidth, 0));
                    }
                }
                // Only the first call passes true. Clearing the flag afterwards lets FromStandard
                // rebuild on later calls.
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
                object o = GetDefaultParams("EdgeGrooveDlg.xml", typeof(Beaver.Forms.Defaults.EdgeGrooveDlg));
                if (o != null)
                    mDefaults = (Beaver.Forms.Defaults.EdgeGrooveDlg)o;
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
            mWidth = mDefaults.mWidth;
            mDepth = mDefaults.mDepth;
            dbPosX.dValue = mPosX;
            dbLength.dValue = mLength;
            dbWidth.dValue = mWidth;
            dbDepth.dValue = mDepth;
            chbAdditional.Checked = mDefaults.mAdditional;
            // While mbFirstCall is set, as during the constructor, only the controls are filled;
            // the first placement runs in Load.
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
                mDefaults.mWidth = mWidth;
                mDefaults.mDepth = mDepth;
                mDefaults.mAdditional = chbAdditional.Checked;
                SaveDefaultParams(mDefaults, "EdgeGrooveDlg.xml", typeof(Beaver.Forms.Defaults.EdgeGrooveDlg));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        private void dbWidth_Leave(object sender, EventArgs e)
        {
            // Leaving the box without a change does nothing, so moving the focus alone does not
            // rebuild the buffer.
            if (dbWidth.dValue != mWidth)
            {
                mWidth = dbWidth.dValue;
                TrimComponents();
            }
        }
    }
}
