/*
 * Provides a dialog for a rafter's offset support height, its type (right angle or lot angle), and
 * the rafter's width and height, and calls the command's CreateMoveView after each change. All
 * four values are held in static fields, so they carry over to the next instance of the dialog.
 * The constructor fills height and type from the defaults only while they still hold their unset
 * markers. On load the form makes the given rafter node current, reads its parameters and any
 * stored offset, then shows them. The standard buttons either copy the defaults into the form or
 * save the current values as defaults.
 */
using System;
using Beaver.Common;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using BeaverDll.Common;

namespace Beaver.Forms.Roof
{
	public class OffsetSupportHightRafter : BeaverBaseForm
	{
		#region Members
		private System.Windows.Forms.Label labelOffsetSupportHight;
		public DoubleEdit.DoubleBox dbOffsetSupportHeight;

		private System.ComponentModel.Container components;
		/// <summary>
		/// 1e16 marks "not yet set". Being static, the value survives between dialog instances; the
		/// constructor swaps in the default only while it still equals the marker.
		/// </summary>
		private static double m_dOffsetSupportHeight = 1e16;

		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		public DoubleEdit.DoubleBox dbWidth;
		public DoubleEdit.DoubleBox dbHight;
		private System.Windows.Forms.Label labelWidth;
		private System.Windows.Forms.Label labelHight;
		private DevComponents.DotNetBar.Controls.GroupPanel gbOffsetSuportHeight;
		private DevComponents.DotNetBar.Controls.CheckBoxX rBLotAngle;
		private DevComponents.DotNetBar.Controls.CheckBoxX rBRightAngle;
		private DevComponents.DotNetBar.Controls.GroupPanel gb;
		private static double m_dRafterHight = 18;
		private static double m_dRafterWidth = 8;
		/// <summary>
		/// error marks "not yet set" for the type, just as 1e16 does for the height.
		/// </summary>
		private static eOffsetSupportHight m_eTyp = eOffsetSupportHight.error;

		private Beaver.Commands.Roofs.Rafter.CmdHowOffsetSupportHightRafter mCmd;
		private int m_iRafterID = -1;
		/// <summary>
		/// True only while this form checks a radio button itself, so rBRightAngle_CheckedChanging
		/// lets that code-driven change through.
		/// </summary>
		private bool m_bSetTypFromCode = false;
		#endregion

		public OffsetSupportHightRafter(MDIParent parent, Beaver.Commands.Roofs.Rafter.CmdHowOffsetSupportHightRafter cmd, int iSecRafter)
			: base(parent)
		{
			InitializeComponent();

			mCmd = cmd;
			m_iRafterID = iSecRafter;

			if (Math.Abs(m_dOffsetSupportHeight - 1e16) < 0.001)
			{
				m_dOffsetSupportHeight = this.defaultValues.mdOffsetSupportHightRafter;
			}
			if (m_eTyp == eOffsetSupportHight.error)
			{
				m_eTyp = this.defaultValues.meOffsetSupportHightRafter;
			}
		}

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
		#region Windows Form Designer generated code

