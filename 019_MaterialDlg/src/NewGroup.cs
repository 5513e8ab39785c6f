/*
 * A dialog that asks for a material group name and writes it into a group record. The constructor
 * takes the record to edit (held in DSMG) and the loaded group list, and fills the text box with
 * the record's current name. Saving, by button or Enter, rejects a changed name that another group
 * already uses. It then creates a record with the next free number if none was given, stores the
 * name and closes, so the caller reads DSMG afterwards.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MaterialDlg
{
    /// <summary>
    /// Dialog for inputting the name of a new material group.
    /// </summary>
    public class NewGroup : DevComponents.DotNetBar.Office2007Form
    {
        #region members
        /// <summary>
        /// Holds the result for the caller; when null at save time, a new record is created here.
        /// </summary>
        public BeaverDll.Common.DataSetMatGrp DSMG = null;
        private BeaverDll.Common.IniAwsFiles mMat;
        private BeaverRes.StringManager mStrMan = new BeaverRes.StringManager();

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox tbGrp;
        private DevComponents.DotNetBar.ButtonX btnSave;
        private IContainer components;

        #endregion

        #region public methods

        public NewGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Create the window and set the current values.
        /// </summary>
        public NewGroup(BeaverDll.Common.DataSetMatGrp dsmg, BeaverDll.Common.IniAwsFiles mat)
        {
            InitializeComponent();
            // If dsmg is null, reading its name throws after the captions are set; the catch
            // swallows it, so the box stays empty and saving later creates a new record.
            try
            {
                mMat = mat;
                DSMG = dsmg;

                label1.Text = mStrMan.GetString("Name") + ":";
                btnSave.Text = mStrMan.GetString("Speichern");
                Text = mStrMan.GetString("NeueGruppe");
                
                // A null or empty stored name leaves the box blank.
                if ((dsmg.msName != null) && (dsmg.msName != "") && (dsmg.msName != ""))
                {
                    this.tbGrp.Text = dsmg.msName;
                }
                else
                {
                    this.tbGrp.Text = "";
                }
            }
            catch (Exception ex)
            {
                String strMessage = ex.Message;
            }
            
        }
        #endregion

        /// <summary>
        /// Find the next New group number.
        /// </summary>
        private int GetNeuGroupNumber()
        {
            // Returns the highest existing number plus one: numbers 3, 7 and 5 give 8, and an
            // empty list gives 1. Gaps below the maximum are never reused.
            int iNr = 0;

            for (int i = 0; i < mMat.mMatGroup.Count; i++)
            {
                if (mMat.mMatGroup[i].miNr > iNr)
                {
                    iNr = mMat.mMatGroup[i].miNr;
                }
            }
            
            return iNr + 1;
        }

        #region events
        /// <summary>
        /// Set all values into the dataset, because the save button was pressed.
        /// </summary>
        public void GruppeSpeichern_Click(object sender, EventArgs e)
        {
            bool bNew = true;

            // An existing record whose typed text equals its stored name keeps its name and skips
            // the duplicate check. A new record, or any other name, counts as new.
            if ((DSMG != null) && (tbGrp.Text == DSMG.msName))
            {
                bNew = false;
            }

            // New names are checked against the existing names. Returning here leaves the
            // dialog open so the user can correct the name.
            if ((bNew == true) && (TextureExist(tbGrp.Text) == true))
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(mStrMan.GetString("GroupExis"), "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (DSMG == null)
            {
                DSMG = new BeaverDll.Common.DataSetMatGrp();
                // Only new records get a number; an edited record keeps its own.
                DSMG.miNr = GetNeuGroupNumber();
            }

            DSMG.msName = tbGrp.Text;
            this.Close();
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "Wood" and "wood" count as different names.
        /// </summary>
        private bool TextureExist(string name)
        {
            for (int i = 0; i < mMat.mMatGroup.Count; i++)
            {
                if (name == mMat.mMatGroup[i].msName)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        private void tbGrp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Pressing Enter runs the same save path as the button; the handler does not use
                // its sender or event arguments.
                GruppeSpeichern_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer-created components before the base form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbGrp = new System.Windows.Forms.MaskedTextBox();
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name:";
            // 
            // tbGrp
            // 
            this.tbGrp.Location = new System.Drawing.Point(56, 12);
            this.tbGrp.Name = "tbGrp";
            this.tbGrp.Size = new System.Drawing.Size(269, 20);
            this.tbGrp.TabIndex = 0;
            this.tbGrp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbGrp_KeyDown);
            // 
            // btnSave
            // 
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSave.Location = new System.Drawing.Point(209, 38);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(116, 21);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Speichern";
            this.btnSave.Click += new System.EventHandler(this.GruppeSpeichern_Click);
            // 
            // NewGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(340, 64);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbGrp);
            this.Controls.Add(this.btnSave);
            this.DoubleBuffered = true;
            this.Location = new System.Drawing.Point(356, 110);
            this.MaximumSize = new System.Drawing.Size(356, 110);
            this.Name = "NewGroup";
            this.ShowIcon = false;
            this.Text = "NeueGruppe";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
