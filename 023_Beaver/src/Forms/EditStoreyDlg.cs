/*
 * Dialog for editing a storey node's name, level and "FFB" attribute in the project's NC tree. On
 * load it selects the project's current storey in the tree, fills the name, level and FFB boxes
 * from it, and closes if that node cannot be selected. Each name edit is checked against the
 * existing storey names, and a duplicate disables both Accept and Enter. On accept, EndOK writes
 * FFB and the name, moves the storey's bough along Z by the level difference, adds an undo entry,
 * and refreshes the storey collection and 3D view.
 */
using System;
using System.Windows.Forms;
using DoubleEdit;
using Beaver.Common;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverRes;

namespace Beaver.Forms
{
  public class EditStoreyDlg : BeaverBaseForm
  {
    /// <summary>
    /// Stays -1 until a storey is loaded; EndOK does nothing while it is negative.
    /// </summary>
    private int mStoreyID = -1;
    /// <summary>
    /// Level read at load; the Z move is measured relative to it.
    /// </summary>
    private double mNiveau;
    private bool mbName = true;  // sperrt, wenn Name schon vorhanden
    private stringCollection mStoreyNames;
    /// <summary>
    /// Loaded name, which the duplicate check lets the storey keep.
    /// </summary>
    private string mStStoreyName = "";

    private DoubleEdit.DoubleBox boxNiveau;
    private System.Windows.Forms.Label lblNiveau;
    private System.Windows.Forms.TextBox textBoxName;
    private System.Windows.Forms.Label labelName;
    private System.Windows.Forms.Label label1;
    private DoubleEdit.DoubleBox boxFFB;
    private System.Windows.Forms.Label label2;
    private System.ComponentModel.IContainer components = null;

