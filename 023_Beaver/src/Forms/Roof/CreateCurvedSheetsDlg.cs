/*
 * A dialog collects the parameters for curved roof sheets: thickness, band width and Falz, start,
 * end and minimum widths, fixed or circa partition and its direction, edge offsets, an
 * adjust-to-faces option and a material. On load, FromStandard fills the controls from the stored
 * defaults and runs a first preview. Each edit then calls DoPreview, which passes the current
 * values to the command's CreateTimberPreview and writes the widths the command returns back into
 * the boxes. On OK, EndOK calls the same method for the final result, and PlaceComponents inserts
 * it into the project tree with an undo entry; without a command, OK only saves the values as the
 * standard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using WW.Cad.Model;

using BeaverDll.Common;

using Mfc = MCppLink;

using Beaver.Undo;

namespace Beaver.Forms.Roof
{
    /// <summary>
    /// Dialog for creating curved roof sheets
    /// </summary>
    public class CreateCurvedSheetsDlg : BeaverBaseForm
    {
        /// <summary>
        /// When this is null, DoPreview only updates which controls are enabled, and EndOK saves
        /// the standard instead of building anything.
        /// </summary>
        private Beaver.Commands.Roofs.CmdCreateCurvedSheetsBase mCmd = null;
        private List<int> mFaceIds;
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX lblWidth;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbStart;
        private DevComponents.DotNetBar.Controls.GroupPanel gpTimber;
        private DoubleEdit.DoubleBox dbWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPartitionDir;
        private System.Windows.Forms.PictureBox picMaterial;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbEnd;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbMiddle;
        private DevComponents.DotNetBar.LabelX lblStartWidth;
        private DoubleEdit.DoubleBox dbStartWidth;
        private DevComponents.DotNetBar.LabelX lblThick;
        private DoubleEdit.DoubleBox dbThick;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPartitionType;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbCirca;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbFix;
        private DevComponents.DotNetBar.LabelX lblMaterial;
        private DevComponents.DotNetBar.LabelX lblMatName;
        private DevComponents.DotNetBar.LabelX lblEndWidth;
        private DoubleEdit.DoubleBox dbEndWidth;
        private DevComponents.DotNetBar.LabelX lblMinWidth;
        private DoubleEdit.DoubleBox dbMinWidth;
        private DevComponents.DotNetBar.LabelX lblFalz;
        private DoubleEdit.DoubleBox dbFalz;
        private DevComponents.DotNetBar.LabelX lblBandWidth;
        private DoubleEdit.DoubleBox dbBandWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel gpEdges;
        private DevComponents.DotNetBar.LabelX lblArris;
        private DoubleEdit.DoubleBox dbArris;
        private DevComponents.DotNetBar.LabelX lblValley;
        private DoubleEdit.DoubleBox dbValley;
        private DevComponents.DotNetBar.LabelX lblEaves;
        private DoubleEdit.DoubleBox dbEaves;
        private DevComponents.DotNetBar.LabelX lblRidge;
        private DoubleEdit.DoubleBox dbRidge;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBAdjustToFaces;
        private DevComponents.DotNetBar.LabelX lblHafter;
        private DoubleEdit.DoubleBox dbHafter;
        private DevComponents.DotNetBar.LabelX lblPultFirst;
        private DoubleEdit.DoubleBox dbPultFirst;

        internal CreateCurvedSheetsDlg(MDIParent parent, Beaver.Commands.Roofs.CmdCreateCurvedSheetsBase cmd, bool allFaces)
			: base(parent)
		{
			// mCmd is still null while the controls are built, so any handler raised during
			// construction skips the preview.
			InitializeComponent();
            mCmd = cmd;
        }

        /// <summary>
        /// A change of direction raises CheckedChanged on both the button being unchecked and the
        /// one being checked; only the checked one runs a preview, so each switch previews once.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX cb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (!cb.Checked)
                return;
            DoPreview(false);

        }

        /// <summary>
        /// Shared Leave handler for the width, thickness and Falz boxes. Leaving band width or Falz
        /// recomputes the net width first, e.g. band 600 and Falz 25 give 575; leaving any of these
        /// boxes then refreshes the preview.
        /// </summary>
        private void db_Leave(object sender, EventArgs e)
        {
            if (sender != null)
            {
                DoubleEdit.DoubleBox db = sender as DoubleEdit.DoubleBox;
                if (db == dbBandWidth || db == dbFalz)
                {
                    dbWidth.dValue = dbBandWidth.dValue - dbFalz.dValue;
                }
            }
            DoPreview(false);
        }

        /// <summary>
        /// Loading the form fills the controls from the stored standard, which also draws the first
        /// preview.
        /// </summary>
        private void CreateCurvedSheetsDlg_Load(object sender, EventArgs e)
        {
            try
            {
                this.FromStandard();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Setting the radio buttons below can fire their handlers and early previews; the closing
        /// DoPreview runs once every value is in place. Any exception is logged, not thrown.
        /// </summary>
        protected override void FromStandard()
        {
            try
            {
                CreateCurvedSheetsDlgDef def = new CreateCurvedSheetsDlgDef(true);
                lblMatName.Text = def.mMaterialName;

                IniAwsFiles initAws = new IniAwsFiles();
                initAws.LoadMaterial();
                SetMaterialPicture(initAws.GetMaterial(lblMatName.Text));

                dbThick.dValue = def.mThick;

                dbWidth.dValue = def.mWidth;
                dbStartWidth.dValue = def.mStartWidth;
                dbEndWidth.dValue = def.mEndWidth;
                dbMinWidth.dValue = def.mMinWidth;
                rbFix.Checked = def.mPartFix;
                rbCirca.Checked = !def.mPartFix;
                dbFalz.dValue = def.mFalz;
                // The standard stores the net width, so band width is shown as stored width plus
                // Falz, e.g. 575 + 25 = 600.
                dbBandWidth.dValue = def.mWidth + def.mFalz;
                chBAdjustToFaces.Checked = def.mAdjustToFace;
                dbHafter.dValue = def.mHafterDistance;
                dbRidge.dValue = def.mRidge;
                dbEaves.dValue = def.mEaves;
                dbArris.dValue = def.mArris;
                dbValley.dValue = def.mValley;
                dbPultFirst.dValue = def.mPultRidge;
                // Part start code 0 selects start and 1 selects middle; any other value selects
                // end.
                if (def.mPartStart == 0)
                    rbStart.Checked = true;
                else if (def.mPartStart == 1)
                    rbMiddle.Checked = true;
                else
                    rbEnd.Checked = true;
                DoPreview(false);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
      }

        /// <summary>
        /// Inverse of FromStandard: the width is saved as band minus Falz, so a reload shows the
        /// same band width again.
        /// </summary>
        protected override void SaveStandard()
        {
            try
            {
                CreateCurvedSheetsDlgDef def = new CreateCurvedSheetsDlgDef();

                def.mMaterialName = lblMatName.Text;
                def.mThick = dbThick.dValue;
                def.mStartWidth = dbStartWidth.dValue;
                def.mEndWidth = dbEndWidth.dValue;
                def.mMinWidth = dbMinWidth.dValue;
                def.mPartFix = rbFix.Checked;
                def.mWidth = dbBandWidth.dValue - dbFalz.dValue;
                def.mFalz = dbFalz.dValue;
                def.mAdjustToFace = chBAdjustToFaces.Checked;
                def.mRidge = dbRidge.dValue;
                def.mEaves = dbEaves.dValue;
                def.mArris = dbArris.dValue;
                def.mValley = dbValley.dValue;
                def.mPultRidge = dbPultFirst.dValue;
                def.mHafterDistance = dbHafter.dValue;
                // Same codes as FromStandard: 2 for end, 1 for middle, otherwise 0 for start.
                int iPartStart = 0;
                if (rbEnd.Checked)
                    iPartStart = 2;
                else if (rbMiddle.Checked)
                    iPartStart = 1;
                def.mPartStart = iPartStart;
                def.SerializeMe();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shared by rbFix and rbCirca; like rb_CheckedChanged, only the button that becomes
        /// checked triggers the preview.
        /// </summary>
        private void rbFix_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX cb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (!cb.Checked)
                return;
            DoPreview(false);
        }

		private void picMaterial_Click(object sender, EventArgs e)
		{
			try 
			{
				// The dialog is hidden while the material chooser is open; the finally block shows
				// it again, even if the chooser throws.
				Opacity = 0;
				using (MaterialDlg.ShowMaterialDlg dlg = new MaterialDlg.ShowMaterialDlg()) 
				{
					dlg.materialName = lblMatName.Text;
					// Cancel leaves both the material name and the picture unchanged.
					if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
					{
						lblMatName.Text = dlg.msMatNameKurz;
						SetMaterialPicture(dlg.mData);
					} 
				}
			} catch (Exception ex) 
			{
				BeaverDll.Common.Globals.AddError(ex);
			} 
			finally
			{
				Opacity = 100;
			}
		}

        /// <summary>
        /// Null data leaves the current picture. The texture name has every '&gt;' removed and is
        /// appended to Globals.texturePath; a file that cannot be loaded is logged and the old
        /// picture stays.
        /// </summary>
        private void SetMaterialPicture(DataSetMat dataMat)
        {
            try
            {
                if (dataMat != null)
                {
                    string texturePath = dataMat.msTextur.Replace(">", "");
                    Image pic = new System.Drawing.Bitmap(Globals.texturePath + texturePath);
                    if (pic != null)
                    {
                        picMaterial.BackgroundImage = pic;
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// zeichnet die Vorschau
        /// </summary>
        /// <param name="edgeChanged">Kantenoption geändert</param>
        private void DoPreview(bool edgeChanged)
        {
            if (mCmd != null)
            {
                // Direction codes: 0 start, 1 middle, 2 end. Circa mode always uses 1, whatever
                // direction is checked, and ShowControls disables the direction group in that
                // mode.
                int partStart = 0;
                if (rbMiddle.Checked)
                    partStart = 1;
                else if (rbEnd.Checked)
                    partStart = 2;
                if (rbCirca.Checked)
                    partStart = 1;

                // Old preview boxes are removed before the command draws new ones; RefreshBoxes
                // below shows the result.
                mMdiParent.view.ClearBoxes();

                double dStart = dbStartWidth.dValue;
                double dEnd = dbEndWidth.dValue;
                // The command works with the net width, band minus Falz, and can change it and the
                // start and end widths through the ref arguments.
                double dWidth = dbBandWidth.dValue - dbFalz.dValue;

                // Unlike EndOK, the preview passes 0 for band width and Hafter distance, true for
                // the last flag and a fixed string in place of the chosen material.
                mCmd.CreateTimberPreview(ref dWidth, dbThick.dValue, ref dStart, ref dEnd, dbMinWidth.dValue, partStart, rbFix.Checked, edgeChanged, dbRidge.dValue, dbEaves.dValue, dbArris.dValue, dbValley.dValue, dbPultFirst.dValue, chBAdjustToFaces.Checked, 0, 0, true, "NH II");

                // Start and end widths are written back only in fixed mode, where they are shown;
                // the net width is always written back.
                if (rbFix.Checked)
                {
                    dbStartWidth.dValue = dStart;
                    dbEndWidth.dValue = dEnd;
                }
                dbWidth.dValue = dWidth;

                mMdiParent.view.RefreshBoxes();
            }
            // Runs even without a command, so control enabling still follows the current choices.
            ShowControls();
        }

        /// <summary>
        /// Rules: circa disables start width, end width and the direction group. Fixed with middle
        /// disables start and end width. Fixed with start or end disables only end width. Minimum
        /// width always stays enabled.
        /// </summary>
        private void ShowControls()
        {
            try
            {
                dbStartWidth.Enabled = true;
                dbEndWidth.Enabled = true;
                dbMinWidth.Enabled = true;
                gpPartitionDir.Enabled = true;
                if (rbCirca.Checked)
                {
                    dbStartWidth.Enabled = false;
                    dbEndWidth.Enabled = false;
                    gpPartitionDir.Enabled = false;
                }
                else
                {
                    if (rbMiddle.Checked && rbFix.Checked)
                    {
                        dbStartWidth.Enabled = false;
                        dbEndWidth.Enabled = false;
                    }
                    if (rbFix.Checked && !rbMiddle.Checked)
                    {
                        dbEndWidth.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds with the same part-start and width derivation as DoPreview, but edgeChanged is
        /// true, and it passes the real band width, Hafter distance and material name. A null
        /// result returns false without calling base.EndOK.
        /// </summary>
        protected override bool EndOK()
        {
            if (mCmd != null)
            {
                int partStart = 0;
                if (rbMiddle.Checked)
                    partStart = 1;
                else if (rbEnd.Checked)
                    partStart = 2;
                if (rbCirca.Checked)
                    partStart = 1;

                mMdiParent.view.ClearBoxes();

                double dStart = dbStartWidth.dValue;
                double dEnd = dbEndWidth.dValue;
                double dWidth = dbBandWidth.dValue - dbFalz.dValue;

                Mfc.NCTreeStructW buffer = mCmd.CreateTimberPreview(ref dWidth, dbThick.dValue, ref dStart, ref dEnd, dbMinWidth.dValue, partStart, rbFix.Checked, true, dbRidge.dValue, dbEaves.dValue, dbArris.dValue, dbValley.dValue, dbPultFirst.dValue, chBAdjustToFaces.Checked, dbBandWidth.dValue, dbHafter.dValue, false, lblMatName.Text);
                if (buffer == null)
                    return false;

                // When a command is set, the standard is not saved here; SaveStandard only runs on
                // the no-command path below.
                PlaceComponents(buffer);
                mMdiParent.view.RefreshBoxes();
            }
            else
            {
                this.SaveStandard();
            }
            return base.EndOK();
        }

        /// <summary>
        /// The undo record is created before anything is inserted, and each top-level ID is copied
        /// into it before that node enters the project.
        /// </summary>
        private void PlaceComponents(Mfc.NCTreeStructW buffer)
        {
            try
            {
                buffer.NODE_SetAsCurrent(0);
                UndoNcTreeObj undo = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Place);
                undo.text = this.Text;

                // The buffer's IDs are shifted against the project tree's last ID before any node
                // is copied into the project.
                buffer.MoveIDs(2, ProjectTree().GetLastID());

                Mfc.longArrayW IDs = buffer.BOUGH_GetTreeIDArray(0, 20001, 20001);
                // For each ID, the node is copied into a separate tree for the undo record,
                // inserted into the current build section of the project and given view objects.
                // Each call's returned ID is passed to the next call.
                for (int i = 0; i < IDs.Count; i++)
                {
                    int globalID = IDs.ItemVal(i);

                    Mfc.NCTreeStructW treeBuffer = new Mfc.NCTreeStructW(false);
                    globalID = treeBuffer.BOUGH_InsertNode(0, true, buffer, globalID);
                    undo.AddPartialTree(treeBuffer, globalID, globalID);
                    globalID = ProjectTree().BOUGH_InsertNode(mMdiParent.project.CurrentBuildSectionID, buffer, globalID);
                    mMdiParent.view.CreateBoughObjects87(globalID);
                }
                
                // The undo entry is registered only if it was not disposed, and the solid model is
                // refreshed once after all insertions.
                if (!undo.disposed)
                {
                    mMdiParent.AddUndo(undo);
                }
                mMdiParent.view.RefreshSolidModel(false);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Leave handler for the ridge, eaves, arris, valley and Pult boxes: previews with
        /// edgeChanged true, while other edits pass false.
        /// </summary>
        private void db_EdgesLeave(object sender, EventArgs e)
        {
            DoPreview(true);
        }

        /// <summary>
        /// Runs on both checking and unchecking, unlike the radio handlers, which ignore the
        /// unchecked side.
        /// </summary>
        private void chBAdjustToFaces_CheckedChanged(object sender, EventArgs e)
        {
            DoPreview(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// rbStart and rbFix are checked here before their handlers are attached, so these defaults
        /// raise no preview. dbWidth and dbHafter get no Leave handler, so editing them starts no
        /// preview, and each preview overwrites dbWidth.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateCurvedSheetsDlg));
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.rbStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpTimber = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblFalz = new DevComponents.DotNetBar.LabelX();
            this.dbFalz = new DoubleEdit.DoubleBox();
            this.lblBandWidth = new DevComponents.DotNetBar.LabelX();
            this.dbBandWidth = new DoubleEdit.DoubleBox();
            this.lblMinWidth = new DevComponents.DotNetBar.LabelX();
            this.dbMinWidth = new DoubleEdit.DoubleBox();
            this.lblEndWidth = new DevComponents.DotNetBar.LabelX();
            this.dbEndWidth = new DoubleEdit.DoubleBox();
            this.lblThick = new DevComponents.DotNetBar.LabelX();
            this.dbThick = new DoubleEdit.DoubleBox();
            this.lblStartWidth = new DevComponents.DotNetBar.LabelX();
            this.dbStartWidth = new DoubleEdit.DoubleBox();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.gpPartitionDir = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.picMaterial = new System.Windows.Forms.PictureBox();
            this.gpPartitionType = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbCirca = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbFix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.lblMatName = new DevComponents.DotNetBar.LabelX();
            this.gpEdges = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblPultFirst = new DevComponents.DotNetBar.LabelX();
            this.dbPultFirst = new DoubleEdit.DoubleBox();
            this.lblArris = new DevComponents.DotNetBar.LabelX();
            this.dbArris = new DoubleEdit.DoubleBox();
            this.lblValley = new DevComponents.DotNetBar.LabelX();
            this.dbValley = new DoubleEdit.DoubleBox();
            this.lblEaves = new DevComponents.DotNetBar.LabelX();
            this.dbEaves = new DoubleEdit.DoubleBox();
            this.lblRidge = new DevComponents.DotNetBar.LabelX();
            this.dbRidge = new DoubleEdit.DoubleBox();
            this.chBAdjustToFaces = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblHafter = new DevComponents.DotNetBar.LabelX();
            this.dbHafter = new DoubleEdit.DoubleBox();
            this.gpTimber.SuspendLayout();
            this.gpPartitionDir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMaterial)).BeginInit();
            this.gpPartitionType.SuspendLayout();
            this.gpEdges.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWidth
            // 
            this.lblWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            // 
            // rbStart
            // 
            this.rbStart.BackColor = System.Drawing.Color.Transparent;
            this.rbStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbStart.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbStart.Checked = true;
            this.rbStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbStart.CheckValue = "Y";
            resources.ApplyResources(this.rbStart, "rbStart");
            this.rbStart.Name = "rbStart";
            this.rbStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbStart.TabStop = false;
            this.rbStart.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // gpTimber
            // 
            this.gpTimber.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpTimber.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpTimber.Controls.Add(this.lblFalz);
            this.gpTimber.Controls.Add(this.dbFalz);
            this.gpTimber.Controls.Add(this.lblBandWidth);
            this.gpTimber.Controls.Add(this.dbBandWidth);
            this.gpTimber.Controls.Add(this.lblMinWidth);
            this.gpTimber.Controls.Add(this.dbMinWidth);
            this.gpTimber.Controls.Add(this.lblEndWidth);
            this.gpTimber.Controls.Add(this.dbEndWidth);
            this.gpTimber.Controls.Add(this.lblThick);
            this.gpTimber.Controls.Add(this.dbThick);
            this.gpTimber.Controls.Add(this.lblStartWidth);
            this.gpTimber.Controls.Add(this.dbStartWidth);
            this.gpTimber.Controls.Add(this.lblWidth);
            this.gpTimber.Controls.Add(this.dbWidth);
            resources.ApplyResources(this.gpTimber, "gpTimber");
            this.gpTimber.Name = "gpTimber";
            this.gpTimber.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpTimber.Style.BackColorGradientAngle = 90;
            this.gpTimber.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpTimber.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTimber.Style.BorderBottomWidth = 1;
            this.gpTimber.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpTimber.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTimber.Style.BorderLeftWidth = 1;
            this.gpTimber.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTimber.Style.BorderRightWidth = 1;
            this.gpTimber.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTimber.Style.BorderTopWidth = 1;
            this.gpTimber.Style.CornerDiameter = 4;
            this.gpTimber.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpTimber.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpTimber.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpTimber.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpTimber.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpTimber.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblFalz
            // 
            this.lblFalz.BackColor = System.Drawing.Color.Transparent;
            this.lblFalz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblFalz, "lblFalz");
            this.lblFalz.Name = "lblFalz";
            // 
            // dbFalz
            // 
            this.dbFalz.CreateMeasureText = true;
            this.dbFalz.decimalPlaces = 0;
            this.dbFalz.dValue = 0D;
            resources.ApplyResources(this.dbFalz, "dbFalz");
            this.dbFalz.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbFalz.Name = "dbFalz";
            this.dbFalz.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblBandWidth
            // 
            this.lblBandWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblBandWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblBandWidth, "lblBandWidth");
            this.lblBandWidth.Name = "lblBandWidth";
            // 
            // dbBandWidth
            // 
            this.dbBandWidth.CreateMeasureText = true;
            this.dbBandWidth.decimalPlaces = 0;
            this.dbBandWidth.dValue = 0D;
            resources.ApplyResources(this.dbBandWidth, "dbBandWidth");
            this.dbBandWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbBandWidth.Name = "dbBandWidth";
            this.dbBandWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblMinWidth
            // 
            this.lblMinWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblMinWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMinWidth, "lblMinWidth");
            this.lblMinWidth.Name = "lblMinWidth";
            // 
            // dbMinWidth
            // 
            this.dbMinWidth.CreateMeasureText = true;
            this.dbMinWidth.decimalPlaces = 0;
            this.dbMinWidth.dValue = 0D;
            resources.ApplyResources(this.dbMinWidth, "dbMinWidth");
            this.dbMinWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbMinWidth.Name = "dbMinWidth";
            this.dbMinWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblEndWidth
            // 
            this.lblEndWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblEndWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblEndWidth, "lblEndWidth");
            this.lblEndWidth.Name = "lblEndWidth";
            // 
            // dbEndWidth
            // 
            this.dbEndWidth.CreateMeasureText = true;
            this.dbEndWidth.decimalPlaces = 0;
            this.dbEndWidth.dValue = 0D;
            resources.ApplyResources(this.dbEndWidth, "dbEndWidth");
            this.dbEndWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEndWidth.Name = "dbEndWidth";
            this.dbEndWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblThick
            // 
            this.lblThick.BackColor = System.Drawing.Color.Transparent;
            this.lblThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblThick, "lblThick");
            this.lblThick.Name = "lblThick";
            // 
            // dbThick
            // 
            this.dbThick.CreateMeasureText = true;
            this.dbThick.decimalPlaces = 0;
            this.dbThick.dValue = 0D;
            resources.ApplyResources(this.dbThick, "dbThick");
            this.dbThick.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbThick.Name = "dbThick";
            this.dbThick.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblStartWidth
            // 
            this.lblStartWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblStartWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblStartWidth, "lblStartWidth");
            this.lblStartWidth.Name = "lblStartWidth";
            // 
            // dbStartWidth
            // 
            this.dbStartWidth.CreateMeasureText = true;
            this.dbStartWidth.decimalPlaces = 0;
            this.dbStartWidth.dValue = 0D;
            resources.ApplyResources(this.dbStartWidth, "dbStartWidth");
            this.dbStartWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbStartWidth.Name = "dbStartWidth";
            this.dbStartWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // dbWidth
            // 
            this.dbWidth.CreateMeasureText = true;
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0D;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidth.Name = "dbWidth";
            // 
            // gpPartitionDir
            // 
            this.gpPartitionDir.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPartitionDir.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPartitionDir.Controls.Add(this.rbEnd);
            this.gpPartitionDir.Controls.Add(this.rbMiddle);
            this.gpPartitionDir.Controls.Add(this.rbStart);
            resources.ApplyResources(this.gpPartitionDir, "gpPartitionDir");
            this.gpPartitionDir.Name = "gpPartitionDir";
            this.gpPartitionDir.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPartitionDir.Style.BackColorGradientAngle = 90;
            this.gpPartitionDir.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPartitionDir.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartitionDir.Style.BorderBottomWidth = 1;
            this.gpPartitionDir.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPartitionDir.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartitionDir.Style.BorderLeftWidth = 1;
            this.gpPartitionDir.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartitionDir.Style.BorderRightWidth = 1;
            this.gpPartitionDir.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartitionDir.Style.BorderTopWidth = 1;
            this.gpPartitionDir.Style.CornerDiameter = 4;
            this.gpPartitionDir.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPartitionDir.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPartitionDir.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPartitionDir.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPartitionDir.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPartitionDir.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbEnd
            // 
            this.rbEnd.BackColor = System.Drawing.Color.Transparent;
            this.rbEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbEnd.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbEnd, "rbEnd");
            this.rbEnd.Name = "rbEnd";
            this.rbEnd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbEnd.TabStop = false;
            this.rbEnd.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbMiddle
            // 
            this.rbMiddle.BackColor = System.Drawing.Color.Transparent;
            this.rbMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbMiddle, "rbMiddle");
            this.rbMiddle.Name = "rbMiddle";
            this.rbMiddle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbMiddle.TabStop = false;
            this.rbMiddle.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // picMaterial
            // 
            resources.ApplyResources(this.picMaterial, "picMaterial");
            this.picMaterial.Name = "picMaterial";
            this.picMaterial.TabStop = false;
            this.picMaterial.Click += new System.EventHandler(this.picMaterial_Click);
            // 
            // gpPartitionType
            // 
            this.gpPartitionType.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPartitionType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPartitionType.Controls.Add(this.rbCirca);
            this.gpPartitionType.Controls.Add(this.rbFix);
            resources.ApplyResources(this.gpPartitionType, "gpPartitionType");
            this.gpPartitionType.Name = "gpPartitionType";
            this.gpPartitionType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPartitionType.Style.BackColorGradientAngle = 90;
            this.gpPartitionType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPartitionType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartitionType.Style.BorderBottomWidth = 1;
            this.gpPartitionType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPartitionType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartitionType.Style.BorderLeftWidth = 1;
            this.gpPartitionType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartitionType.Style.BorderRightWidth = 1;
            this.gpPartitionType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartitionType.Style.BorderTopWidth = 1;
            this.gpPartitionType.Style.CornerDiameter = 4;
            this.gpPartitionType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPartitionType.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPartitionType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPartitionType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPartitionType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPartitionType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbCirca
            // 
            this.rbCirca.BackColor = System.Drawing.Color.Transparent;
            this.rbCirca.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbCirca.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbCirca, "rbCirca");
            this.rbCirca.Name = "rbCirca";
            this.rbCirca.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbCirca.TabStop = false;
            this.rbCirca.CheckedChanged += new System.EventHandler(this.rbFix_CheckedChanged);
            // 
            // rbFix
            // 
            this.rbFix.BackColor = System.Drawing.Color.Transparent;
            this.rbFix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbFix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbFix.Checked = true;
            this.rbFix.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbFix.CheckValue = "Y";
            resources.ApplyResources(this.rbFix, "rbFix");
            this.rbFix.Name = "rbFix";
            this.rbFix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbFix.TabStop = false;
            this.rbFix.CheckedChanged += new System.EventHandler(this.rbFix_CheckedChanged);
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMaterial, "lblMaterial");
            this.lblMaterial.Name = "lblMaterial";
            // 
            // lblMatName
            // 
            this.lblMatName.BackColor = System.Drawing.Color.Transparent;
            this.lblMatName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMatName, "lblMatName");
            this.lblMatName.Name = "lblMatName";
            // 
            // gpEdges
            // 
            this.gpEdges.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpEdges.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpEdges.Controls.Add(this.lblPultFirst);
            this.gpEdges.Controls.Add(this.dbPultFirst);
            this.gpEdges.Controls.Add(this.lblArris);
            this.gpEdges.Controls.Add(this.dbArris);
            this.gpEdges.Controls.Add(this.lblValley);
            this.gpEdges.Controls.Add(this.dbValley);
            this.gpEdges.Controls.Add(this.lblEaves);
            this.gpEdges.Controls.Add(this.dbEaves);
            this.gpEdges.Controls.Add(this.lblRidge);
            this.gpEdges.Controls.Add(this.dbRidge);
            resources.ApplyResources(this.gpEdges, "gpEdges");
            this.gpEdges.Name = "gpEdges";
            this.gpEdges.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpEdges.Style.BackColorGradientAngle = 90;
            this.gpEdges.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpEdges.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEdges.Style.BorderBottomWidth = 1;
            this.gpEdges.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpEdges.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEdges.Style.BorderLeftWidth = 1;
            this.gpEdges.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEdges.Style.BorderRightWidth = 1;
            this.gpEdges.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEdges.Style.BorderTopWidth = 1;
            this.gpEdges.Style.CornerDiameter = 4;
            this.gpEdges.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEdges.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpEdges.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpEdges.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpEdges.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEdges.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblPultFirst
            // 
            this.lblPultFirst.BackColor = System.Drawing.Color.Transparent;
            this.lblPultFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPultFirst, "lblPultFirst");
            this.lblPultFirst.Name = "lblPultFirst";
            // 
            // dbPultFirst
            // 
            this.dbPultFirst.CreateMeasureText = true;
            this.dbPultFirst.decimalPlaces = 0;
            this.dbPultFirst.dValue = 0D;
            resources.ApplyResources(this.dbPultFirst, "dbPultFirst");
            this.dbPultFirst.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPultFirst.Name = "dbPultFirst";
            this.dbPultFirst.Leave += new System.EventHandler(this.db_EdgesLeave);
            // 
            // lblArris
            // 
            this.lblArris.BackColor = System.Drawing.Color.Transparent;
            this.lblArris.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblArris, "lblArris");
            this.lblArris.Name = "lblArris";
            // 
            // dbArris
            // 
            this.dbArris.CreateMeasureText = true;
            this.dbArris.decimalPlaces = 0;
            this.dbArris.dValue = 0D;
            resources.ApplyResources(this.dbArris, "dbArris");
            this.dbArris.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbArris.Name = "dbArris";
            this.dbArris.Leave += new System.EventHandler(this.db_EdgesLeave);
            // 
            // lblValley
            // 
            this.lblValley.BackColor = System.Drawing.Color.Transparent;
            this.lblValley.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblValley, "lblValley");
            this.lblValley.Name = "lblValley";
            // 
            // dbValley
            // 
            this.dbValley.CreateMeasureText = true;
            this.dbValley.decimalPlaces = 0;
            this.dbValley.dValue = 0D;
            resources.ApplyResources(this.dbValley, "dbValley");
            this.dbValley.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbValley.Name = "dbValley";
            this.dbValley.Leave += new System.EventHandler(this.db_EdgesLeave);
            // 
            // lblEaves
            // 
            this.lblEaves.BackColor = System.Drawing.Color.Transparent;
            this.lblEaves.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblEaves, "lblEaves");
            this.lblEaves.Name = "lblEaves";
            // 
            // dbEaves
            // 
            this.dbEaves.CreateMeasureText = true;
            this.dbEaves.decimalPlaces = 0;
            this.dbEaves.dValue = 0D;
            resources.ApplyResources(this.dbEaves, "dbEaves");
            this.dbEaves.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEaves.Name = "dbEaves";
            this.dbEaves.Leave += new System.EventHandler(this.db_EdgesLeave);
            // 
            // lblRidge
            // 
            this.lblRidge.BackColor = System.Drawing.Color.Transparent;
            this.lblRidge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblRidge, "lblRidge");
            this.lblRidge.Name = "lblRidge";
            // 
            // dbRidge
            // 
            this.dbRidge.CreateMeasureText = true;
            this.dbRidge.decimalPlaces = 0;
            this.dbRidge.dValue = 0D;
            resources.ApplyResources(this.dbRidge, "dbRidge");
            this.dbRidge.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbRidge.Name = "dbRidge";
            this.dbRidge.Leave += new System.EventHandler(this.db_EdgesLeave);
            // 
            // chBAdjustToFaces
            // 
            this.chBAdjustToFaces.BackColor = System.Drawing.Color.Transparent;
            this.chBAdjustToFaces.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBAdjustToFaces, "chBAdjustToFaces");
            this.chBAdjustToFaces.Name = "chBAdjustToFaces";
            this.chBAdjustToFaces.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBAdjustToFaces.TabStop = false;
            this.chBAdjustToFaces.CheckedChanged += new System.EventHandler(this.chBAdjustToFaces_CheckedChanged);
            // 
            // lblHafter
            // 
            this.lblHafter.BackColor = System.Drawing.Color.Transparent;
            this.lblHafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHafter, "lblHafter");
            this.lblHafter.Name = "lblHafter";
            // 
            // dbHafter
            // 
            this.dbHafter.CreateMeasureText = true;
            this.dbHafter.decimalPlaces = 0;
            this.dbHafter.dValue = 0D;
            resources.ApplyResources(this.dbHafter, "dbHafter");
            this.dbHafter.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHafter.Name = "dbHafter";
            // 
            // CreateCurvedSheetsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.lblHafter);
            this.Controls.Add(this.dbHafter);
            this.Controls.Add(this.chBAdjustToFaces);
            this.Controls.Add(this.gpEdges);
            this.Controls.Add(this.lblMatName);
            this.Controls.Add(this.lblMaterial);
            this.Controls.Add(this.gpPartitionType);
            this.Controls.Add(this.picMaterial);
            this.Controls.Add(this.gpPartitionDir);
            this.Controls.Add(this.gpTimber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateCurvedSheetsDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CreateCurvedSheetsDlg_Load);
            this.Controls.SetChildIndex(this.gpTimber, 0);
            this.Controls.SetChildIndex(this.gpPartitionDir, 0);
            this.Controls.SetChildIndex(this.picMaterial, 0);
            this.Controls.SetChildIndex(this.gpPartitionType, 0);
            this.Controls.SetChildIndex(this.lblMaterial, 0);
            this.Controls.SetChildIndex(this.lblMatName, 0);
            this.Controls.SetChildIndex(this.gpEdges, 0);
            this.Controls.SetChildIndex(this.chBAdjustToFaces, 0);
            this.Controls.SetChildIndex(this.dbHafter, 0);
            this.Controls.SetChildIndex(this.lblHafter, 0);
            this.gpTimber.ResumeLayout(false);
            this.gpTimber.PerformLayout();
            this.gpPartitionDir.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picMaterial)).EndInit();
            this.gpPartitionType.ResumeLayout(false);
            this.gpEdges.ResumeLayout(false);
            this.gpEdges.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
