/*
 * Shows a dialog for editing the fields of a title block. A label lists the tags of the text lines
 * that have no text of their own, and one generated label and text-box row is added for each entry
 * in the supplied value list. Captions from a StringManager are stored in static fields, which
 * InsertDataStrings uses to turn $-placeholders in each field template into readable row labels.
 * Each generated text box writes its text straight back into the caller's value list through its
 * TextChanged handler, so edits already sit in that list whichever button closes the dialog. The
 * form grows to fit the rows and is then locked to that size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverRes;

using BeaverDll.Common;
using BeaverDll.View2D;

using System.Linq;


namespace BeaverDll.Forms
{
    public class EditTextTitleBlockDlg : Office2007Form
    {
        /// <summary>
        /// Caption strings filled by the second constructor from the StringManager. They are
        /// static, so every instance shares them and each new construction overwrites them; the
        /// static InsertDataStrings reads them, so it only produces real captions after a
        /// constructor has run.
        /// </summary>
        private static string mProjekt = "";
        private static string mBauherr = "";
        private static string mPlaner = "";
        private static string mBauteil = "";
        private static string mPlanNr = "";
        private static string mPlanName = "";
        private static string mAktDatum = "";
        private static string mDataName = "";
        private static string mDataPath= "";

        /// <summary>
        /// Captions for the single parts of an address or entry. InsertDataStrings joins them with
        /// a group caption from the block above, so captions "P" and "N" would give the label text
        /// "&lt;P_N&gt;".
        /// </summary>
        private static string mName = "";
        private static string mAnrede = "";
        private static string mVorName = "";
        private static string mNachName = "";
        private static string mZusatz = "";
        private static string mStrasse = "";
        private static string mHNr = "";
        private static string mPLZ = "";
        private static string mOrt = "";
        private static string mTel = "";
        private static string mFax = "";
        private static string mMail = "";
        private static string mLand = "";
        private static string mBemerkung = "";
        private static string mStockwerk = "";
        private static string mBauabschnitt = "";

        /// <summary>
        /// Wraps the large text box directly, with no backing field, so reading it after the dialog
        /// closes returns whatever the box held when OK or Abort was pressed.
        /// </summary>
        public string FreeText
        {
            get
            {
                return tbxText.Text;
            }
            set
            {
                tbxText.Text = value;
            }
        }

        #region Windows-Designer

        /// <summary>
        /// One entry per editable field. Element [0] is the label template that may hold
        /// $-placeholders, and element [1] is the current value; no other elements are read. The
        /// second constructor replaces this list with the caller's list object, so edits made by
        /// tbx_TextChanged are visible to the caller.
        /// </summary>
        public List<List<string>> ListVals = new List<List<string>>();


        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
            private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.Controls.TextBoxX tbxText;
        private DevComponents.DotNetBar.LabelX lbText;
        private ButtonX btnOk;
        private ButtonX btnAbort;
        private ButtonX btnSetProjectData;
        private LabelX labelX1;
        /// <summary>
        /// Template controls from the designer. Their size and location set the size and position
        /// of every generated row; the controls themselves stay on the form.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lb;
        private DevComponents.DotNetBar.Controls.TextBoxX tbx;

        #endregion

        #region -------------- constructor ---------------
        /// <summary>
        /// Initialisierung
        /// </summary>
        public EditTextTitleBlockDlg()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
        }

        /// <summary>
        /// Initialisierung mit Textzeilen und Feldwerten des Schriftfelds
        /// </summary>
        public EditTextTitleBlockDlg(List<Obj2DTextMM> lines, List<List<string>> vals,StringManager strMan)
        {
            // Any exception here is swallowed, leaving the dialog with whatever rows were built
            // before the failure and without the final size lock.
            try
            {
                //
                // Erforderlich für die Windows Form-Designerunterstützung
                //
                InitializeComponent();
               
                // Stores the reference, not a copy, so the text-box handlers write into the
                // caller's inner lists.
                ListVals = vals;

                #region begriffe


                // These captions must be loaded before the row loop below, because
                // InsertDataStrings builds the row labels from them.
                mProjekt = strMan.GetString("Projekt");
                mBauherr = strMan.GetString("Bauherr");
                mPlaner = strMan.GetString("Planer");
                mBauteil = strMan.GetString("Bauteil");
                mPlanNr = strMan.GetString("PlanNr");
                mPlanName = strMan.GetString("PlanName");
                mAktDatum = strMan.GetString("Datum");
                mDataName = strMan.GetString("DataName");
                mDataPath = strMan.GetString("DataPath");

                mName = strMan.GetString("Name");
                mAnrede = strMan.GetString("Salutation");
                mVorName = strMan.GetString("FirstName");
                mNachName = strMan.GetString("LastName");
                mZusatz = strMan.GetString("Additive");
                mStrasse = strMan.GetString("Road");
                mHNr = strMan.GetString("HNr");
                mPLZ = strMan.GetString("PLZ");
                mOrt = strMan.GetString("Place");
                mTel = strMan.GetString("Telephone");
                mFax = strMan.GetString("Fax");
                mMail = strMan.GetString("Mail");
                mLand = strMan.GetString("Country");
                mBemerkung = strMan.GetString("Remark");
                mStockwerk = strMan.GetString("Stockwerk");
                mBauabschnitt = strMan.GetString("Bauabschnitt");
                #endregion

                tbxText.Text = "";
                lbText.Text = "";

                // Builds lbText with one line per entry in lines. A line break goes before every
                // entry except the first, and the tag text is added only when the entry has a tag
                // and empty text. For example, three lines where only the middle one has a tag and
                // no text give "\r\nTAG\r\n".
                for (int iPoint = 0; iPoint < lines.Count; iPoint++)
                {
                    if (tbxText.Text != "")
                    {
                        tbxText.Text += "\r\n";
                    }
                    if (iPoint != 0)
                    {
                        lbText.Text += "\r\n";
                    }

                    // A line with text, or one without a tag, still takes up a line in the label,
                    // so label line n keeps matching text line n.
                    if (lines[iPoint].mTag != null && lines[iPoint].text == "")
                    {
                        lbText.Text += lines[iPoint].mTag.ToString();
                    }

                }

                tbxText.Text = FreeText;
                // A Size of 0,0 removes the minimum and maximum limits, so the form can grow
                // freely while rows are added; the limits are set again after the loop.
                this.MaximumSize = new Size(0,0);
                this.MinimumSize = new Size(0,0);
               
                // Creates one label and text box per ListVals entry and stacks them under the
                // template controls. An empty ListVals adds no rows and leaves the form at its
                // designer size.
                for (int iPoint = 0; iPoint < ListVals.Count; iPoint++)
                {
                    
                    LabelX label = new LabelX();
                    TextBoxX textbox = new TextBoxX();


                    // Names are 1-based ("lb_1", "tbx_1", ...), while the index stored in the text
                    // box Tag is 0-based.
                    label.Name = "lb_" + (iPoint + 1).ToString();
                    label.Width = lb.Width;
                    label.Height = lb.Height;
                    if (iPoint != 0)
                    {
                        // Row i sits (height + 6) pixels below row i-1. With a template height of
                        // 20, row 2 starts 52 pixels below the template. Row 0 takes the template
                        // position exactly.
                        label.Location = new Point(lb.Location.X, lb.Location.Y + (lb.Height+6) * iPoint);
                    }
                    else
                    {
                        label.Location = new Point(lb.Location.X, lb.Location.Y);
                    }

                    textbox.Name = "tbx_" + (iPoint + 1).ToString();
                    textbox.Width = tbx.Width;
                    textbox.Height = tbx.Height;
                    if (iPoint != 0)
                    {
                        textbox.Location = new Point(tbx.Location.X, tbx.Location.Y + (tbx.Height+6) * iPoint);
                    }
                    else
                    {
                        textbox.Location = new Point(tbx.Location.X, tbx.Location.Y);
                    }
                    // The handler is attached before Text is set below. If setting Text at that
                    // point raises TextChanged, Tag is still null, so the handler writes nothing
                    // back.
                    textbox.TextChanged += new EventHandler(tbx_TextChanged);
                    

                    this.Controls.Add(label);
                    this.Controls.Add(textbox);
                    
                    if (iPoint != 0)
                    {
                        // The first row fits the designer layout; each further row adds the
                        // text-box height plus 8 pixels. With a height of 20 and three rows the
                        // form grows by 56 pixels. This step is 2 pixels larger than the row pitch
                        // used for placement.
                        this.Size = new Size(this.Size.Width, this.Size.Height + (tbx.Height + 8));
                    }
                    
                    // The label keeps the raw template in Tag while showing the
                    // placeholder-expanded text followed by a colon.
                    label.Tag = ListVals[iPoint][0];
                    label.Text = InsertDataStrings(ListVals[iPoint][0]) + ":";
                    textbox.Text = ListVals[iPoint][1];
                    // The 0-based index that tbx_TextChanged uses to find the matching ListVals
                    // entry.
                    textbox.Tag = iPoint;


                }

                // Fixing both limits to the current size stops the user from resizing the finished
                // layout.
                this.MaximumSize = this.Size;
                this.MinimumSize = this.Size;
                
                
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Shared by every generated text box. It writes the box's text into element [1] of the
        /// ListVals entry whose index is stored in the box's Tag. A sender that is not a TextBoxX,
        /// or a box with no Tag, is ignored. A bad index or a failed parse is swallowed, so the
        /// edit is simply not stored.
        /// </summary>
        private void tbx_TextChanged(object sender, EventArgs e)
        {
            try
            {
               
                TextBoxX tbx = sender as TextBoxX;
                if (tbx == null)
                {
                    return;
                }

               
                if (tbx.Tag != null)
                {
                    ListVals[int.Parse(tbx.Tag.ToString())][1] = tbx.Text;
                   
                }


            }
            catch (Exception)
            {
               
            }
        }

        #endregion

        #region Ereignisbehandlung


        /// <summary>
        /// Closes with DialogResult.Abort, not Cancel, so callers must test for Abort. Values
        /// already typed into generated rows stay in ListVals, because they were written back on
        /// each keystroke.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        /// <summary>
        /// Sets DialogResult before Close, so ShowDialog returns OK. The caller then reads FreeText
        /// and ListVals.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.FreeText = tbxText.Text;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception)
            {
            }
        }



        #endregion

        #region Methoden

        /// <summary>
        /// Turns a field template into a label by replacing each known $-token with a bracketed
        /// caption built from the static caption fields. Each check runs on the string left by the
        /// checks before it, so the order decides the result when one token's text also occurs
        /// inside another. Tokens from ProjectInfoData get a leading "$" here. A null input makes
        /// Contains throw, and the method then returns "" instead.
        /// </summary>
        private static string InsertDataStrings(string s)
        {
            try
            {
                // Project tokens map to "<Project caption_part caption>"; the two blocks that
                // follow do the same for the Bauherr and Planer groups.
                if (s.Contains("$" + ProjectInfoData.mprojectname))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojectname, "<" + mProjekt + "_" + mName + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojectzusatz))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojectzusatz, "<" + mProjekt + "_" + mZusatz + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojectstrasse))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojectstrasse, "<" + mProjekt + "_" + mStrasse + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojecthnr))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojecthnr, "<" + mProjekt + "_" + mHNr + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojectplz))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojectplz, "<" + mProjekt + "_" + mPLZ + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojectort))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojectort, "<" + mProjekt + "_" + mOrt + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojecttel))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojecttel, "<" + mProjekt + "_" + mTel + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojectfax))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojectfax, "<" + mProjekt + "_" + mFax + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojectmail))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojectmail, "<" + mProjekt + "_" + mMail + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojectland))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojectland, "<" + mProjekt + "_" + mLand + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mprojectremark))
                {

                    s = s.Replace("$" + ProjectInfoData.mprojectremark, "<" + mProjekt + "_" + mBemerkung + ">");

                }

                // The Bauherr group maps salutation, first name and last name to separate
                // captions. The project group has no such tokens and starts with a name token
                // instead.
                if (s.Contains("$" + ProjectInfoData.mbldadresses))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldadresses, "<" + mBauherr + "_" + mAnrede + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldname))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldname, "<" + mBauherr + "_" + mVorName + ">");

                }


                if (s.Contains("$" + ProjectInfoData.mbldnname))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldnname, "<" + mBauherr + "_" + mNachName + ">");

                }


                if (s.Contains("$" + ProjectInfoData.mbldzusatz))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldzusatz, "<" + mBauherr + "_" + mZusatz + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldstrasse))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldstrasse, "<" + mBauherr + "_" + mStrasse + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldhnr))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldhnr, "<" + mBauherr + "_" + mHNr + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldplz))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldplz, "<" + mBauherr + "_" + mPLZ + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldort))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldort, "<" + mBauherr + "_" + mOrt + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldtel))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldtel, "<" + mBauherr + "_" + mTel + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldfax))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldfax, "<" + mBauherr + "_" + mFax + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldmail))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldmail, "<" + mBauherr + "_" + mMail + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldland))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldland, "<" + mBauherr + "_" + mLand + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mbldremark))
                {

                    s = s.Replace("$" + ProjectInfoData.mbldremark, "<" + mBauherr + "_" + mBemerkung + ">");

                }


                if (s.Contains("$" + ProjectInfoData.mfltadresses))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltadresses, "<" + mPlaner + "_" + mAnrede + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mfltname))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltname, "<" + mPlaner + "_" + mVorName + ">");

                }


                if (s.Contains("$" + ProjectInfoData.mfltnname))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltnname, "<" + mPlaner + "_" + mNachName + ">");

                }


                if (s.Contains("$" + ProjectInfoData.mfltzusatz))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltzusatz, "<" + mPlaner + "_" + mZusatz + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mfltstrasse))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltstrasse, "<" + mPlaner + "_" + mStrasse + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mflthnr))
                {

                    s = s.Replace("$" + ProjectInfoData.mflthnr, "<" + mPlaner + "_" + mHNr + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mfltplz))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltplz, "<" + mPlaner + "_" + mPLZ + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mfltort))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltort, "<" + mPlaner + "_" + mOrt + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mflttel))
                {

                    s = s.Replace("$" + ProjectInfoData.mflttel, "<" + mPlaner + "_" + mTel + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mfltfax))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltfax, "<" + mPlaner + "_" + mFax + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mfltmail))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltmail, "<" + mPlaner + "_" + mMail + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mfltland))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltland, "<" + mPlaner + "_" + mLand + ">");

                }

                if (s.Contains("$" + ProjectInfoData.mfltremark))
                {

                    s = s.Replace("$" + ProjectInfoData.mfltremark, "<" + mPlaner + "_" + mBemerkung + ">");

                }


                // Tokens written directly as literals rather than taken from ProjectInfoData.
                if (s.Contains("$component"))
                {

                    s = s.Replace("$component", "<" + mBauteil + "_" + mName + ">");

                }

                if (s.Contains("$storey"))
                {

                    s = s.Replace("$storey", "<" + mStockwerk + ">");

                }


                if (s.Contains("$buildsection"))
                {

                    s = s.Replace("$buildsection", "<" + mBauabschnitt + ">");

                }

                if (s.Contains("$name"))
                {

                    s = s.Replace("$name", "<" + mPlanName + ">");

                }


                if (s.Contains("$number"))
                {

                    s = s.Replace("$number", "<" + mPlanNr + ">");

                }


                // The only replacement that inserts fixed text instead of a caption. It matches
                // "M$measure" as a whole, so a bare "$measure" is left unchanged.
                if (s.Contains("M$measure"))
                {

                    s = s.Replace("M$measure", "M 1:55   [cm]");

                }

                if (s.Contains("$date"))
                {

                    s = s.Replace("$date", "<" + mAktDatum + ">");

                }


                if (s.Contains("$filename"))
                {

                    s = s.Replace("$filename", "<" + mDataName + ">");

                }

                if (s.Contains("$pathandfile"))
                {

                    s = s.Replace("$pathandfile", "<" + mDataPath + ">");

                }


                return s;
            }
            catch (Exception)
            {

            }

            // Reached only when an exception was caught above, so a failed expansion yields an
            // empty label followed by the colon added by the caller.
            return "";
        }




        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from the
            // finalizer. The generated rows are in Controls and are released by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTextTitleBlockDlg));
            this.tbxText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lbText = new DevComponents.DotNetBar.LabelX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnAbort = new DevComponents.DotNetBar.ButtonX();
            this.btnSetProjectData = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lb = new DevComponents.DotNetBar.LabelX();
            this.tbx = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SuspendLayout();
            // 
            // tbxText
            // 
            resources.ApplyResources(this.tbxText, "tbxText");
            // 
            // 
            // 
            this.tbxText.Border.Class = "TextBoxBorder";
            this.tbxText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxText.Name = "tbxText";
            // 
            // lbText
            // 
            resources.ApplyResources(this.lbText, "lbText");
            // 
            // 
            // 
            this.lbText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbText.Name = "lbText";
            this.lbText.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnSetProjectData
            // 
            this.btnSetProjectData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSetProjectData, "btnSetProjectData");
            this.btnSetProjectData.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSetProjectData.Name = "btnSetProjectData";
            this.btnSetProjectData.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // lb
            // 
            this.lb.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lb, "lb");
            this.lb.Name = "lb";
            // 
            // tbx
            // 
            // 
            // 
            // 
            this.tbx.Border.Class = "TextBoxBorder";
            this.tbx.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbx, "tbx");
            this.tbx.Name = "tbx";
            // 
            // EditTextTitleBlockDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbx);
            this.Controls.Add(this.lb);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.btnSetProjectData);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbxText);
            this.Controls.Add(this.lbText);
            this.DoubleBuffered = true;
            this.Name = "EditTextTitleBlockDlg";
            this.ShowIcon = false;
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
