/*
 * Edits four offsets for the picked parts and writes them to the parts on OK. The boxes are filled
 * from PartOffsetDef.xml on load. ReplaceComponents saves the values back as defaults and writes
 * one attribute string to every part in the solid model's box collection. It then rebuilds the
 * offset cubes for all those parts in a single call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// The four part offsets of the picked parts. The offsets are no processing unit; OK writes
    /// them to the parts' attribute "PO" (mm, separated by ';'), keeps them as the defaults of the
    /// dialog and builds the offset cubes of the picked parts again (D3DSolidModel.CreatePartOffsetCubes).
    /// </summary>
    public class PartOffsetDlg : ComponentProcessingBaseDlg
    {
        private Beaver.Forms.Defaults.PartOffsetDef mDefaults = new Beaver.Forms.Defaults.PartOffsetDef();

        private DoubleEdit.DoubleBox dbOffset1;
        private DoubleEdit.DoubleBox dbOffset2;
        private DoubleEdit.DoubleBox dbOffset3;
        private DoubleEdit.DoubleBox dbOffset4;

        public PartOffsetDlg(MDIParent parent, ChildViewBase ChildView) : base(parent, ChildView)
        {
            InitializeComponent();
            // Without a parent the caption stays unset; otherwise it takes the menu item's text.
            if (parent != null)
                Text = parent.menuItemPartOffset.Text;
        }

        private void InitializeComponent()
        {
            dbOffset1 = AddBox("Versatz 1", 0);
            dbOffset2 = AddBox("Versatz 2", 1);
            dbOffset3 = AddBox("Versatz 3", 2);
            dbOffset4 = AddBox("Versatz 4", 3);
            ClientSize = new Size(260, 12 + 4 * 26 + 40);
            Name = "PartOffsetDlg";
            Load += new EventHandler(PartOffsetDlg_Load);
        }

        private DoubleEdit.DoubleBox AddBox(string text, int row)
        {
            Label label = new Label();
            label.Text = text;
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

        private void PartOffsetDlg_Load(object sender, EventArgs e)
        {
            FromStandard();
        }

        protected override void FromStandard()
        {
            try
            {
                object o = GetDefaultParams("PartOffsetDef.xml", typeof(Beaver.Forms.Defaults.PartOffsetDef));
                if (o != null)
                    mDefaults = (Beaver.Forms.Defaults.PartOffsetDef)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            dbOffset1.dValue = mDefaults.dOffset1;
            dbOffset2.dValue = mDefaults.dOffset2;
            dbOffset3.dValue = mDefaults.dOffset3;
            dbOffset4.dValue = mDefaults.dOffset4;
        }

        protected override bool SaveAsStandard()
        {
            try
            {
                mDefaults.dOffset1 = dbOffset1.dValue;
                mDefaults.dOffset2 = dbOffset2.dValue;
                mDefaults.dOffset3 = dbOffset3.dValue;
                mDefaults.dOffset4 = dbOffset4.dValue;
                SaveDefaultParams(mDefaults, "PartOffsetDef.xml", typeof(Beaver.Forms.Defaults.PartOffsetDef));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        protected override void ReplaceComponents()
        {
            try
            {
                // The entered values are stored as defaults before any part is changed.
                SaveAsStandard();
                longArrayW ids = new longArrayW();
                // Each value is multiplied by 10 and joined with ';' in box order. For example,
                // 1.5, 0, 0 and 2 give "15;0;0;20", and every part gets the same string.
                string po = (dbOffset1.dValue * 10) + ";" + (dbOffset2.dValue * 10) + ";" + (dbOffset3.dValue * 10) + ";" + (dbOffset4.dValue * 10);
                foreach (MBaseObj obj in mSolidModel.boxCollection)
                {
                    ids.Add(obj.mTreeID);
                    ProjectTree().NODE_AttribSet("PO", po, obj.mTreeID, false);
                }
                // The ids gathered in the loop let the cubes be rebuilt once for all parts, after
                // every attribute has been set.
                mSolidModel.CreatePartOffsetCubes(ProjectTree(), true, ids);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
