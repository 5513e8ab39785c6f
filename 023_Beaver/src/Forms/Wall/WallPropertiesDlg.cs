/*
 * Edits the defaults used for new walls: width, height, material, outside flag and which wall
 * definition to use. In slab mode it edits only thickness and material, and the width box carries
 * the thickness. Load fills the controls from the held mDefaultWall when there is one, and
 * otherwise from the project defaults. The Leave and CheckedChanged handlers copy edits into
 * fields, EndOK turns them into the material mapping and mDefaultWall, and SaveStandard writes
 * them to the project defaults and the MatDefs file. Most of the fields are static, so the choices
 * carry over from one opening of the dialog to the next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using Beaver.Commands.Material;
using DoubleEdit;
using VelveRix.IHrbWall;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms.Wall
{
	/// <summary>
	/// Abmessungsdialog Wall
	/// </summary>
	public class WallPropertiesDlg : BeaverBaseForm
	{
		#region define
		private DoubleBox boxHeight;
		private Label lblHeight;
		private Label lblWidth;
		private DoubleBox boxWidth;
		private Label label_Material;
		private Label lblMatName;
		private PictureBox picBoxPreview;
		private GroupPanel gbDiameter;
		private GroupPanel gbMaterial;
		private ButtonX btnSelWallDef;
		private LabelX lblWallName;
		private LabelX lblHRB;
		private CheckBoxX cbStandardWall;
		private CheckBoxX chbOutside;
		#endregion

		#region Members

		/// <summary>
		/// Set only by the second constructor when isSlab is true. It switches the width box to
		/// thickness and the material key from 41000 to 10501.
		/// </summary>
		public bool mIsSlab = false;
		
		/// <summary>
		/// Static and shared by all instances. The value here applies only until Load overwrites it
		/// from the project defaults or from mDefaultWall.
		/// </summary>
		private static double mDefaultWidth = 36.5;
		private static double mDefaultHeight = 50;
		/// <summary>
		/// Unlike its neighbours this is an instance field, so each dialog starts at 20 until Load
		/// reads the project's thickness.
		/// </summary>
		private double mDefaultThick = 20;
		private static string mDefaultMaterial = "Light_Blue";
		/// <summary>
		/// Remembers whether the standard single-layer wall was chosen last time, so Load can
		/// restore the checkbox to match.
		/// </summary>
		static bool mStandardWall = true;
		static bool mDefaultIsOutsideWall = true;
		/// <summary>
		/// The wall carried across dialogs, set by InitDefaultwall or EndOK. While it is null, Load
		/// reads the project defaults instead.
		/// </summary>
		public static IHrbWall mDefaultWall = null;
		
		/// <summary>
		/// True while the standard box is unchecked and no wall has been picked. It makes EndOK ask
		/// for confirmation.
		/// </summary>
		bool mMustSelWall = false;
		/// <summary>
		/// The wall picked in this dialog, or restored by Load from mDefaultWall.
		/// </summary>
		IHrbWall mWall = null;

		#endregion

		#region Constructor

		public WallPropertiesDlg(MDIParent parent)
			: base(parent)
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers.
			//
			InitializeComponent();
            // InitializeComponent sets this button visible, so it has to be hidden afterwards.
            buttonFromStandardVisible = false;
		}

		public WallPropertiesDlg(MDIParent parent, bool isSlab)
			: base(parent)
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers.
			//
			InitializeComponent();
            buttonFromStandardVisible = false;
            // Leaves only the width box (as thickness) and the material controls visible.
            if (isSlab)
			{
				this.Text = mStrMan.FindStringByKey("PlateProps");
				boxHeight.Visible = false;
				lblHeight.Visible = false;
				cbStandardWall.Visible = false;
				chbOutside.Visible = false;
				lblHRB.Visible = false;
				lblWallName.Visible = false;
				btnSelWallDef.Visible = false;
				mIsSlab = isSlab;
			}
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Komponentendesigner generierter Code

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WallPropertiesDlg));
			this.boxHeight = new DoubleEdit.DoubleBox();
			this.lblHeight = new System.Windows.Forms.Label();
			this.lblWidth = new System.Windows.Forms.Label();
			this.boxWidth = new DoubleEdit.DoubleBox();
			this.picBoxPreview = new System.Windows.Forms.PictureBox();
			this.label_Material = new System.Windows.Forms.Label();
			this.lblMatName = new System.Windows.Forms.Label();
			this.gbDiameter = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.lblHRB = new DevComponents.DotNetBar.LabelX();
			this.cbStandardWall = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblWallName = new DevComponents.DotNetBar.LabelX();
			this.btnSelWallDef = new DevComponents.DotNetBar.ButtonX();
			this.gbMaterial = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chbOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).BeginInit();
			this.gbDiameter.SuspendLayout();
			this.gbMaterial.SuspendLayout();
			this.SuspendLayout();
			// 
			// boxHeight
			// 
			this.boxHeight.CreateMeasureText = true;
			this.boxHeight.decimalPlaces = 0;
			this.boxHeight.dValue = 0;
			resources.ApplyResources(this.boxHeight, "boxHeight");
			this.boxHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
			this.boxHeight.Name = "boxHeight";
			this.boxHeight.Leave += new System.EventHandler(this.boxHeight_Leave);
			// 
			// lblHeight
			// 
			this.lblHeight.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblHeight, "lblHeight");
			this.lblHeight.Name = "lblHeight";
			// 
			// lblWidth
			// 
			this.lblWidth.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblWidth, "lblWidth");
			this.lblWidth.Name = "lblWidth";
			// 
			// boxWidth
			// 
			this.boxWidth.CreateMeasureText = true;
			this.boxWidth.decimalPlaces = 0;
			this.boxWidth.dValue = 0;
			resources.ApplyResources(this.boxWidth, "boxWidth");
			this.boxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
			this.boxWidth.Name = "boxWidth";
			this.boxWidth.Leave += new System.EventHandler(this.boxWidth_Leave);
			// 
			// picBoxPreview
			// 
			this.picBoxPreview.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.picBoxPreview, "picBoxPreview");
			this.picBoxPreview.Name = "picBoxPreview";
			this.picBoxPreview.TabStop = false;
			this.picBoxPreview.Click += new System.EventHandler(this.Click_Bu_Material);
			// 
			// label_Material
			// 
			this.label_Material.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label_Material, "label_Material");
			this.label_Material.Name = "label_Material";
			// 
			// lblMatName
			// 
			this.lblMatName.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblMatName, "lblMatName");
			this.lblMatName.Name = "lblMatName";
			// 
			// gbDiameter
			// 
			this.gbDiameter.CanvasColor = System.Drawing.SystemColors.Control;
			this.gbDiameter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.gbDiameter.Controls.Add(this.chbOutside);
			this.gbDiameter.Controls.Add(this.lblHRB);
			this.gbDiameter.Controls.Add(this.cbStandardWall);
			this.gbDiameter.Controls.Add(this.lblWallName);
			this.gbDiameter.Controls.Add(this.btnSelWallDef);
			this.gbDiameter.Controls.Add(this.boxHeight);
			this.gbDiameter.Controls.Add(this.lblWidth);
			this.gbDiameter.Controls.Add(this.lblHeight);
			this.gbDiameter.Controls.Add(this.boxWidth);
			resources.ApplyResources(this.gbDiameter, "gbDiameter");
			this.gbDiameter.Name = "gbDiameter";
			// 
			// 
			// 
			this.gbDiameter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gbDiameter.Style.BackColorGradientAngle = 90;
			this.gbDiameter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gbDiameter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbDiameter.Style.BorderBottomWidth = 1;
			this.gbDiameter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gbDiameter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbDiameter.Style.BorderLeftWidth = 1;
			this.gbDiameter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbDiameter.Style.BorderRightWidth = 1;
			this.gbDiameter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbDiameter.Style.BorderTopWidth = 1;
			this.gbDiameter.Style.CornerDiameter = 4;
			this.gbDiameter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gbDiameter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gbDiameter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gbDiameter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gbDiameter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// lblHRB
			// 
			this.lblHRB.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblHRB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblHRB, "lblHRB");
			this.lblHRB.Name = "lblHRB";
			// 
			// cbStandardWall
			// 
			this.cbStandardWall.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.cbStandardWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbStandardWall.Checked = true;
			this.cbStandardWall.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbStandardWall.CheckValue = "Y";
			resources.ApplyResources(this.cbStandardWall, "cbStandardWall");
			this.cbStandardWall.Name = "cbStandardWall";
			this.cbStandardWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.cbStandardWall.CheckedChanged += new System.EventHandler(this.cbStandardWall_CheckedChanged);
			// 
			// lblWallName
			// 
			this.lblWallName.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblWallName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblWallName, "lblWallName");
			this.lblWallName.Name = "lblWallName";
			// 
			// btnSelWallDef
			// 
			this.btnSelWallDef.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnSelWallDef.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			resources.ApplyResources(this.btnSelWallDef, "btnSelWallDef");
			this.btnSelWallDef.Name = "btnSelWallDef";
			this.btnSelWallDef.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.btnSelWallDef.Click += new System.EventHandler(this.btnSelWallDef_Click);
			// 
			// gbMaterial
			// 
			this.gbMaterial.CanvasColor = System.Drawing.SystemColors.Control;
			this.gbMaterial.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.gbMaterial.Controls.Add(this.lblMatName);
			this.gbMaterial.Controls.Add(this.picBoxPreview);
			this.gbMaterial.Controls.Add(this.label_Material);
			resources.ApplyResources(this.gbMaterial, "gbMaterial");
			this.gbMaterial.Name = "gbMaterial";
			// 
			// 
			// 
			this.gbMaterial.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gbMaterial.Style.BackColorGradientAngle = 90;
			this.gbMaterial.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gbMaterial.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbMaterial.Style.BorderBottomWidth = 1;
			this.gbMaterial.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gbMaterial.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbMaterial.Style.BorderLeftWidth = 1;
			this.gbMaterial.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbMaterial.Style.BorderRightWidth = 1;
			this.gbMaterial.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbMaterial.Style.BorderTopWidth = 1;
			this.gbMaterial.Style.CornerDiameter = 4;
			this.gbMaterial.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gbMaterial.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gbMaterial.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gbMaterial.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gbMaterial.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// chbOutside
			// 
			this.chbOutside.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbOutside.Checked = true;
			this.chbOutside.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbOutside.CheckValue = "Y";
			resources.ApplyResources(this.chbOutside, "chbOutside");
			this.chbOutside.Name = "chbOutside";
			this.chbOutside.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.chbOutside.CheckedChanged += new System.EventHandler(this.chbOutside_CheckedChanged);
			// 
			// WallPropertiesDlg
			// 
			resources.ApplyResources(this, "$this");
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.Controls.Add(this.gbMaterial);
			this.Controls.Add(this.gbDiameter);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "WallPropertiesDlg";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.WallPropertiesDlg_Load);
			this.Controls.SetChildIndex(this.gbDiameter, 0);
			this.Controls.SetChildIndex(this.gbMaterial, 0);
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).EndInit();
			this.gbDiameter.ResumeLayout(false);
			this.gbDiameter.PerformLayout();
			this.gbMaterial.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Methoden

		protected override void SaveStandard()
		{
			if (defaultValues != null)
			{
				// The slab branch stores thickness under key 10501, and the wall branch stores
				// width and height under key 41000.
				if (mIsSlab)
				{
					mMdiParent.project.MatDefs.SetMaterialByMachine(10501,
																	mDefaultMaterial); //Slab
					mMdiParent.project.defaultValues.mWallPropertiesDlg.mdThick = mDefaultThick;
				}
				else
				{
					mMdiParent.project.MatDefs.SetMaterialByMachine(41000,
																	mDefaultMaterial);
					defaultValues.mWallPropertiesDlg.mdWidth = mDefaultWidth;
					defaultValues.mWallPropertiesDlg.mdHeight = mDefaultHeight;
				}
				// Runs only when defaultValues exists, after the mapping for either branch is set.
				mMdiParent.project.MatDefs.SaveToFile();
        }
    }

		protected override bool EndOK()
		{
			// Returns false only when the user answers No. An exception is logged and the dialog
			// still ends with true.
			try
			{
				// Platte
				if (mIsSlab)
				{
					defaultValues.mWallPropertiesDlg.mdThick = mDefaultThick;
					mMdiParent.project.MatDefs.SetMaterialByMachine(10501, mDefaultMaterial); // Slab
				}
				else // Wall
				{
					mMdiParent.project.MatDefs.SetMaterialByMachine(41000, mDefaultMaterial);
					if (cbStandardWall.Checked)
					{
						// A null from GetNewHRBWall makes the next line throw, which ends in the
						// catch below.
						mDefaultWall = mMdiParent.PlugInMan.GetNewHRBWall(mStrMan.genRL.Wand, false);
						mDefaultWall.WallWidth = mDefaultWidth;
						mDefaultWall.WallHight = mDefaultHeight;
						mDefaultWall.MatName = mDefaultMaterial;
						mDefaultWall.OutsideWall = mDefaultIsOutsideWall;
						ILayerParamObj layerParam = mDefaultWall.NewLayerParam();
						layerParam.LayerName = mDefaultWall.WallName;
						layerParam.LayerThick = mDefaultWidth;
						layerParam.LayerTyp = eILayerTypes.MatLayer;
						layerParam.MatName = mDefaultMaterial;
						// Replaces layer 0 so the standard wall has a single material layer as
						// thick as the wall, e.g. 36.5.
						mDefaultWall.layers.SetItem(0, layerParam);
					}
					else if (mWall != null)
					{
						// A picked wall keeps its own width and layers. Only the dialog's height
						// is applied to it.
						mDefaultWall = mWall;
						mDefaultWall.WallHight = mDefaultHeight;
					}
					else
					{
						// Reached when the box is unchecked but no wall was picked in this dialog.
						if (mMustSelWall)
						{
							bool bÄnderung = true;

							// The question is skipped when the held wall is already custom: it has
							// more than one layer, or it has the standard name but its first layer
							// is not a material layer.
							if (mDefaultWall!=null)
							{
								// wenn nicht von Standardwand zur alten eigenen Wand gesprungen wird wird keine Nachfrage gestellt
								if (mDefaultWall.layers.GetCount()>1)
									bÄnderung = false;
								else if (mDefaultWall.WallName == mMdiParent.StrMan.genRL.Wand && mDefaultWall.layers.GetItem(0).LayerTyp != eILayerTypes.MatLayer)
									bÄnderung = false;
							}

							if (bÄnderung)
							{
								if (MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("Sel_Layer_Def") +
														" " +
														mMdiParent.StrMan.FindStringByKey("Will-Fortfahren"),
														this.Text,
														MessageBoxButtons.YesNo,
														MessageBoxIcon.Question,
														MessageBoxDefaultButton.Button1) == DialogResult.No)
									return false;

								// After Yes, the next Load shows the standard box as checked
								// again.
								mStandardWall = true;
							}
						}
						// Whatever wall is held keeps its layers, and only its height follows the
						// dialog.
						if (mDefaultWall != null)
						{
							mDefaultWall.WallHight = mDefaultHeight;
						}
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}

				return true;
			}
        #endregion

		#region Ereigniss

		private void boxWidth_Leave(object sender, System.EventArgs e)
		{
			if (mIsSlab)
			{
				// A valid value is taken only if it differs by more than 0.01. For example, 36.5
				// to 36.505 is ignored, while 36.5 to 24 is stored.
				if (boxWidth.bValueOK && Math.Abs(boxWidth.dValue - mDefaultThick) > 0.01)
				{
					mDefaultThick = boxWidth.dValue;
                }
            }
			else
			{
				if (boxWidth.bValueOK && Math.Abs(boxWidth.dValue - mDefaultWidth) > 0.01)
				{
					mDefaultWidth = boxWidth.dValue;
                }
            }
        }

		private void boxHeight_Leave(object sender, System.EventArgs e)
		{
			// Uses the same 0.01 tolerance as the width box.
			if (boxHeight.bValueOK && Math.Abs(boxHeight.dValue - mDefaultHeight) > 0.01)
			{
				mDefaultHeight = boxHeight.dValue;
            }
        }

		/// <summary>
		/// Liefert das Standard-Wanmaterial wieder
		/// </summary>
		/// <param name="mdi"></param>
		/// <param name="isSlab"></param>
		/// <returns></returns>
		public static SolidObjMaterialW SetWallMaterial(MDIParent mdi, bool isSlab)
		{
			// Builds a "Standard" material from the name mapped to key 10501 (slab) or 41000
			// (wall). On an exception it logs and returns null.
			try
			{
				SolidObjMaterialW solidMaterial;

				if (isSlab)
				{
					solidMaterial = mdi.comData.mStandardMaterials.
										StandardMaterialCreateFrom(mdi.
																	project.
																	MatDefs.
																	GetMatStringByMachine
																	(10501)
																	,
																	"Standard");
				}
				else
				{
					solidMaterial = mdi.comData.mStandardMaterials.
										StandardMaterialCreateFrom(mdi.
																	project.
																	MatDefs.
																	GetMatStringByMachine
																	(41000),
																	"Standard");
				}

				return solidMaterial;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return null;
			}
        }

		/// <summary>
		/// Erzeugt die Standardwand aus den Vorgabewerten des Projekts
		/// </summary>
		/// <param name="mdi"></param>
		internal static void InitDefaultwall(MDIParent mdi)
		{
			// If the plug-in returns null, the method leaves and the previous mDefaultWall stays
			// in place.
			IHrbWall defaultWall = mdi.PlugInMan.GetNewHRBWall(mdi.StrMan.genRL.Wand, false);
			if (defaultWall==null)
				return;

			defaultWall.WallWidth = mdi.project.defaultValues.mWallPropertiesDlg.mdWidth;
			defaultWall.WallHight = mdi.project.defaultValues.mWallPropertiesDlg.mdHeight;
			defaultWall.MatName = mdi.project.MatDefs.GetMatStringByMachine(41000);

			ILayerParamObj layerParam = defaultWall.NewLayerParam();
			layerParam.LayerName = defaultWall.WallName;
			// Gives the wall the same single-layer shape that EndOK builds: layer thickness equals
			// wall width.
			layerParam.LayerThick = defaultWall.WallWidth;
			layerParam.LayerTyp = eILayerTypes.MatLayer;
			layerParam.MatName = defaultWall.MatName;

			defaultWall.layers.SetItem(0, layerParam);
			mDefaultWall = defaultWall;

        }
        
		private void Click_Bu_Material(object sender, System.EventArgs e)
		{
			try
			{
				// Hides the dialog while the material choice is open. Every path, including the
				// catch, sets Opacity back.
				Opacity = 0;

				CmdInitSetMaterial setMaterial = new CmdInitSetMaterial(mMdiParent, true, lblMatName.Text);

				if (setMaterial.GetDialogResult == DialogResult.OK)
				{
					// The chained assignment updates both the label and the static default, so
					// EndOK and SaveStandard use the chosen name.
					lblMatName.Text = mDefaultMaterial = setMaterial.msMatNameKurz;
					ViewManager.RefreshMaterialPreview(picBoxPreview, setMaterial.msMatNameKurz);
					Opacity = 100;
				}
				else
				{
					Opacity = 100;
				}
			}
			catch (Exception ex)
			{
				Opacity = 100;
				Globals.AddError(ex);
			}
        }

		private void WallPropertiesDlg_Load(object sender, System.EventArgs e)
		{
			// Without defaultValues the controls keep their designer values and the preview is not
			// refreshed.
			if (defaultValues != null)
			{
				if (mIsSlab)
				{
					mDefaultThick = boxWidth.dValue = defaultValues.mWallPropertiesDlg.mdThick;
					mDefaultMaterial = lblMatName.Text = mMdiParent.project.MatDefs.GetMatStringByMachine(10501); // Slab
        }
				else
				{
					if (mDefaultWall==null)
					{
						// When neither IsSoundAvailable(7001) nor IsSoundAvailable(7006) is true,
						// standard mode is forced and the wall-definition controls are hidden.
						if (!mMdiParent.mSounder.IsSoundAvailable(7001) &&
							!mMdiParent.mSounder.IsSoundAvailable(7006))
						{
							mStandardWall = true;
							cbStandardWall.Visible = false;
							lblHRB.Visible = false;
							lblWallName.Visible = false;
							btnSelWallDef.Visible = false;
						}
						// No held wall exists, so the values come from the project defaults.
						mDefaultWidth = boxWidth.dValue = defaultValues.mWallPropertiesDlg.mdWidth;
						mDefaultHeight = boxHeight.dValue = 
						defaultValues.mWallPropertiesDlg.mdHeight;
						mDefaultMaterial = lblMatName.Text = mMdiParent.project.MatDefs.GetMatStringByMachine(41000); // Wall
					}
					else
					{
						if (!mMdiParent.mSounder.IsSoundAvailable(7001) &&
							!mMdiParent.mSounder.IsSoundAvailable(7006))
				{
							mStandardWall = true;
							cbStandardWall.Visible = false;
							lblHRB.Visible = false;
							lblWallName.Visible = false;
							btnSelWallDef.Visible = false;
						}
						else if (!mStandardWall)
						{
							// mWall must be set before unchecking, because CheckedChanged then
							// finds a wall and clears mMustSelWall instead of opening the
							// selection dialog.
							mWall = mDefaultWall;
		cbStandardWall.Checked = false;
							lblWallName.Text = mDefaultWall.WallName;
					}
					else
						{
							cbStandardWall.Checked = true;
							lblWallName.Text = mStrMan.genRL.Wand;
						}
						// The held wall's values replace the project defaults in the boxes.
						mDefaultWidth = boxWidth.dValue = mDefaultWall.WallWidth;
						mDefaultHeight = boxHeight.dValue = mDefaultWall.WallHight;
						mDefaultMaterial = lblMatName.Text = mMdiParent.project.MatDefs.GetMatStringByMachine(41000);// Wall
						mDefaultIsOutsideWall = chbOutside.Checked = mDefaultWall.OutsideWall;
				}
				}
				ViewManager.RefreshMaterialPreview(picBoxPreview, mDefaultMaterial);
			}
		}

		private void btnSelWallDef_Click(object sender, System.EventArgs e)
		{
			// A null result leaves any earlier mWall in place.
			IHrbWall defWall = mMdiParent.PlugInMan.CallWallDefinitionDlg();
			if (defWall !=null)
			{
				mWall = defWall;
				lblWallName.Text = mWall.WallName;
			}

			// Any held wall, new or earlier, satisfies the selection requirement.
			if (mWall!=null)
            {
				mMustSelWall = false;
            }
        }

		private void cbStandardWall_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking requires a wall to be selected, and checking drops that requirement.
			mMustSelWall = !cbStandardWall.Checked;

			if (cbStandardWall.Checked)
			{
				btnSelWallDef.Enabled = false;
				lblHRB.Enabled = false;
				lblWallName.Enabled = false;
				gbMaterial.Enabled = true;
				boxWidth.Enabled = true;
				chbOutside.Enabled = true;
			}
			else
			{
				btnSelWallDef.Enabled = true;
				lblHRB.Enabled = true;
				lblWallName.Enabled = true;
				// A custom wall brings its own width, material and outside flag, so those controls
				// are disabled.
				gbMaterial.Enabled = false;
				boxWidth.Enabled = false;
				chbOutside.Enabled = false;
				// With no wall yet, the selection opens at once. If it is cancelled, mMustSelWall
				// stays true.
				if (mWall==null)
				btnSelWallDef_Click(null, null);
				else
					mMustSelWall = false;
			}

			// Stored statically so the next Load restores this choice.
			mStandardWall = cbStandardWall.Checked;
	}
	#endregion

		private void chbOutside_CheckedChanged(object sender, EventArgs e)
		{
			// EndOK reads this static flag when it builds the standard wall.
			mDefaultIsOutsideWall = chbOutside.Checked;
		}
	}
}
