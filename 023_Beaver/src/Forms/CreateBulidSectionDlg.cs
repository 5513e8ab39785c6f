/*
 * Dialog for naming a new build section and setting its level. The project constructor loads the
 * names already used on the current storey, suggests an unused one and prefills the storey's
 * level. Each edit of the name checks it against those names and enables Accept only for a
 * non-empty, unused name. The level is taken from its box on Leave, and only when the value
 * parses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Beaver.Common;

namespace Beaver.Forms
{
  internal class CreateBulidSectionDlg : BeaverBaseForm
  {
    private Label labelName;
    private TextBox textBoxName;
    private double mNiveau = 0;
    private Label labelNiveau;
    private DoubleEdit.DoubleBox doubleBoxNiveau;
    /// <summary>
    /// True only while the typed name is non-empty and unused; the Enter key is forwarded only in
    /// that state.
    /// </summary>
    private bool bName = false;
    /// <summary>
    /// Stays null in the two parameterised-value constructors, so no name validation runs there and
    /// Enter is never forwarded.
    /// </summary>
    private BeaverDll.Common.stringCollection mNames = null;
    private Label label1;
    private System.ComponentModel.Container components = null;

    internal CreateBulidSectionDlg(string NewBuildSectionName, double NewBuildSectionNiveau)
    {
      InitializeComponent();
      this.sectionName = NewBuildSectionName;
      this.niveau = NewBuildSectionNiveau;
      this.buttonFromStandardVisible = false;
    }

    internal CreateBulidSectionDlg()
    {
      InitializeComponent();
      this.sectionName = "";
      this.niveau = 0.0;
    }
    /// <summary>
    /// If the base gives no MDI parent, construction stops here with an empty name, level 0 and the
    /// standard buttons still visible.
    /// </summary>
    internal CreateBulidSectionDlg(ProjectData theProject) : base(theProject.MDI)
    {
      InitializeComponent();
      if (this.mMdiParent == null)
        return;
      // The names are loaded before sectionName is set, so the TextChanged check already applies
      // to the suggested name.
      this.mNames = TreeCNC.GetBuildSecNames(
        this.mMdiParent.NcTree, theProject.CurrentStoreyID);
      this.sectionName = theProject.GetUnusedBuildSecName(theProject.CurrentStoreyID);
      double niveau = 0;
      // The level is kept at 0 when GetNiveau reports no value for the storey.
      if (theProject.GetNiveau(theProject.CurrentStoreyID, ref niveau))
        this.niveau = niveau;

      this.buttonFromStandardVisible = false;
      this.buttonStandardVisible = false;
    }


    /// <summary>
    /// Die verwendeten Ressourcen werden bereinigt.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateBulidSectionDlg));
      this.labelName = new System.Windows.Forms.Label();
      this.textBoxName = new System.Windows.Forms.TextBox();
      this.labelNiveau = new System.Windows.Forms.Label();
      this.doubleBoxNiveau = new DoubleEdit.DoubleBox();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labelName
      // 
      resources.ApplyResources(this.labelName, "labelName");
      this.labelName.Name = "labelName";
      // 
      // textBoxName
      // 
      resources.ApplyResources(this.textBoxName, "textBoxName");
      this.textBoxName.Name = "textBoxName";
      this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
      // 
      // labelNiveau
      // 
      resources.ApplyResources(this.labelNiveau, "labelNiveau");
      this.labelNiveau.Name = "labelNiveau";
      // 
      // doubleBoxNiveau
      // 
      this.doubleBoxNiveau.decimalPlaces = 0;
      this.doubleBoxNiveau.dValue = 0;
      resources.ApplyResources(this.doubleBoxNiveau, "doubleBoxNiveau");
      this.doubleBoxNiveau.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
      this.doubleBoxNiveau.Name = "doubleBoxNiveau";
      this.doubleBoxNiveau.Leave += new System.EventHandler(this.doubleBoxNiveau_TextChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.ForeColor = System.Drawing.Color.Red;
      this.label1.Name = "label1";
      // 
      // CreateBulidSectionDlg
      // 
      resources.ApplyResources(this, "$this");
      this.buttonCancelVisible = true;
      this.buttonFromStandardVisible = true;
      this.buttonStandardVisible = true;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.doubleBoxNiveau);
      this.Controls.Add(this.textBoxName);
      this.Controls.Add(this.labelName);
      this.Controls.Add(this.labelNiveau);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "CreateBulidSectionDlg";
      this.Controls.SetChildIndex(this.labelNiveau, 0);
      this.Controls.SetChildIndex(this.labelName, 0);
      this.Controls.SetChildIndex(this.textBoxName, 0);
      this.Controls.SetChildIndex(this.doubleBoxNiveau, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    protected override bool EndOK()
    {
      return true;
    }

    /// <summary>
    /// Enter reaches the base handler only for a valid name; every other key, including Escape, is
    /// swallowed here.
    /// </summary>
    protected override void BeaverBaseForm_KeyDown(object sender, KeyEventArgs e)
    {
      if (this.bName && e.KeyCode == Keys.Return)
        base.BeaverBaseForm_KeyDown(sender, e);
    }

    #region Events
    private void doubleBoxNiveau_TextChanged(object sender, EventArgs e)
    {
      if (this.doubleBoxNiveau.bValueOK)
        this.mNiveau = this.doubleBoxNiveau.dValue;
    }

    private void textBoxName_TextChanged(object sender, EventArgs e)
    {
      if (this.mNames == null)
        return;
      if (this.textBoxName.Text == string.Empty)
      {
        this.label1.Text = "";
        this.buttonAcceptEnable = false;
        this.bName = false;
        return;
      }
      // The comparison is case-sensitive, so a name differing from an existing one only in letter
      // case is accepted.
      foreach (string name in this.mNames)
      {
        if (string.Compare(this.textBoxName.Text, name) == 0)
        {//Name exists
          this.label1.Text = this.mMdiParent.StrMan.FindStringByKey("Name-Exists");
          this.buttonAcceptEnable = false;
          this.bName = false;
          return;
        }
      }
      this.label1.Text = "";
      this.buttonAcceptEnable = true;
      this.bName = true;
    }
    #endregion

    #region Properties

    internal string sectionName
    {
      get
      {
        return this.textBoxName.Text;
      }
      set
      {
        this.textBoxName.Text = value;
      }
    }

    /// <summary>
    /// The setter updates both the stored value and the box, so the box always shows what the
    /// property returns.
    /// </summary>
    internal double niveau
    {
      get
      {
        return this.mNiveau;
      }
      set
      {
        this.mNiveau = value;
        this.doubleBoxNiveau.dValue = value;
      }
    }
    #endregion
  }
}
