/*
 * Shows a list of named text styles, each a font with a display name, either so the user can pick
 * one or so the user can edit the whole set. When the dialog has an Owner, it acts as a chooser:
 * adding and renaming are off and the colour button stays. Without an Owner, it acts as an editor:
 * styles can be added, renamed, refont-ed and deleted. Edits live only in the list view until OK.
 * OK rebuilds the shared font list from the rows, writes it to an XML file and makes the drawing
 * redraw. Row 0 is greyed and the edit handlers refuse to change or delete it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using BeaverDll.Common;
using BeaverDll.View2D;
using DevComponents.DotNetBar;

namespace Beaver.Forms
{
    public class D2DFontDlg : Office2007Form
    {
        private MDIParent mMdiParent;
        /// <summary>
        /// The same list object as the parent's style data, not a copy, so btnOK_Click changes the
        /// application-wide fonts in place.
        /// </summary>
        private List<D2DFont> mD2DFonts;
        private ChildViewBase mCurDrawing;
        private Boolean mLabelEdit;
        /// <summary>
        /// Row selected when the dialog loads; callers must set it before the form is shown, since
        /// Load reads it.
        /// </summary>
        public int mSelIndex;

        public D2DFontDlg(MDIParent Parent, ChildViewBase2D Drawing)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            mMdiParent = Parent;
            mCurDrawing = Drawing;
            mD2DFonts = Parent.comData.mNormStyles.mFontList;
        }

        private void D2DFontDlg_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (Owner != null)
                {
                    this.Text = mMdiParent.StrMan.FindStringByKey("SchriftWaehlen");
                    btnAddFont.Enabled = btnAddFont.Visible = false;
                    listBox.LabelEdit = false;
                }
                else
                {
                    btnColor.Enabled = btnColor.Visible = false;
                    listBox.AfterLabelEdit += listBox_AfterLabelEdit;
                    listBox.DoubleClick += listBox_DoubleClick;
                    listBox.KeyUp += listBox_KeyUp;
                    listBox.PreviewKeyDown += listBox_PreviewKeyDown;
                }
                ListViewItem item;
                foreach (D2DFont font in mD2DFonts)
                {
                    item = new ListViewItem(font.mName);
                    item.ForeColor = Color.Blue;
                    // Rows preview each face and style at a fixed 12 pt, so the real size is kept
                    // only as text in sub-item 3, and every later step reads the size from there.
                    item.Font = new Font(font.mFont.Name, 12, font.mFont.Style, GraphicsUnit.Point);
                    listBox.Items.Add(item);
                    listBox.Items[item.Index].SubItems.Add(font.mFont.Name);
                    listBox.Items[item.Index].SubItems.Add(font.mFont.Style.ToString());
                    listBox.Items[item.Index].SubItems.Add(font.mFont.Size.ToString());
                    listBox.Items[item.Index].SubItems[1].Font = listBox.ColumnHeaderFont;
                    listBox.Items[item.Index].SubItems[2].Font = listBox.ColumnHeaderFont;
                    listBox.Items[item.Index].SubItems[3].Font = listBox.ColumnHeaderFont;
                }
                // Reading Items[0] throws when the font list is empty; the catch below logs that
                // and leaves the rest of the setup undone.
                listBox.Items[0].SubItems[0].ForeColor = Color.Gray;
                listBox.Items[0].SubItems[1].ForeColor = Color.Gray;
                listBox.Items[0].SubItems[2].ForeColor = Color.Gray;
                listBox.Items[0].SubItems[3].ForeColor = Color.Gray;
                listBox.SelectedIndices.Add(mSelIndex);
            }
            catch (Exception excep)
            {
                Globals.AddError(excep);
            };
        }

        private void btnAddFont_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog opens with the first style's font as its starting point.
                using (FontDialog fd = new FontDialog())
                {
                    fd.Font = mD2DFonts[0].mFont;
                    if (fd.ShowDialog(this) == DialogResult.OK)
                    {
                        ListViewItem item = new ListViewItem("Unbenannt");
                        item.ForeColor = Color.Blue;
                        item.Font = new Font(fd.Font.Name, 12, fd.Font.Style, GraphicsUnit.Point);
                        listBox.Items.Add(item);
                        item.SubItems.Add(fd.Font.Name);
                        item.SubItems.Add(fd.Font.Style.ToString());
                        item.SubItems.Add(fd.Font.Size.ToString());
                        item.SubItems[1].Font = listBox.ColumnHeaderFont;
                        item.SubItems[2].Font = listBox.ColumnHeaderFont;
                        item.SubItems[3].Font = listBox.ColumnHeaderFont;
                        // The list needs focus before BeginEdit, so the user can type a name for
                        // the new row at once.
                        listBox.Focus();
                        listBox.Items[item.Index].BeginEdit();
                    }
                }
            }
            catch (Exception excep)
            {
                Globals.AddError(excep);
            };
        }

        private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Tab leaves the list with nothing selected, so TextIndex then reports 0 and Font
            // reports null.
            if (e.KeyCode == Keys.Tab)
                listBox.SelectedIndices.Clear();
        }

        /// <summary>
        /// Enter opens the font dialog for the selected row and Delete removes it, but never for
        /// row 0. mLabelEdit stops the Enter that commits a rename from also opening the font
        /// dialog. The flag is cleared after every key release.
        /// </summary>
        private void listBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (listBox.SelectedIndices.Count != 0 && listBox.SelectedIndices[0] != 0)
            {
                if (!mLabelEdit && e.KeyCode == Keys.Enter)
                    listBox_DoubleClick(null, null);
                else if (e.KeyCode == Keys.Delete)
                    listBox.Items.Remove(listBox.SelectedItems[0]);
            }
            mLabelEdit = false;
        }

        private void listBox_DoubleClick(object sender, System.EventArgs e)
        {
            if (listBox.SelectedIndices.Count == 0 || listBox.SelectedIndices[0] == 0)
                return;
            try
            {
                using (FontDialog fd = new FontDialog())
                {
                    ListViewItem item = listBox.SelectedItems[0];
                    // Size comes from sub-item 3 because item.Font is only the 12 pt preview; the
                    // text was written with the current culture, and float.Parse reads it back the
                    // same way.
                    fd.Font = new Font(item.Font.Name, float.Parse(item.SubItems[3].Text), item.Font.Style, GraphicsUnit.Point);
                    if (fd.ShowDialog(this) == DialogResult.OK)
                    {
                        item.Font = new Font(fd.Font.Name, 12, fd.Font.Style, GraphicsUnit.Point);
                        item.SubItems[1].Text = fd.Font.Name;
                        item.SubItems[2].Text = fd.Font.Style.ToString();
                        item.SubItems[3].Text = fd.Font.Size.ToString();
                    }
                }
            }
            catch (Exception excep)
            {
                Globals.AddError(excep);
            };
        }

        private void listBox_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // An empty name is rejected so every style keeps a label. A null Label is let through,
            // because WinForms passes null when the text was left unchanged.
            mLabelEdit = true;
            e.CancelEdit = (e.Label != null && e.Label.Length == 0);
        }

        /// <summary>
        /// Old fonts are disposed before the list is cleared because the list owns them; rows are
        /// then turned back into fonts in row order, with the size from sub-item 3. If anything
        /// throws, the error is logged and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                foreach (D2DFont font in mD2DFonts)
                    font.mFont.Dispose();
                mD2DFonts.Clear();
                foreach (ListViewItem item in listBox.Items)
                    mD2DFonts.Add(new D2DFont(new Font(item.Font.Name, float.Parse(item.SubItems[3].Text), item.Font.Style, GraphicsUnit.Pixel), item.Text));
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Globals.mStandardPath + @"XmlFiles\D2DFonts.xml");
                // The document's second child node is treated as the container, and it is emptied
                // and refilled with one FONT element per style, so the file always mirrors the
                // list.
                XmlNode node = xmldoc.ChildNodes[1];
                while (node.ChildNodes.Count != 0)
                    node.RemoveChild(node.ChildNodes[0]);
                XmlElement FontNd;
                foreach (D2DFont font in mD2DFonts)
                {
                    FontNd = xmldoc.CreateElement("FONT");
                    FontNd.InnerText = ProjectData.GetDataStringFromObject(font);
                    node.AppendChild(FontNd);
                }
                xmldoc.Save(Globals.mStandardPath + @"XmlFiles\D2DFonts.xml");

                if (mCurDrawing != null)
                {
                    // Each object in every layer drops its cached drawing so the next refresh
                    // renders with the new fonts.
                    foreach (LayerObjects Layer in mCurDrawing.graphics2D.thePartialObjs)
                        foreach (Obj2D obj in Layer)
                            obj.ResetDrawing();
                    mCurDrawing.RefreshAll(false);
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception excep)
            {
                Globals.AddError(excep);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Nothing is written here; the rows are dropped, and the designer gives this button a
            // Cancel result.
            this.Close();
        }

        /// <summary>
        /// Reads from the font list, not the rows, so the index matches only while rows have not
        /// been added or removed. This holds in chooser mode. The caller gets a new Font in points
        /// and owns it; null when nothing is selected.
        /// </summary>
        public Font Font
        {
            get
            {
                if (listBox.SelectedIndices.Count != 0)
                {
                    Font font = mD2DFonts[listBox.SelectedIndices[0]].mFont;
                    return new Font(font.Name, font.Size, font.Style, GraphicsUnit.Point);
                }
                else
                    return null;
            }
        }

        public Int32 TextIndex
        {
            // Falls back to 0, the first row, when nothing is selected.
            get { return listBox.SelectedIndices.Count == 0 ? 0 : listBox.SelectedIndices[0]; }
        }

        public Color Color
        {
            get { return btnColor.SelectedColor; }
            set { btnColor.SelectedColor = value; }
        }

        public bool ShowColor
        {
            // Write-only switch for the colour picker; Load hides it again in editor mode, so it
            // only matters for an owned dialog.
            set { btnColor.Enabled = btnColor.Visible = value; }
        }

        #region "Windows Designer generated code"

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel;
        private DevComponents.DotNetBar.ButtonX btnClose;
        private DevComponents.DotNetBar.ButtonX btnAddFont;
        private DevComponents.DotNetBar.Controls.ListViewEx listBox;
        private System.Windows.Forms.ColumnHeader columnStyleName;
        private System.Windows.Forms.ColumnHeader columnFontName;
        private System.Windows.Forms.ColumnHeader columnFontSize;
        private System.Windows.Forms.ColumnHeader columnFontStyle;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ColorPickerButton btnColor;

        /// <summary>
        /// btnClose runs btnOK_Click, so it is the commit button. Esc maps to btnCancel through
        /// CancelButton, and KeyPreview lets the form see keys before its controls do.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(D2DFontDlg));
            this.panel = new System.Windows.Forms.Panel();
            this.btnColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnClose = new DevComponents.DotNetBar.ButtonX();
            this.btnAddFont = new DevComponents.DotNetBar.ButtonX();
            this.listBox = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnStyleName = new System.Windows.Forms.ColumnHeader();
            this.columnFontName = new System.Windows.Forms.ColumnHeader();
            this.columnFontStyle = new System.Windows.Forms.ColumnHeader();
            this.columnFontSize = new System.Windows.Forms.ColumnHeader();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // panel
            this.panel.Controls.Add(this.btnColor);
            this.panel.Controls.Add(this.btnCancel);
            this.panel.Controls.Add(this.btnClose);
            this.panel.Controls.Add(this.btnAddFont);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // btnColor
            this.btnColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnColor.Image = ((System.Drawing.Image)(resources.GetObject("btnColor.Image")));
            this.btnColor.Name = "btnColor";
            this.btnColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // btnCancel
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnClose
            this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnClose.Name = "btnClose";
            this.btnClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClose.Click += new System.EventHandler(this.btnOK_Click);
            // btnAddFont
            this.btnAddFont.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddFont, "btnAddFont");
            this.btnAddFont.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAddFont.Name = "btnAddFont";
            this.btnAddFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddFont.Click += new System.EventHandler(this.btnAddFont_Click);
            // listBox
            this.listBox.Border.Class = "ListViewBorder";
            this.listBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listBox.ColumnHeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnStyleName,
            this.columnFontName,
            this.columnFontStyle,
            this.columnFontSize});
            this.listBox.DisabledForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.listBox, "listBox");
            this.listBox.FullRowSelect = true;
            this.listBox.LabelEdit = true;
            this.listBox.MultiSelect = false;
            this.listBox.Name = "listBox";
            this.listBox.TileSize = new System.Drawing.Size(200, 20);
            this.listBox.UseCompatibleStateImageBehavior = false;
            this.listBox.View = System.Windows.Forms.View.Details;
            // columnStyleName
            resources.ApplyResources(this.columnStyleName, "columnStyleName");
            // columnFontName
            resources.ApplyResources(this.columnFontName, "columnFontName");
            // columnFontStyle
            resources.ApplyResources(this.columnFontStyle, "columnFontStyle");
            // columnFontSize
            resources.ApplyResources(this.columnFontSize, "columnFontSize");
            // D2DFontDlg
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "D2DFontDlg";
            this.Load += new System.EventHandler(this.D2DFontDlg_Load);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
