/*
 * Edits and previews step joints between picked struts and one beam. On load the stored defaults
 * fill the type list, the three depth boxes and the ARF check box, and the preview is built once.
 * After that, any change of type or ARF, or leaving a depth box, rebuilds the preview through
 * InvalidateBuffer. DoInBuffer turns the controls into one BevelShoulderParam and places one joint
 * per strut in the buffer tree. The standard buttons write and read the same controls through an
 * XML defaults file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Common;
using BeaverDll.Common;

namespace Beaver.Forms
{
    /// <summary>
    /// Step joint (Versatz): the struts picked first are trimmed against the face of the beam
    /// picked last, and TreeCNC.PlaceBevelShoulderJoint places the step units
    /// ("CNC_Versatz_Strebe", "CNC_Versatz_Untergurt") in both.
    /// </summary>
    public class BevelShoulderDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Replaced by the object read in FromStandard; when loading fails or gives null it keeps
        /// its previous values, at first those of a new instance.
        /// </summary>
        private Defaults.BevelShoulderDlg mDefaults = new Defaults.BevelShoulderDlg();

        private ComboBox cbTyp;
        private DoubleEdit.DoubleBox dbDepth1;
        private DoubleEdit.DoubleBox dbDepth2;
        private DoubleEdit.DoubleBox dbRabbet;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbARF;

        public BevelShoulderDlg(MDIParent parent, ChildViewBase ChildView, string sCaption) : base(parent, ChildView)
        {
            InitializeComponent();
            Text = sCaption;
        }

        private void InitializeComponent()
        {
            beaverView3DControl1.Location = new Point(8, 8);
            beaverView3DControl1.Size = new Size(260, 260);
            // The order follows BevelShoulderParam.typ.
            cbTyp = new ComboBox();
            cbTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTyp.Items.AddRange(new object[] { "Stirnversatz", "Stirnversatz mit Zapfen", "Fersenversatz", "Doppelter Versatz", "Stirnversatz rechtwinklig" });
            cbTyp.Location = new Point(280, 12);
            cbTyp.Size = new Size(205, 21);
            Controls.Add(cbTyp);
            dbDepth1 = AddBox("Tiefe 1", 1);
            dbDepth2 = AddBox("Tiefe 2", 2);
            dbRabbet = AddBox("Falz", 3);
            chbARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbARF.Text = "ARF";
            chbARF.Location = new Point(280, 12 + 4 * 26);
            chbARF.Size = new Size(200, 20);
            Controls.Add(chbARF);
            ClientSize = new Size(500, 320);
            Name = "BevelShoulderDlg";
            Load += new EventHandler(BevelShoulderDlg_Load);
        }

        /// <summary>
        /// Rows are 26 pixels apart, with the label 2 pixels lower than its box, so row 1 puts the
        /// box at y 38 and the label at y 40; leaving a box counts as a change.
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

        /// <summary>
        /// FromStandard runs while mbFirstCall is still true, so its control changes start no
        /// rebuild; the type list and check box get their handlers only afterwards.
        /// </summary>
        private void BevelShoulderDlg_Load(object sender, EventArgs e)
        {
            FromStandard();
            InvalidateBuffer();
            mbFirstCall = false;
            cbTyp.SelectedIndexChanged += new EventHandler(Value_Changed);
            chbARF.CheckedChanged += new EventHandler(Value_Changed);
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        /// <summary>
        /// The selected index picks the joint form: 1 uses depth 1, 2 uses depth 2 and the rabbet,
        /// 3 uses both depths, 4 uses depth 1; index 0 and no selection (-1) both give the plain
        /// forehead form with depth 1.
        /// </summary>
        private BevelShoulderParam GetParam()
        {
            BevelShoulderParam param = new BevelShoulderParam();
            switch (cbTyp.SelectedIndex)
            {
                case 1: param.ForeheadMisalignmentWithPeg(dbDepth1.dValue); break;
                case 2: param.HeelMisalignment(dbDepth2.dValue, dbRabbet.dValue); break;
                case 3: param.DoubleMisalignment(dbDepth1.dValue, dbDepth2.dValue); break;
                case 4: param.ForeheadMisalignmentRightAngled(dbDepth1.dValue); break;
                default: param.ForeheadMisalignment(dbDepth1.dValue); break;
            }
            return param;
        }

        protected override void DoInBuffer()
        {
            try
            {
                // With fewer than two picks there is no strut besides the beam, so nothing is
                // placed.
                if (mCntCompo < 2)
                    return;
                // The last component is the beam; its picked face is the plane the struts sit on.
                int beam = mCntCompo - 1;
                TreeCNC tc = new TreeCNC(TBuffer());
                BevelShoulderParam param = GetParam();
                // With three picks the beam is index 2, and struts 0 and 1 each get a joint
                // against it with the same parameters; the pick directions are multiplied by 100
                // before they are passed on.
                for (int i = 0; i != beam; i++)
                {
                    FormularCut FFace = null;
                    FormularCut FBeam = null;
                    tc.PlaceBevelShoulderJoint(mBufferIDs[i], mBufferIDs[beam], mCompoDirs[i] * 100.0, mCompoDirs[beam] * 100.0,
                        param, mbFirstCall, ref FFace, ref FBeam, chbARF.Checked ? 1 : 0);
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
                object o = GetDefaultParams("BevelShoulderDlg.xml", typeof(Defaults.BevelShoulderDlg));
                if (o != null)
                    mDefaults = (Defaults.BevelShoulderDlg)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // ARF is kept as an integer, and only the value 1 checks the box.
            cbTyp.SelectedIndex = mDefaults.miTyp;
            dbDepth1.dValue = mDefaults.mdDepth1;
            dbDepth2.dValue = mDefaults.mdDepth2;
            dbRabbet.dValue = mDefaults.mdRabbet;
            chbARF.Checked = mDefaults.miARF == 1;
        }

        protected override bool SaveAsStandard()
        {
            try
            {
                mDefaults.miTyp = cbTyp.SelectedIndex;
                mDefaults.mdDepth1 = dbDepth1.dValue;
                mDefaults.mdDepth2 = dbDepth2.dValue;
                mDefaults.mdRabbet = dbRabbet.dValue;
                mDefaults.miARF = chbARF.Checked ? 1 : 0;
                SaveDefaultParams(mDefaults, "BevelShoulderDlg.xml", typeof(Defaults.BevelShoulderDlg));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
    }
}