		private void OffsetSupportHightRafter_Load(object sender, EventArgs e)
		{
			try
			{
				// Width, height and stored offset are read only if the node can be made current;
				// otherwise the static values from the last use stay in place.
				if (mCmd.Mdi.NcTree.NODE_SetAsCurrent(m_iRafterID))
				{
					dbWidth.dValue = m_dRafterWidth = TreeCNC.GetParameter(mCmd.Mdi.NcTree, "WY");
					dbHight.dValue = m_dRafterHight = TreeCNC.GetParameter(mCmd.Mdi.NcTree, "HZ");

					double dOffsetSupportHeight = TreeCNC.GetAttibuteDouble(mCmd.Mdi.NcTree, m_iRafterID, SRoof.OffsetSupportHight);
					int iOffsetSupporeTyp = TreeCNC.GetAttibuteLong(mCmd.Mdi.NcTree, SRoof.OffsetSupportTyp);
					// A stored offset is adopted only when it is non-zero (beyond 0.0001) and the
					// type is non-negative. Type 1 gives lotangle and any other value gives
					// rightangle, so a stored height of 0 keeps the previous value.
					if (Math.Abs(dOffsetSupportHeight) > 0.0001 && iOffsetSupporeTyp >= 0)
					{
						m_dOffsetSupportHeight = dOffsetSupportHeight;
						switch (iOffsetSupporeTyp)
						{
							case 0:
							default:
								m_eTyp = eOffsetSupportHight.rightangle;
								break;
							case 1:
								m_eTyp = eOffsetSupportHight.lotangle;
								break;
						}
					}
				}

				dbOffsetSupportHeight.dValue = m_dOffsetSupportHeight;

				// The flag wraps the Checked assignment because check changes made by code are
				// otherwise cancelled.
				m_bSetTypFromCode = true;
				switch (m_eTyp)
				{
					case eOffsetSupportHight.rightangle:
					default:
						rBRightAngle.Checked = true;
						break;
					case eOffsetSupportHight.lotangle:
						rBLotAngle.Checked = true;
						break;
				}
				m_bSetTypFromCode = false;
				// The view is created only after every control and static holds its final value.
				mCmd.CreateMoveView();

			}
			catch (Exception ex)
			{
				
					Globals.AddError(ex);
			}
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetSupportHightRafter));
			this.labelOffsetSupportHight = new System.Windows.Forms.Label();
			this.dbOffsetSupportHeight = new DoubleEdit.DoubleBox();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.labelHight = new System.Windows.Forms.Label();
			this.labelWidth = new System.Windows.Forms.Label();
			this.dbHight = new DoubleEdit.DoubleBox();
			this.dbWidth = new DoubleEdit.DoubleBox();
			this.gbOffsetSuportHeight = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rBLotAngle = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rBRightAngle = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gb = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.gbOffsetSuportHeight.SuspendLayout();
			this.gb.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelOffsetSupportHight
			// 
			resources.ApplyResources(this.labelOffsetSupportHight, "labelOffsetSupportHight");
			this.labelOffsetSupportHight.Name = "labelOffsetSupportHight";
			// 
			// dbOffsetSupportHeight
			// 
			resources.ApplyResources(this.dbOffsetSupportHeight, "dbOffsetSupportHeight");
			this.dbOffsetSupportHeight.decimalPlaces = 0;
			this.dbOffsetSupportHeight.dValue = 0;
			this.dbOffsetSupportHeight.MeasureTyp = DoubleEdit.eMeasureTyp.dimension;
			this.dbOffsetSupportHeight.Name = "dbOffsetSupportHeight";
			this.dbOffsetSupportHeight.Leave += new System.EventHandler(this.dbOffsetSupportHeight_TextChanged);
			// 
			// printPreviewDialog1
			// 
			resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			// 
			// labelHight
			// 
			this.labelHight.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelHight, "labelHight");
			this.labelHight.Name = "labelHight";
			// 
			// labelWidth
			// 
			this.labelWidth.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelWidth, "labelWidth");
			this.labelWidth.Name = "labelWidth";
			// 
			// dbHight
			// 
			resources.ApplyResources(this.dbHight, "dbHight");
			this.dbHight.decimalPlaces = 0;
			this.dbHight.dValue = 0;
			this.dbHight.MeasureTyp = DoubleEdit.eMeasureTyp.dimension;
			this.dbHight.Name = "dbHight";
			this.dbHight.Leave += new System.EventHandler(this.dbHight_TextChanged);
			// 
			// dbWidth
			// 
			resources.ApplyResources(this.dbWidth, "dbWidth");
			this.dbWidth.decimalPlaces = 0;
			this.dbWidth.dValue = 0;
			this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.dimension;
			this.dbWidth.Name = "dbWidth";
			this.dbWidth.Leave += new System.EventHandler(this.dbWidth_TextChanged);
			// 
			// gbOffsetSuportHeight
			// 
			this.gbOffsetSuportHeight.CanvasColor = System.Drawing.SystemColors.Control;
			this.gbOffsetSuportHeight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.gbOffsetSuportHeight.Controls.Add(this.rBLotAngle);
			this.gbOffsetSuportHeight.Controls.Add(this.rBRightAngle);
			resources.ApplyResources(this.gbOffsetSuportHeight, "gbOffsetSuportHeight");
			this.gbOffsetSuportHeight.Name = "gbOffsetSuportHeight";
			// 
			// 
			// 
			this.gbOffsetSuportHeight.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gbOffsetSuportHeight.Style.BackColorGradientAngle = 90;
			this.gbOffsetSuportHeight.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gbOffsetSuportHeight.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbOffsetSuportHeight.Style.BorderBottomWidth = 1;
			this.gbOffsetSuportHeight.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gbOffsetSuportHeight.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbOffsetSuportHeight.Style.BorderLeftWidth = 1;
			this.gbOffsetSuportHeight.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbOffsetSuportHeight.Style.BorderRightWidth = 1;
			this.gbOffsetSuportHeight.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbOffsetSuportHeight.Style.BorderTopWidth = 1;
			this.gbOffsetSuportHeight.Style.CornerDiameter = 4;
			this.gbOffsetSuportHeight.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gbOffsetSuportHeight.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gbOffsetSuportHeight.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gbOffsetSuportHeight.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gbOffsetSuportHeight.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rBLotAngle
			// 
			this.rBLotAngle.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rBLotAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rBLotAngle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rBLotAngle, "rBLotAngle");
			this.rBLotAngle.Name = "rBLotAngle";
			this.rBLotAngle.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.rBRightAngle_CheckedChanging);
			this.rBLotAngle.Click += new System.EventHandler(this.rBMoveTyp_Click);
			// 
			// rBRightAngle
			// 
			this.rBRightAngle.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rBRightAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rBRightAngle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rBRightAngle, "rBRightAngle");
			this.rBRightAngle.Name = "rBRightAngle";
			this.rBRightAngle.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.rBRightAngle_CheckedChanging);
			this.rBRightAngle.Click += new System.EventHandler(this.rBMoveTyp_Click);
			// 
			// gb
			// 
			this.gb.CanvasColor = System.Drawing.SystemColors.Control;
			this.gb.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.gb.Controls.Add(this.labelHight);
			this.gb.Controls.Add(this.labelWidth);
			this.gb.Controls.Add(this.dbWidth);
			this.gb.Controls.Add(this.dbHight);
			resources.ApplyResources(this.gb, "gb");
			this.gb.Name = "gb";
			// 
			// 
			// 
			this.gb.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gb.Style.BackColorGradientAngle = 90;
			this.gb.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gb.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gb.Style.BorderBottomWidth = 1;
			this.gb.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gb.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gb.Style.BorderLeftWidth = 1;
			this.gb.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gb.Style.BorderRightWidth = 1;
			this.gb.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gb.Style.BorderTopWidth = 1;
			this.gb.Style.CornerDiameter = 4;
			this.gb.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gb.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gb.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gb.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gb.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// OffsetSupportHightRafter
			// 
			resources.ApplyResources(this, "$this");
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.Controls.Add(this.gb);
			this.Controls.Add(this.gbOffsetSuportHeight);
			this.Controls.Add(this.labelOffsetSupportHight);
			this.Controls.Add(this.dbOffsetSupportHeight);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "OffsetSupportHightRafter";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.OffsetSupportHightRafter_Load);
			this.Controls.SetChildIndex(this.dbOffsetSupportHeight, 0);
			this.Controls.SetChildIndex(this.labelOffsetSupportHight, 0);
			this.Controls.SetChildIndex(this.gbOffsetSuportHeight, 0);
			this.Controls.SetChildIndex(this.gb, 0);
			this.gbOffsetSuportHeight.ResumeLayout(false);
			this.gb.ResumeLayout(false);
			this.gb.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void rBMoveTyp_Click(object sender, EventArgs e)
		{
			try
			{
				DevComponents.DotNetBar.Controls.CheckBoxX crB = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
				if (crB == null) return;
				string sCrbName = crB.Name;
				// Any name other than the two radio buttons falls through to rightangle.
				switch (sCrbName)
				{
					case "rBRightAngle":
					default:
						m_eTyp = eOffsetSupportHight.rightangle;
						break;
					case "rBLotAngle":
						m_eTyp = eOffsetSupportHight.lotangle;
						break;
				}
				mCmd.CreateMoveView();
			}

			catch (Exception ex)
			{
				
					Globals.AddError(ex);
			}
		}
		/// <summary>
		/// These getters return the static fields, so values survive after the form closes; the
		/// error path returns 0.
		/// </summary>
		public double GetOffsetSupportHeight
		{
			get
			{
				try
				{
					return m_dOffsetSupportHeight;
				}
				catch (Exception ex)
				{
					Globals.AddError(ex);
					return 0;
				}
			}
		}
		public double GetRafterWidth
		{
			get
			{
				try
				{
					return m_dRafterWidth;
				}
				catch (Exception ex)
				{
					Globals.AddError(ex);
					return 0;
				}
			}
		}
		public double GetRafterHight
		{
			get
			{
				try
				{
					return m_dRafterHight;
				}
				catch (Exception ex)
				{
					Globals.AddError(ex);
					return 0;
				}
			}
		}

		public eOffsetSupportHight GetOffsetSupportTyp
		{
			get
			{
				try
				{
					return m_eTyp;
				}
				catch (Exception ex)
				{
					Globals.AddError(ex);
					return eOffsetSupportHight.rightangle;
				}
			}
		}

		protected override void FromStandard()
		{
			try
			{
				if (this.defaultValues != null)
				{
					this.dbOffsetSupportHeight.dValue = this.defaultValues.mdOffsetSupportHightRafter;
					m_dOffsetSupportHeight = this.defaultValues.mdOffsetSupportHightRafter;
					// The flag lets the code-set check pass CheckedChanging; m_eTyp is then taken
					// straight from the defaults rather than from the buttons.
					m_bSetTypFromCode = true;
					switch (this.defaultValues.meOffsetSupportHightRafter)
					{
						case eOffsetSupportHight.rightangle:
						default:
							this.rBRightAngle.Checked = true;
							break;
						case eOffsetSupportHight.lotangle:
							this.rBLotAngle.Checked = true;
							break;
					}
					m_bSetTypFromCode = false;
					m_eTyp = this.defaultValues.meOffsetSupportHightRafter;
					mCmd.CreateMoveView();
				}
			}
			catch (Exception ex)
			{
				
					Globals.AddError(ex);
			}
		}

		protected override void SaveStandard()
		{
			try
			{
				if (this.defaultValues != null)
				{
					// Stores the current static values, not the box text, as the new defaults.
					this.defaultValues.mdOffsetSupportHightRafter = GetOffsetSupportHeight;
					this.defaultValues.meOffsetSupportHightRafter = GetOffsetSupportTyp;
				}
			}
			catch (Exception ex)
			{
				
					Globals.AddError(ex);
			}
		}

		private void dbOffsetSupportHeight_TextChanged(object sender, EventArgs e)
		{
			// Runs on Leave. Only a valid value that differs by more than 0.001 is stored and
			// redrawn, so leaving the box unchanged does not rebuild the view.
			if (dbOffsetSupportHeight.bValueOK)
			{
				if (Math.Abs(dbOffsetSupportHeight.dValue - m_dOffsetSupportHeight) > 0.001)
				{
					m_dOffsetSupportHeight = dbOffsetSupportHeight.dValue;
					mCmd.CreateMoveView();
				}
			}
		}

		private void dbWidth_TextChanged(object sender, EventArgs e)
		{
			// Runs on Leave; the view is rebuilt only when IsEqual reports a change from the
			// stored width.
			if (!dbWidth.IsEqual(m_dRafterWidth))
			{
				m_dRafterWidth = dbWidth.dValue;
				mCmd.CreateMoveView();
			}
		}

		private void dbHight_TextChanged(object sender, EventArgs e)
		{
			if (!dbHight.IsEqual(m_dRafterHight))
			{
				m_dRafterHight = dbHight.dValue;
				mCmd.CreateMoveView();
			}
		}

		private void rBRightAngle_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
		{
			try
			{
				// Check changes started by other code are cancelled, so only a user action or this
				// form setting the stored type changes which radio button is checked.
				if (e.EventSource == DevComponents.DotNetBar.eEventSource.Code && !m_bSetTypFromCode)
				{
					e.Cancel = true;
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
