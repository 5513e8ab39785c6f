using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll.View2D;
using DoubleEdit;
using Item = DevComponents.Editors.ComboItem;

namespace Beaver.Forms.Dxf_Forms
{
  public class SelectChildForExportDlg : DevComponents.DotNetBar.Office2007Form
  {
    private MDIParent mMdiParent;
    public System.Windows.Forms.Panel panel1;
    internal List<PreviewBoxSetting> settings;
    public bool mToMakeBlocks = true;
    private System.Windows.Forms.Label lblFactor;
    private DoubleEdit.DoubleBox dblFactor;
    private bool mExport_2D = true;
    private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
    private DevComponents.DotNetBar.ButtonX btnFromActive;
    private DevComponents.DotNetBar.ButtonX btnSelectAll;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbMeasure;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbTextField;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbBlocks;
    private DevComponents.DotNetBar.ButtonX btnCancel;
    private DevComponents.DotNetBar.ButtonX btnOK;
    private System.ComponentModel.Container components = null;
    public SelectChildForExportDlg(MDIParent parent, bool export_2D)
    {
      InitializeComponent();
      mMdiParent = parent;
      mExport_2D = export_2D;

      if (mExport_2D)
      {
        dblFactor.Visible = false;
        lblFactor.Visible = false;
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

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectChildForExportDlg));
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblFactor = new System.Windows.Forms.Label();
      this.dblFactor = new DoubleEdit.DoubleBox();
      this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.chbMeasure = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chbTextField = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.btnFromActive = new DevComponents.DotNetBar.ButtonX();
      this.btnSelectAll = new DevComponents.DotNetBar.ButtonX();
      this.chbBlocks = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.btnCancel = new DevComponents.DotNetBar.ButtonX();
      this.btnOK = new DevComponents.DotNetBar.ButtonX();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BackColor = System.Drawing.Color.Transparent;
      this.panel1.Name = "panel1";
      // 
      // lblFactor
      // 
      resources.ApplyResources(this.lblFactor, "lblFactor");
      this.lblFactor.Name = "lblFactor";
      // 
      // dblFactor
      // 
      resources.ApplyResources(this.dblFactor, "dblFactor");
      this.dblFactor.decimalPlaces = 0;
      this.dblFactor.dValue = 1;
      this.dblFactor.MeasureTyp = DoubleEdit.eMeasureTyp.eINT;
      this.dblFactor.Name = "dblFactor";
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.groupBox1.Controls.Add(this.chbMeasure);
      this.groupBox1.Controls.Add(this.chbTextField);
      this.groupBox1.Controls.Add(this.btnFromActive);
      this.groupBox1.Controls.Add(this.btnSelectAll);
      this.groupBox1.Name = "groupBox1";
      // 
      // 
      // 
      this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.groupBox1.Style.BackColorGradientAngle = 90;
      this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupBox1.Style.BorderBottomWidth = 1;
      this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupBox1.Style.BorderLeftWidth = 1;
      this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupBox1.Style.BorderRightWidth = 1;
      this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupBox1.Style.BorderTopWidth = 1;
      this.groupBox1.Style.CornerDiameter = 4;
      this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupBox1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // 
      // 
      this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // chbMeasure
      // 
      this.chbMeasure.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.chbMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbMeasure.Checked = true;
      this.chbMeasure.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chbMeasure.CheckValue = "Y";
      resources.ApplyResources(this.chbMeasure, "chbMeasure");
      this.chbMeasure.Name = "chbMeasure";
      // 
      // chbTextField
      // 
      this.chbTextField.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.chbTextField.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbTextField.Checked = true;
      this.chbTextField.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chbTextField.CheckValue = "Y";
      resources.ApplyResources(this.chbTextField, "chbTextField");
      this.chbTextField.Name = "chbTextField";
      // 
      // btnFromActive
      // 
      this.btnFromActive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnFromActive.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.btnFromActive, "btnFromActive");
      this.btnFromActive.Name = "btnFromActive";
      this.btnFromActive.Click += new System.EventHandler(this.btnFromActive_Click);
      // 
      // btnSelectAll
      // 
      this.btnSelectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnSelectAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
      this.btnSelectAll.Name = "btnSelectAll";
      this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
      // 
      // chbBlocks
      // 
      resources.ApplyResources(this.chbBlocks, "chbBlocks");
      this.chbBlocks.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.chbBlocks.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbBlocks.Checked = true;
      this.chbBlocks.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chbBlocks.CheckValue = "Y";
      this.chbBlocks.Name = "chbBlocks";
      this.chbBlocks.CheckedChanged += new System.EventHandler(this.chbBlocks_CheckedChanged);
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      // 
      // btnOK
      // 
      this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Name = "btnOK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // SelectChildForExportDlg
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.chbBlocks);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.dblFactor);
      this.Controls.Add(this.lblFactor);
      this.Controls.Add(this.panel1);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.MinimizeBox = false;
      this.Name = "SelectChildForExportDlg";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Load += new System.EventHandler(this.SelectChildForExportDlg_Load);
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private System.Drawing.Point GetPlacePoint(bool underLast)
    {
      if (panel1.Controls.Count < 1) return new System.Drawing.Point(0, 0);

      int lastIndex = panel1.Controls.Count - 1;
      int x = 0;
      int y = panel1.Controls[lastIndex].Location.Y;

      if (underLast)
      {
        y += panel1.Controls[lastIndex].Size.Height + 1;
      }
      else x = 217;

      return new System.Drawing.Point(x, y);
    }

    private System.Drawing.Bitmap GetRightSizedBitmap(Bitmap b)
    {
      System.Drawing.Image imgTemp2 = b.GetThumbnailImage(112, 96, null, System.IntPtr.Zero);
      System.Drawing.Bitmap retBitmap = new System.Drawing.Bitmap(imgTemp2);
      imgTemp2.Dispose();

      return retBitmap;
    }

    private void SaveSettings()
    {
      int count = panel1.Controls.Count;
      settings = new List<PreviewBoxSetting>();

      for (int i = 0; i<count; i++)
      {
        DoubleEdit.PreviewBox box = (DoubleEdit.PreviewBox)panel1.Controls[i];
        PreviewBoxSetting setting = new PreviewBoxSetting();

        setting.mWithWritingsFiels = box.mWithTextField;
        setting.mWithMeasurements = box.mWithMeasure;
        setting.mToExport = box.mToExport;
        setting.mMeasurement = box.GetMeasurement();

        settings.Add(setting);
      }
    }

    public double ScalFactor
    {
      get
      {
        return dblFactor.dValue;
      }
    }
    
    private void btnOK_Click (object sender, System.EventArgs e)
    {
      if (mExport_2D)
      {
        SaveSettings();
      }
    }

    private void SelectChildForExportDlg_Load(object sender, System.EventArgs e)
    {
      if (!mExport_2D)
      {
        this.Size = this.MinimumSize;
        panel1.Visible = false;
        groupBox1.Enabled = false;
        return;
      }

      bool underLast = false;
      int childCount = 0;
      // add Internal Viewer
      foreach (Form item in mMdiParent.MdiChildren)
      {
        if (item is ChildView3D)//nicht berücksichtigen
          continue;

        childCount++;

        bool place = true;
        // alternerende Reihenfolge
        if (childCount%2 == 0) place = false;

        ChildViewBase2D view = (ChildViewBase2D) item;
        Bitmap viewOnBitmap    = view.graphics2D.CreateBitmap();
        if (viewOnBitmap != null)
        {
          // PreviewBox mit den gewonnenen Variablen initialisieren
          PreviewBox previewBox  = new PreviewBox(GetMeasureListFromChild(view));
          previewBox.Location = GetPlacePoint(place);
          if (underLast)
            previewBox.BackColor = System.Drawing.Color.LightCyan;
          previewBox.SetBackgroundBitmapInPictureBox(GetRightSizedBitmap(viewOnBitmap));
          viewOnBitmap.Dispose();
          panel1.Controls.Add(previewBox);

          if (place)
            underLast = !underLast;
        }
      }

      // add ExportedViews
      foreach (Form item in mMdiParent.ExportedViews)
      {
        if (item is ChildView3D)//nicht berücksichtigen
          continue;

        childCount++;

        bool place = true;
        // alternerende Reihenfolge
        if (childCount%2 == 0) place = false;

        ChildViewBase2D view = (ChildViewBase2D) item;
        Bitmap viewOnBitmap    = view.graphics2D.CreateBitmap();
        if (viewOnBitmap != null)
        {
          // PreviewBox mit den gewonnenen Variablen initialisieren
          PreviewBox previewBox  = new PreviewBox(GetMeasureListFromChild(view));
          previewBox.Location = GetPlacePoint(place);
          if (underLast)
            previewBox.BackColor = System.Drawing.Color.LightCyan;
          previewBox.SetBackgroundBitmapInPictureBox(GetRightSizedBitmap(viewOnBitmap));
          viewOnBitmap.Dispose();
          panel1.Controls.Add(previewBox);

          if (place)
            underLast = !underLast;
        }
      }

      if (panel1.Controls.Count < 1)
      {
        string Caption = mMdiParent.StrMan.FindStringByKey("No-2D-To-Save");
        string Attach = mMdiParent.StrMan.FindStringByKey("Achtung");
        MessageBox.Show(Caption, Attach,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        Close();
        return;
      }
    }
    private List<double> GetMeasureListFromChild(ChildViewBase2D child)
    {
      try
      {
        if (child is MultiView2D)
        {
          List<double> retList = new List<double>();

          foreach (D2DPartialGraphics graph in child.graphics2D.mPartials)
          {
            // doppelte Einträge unterdrücken
            if (retList.Contains(graph.masure) == false)
              retList.Add(graph.masure);
          }
          return retList;
        }
      }
      catch(Exception ex)
      {
        Globals.AddError(ex);
      }

      return null;
    }

    private void btnSelectAll_Click(object sender, EventArgs e)
    {
      chbMeasure.Checked = true;
      chbTextField.Checked = true;

      int count = panel1.Controls.Count;
      for (int i = 0; i<count; i++)
      {
        DoubleEdit.PreviewBox box = (DoubleEdit.PreviewBox)panel1.Controls[i];
        box.SetCheckboxes(true, true, true);
      }
    }

    private void btnFromActive_Click(object sender, EventArgs e)
    {
      int count = panel1.Controls.Count;
      for (int i = 0; i<count; i++)
      {
        DoubleEdit.PreviewBox box = (DoubleEdit.PreviewBox)panel1.Controls[i];
        box.SetCheckboxes(true, chbTextField.Checked, chbMeasure.Checked);
      }
    }

    private void chbBlocks_CheckedChanged(object sender, EventArgs e)
    {
      if (chbBlocks.Checked)
      {
        mToMakeBlocks = true;
      }
      else
        mToMakeBlocks = false;
    }
  }

  internal class PreviewBoxSetting
  {
    internal bool mWithMeasurements = false;
    internal bool mWithWritingsFiels = false;
    internal bool mToExport = false;
    internal double mMeasurement = -1;
  }
}