    public EditStoreyDlg(MDIParent parent) : base(parent)
    {
      InitializeComponent();
      this.buttonStandardVisible = false;
      this.buttonFromStandardVisible = false;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void BeaverBaseForm_KeyDown(Object sender, KeyEventArgs e)
    {
      // Only Enter is passed on, and only while the name is valid; every other key is swallowed.
      if (mbName && (e.KeyCode == Keys.Enter))
        base.BeaverBaseForm_KeyDown(sender, e);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditStoreyDlg));
            this.boxNiveau = new DoubleEdit.DoubleBox();
            this.lblNiveau = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.boxFFB = new DoubleEdit.DoubleBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // boxNiveau
            // 
            this.boxNiveau.decimalPlaces = 0;
            this.boxNiveau.dValue = 0D;
            resources.ApplyResources(this.boxNiveau, "boxNiveau");
            this.boxNiveau.MeasureTyp = DoubleEdit.eMeasureTyp.megaInch;
            this.boxNiveau.Name = "boxNiveau";
            // 
            // lblNiveau
            // 
            resources.ApplyResources(this.lblNiveau, "lblNiveau");
            this.lblNiveau.Name = "lblNiveau";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            // 
            // boxFFB
            // 
            this.boxFFB.decimalPlaces = 0;
            this.boxFFB.dValue = 0D;
            resources.ApplyResources(this.boxFFB, "boxFFB");
            this.boxFFB.MeasureTyp = DoubleEdit.eMeasureTyp.megaInch;
            this.boxFFB.Name = "boxFFB";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // EditStoreyDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.boxFFB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.boxNiveau);
            this.Controls.Add(this.lblNiveau);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditStoreyDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.EditStoreyDlg_Load);
            this.Controls.SetChildIndex(this.lblNiveau, 0);
            this.Controls.SetChildIndex(this.boxNiveau, 0);
            this.Controls.SetChildIndex(this.labelName, 0);
            this.Controls.SetChildIndex(this.textBoxName, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.boxFFB, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

    private void EditStoreyDlg_Load(object sender, EventArgs e)
    {
      if (this.mMdiParent == null)
        return;
      mStoreyID = mMdiParent.mProject.CurrentStoreyID;
      if (this.mMdiParent != null)
        mStoreyNames = Beaver.Common.TreeCNC.getStoreyNames(mMdiParent.NcTree);
      if (this.mMdiParent.NcTree.NODE_SetAsCurrent(mStoreyID))
      {
        mStStoreyName = this.mMdiParent.NcTree.NODE_GetName();
        if (mStStoreyName.Length > 0)
          this.Text = string.Format(SetString.mEditSomething, mStStoreyName);
        this.textBoxName.Text = mStStoreyName;
        // Runs the check once for the loaded name; it matches mStStoreyName, so Accept starts
        // enabled.
        this.textBoxName_TextChanged(null, null);
        this.mMdiParent.project.GetNiveau(mStoreyID, ref mNiveau);
        boxNiveau.dValue = mNiveau;
        // The attribute is stored as text and parsed back into a double.
        if (mMdiParent.NcTree.NODE_AttribGet("FFB", mStoreyID) != null)
        {
          boxFFB.dValue = double.Parse(mMdiParent.NcTree.NODE_AttribGet("FFB", mStoreyID));
        }
        else
        {
          boxFFB.dValue = 0.0;
        }
      }
      else
      {
        // The sound check below still runs after Close.
        this.Close();
      }
      // FFB can only be edited if at least one of the two checked sounds is available.
      if (!mMdiParent.mSounder.IsSoundAvailable(7000) && !mMdiParent.mSounder.IsSoundAvailable(7001))
      {
        label2.Enabled = false;
        boxFFB.Enabled = false;
      }

    }

    protected override bool EndOK()
    {
      try
      {
        if (mMdiParent == null || mStoreyID < 0)
          return true;
        // If the level box is invalid, vNiveau keeps the old level and moveZ is 0, and FFB is
        // written as 0. Example: old level 2500 and box value 2800 give moveZ 300.
        double vNiveau = mNiveau;
        double distToBorder = 0;
        if (boxNiveau.bValueOK)
        {
          vNiveau = boxNiveau.dValue;
          distToBorder = boxFFB.dValue;
        }
        double moveZ = vNiveau - mNiveau;

        VecXYZ moveVec = new VecXYZ(0, 0, moveZ);
        if (mMdiParent.NcTree.NODE_SetAsCurrent(mStoreyID))
        {
          mMdiParent.NcTree.NODE_AttribSet("FFB", distToBorder.ToString(), false);
          // An empty name keeps the node's current name.
          if (this.textBoxName.Text.Length > 0)
          {
            this.mMdiParent.NcTree.NODE_SetName(this.textBoxName.Text);
          }
          // The undo is built from the same vector, and the name set above gives it its text.
          Beaver.Undo.UndoNcTreeMoveObj undo = new Beaver.Undo.UndoNcTreeMoveObj(mMdiParent, mStoreyID, moveVec);
          undo.text = string.Format(SetString.mEditSomething, mMdiParent.NcTree.NODE_GetName()); 
          this.SetMovement(mMdiParent, new VecXYZ(0, 0, moveZ), mStoreyID);

          mMdiParent.AddUndo(undo);
          ((ChildViewBase)mMdiParent.ActiveChild).RefreshStoreyColl();
          mMdiParent.view.CreateBoughObjects_Replace(mStoreyID);
          mMdiParent.view.RefreshSolidModel(true);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      // Returns true even after an exception; the error goes to Globals.AddError.
      return true;
    }

    private void SetMovement(MDIParent MDI, VecXYZ moveVec, int MoveID)
    {
      // Builds a pure translation with weight 1.0 and applies it to the coordinates of the bough
      // under MoveID.
      MCppLink.Matrix43W mat = Matrix43.ConvertToMatrix43W(Matrix43.Translation(moveVec.X, moveVec.Y, moveVec.Z), 1.0);
      MDI.NcTree.BOUGH_TranslationCoordinates(MoveID, mat);
    }

    /// <summary>
    /// For each tree ID in NodeID's subtree, swaps the matching visual object for a translated copy
    /// at the same index; IDs with no object are skipped.
    /// </summary>
    private void MoveVisuList(MObjCollection VisuList, VecXYZ MoveVec, int NodeID)
    {
      MCppLink.longArrayW idArr = mMdiParent.NcTree.BOUGH_GetTreeIDArray(NodeID, null);
      Matrix43 mat = Matrix43.Translation(MoveVec.X, MoveVec.Y, MoveVec.Z);
      for (int i = 0; i < idArr.Count; i++)
      {
        MBaseObj mObj = VisuList.FindAboutTreeID(idArr.ItemVal(i));
        if (mObj != null)
        {
          int idx = VisuList.IndexOf(mObj);
          VisuList[idx] = mObj.TransformCoordinates(mat);
        }
      }
    }

    private void textBoxName_TextChanged(object sender, EventArgs e)
    {
      try
      {
        if (mStoreyNames == null)
          return;
        foreach (string string1 in mStoreyNames)
        {
          // This is a case-sensitive compare. A non-matching entry re-enables Accept, and the
          // first duplicate that is not the original name stops the loop. An empty collection
          // leaves the state unchanged.
          if (((String.Compare(textBoxName.Text, string1) == 0) && (String.Compare(textBoxName.Text, mStStoreyName) != 0)))
          {
            label1.Text = mMdiParent.StrMan.FindStringByKey("Name-Exists");
            this.buttonAcceptEnable = false;
            mbName = false;
            return;
          }
          else
          {
            label1.Text = "";
            this.buttonAcceptEnable = true;
            mbName = true;
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }
  }
}
