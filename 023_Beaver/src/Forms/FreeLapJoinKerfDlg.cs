/*
 * Builds a small panel beside the base 3D preview with a unit choice, a depth and an ARF flag, and
 * turns those values into machine units on every selected component. Each value change rebuilds
 * the NC tree buffer, places either one lap ("Blatt") or two saw kerfs ("Säge") per component, and
 * regenerates the preview. FromStandard and SaveAsStandard read and write the values through
 * FreeLapJoinKerfDlg.xml. Load fills the controls before it attaches the change handlers and runs
 * one build itself, so the first display triggers exactly one rebuild.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Forms.Edit;
using BeaverDll.Common;
using MCppLink;

namespace Beaver.Forms
{
    /// <summary>
    /// Free lap joint between the two picked points on the selected components: as a lap
    /// ("CNC_Blatt_quer_geneigt") over the picked range, or as two saw kerfs ("CNC_Saegenut")
    /// across the reference page at both ends of the range.
    /// </summary>
    public class FreeLapJoinKerfDlg : TrimCompoAlongBaseDlg
    {
        /// <summary>
        /// Holds the class defaults until FromStandard replaces them with the stored file. The same
        /// object is then updated and written by SaveAsStandard.
        /// </summary>
        private Defaults.FreeLapJoinKerfDlg mDefaults = new Defaults.FreeLapJoinKerfDlg();

        private ComboBox cbCncUnit;
        private DoubleEdit.DoubleBox dbDepth;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbARF;

        public FreeLapJoinKerfDlg(MDIParent parent, ChildViewBase ChildView, VecXYZ Point1, VecXYZ Point2, string sCaption)
            : base(parent, ChildView, Point1, Point2)
        {
            InitializeComponent();
            Text = sCaption;
            GetRefPages(0);
        }

        private void InitializeComponent()
        {
            beaverView3DControl1.Location = new Point(8, 8);
            beaverView3DControl1.Size = new Size(260, 260);
            // The order follows eCncUnit.
            cbCncUnit = new ComboBox();
            cbCncUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCncUnit.Items.AddRange(new object[] { "Blatt", "Säge" });
            cbCncUnit.Location = new Point(280, 12);
            cbCncUnit.Size = new Size(205, 21);
            Controls.Add(cbCncUnit);
            Label label = new Label();
            label.Text = "Tiefe";
            label.Location = new Point(280, 40);
            label.Size = new Size(110, 20);
            Controls.Add(label);
            dbDepth = new DoubleEdit.DoubleBox();
            dbDepth.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            dbDepth.Location = new Point(395, 38);
            dbDepth.Size = new Size(90, 20);
            Controls.Add(dbDepth);
            chbARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbARF.Text = "ARF";
            chbARF.Location = new Point(280, 64);
            chbARF.Size = new Size(200, 20);
            Controls.Add(chbARF);
            ClientSize = new Size(500, 320);
            Name = "FreeLapJoinKerfDlg";
            Load += new EventHandler(FreeLapJoinKerfDlg_Load);
        }

        private void FreeLapJoinKerfDlg_Load(object sender, EventArgs e)
        {
            FromStandard();
            TrimComponents();
            // From here on, FromStandard rebuilds the preview itself, and GeneratePreview is
            // called with false.
            mbFirstCall = false;
            cbCncUnit.SelectedIndexChanged += new EventHandler(Value_Changed);
            chbARF.CheckedChanged += new EventHandler(Value_Changed);
            // Depth reacts to Leave rather than to each keystroke, so the buffer is rebuilt once
            // the user leaves the box and not on every digit.
            dbDepth.Leave += new EventHandler(Value_Changed);
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            TrimComponents();
        }

        protected override void TrimComponents()
        {
            try
            {
                CreateNcTreeBuffer();
                for (int i = 0; i != mCntCompo; i++)
                {
                    int id = mBufferIDs[i];
                    if (!TBuffer().NODE_SetAsCurrent(id))
                        continue;
                    // The per-component reference page is used only when mVariation is set and
                    // mRefPages exists; otherwise all components share mRefPage.
                    int page = mVariation && mRefPages != null ? mRefPages[i] : mRefPage;
                    // The comparison relies on the item order of cbCncUnit matching eCncUnit; any
                    // other index, including -1, falls through to the lap branch.
                    if (cbCncUnit.SelectedIndex == (int)eCncUnit.Saege)
                    {
                        FormularCut F = new FormularCut(TBuffer(), id, FormularCut.Page(page));
                        // Two kerfs mark both ends of the picked range. For example, mPosX 200 and
                        // mLength 80 give kerfs at 200 and 280, each with equal start and end
                        // length, so each runs straight across from 0 to the page width F.sizeY.
                        foreach (double x in new double[] { mPosX, mPosX + mLength })
                        {
                            // If the unit cannot be selected, only that kerf is skipped and the
                            // loop goes on to the other end.
                            if (!TBuffer().CNC_SelectMachineUnit("CNC_Saegenut"))
                                continue;
                            TBuffer().CNC_UnitSetParameter("Tie", dbDepth.dValue);
                            TBuffer().CNC_UnitSetParameter("LaeA", x);
                            TBuffer().CNC_UnitSetParameter("LaeE", x);
                            TBuffer().CNC_UnitSetParameter("QmA", 0.0);
                            TBuffer().CNC_UnitSetParameter("QmE", F.sizeY);
                            TBuffer().CNC_SetReferencePage(page);
                            TBuffer().CNC_PlaceMachineUnit(id, new XYZW(x, 0, 0));
                        }
                    }
                    else if (TBuffer().CNC_SelectMachineUnit("CNC_Blatt_quer_geneigt"))
                    {
                        TBuffer().CNC_UnitSetParameter("L", mLength);
                        TBuffer().CNC_UnitSetParameter("T", dbDepth.dValue);
                        TBuffer().CNC_UnitSetParameter("RL", 1.0);
                        TBuffer().CNC_UnitSetParameter("ARF", chbARF.Checked ? 1.0 : 0.0);
                        TBuffer().CNC_SetReferencePage(page);
                        TBuffer().CNC_PlaceMachineUnit(id, new XYZW(mPosX, 0, 0));
                    }
                }
                // mbFirstCall is still true only on the call made from Load.
                GeneratePreview(mbFirstCall);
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
                object o = GetDefaultParams("FreeLapJoinKerfDlg.xml", typeof(Defaults.FreeLapJoinKerfDlg));
                if (o != null)
                    mDefaults = (Defaults.FreeLapJoinKerfDlg)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            cbCncUnit.SelectedIndex = mDefaults.miCncUnit;
            dbDepth.dValue = mDefaults.mdDepth;
            // Only the stored value 1 checks the box; any other number leaves it unchecked.
            chbARF.Checked = mDefaults.miARF == 1;
            // During Load mbFirstCall is still true, so Load's own TrimComponents call does the
            // first build instead of this one.
            if (!mbFirstCall)
                TrimComponents();
        }

        protected override bool SaveAsStandard()
        {
            try
            {
                mDefaults.miCncUnit = cbCncUnit.SelectedIndex;
                mDefaults.mdDepth = dbDepth.dValue;
                mDefaults.miARF = chbARF.Checked ? 1 : 0;
                SaveDefaultParams(mDefaults, "FreeLapJoinKerfDlg.xml", typeof(Defaults.FreeLapJoinKerfDlg));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // Returns false whether or not the write succeeded; failures only reach
            // Globals.AddError.
            return false;
        }
    }
}
