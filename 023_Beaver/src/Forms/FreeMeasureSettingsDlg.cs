/*
 * Dialog that edits the defaults for free measurements: the line format, the measure edge, the
 * chain type, the line distance and a per-kind object filter for 2D views. The constructor fills
 * the font list and loads the stored setting into the controls through FromStandard. On load,
 * FillList builds the filter rows from the filter numbers of objects in the active 2D view. From
 * then on, lvFilter_ItemChecked keeps defaultValues.mMeasureFilter in step with each check, using
 * allowCheck as a guard. On OK, EndOK copies the controls back and can apply the new format to the
 * objects of the current 2D view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;

namespace Beaver.Forms
{
	public class FreeMeasureSettingsDlg : BeaverBaseForm
	{
		/// <summary>
		/// Setting taken from defaultValues in the constructor. FromStandard loads the controls
		/// from it and TransferToSetting writes them back. The four edge radio handlers set its
		/// mMeasureEdge as soon as a button becomes checked.
		/// </summary>
		private Defaults.FreeMeasureSettingsDlg mMeasureSetting;

		private Label label2;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTypeChainDotted;

		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonTypeBund;

		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonTypeChain;

		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxChainType;

		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxEdge;

		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonBothSides;

		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonLeftSide;

		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonRightSide;

		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonAxis;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxShowUnit;

		private Label label1;

		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbFontItems;

		private DevComponents.DotNetBar.Controls.ListViewEx lvFilter;

		private ColumnHeader columnHeader1;

		private System.ComponentModel.IContainer components = null;

		private Label label3;

		private DoubleEdit.DoubleBox dbLineDistance;

		private DevComponents.DotNetBar.Controls.CheckBoxX chbLine2D;

		private DevComponents.DotNetBar.Controls.CheckBoxX chbOverride;

		private DevComponents.DotNetBar.Controls.GroupPanel grpFormat;

		private DevComponents.DotNetBar.ColorPickerButton colorButton;

		private Label label4;

		private DevComponents.DotNetBar.Controls.CheckBoxX chbShowNullDecimals;

		private DevComponents.DotNetBar.Controls.GroupPanel grpProperties;

		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxPenItems;

		private DevComponents.Editors.ComboItem comboItem1;

		private DevComponents.Editors.ComboItem comboItem2;

		private DevComponents.Editors.ComboItem comboItem3;

		private DevComponents.Editors.ComboItem comboItem4;

		private DevComponents.Editors.ComboItem comboItem5;

		private DevComponents.Editors.ComboItem comboItem6;

		private DevComponents.Editors.ComboItem comboItem7;

		private DevComponents.Editors.ComboItem comboItem8;


		/// <summary>
		/// View that was active when the dialog was built. The load handler and FoundInView read
		/// it, while EndOK asks the parent for its active child again at close time.
		/// </summary>
		private ChildViewBase activChild;

		/// <summary>
		/// Guard for lvFilter_ItemChecked: while it is false the handler returns at once. FillList
		/// clears it while rows are built, and the handler clears it before it unchecks the "all"
		/// row itself, so that programmatic check does not change the filter a second time.
		/// </summary>
		private bool allowCheck = true;

		public FreeMeasureSettingsDlg(MDIParent parent, int kindOfMeasure) : base(parent)
		{
			InitializeComponent();
			mMeasureSetting = defaultValues.mFreeMeasureSettingsDlg;
			// The font list is filled before FromStandard runs, because FromStandard resets
			// mTextItem to 0 when it is not below cmbFontItems.Items.Count. With three fonts, a
			// stored index of 5 becomes 0.
			foreach (BeaverDll.View2D.D2DFont mFontList in mMdiParent.comData.mNormStyles.mFontList)
			{
				cmbFontItems.Items.Add(mFontList.mName);
			}
			FromStandard();
			// Kind 0 disables the filter list, the edge group and the chain type group, so only
			// the format settings remain editable. Any other kind keeps them and takes its title
			// from the string table.
			if (kindOfMeasure == 0)
			{
				PrepareForSingleMeasure();
			}
			else
			{
				Text = mMdiParent.StrMan.FindStringByKey("MehrVerma");
			}
			// Set after InitializeComponent, which turns both buttons on, so they end up hidden.
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;
			// Null when the active child is not a ChildViewBase; the load handler then builds no
			// filter rows.
			activChild = (mMdiParent.ActiveChild as ChildViewBase);
		}

		/// <summary>
		/// Fills the filter list only for 2D views. If "all" is checked, every kind row is checked
		/// too. Those checks run with allowCheck true, so they go through lvFilter_ItemChecked;
		/// "all" is then checked again, which unchecks the rows and leaves "all" alone.
		/// </summary>
		private void FreeMeasureSettingsDlg_Load(object sender, EventArgs e)
		{
			try
			{
				// Stays true outside 2D views, where lvFilter also stays empty, so the fallback
				// below does nothing there.
				bool flag = true;
				if (activChild is ChildViewBase2D)
				{
					// FillList returns true only when at least one kind row came up checked.
					flag = FillList();
					if (lvFilter.Items[0].Checked)
					{
						for (int i = 1; i < lvFilter.Items.Count; i++)
						{
							if (!lvFilter.Items[i].Checked)
							{
								lvFilter.Items[i].Checked = true;
							}
						}
						// Checking a kind drops "all" and its number. Checking "all" again keeps it
						// in the filter, as the fallback below does without a listed kind.
						lvFilter.Items[0].Checked = true;
					}
				}
				// No kind row started checked, so "all" is checked. Through lvFilter_ItemChecked
				// this adds 10000 to the filter when it is missing, so the filter is not left
				// without an entry for the listed kinds.
				if (lvFilter != null && lvFilter.Items.Count != 0 && !flag)
				{
					lvFilter.Items[0].Checked = true;
				}
				// The 2D-objects box is loaded from the filter here rather than in FromStandard;
				// EndOK writes it back.
				chbLine2D.Checked = defaultValues.mMeasureFilter.mShowObjs2D;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Row 0 is "all" with Tag 10000; then comes one row for each object kind that FoundInView
		/// finds in the view, in a fixed order. A kind with several filter numbers carries them as
		/// a ";"-joined string Tag and starts checked when any of them is in the filter; a single
		/// kind carries its int. Returns true when any kind row starts checked. allowCheck stays
		/// off until all rows are added.
		/// </summary>
		private bool FillList()
		{
			allowCheck = false;
			bool result = false;
			// The load handler and lvFilter_ItemChecked both use index 0 as this row.
			ListViewItem listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("all"))
			{
				Tag = 10000,
				Checked = defaultValues.mMeasureFilter.Find(0, 10000)
			};
			lvFilter.Items.Add(listViewItem);
			if (FoundInView(10006))
			{
				listViewItem = new ListViewItem(SetString.mRafter)
				{
					Tag = 10006,
					Checked = defaultValues.mMeasureFilter.Find(0, 10006)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10007))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Schifter"))
				{
					Tag = 10007,
					Checked = defaultValues.mMeasureFilter.Find(0, 10007)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10008))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Pfette"))
				{
					Tag = 10008,
					Checked = defaultValues.mMeasureFilter.Find(0, 10008)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			// Grouped row example: if only 10024 is in the filter, the row starts checked.
			// Unchecking it later removes all three numbers, and checking it adds each one that is
			// missing.
			if (FoundInView(10010) || FoundInView(10024) || FoundInView(10025))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Zange"))
				{
					Tag = 10010.ToString() + ";" + 10024 + ";" + 10025,
					Checked = (defaultValues.mMeasureFilter.Find(0, 10010) || defaultValues.mMeasureFilter.Find(0, 10024) || defaultValues.mMeasureFilter.Find(0, 10025))
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10031) || FoundInView(10033) || FoundInView(10034) || FoundInView(10032))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Timber_Sight_Rafter"))
				{
					Tag = 10031.ToString() + ";" + 10033 + ";" + 10034 + ";" + 10032,
					Checked = (defaultValues.mMeasureFilter.Find(0, 10031) || defaultValues.mMeasureFilter.Find(0, 10033) || defaultValues.mMeasureFilter.Find(0, 10034) || defaultValues.mMeasureFilter.Find(0, 10032))
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10111))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("DoublingRafters"))
				{
					Tag = 10111,
					Checked = defaultValues.mMeasureFilter.Find(0, 10111)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10203))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Lattung"))
				{
					Tag = 10203,
					Checked = defaultValues.mMeasureFilter.Find(0, 10203)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10208))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Battens"))
				{
					Tag = 10208,
					Checked = defaultValues.mMeasureFilter.Find(0, 10208)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			// Six numbers share this row. The Checked test lists them in another order but tests
			// the same set.
			if (FoundInView(10121) || FoundInView(10125) || FoundInView(10130) || FoundInView(10124) || FoundInView(10131) || FoundInView(10133))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Stems"))
				{
					Tag = 10121.ToString() + ";" + 10125.ToString() + ";" + 10130.ToString() + ";" + 10124.ToString() + ";" + 10131 + ";" + 10133,
					Checked = (defaultValues.mMeasureFilter.Find(0, 10121) || defaultValues.mMeasureFilter.Find(0, 10125) || defaultValues.mMeasureFilter.Find(0, 10130) || defaultValues.mMeasureFilter.Find(0, 10124) || defaultValues.mMeasureFilter.Find(0, 10133) || defaultValues.mMeasureFilter.Find(0, 10131))
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10122) || FoundInView(10123))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("ThresholdsRähme"))
				{
					Tag = 10122.ToString() + ";" + 10123,
					Checked = (defaultValues.mMeasureFilter.Find(0, 10122) || defaultValues.mMeasureFilter.Find(0, 10123))
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10126))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("WallBattens"))
				{
					Tag = 10126,
					Checked = defaultValues.mMeasureFilter.Find(0, 10126)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10002) || FoundInView(10003))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Logs"))
				{
					Tag = 10002.ToString() + ";" + 10003,
					Checked = (defaultValues.mMeasureFilter.Find(0, 10002) || defaultValues.mMeasureFilter.Find(0, 10003))
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10127))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Wall-Boarding"))
				{
					Tag = 10127,
					Checked = defaultValues.mMeasureFilter.Find(0, 10127)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10040))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("BundWood"))
				{
					Tag = 10040,
					Checked = defaultValues.mMeasureFilter.Find(0, 10040)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10004))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Joists"))
				{
					Tag = 10004,
					Checked = defaultValues.mMeasureFilter.Find(0, 10004)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10198))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("OtherComponents"))
				{
					Tag = 10198,
					Checked = defaultValues.mMeasureFilter.Find(0, 10198)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10209))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("freeClad"))
				{
					Tag = 10209,
					Checked = defaultValues.mMeasureFilter.Find(0, 10209)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10201) || FoundInView(10206))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Steel-girder"))
				{
					Tag = 10201.ToString() + ";" + 10206,
					Checked = (defaultValues.mMeasureFilter.Find(0, 10201) || defaultValues.mMeasureFilter.Find(0, 10206))
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(60004))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Slid-Batten"))
				{
					Tag = 60004,
					Checked = defaultValues.mMeasureFilter.Find(0, 60004)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10212))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("SOLID_COM_JOISTGIRDER"))
				{
					Tag = 10212,
					Checked = defaultValues.mMeasureFilter.Find(0, 10212)
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(10129) || FoundInView(10502))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("Plates"))
				{
					Tag = 10129.ToString() + ";" + 10502,
					Checked = (defaultValues.mMeasureFilter.Find(0, 10129) || defaultValues.mMeasureFilter.Find(0, 10502))
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			if (FoundInView(41010) || FoundInView(41000))
			{
				listViewItem = new ListViewItem(mMdiParent.StrMan.FindStringByKey("SolidWall"))
				{
					Tag = 41010.ToString() + ";" + 41000,
					Checked = (defaultValues.mMeasureFilter.Find(0, 41010) || defaultValues.mMeasureFilter.Find(0, 41000))
				};
				if (!listViewItem.Checked)
				{
					lvFilter_ItemChecked(null, new ItemCheckedEventArgs(listViewItem));
				}
				else
				{
					result = true;
				}
				lvFilter.Items.Add(listViewItem);
			}
			// Turned back on before returning, so the checks made by the load handler afterwards
			// do update the filter.
			allowCheck = true;
			return result;
		}

		/// <summary>
		/// Linear scan of the view's objects for one whose mFilterNumber matches. FillList calls it
		/// once per number, so a number that is absent costs a full pass over theObjs. It reads
		/// graphics2D through activChild, which the load handler only does for a 2D view.
		/// </summary>
		private bool FoundInView(int aktMachNum)
		{
			for (int i = 0; i < activChild.graphics2D.theObjs.Count; i++)
			{
				if (activChild.graphics2D.theObjs[i].mFilterNumber == aktMachNum)
				{
					return true;
				}
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides layout, this wires the four edge radio buttons, lvFilter.ItemChecked and the
		/// form's Load event to the handlers in this class. The eight pen entries come from
		/// resources, and their position is the index stored in mPenItem.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Beaver.Forms.FreeMeasureSettingsDlg));
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxTypeChainDotted = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioButtonTypeBund = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioButtonTypeChain = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupBoxChainType = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.radioButtonBothSides = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioButtonLeftSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioButtonRightSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioButtonAxis = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupBoxEdge = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.checkBoxShowUnit = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbFontItems = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.lvFilter = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.label3 = new System.Windows.Forms.Label();
			this.dbLineDistance = new DoubleEdit.DoubleBox();
			this.chbLine2D = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbOverride = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.grpFormat = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.colorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxPenItems = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.comboItem1 = new DevComponents.Editors.ComboItem();
			this.comboItem2 = new DevComponents.Editors.ComboItem();
			this.comboItem3 = new DevComponents.Editors.ComboItem();
			this.comboItem4 = new DevComponents.Editors.ComboItem();
			this.comboItem5 = new DevComponents.Editors.ComboItem();
			this.comboItem6 = new DevComponents.Editors.ComboItem();
			this.comboItem7 = new DevComponents.Editors.ComboItem();
			this.comboItem8 = new DevComponents.Editors.ComboItem();
			this.chbShowNullDecimals = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.grpProperties = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupBoxChainType.SuspendLayout();
			this.groupBoxEdge.SuspendLayout();
			this.grpFormat.SuspendLayout();
			this.grpProperties.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// groupBoxChainType
			// 
			// 
			// 
			// 
			this.groupBoxChainType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupBoxChainType.Style.BackColorGradientAngle = 90;
			this.groupBoxChainType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupBoxChainType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxChainType.Style.BorderBottomWidth = 1;
			this.groupBoxChainType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBoxChainType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxChainType.Style.BorderLeftWidth = 1;
			this.groupBoxChainType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxChainType.Style.BorderRightWidth = 1;
			this.groupBoxChainType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxChainType.Style.BorderTopWidth = 1;
			this.groupBoxChainType.Style.CornerDiameter = 4;
			this.groupBoxChainType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxChainType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupBoxChainType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupBoxChainType.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxChainType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupBoxChainType.Controls.Add(this.radioButtonTypeBund);
			this.groupBoxChainType.Controls.Add(this.radioButtonTypeChain);
			resources.ApplyResources(this.groupBoxChainType, "groupBoxChainType");
			this.groupBoxChainType.Name = "groupBoxChainType";
			this.groupBoxChainType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupBoxChainType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// radioButtonTypeBund
			// 
			this.radioButtonTypeBund.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioButtonTypeBund.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioButtonTypeBund.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioButtonTypeBund, "radioButtonTypeBund");
			this.radioButtonTypeBund.Name = "radioButtonTypeBund";
			this.radioButtonTypeBund.TabStop = false;
			// 
			// radioButtonTypeChain
			// 
			this.radioButtonTypeChain.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioButtonTypeChain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioButtonTypeChain.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioButtonTypeChain, "radioButtonTypeChain");
			this.radioButtonTypeChain.Name = "radioButtonTypeChain";
			this.radioButtonTypeChain.TabStop = false;
			// 
			// checkBoxTypeChainDotted
			// 
			this.checkBoxTypeChainDotted.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.checkBoxTypeChainDotted.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxTypeChainDotted, "checkBoxTypeChainDotted");
			this.checkBoxTypeChainDotted.Name = "checkBoxTypeChainDotted";
			// 
			// groupBoxEdge
			// 
			// 
			// 
			// 
			this.groupBoxEdge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupBoxEdge.Style.BackColorGradientAngle = 90;
			this.groupBoxEdge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupBoxEdge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxEdge.Style.BorderBottomWidth = 1;
			this.groupBoxEdge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBoxEdge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxEdge.Style.BorderLeftWidth = 1;
			this.groupBoxEdge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxEdge.Style.BorderRightWidth = 1;
			this.groupBoxEdge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxEdge.Style.BorderTopWidth = 1;
			this.groupBoxEdge.Style.CornerDiameter = 4;
			this.groupBoxEdge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxEdge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupBoxEdge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupBoxEdge.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxEdge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupBoxEdge.Controls.Add(this.radioButtonBothSides);
			this.groupBoxEdge.Controls.Add(this.radioButtonLeftSide);
			this.groupBoxEdge.Controls.Add(this.radioButtonRightSide);
			this.groupBoxEdge.Controls.Add(this.radioButtonAxis);
			resources.ApplyResources(this.groupBoxEdge, "groupBoxEdge");
			this.groupBoxEdge.Name = "groupBoxEdge";
			this.groupBoxEdge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupBoxEdge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// radioButtonBothSides
			// 
			this.radioButtonBothSides.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioButtonBothSides.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioButtonBothSides.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioButtonBothSides, "radioButtonBothSides");
			this.radioButtonBothSides.Name = "radioButtonBothSides";
			this.radioButtonBothSides.TabStop = false;
			this.radioButtonBothSides.CheckedChanged += new System.EventHandler(this.radioButtonBothSides_CheckedChanged);
			// 
			// radioButtonLeftSide
			// 
			this.radioButtonLeftSide.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioButtonLeftSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioButtonLeftSide.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioButtonLeftSide, "radioButtonLeftSide");
			this.radioButtonLeftSide.Name = "radioButtonLeftSide";
			this.radioButtonLeftSide.TabStop = false;
			this.radioButtonLeftSide.CheckedChanged += new System.EventHandler(this.radioButtonLeftSide_CheckedChanged);
			// 
			// radioButtonRightSide
			// 
			this.radioButtonRightSide.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioButtonRightSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioButtonRightSide.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioButtonRightSide, "radioButtonRightSide");
			this.radioButtonRightSide.Name = "radioButtonRightSide";
			this.radioButtonRightSide.TabStop = false;
			this.radioButtonRightSide.CheckedChanged += new System.EventHandler(this.radioButtonRightSide_CheckedChanged);
			// 
			// radioButtonAxis
			// 
			this.radioButtonAxis.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioButtonAxis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioButtonAxis.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioButtonAxis, "radioButtonAxis");
			this.radioButtonAxis.Name = "radioButtonAxis";
			this.radioButtonAxis.TabStop = false;
			this.radioButtonAxis.CheckedChanged += new System.EventHandler(this.radioButtonAxis_CheckedChanged);
			// 
			// checkBoxShowUnit
			// 
			this.checkBoxShowUnit.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.checkBoxShowUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxShowUnit, "checkBoxShowUnit");
			this.checkBoxShowUnit.Name = "checkBoxShowUnit";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cmbFontItems
			// 
			this.cmbFontItems.DisplayMember = "Text";
			this.cmbFontItems.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbFontItems.DropDownWidth = 202;
			this.cmbFontItems.FormattingEnabled = true;
			resources.ApplyResources(this.cmbFontItems, "cmbFontItems");
			this.cmbFontItems.Name = "cmbFontItems";
			this.cmbFontItems.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// lvFilter
			// 
			// 
			// 
			// 
			this.lvFilter.Border.Class = "ListViewBorder";
			this.lvFilter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvFilter.CheckBoxes = true;
			this.lvFilter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.lvFilter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			resources.ApplyResources(this.lvFilter, "lvFilter");
			this.lvFilter.Name = "lvFilter";
			this.lvFilter.UseCompatibleStateImageBehavior = false;
			this.lvFilter.View = System.Windows.Forms.View.Details;
			this.lvFilter.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvFilter_ItemChecked);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// dbLineDistance
			// 
			this.dbLineDistance.decimalPlaces = 0;
			this.dbLineDistance.dValue = 0D;
			resources.ApplyResources(this.dbLineDistance, "dbLineDistance");
			this.dbLineDistance.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
			this.dbLineDistance.Name = "dbLineDistance";
			// 
			// chbLine2D
			// 
			this.chbLine2D.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbLine2D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbLine2D, "chbLine2D");
			this.chbLine2D.Name = "chbLine2D";
			this.chbLine2D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// chbOverride
			// 
			this.chbOverride.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbOverride.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbOverride, "chbOverride");
			this.chbOverride.Name = "chbOverride";
			this.chbOverride.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// grpFormat
			// 
			this.grpFormat.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.grpFormat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpFormat.Style.BackColorGradientAngle = 90;
			this.grpFormat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpFormat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpFormat.Style.BorderBottomWidth = 1;
			this.grpFormat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpFormat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpFormat.Style.BorderLeftWidth = 1;
			this.grpFormat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpFormat.Style.BorderRightWidth = 1;
			this.grpFormat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpFormat.Style.BorderTopWidth = 1;
			this.grpFormat.Style.CornerDiameter = 4;
			this.grpFormat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpFormat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpFormat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpFormat.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpFormat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpFormat.Controls.Add(this.checkBoxTypeChainDotted);
			this.grpFormat.Controls.Add(this.colorButton);
			this.grpFormat.Controls.Add(this.label4);
			this.grpFormat.Controls.Add(this.label1);
			this.grpFormat.Controls.Add(this.checkBoxShowUnit);
			this.grpFormat.Controls.Add(this.label2);
			this.grpFormat.Controls.Add(this.comboBoxPenItems);
			this.grpFormat.Controls.Add(this.cmbFontItems);
			resources.ApplyResources(this.grpFormat, "grpFormat");
			this.grpFormat.Name = "grpFormat";
			this.grpFormat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpFormat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// colorButton
			// 
			this.colorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.colorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.colorButton.Image = ((System.Drawing.Image)(resources.GetObject("colorButton.Image")));
			resources.ApplyResources(this.colorButton, "colorButton");
			this.colorButton.Name = "colorButton";
			this.colorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// comboBoxPenItems
			// 
			this.comboBoxPenItems.DisplayMember = "Text";
			this.comboBoxPenItems.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxPenItems.DropDownWidth = 202;
			this.comboBoxPenItems.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxPenItems, "comboBoxPenItems");
			this.comboBoxPenItems.Items.AddRange(new object[] {
			this.comboItem1,
			this.comboItem2,
			this.comboItem3,
			this.comboItem4,
			this.comboItem5,
			this.comboItem6,
			this.comboItem7,
			this.comboItem8});
			this.comboBoxPenItems.Name = "comboBoxPenItems";
			this.comboBoxPenItems.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// comboItem1
			// 
			resources.ApplyResources(this.comboItem1, "comboItem1");
			// 
			// comboItem2
			// 
			resources.ApplyResources(this.comboItem2, "comboItem2");
			// 
			// comboItem3
			// 
			resources.ApplyResources(this.comboItem3, "comboItem3");
			// 
			// comboItem4
			// 
			resources.ApplyResources(this.comboItem4, "comboItem4");
			// 
			// comboItem5
			// 
			resources.ApplyResources(this.comboItem5, "comboItem5");
			// 
			// comboItem6
			// 
			resources.ApplyResources(this.comboItem6, "comboItem6");
			// 
			// comboItem7
			// 
			resources.ApplyResources(this.comboItem7, "comboItem7");
			// 
			// comboItem8
			// 
			resources.ApplyResources(this.comboItem8, "comboItem8");
			// 
			// chbShowNullDecimals
			// 
			this.chbShowNullDecimals.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbShowNullDecimals.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbShowNullDecimals, "chbShowNullDecimals");
			this.chbShowNullDecimals.Name = "chbShowNullDecimals";
			this.chbShowNullDecimals.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// grpProperties
			// 
			this.grpProperties.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.grpProperties.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpProperties.Style.BackColorGradientAngle = 90;
			this.grpProperties.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpProperties.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpProperties.Style.BorderBottomWidth = 1;
			this.grpProperties.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpProperties.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpProperties.Style.BorderLeftWidth = 1;
			this.grpProperties.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpProperties.Style.BorderRightWidth = 1;
			this.grpProperties.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpProperties.Style.BorderTopWidth = 1;
			this.grpProperties.Style.CornerDiameter = 4;
			this.grpProperties.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpProperties.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpProperties.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpProperties.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpProperties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpProperties.Controls.Add(this.grpFormat);
			this.grpProperties.Controls.Add(this.chbShowNullDecimals);
			this.grpProperties.Controls.Add(this.chbOverride);
			resources.ApplyResources(this.grpProperties, "grpProperties");
			this.grpProperties.Name = "grpProperties";
			this.grpProperties.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpProperties.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// FreeMeasureSettingsDlg
			// 
			resources.ApplyResources(this, "$this");
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.Controls.Add(this.grpProperties);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.chbLine2D);
			this.Controls.Add(this.dbLineDistance);
			this.Controls.Add(this.lvFilter);
			this.Controls.Add(this.groupBoxEdge);
			this.Controls.Add(this.groupBoxChainType);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FreeMeasureSettingsDlg";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.FreeMeasureSettingsDlg_Load);
			this.Controls.SetChildIndex(this.groupBoxChainType, 0);
			this.Controls.SetChildIndex(this.groupBoxEdge, 0);
			this.Controls.SetChildIndex(this.lvFilter, 0);
			this.Controls.SetChildIndex(this.dbLineDistance, 0);
			this.Controls.SetChildIndex(this.chbLine2D, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.grpProperties, 0);
			this.groupBoxChainType.ResumeLayout(false);
			this.groupBoxEdge.ResumeLayout(false);
			this.grpFormat.ResumeLayout(false);
			this.grpProperties.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Copies the format controls into mMeasureSetting. The edge is not read here, because the
		/// radio handlers already store it on change. If a step throws, the error is logged and the
		/// remaining fields keep their old values.
		/// </summary>
		private void TransferToSetting()
		{
			try
			{
				mMeasureSetting.mPenItem = (byte)comboBoxPenItems.SelectedIndex;
				mMeasureSetting.mTextItem = (byte)cmbFontItems.SelectedIndex;
				// Stored as an ARGB int, which FromStandard turns back into a Color.
				mMeasureSetting.miColor = colorButton.SelectedColor.ToArgb();
				mMeasureSetting.mDottedRelationLine = checkBoxTypeChainDotted.Checked;
				mMeasureSetting.mLineDistance = dbLineDistance.dValue;
				mMeasureSetting.mPara.mArchitectMeasure = chbShowNullDecimals.Checked;
				mMeasureSetting.mPara.mShowUnit = checkBoxShowUnit.Checked;
				// cMtChain only when the chain button is checked, cMtBund in every other case.
				mMeasureSetting.mPara.mMeasureChainType = (radioButtonTypeChain.Checked ? BeaverDll.eMeasureTypes.cMtChain : BeaverDll.eMeasureTypes.cMtBund);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Copies the controls into the setting and stores the 2D-objects flag in the filter. When
		/// override is checked and a 2D view is active, it also restyles that view's objects.
		/// Returns true on success, or false after logging an exception.
		/// </summary>
		protected override bool EndOK()
		{
			try
			{
				if (defaultValues != null)
				{
					TransferToSetting();
				}
				defaultValues.mMeasureFilter.mShowObjs2D = chbLine2D.Checked;
				// Uses the parent's active child at close time rather than activChild, so the
				// override hits whichever 2D view is active now.
				if (chbOverride.Checked && this.mMdiParent.ActiveChild != null && this.mMdiParent.ActiveChild is ChildViewBase2D)
				{
					ChildViewBase2D childViewBase2D = (ChildViewBase2D)this.mMdiParent.ActiveChild;
					if (childViewBase2D == null)
					{
						return true;
					}
					// The stored color fills both color arguments, and the dotted flag becomes the
					// byte 0 or 1.
					BeaverDll.View2D.Object2DDrawFormat drawFormat = new BeaverDll.View2D.Object2DDrawFormat(mMeasureSetting.miColor, mMeasureSetting.miColor, Convert.ToByte(mMeasureSetting.mDottedRelationLine), mMeasureSetting.mPenItem, -1, null, mMeasureSetting.mTextItem);
					using (List<BeaverDll.View2D.LayerObjects>.Enumerator enumerator = childViewBase2D.graphics2D.thePartialObjs.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							BeaverDll.View2D.LayerObjects current = enumerator.Current;
							// Only unlocked layers with TypeNum 0 are changed. Every object in
							// such a layer gets the new format, the unit flag and the
							// architect-measure flag.
							if (!current.Locked && current.TypeNum == 0)
							{
								using (List<BeaverDll.View2D.Obj2D>.Enumerator enumerator2 = current.GetEnumerator())
								{
									while (enumerator2.MoveNext())
									{
										BeaverDll.View2D.Obj2D current2 = enumerator2.Current;
										current2.OverrideDrawFormat(drawFormat, mMeasureSetting.mPara.mShowUnit, mMeasureSetting.mPara.mArchitectMeasure);
									}
								}
							}
						}
					}
					// Repaints so the overridden formats show at once.
					childViewBase2D.Repaint2D();
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Same copy as the first step of EndOK, but the 2D-objects flag is not stored and the
		/// dialog stays open.
		/// </summary>
		protected override void SaveStandard()
		{
			if (defaultValues != null)
			{
				TransferToSetting();
			}
		}

		/// <summary>
		/// Loads mMeasureSetting into the controls. It is the reverse of TransferToSetting and also
		/// sets the edge radio buttons.
		/// </summary>
		protected override void FromStandard()
		{
			if (defaultValues != null)
			{
				comboBoxPenItems.SelectedIndex = mMeasureSetting.mPenItem;
				// An out-of-range font index is reset to 0 and saved back into the setting before
				// it is selected.
				if (mMeasureSetting.mTextItem >= cmbFontItems.Items.Count)
				{
					mMeasureSetting.mTextItem = 0;
				}
				cmbFontItems.SelectedIndex = mMeasureSetting.mTextItem;
				// A stored 0 is shown as black, because Color.FromArgb(0) would be fully
				// transparent.
				if (mMeasureSetting.miColor == 0)
				{
					colorButton.SelectedColor = System.Drawing.Color.Black;
				}
				else
				{
					colorButton.SelectedColor = System.Drawing.Color.FromArgb(mMeasureSetting.miColor);
				}
				// Checking a radio button runs its CheckedChanged handler, which writes the same
				// edge back. An edge value not listed here leaves all four buttons as they were.
				switch (mMeasureSetting.mMeasureEdge)
				{
				case BeaverDll.eMeasureEdges.cMeMiddle:
					radioButtonAxis.Checked = true;
					break;
				case BeaverDll.eMeasureEdges.cMeLeft:
					radioButtonLeftSide.Checked = true;
					break;
				case BeaverDll.eMeasureEdges.cMeRight:
					radioButtonRightSide.Checked = true;
					break;
				case BeaverDll.eMeasureEdges.cMeBoth:
					radioButtonBothSides.Checked = true;
					break;
				}
				checkBoxShowUnit.Checked = mMeasureSetting.mPara.mShowUnit;
				radioButtonTypeBund.Checked = (mMeasureSetting.mPara.mMeasureChainType == BeaverDll.eMeasureTypes.cMtBund);
				// Chain is set as the negation so that exactly one of the two buttons is checked.
				// Any chain type other than cMtBund is shown as chain.
				radioButtonTypeChain.Checked = !radioButtonTypeBund.Checked;
				checkBoxTypeChainDotted.Checked = mMeasureSetting.mDottedRelationLine;
				chbShowNullDecimals.Checked = mMeasureSetting.mPara.mArchitectMeasure;
				dbLineDistance.dValue = mMeasureSetting.mLineDistance;
			}
		}

		/// <summary>
		/// Each edge handler acts only when its own button becomes checked and ignores the event
		/// from the button losing its check. mMeasureEdge therefore holds the edge of the last
		/// checked button.
		/// </summary>
		private void radioButtonAxis_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonAxis.Checked)
			{
				mMeasureSetting.mMeasureEdge = BeaverDll.eMeasureEdges.cMeMiddle;
			}
		}

		private void radioButtonLeftSide_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonLeftSide.Checked)
			{
				mMeasureSetting.mMeasureEdge = BeaverDll.eMeasureEdges.cMeLeft;
			}
		}

		private void radioButtonRightSide_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonRightSide.Checked)
			{
				mMeasureSetting.mMeasureEdge = BeaverDll.eMeasureEdges.cMeRight;
			}
		}

		private void radioButtonBothSides_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonBothSides.Checked)
			{
				mMeasureSetting.mMeasureEdge = BeaverDll.eMeasureEdges.cMeBoth;
			}
		}

		/// <summary>
		/// Only the filter list and the edge and chain groups are disabled. The format controls,
		/// line distance and override stay usable.
		/// </summary>
		private void PrepareForSingleMeasure()
		{
			lvFilter.Enabled = false;
			groupBoxEdge.Enabled = false;
			groupBoxChainType.Enabled = false;
		}

		/// <summary>
		/// Keeps defaultValues.mMeasureFilter in step with the row checks. The "all" row and the
		/// kind rows exclude each other: checking "all" unchecks every kind row, and checking a
		/// kind row unchecks "all". The handler does nothing while allowCheck is false.
		/// </summary>
		private void lvFilter_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			ListViewItem item = e.Item;
			if (item == null)
			{
				return;
			}
			if (allowCheck)
			{
				// "all" is recognised by its localized text, not by its index; its Tag parses to
				// 10000.
				if (item.Text == mMdiParent.StrMan.FindStringByKey("all"))
				{
					int num = int.Parse(item.Tag.ToString());
					if (item.Checked && !defaultValues.mMeasureFilter.Find(0, num))
					{
						defaultValues.mMeasureFilter.AddFilter(0, num);
					}
					else if (!item.Checked)
					{
						defaultValues.mMeasureFilter.Remove(0, num);
					}
					if (item.Checked)
					{
						// Each uncheck re-enters this handler with allowCheck still true and runs
						// the kind branch, which removes that row's numbers. Afterwards the filter
						// holds 10000 and none of the listed kinds.
						for (int i = 1; i < lvFilter.Items.Count; i++)
						{
							if (lvFilter.Items[i].Checked)
							{
								lvFilter.Items[i].Checked = false;
							}
						}
					}
				}
				else
				{
					// Guard set before row 0 is unchecked, so that uncheck does not run the "all"
					// branch. 10000 is removed directly here instead.
					allowCheck = false;
					if (lvFilter.Items[0].Checked && item.Checked)
					{
						lvFilter.Items[0].Checked = false;
						defaultValues.mMeasureFilter.Remove(0, int.Parse(lvFilter.Items[0].Tag.ToString()));
					}
					// Grouped row example: checking Tag "10122;10123" adds each number not yet
					// present, and unchecking removes both. Parts that fail to parse are skipped.
					if (item.Tag.ToString().Contains(";"))
					{
						string[] array = item.Tag.ToString().Split(';');
						foreach (string value in array)
						{
							if (!int.TryParse(value, out int result))
							{
								continue;
							}
							if (item.Checked && !defaultValues.mMeasureFilter.Find(0, result))
							{
								defaultValues.mMeasureFilter.AddFilter(0, result);
							}
							else if (!item.Checked)
							{
								defaultValues.mMeasureFilter.Remove(0, result);
							}
						}
					}
					else
					{
						int num2 = int.Parse(item.Tag.ToString());
						// AddFilter runs only when Find reports the number missing. Unchecking
						// removes it without a check.
						if (item.Checked && !defaultValues.mMeasureFilter.Find(0, num2))
						{
							defaultValues.mMeasureFilter.AddFilter(0, num2);
						}
						else if (!item.Checked)
						{
							defaultValues.mMeasureFilter.Remove(0, num2);
						}
					}
					// Restored so the next user click is handled again.
					allowCheck = true;
				}
			}
		}
	}
}
