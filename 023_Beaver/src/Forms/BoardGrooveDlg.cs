/*
 * Places stair riser boards with their grooves between pairs of picked members and previews them.
 * Load fills the type and the three measures from an XML defaults file and builds the preview
 * once; later changes rebuild it through InvalidateBuffer and DoInBuffer. DoInBuffer places the
 * boards in the buffer tree and remembers their IDs in mBoardIDs. After the base replace,
 * ReplaceComponents copies those boards into the project tree, adds their solids to the view and
 * records them in one undo step. NewDefaults, DefaultsFile and IsInside are virtual, so a derived
 * dialog can change the defaults type, the file and the inside flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Common;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Forms
{
    /// <summary>
    /// Stair riser dado: a board is placed between two picked members, standing on the picked top
    /// plane beside the board picked last; TreeCNCBoardGroove places the board and one
    /// "CNC_Stellbrettnut" groove in each member. The members are picked in pairs.
    /// </summary>
    public class BoardGrooveDlg : ComponentPreviewBaseDlg
    {
        private Defaults.DefBoardGrooveDlg mDefaults;

        /// <summary>
        /// May be null; DoInBuffer then passes null instead of the plane scaled by 100.
        /// </summary>
        private EqPlane mBottomPlane;

        /// <summary>
        /// The boards placed in the buffer; they are new, so OK inserts them beside the target.
        /// </summary>
        private intCollection mBoardIDs = new intCollection();

        private ComboBox cbTyp;
        private DoubleEdit.DoubleBox dbThickness;
        private DoubleEdit.DoubleBox dbDepth;
        private DoubleEdit.DoubleBox dbHeadstart;

        public BoardGrooveDlg(MDIParent parent, ChildViewBase ChildView, string sCaption, EqPlane bottomPlane) : base(parent, ChildView)
        {
            mBottomPlane = bottomPlane;
            InitializeComponent();
            Text = sCaption;
        }

        protected virtual Defaults.DefBoardGrooveDlg NewDefaults()
        {
            return new Defaults.DefBoardGrooveDlg();
        }

        protected virtual string DefaultsFile
        {
            get { return "BoardGrooveDlg.xml"; }
        }

        protected Defaults.DefBoardGrooveDlg GetDefaults()
        {
            return mDefaults;
        }

        protected virtual bool IsInside
        {
            get { return false; }
        }

        /// <summary>
        /// NewDefaults is called here, inside the constructor, so an override runs before the
        /// constructor body of the derived class and must not rely on fields set there.
        /// </summary>
        private void InitializeComponent()
        {
            mDefaults = NewDefaults();
            beaverView3DControl1.Location = new Point(8, 8);
            beaverView3DControl1.Size = new Size(260, 260);
            // The order follows eBoardGroovePlacingTyp, which counts from 1.
            cbTyp = new ComboBox();
            cbTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTyp.Items.AddRange(new object[] { "Rechtwinklig hinten", "Senkrecht hinten", "Rechtwinklig vorne", "Senkrecht vorne", "Rechtwinklig mittig", "Senkrecht mittig" });
            cbTyp.Location = new Point(280, 12);
            cbTyp.Size = new Size(205, 21);
            Controls.Add(cbTyp);
            dbThickness = AddBox("Brettdicke", 1);
            dbDepth = AddBox("Nuttiefe", 2);
            dbHeadstart = AddBox("Kopfknagge", 3);
            ClientSize = new Size(500, 320);
            Name = "BoardGrooveDlg";
            Load += new EventHandler(BoardGrooveDlg_Load);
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
            box.Leave += new EventHandler(Value_Changed);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The type list gets its handler only after FromStandard and the first rebuild, so loading
        /// the defaults starts no extra rebuild.
        /// </summary>
        private void BoardGrooveDlg_Load(object sender, EventArgs e)
        {
            FromStandard();
            InvalidateBuffer();
            mbFirstCall = false;
            cbTyp.SelectedIndexChanged += new EventHandler(Value_Changed);
        }

        protected void Value_Changed(object sender, EventArgs e)
        {
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        protected override void DoInBuffer()
        {
            try
            {
                // Cleared first so that a short pick list or an exception leaves no boards of an
                // earlier run for ReplaceComponents.
                mBoardIDs = new intCollection();
                if (mCntCompo < 3)
                    return;
                int target = mCntCompo - 1;
                FormularCut FTar = new FormularCut(TBuffer(), mBufferIDs[target]);
                TreeCNCBoardGroove tc = new TreeCNCBoardGroove(mStringMan, TBuffer());
                EqPlane bottom = mBottomPlane == null ? null : mBottomPlane * 100.0;
                // Members go in pairs before the target. With five picks the target is index 4,
                // and pairs (0,1) and (2,3) get boards; with four picks only (0,1) gets one and
                // member 2 is left out. Only board IDs above zero are kept.
                for (int i = 0; i + 1 < target; i += 2)
                {
                    int board = tc.PlaceBoardAndGrooves(bottom, FTar, mBufferIDs[i], mBufferIDs[i + 1], dbThickness.dValue, dbDepth.dValue,
                        dbHeadstart.dValue, (eBoardGroovePlacingTyp)(cbTyp.SelectedIndex + 1), null, IsInside);
                    if (board > 0)
                        mBoardIDs.Add(board);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The members take their grooves through the replace of the base; the new boards are
        /// inserted beside the target and go into the same undo step.
        /// </summary>
        protected override void ReplaceComponents()
        {
            base.ReplaceComponents();
            try
            {
                // The boards are inserted under the node returned as parent of the last picked
                // component.
                int parentID = ProjectTree().NODE_GetParentID(mCompoIDs[mCntCompo - 1], 1);
                UndoNcTreeObj undo = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Place);
                undo.text = Text;
                foreach (intObj board in mBoardIDs)
                {
                    int id = ProjectTree().BOUGH_InsertNode(parentID, false, TBuffer(), board.mVal);
                    // Only a computed solid adds its tessellated objects to the view; the board
                    // stays in the tree either way.
                    if (ProjectTree().SOLID_Compute(id))
                    {
                        int cnt = ProjectTree().SOLID_CollectionCreate(id);
                        for (int i = 0; i != cnt; i++)
                            mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(ProjectTree(), i));
                    }
                    // A copy of the inserted node goes into a separate tree, which the undo object
                    // keeps as its part.
                    NCTreeStructW tmp = new NCTreeStructW(false);
                    tmp.BOUGH_InsertNode(0, true, ProjectTree(), id);
                    undo.AddPartialTree(tmp, id, id);
                }
                if (!undo.disposed)
                    mMdiParent.AddUndo(undo);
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
                object o = GetDefaultParams(DefaultsFile, mDefaults.GetType());
                if (o != null)
                    mDefaults = (Defaults.DefBoardGrooveDlg)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // The flags are checked in a fixed order and a later true flag wins. With both
            // mbTypVorneRechtw and mbTypMittigSenkel set the type is vert_middle; with none set it
            // stays vert_behind, which mbTypHintenSenkel does not change. The list index is the
            // enum value minus 1.
            eBoardGroovePlacingTyp typ = eBoardGroovePlacingTyp.vert_behind;
            if (mDefaults.mbTypHintenRechtw) typ = eBoardGroovePlacingTyp.right_angled_behind;
            if (mDefaults.mbTypVorneRechtw) typ = eBoardGroovePlacingTyp.right_angled_front;
            if (mDefaults.mbTypMittigRechtw) typ = eBoardGroovePlacingTyp.right_angled_middle;
            if (mDefaults.mbTypVorneSenkel) typ = eBoardGroovePlacingTyp.vert_front;
            if (mDefaults.mbTypMittigSenkel) typ = eBoardGroovePlacingTyp.vert_middle;
            cbTyp.SelectedIndex = (int)typ - 1;
            dbThickness.dValue = mDefaults.mdBoardThickness;
            dbDepth.dValue = mDefaults.mdGrooveDepth;
            dbHeadstart.dValue = mDefaults.mdHeadstart;
            // Unlike the load path, a call after loading rebuilds the preview at once.
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        protected override bool SaveAsStandard()
        {
            try
            {
                eBoardGroovePlacingTyp typ = (eBoardGroovePlacingTyp)(cbTyp.SelectedIndex + 1);
                // Each flag is set to whether it matches the chosen type, so a valid selection
                // leaves exactly one flag true for FromStandard to read back.
                mDefaults.mbTypHintenSenkel = typ == eBoardGroovePlacingTyp.vert_behind;
                mDefaults.mbTypVorneSenkel = typ == eBoardGroovePlacingTyp.vert_front;
                mDefaults.mbTypMittigSenkel = typ == eBoardGroovePlacingTyp.vert_middle;
                mDefaults.mbTypHintenRechtw = typ == eBoardGroovePlacingTyp.right_angled_behind;
                mDefaults.mbTypVorneRechtw = typ == eBoardGroovePlacingTyp.right_angled_front;
                mDefaults.mbTypMittigRechtw = typ == eBoardGroovePlacingTyp.right_angled_middle;
                mDefaults.mdBoardThickness = dbThickness.dValue;
                mDefaults.mdGrooveDepth = dbDepth.dValue;
                mDefaults.mdHeadstart = dbHeadstart.dValue;
                SaveDefaultParams(mDefaults, DefaultsFile, mDefaults.GetType());
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
    }
}
