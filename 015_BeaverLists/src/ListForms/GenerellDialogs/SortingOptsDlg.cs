/*
 * Lets the user choose which columns of a chosen list type sort that list and in what order, and
 * saves the choice. The combo box offers four list types. Picking one builds a SortOption and
 * fills grpBoxChecks with one check box per sortable column. It also fills grpBoxOrder with a
 * matching label that shows the column's 1-based place in the sort order. Checking a box adds or
 * removes its column and renumbers every label, and the up and down buttons swap the highlighted
 * box with its neighbour. Check boxes and labels are paired by their index in the two control
 * collections. The sort object is written to XML on OK, and, after an optional prompt, before
 * another list is loaded.
 */
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.Starting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static BeaverLists.CommonList.Listhelper;

namespace BeaverLists.ListForms.GenerellDialogs
{
    /// <summary>
    /// The dialog's own OK path replaces the standard buttons, which the constructor hides.
    /// </summary>
    public class SortingOptsDlg : ListsBaseDlg
    {
        /// <summary>
        /// Form height taken in the constructor; CreateCheckBoxes restores it before each rebuild
        /// so a short list does not keep the height grown for a long one.
        /// </summary>
        private int mHight;
        /// <summary>
        /// Designer height of grpBoxChecks, restored before each rebuild for the same reason.
        /// </summary>
        private int mGrpBoxHi;
        /// <summary>
        /// Position for the next check box and label, moved down 24 px per column; ResetBoxLocation
        /// must run before every rebuild or new boxes start below the old ones.
        /// </summary>
        private Point mBoxLocation;
        /// <summary>
        /// Sort settings of the list shown now; replaced on each list switch and saved by
        /// SaveCurrentSortObj.
        /// </summary>
        private SortOption mCurrentSortObj;
        /// <summary>
        /// Stays true until the Load event, so selection and check changes made while the
        /// constructor fills the dialog do not trigger reloads or sort updates.
        /// </summary>
        private bool mbFirstLoad = true;
        /// <summary>
        /// Set from the prompt's ShowAgain answer; once true, list switches no longer ask before
        /// saving.
        /// </summary>
        private bool mbDoNotShowSave;
        /// <summary>
        /// True after the user declined the save prompt; while the prompt is no longer shown, list
        /// switches then skip saving.
        /// </summary>
        private bool mbNeverSave;
        private string mCurrentListName;
        private ComboBox cmbBoxListNames;
        private GroupBox grpBoxSelList;
        private Label lblInfo;
        private GroupBox grpBoxChecks;
        private Button btnUp;
        private Button btnDown;
        private GroupBox grpBoxOrder;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Builds the controls only; no project, list or check boxes are loaded.
        /// </summary>
        public SortingOptsDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Needs the project for strings, defaults and XML; the combo box must have a selection
        /// before the first list can be built.
        /// </summary>
        public SortingOptsDlg(ListProjekt pro) : base(pro)
        {
            InitializeComponent();
            mBoxLocation = new Point(1, 1);
            // if any problems occur with setting the States for the boxes, reset Location!
            ResetBoxLocation();
            StandardButtonsVisible(false, eVisibleBtns.both);
            // Both heights are read before CreateCheckBoxes can enlarge the form or the group box.
            mHight = this.Height;
            mGrpBoxHi = this.grpBoxChecks.Height;
            // FillCombo returns true only when an item is selected, so SelectedItem is not null
            // here.
            if (FillCombo())
            {
                mCurrentListName = cmbBoxListNames.SelectedItem.ToString();
                PrepareForCreateCheckBoxes(mCurrentListName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region events

        /// <summary>
        /// Both arrow buttons share btnUp_Down_Click, which tells them apart by reference.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortingOptsDlg));
            this.cmbBoxListNames = new System.Windows.Forms.ComboBox();
            this.grpBoxSelList = new System.Windows.Forms.GroupBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.grpBoxChecks = new System.Windows.Forms.GroupBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.grpBoxOrder = new System.Windows.Forms.GroupBox();
            this.grpBoxSelList.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbBoxListNames
            // 
            this.cmbBoxListNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBoxListNames, "cmbBoxListNames");
            this.cmbBoxListNames.Name = "cmbBoxListNames";
            this.cmbBoxListNames.SelectedIndexChanged += new System.EventHandler(this.cmbBoxListNames_SelectedIndexChanged);
            // 
            // grpBoxSelList
            // 
            this.grpBoxSelList.Controls.Add(this.cmbBoxListNames);
            resources.ApplyResources(this.grpBoxSelList, "grpBoxSelList");
            this.grpBoxSelList.Name = "grpBoxSelList";
            this.grpBoxSelList.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            // 
            // grpBoxChecks
            // 
            resources.ApplyResources(this.grpBoxChecks, "grpBoxChecks");
            this.grpBoxChecks.Name = "grpBoxChecks";
            this.grpBoxChecks.TabStop = false;
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Down_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.Click += new System.EventHandler(this.btnUp_Down_Click);
            // 
            // grpBoxOrder
            // 
            resources.ApplyResources(this.grpBoxOrder, "grpBoxOrder");
            this.grpBoxOrder.Name = "grpBoxOrder";
            this.grpBoxOrder.TabStop = false;
            // 
            // SortingOptsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grpBoxOrder);
            this.Controls.Add(this.grpBoxChecks);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.grpBoxSelList);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.MaximizeBox = false;
            this.Name = "SortingOptsDlg";
            this.Load += new System.EventHandler(this.SortingOptsDlg_Load);
            this.Controls.SetChildIndex(this.btnUp, 0);
            this.Controls.SetChildIndex(this.btnDown, 0);
            this.Controls.SetChildIndex(this.grpBoxSelList, 0);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.grpBoxChecks, 0);
            this.Controls.SetChildIndex(this.grpBoxOrder, 0);
            this.grpBoxSelList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void btnOK_Click(Object sender, EventArgs e)
        {
            // Passing true skips the save prompt and the mbNeverSave check, so OK always tries to
            // save.
            SaveCurrentSortObj(true);
            this.Close();
        }

