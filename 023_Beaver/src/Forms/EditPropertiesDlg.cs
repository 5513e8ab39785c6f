/*
 * Edits the properties of the components selected in the 3D view: their name, optionally their
 * type, their length, width, height and reference edge, or, in profile mode, a steel profile and
 * its size. On load it collects the tree IDs of the components, copies them with their parent
 * placement into a buffer tree, and fills the controls from the first one. Each later change
 * rebuilds the buffer from the project tree, applies the new values and redraws a preview from the
 * buffer. On OK the names and types are written into the buffer. ReplaceComponents then swaps the
 * buffered branches into the project tree, with an undo entry when an MDI parent exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Beaver.Commands;
using Beaver.Commands.Generell;
using Beaver.Common;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverRes;
using MCppLink;

namespace Beaver.Forms
{
  public class EditPropertiesDlg : ComponentProcessingBaseDlg
  {
    /// <summary>
    /// Reference edge used when cross sections change; Load may derive it from the first
    /// component's world movement.
    /// </summary>
    protected eReferenceEdge mRefEdge = eReferenceEdge.MiddleMiddle;
    /// <summary>
    /// Maps component type names to machine numbers for comboCompType; it is set only outside
    /// profile mode.
    /// </summary>
    protected ComboBoxSuggestionProvider mSuggester;
    /// <summary>
    /// Temporary copy of the buffer, which cbSize_SelectedIndexChanged reads the old axis,
    /// dimensions, matrix, material and children from.
    /// </summary>
    protected NCTreeStructW              mTree;
    /// <summary>
    /// Working dimensions, read from buffer parameters 0, 1 and 2 and changed by the double boxes;
    /// ChangeCrossSection applies all three together.
    /// </summary>
    protected double mLength;
    protected double mWidth;
    protected double mHeight;
    /// <summary>
    /// Number of entries in mBufferIDs, used as the loop bound in every per-component loop.
    /// </summary>
    protected int mCntCompo;
    /// <summary>
    /// Project tree IDs of the components being edited; the buffer keeps the same IDs, so one ID
    /// addresses a component in both trees. It stays null until Load runs, which the Leave handlers
    /// use as their guard.
    /// </summary>
    protected List<int> mBufferIDs;
    /// <summary>
    /// Last type picked in comboCompType; comboCompType_TextUpdate falls back to it when the typed
    /// text matches no item.
    /// </summary>
    private string mTypeName;
    /// <summary>
    /// One list of sizes per profile, in the same order as the items of comboCompName, so a
    /// selected index of that combo box picks its sizes.
    /// </summary>
    private readonly List<List<string>> mObjTypes = new List<List<string>>();

    /// <summary>
    /// Raised with the preview model instead of refreshing a view when the dialog has no MDI
    /// parent.
    /// </summary>
    public event IsReadyToRefreshJoistHandler IsReadyToRefresh;

    internal EditPropertiesDlg()
    {
      InitializeComponent();
    }

    /// <summary>
    ///   Initiate a component dialog with profile name and size selection.
    /// </summary>
    /// <param name="parent">The MDI parent</param>
    internal EditPropertiesDlg( MDIParent parent )
      : base( parent, null )
    {
      // This constructor leaves cbSize visible, which Load takes as profile mode for a single
      // component, so the free width and height inputs are hidden.
      InitializeComponent();
      buttonFromStandard.Visible = false;
      buttonAsStandard.Visible = false;
      doubleBoxWidth.Visible = lbWidth.Visible = false;
      doubleBoxHeight.Visible = lbHeight.Visible = false;
    }

    /// <summary>
    /// Edit component properties
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="ChildView"></param>
    internal EditPropertiesDlg( MDIParent parent, ChildViewBase ChildView )
      : base( parent, ChildView )
    {
      // Hiding cbSize switches Load to dimension mode, where several components can be edited
      // together.
      InitializeComponent();

      buttonFromStandard.Visible = false;
      buttonAsStandard.Visible = false;
      cbSize.Visible = false;
      lbSize.Visible = false;
    }

    public EditPropertiesDlg( D3DSolidModel model, NCTreeStructW tree, StringManager stringMan )
      : base( tree, stringMan, model, true )
    {
      // No MDI parent is set here, so previews go out through IsReadyToRefresh and replacement
      // goes through ReplaceComponentsForAllplan.
      InitializeComponent();

      buttonFromStandard.Visible = false;
      buttonAsStandard.Visible = false;
      cbSize.Visible = false;
      lbSize.Visible = false;
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region InitializeComponent

    /// <summary>
    /// Every reference-edge radio is wired to the same handler, which reads the edge from the
    /// radio's TabIndex; the SelectedIndexChanged handler of comboCompName is attached later in
    /// InitComboBoxSize.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPropertiesDlg));
      this.doubleBoxWidth = new DoubleEdit.DoubleBox();
      this.doubleBoxHeight = new DoubleEdit.DoubleBox();
      this.lbWidth = new System.Windows.Forms.Label();
      this.lbHeight = new System.Windows.Forms.Label();
      this.lbName = new System.Windows.Forms.Label();
      this.comboCompName = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.grbSelectRefEdge = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.rdbTopLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.rdbTopMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.rdbTopRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.rdbMiddleLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.rdbMiddleMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.rdbMiddleRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.rdbBottomLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.rdbBottomMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.rdbBottomRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.lbSize = new System.Windows.Forms.Label();
      this.cbSize = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.doubleBoxLength = new DoubleEdit.DoubleBox();
      this.lbLength = new System.Windows.Forms.Label();
      this.comboCompType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.label1 = new System.Windows.Forms.Label();
      this.chbSetType = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.grbSelectRefEdge.SuspendLayout();
      this.SuspendLayout();
      // 
      // doubleBoxWidth
      // 
      this.doubleBoxWidth.decimalPlaces = 0;
      this.doubleBoxWidth.dValue = 0D;
      resources.ApplyResources(this.doubleBoxWidth, "doubleBoxWidth");
      this.doubleBoxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
      this.doubleBoxWidth.Name = "doubleBoxWidth";
      this.doubleBoxWidth.Leave += new System.EventHandler(this.doubleBoxWidth_Leave);
      // 
      // doubleBoxHeight
      // 
      this.doubleBoxHeight.decimalPlaces = 0;
      this.doubleBoxHeight.dValue = 0D;
      resources.ApplyResources(this.doubleBoxHeight, "doubleBoxHeight");
      this.doubleBoxHeight.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
      this.doubleBoxHeight.Name = "doubleBoxHeight";
      this.doubleBoxHeight.Leave += new System.EventHandler(this.doubleBoxHeight_Leave);
      // 
      // lbWidth
      // 
      resources.ApplyResources(this.lbWidth, "lbWidth");
      this.lbWidth.Name = "lbWidth";
      // 
      // lbHeight
      // 
      resources.ApplyResources(this.lbHeight, "lbHeight");
      this.lbHeight.Name = "lbHeight";
      // 
      // lbName
      // 
      resources.ApplyResources(this.lbName, "lbName");
      this.lbName.Name = "lbName";
      // 
      // comboCompName
      // 
      this.comboCompName.DisplayMember = "Text";
      this.comboCompName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboCompName.FormattingEnabled = true;
      resources.ApplyResources(this.comboCompName, "comboCompName");
      this.comboCompName.Name = "comboCompName";
      this.comboCompName.Sorted = true;
      this.comboCompName.TabStop = false;
      // 
      // grbSelectRefEdge
      // 
      this.grbSelectRefEdge.CanvasColor = System.Drawing.SystemColors.Control;
      this.grbSelectRefEdge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.grbSelectRefEdge.Controls.Add(this.rdbTopLeft);
      this.grbSelectRefEdge.Controls.Add(this.rdbTopMiddle);
      this.grbSelectRefEdge.Controls.Add(this.rdbTopRight);
      this.grbSelectRefEdge.Controls.Add(this.rdbMiddleLeft);
      this.grbSelectRefEdge.Controls.Add(this.rdbMiddleMiddle);
      this.grbSelectRefEdge.Controls.Add(this.rdbMiddleRight);
      this.grbSelectRefEdge.Controls.Add(this.rdbBottomLeft);
      this.grbSelectRefEdge.Controls.Add(this.rdbBottomMiddle);
      this.grbSelectRefEdge.Controls.Add(this.rdbBottomRight);
      resources.ApplyResources(this.grbSelectRefEdge, "grbSelectRefEdge");
      this.grbSelectRefEdge.Name = "grbSelectRefEdge";
      // 
      // 
      // 
      this.grbSelectRefEdge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.grbSelectRefEdge.Style.BackColorGradientAngle = 90;
      this.grbSelectRefEdge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.grbSelectRefEdge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbSelectRefEdge.Style.BorderBottomWidth = 1;
      this.grbSelectRefEdge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.grbSelectRefEdge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbSelectRefEdge.Style.BorderLeftWidth = 1;
      this.grbSelectRefEdge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbSelectRefEdge.Style.BorderRightWidth = 1;
      this.grbSelectRefEdge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbSelectRefEdge.Style.BorderTopWidth = 1;
      this.grbSelectRefEdge.Style.CornerDiameter = 4;
      this.grbSelectRefEdge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.grbSelectRefEdge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.grbSelectRefEdge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // 
      // 
      this.grbSelectRefEdge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.grbSelectRefEdge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // rdbTopLeft
      // 
      this.rdbTopLeft.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.rdbTopLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbTopLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbTopLeft, "rdbTopLeft");
      this.rdbTopLeft.Name = "rdbTopLeft";
      this.rdbTopLeft.TabStop = false;
      this.rdbTopLeft.CheckedChanged += new System.EventHandler(this.SelectRefEdge_CheckedChanged);
      // 
      // rdbTopMiddle
      // 
      this.rdbTopMiddle.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.rdbTopMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbTopMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbTopMiddle, "rdbTopMiddle");
      this.rdbTopMiddle.Name = "rdbTopMiddle";
      this.rdbTopMiddle.TabStop = false;
      this.rdbTopMiddle.CheckedChanged += new System.EventHandler(this.SelectRefEdge_CheckedChanged);
      // 
      // rdbTopRight
      // 
      this.rdbTopRight.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.rdbTopRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbTopRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbTopRight, "rdbTopRight");
      this.rdbTopRight.Name = "rdbTopRight";
      this.rdbTopRight.TabStop = false;
      this.rdbTopRight.CheckedChanged += new System.EventHandler(this.SelectRefEdge_CheckedChanged);
      // 
      // rdbMiddleLeft
      // 
      this.rdbMiddleLeft.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.rdbMiddleLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbMiddleLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbMiddleLeft, "rdbMiddleLeft");
      this.rdbMiddleLeft.Name = "rdbMiddleLeft";
      this.rdbMiddleLeft.TabStop = false;
      this.rdbMiddleLeft.CheckedChanged += new System.EventHandler(this.SelectRefEdge_CheckedChanged);
      // 
      // rdbMiddleMiddle
      // 
      this.rdbMiddleMiddle.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.rdbMiddleMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbMiddleMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbMiddleMiddle, "rdbMiddleMiddle");
      this.rdbMiddleMiddle.Name = "rdbMiddleMiddle";
      this.rdbMiddleMiddle.TabStop = false;
      this.rdbMiddleMiddle.CheckedChanged += new System.EventHandler(this.SelectRefEdge_CheckedChanged);
      // 
      // rdbMiddleRight
      // 
      this.rdbMiddleRight.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.rdbMiddleRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbMiddleRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbMiddleRight, "rdbMiddleRight");
      this.rdbMiddleRight.Name = "rdbMiddleRight";
      this.rdbMiddleRight.TabStop = false;
      this.rdbMiddleRight.CheckedChanged += new System.EventHandler(this.SelectRefEdge_CheckedChanged);
      // 
      // rdbBottomLeft
      // 
      this.rdbBottomLeft.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.rdbBottomLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbBottomLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbBottomLeft, "rdbBottomLeft");
      this.rdbBottomLeft.Name = "rdbBottomLeft";
      this.rdbBottomLeft.TabStop = false;
      this.rdbBottomLeft.CheckedChanged += new System.EventHandler(this.SelectRefEdge_CheckedChanged);
      // 
      // rdbBottomMiddle
      // 
      this.rdbBottomMiddle.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.rdbBottomMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbBottomMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbBottomMiddle, "rdbBottomMiddle");
      this.rdbBottomMiddle.Name = "rdbBottomMiddle";
      this.rdbBottomMiddle.TabStop = false;
      this.rdbBottomMiddle.CheckedChanged += new System.EventHandler(this.SelectRefEdge_CheckedChanged);
      // 
      // rdbBottomRight
      // 
      this.rdbBottomRight.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.rdbBottomRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbBottomRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbBottomRight, "rdbBottomRight");
      this.rdbBottomRight.Name = "rdbBottomRight";
      this.rdbBottomRight.TabStop = false;
      this.rdbBottomRight.CheckedChanged += new System.EventHandler(this.SelectRefEdge_CheckedChanged);
      // 
      // lbSize
      // 
      resources.ApplyResources(this.lbSize, "lbSize");
      this.lbSize.Name = "lbSize";
      // 
      // cbSize
      // 
      this.cbSize.DisplayMember = "Text";
      this.cbSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cbSize.FormattingEnabled = true;
      resources.ApplyResources(this.cbSize, "cbSize");
      this.cbSize.Name = "cbSize";
      this.cbSize.Sorted = true;
      this.cbSize.TabStop = false;
      this.cbSize.SelectedIndexChanged += new System.EventHandler(this.cbSize_SelectedIndexChanged);
      // 
      // doubleBoxLength
      // 
      this.doubleBoxLength.decimalPlaces = 0;
      this.doubleBoxLength.dValue = 0D;
      resources.ApplyResources(this.doubleBoxLength, "doubleBoxLength");
      this.doubleBoxLength.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
      this.doubleBoxLength.Name = "doubleBoxLength";
      this.doubleBoxLength.Leave += new System.EventHandler(this.doubleBoxLength_Leave);
      // 
      // lbLength
      // 
      resources.ApplyResources(this.lbLength, "lbLength");
      this.lbLength.Name = "lbLength";
      // 
      // comboCompType
      // 
      this.comboCompType.DisplayMember = "Text";
      this.comboCompType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboCompType.FormattingEnabled = true;
      resources.ApplyResources(this.comboCompType, "comboCompType");
      this.comboCompType.Name = "comboCompType";
      this.comboCompType.Sorted = true;
      this.comboCompType.TabStop = false;
      this.comboCompType.SelectedIndexChanged += new System.EventHandler(this.comboCompType_SelectedIndexChanged);
      this.comboCompType.TextUpdate += new System.EventHandler(this.comboCompType_TextUpdate);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // chbSetType
      // 
      // 
      // 
      // 
      this.chbSetType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbSetType, "chbSetType");
      this.chbSetType.Name = "chbSetType";
      this.chbSetType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chbSetType.CheckedChanged += new System.EventHandler(this.chbSetType_CheckedChanged);
      // 
      // EditPropertiesDlg
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.chbSetType);
      this.Controls.Add(this.grbSelectRefEdge);
      this.Controls.Add(this.cbSize);
      this.Controls.Add(this.comboCompType);
      this.Controls.Add(this.comboCompName);
      this.Controls.Add(this.doubleBoxLength);
      this.Controls.Add(this.doubleBoxHeight);
      this.Controls.Add(this.lbSize);
      this.Controls.Add(this.doubleBoxWidth);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.lbName);
      this.Controls.Add(this.lbLength);
      this.Controls.Add(this.lbHeight);
      this.Controls.Add(this.lbWidth);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EditPropertiesDlg";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditPropertiesDlg_FormClosing);
      this.Load += new System.EventHandler(this.EditPropertiesDlg_Load);
      this.Controls.SetChildIndex(this.lbWidth, 0);
      this.Controls.SetChildIndex(this.lbHeight, 0);
      this.Controls.SetChildIndex(this.lbLength, 0);
      this.Controls.SetChildIndex(this.lbName, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.doubleBoxWidth, 0);
      this.Controls.SetChildIndex(this.lbSize, 0);
      this.Controls.SetChildIndex(this.doubleBoxHeight, 0);
      this.Controls.SetChildIndex(this.doubleBoxLength, 0);
      this.Controls.SetChildIndex(this.comboCompName, 0);
      this.Controls.SetChildIndex(this.comboCompType, 0);
      this.Controls.SetChildIndex(this.cbSize, 0);
      this.Controls.SetChildIndex(this.grbSelectRefEdge, 0);
      this.Controls.SetChildIndex(this.chbSetType, 0);
      this.grbSelectRefEdge.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #region Component overrides

    private void EditPropertiesDlg_Load( object sender, EventArgs e )
    {
      try
      {
        // Radio changes made here do not rebuild anything, because mbFirstCall is still set until
        // the end of Load.
        rdbMiddleMiddle.Checked = true;
        doubleBoxLength.Enabled = false;
        // generate the compoID map
        mBufferIDs = new List<int>();

        //The dialog is a component comboBox -> one component
        if (cbSize.Visible)
        {
          // Profile mode edits only the first selected box.
          mBufferIDs.Add(mSolidModel.boxCollection[0].mTreeID);
        }
        else
        {
          // Which IDs are collected depends on the filter number of the first box; for the listed
          // numbers and stair polygon timbers, every box is collected and the width cannot be
          // edited.
          if (mSolidModel.boxCollection[0].mFilterNumber > 10240 && IsApertureTimber(mSolidModel.boxCollection[0].mFilterNumber) == false)
          {
            if (mSolidModel.boxCollection[0].mFilterNumber == 10502 ||
                mSolidModel.boxCollection[0].mFilterNumber == 10503 ||
                mSolidModel.boxCollection[0].mFilterNumber == 10504 ||
                mSolidModel.boxCollection[0].mFilterNumber == 83010 ||
                IsStairPolygonTimber(mSolidModel.boxCollection[0].mFilterNumber))
            {
              doubleBoxWidth.Enabled = false;
              foreach (MBaseObj o in mSolidModel.boxCollection)
              {
                if (mSolidModel.boxCollection[0].mFilterNumber == 10502 ||
                    mSolidModel.boxCollection[0].mFilterNumber == 10503 ||
                    mSolidModel.boxCollection[0].mFilterNumber == 10504 ||
                    mSolidModel.boxCollection[0].mFilterNumber == 83010 ||
                    IsStairPolygonTimber(mSolidModel.boxCollection[0].mFilterNumber))
                {
                  mBufferIDs.Add(o.mTreeID);
                }
              }
            }
            else
            {
              // For the remaining numbers above 10240, a box with filter 40007 contributes the ID
              // of its parent node rather than its own, and a box with filter 10506 disables the
              // height.
              foreach (MBaseObj o in mSolidModel.boxCollection)
              {
                if (o.mFilterNumber == 40007)
                {
                  mBufferIDs.Add(ProjectTree().NODE_GetParentID(o.mTreeID, 1));
                }
                else if( o.mFilterNumber == 10506 )
                {
                  doubleBoxHeight.Enabled = false;
                  mBufferIDs.Add(o.mTreeID);
                }
              }
            }
          }
          else
          {
            // Boxes below 10240 and aperture timbers are collected; the world movement of the
            // first box then preselects the reference edge.
            foreach (MBaseObj o in mSolidModel.boxCollection)
            {
              if (o.mFilterNumber < 10240 || IsApertureTimber(o.mFilterNumber) )
                mBufferIDs.Add(o.mTreeID);
            }

            var worldMovement = ProjectTree().SOLID_MovementGet(mSolidModel.boxCollection[0].mTreeID);
            if (worldMovement != null)
            {
              // The sign of Z picks the row (negative is top, positive is bottom) and the sign of
              // Y picks the column (negative is left).
              var signZ = Math.Sign(worldMovement.GetZ());
              var signY = Math.Sign(worldMovement.GetY());
              if (signZ < 0)
              {
                if (signY < 0)
                  rdbTopLeft.Checked = true;
                else if (signY == 0)
                  rdbTopMiddle.Checked = true;
                else
                  rdbTopRight.Checked = true;
              }
              else if (signZ == 0)
              {
                if (signY < 0)
                  rdbMiddleLeft.Checked = true;
                else if (signY == 0)
                  rdbMiddleMiddle.Checked = true;
                else
                  rdbMiddleRight.Checked = true;
              }
              else
              {
                if (signY < 0)
                  rdbBottomLeft.Checked = true;
                else if (signY == 0)
                  rdbBottomMiddle.Checked = true;
                else
                  rdbBottomRight.Checked = true;
              }

              // Maps the two signs to 0..8 in the same row-major order as the radios. For example,
              // signZ = -1 and signY = -1 give 0 (top left), signZ = 0 and signY = 0 give 4
              // (middle middle), and signZ = 1 and signY = 1 give 8.
              mRefEdge = (eReferenceEdge) ((signZ + 1) * 3 + (signY + 1));
            }
          }
        }

        // With nothing collected, Load stops here without building a buffer or clearing
        // mbFirstCall, so the edge and size handlers stay inert.
        if (mBufferIDs.Count < 1)
          return;

        // The buffer must exist before TBuffer() is read below; the first component becomes
        // current, so every control shows its values.
        CreateNcTreeBuffer();
        TBuffer().NODE_SetCurrent(mBufferIDs[0]);
        mCntCompo = mBufferIDs.Count;

        if (cbSize.Visible)
        {
          // In profile mode, only filter 10201 allows the profile name to be changed; the other
          // filters allow only a type change.
          if (mSolidModel.boxCollection[0].mFilterNumber == 10201)
          {
            comboCompName.Enabled = true;
            chbSetType.Enabled = false;
          }
          else
          {
            comboCompName.Enabled = false;
            chbSetType.Enabled = true;
          }
          comboCompType.Enabled = false;
          SetComponentNameToComboBox();
          // InitComboBoxSize splits the name set just above into a profile and a size, so the
          // order of these two calls matters.
          InitComboBoxSize();
        }
        else
        {
          mSuggester = InitComboBoxName();
          SetComponentNameToComboBox();

          // Parameters 0, 1 and 2 of the first component hold length, width and height.
          mLength = TBuffer().NODE_ParameterGet(0).dVal;
          mWidth = TBuffer().NODE_ParameterGet(1).dVal;
          mHeight = TBuffer().NODE_ParameterGet(2).dVal;
          doubleBoxLength.dValue = mLength;
          doubleBoxWidth.dValue = mWidth;
          doubleBoxHeight.dValue = mHeight;

          // For these filter numbers, the machine type cannot be changed.
          if (mSolidModel.boxCollection[0].mFilterNumber == 10502 ||
              mSolidModel.boxCollection[0].mFilterNumber == 10503 ||
              mSolidModel.boxCollection[0].mFilterNumber == 83010 ||
              mSolidModel.boxCollection[0].mFilterNumber == 10504 ||
              mSolidModel.boxCollection[0].mFilterNumber == 40007 ||
              mSolidModel.boxCollection[0].mFilterNumber == 10506 ||
              IsStairPolygonTimber(mSolidModel.boxCollection[0].mFilterNumber))
          {
            chbSetType.Enabled = false;
          }
        }

        // mbFirstCall is still set, so this draws the buffer built above without rebuilding it or
        // changing its cross section.
        GeneratePreviewModel();
        comboCompType.Enabled = chbSetType.Checked = false;
        mbFirstCall = false;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Checks if the machine selceted is Stair polygon
    /// </summary>
    /// <param name="machine"></param>
    /// <returns>true on the stair polygon machine numbers; otherwise false</returns>
    private bool IsStairPolygonTimber( int machine )
    {
      // True only for the four listed machine numbers.
      if (machine == 10513 || machine == 10512 || 
        machine == 10511 || machine == 10514 )
        return true;
      return false;
    }

    /// <summary>
    /// Checks it the machine selected is secondary timber
    /// </summary>
    /// <param name="machine"></param>
    /// <returns>true on the aperture timber machine numbers; otherwise false</returns>
    private bool IsApertureTimber( int machine )
    {
      // True only for the six listed machine numbers.
      switch( machine )
      {
        case 30004:
        case 30005:
        case 30008:
        case 30009:
        case 30010:
        case 30011:                                 return true;
        default:                                    break;
      }
      return false;
    }

    /// <summary>
    /// Checks a component parameter from tbBuffer[0].
    /// </summary>
    /// <param name="paraName">Parameter to search for.</param>
    /// <returns>The parameter double value, by parameter does not exists -999 is returned.</returns>
    private double GetNodeParaDbl( String paraName )
    {
      try
      {
        ParameterW para = TBuffer().NODE_ParameterGet(paraName);
        if (para != null)
          return para.dVal;

        // A missing parameter returns the sentinel -999, and so does any exception after it has
        // been logged.
        return -999;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
        return -999;
      }
    }

    private void SetComponentNameToComboBox()
    {
      try
      {
        // Wall names carry the wall number as a suffix, so that suffix is removed for display. For
        // example, name "Wall 12" with WandNr "12" gives lastIndex 5, and Substring(0, 4) yields
        // "Wall". If the number is not found in the name, Substring throws and the error is only
        // logged.
        if (TBuffer().NODE_GetMachineNumber() == 41010)
        {
          string name = TBuffer().NODE_GetName();

          string wNumber = TreeCNC.GetAttibuteString(TBuffer(), "WandNr");
          int lastIndex = name.LastIndexOf(wNumber);

          comboCompName.Text = name.Substring(0, lastIndex - 1);
        }
        else
        {
          comboCompName.Text = TBuffer().NODE_GetName();

          // The type combo is disabled during Load, so this selection happens only on later calls.
          if (comboCompType.Enabled)
            comboCompType.SelectedItem = mSuggester.GetValueByKey(TBuffer().NODE_GetMachineNumber());
        }
      }
      catch( Exception ex )
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Sets new name to selected components and, if chosen, the new component type.
    /// </summary>
    private void SetComponentName()
    {
      try
      {
        // The new machine number is looked up from the type name chosen last, and it is applied
        // only when chbSetType is checked.
        int newObjType = mSuggester.GetKey(mTypeName);
        string newName = comboCompName.Text;

        for (int i = 0; i != mCntCompo; ++i )
        {
          if (TBuffer().NODE_SetAsCurrent(mBufferIDs[i]) )
          {
            int machineNumber = TBuffer().NODE_GetMachineNumber();
            string oldName = TBuffer().NODE_GetName();
            // A component is renamed only when its name differs from the new name.
            if( oldName == null || oldName.CompareTo(newName) != 0 )
            {
              //special case for wall opening change name of wall with WallNr
              if (machineNumber == 41010)
              {
                // The wall number is appended again, the reverse of the stripping done in
                // SetComponentNameToComboBox; for example, "Wall" with WandNr 12 becomes "Wall
                // 12".
                long wNumber = TreeCNC.GetAttibuteLong(TBuffer(), "WandNr");
                string nameWithWallNumber = newName + " " + wNumber.ToString();
                TBuffer().NODE_SetName(nameWithWallNumber);
                //need to change the name of the client to get it display in change name of openning
                TBuffer().NODE_ClientSetAsCurrent(0);
                // Client 0 is renamed as well, and the parent is made current again. The continue
                // skips the type change for walls.
                TBuffer().NODE_SetName(nameWithWallNumber);
                TBuffer().NODE_ClientParentAsCurrent();
                continue;
              }
              else
              {
                TBuffer().NODE_SetName(newName);
              }
            }

            //Modifies the machine number (if chbSetType is checked)
            if (chbSetType.Checked)
            {
              // The component is selected again by its ID so that the machine number goes to it.
              TBuffer().NODE_SetAsCurrent(mBufferIDs[i]);
              TBuffer().NODE_SetMachineNumber(newObjType);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Initiates <code>mSuggester</code> for the component type combo box chbType.
    /// </summary>
    /// <returns>The members for <code>mSuggester</code></returns>
    private ComboBoxSuggestionProvider InitComboBoxName()
    {
      return InsertComponentDlg.CreateBeamTypComboBox(mStringMan, comboCompType, eComponentTyp.timber);
    }

    /// <summary>
    /// Trys to parse the XML file for dimensions
    /// </summary>
    private void InitComboBoxSize()
    {
      try
      {
        XmlDocument doc = new XmlDocument();
        // Reads the profile catalogue: each child of the first node is a profile with a "name"
        // attribute, and each of its children is a size with an "nh" attribute.
        doc.Load( Globals.mStandardPath + "Steels.xml");

        XmlNode sortiment = doc.FirstChild;
        
        if (sortiment != null)
        {
          int selectIndex = -1;
          // The component name is split at the first underscore into a profile and a size; for
          // example, "HEA_200" gives profile "HEA" and size "200". Without an underscore,
          // Remove(-1) throws and the error is only logged.
          int index = comboCompName.Text.IndexOf("_");

          string size = comboCompName.Text.Substring(index + 1);
          comboCompName.Text = comboCompName.Text.Remove(index);

          // Sorting is switched off so that the item order stays equal to the order of mObjTypes.
          comboCompName.Sorted = false;
          cbSize.Sorted = false;
          List<string> tempSizes = new List<string>();

          foreach (XmlNode node in sortiment.ChildNodes)
          {
            comboCompName.Items.Add(node.Attributes.GetNamedItem("name").InnerText);
            if (node.Attributes.GetNamedItem("name").InnerText == comboCompName.Text)
            {
              // Only the sizes of the profile that matches the current name fill cbSize; every
              // profile still gets its own list in mObjTypes.
              selectIndex = comboCompName.Items.Count - 1;

              foreach (XmlNode sizeNode in node.ChildNodes)
              {
                tempSizes.Add(sizeNode.Attributes.GetNamedItem("nh").InnerText);
                cbSize.Items.Add(sizeNode.Attributes.GetNamedItem("nh").InnerText);
              }
              mObjTypes.Add(new List<string>(tempSizes));
            }
            else
            {
              foreach (XmlNode sizeNode in node.ChildNodes)
              {
                tempSizes.Add(sizeNode.Attributes.GetNamedItem("nh").InnerText);
              }
              mObjTypes.Add(new List<string>(tempSizes));
            }
            tempSizes.Clear();
          }

          // The handler is attached only after this selection is made, so the initial selection
          // does not rebuild cbSize or the preview.
          comboCompName.SelectedIndex = selectIndex;
          comboCompName.SelectedIndexChanged += new EventHandler(comboCompName_SelectedIndexChanged);

          // The saved size is shown only if the catalogue lists it for this profile; otherwise
          // cbSize keeps no selection.
          foreach( string item in cbSize.Items)
            if( item == size )
            {
              cbSize.Text = size;
              return;
            }

        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    private void comboCompName_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (comboCompName.SelectedIndex >= 0)
      {
        cbSize.Items.Clear();
        bool wasIn = false;
        // mObjTypes is indexed in the same order as the combo items, as InitComboBoxSize builds
        // them.
        foreach (string item in mObjTypes[comboCompName.SelectedIndex])
        {
          cbSize.Items.Add(item);
          if (item == cbSize.Text)
            wasIn = true;
        }

        // if the selected size is not in the new size list take the first from the new list
        if (!wasIn)
          cbSize.SelectedIndex = 0;

        cbSize.Refresh();
        // The handler is called directly so that the preview is rebuilt even when the size index
        // did not change.
        cbSize_SelectedIndexChanged(null, null);
      }
    }

    protected virtual void GeneratePreviewModel()
    {
      try
      {
        // On the first call the buffer is freshly built and unchanged. Later calls rebuild it from
        // the project tree before the current dimensions are applied, so changes never add up on
        // an already changed buffer.
        if( !mbFirstCall)
        {
          CreateNcTreeBuffer();
          ChangeCrossSection();
        }
        D3DSolidModel model = new D3DSolidModel();
        // Each component in the buffer becomes solids in a new model, which then replaces the
        // preview boxes.
        for( int i = 0; i != mCntCompo; ++i )
          model.CreateFromNCTreeStruct(TBuffer(), mBufferIDs[i], false);

        mSolidModel.boxCollection.Clear();
        foreach (MBaseObj o in model.objCollection)
          mSolidModel.boxCollection.Add(o);

        // With an MDI parent its view is refreshed; otherwise subscribers to IsReadyToRefresh get
        // the model.
        if( mMdiParent != null)
          mMdiParent.view.RefreshBoxes();
        else if( IsReadyToRefresh != null)
          IsReadyToRefresh(mSolidModel);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Changes the dimensions of the current object in <code>mTree</code>
    /// </summary>
    protected virtual void ChangeCrossSection()
    {
      try
      {
        // Applies the same length, width, height and reference edge to every buffered component,
        // using the IDs they share with the project tree.
        for (int i = 0; i != mCntCompo; ++i)
        {
          TreeCNC_CrossSection csm = new TreeCNC_CrossSection(TBuffer());
          csm.ChangeCrossSection(mBufferIDs[i], mLength, mWidth, mHeight, mRefEdge);
        }
      }
      catch( Exception ex )
      {
        Globals.AddError( ex );
      }
    }
    #endregion
    
    #region Overrides

    /// <summary>
    /// Call this method if the user has choosen ok.
    /// </summary>
    protected override bool EndOK()
    {
      // Names and types are written only in dimension mode, and only after Load has collected IDs.
      if (!cbSize.Visible && mBufferIDs != null)
        SetComponentName();
      return true;
    }

    /// <summary>
    /// Call this delegate if the user has choosen cancel.
    /// </summary>
    protected override void EndCancel()
    {
      try
      {
        // Without an MDI parent there are no preview boxes to clear.
        if (mMdiParent == null)
          return;

        mMdiParent.view.ClearBoxes();
        mMdiParent.view.RefreshBoxes();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Initiate the tbBuffer NCtree for placing components. Call this method on demand.
    /// </summary>
    /// <returns>true on success; otherwise false</returns>
    protected override bool CreateNcTreeBuffer()
    {
      try
      {
        if( mMdiParent == null && ProjectTree() == null)
          return false;

        // Every call starts a fresh buffer, so earlier changes in it are discarded.
        SetBufferTree(new NCTreeStructW( true));

        int clientIndex, clientMachine;
        foreach( int compoID in mBufferIDs )
        {
          // Each component is placed under a new logical client that copies its parent's matrix
          // and machine number, so the copy keeps its world placement.
          clientIndex = ProjectTree().NODE_GetParentID(compoID, 1);
          clientMachine = ProjectTree().NODE_GetMachineNumber(clientIndex);
          clientIndex = TBuffer().NODE_CreateLogicalClient(0, "", ProjectTree().NODE_GetMatrix(clientIndex));
          TBuffer().NODE_SetMachineNumber(clientIndex, clientMachine);
          // Copies the component's branch from the project tree into the new client.
          TBuffer().BOUGH_InsertNode(clientIndex, true, ProjectTree(), compoID, true);
        }
        return true;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }
    
    protected override void InvalidateBuffer()
    {
      base.InvalidateBuffer();
      // The width and height boxes are reset to the stored values once the base has invalidated
      // the buffer.
      doubleBoxWidth.dValue = mWidth;
      doubleBoxHeight.dValue = mHeight;
    }
    #endregion

    #region Replace Components

    protected override void  ReplaceComponents()
    {
      // Without an MDI parent there is no view or undo, so the plain replacement is used.
      if (mMdiParent == null)
      {
        ReplaceComponentsForAllplan();
        return;
      }

      UndoNcTreeObj gundo = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Replace);
      gundo.text = this.Text;
      NCTreeStructW tree;
      foreach (int buffer in mBufferIDs)
      {
        if (buffer < 0) continue;
        //old tree for undo
        tree = new NCTreeStructW(false);
        // A copy of the old branch is kept so that the undo entry can restore it.
        tree.BOUGH_InsertNode(0, true, ProjectTree(), buffer);

        int machineNumber = TBuffer().NODE_GetMachineNumber(buffer);
        // For a wall opening, the solids of its clients are queued for re-tessellation before the
        // branch is replaced.
        if (machineNumber == 41010)
        {
          TBuffer().NODE_SetAsCurrent(buffer);
          int machineCount = TBuffer().NODE_ClientGetCnt();
          for (int i = 0; i < machineCount; ++i)
            mMdiParent.view.AddTesselObjToReplaceList(new MBaseObj(TBuffer().NODE_ClientGetID(i)));
        }

        // The branch with the same ID in the buffer overwrites the project branch; on failure no
        // undo part is recorded for it.
        if (ProjectTree().BOUGH_Replace(buffer, TBuffer(), buffer) == false)
          continue;

        // if a wall opening is selected or edited we need to update indirect collection as a subsequent operation
        if (mMdiParent != null)
        {
          // For a wall opening, the plug-in recomputes the aperture in the wall layers, if one is
          // installed.
          if (machineNumber == 41010)
          {
            if (mMdiParent.PlugInMan != null)
            {
              if (mMdiParent.PlugInMan.ComputeApertureInWallLayers != null)
                mMdiParent.PlugInMan.ComputeApertureInWallLayers(ProjectTree(), buffer);
            }
          }
        }
        if (ProjectTree().SOLID_Compute(buffer))
        {
          // The recomputed solids of the component are queued for redraw.
          int ix = ProjectTree().SOLID_CollectionCreate(buffer);
          for (int i = 0; i != ix; ++i)
          {
            mMdiParent.view.AddTesselObjToReplaceList(MBaseObj.CreateFromSolid(ProjectTree(), i));
          }
        }

        gundo.AddPartialTree(tree, buffer, buffer);
      }

      //trigger children that compute auto cut on the parent component change
      foreach (int buffer in mBufferIDs)
      {
        if (buffer < 0) continue;

        int machine = ProjectTree().NODE_GetMachineNumber(buffer);
        if(machine != 10006 && machine != 10007)
          mMdiParent.mProject.RoofNumbersAutoCut(buffer);
      }

      // The undo entry is registered only if it has not been disposed.
      if( gundo.disposed == false )
        mMdiParent.AddUndo(gundo);

      // The preview boxes are dropped and the view is redrawn from the updated project tree.
      mMdiParent.view.ClearBoxes();
      mMdiParent.view.ClearRunningObjs();
      mMdiParent.view.RefreshBoxes();
      mMdiParent.view.RefreshSolidModel(true);
    }

    /// <summary>
    /// Use this override to replace components in current ncTree for Allplan.
    /// </summary>
    protected override void ReplaceComponentsForAllplan()
    {
      // Replaces each buffered branch under the same ID and recomputes its solids; no undo entry
      // is made and no view is refreshed.
      int compoCount = mCntCompo;
      for (int i = 0; i < compoCount; ++i)
      {
        if (mBufferIDs[i] < 0 )
          continue;
        int id = mBufferIDs[i];
        if(ProjectTree().BOUGH_Replace(id, TBuffer(), mBufferIDs[i]) )
        {
          if (ProjectTree().SOLID_Compute(id) == true)
            ProjectTree().SOLID_CollectionCreate(id);
        }
      }
    }
    #endregion

    #region Double box event handlers

    protected virtual void doubleBoxWidth_Leave(object sender, EventArgs e)
    {
      // The preview is rebuilt only after Load has run and when the value really changed.
      if( mBufferIDs != null && !doubleBoxWidth.IsEqual(mWidth))
      {
        mWidth = doubleBoxWidth.dValue;
        GeneratePreviewModel();
      }
    }
    
    protected virtual void doubleBoxHeight_Leave(object sender, EventArgs e)
    {
      if( mBufferIDs != null && !doubleBoxHeight.IsEqual(mHeight))
      {
        mHeight = doubleBoxHeight.dValue;
        GeneratePreviewModel();
      }
    }

    private void doubleBoxLength_Leave(object sender, EventArgs e)
    {
      // Changes of up to 0.001 count as no change; for example, 4000 to 4000.0005 does not rebuild
      // the preview.
      if (mBufferIDs != null && Math.Abs(doubleBoxLength.dValue - mLength) > 0.001)
      {
        mLength = doubleBoxLength.dValue;
        GeneratePreviewModel();
      }
    }
#endregion

    #region Event handlers

    private void SelectRefEdge_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        // Changes made during Load, or before any IDs exist, are ignored.
        if( mbFirstCall || mBufferIDs == null)
          return;
        DevComponents.DotNetBar.Controls.CheckBoxX chbox = (DevComponents.DotNetBar.Controls.CheckBoxX)sender;
        // The radio's TabIndex is taken as the eReferenceEdge value, so each radio's TabIndex must
        // match its edge. Events whose edge equals the current one are ignored.
        if( chbox.TabIndex != (int)mRefEdge )
        {
          mRefEdge = (eReferenceEdge)chbox.TabIndex;
          // In profile mode the new edge is applied by placing the profile again; otherwise the
          // cross section is rebuilt.
          if(cbSize.Visible)
          {
            cbSize_SelectedIndexChanged( null, null);
          }
          else
          {
            GeneratePreviewModel();
          }
        }
      }
      catch( Exception ex )
      {
        Globals.AddError( ex );
      }
    }

    private void comboCompType_SelectedIndexChanged(object sender, EventArgs e)
    {
      mTypeName = comboCompType.Text;
    }

    private void comboCompType_TextUpdate(object sender, EventArgs e)
    {
      // Typed text that matches no item is reverted to the last chosen type, so mTypeName always
      // names a listed type.
      if( comboCompType.SelectedItem == null ||  comboCompType.FindString(comboCompType.Text) < 0 )
      {
        comboCompType.SelectedItem = mTypeName;
        comboCompType.Text = mTypeName;
      }
    }

    private void cbSize_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
       
        // Swaps the steel profile: the buffer is rebuilt, copied to mTree, and the old component's
        // axis, size, orientation, pitch and material are saved before it is deleted.
        if( !mbFirstCall)
        {
          CreateNcTreeBuffer();
          //create a temp tree for the new values
          mTree = new NCTreeStructW(false);
          mTree.BOUGH_InsertNode(0, true, TBuffer(), 0);

          // Profile mode has exactly one ID, collected in Load.
          int compIndex = mBufferIDs[0];
          // store all childrens
          longArrayW children = mTree.BOUGH_GetTreeIDArray(compIndex, -1, 0);
          // save some properties from old
          XYZW end = mTree.NODE_GetAxisPoint(compIndex, false, false, true);
          XYZW start = mTree.NODE_GetAxisPoint(compIndex, true, false, true);
          double width = mTree.NODE_ParameterGet(compIndex, 1);
          double height = mTree.NODE_ParameterGet(compIndex, 2);
          Matrix43 mat = new Matrix43(mTree.NODE_GetMatrix(compIndex));
          VecXYZ angle = VecXYZ.ComputeRotations( new VecXYZ() , new VecXYZ(mat.M11, mat.M12, mat.M13), new VecXYZ(mat.M21, mat.M22, mat.M23));
          double pitch = angle.X;
          string material = mTree.NODE_AttribGet("Material", compIndex);

          TBuffer().BOUGH_Delete(compIndex);
          TBuffer().SetPlacingTyp(false);

          //Calling SelectSteel before NODE_SetAsCurrent(2) is needed for placing new components into tree
          //gloabObjDesc will be invalidated otherwise
          if (!TBuffer().NODE_SelectSteel(comboCompName.Text + cbSize.Text))
            return;

          TBuffer().NODE_SetAsCurrent(2);
          // The new profile is placed on the old axis with the negated pitch; its name joins
          // profile and size with an underscore, while the catalogue lookup above uses them
          // without one.
          compIndex = TBuffer().NODE_PlaceComponent(comboCompName.Text + "_" + cbSize.Text, start, end, -pitch, 0, 0);
          TBuffer().NODE_AttribSet("Material", material, compIndex, true);

          // Size differences between the new and the old profile; for example, an old width of 200
          // and a new width of 240 give 40. These differences shift the new component so that the
          // chosen reference edge stays in place.
          width = TBuffer().NODE_ParameterGet(compIndex, 1) - width;
          height = TBuffer().NODE_ParameterGet(compIndex, 2) - height;
          TreeCNC_CrossSection tcs = new TreeCNC_CrossSection(mTree);
          EqRay momentRay = new EqRay(true, start.GetX(), start.GetY(), start.GetZ(), end.GetX(), end.GetY(), end.GetZ());
          Matrix43W refMatrix = tcs.ComputeRefEdgeTransformMatrix(mat, mRefEdge, width, height, 0, 0);
          TBuffer().BOUGH_TranslationCoordinates(compIndex, refMatrix);
          
          // The new component takes over the original ID, so that ReplaceComponents later replaces
          // the right branch.
          TBuffer().MoveIDs(compIndex, mBufferIDs[0]);
          
          compIndex = mBufferIDs[0];
          // Machining units of the old component's children are transferred onto the new one along
          // the old axis.
          for(int i = 0; i != children.Count; ++i )
            tcs.TransferMachineUnits(TBuffer(), momentRay, compIndex, children.ItemVal(i));

          D3DSolidModel m = new D3DSolidModel();
          m.CreateFromNCTreeStruct(TBuffer(), compIndex, false);

          mSolidModel.boxCollection.Clear();
          mSolidModel.boxCollection.Add(m.objCollection[0]);
          mMdiParent.view.RefreshBoxes();
          
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    private void EditPropertiesDlg_FormClosing( object sender, FormClosingEventArgs e )
    {
      // Restores the main window's bars and escape handling, and leaves an edit-properties command
      // ready in its command list.
      if (mMdiParent != null)
      {
        mMdiParent.SetWhatBarEnable(true, true);
        mMdiParent.commandList.Clear();
        mMdiParent.commandList.Add(new CmdEditProperties(mMdiParent, 1, null, null));
        mMdiParent.mIsChildviewEscapeKeyAllowed = true;
      }
    }

    private void chbSetType_CheckedChanged(object sender, EventArgs e)
    {
      // The type can be chosen only while chbSetType is checked; SetComponentName also checks it
      // before changing machine numbers.
      comboCompType.Enabled = chbSetType.Checked;
    }
    #endregion
    #region Controls
    /// <summary>
    /// Controls created and laid out by InitializeComponent.
    /// </summary>
    protected DoubleEdit.DoubleBox doubleBoxWidth;
    protected DoubleEdit.DoubleBox doubleBoxHeight;

    protected System.Windows.Forms.Label lbWidth;
    protected System.Windows.Forms.Label lbHeight;
    protected System.Windows.Forms.Label lbName;
    protected DevComponents.DotNetBar.Controls.ComboBoxEx comboCompName;
    protected DevComponents.DotNetBar.Controls.GroupPanel grbSelectRefEdge;
    protected DevComponents.DotNetBar.Controls.CheckBoxX rdbBottomRight;
    protected DevComponents.DotNetBar.Controls.CheckBoxX rdbBottomMiddle;
    protected DevComponents.DotNetBar.Controls.CheckBoxX rdbBottomLeft;
    protected DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddleRight;
    protected DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddleMiddle;
    protected DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddleLeft;
    protected DevComponents.DotNetBar.Controls.CheckBoxX rdbTopRight;
    protected DevComponents.DotNetBar.Controls.CheckBoxX rdbTopMiddle;
    protected DevComponents.DotNetBar.Controls.CheckBoxX rdbTopLeft;
    protected System.Windows.Forms.Label lbSize;
    protected DevComponents.DotNetBar.Controls.ComboBoxEx cbSize;
    protected DoubleEdit.DoubleBox doubleBoxLength;
    protected System.Windows.Forms.Label lbLength;
    protected DevComponents.DotNetBar.Controls.ComboBoxEx comboCompType;
    protected System.Windows.Forms.Label label1;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbSetType;
    protected System.ComponentModel.IContainer components;
  
    #endregion
  }
}
