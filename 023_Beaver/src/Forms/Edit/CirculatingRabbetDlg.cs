/*
 * Places one housing pocket on each picked component at the end that was picked, on a chosen side,
 * and keeps the entered values as XML defaults. The side combo and the four distance boxes feed
 * DoInBuffer. For each component it finds the top page, tests which end was picked, turns the side
 * into a page and places a "CNC_Nuten" unit with the entered length, width and depth. FromStandard
 * fills the controls from CirculatingRabbetDlg.xml and SaveAsStandard writes them back. Change
 * handlers rebuild only after Load has cleared mbFirstCall, so filling the controls on load causes
 * no extra rebuild.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Common;
using BeaverDll.Common;
using MCppLink;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Circulating rabbet (housing) at the picked end of each component. The source names no
    /// unit of its own for it, so the housing is placed as the pocket form of "CNC_Nuten" (a
    /// groove with a length): length, width and depth, set back from the end by the recess, in
    /// the middle of the chosen side (counted from the top page as in EavesNotchDlg).
    /// </summary>
    public class CirculatingRabbetDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Starts with the values of a new defaults object; FromStandard replaces it only when the
        /// XML file yields an object.
        /// </summary>
        private Beaver.Forms.Defaults.CirculatingRabbetDlg mDefaults = new Beaver.Forms.Defaults.CirculatingRabbetDlg();

        private ComboBox cbRefSide;
        private DoubleEdit.DoubleBox dbLength;
        private DoubleEdit.DoubleBox dbWidth;
        private DoubleEdit.DoubleBox dbDepth;
        private DoubleEdit.DoubleBox dbRecess;

        public CirculatingRabbetDlg(MDIParent parent, ChildViewBase ChildView, string sCaption) : base(parent, ChildView)
        {
            InitializeComponent();
            Text = sCaption;
        }

        private void InitializeComponent()
        {
            beaverView3DControl1.Location = new Point(8, 8);
            beaverView3DControl1.Size = new Size(260, 260);
            cbRefSide = new ComboBox();
            cbRefSide.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRefSide.Items.AddRange(new object[] { "Seite 1", "Seite 2", "Seite 3", "Seite 4" });
            cbRefSide.Location = new Point(280, 12);
            cbRefSide.Size = new Size(205, 21);
            Controls.Add(cbRefSide);
            dbLength = AddBox("Länge", 1);
            dbWidth = AddBox("Breite", 2);
            dbDepth = AddBox("Tiefe", 3);
            dbRecess = AddBox("Einzug", 4);
            ClientSize = new Size(500, 320);
            Name = "CirculatingRabbetDlg";
            Load += new EventHandler(CirculatingRabbetDlg_Load);
        }

        /// <summary>
        /// Rows are 26 pixels apart, and each box's Leave goes to Value_Changed, so leaving any box
        /// rebuilds once loading is done.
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
            box.Leave += new EventHandler(Value_Changed);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        private void CirculatingRabbetDlg_Load(object sender, EventArgs e)
        {
            FromStandard();
            InvalidateBuffer();
            mbFirstCall = false;
            // Hooked only after FromStandard has set SelectedIndex, so loading the default side
            // does not start a second rebuild.
            cbRefSide.SelectedIndexChanged += new EventHandler(Value_Changed);
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        protected override void DoInBuffer()
        {
            try
            {
                MCppLink.XYZW pMin = new MCppLink.XYZW();
                MCppLink.XYZW pMax = new MCppLink.XYZW();
                // One try covers the whole loop, so an exception on one component stops the
                // remaining ones and is only logged.
                for (int j = 0; j != mCntCompo; j++)
                {
                    int id = mBufferIDs[j];
                    int iTop = NcCollisionCollectionW.GetTopPage(TBuffer(), id);
                    EqPlane pl = mCompoDirs[j] * 100.0;
                    // mCompoDirs[j] * 100.0 gives a plane whose point and normal form a ray. A
                    // result of 0 measures from the minimum X of the box, a positive one from the
                    // maximum, and a negative one skips the component.
                    int iBegin = TBuffer().NODE_ComponentIsPointOnBegin(id, new EqRayW(pl.P.X, pl.P.Y, pl.P.Z, pl.N.X, pl.N.Y, pl.N.Z));
                    if (iTop < 1 || iBegin < 0)
                        continue;
                    // The combo index 0 to 3 becomes side 1 to 4 for TreeCNC.GetPage.
                    int iPage = TreeCNC.GetPage(iTop, cbRefSide.SelectedIndex + 1);
                    FormularCut F = new FormularCut(TBuffer(), id, FormularCut.Page(iPage));
                    // The box of the current node gives the X range. With X from 0 to 4000, recess
                    // 50 and length 200, the pocket starts at 50 at the begin end, or at 4000 − 50
                    // − 200 = 3750 at the other end, so it ends 50 short of 4000.
                    if (!TBuffer().NODE_SetAsCurrent(id) || !TBuffer().NODE_GetBox(true, pMin, pMax))
                        continue;
                    // The housing starts at the picked end, set back by the recess.
                    double dX = iBegin == 0 ? pMin.GetX() + dbRecess.dValue : pMax.GetX() - dbRecess.dValue - dbLength.dValue;
                    if (TBuffer().CNC_SelectMachineUnit("CNC_Nuten"))
                    {
                        TBuffer().CNC_UnitSetParameter("L", dbLength.dValue);
                        TBuffer().CNC_UnitSetParameter("B", dbWidth.dValue);
                        TBuffer().CNC_UnitSetParameter("T", dbDepth.dValue);
                        TBuffer().CNC_UnitSetParameter("RL", 1.0);
                        TBuffer().CNC_SetReferencePage(iPage);
                        // Y is half of the page's sizeY from FormularCut, so the pocket sits in
                        // the middle of the chosen side.
                        TBuffer().CNC_PlaceMachineUnit(new XYZW(dX, 0.5 * F.sizeY, 0));
                    }
                }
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
                object o = GetDefaultParams("CirculatingRabbetDlg.xml", typeof(Beaver.Forms.Defaults.CirculatingRabbetDlg));
                if (o != null)
                    mDefaults = (Beaver.Forms.Defaults.CirculatingRabbetDlg)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // The stored side is 1-based, matching the +1 in SaveAsStandard.
            cbRefSide.SelectedIndex = mDefaults.miRefSide - 1;
            dbLength.dValue = mDefaults.mdLenZ;
            dbWidth.dValue = mDefaults.mdWidth;
            dbDepth.dValue = mDefaults.mdDepth;
            dbRecess.dValue = mDefaults.mdRecess;
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        protected override bool SaveAsStandard()
        {
            try
            {
                mDefaults.miRefSide = cbRefSide.SelectedIndex + 1;
                mDefaults.mdLenZ = dbLength.dValue;
                mDefaults.mdWidth = dbWidth.dValue;
                mDefaults.mdDepth = dbDepth.dValue;
                mDefaults.mdRecess = dbRecess.dValue;
                SaveDefaultParams(mDefaults, "CirculatingRabbetDlg.xml", typeof(Beaver.Forms.Defaults.CirculatingRabbetDlg));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
    }
}