        #endregion events
        #region methods

        /// <summary>
        /// Turns a displayed list name into its list type, takes every caption that list can show
        /// and lets a new SortOption keep the sortable ones. Errors are reported here and never
        /// reach the caller.
        /// </summary>
        private void PrepareForCreateCheckBoxes(string listName)
        {
            try
            {
                eListTypes type = ListDefaults.ListNameToEnum(listName, mProj.StringMan);
                // this is the total of all possible list columns
                string[] captions = null;
                mProj.ProjDefaults.ListCaptions(type, ref captions);
                // A list type without captions leaves the current boxes and sort object as they
                // are.
                if (captions == null)
                {
                    return;
                }
                // clone old sortObj in case that it has to be restored
                SortOption tempSortObj = null;
                if (mCurrentSortObj != null)
                {
                    tempSortObj = mCurrentSortObj.Clone(mProj);
                }
                // create sortObj
                mCurrentSortObj = new SortOption(mProj, type);
                stringCollection boxNameKeys = mCurrentSortObj.FilterCols(captions);
                // With no sortable column the previous sort object is restored, and the
                // WarningException ends in the message box below rather than the error list.
                if (boxNameKeys == null || boxNameKeys.Count < 1)
                {
                    if (tempSortObj != null)
                    {
                        mCurrentSortObj = tempSortObj;
                    }
                    throw new WarningException(mProj.StringMan.FindStringByKey("NoLoadSettings"));
                }
                // Only reached with at least one key, so the rebuild never produces an empty group
                // box.
                CreateCheckBoxes(boxNameKeys);
            }
            catch(WarningException wex)
            {
                mProj.StringMan.ShowMessageBox(wex.Message, mProj.StringMan.FindStringByKey("Error"), 
                    2, 9);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
        
        /// <summary>
        /// Rebuilds both group boxes: each key gets a check box in grpBoxChecks and a label at the
        /// same position in grpBoxOrder. Both are added in the same order, so index n of one
        /// collection belongs to index n of the other.
        /// </summary>
        private void CreateCheckBoxes(stringCollection boxNameKeys)
        {
            grpBoxChecks.SuspendLayout();
            try
            {
                // Running bottom of the content: 8 px top margin plus 24 px per box.
                int grpbox_ystart = 8;
                int boxhi_i = 24;
                int boxwi_i = GetLongestWidth(boxNameKeys, (Single)boxhi_i);
                // GetLongestWidth returns -1 on error; leaving here keeps the old boxes, as
                // nothing has been cleared yet.
                if (boxwi_i < 1)
                {
                    return;
                }
                if (this.Height != mHight)
                {
                    this.Height = mHight;
                }
                grpBoxChecks.Controls.Clear();
                grpBoxOrder.Controls.Clear();
                if (grpBoxChecks.Height != mGrpBoxHi)
                {
                    grpBoxChecks.Height = mGrpBoxHi;
                }
                int num = 0;
                foreach (string checkKey in boxNameKeys)
                {
                    CheckBox checkbox = new CheckBox();
                    // inner loc is relative to grpbox location
                    checkbox.Location = new Point(mBoxLocation.X, mBoxLocation.Y);
                    checkbox.Size = new Size(boxwi_i, boxhi_i);
                    grpBoxChecks.Controls.Add(checkbox);
                    checkbox.Name = checkKey;

                    Label label = new Label();
                    label.Location = new Point(mBoxLocation.X, mBoxLocation.Y);

                    // A column already in the sort order starts checked and its label shows its
                    // 1-based position; a column not in it gets an empty label.
                    for (int sortIdx = 0; sortIdx < mCurrentSortObj.getCountSortNames(); sortIdx++)
                    {
                        if (checkKey == mCurrentSortObj.getSortName(sortIdx))
                        {
                            checkbox.Checked = true;
                            label.Text = (sortIdx + 1).ToString();
                            break;
                        }
                    }
                    checkbox.TabIndex = num++;
                    checkbox.Text = mProj.StringMan.FindStringByKey(checkKey);
                    // The handler is attached after Checked is set, so building the boxes does not
                    // re-enter checkbox_CheckedChanged.
                    checkbox.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
                    grpBoxOrder.Controls.Add(label);
                    mBoxLocation.Y += boxhi_i;
                    grpbox_ystart += boxhi_i;
                }
                int grpbox_bottomsp = 12;
                // Example: 10 columns give 8 + 240 = 248, plus 12 px bottom space = 260; if the
                // group box is shorter, it is grown to 260.
                if (grpbox_ystart + grpbox_bottomsp > grpBoxChecks.Height)
                {
                    // Distance between form and group box height before growing, so the form can
                    // keep the same margin around the larger box.
                    int diffBefore = Math.Abs(this.Height - grpBoxChecks.Height);
                    grpBoxChecks.Size = new Size(grpBoxChecks.Width, grpbox_ystart + grpbox_bottomsp);
                    // When the form is taller than the box, height minus that distance equals the
                    // old box height, so any growth of the box also resizes the form.
                    if (grpBoxChecks.Height > this.Height - diffBefore)
                    {
                        ResetSize(diffBefore, grpBoxChecks.Height);
                    }
                }
                // The label column is kept as tall as the check box column so the labels beside
                // the lower boxes stay visible.
                grpBoxOrder.Size = new Size(grpBoxOrder.Width, grpBoxChecks.Height);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
            finally
            {
                // Runs on every exit, including the early return, balancing the SuspendLayout
                // above.
                grpBoxChecks.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns the width for every check box: at least 100 px, or the widest translated caption
        /// measured in the dialog's font, or -1 after an error.
        /// </summary>
        private int GetLongestWidth(stringCollection keys, Single boxhi_f)
        {
            try
            {
                int width = 100;
                Graphics graf = Graphics.FromHwnd(this.Handle);
                Font myFont = new Font("Microsoft Sans Serif", 8.25f);
                // Each caption is measured inside a box as wide as grpBoxChecks and one row high,
                // so charFit counts how many characters fit on that row.
                Single box_wi = grpBoxChecks.Width;
                SizeF layoutSize = new SizeF(box_wi, boxhi_f);
                StringFormat stringFormat = new StringFormat();
                stringFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                int charFit;
                int charFitWidth;
                SizeF sizeString = new SizeF();
                string realString = "";
                int add_x = 6;
                foreach(string key in keys)
                {
                    realString = mProj.StringMan.FindStringByKey(key);
                    sizeString = graf.MeasureString(realString, myFont, layoutSize,
                        stringFormat, out charFit, out charFitWidth);
                    int addWidth = (int)sizeString.Width;
                    // When the caption does not fit, 6 px are added per pass of the loop below.
                    // Example: 30 characters with 20 fitting run i from 10 to 19, 10 passes,
                    // adding 60 px.
                    if (charFit < realString.Length)
                    {
                        for (int i = realString.Length - charFit; i < charFit; i++)
                        {
                            addWidth += add_x;
                        }
                    }
                    if (addWidth > width)
                    {
                        width = addWidth;
                    }
                }
                return width;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }
        
        // set initial box location
        private void ResetBoxLocation()
        {
            int locx = 8;
            int locy = 16;
            // A control's ClientRectangle starts at (0,0), so this places the first box at (8,16)
            // inside the group box.
            mBoxLocation.X = grpBoxChecks.ClientRectangle.Left + locx;
            mBoxLocation.Y = grpBoxChecks.ClientRectangle.Top + locy;
        }

        /// <summary>
        /// Pins the form height by setting equal minimum and maximum sizes, so the user cannot
        /// resize it, then sets the height to the old margin plus the new group box height.
        /// </summary>
        private void ResetSize(int diffBefore, int sizeNow)
        {
            try
            {
                this.MaximumSize = new Size(this.Width, 150 + sizeNow);
                this.MinimumSize = new Size(this.Width, 150 + sizeNow);
                this.Height = diffBefore + sizeNow;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }

        }
        
        /// <summary>
        /// The highlight is also the selection marker: btnUp_Down_Click finds the box to move by
        /// its SteelBlue back colour, so exactly one box keeps that colour.
        /// </summary>
        private void ResetCheckBoxColor(CheckBox bx, Control.ControlCollection conts)
        {
            // The cast assumes the collection holds only check boxes, as CreateCheckBoxes fills
            // it.
            foreach (CheckBox cb in conts)
            {
                if (cb.Equals(bx))
                {
                    cb.BackColor = Color.SteelBlue;
                    cb.ForeColor = Color.White;
                }
                else
                {
                    cb.BackColor = System.Drawing.SystemColors.Control;
                    cb.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Swaps the box with the one a row above or below it (one box height, 24 px). At the top
        /// or bottom row no neighbour is found and nothing changes.
        /// </summary>
        private void MoveCheckbox(CheckBox box, Control.ControlCollection conts, bool up)
        {
            try
            {
                CheckBox other = null;
                int loc_X = box.Location.X;
                int loc_Y = box.Location.Y;
                if (up)
                {
                    other = FindNextBox(box.Height * -1, loc_Y, conts);
                }
                else
                {
                    other = FindNextBox(box.Height, loc_Y, conts);
                }
                if (other == null)
                {
                    return;
                }
                // Only the Y positions are swapped, so the visual order changes while the order of
                // grpBoxChecks.Controls stays the same. The order labels, paired with the boxes by
                // that order, move along.
                Control label = grpBoxOrder.Controls[conts.IndexOf(box)];
                Control otherLabel = grpBoxOrder.Controls[conts.IndexOf(other)];
                label.Location = new Point(label.Location.X, other.Location.Y);
                otherLabel.Location = new Point(otherLabel.Location.X, loc_Y);
                box.Location = new Point(loc_X, other.Location.Y);
                other.Location = new Point(loc_X, loc_Y);
                // With only one or neither box checked, the sort order stays the same and only the
                // positions swap.
                if (box.Checked && other.Checked)
                {
                    // Two checked boxes take their two places in the sort order from top to
                    // bottom, and their labels show the new numbers.
                    string[] names = new string[mCurrentSortObj.getCountSortNames()];
                    for (int i = 0; i < names.Length; i++)
                        names[i] = mCurrentSortObj.getSortName(i);
                    // Example: names A,B,C; moving C up past B gives first 1 and second 2, names
                    // become A,C,B, and the labels read 2 for C and 3 for B.
                    int first = Math.Min(Array.IndexOf(names, box.Name), Array.IndexOf(names, other.Name));
                    int second = Math.Max(Array.IndexOf(names, box.Name), Array.IndexOf(names, other.Name));
                    names[first] = up ? box.Name : other.Name;
                    names[second] = up ? other.Name : box.Name;
                    // Every name is set off and then on again in array order, so the sort object
                    // takes on the new order.
                    foreach (string name in names)
                        mCurrentSortObj.SetColumnIndexer(name, false);
                    foreach (string name in names)
                        mCurrentSortObj.SetColumnIndexer(name, true);
                    label.Text = ((up ? first : second) + 1).ToString();
                    otherLabel.Text = ((up ? second : first) + 1).ToString();
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
      
        //matches the locations of initial sortorder
        private void SetInitialSortedBoxLocation()
        {
            try
            {
                if (mCurrentSortObj == null)
                {
                    return;
                }
                CheckBox first = null;
                CheckBox last = null;
                foreach (CheckBox check in grpBoxChecks.Controls)
                {
                    if (check.Checked)
                    {
                        if (first == null)
                        {
                            first = check;
                        }
                        else if (last == null)
                        {
                            last = check;
                            break;
                        }
                    }
                }
                if (first != null && last != null)
                {
                    string firstKey = mCurrentSortObj.SortBy;
                    if (first.Name != firstKey)
                    {
                        int loc_Y = first.Location.Y;
                        first.Location = new Point(first.Location.X, last.Location.Y);
                        last.Location = new Point(first.Location.X, loc_Y);
                    }
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Looks for the check box whose top is exactly dif pixels from loc_Y; returns null when
        /// none matches or an error occurs.
        /// </summary>
        private CheckBox FindNextBox(int dif, int loc_Y, Control.ControlCollection conts)
        {
            try
            {
                foreach (CheckBox c in conts)
                {
                    if (c.Location.Y == loc_Y + dif)
                    {
                        return c;
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Calls must pair a true with the following false: a false alone attaches the handler a
        /// second time and each check then runs it twice.
        /// </summary>
        private void ResetCheckBoxEvents(bool stop)
        {
            if (!stop)
            {
                foreach (CheckBox cbx in grpBoxChecks.Controls)
                {
                    cbx.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
                }
            }
            else
            {
                foreach (CheckBox cbx in grpBoxChecks.Controls)
                {
                    cbx.CheckedChanged -= new System.EventHandler(this.checkbox_CheckedChanged);
                }
            }
        }

        #endregion methods
        #region utility

        /// <summary>
        /// Lists the translated names of the four list types and preselects the project's current
        /// list. Returns whether anything is selected; after an error, the value returned by
        /// ListError.AddErrorToList.
        /// </summary>
        private bool FillCombo()
        {
            try
            {
                stringCollection listNames = new stringCollection();
                listNames.Add(mProj.StringMan.FindStringByKey("CarpntrLst"));
                listNames.Add(mProj.StringMan.FindStringByKey("sawList"));
                listNames.Add(mProj.StringMan.FindStringByKey("SteelParts"));
                listNames.Add(mProj.StringMan.FindStringByKey("threeDArea"));
                FillComboBox(this.cmbBoxListNames, listNames);
                if (this.cmbBoxListNames.Items.Count > 0)
                {
                    SetListNameComboBoxSelectedItem(this.cmbBoxListNames, mProj.ProjDefaults,
                        mProj.StringMan, false);
                }
                return cmbBoxListNames.SelectedIndex > -1;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        private int FindFirstSortingOption()
        {
            try
            {
                string firstName = "";
                int firstLoc = Int32.MaxValue;
                foreach (CheckBox cbx in grpBoxChecks.Controls)
                {
                    if (cbx.Checked)
                    {
                        if (cbx.Location.Y < firstLoc)
                        {
                            firstLoc = cbx.Location.Y;
                            firstName = cbx.Name;
                        }
                    }
                }
                if (firstName.Length < 1 || mCurrentSortObj == null)
                {
                    return -1;
                }
                if (mCurrentSortObj.getCountSortNames() > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch(Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }

        /// <summary>
        /// With fromEndOk false, a list is being switched: the user is asked first unless the
        /// prompt was turned off. A refusal sets mbNeverSave and returns false without saving.
        /// </summary>
        private bool SaveCurrentSortObj(bool fromEndOk)
        {
            try
            {
                if (!fromEndOk && !mbDoNotShowSave)
                {
                    ListMessage messDlg = new ListMessage(mProj, false,
                        mProj.StringMan.FindStringByKey("SaveValList"), true);
                    DialogResult dlgRes = messDlg.ShowDialog();
                    if (dlgRes != DialogResult.OK)
                    {
                        mbNeverSave = true;
                        return false;
                    }
                    mbDoNotShowSave = messDlg.ShowAgain;
                    mbNeverSave = false;
                }
                // When the prompt is no longer shown, an earlier refusal keeps skipping the save;
                // true is returned because nothing failed.
                if (!fromEndOk && mbNeverSave)
                {
                    return true;
                }
                if (mCurrentSortObj.getCountSortNames() > -1)
                {
                    // The sort order is set to 1 before every save.
                    mCurrentSortObj.SortOrder = 1;
                    mCurrentSortObj.SaveToXml(mProj.ProjDefaults.XmlMan);

                    return true;
                }
                mProj.StringMan.ShowMessageBox("NoSaveSettings", "SortOpts",
                    2, 9);
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        #endregion utility
        #region evnt Hadlers

        /// <summary>
        /// Ignored while the constructor fills the combo box, when the same list is chosen again,
        /// or when no sort object was built yet.
        /// </summary>
        private void cmbBoxListNames_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (mbFirstLoad)
            {
                return;
            }
            if (mCurrentListName == cmbBoxListNames.SelectedItem.ToString())
            {
                return;
            }
            if (mCurrentSortObj == null)
            {
                return;
            }
            //SOVE SORTING BEFORE SWAPPING LIST
            this.SaveCurrentSortObj(false);
            mCurrentListName = cmbBoxListNames.SelectedItem.ToString();
            // The start position must be reset before the rebuild or the new boxes continue below
            // the old ones.
            ResetBoxLocation();
            PrepareForCreateCheckBoxes(mCurrentListName);
        }

        private void SortingOptsDlg_Load(object sender, EventArgs e)
        {
            mbFirstLoad = false;
        }

        /// <summary>
        /// Updates the sort object for the toggled box, highlights that box as the one the arrow
        /// buttons move, and renumbers every label from the sort order.
        /// </summary>
        private void checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (mbFirstLoad)
            {
                return;
            }
            // Prevent Endless Looping
            ResetCheckBoxEvents(true);
 
            try
            {
                CheckBox cbx = sender as CheckBox;
                if (cbx == null)
                {
                    return;
                }
                // mark the actul checkbox
                this.ResetCheckBoxColor(cbx, grpBoxChecks.Controls);
                mCurrentSortObj.SetColumnIndexer(cbx.Name, cbx.Checked);
                int nr = 0;
                foreach (CheckBox cb in grpBoxChecks.Controls)
                {
                    // Label nr pairs with check box nr by collection index; a column no longer in
                    // the sort order gets an empty label.
                    grpBoxOrder.Controls[nr].Text = "";
                    for (int sortIdx = 0; sortIdx < mCurrentSortObj.getCountSortNames(); sortIdx++)
                    {
                        if (cb.Name == mCurrentSortObj.getSortName(sortIdx))
                        {
                            grpBoxOrder.Controls[nr].Text = (sortIdx + 1).ToString();
                            break;
                        }
                    }
                    nr++;
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
            finally
            {
                ResetCheckBoxEvents(false);
            }
        }

        /// <summary>
        /// Moves the highlighted check box, the one last toggled; without one, a message asks the
        /// user to select a box first.
        /// </summary>
        private void btnUp_Down_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            bool isUp = btn.Equals(btnUp); //else isDown!!
            CheckBox box = null;
            foreach (CheckBox cbx in grpBoxChecks.Controls)
            {
                if (cbx.BackColor == Color.SteelBlue)
                {
                    box = cbx;
                    break;
                }
            }
            if (box == null)
            {
                mProj.StringMan.ShowMessageBox("PlsSelect", "SortOpts",
                    2, 5);
                return;
            }
            this.MoveCheckbox(box, grpBoxChecks.Controls, isUp);
        }

        #endregion evnt Handlers
    }
}
