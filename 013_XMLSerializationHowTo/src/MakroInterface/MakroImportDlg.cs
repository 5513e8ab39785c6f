/*
 * A dialog that loads a macro file into an NC tree, previews it in a 3D view and saves it as a
 * .vma XML file under a Makro folder. Browsing to a file calls GetTreeFromMakro. That method
 * deserializes the file into a DOCUMENT, upgrades older versions through the shared transformator,
 * and hands the result to addPolygonFromDocument. addPolygonFromDocument turns each model section
 * into tree nodes through readPoly (surfaces) and setLine (lines). readPoly merges coplanar faces
 * that share a point via UnionValidFaces before it creates a surface. Import writes the chosen
 * machine number and the preview's reference point back into the same tree (mTree) and saves it,
 * so browsing must come first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System.ComponentModel;
using DevComponents.DotNetBar;
using BeaverRes;
using XmlSerialization2011;
using MakroInterface.MakroSupport;

namespace MakroInterface
{
    /// <summary>
    /// Summary description for MakroImportDlg.
    /// </summary>
    [Serializable]
    public class MakroImportDlg : DevComponents.DotNetBar.Office2007Form
    {
        #region Control
        private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.Controls.TextBoxX tbData;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.ButtonX btnBrows;
        private DevComponents.DotNetBar.ButtonX btnImport;
        private DevComponents.DotNetBar.Controls.TextBoxX tbName;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX cboDatName;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDateiImport;
        /// <summary>
        /// Zero means the logical client node for the current document has not been created yet;
        /// readPoly creates it and increments this, and addPolygonFromDocument sets it back to zero
        /// when it finishes.
        /// </summary>
        private int helperIndex;
        private StringManager mStrMan;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboMakroTypes;
        private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.ButtonX cancle;
        #endregion

        /// <summary>
        /// Tree built from the selected file; the preview, the reference point and the save all
        /// work on this instance, and every browse replaces it.
        /// </summary>
        private MCppLink.NCTreeStructW mTree;

        /// <summary>
        /// Default target folder for imports, built once in the constructor and always ending with
        /// a backslash.
        /// </summary>
        private string mDPath;

        /// <summary>
        /// Source file path; null or empty makes the loading and import code use tbData.Text
        /// instead.
        /// </summary>
        private string mPath = "";

        /// <summary>
        /// Subfolder below the Makro folder; when it is empty the import saves into mDPath.
        /// </summary>
        private string mGroupPath = string.Empty;

        private BeaverView3DCrtl.BeaverView3DControl bv3dcVorschau;

        /// <summary>
        /// Supplies the combo entries and the lookups between type name and machine number.
        /// </summary>
        private MakroTypes mTypeList;

        /// <summary>
        /// Last deserialized document; GetTreeFromMakro overwrites it on every load.
        /// </summary>
        private DOCUMENT mDocument = new DOCUMENT();

        /// <summary>
        /// Write-only; set it before the import to save into that group folder instead of mDPath.
        /// </summary>
        public string Group
        {
            set { mGroupPath = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MakroImportDlg(StringManager strMan, MakroTypes typeList)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // A missing string manager or type list is replaced by a new default one, so the code
            // below never sees null.
            if (strMan != null)
                mStrMan = strMan;
            else
                mStrMan = new StringManager();

            if (typeList != null)
                mTypeList = typeList;
            else
                mTypeList = new MakroTypes(mStrMan);

            // Each combo item is a Control whose Text is the type name and whose Tag is the
            // machine number; the combo's DisplayMember "Text" shows the name, and btnImport maps
            // the Text back with findMNr.
            for (int i = 0; i < mTypeList.MakroTypeList.Count; i++)
            {
                Control itm = new Control(mTypeList.MakroTypeList[i].Name);
                itm.Tag = mTypeList.MakroTypeList[i].mMaschineNumber;
                cboMakroTypes.Items.Add(itm);
            }

            // For example, program path "C:\p\bin\" and a localized value "Import" give
            // "C:\p\bin\..\Makro\Import\".
            mDPath = BeaverDll.Common.Globals.mProgramPath + "..\\Makro\\" + mStrMan.GetString("lastImport") + "\\";
            bv3dcVorschau.showRefPointMenuItem = true;
        }

        private void btnBrows_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Opens one level above mDPath and offers .xml and .vma files.
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.ShowHelp = true;
                ofd.InitialDirectory = mDPath + "\\..\\";

                ofd.Filter = @"Raltalia Makro (*.xml)|*.xml|Calmevex Makros (*.vma)|*.vma";

                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tbData.Text = ofd.FileName;
                    // Clearing mPath makes GetTreeFromMakro read the path just put into tbData.
                    mPath = null;

                    mTree = GetTreeFromMakro();
                    // The root node is made current, so the machine number read for the combo
                    // comes from the root.
                    mTree.NODE_SetAsCurrent(0);
                    int client = mTree.NODE_ClientSetAsCurrent(0);
					cboMakroTypes.SelectedItem = mTypeList.findName(mTree.NODE_GetMachineNumber());

                    // A -1 from selecting client 0 is treated as an unreadable file; the combo has
                    // already been set, but the preview, the name and the Import button are left
                    // as they were.
                    if (client == -1)
                    {
                        MessageBox.Show(mStrMan.GetString("FormFale"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The reference point is read into the preview control before the tree is
                    // shown.
                    GetRefpointFromTree();

                    bv3dcVorschau.ShowNcTree(mTree, new fXYZ(0, 0, 0), new VisualAngles(19.0, 19.0), 0);
                    // Runs the name handler directly so tbName gets the file's base name. That
                    // assignment fires tbName_TextChanged, which unchecks cboDatName, so the next
                    // line checks it again.
                    checkBoxX1_CheckedChanged(null, null);
                    cboDatName.Checked = true;
                    btnImport.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        private void btnImport_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Without a type the machine number cannot be looked up, so the import stops with
                // a warning.
                if (cboMakroTypes.SelectedItem == null)
                {
                    MessageBox.Show(mStrMan.GetString("ChoosType"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string path = "";
                // Falls back to the file shown in the text box when no path was set
                // programmatically.
                if (mPath == null || mPath == "" || mPath == string.Empty)
                    mPath = tbData.Text;
                // Nothing is saved unless a tree was loaded.
                if (mTree != null)
                {
                    if (mGroupPath == string.Empty || mGroupPath == "")
                    {
                        if (!Directory.Exists(mDPath))
                            Directory.CreateDirectory(mDPath);

                        // When checked, the file name comes from the source file. For example,
                        // "C:\in\door.xml" gives mDPath + "door.vma"; otherwise tbName supplies
                        // the name.
                        if (cboDatName.Checked)
                            path = mDPath + getName(mPath) + ".vma";
                        else
                            path = mDPath + "\\" + tbName.Text + ".vma";
                    }
                    else
                    {
                        // The group folder is created on demand, next to the default import
                        // folders under Makro.
                        if (!Directory.Exists(Globals.mProgramPath + "..\\Makro\\" + mGroupPath))
                            Directory.CreateDirectory(Globals.mProgramPath + "..\\Makro\\" + mGroupPath);
                        if (cboDatName.Checked)
                            path = Globals.mProgramPath + "..\\Makro\\" + mGroupPath + "\\" + getName(mPath) + ".vma";
                        else
                            path = Globals.mProgramPath + "..\\Makro\\" + mGroupPath + "\\" + tbName.Text + ".vma";
                    }

                    // The machine number must be set on the root node, so the root is made current
                    // first; the reference point is then written before SaveAsXML, so both are
                    // part of the saved file.
                    mTree.NODE_SetAsCurrent(0);
                    mTree.NODE_SetMachineNumber(mTypeList.findMNr(((cboMakroTypes.SelectedItem as Control).Text)));
                    SetRefpointFromTree();
                    if (mTree.SaveAsXML(path))
						MessageBoxEx.Show(mStrMan.GetString("MacroImported"));
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Takes the text after the last backslash and cuts it at its first dot, e.g.
        /// "C:\m\door.v2.xml" gives "door"; forward slashes are not treated as separators.
        /// </summary>
        private static string getName(string p)
        {
            string[] s = p.Split(new char[] { '\\' });
            string[] a = s[s.Length - 1].Split(new char[] { '.' });
            return a[0];
        }

        /// <summary>
        /// Splits on slashes, backslashes and dots and takes the second-to-last piece, e.g.
        /// "C:\m\door.xml" gives "door". For "a.b.xml" this gives "b", whereas getName gives "a".
        /// </summary>
        private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
        {
            if (cboDatName.Checked && tbData.Text != "")
            {
                string[] strings = tbData.Text.Split(new char[] { '/', '\\', '.' });
                tbName.Text = strings[strings.Length - 2];
                return;
            }
        }

        private MCppLink.NCTreeStructW GetTreeFromMakro()
        {
            try
            {
                // A fresh tree is assigned to the field, because addPolygonFromDocument and
                // readPoly write into mTree rather than into a returned value.
                mTree = new MCppLink.NCTreeStructW();

                string path = "";

                if (mPath != null && mPath != string.Empty && mPath != "")
                {
                    mDocument = DOCUMENT.DeserializeObjekt(mPath);
                    path = mPath;
                }
                else
                {
                    mDocument = DOCUMENT.DeserializeObjekt(tbData.Text);
                    path = tbData.Text;
                }

                // When deserialization yields no document, the tree's own XML loader reads the
                // file instead.
                if (mDocument == null)
                {
                    mTree.LoadFromXML(path);
                    return mTree;
                }

                // Any version string other than "2011" is converted in place from its numeric
                // version to 2011 and the file is read again. A failed conversion returns a new
                // empty tree, and a non-numeric version makes int.Parse throw into the catch
                // below.
                if (mDocument.VERSION.info_1 != "2011")
                {
                    string pa;
                    // The conversion path prefers the text box, whereas the read above prefers
                    // mPath.
                    if (tbData.Text != null && tbData.Text != "" && tbData.Text != string.Empty)
                        pa = tbData.Text;
                    else
                        pa = mPath;
                    Transformator t = MakroAdministrateDlg.mTransformator;
                    if (t.Transformat(int.Parse(mDocument.VERSION.info_1), 2011, pa))
                        mDocument = DOCUMENT.DeserializeObjekt(pa);
                    else
                        return new MCppLink.NCTreeStructW();
                }
                return addPolygonFromDocument(mDocument);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            // Reached only after an error, so callers can receive null here.
            return null;
        }

        /// <summary>
        /// Lets other code load a file without the dialog. The private overload catches its own
        /// errors and may return null; the empty tree below only covers errors raised outside it.
        /// </summary>
        public MCppLink.NCTreeStructW GetTreeFromMakro(string path)
        {
            try
            {
                mPath = path;
                return GetTreeFromMakro();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return new MCppLink.NCTreeStructW();
        }

        /// <summary>
        /// Any change to the name, including programmatic ones, unchecks "use file name", so the
        /// import then uses tbName.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            cboDatName.Checked = false;
        }

		private void cancle_Click(object sender, System.EventArgs e)
		{
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton.
            this.Close();
		}

        /// <summary>
        /// Stores the preview's reference point multiplied by 100 as text attributes on client 0,
        /// e.g. (1.25, 0, 3) becomes "125", "0", "300"; it is skipped when selecting the client
        /// returns zero or less.
        /// </summary>
        private void SetRefpointFromTree()
        {
            mTree.NODE_SetAsCurrent(0);
            if (mTree.NODE_ClientSetAsCurrent(0) > 0)
            {
                VecXYZ p = bv3dcVorschau.mRefPoint * 100;

                mTree.NODE_AttribSet("RefPointX", p.X.ToString(), false);
                mTree.NODE_AttribSet("RefPointY", p.Y.ToString(), false);
                mTree.NODE_AttribSet("RefPointZ", p.Z.ToString(), false);
            }
        }

        /// <summary>
        /// Inverse of SetRefpointFromTree: attributes are scaled by 0.01 into the preview's
        /// reference point, which is then registered with the view. A null tree or a failed client
        /// selection leaves the view unchanged.
        /// </summary>
        private void GetRefpointFromTree()
        {
            try
            {
                if (mTree != null)
                {
                    mTree.NODE_SetAsCurrent(0);
                    if (mTree.NODE_ClientSetAsCurrent(0) > 0)
                    {
                        VecXYZ p = new VecXYZ();
                        p.X = MakroAdministrateDlg.GetAttibuteDouble(mTree, "RefPointX") * 0.01;
                        p.Y = MakroAdministrateDlg.GetAttibuteDouble(mTree, "RefPointY") * 0.01;
                        p.Z = MakroAdministrateDlg.GetAttibuteDouble(mTree, "RefPointZ") * 0.01;

                        bv3dcVorschau.mRefPoint = p;

                        bv3dcVorschau.AddRefPointToTheRunnings();
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        #region Dispose

        /// <summary>
        /// Disposes the designer container only on explicit disposal, before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != components)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakroImportDlg));
            BeaverDll.Common.fXYZ fxyz1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.tbData = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnBrows = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnImport = new DevComponents.DotNetBar.ButtonX();
            this.tbName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.cboDatName = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpDateiImport = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cboMakroTypes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.cancle = new DevComponents.DotNetBar.ButtonX();
            this.bv3dcVorschau = new BeaverView3DCrtl.BeaverView3DControl();
            this.gpDateiImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbData
            // 
            resources.ApplyResources(this.tbData, "tbData");
            this.tbData.Border.Class = "TextBoxBorder";
            this.tbData.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbData.Name = "tbData";
            // 
            // btnBrows
            // 
            this.btnBrows.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnBrows, "btnBrows");
            this.btnBrows.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrows.Name = "btnBrows";
            this.btnBrows.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBrows.Click += new System.EventHandler(this.btnBrows_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.SingleLineColor = System.Drawing.Color.Transparent;
            // 
            // btnImport
            // 
            this.btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnImport.Name = "btnImport";
            this.btnImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.Name = "tbName";
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.SingleLineColor = System.Drawing.Color.Transparent;
            // 
            // cboDatName
            // 
            resources.ApplyResources(this.cboDatName, "cboDatName");
            this.cboDatName.BackColor = System.Drawing.Color.Transparent;
            this.cboDatName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cboDatName.Checked = true;
            this.cboDatName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboDatName.CheckValue = "Y";
            this.cboDatName.Name = "cboDatName";
            this.cboDatName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboDatName.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // gpDateiImport
            // 
            resources.ApplyResources(this.gpDateiImport, "gpDateiImport");
            this.gpDateiImport.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDateiImport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpDateiImport.Controls.Add(this.cboMakroTypes);
            this.gpDateiImport.Controls.Add(this.labelX3);
            this.gpDateiImport.Controls.Add(this.labelX1);
            this.gpDateiImport.Controls.Add(this.cboDatName);
            this.gpDateiImport.Controls.Add(this.btnBrows);
            this.gpDateiImport.Controls.Add(this.labelX2);
            this.gpDateiImport.Controls.Add(this.tbData);
            this.gpDateiImport.Controls.Add(this.tbName);
            this.gpDateiImport.Name = "gpDateiImport";
            this.gpDateiImport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDateiImport.Style.BackColorGradientAngle = 90;
            this.gpDateiImport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDateiImport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDateiImport.Style.BorderBottomWidth = 1;
            this.gpDateiImport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDateiImport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDateiImport.Style.BorderLeftWidth = 1;
            this.gpDateiImport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDateiImport.Style.BorderRightWidth = 1;
            this.gpDateiImport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDateiImport.Style.BorderTopWidth = 1;
            this.gpDateiImport.Style.CornerDiameter = 4;
            this.gpDateiImport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDateiImport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpDateiImport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpDateiImport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDateiImport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cboMakroTypes
            // 
            resources.ApplyResources(this.cboMakroTypes, "cboMakroTypes");
            this.cboMakroTypes.DisplayMember = "Text";
            this.cboMakroTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMakroTypes.FormattingEnabled = true;
            this.cboMakroTypes.Name = "cboMakroTypes";
            this.cboMakroTypes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.SingleLineColor = System.Drawing.Color.Transparent;
            // 
            // cancle
            // 
            this.cancle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cancle, "cancle");
            this.cancle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancle.Name = "cancle";
            this.cancle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancle.Click += new System.EventHandler(this.cancle_Click);
            // 
            // bv3dcVorschau
            // 
            resources.ApplyResources(this.bv3dcVorschau, "bv3dcVorschau");
            this.bv3dcVorschau.BackColor = System.Drawing.Color.AliceBlue;
            this.bv3dcVorschau.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bv3dcVorschau.command = null;
            this.bv3dcVorschau.displayMode = BeaverDll.eDisplayModes.EMODE_AXONOMETRIE_XYZ;
            this.bv3dcVorschau.IsCalledFromDormebex = false;
            this.bv3dcVorschau.Name = "bv3dcVorschau";
            this.bv3dcVorschau.objectOrigin = fxyz1;
            this.bv3dcVorschau.ShowContextMenu = true;
            this.bv3dcVorschau.visualDirection = visualAngles1;
            this.bv3dcVorschau.zoomFactor = 1F;
            // 
            // MakroImportDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.cancle;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.bv3dcVorschau);
            this.Controls.Add(this.cancle);
            this.Controls.Add(this.gpDateiImport);
            this.Controls.Add(this.btnImport);
            this.DoubleBuffered = true;
            this.Name = "MakroImportDlg";
            this.ShowIcon = false;
            this.gpDateiImport.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Walks the document's model sections and checks each one as a macro, then as a
        /// polyhedron, then as a macro placement; only the first match is handled. It builds nodes
        /// into mTree and returns mTree even after an error.
        /// </summary>
        public MCppLink.NCTreeStructW addPolygonFromDocument(XmlSerialization2011.DOCUMENT docMakro)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                for (int i = 0; i < docMakro.MODEL_SECTION.Length; i++)
                {
                    CNOI_BasisPolyhedron3D polZ = docMakro.MODEL_SECTION[i] as CNOI_BasisPolyhedron3D;
                    CNOI_BasisMacro macro = docMakro.MODEL_SECTION[i] as CNOI_BasisMacro;
                    CNOI_BasisMacroPlacement macroZ = docMakro.MODEL_SECTION[i] as CNOI_BasisMacroPlacement;
                    if (macro != null)
                    {
                        CNOI_BasisMacroStyle style = macro.BASIS_MACRO_STYLE;
                        if (style != null)
                        {
                            double xr = (double)style.INSERT_POINT.x;
                            double yr = (double)style.INSERT_POINT.y;
                            double zr = (double)style.INSERT_POINT.z;
                        }
                        CNOI_CommonStyle cs = macro.COMMON_STYLE;
                        Color c = getColorFromStyle(cs);
                        // Every slide switches placing off, and its objects are read only if the
                        // "AUXILIARY_LINE" component can be selected.
                        for (int o = 0; o < macro.BASIS_OWNED_MACRO_SLIDES.Length; o++)
                        {
                            mTree.SetPlacingTyp(false);
                            if (mTree.NODE_SelectComponent("AUXILIARY_LINE"))
                                for (int l = 0; l < macro.BASIS_OWNED_MACRO_SLIDES[o].OBJECTS.Length; l++)
                                {
                                    CNOI_BasisLine2D line2D = macro.BASIS_OWNED_MACRO_SLIDES[o].OBJECTS[l] as CNOI_BasisLine2D;
                                    CNOI_BasisPolyhedron3D pol = macro.BASIS_OWNED_MACRO_SLIDES[o].OBJECTS[l] as CNOI_BasisPolyhedron3D;
                                    CNOI_BasisMacroSlide macroSlide = macro.BASIS_OWNED_MACRO_SLIDES[o].OBJECTS[l] as CNOI_BasisMacroSlide;
                                    if (line2D != null)
                                    {
                                        GEOMETRY geo = line2D.GEOMETRY;
                                        if (geo != null)
                                        {
                                            CNOI_GeoLine2D l2D = geo.Item as CNOI_GeoLine2D;
                                            if (l2D != null)
                                            {
                                                // Coordinates go through round (scaled by 0.1) and z
                                                // is set to zero; end and start are swapped here and
                                                // swapped again in the call, so the line runs from
                                                // start to end.
                                                VecXYZ p1 = new VecXYZ(round(l2D.END_POINT.x.ToString()), round(l2D.END_POINT.y.ToString()), 0);
                                                VecXYZ p2 = new VecXYZ(round(l2D.START_POINT.x.ToString()), round(l2D.START_POINT.y.ToString()), 0);
                                                setLine(p2, p1, c);
                                            }
                                        }
                                    }
                                    else if (macroSlide != null)
                                    {
                                        // Every polyhedron of the nested slide is read.
                                        foreach (CNOI_Model slideObj in macroSlide.OBJECTS)
                                        {
                                            CNOI_BasisPolyhedron3D slidePol = slideObj as CNOI_BasisPolyhedron3D;
                                            CNOI_GeoPolyhedron3D xslidePol = slidePol != null ? slidePol.GEOMETRY.Item as CNOI_GeoPolyhedron3D : null;
                                            if (xslidePol != null)
                                            {
                                                // c is overwritten by polyhedron colors here and
                                                // below, so later 2D lines of the same macro use the
                                                // most recent polyhedron's color.
                                                c = getColorFromStyle(slidePol.COMMON_STYLE);
                                                readPoly(xslidePol, c, docMakro.Texture);
                                            }
                                        }
                                    }
                                    if (pol != null)
                                    {
                                        string _tex = pol.TEXTURE_3D_DEFINITION;
                                        CNOI_GeoPolyhedron3D xpol = pol.GEOMETRY.Item as CNOI_GeoPolyhedron3D;
                                        c = getColorFromStyle(pol.COMMON_STYLE);
                                        if (xpol != null)
                                        {
                                            readPoly(xpol, c, docMakro.Texture);
                                        }
                                    }
                                }
                        }
                    }

                    else if (polZ != null)
                    {
                        CNOI_CommonStyle cs = polZ.COMMON_STYLE;
                        Color c = getColorFromStyle(cs);
                        CNOI_GeoPolyhedron3D pol = polZ.GEOMETRY.Item as CNOI_GeoPolyhedron3D;

                        if (pol != null)
                        {
                            // A document without a texture passes an empty texture name.
                            if (docMakro.Texture != null)
                                readPoly(pol, c, docMakro.Texture);
                            else
                                readPoly(pol, c, "");
                        }
                    }
                    else if (macroZ != null)
                    {
                        // Only the first three columns are used: rows one to three form the
                        // rotation part and row four the translation of the Matrix43.
                        double d11 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m11;
                        double d12 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m12;
                        double d13 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m13;
                        double d14 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m14;

                        double d21 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m21;
                        double d22 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m22;
                        double d23 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m23;
                        double d24 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m24;

                        double d31 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m31;
                        double d32 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m32;
                        double d33 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m33;
                        double d34 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m34;

                        double d41 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m41;
                        double d42 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m42;
                        double d43 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m43;
                        double d44 = macroZ.BASIS_MACROPLACEMENT_STYLE.GEO_MATRIX_4X4.m44;

                        BeaverDll.Common.Matrix43 m = new BeaverDll.Common.Matrix43(d11, d12, d13, d21, d22, d23, d31, d32, d33, d41, d42, d43);

                        // The matrix is set on the node that is current at this point, before the
                        // root is made current for the machine number.
                        mTree.NODE_SetMatrix(m.ConvertW());

                        int subType =int.Parse( macroZ.BASIS_MACROPLACEMENT_STYLE.subType.ToString());

                        mTree.NODE_SetAsCurrent(0);

                        // Maps the placement subtype to a machine number on the root: 1011, 991,
                        // 992 and 0 each have their own number, and any other subtype leaves it
                        // unchanged.
                        if (subType == 1011)
                            mTree.NODE_SetMachineNumber(44000);
                        else if(subType == 991)
                                    mTree.NODE_SetMachineNumber(30002);
                                else if (subType == 992)
                                                mTree.NODE_SetMachineNumber(30003);
                                            else if(subType == 0)
                                                        mTree.NODE_SetMachineNumber(80260);
                    }
                }
                // The root is made current again, and helperIndex is cleared so the next document
                // creates its own client node; the finally block clears it after errors too.
                mTree.NODE_SetAsCurrent(0);
                helperIndex = 0;
                Cursor.Current = Cursors.Default;
                return mTree;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                helperIndex = 0;
            }
            return mTree;
        }

        /// <summary>
        /// Uses only red, green and blue; alpha, draw order and visibility are read but play no
        /// part. A null style gives the default Color (all zero), and a component outside 0–255
        /// makes FromArgb throw to the caller's catch.
        /// </summary>
        private Color getColorFromStyle(CNOI_CommonStyle commonStyle)
        {
            Color c = new Color();
            if (commonStyle != null)
            {
                int a = commonStyle.alpha;
                short b = commonStyle.b;
                int d = commonStyle.drawOrder;
                short g = commonStyle.g;
                int i = commonStyle.isVisible;
                short r = commonStyle.r;
                c = Color.FromArgb(int.Parse(r.ToString()), int.Parse(g.ToString()), int.Parse(b.ToString()));
            }

            return c;
        }

        /// <summary>
        /// Builds one surface solid from the polyhedron's text lists. Points are parsed first, then
        /// edges, then faces; edge references are resolved to vertices, coplanar faces are merged,
        /// and the result is placed under the document's client node with a colored material.
        /// </summary>
        private void readPoly(CNOI_GeoPolyhedron3D geo, Color c, string textureName)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                List<VecXYZ> pts = new List<VecXYZ>();

                List<List<int>> edgesList = new List<List<int>>();

                List<List<int>> faces = new List<List<int>>();

                // POINTS holds x y z triples separated by spaces. For example, "100 200 0 150.7
                // 200 0" gives (10,20,0) and (15,20,0), numbered 1 and 2.
                string[] op = geo.GEO_POINT_LIST_3D.POINTS.Split(' ');

                int pointIndex = 0;

                for (int i = 0; i < op.Length; i++)
                {
                    double x = round(op[i]);

                    x = Math.Round(x, 3);

                    i++;

                    double y = round(op[i]);
                    y = Math.Round(y, 3);

                    i++;

                    double z = round(op[i]);

                    z = Math.Round(z, 3);


                    // The pre-increment numbers points from 1, matching the 1-based indices used
                    // in the edge list; the number is also the iFlag used later to find faces that
                    // share a point.
                    pts.Add(new VecXYZ(x, y, z, ++pointIndex));
                }

                // EDGES holds pairs of 1-based point numbers; "1 2 2 3" gives edge 1 = [1,2] and
                // edge 2 = [2,3], stored at list index edge number minus one.
                string[] opEdges = geo.GEO_EDGE_LIST.EDGES.Split(' ');

                for (int i = 0; i < opEdges.Length; i++)
                {
                    int ke1 = int.Parse(opEdges[i]);
                    i++;
                    int ke2 = int.Parse(opEdges[i]);

                    edgesList.Add(new List<int>(new int[] { ke1, ke2 }));
                }

                string[] opFaces = opFaces = geo.GEO_FACE_LIST.FACES.Split(' ');


                // FACES holds a count followed by that many signed edge numbers, e.g. "3 1 2 -3".
                // The inner loop advances i after every reference except the last, so the outer
                // i++ lands on the next count.
                for (int i = 0; i < opFaces.Length; i++)
                {
                    int z = 0;
                    try
                    {
                        z = int.Parse(opFaces[i]);
                        i++;
                        List<int> fp = new List<int>();

                        while (z != 0)
                        {
                            fp.Add(int.Parse(opFaces[i]));

                            if (i < opFaces.Length)
                                if (z - 1 != 0)
                                    i++;

                            z--;
                        }
                        faces.Add(fp);
                    }
                    catch (Exception ex)
                    {
                        // Any parse error ends the face list. With exactly two points a single
                        // line is drawn if the line component can be selected; otherwise continue
                        // moves to the next token. In every other case the method returns without
                        // creating a surface.
                        if (pts.Count == 2)
                        {
                            if (!mTree.NODE_SelectComponent("AUXILIARY_LINE"))
                                continue;
                            mTree.NODE_SetAsCurrent(0);
                            setLine(pts[0], pts[1], c);
                        }
                        else
                        {
                            string s = ex.Message;
                        }
                        return;
                    }
                }


                // A positive edge number k gives edge k's second point and a negative one gives
                // its first point. With edges [1,2],[2,3],[3,1], face "1 2 3" gives points 2, 3, 1
                // and face "-1" gives point 1.
                List<List<VecXYZ>> faceList = new List<List<VecXYZ>>();

                for (int i = 0; i < faces.Count; i++)
                {
                    List<VecXYZ> _faceList = new List<VecXYZ>();

                    for (int j = 0; j < faces[i].Count; j++)
                    {
                        int z = faces[i][j];

                        if (faces[i][j] < 0)
                            z = -faces[i][j];

                        List<int> edg = edgesList[z - 1];

                        if (faces[i][j] < 0)
                            _faceList.Add(new VecXYZ(pts[edg[0] - 1]));
                        else
                            _faceList.Add(new VecXYZ(pts[edg[1] - 1]));
                    }

                    faceList.Add(_faceList);
                }
                // Adjacent faces with the same normal are merged so the surface gets fewer, larger
                // polygons.
                faceList = UnionValidFaces(faceList);

                MCppLink.PolygonArrayW pol2DA = new MCppLink.PolygonArrayW();

                foreach (List<VecXYZ> lv in faceList)
                {
                    MCppLink.PolygonW polPf = new MCppLink.PolygonW();
                    {
                        foreach (VecXYZ vs in lv)
                            polPf.Add(new MCppLink.PolyPointW(vs.X, vs.Y, vs.Z));
                    }

                    pol2DA.Add(polPf);
                }

                MCppLink.EqRayW ray = new MCppLink.EqRayW(0, 0, 0, 1, 0, 0);

                MCppLink.PolygonW pol2D = new MCppLink.PolygonW();
                // The face polygons go into Rungs3D of one wrapper polygon, which is passed to the
                // surface creation together with a ray along +x from the origin.
                pol2D.Rungs3D = pol2DA;

                int solidTag = 0;

                // The logical client, named after the source file's base name, is created only
                // once per document; every polyhedron of that document is then added under node 2.
                if (helperIndex == 0)
                {
                    mTree.NODE_CreateLogicalClient(0, getName(tbData.Text), new MCppLink.Matrix43W());
                    if (mTree.NODE_SetAsCurrent(2))
                        mTree.NODE_SetMachineNumber(80260);
                    helperIndex++;
                }
                mTree.NODE_SetAsCurrent(2);
                solidTag = mTree.NODE_CreateRoofSurface("Makro", pol2D, ray, 0, 0, 0, 0, false, true);

                if (mTree.NODE_SetAsCurrent(solidTag))
                {
                    MCppLink.SolidObjMaterialW m = new MCppLink.SolidObjMaterialW();
                    // Starts from the standard material for the texture name and falls back to a
                    // plain material. The material is then named after the color, e.g. (200,10,0)
                    // gives "RGB_200_10_0", and marked untextured.
                    if (textureName != null || textureName != string.Empty || textureName != "")
                        m = mTree.StandardMaterialCreateFrom(textureName, "Standard");

                    if (m == null)
                        m = new MCppLink.SolidObjMaterialW();

                    m.MatName = "RGB_" + c.R.ToString() + "_" + c.G.ToString() + "_" + c.B.ToString();

                    m.lIsTextured = 0;
                    m.SetColor(c.R, c.G, c.B);//set the colour

                    if (m != null)
                    {
                        mTree.NODE_SetMaterial(m);
                    }
                }

                // The solid is computed before its collection is built, and the collection only
                // when computing succeeds; the machine number is then set on whichever node is
                // current.
                if (mTree.SOLID_Compute(solidTag))
                    if (mTree.SOLID_CollectionCreate(solidTag) > 0)
                        mTree.SOLID_CollectionGetCntMaterials();
                mTree.NODE_SetMachineNumber(11002);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The fractional digits are dropped and the rest is scaled by 0.1: "123.9" gives 12.3 and
        /// "45" gives 4.5. Text that cannot be parsed is logged and gives 0.
        /// </summary>
        private double round(string zahl)
        {
            try
            {
                int index = zahl.IndexOf('.', 0);
                if (index >= 0)
                {
                    double zi =Convert.ToDouble( zahl.Substring(0, index+1))*0.1;
                    return zi;
                }

                return Convert.ToDouble(zahl) * 0.1;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return 0;
        }

        /// <summary>
        /// Places a LINE component in the z = 0 plane with X and Y floored, e.g. (12.7, -3.2)
        /// becomes (12, -4). It then gives the line the color c and a machine number, and builds
        /// its solid.
        /// </summary>
        private void setLine(VecXYZ p1, VecXYZ p2, Color c)
        {
            try
            {
                int idx_1 = mTree.NODE_PlaceComponent("LINE", new MCppLink.XYZW(Math.Floor(p1.X), Math.Floor(p1.Y), 0), new MCppLink.XYZW(Math.Floor(p2.X), Math.Floor(p2.Y), 0), 0.0, 0.0, 0.0);

                if (mTree.NODE_SetAsCurrent(idx_1))
                {
                    MCppLink.SolidObjMaterialW m = new MCppLink.SolidObjMaterialW();
                    m.MatName = "RGB_" + m.DiffuseR.ToString() + "_" + m.DiffuseG.ToString() + "_" + m.DiffuseB.ToString();

                    m.lIsTextured = 0;
                    m.SetColor(c.R, c.G, c.B);//set the colour

                    mTree.NODE_SetMaterial(m);
                    mTree.NODE_SetMachineNumber(70001);
                    if (mTree.SOLID_Compute(idx_1))
                        if (mTree.SOLID_CollectionCreate(idx_1) > 0)
                        {
                            mTree.SOLID_CollectionGetCntMaterials();
                            MCppLink.Line3DSolidObjW o = mTree.SOLID_GetLine3D(0);
                            if (o != null)
                                new Line3DObj().Create(o);
                        }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Merges f2 into f1 when both lie in the plane given by f1's first point and normal n1.
        /// Both faces are mapped into that plane's local frame and united with tolerance 1.0. The
        /// union is accepted only if it is one polygon of at least three points, after aligned
        /// points are removed, and has no fewer than one point less than either input.
        /// </summary>
        private bool UnionFaces(List<VecXYZ> f1, List<VecXYZ> f2, VecXYZ n1)
        {
            try
            {
                VecXYZ p0 = f1[0];
                MCppLink.Matrix43W m = ComputeTransformMatrix(n1, p0);
                MCppLink.Matrix43W inv = Matrix43.Invert(m).ConvertW();

                MCppLink.PolygonW ps1 = GetPolygonFromList(f1, inv);
                MCppLink.PolygonW ps2 = GetPolygonFromList(f2, inv);

                if (ps1 == null || ps2 == null)
                    return false;

                MCppLink.PolygonArrayW polygonList = new MCppLink.PolygonArrayW();
                polygonList.Add(ps1);
                polygonList.Add(ps2);
                MCppLink.PolygonArrayW un = MCppLink.PolygonW.BoolUnion(polygonList, 1.0);
                if (un == null || un.Count != 1)
                    return false;

                int psCnt1 = ps1.Count;
                int psCnt2 = ps2.Count;

                ps1 = un.Item(0);
                ps1 = ps1.DeleteAligningPoints();

                if (ps1.Count < 3)
                    return false;

                if (ps1.Count < psCnt1 - 1 || ps1.Count < psCnt2 - 1)
                    return false;

                // Union points are mapped back to 3D and keep the point number carried as their
                // tag. Points without one get the number of a matching f1 or f2 point within
                // 0.001, if there is one.
                List<VecXYZ> pa = new List<VecXYZ>();
                for (int i = 0; i < ps1.Count; i++)
                {
                    VecXYZ pt = new VecXYZ(m.MultPoint(ps1.Item(i)));
                    if (ps1.Item(i).Tag != null)
                        pt.iFlag = (int)ps1.Item(i).Tag;
                    pa.Add(pt);
                }

                foreach (VecXYZ v in pa)
                {
                    if (v.iFlag < 1)
                    {
                        bool bFlag = false;
                        foreach (VecXYZ v1 in f1)
                        {
                            if (AreTheSamePoints(v, v1, 0.001))
                            {
                                v.iFlag = v1.iFlag;
                                bFlag = true;
                                break;
                            }
                        }

                        if (!bFlag)
                            foreach (VecXYZ v2 in f2)
                            {
                                if (AreTheSamePoints(v, v2, 0.001))
                                {
                                    v.iFlag = v2.iFlag;
                                    break;
                                }
                            }
                    }
                }
                // f1 is replaced in place, so the caller's list entry now holds the merged face.
                f1.Clear();
                foreach (VecXYZ v in pa)
                    f1.Add(v);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Compares every ordered pair of faces. When two faces share a point number and their
        /// normals agree within 1e-5, UnionFaces merges them into the first, the second is removed,
        /// and the scan restarts from the first face. Opposite normals, or faces with fewer than
        /// three points (null normal), are never merged.
        /// </summary>
        private List<List<VecXYZ>> UnionValidFaces(List<List<VecXYZ>> mF)
        {
            try
            {
                if (mF == null || mF.Count < 2)
                    return mF;
                for (int i = 0; i < mF.Count; i++)
                {
                    for (int j = 0; j < mF.Count; j++)
                    {
                        if (i != j)
                        {
                            List<VecXYZ> l1 = mF[i];
                            List<VecXYZ> l2 = mF[j];
                            // True as soon as any point of one face has the same point number as
                            // any point of the other.
                            if (IsSamePointInList(l1, l2))
                            {
                                VecXYZ n2 = GetNormal(l2);
                                VecXYZ n1 = GetNormal(l1);
                                if (AreTheSamePoints(n1, n2, 0.00001))
                                {
                                    if (UnionFaces(l1, l2, n1))
                                    {
                                        mF.RemoveAt(j);
                                        i = -1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                return mF;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        
        private bool IsSamePointInList(List<VecXYZ> l1, List<VecXYZ> l2)
        {
            try
            {
                foreach (VecXYZ v1 in l1)
                {
                    foreach (VecXYZ v2 in l2)
                        if (v1.iFlag == v2.iFlag)
                            return true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Uses absolute normals, so parallel faces match whichever way they face. Fewer than two
        /// faces give null; otherwise the list passed in is returned.
        /// </summary>
        private List<List<VecXYZ>> GetHoleValidFaces(List<List<VecXYZ>> mF)
        {
            try
            {
                if (mF == null || mF.Count < 2)
                    return null;
                for (int i = 0; i < mF.Count; i++)
                {
                    List<VecXYZ> l1 = mF[i];
                    VecXYZ n1 = GetNormal(l1);
                    VecXYZ v1 = AbsVec(n1);

                    BeaverDll.Common.EqPlane p1 = new BeaverDll.Common.EqPlane(l1[1].X, l1[1].Y, l1[1].Z, n1.X, n1.Y, n1.Z);

                    for (int j = 0; j < mF.Count; j++)
                    {
                        if (i != j)
                        {
                            List<VecXYZ> l2 = mF[j];
                            VecXYZ n2 = GetNormal(l2);
                            VecXYZ v2 = AbsVec(n2);
                            if (AreTheSamePoints(v1, v2, 0.0001))
                            {
                                double d = p1.DistanceToPointAbs(l2[1]);
                            }
                        }
                    }
                }
                return mF;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Maps both faces into f1's plane and intersects them with tolerance scal. It returns
        /// whichever projected input (ps1 checked first) has exactly the points of one intersection
        /// piece within 1e-4, that is, the face lying inside the other. It returns null when no
        /// piece matches.
        /// </summary>
        private MCppLink.PolygonW GetHoleFace(List<VecXYZ> f1, List<VecXYZ> f2, double scal, VecXYZ n1)
        {
            try
            {
                VecXYZ p0 = f1[0];
                MCppLink.Matrix43W m = ComputeTransformMatrix(n1, p0);
                MCppLink.Matrix43W inv = Matrix43.Invert(m).ConvertW();

                EqPlane.GetMatrixInvers(p0, n1).ConvertW();

                MCppLink.PolygonW ps1 = GetPolygonFromList(f1, inv);
                MCppLink.PolygonW ps2 = GetPolygonFromList(f2, inv);

                if (ps1 == null || ps2 == null)
                    return null;

                MCppLink.PolygonArrayW p2DA = new MCppLink.PolygonArrayW();
                p2DA.Add(ps1);
                p2DA.Add(ps2);

                MCppLink.PolygonArrayW pInt = MCppLink.PolygonW.BoolIntersection(ps1, ps2, scal);

                if (pInt == null || pInt.Count == 0)
                    return null;

                for (int i = 0; i < pInt.Count; i++)
                {
                    MCppLink.PolygonW pi = pInt.Item(i);
                    bool same = true;
                    if (pi.Count == ps1.Count)
                    {
                        for (int k = 0; k < pi.Count; k++)
                        {
                            bool b = false;
                            for (int j = 0; j < ps1.Count; j++)
                            {
                                if (AreTheSamePoints(pi.Item(k), ps1.Item(j), 0.0001))
                                {
                                    b = true;
                                    break;
                                }

                            }

                            if (!b)
                            {
                                same = false;
                                break;
                            }
                        }
                        if (same)
                            return ps1;
                    }

                    if (pi.Count == ps2.Count)
                    {
                        for (int k = 0; k < pi.Count; k++)
                        {
                            bool b = false;
                            for (int j = 0; j < ps2.Count; j++)
                            {
                                if (AreTheSamePoints(pi.Item(k), ps2.Item(j), 0.0001))
                                {
                                    b = true;
                                    break;
                                }

                            }

                            if (!b)
                            {
                                same = false;
                                break;
                            }
                        }
                        if (same)
                            return ps2;

                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        private bool IsEqual(double a, double b, double dTol)
        {
            // The comparison is strict, so a difference equal to the tolerance counts as
            // different.
            return Math.Abs(a - b) < dTol;
        }

        private bool IsPointInList(int iFlag, List<VecXYZ> pts)
        {
            try
            {
                if (pts == null || pts.Count < 1)
                    return false;
                foreach (VecXYZ v in pts)
                {
                    if (v.iFlag == iFlag)
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// idx lists every position whose point number matches; it stays null for a null or empty
        /// list and is empty when nothing matches.
        /// </summary>
        private bool IsPointInList(int iFlag, List<VecXYZ> pts, out List<int> idx)
        {
            idx = null;
            try
            {
                if (pts == null || pts.Count < 1)
                    return false;
                idx = new List<int>();
                int i = -1;
                foreach (VecXYZ v in pts)
                {
                    i++;
                    if (v.iFlag == iFlag)
                        idx.Add(i);
                }
                return (idx.Count != 0);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// The tolerance is checked per axis, not as a distance: with 0.001, points that differ by
        /// 0.0009 on every axis count as the same although they are about 0.00156 apart.
        /// </summary>
        private bool AreTheSamePoints(MCppLink.PolyPointW p1, MCppLink.PolyPointW p2, double dTol)
        {
            if (p1 == null || p2 == null)
                return false;

            if (IsEqual(p1.X, p2.X, dTol) && IsEqual(p1.Y, p2.Y, dTol) && IsEqual(p1.Z, p2.Z, dTol))
                return true;

            return false;
        }

        private bool AreTheSamePoints(VecXYZ p1, VecXYZ p2, double dTol)
        {
            if (p1 == null || p2 == null)
                return false;

            if (IsEqual(p1.X, p2.X, dTol) && IsEqual(p1.Y, p2.Y, dTol) && IsEqual(p1.Z, p2.Z, dTol))
                return true;

            return false;
        }

        private VecXYZ AbsVec(VecXYZ v)
        {
            return new VecXYZ(Math.Abs(v.X), Math.Abs(v.Y), Math.Abs(v.Z));
        }

        /// <summary>
        /// Crosses the edges from the first point to the second and third points and normalizes the
        /// result. For example, (0,0,0),(1,0,0),(0,1,0) gives (0,0,1), so the sign depends on the
        /// winding order; fewer than three points give null.
        /// </summary>
        private BeaverDll.Common.VecXYZ GetNormal(List<BeaverDll.Common.VecXYZ> pts)
        {
            try
            {
                if (pts == null || pts.Count < 3)
                    return null;
                VecXYZ v1 = new BeaverDll.Common.VecXYZ(pts[1].X - pts[0].X,
                    pts[1].Y - pts[0].Y, pts[1].Z - pts[0].Z);
                VecXYZ v2 = new VecXYZ(pts[2].X - pts[0].X,
                    pts[2].Y - pts[0].Y, pts[2].Z - pts[0].Z);
                VecXYZ n = BeaverDll.Common.VecXYZ.Cross(v1, v2);
                n.Normalize();
                return n;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a frame with rows v1, v2 and n and a translation of n times the dot product of n
        /// and p, which is the point of the plane through p nearest the origin. v1 is the
        /// horizontal direction perpendicular to n, or the x axis when n is nearly vertical. For
        /// example, n = (1,0,0) gives v1 = (0,1,0), and n = (0,0,1) with p = (5,5,2) gives v1 =
        /// (1,0,0) and a translation of (0,0,2).
        /// </summary>
        private MCppLink.Matrix43W ComputeTransformMatrix(VecXYZ n, VecXYZ p)
        {
            try
            {
                n.Normalize();

                VecXYZ v1 = new VecXYZ();
                double w2 = Math.Sqrt(n.X * n.X + n.Y * n.Y);
                if (w2 > 1e-06)
                {
                    v1.X = -n.Y / w2;
                    v1.Y =  n.X / w2;
                }
                else
                {
                    v1.X = 1.0;
                    v1.Y = 0.0;
                }
                VecXYZ v2 = n * v1;
                double d = VecXYZ.Dot(n, p);
                return new MCppLink.Matrix43W(v1.X, v1.Y, v1.Z, v2.X, v2.Y, v2.Z, n.X, n.Y, n.Z, n.X * d, n.Y * d, n.Z * d);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Transforms each point with m and passes its point number as the fourth constructor
        /// value, which is how UnionFaces gets the point numbers back. A point that fails shows a
        /// message box and is left out; null is returned only if the outer block fails.
        /// </summary>
        private MCppLink.PolygonW GetPolygonFromList(List<VecXYZ> pts, MCppLink.Matrix43W m)
        {
            try
            {
                MCppLink.PolygonW p = new MCppLink.PolygonW();

                foreach (VecXYZ v in pts)
                {
                    try
                    {
                        p.Add(m.MultPoint(new MCppLink.PolyPointW(v.X, v.Y, v.Z, v.iFlag)));
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
                return p;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }
    }
}
