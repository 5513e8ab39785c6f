/*
 * A print options dialog that edits a private clone of a PrintManager, so the caller's instance is
 * not touched until it reads the printManager property. On Load the scale buttons are set from the
 * clone, then LoadPrinters fills the printer list. Choosing a printer, or confirming the page
 * setup dialog, rewrites the clone's page data and recomputes its folds. EndOK copies the chosen
 * scale into the clone and, in standard mode, also stores the printer name as a default.
 */
using System;
using WW.Cad.Model;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms;
using MaterialDlg;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Beaver.Common;
using BeaverDll.Common;
using DoubleEdit;

namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for ProjectOptionsDlg.
	/// </summary>
	public class ProjectOptionsDlg : BeaverBaseForm
	{

		/// <summary>
		/// The clone made in the constructor. Every handler writes here, and printManager returns
		/// it.
		/// </summary>
		protected PrintManager mPrintData;

		/// <summary>
		/// Set to 1 by SaveStandard when defaults exist. The shown code does not read it.
		/// </summary>
		internal int SetDefault;

		/// <summary>
		/// True when the dialog edits default values. EndOK then calls SaveStandard, and the scale
		/// group stays enabled.
		/// </summary>
		private bool mStandard;

      private System.Windows.Forms.RadioButton rabutQuerformat;
      private System.Windows.Forms.Label label1;
      private DoubleEdit.DoubleBox dbox1tox;
      private System.Windows.Forms.Label label2;

      private System.Windows.Forms.RadioButton radioButton2;
      private System.Windows.Forms.RadioButton radioButton3;
      private System.Windows.Forms.RadioButton radioButton5;
      private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
      private System.Drawing.Printing.PrintDocument printDocument1;
      private System.Windows.Forms.ToolTip mytoolTip;
      private DevComponents.DotNetBar.ButtonX butPrinter;
      private DevComponents.DotNetBar.ButtonX buttToAll2Ds;
      private CheckBoxX rabut1to25;
      private CheckBoxX rabut1to50;
      private CheckBoxX rabut1to100;
      private CheckBoxX rabut1tox;
      private GroupPanel grpBox1to;
      private ComboBoxEx cboPrinters;
      private System.ComponentModel.IContainer components;
		/// <summary>
		/// Hides the two standard buttons after InitializeComponent, because the designer code
		/// turns them on. When the dialog is not in standard mode and the active child is one of
		/// the four 2D view types, the scale group is disabled.
		/// </summary>
		internal ProjectOptionsDlg(MDIParent parent, 
            PrintManager pManager, bool standard)
            : base(parent)
        {
            InitializeComponent();
            // Working on a clone keeps edits away from the caller's manager until the caller reads
            // printManager.
            mPrintData = pManager.Clone();
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            mStandard = standard;
            if (!standard)
            {
                if ((parent.ActiveChild is ChildSingleCompDrawing2D) ||
                   (parent.ActiveChild is ChildWallView2D) ||
                   (parent.ActiveChild is MultiView2D) ||
                   (parent.ActiveChild is ChildDormerView2D))
           
                   grpBox1to.Enabled = false;

            }
		}
        /// <summary>
        /// Fills cboPrinters from mMdiParent.ListPrinter and selects the entry equal to the clone's
        /// printer name. When no name matches, index 0 stays selected. With an empty list, setting
        /// index 0 throws, the error is logged, and no selection handler is attached.
        /// </summary>
        private void LoadPrinters()
        {
            try
            {
                //Standarddrucker holen
                if (mPrintData.printerSettings == null)
                {
                    // Without stored settings, new PrinterSettings and PageSettings stand in, with
                    // landscape forced on.
                    mPrintData.printerSettings = new System.Drawing.Printing.PrinterSettings();
                    mPrintData.pageSettings = new System.Drawing.Printing.PageSettings();
                    mPrintData.pageSettings.Landscape = true;
                }
                
                string sStanD = mPrintData.printerSettings.PrinterName;
                int iStandard = 0;
                //Alle PRintname in Cbo eintragen
                for (int i = 0; i < mMdiParent.ListPrinter.Count; i++)
                {
                    this.cboPrinters.Items.Add(mMdiParent.ListPrinter[i]);
                    if (mMdiParent.ListPrinter[i] == sStanD) iStandard = i;
                }
                // The index is set before the handler is attached, so the first selection does not
                // replace the clone's page data with fresh landscape defaults.
                cboPrinters.SelectedIndex = iStandard;
                cboPrinters.SelectedIndexChanged += new EventHandler(this.cboPrinters_SelectedIndexChanged);
             }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        private void cboPrinters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Builds settings for the selected printer name only. Page settings come from that
                // printer's defaults, forced to landscape, so earlier margins or paper choices are
                // replaced.
                PrinterSettings mCurrentPrinter = new PrinterSettings();
                    mCurrentPrinter.PrinterName = cboPrinters.SelectedItem.ToString();
                PageSettings pageSettings = new PageSettings(mCurrentPrinter);
                pageSettings.Landscape = true;
                mPrintData.TransferFromPageSettings(mCurrentPrinter, pageSettings);
                // Folds are recomputed after every page change so they match the new page size.
                mPrintData.pageDimension.GetFoldsFromNearestNorm();
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        internal PrintManager printManager
		{
			get { return mPrintData; }
		}

		/*English*//*Do not change this!*/
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows-Designer-generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectOptionsDlg));
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.rabutQuerformat = new System.Windows.Forms.RadioButton();
            this.dbox1tox = new DoubleEdit.DoubleBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.mytoolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttToAll2Ds = new DevComponents.DotNetBar.ButtonX();
            this.butPrinter = new DevComponents.DotNetBar.ButtonX();
            this.grpBox1to = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rabut1tox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rabut1to100 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rabut1to50 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rabut1to25 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboPrinters = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.grpBox1to.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // rabutQuerformat
            // 
            resources.ApplyResources(this.rabutQuerformat, "rabutQuerformat");
            this.rabutQuerformat.Name = "rabutQuerformat";
            // 
            // dbox1tox
            // 
            this.dbox1tox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbox1tox.decimalPlaces = 0;
            this.dbox1tox.dValue = 0;
            resources.ApplyResources(this.dbox1tox, "dbox1tox");
            this.dbox1tox.MeasureTyp = DoubleEdit.eMeasureTyp.Default;
            this.dbox1tox.Name = "dbox1tox";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Name = "radioButton5";
            // 
            // buttToAll2Ds
            // 
            this.buttToAll2Ds.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttToAll2Ds.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttToAll2Ds, "buttToAll2Ds");
            this.buttToAll2Ds.Name = "buttToAll2Ds";
            this.buttToAll2Ds.Click += new System.EventHandler(this.Click_buttToAll2Ds);
            // 
            // butPrinter
            // 
            this.butPrinter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butPrinter.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.butPrinter, "butPrinter");
            this.butPrinter.Name = "butPrinter";
            this.butPrinter.Click += new System.EventHandler(this.butPrinter_Click);
            // 
            // grpBox1to
            // 
            this.grpBox1to.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpBox1to.Style.BackColorGradientAngle = 90;
            this.grpBox1to.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpBox1to.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBox1to.Style.BorderBottomWidth = 1;
            this.grpBox1to.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpBox1to.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBox1to.Style.BorderLeftWidth = 1;
            this.grpBox1to.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBox1to.Style.BorderRightWidth = 1;
            this.grpBox1to.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBox1to.Style.BorderTopWidth = 1;
            this.grpBox1to.Style.CornerDiameter = 4;
            this.grpBox1to.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpBox1to.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpBox1to.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpBox1to.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpBox1to.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.grpBox1to.Controls.Add(this.dbox1tox);
            this.grpBox1to.Controls.Add(this.rabut1tox);
            this.grpBox1to.Controls.Add(this.label1);
            this.grpBox1to.Controls.Add(this.rabut1to100);
            this.grpBox1to.Controls.Add(this.rabut1to50);
            this.grpBox1to.Controls.Add(this.rabut1to25);
            resources.ApplyResources(this.grpBox1to, "grpBox1to");
            this.grpBox1to.Name = "grpBox1to";
            this.grpBox1to.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpBox1to.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rabut1tox
            // 
            this.rabut1tox.BackColor = System.Drawing.Color.Transparent;
            this.rabut1tox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rabut1tox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rabut1tox, "rabut1tox");
            this.rabut1tox.Name = "rabut1tox";
            this.rabut1tox.CheckedChanged += new System.EventHandler(this.rabut1tox_CheckedChanged);
            // 
            // rabut1to100
            // 
            this.rabut1to100.BackColor = System.Drawing.Color.Transparent;
            this.rabut1to100.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rabut1to100.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rabut1to100, "rabut1to100");
            this.rabut1to100.Name = "rabut1to100";
            this.rabut1to100.CheckedChanged += new System.EventHandler(this.rabut1to100_CheckedChanged);
            // 
            // rabut1to50
            // 
            this.rabut1to50.BackColor = System.Drawing.Color.Transparent;
            this.rabut1to50.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rabut1to50.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rabut1to50, "rabut1to50");
            this.rabut1to50.Name = "rabut1to50";
            this.rabut1to50.CheckedChanged += new System.EventHandler(this.rabut1to50_CheckedChanged);
            // 
            // rabut1to25
            // 
            this.rabut1to25.BackColor = System.Drawing.Color.Transparent;
            this.rabut1to25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rabut1to25.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rabut1to25, "rabut1to25");
            this.rabut1to25.Name = "rabut1to25";
            this.rabut1to25.CheckedChanged += new System.EventHandler(this.rabut1to25_CheckedChanged);
            // 
            // cboPrinters
            // 
            this.cboPrinters.DisplayMember = "Text";
            this.cboPrinters.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPrinters.FormattingEnabled = true;
            resources.ApplyResources(this.cboPrinters, "cboPrinters");
            this.cboPrinters.Name = "cboPrinters";
            this.cboPrinters.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // ProjectOptionsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.cboPrinters);
            this.Controls.Add(this.grpBox1to);
            this.Controls.Add(this.butPrinter);
            this.Controls.Add(this.buttToAll2Ds);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectOptionsDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ProjectOptionsDlg_Load);
            this.Controls.SetChildIndex(this.buttToAll2Ds, 0);
            this.Controls.SetChildIndex(this.butPrinter, 0);
            this.Controls.SetChildIndex(this.grpBox1to, 0);
            this.Controls.SetChildIndex(this.cboPrinters, 0);
            this.grpBox1to.ResumeLayout(false);
            this.grpBox1to.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Picks the scale button. In manual mode mManSetWert is rounded by adding 0.5 and
		/// truncating, so 49.6 becomes 50 and checks 1:50. Otherwise mSetMasure is truncated. Any
		/// value other than 25, 50 or 100 checks the custom button and shows mManSetWert in the
		/// box. For example, mSetMasure 75 gives the custom button. Checking a button also fires
		/// its CheckedChanged handler.
		/// </summary>
		private void ProjectOptionsDlg_Load(object sender, System.EventArgs e)
		{
         int i;
         if (this.mPrintData.mManSet)
         {
            i = (int)(mPrintData.mManSetWert+0.5);
         }
         else
         {
              i=(int)mPrintData.mSetMasure;
         }
         switch(i)
            {
               case 25:
                  this.rabut1to25.Checked=true;
                  break;
               case 50:
                  this.rabut1to50.Checked=true;
                  break;
               case 100:
                  this.rabut1to100.Checked=true;
                  break;
               default:
                  this.rabut1tox.Checked=true;
                  this.dbox1tox.dValue=this.mPrintData.mManSetWert;
                  break;
            }
         // The printer list is loaded last, after the scale controls are set.
         this.LoadPrinters();
      }

		/// <summary>
		/// Copies the chosen scale into the clone and, in standard mode, saves the defaults. It
		/// returns true in every case.
		/// </summary>
		protected override bool EndOK()
		{
         this.GetValuesFromControls() ;
         this.getCurrentSettings();

			if(this.mStandard) 
			{
				this.SaveStandard();
			}

			return true;
		}


      /// <summary>
      /// These CheckedChanged handlers run on any change of Checked. dbox1tox.Enabled is what
      /// getCurrentSettings uses to tell the custom scale from a preset.
      /// </summary>
      private void rabut1tox_CheckedChanged( object sender, System.EventArgs e )
      {
			this.dbox1tox.Enabled=true;
      }

      private void rabut1to25_CheckedChanged(object sender, System.EventArgs e)
      {
         // A preset writes its number into the box for display and locks the box.
         this.dbox1tox.Text="25";
         this.dbox1tox.Enabled=false;
      }

      private void rabut1to50_CheckedChanged(object sender, System.EventArgs e)
      {
         this.dbox1tox.Text="50";
         this.dbox1tox.Enabled=false;
      }

      private void rabut1to100_CheckedChanged(object sender, System.EventArgs e)
      {
			this.dbox1tox.Text="100";
			this.dbox1tox.Enabled=false;
      }

      /// <summary>
      /// Button_Click: PageSetupDialog Click event handler.
      /// Sets the PageSettings for the PageSetupDialog.  These settings
      /// are used to populate the dialog box the first time it is opened.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void butPrinter_Click(object sender, System.EventArgs e)
      {
         try
            {
               // A new dialog opens with a clone of the stored printer settings, so cancelling
               // leaves mPrintData untouched.
               PageSetupDialog pageSetupDialog = new PageSetupDialog();
               
               pageSetupDialog.AllowMargins = true;
               pageSetupDialog.AllowOrientation = true;
               pageSetupDialog.AllowPaper = true;
               pageSetupDialog.AllowPrinter = true;

               // We have to set up the printer settings for the page setup
               // dialog.
               if (mPrintData.printerSettings == null)
                  pageSetupDialog.PrinterSettings = new PrinterSettings();
               else
                  pageSetupDialog.PrinterSettings = (PrinterSettings)mPrintData.printerSettings.Clone();

                  // If the stored printer is no longer installed, the dialog switches to the
                  // system default printer's name. InstalledPrinters yields printer names as
                  // strings.
                  bool bFound = false;
                  string s = pageSetupDialog.PrinterSettings.PrinterName;
                  foreach (object zeile in PrinterSettings.InstalledPrinters)
                  {
                     if ((string)zeile == s)
                        bFound = true;
                  }
                  if (!bFound)
                  {
                     PrinterSettings ses = new PrinterSettings();
                     pageSetupDialog.PrinterSettings.PrinterName = ses.PrinterName;
                  }

               // Here we set up the page settings.  We can use the PageSettings 
               // object in the event handler to access the user choices if 
               // needed.  You must set the PageSettings property even if you 
               // don't plan on changing any of these settings.
               pageSetupDialog.PageSettings = new PageSettings(pageSetupDialog.PrinterSettings);
               // The current margins come from pageDimension, so the dialog opens with them.
               Margins m = mPrintData.pageDimension.GetMargins();
               pageSetupDialog.PageSettings.Margins = m;
               DialogResult dlgRes = pageSetupDialog.ShowDialog();

               if(dlgRes == DialogResult.OK)
               {
                  // On OK the page settings get a clone of the chosen printer settings before both
                  // are moved into the clone, and then the folds are recomputed.
                  pageSetupDialog.PageSettings.PrinterSettings = (PrinterSettings)pageSetupDialog.PrinterSettings.Clone();
                  mPrintData.TransferFromPageSettings(pageSetupDialog.PrinterSettings, pageSetupDialog.PageSettings);
                  mPrintData.pageDimension.GetFoldsFromNearestNorm();
                  // Keeps the combo in step with a printer chosen in the dialog.
                  if (mPrintData.printerSettings.PrinterName != this.cboPrinters.SelectedItem.ToString())
                  {
                     for (int i = 0; i < cboPrinters.Items.Count ; i++)
                     {
                        if (cboPrinters.Items[i].ToString() == mPrintData.printerSettings.PrinterName)
                        {
                           // The handler is detached while the index changes. Otherwise it would
                           // rebuild landscape defaults and overwrite the page setup the user just
                           // confirmed.
                           cboPrinters.SelectedIndexChanged -= new EventHandler(this.cboPrinters_SelectedIndexChanged);

                           this.cboPrinters.SelectedIndex = i;

                           cboPrinters.SelectedIndexChanged += new EventHandler(this.cboPrinters_SelectedIndexChanged);
                        }
                     }
                  }
               }
            }
         catch (Exception ex)
            {
               // Any failure is logged and the user sees the localized "NoPrintInformation"
               // message.
               Globals.AddError(ex);
               MessageBoxEx.Show(
                  mStrMan.FindStringByKey("NoPrintInformation"),
                  mStrMan.FindStringByKey("Error"), 
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
      }



      /// <summary>
      /// Only when defaultValues exists: marks the defaults to take printer settings and stores the
      /// clone's printer name, if the clone has settings.
      /// </summary>
      protected override void SaveStandard()
		{
			if(this.defaultValues != null) 
			{
				this.SetDefault = 1; // SAVE
				this.GetValuesFromControls();
            this.defaultValues.mProjOptDlg.mbTakePrinterSettings = true;
            if (this.mPrintData.printerSettings != null)
               this.defaultValues.mProjOptDlg.msPrinterName = mPrintData.printerSettings.PrinterName;
			}
		}

		/// <summary>
		/// Resets the clone to system default printer and page settings and recomputes the folds. A
		/// stored printer name is applied only when it is longer than one character.
		/// </summary>
		protected override void FromStandard()
		{
			if(this.defaultValues != null) 
			{
            this.mPrintData.TransferFromPageSettings(new PrinterSettings(), new PageSettings());
            this.mPrintData.pageDimension.GetFoldsFromNearestNorm();

            if (defaultValues.mProjOptDlg.msPrinterName.Length > 1)
            {
               this.mPrintData.printerSettings.PrinterName = this.defaultValues.mProjOptDlg.msPrinterName;
            }
		}
	}

		protected override void Enter_AsStandardBtn() 
		{
		}

      private void GetValuesFromControls()
      {

      }

      /// <summary>
      /// Reads the scale first, so the pushed data includes it, then gives the whole clone to the
      /// child views through view.SetPrintdataToChilds.
      /// </summary>
      private void Click_buttToAll2Ds(object sender, EventArgs e)
      {
         this.getCurrentSettings();
         this.mMdiParent.view.SetPrintdataToChilds(this.mPrintData);
      }
      /// <summary>
      /// An enabled box means a custom scale, stored in both mSetMasure and mManSetWert with
      /// mManSet set to true. For example, 75 gives 75, 75 and true, and reopening the dialog shows
      /// custom 75. A preset sets mSetMasure and clears mManSet but leaves mManSetWert as it was.
      /// If no branch matches, nothing changes.
      /// </summary>
      private void getCurrentSettings()
      {
         try
         {
            if (this.dbox1tox.Enabled)
            {
               this.mPrintData.mSetMasure = this.dbox1tox.dValue;
               this.mPrintData.mManSet = true;
               mPrintData.mManSetWert = this.dbox1tox.dValue;
            }
            else if (this.rabut1to25.Checked)
            {
               this.mPrintData.mSetMasure = 25.0;
               mPrintData.mManSet = false;
            }
            else if (this.rabut1to50.Checked)
            {
               this.mPrintData.mSetMasure = 50.0;
               mPrintData.mManSet = false;
            }
            else if (this.rabut1to100.Checked)
            {
               this.mPrintData.mSetMasure = 100.0;
               mPrintData.mManSet = false;
            }
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
      }

    }
}
