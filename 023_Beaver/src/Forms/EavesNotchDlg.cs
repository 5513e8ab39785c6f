/*
 * Configures a machining unit that is placed at one end of each selected component, with depth,
 * length, ARF and reference-side parameters, and shows the result in the inherited 3D preview. The
 * load handler sets up the controls and loads saved defaults through FromStandard. Each control
 * handler stores its new value in a field and calls InvalidateBuffer. DoInBuffer reads those
 * fields when it writes the units into TBuffer(). Depth, length and reference side are static, so
 * every instance of the dialog shares them. Depth, length and ARF are saved to and read from an
 * XML file; the reference side and the add flag are not.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DoubleEdit;

using Beaver.Common;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

namespace Beaver.Forms
{
	public class EavesNotchDlg : ComponentPreviewBaseDlg
	{
		#region Variables
		
		/// <summary>
		/// Reference side 1 to 4, set from the radio buttons. In DoInBuffer, 0 would keep the top
		/// page itself as the reference page.
		/// </summary>
		static int miPegRefSide  = 4;

		static double mdEavesNotchDepth  = 2.0;

		static double mdEavesNotchLength  = 60.0;

		Defaults.EavesNotchDlg mDefaults  = new Beaver.Forms.Defaults.EavesNotchDlg();

		/// <summary>
		/// When false, DoInBuffer first deletes any unit of type 303 already at the same end before
		/// placing the new one.
		/// </summary>
		bool mAdd;

		/// <summary>
		/// ARF kept as 0 or 1, because it is passed as a numeric unit parameter and serialized in
		/// that form.
		/// </summary>
		int miARF;

		
		#endregion

		private System.Windows.Forms.Label label1;
		private DoubleEdit.DoubleBox doubleBoxDepth;
		private System.Windows.Forms.Label label2;
		private DoubleEdit.DoubleBox doubleBoxLength;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxARF;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAdd;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxRefSide;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef4;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef3;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef2;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef1;
		private System.ComponentModel.IContainer components;
		
		#region	Constructor / Destructor
		
		public EavesNotchDlg(MDIParent parent, ChildViewBase ChildView, string sCaption)
			: base(parent, ChildView)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            Text = sCaption;
		}

		public EavesNotchDlg(BeaverDll.View3D.D3DSolidModel model, MCppLink.NCTreeStructW tree, BeaverRes.StringManager stringMan) : base(model, tree, stringMan)
		{
			// This call is required by the Windows Form Designer.
            InitializeComponent();
            Text = stringMan.com.Fun_Trau_Scha;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		protected override void DoInBuffer()
		{
			try 
			{
				TreeCNC Tree  = new TreeCNC(TBuffer());
				double dX;
				double dFaktor  = 100;
				BeaverDll.Common.VecXYZ vxLength  = null;
				MCppLink.XYZW pMin  = new MCppLink.XYZW();
				MCppLink.XYZW pMax  = new MCppLink.XYZW();
				// A disabled length box means the length is derived rather than typed. The count
				// is lowered by one, so the loop skips one component, and that box's ident point,
				// scaled by 100 like the plane points, becomes the target that each notch length
				// is measured to.
				if (!doubleBoxLength.Enabled)
				{
					mCntCompo--;
					if (vxLength == null)
						vxLength  = (mSolidModel.boxCollection[mCntCompo].mIdentPoint.P) * 100;
				}
				for (int j  = 0; j != mCntCompo; j ++)
				{
					int iIdx  = mBufferIDs[j];
					int iPage  = MCppLink.NcCollisionCollectionW.GetTopPage(TBuffer(), iIdx);
					// A component without a top page ends the whole pass, so later components in
					// the list are not processed either.
					if (iPage < 0)
						return;
					int iRefPage  = iPage;
					if (miPegRefSide != 0)
						iRefPage = TreeCNC.GetPage(iPage, miPegRefSide);
					BeaverDll.Common.EqPlane pl  = mCompoDirs[j];
					MCppLink.EqRayW r  = new MCppLink.EqRayW(pl.P.X * dFaktor, pl.P.Y * dFaktor, pl.P.Z * dFaktor, pl.N.X, pl.N.Y, pl.N.Z);
					
					int iReferenceBorder  = TBuffer().NODE_ComponentIsPointOnBegin(mBufferIDs[j], r);
					if (iReferenceBorder >= 0)
					{
						// A border of 0 gives position 1 and a border of 1 gives position 0. A
						// negative result means the ray is on neither end, and the component is
						// skipped.
						int iPosition  = 1 - iReferenceBorder;
						if (!mAdd)
							Tree.DeleteMachiningUnit(iIdx, 303, iPosition, 0);
						if (TBuffer().CNC_SelectMachineUnit("CNC_Traufschalung"))
						{
							TBuffer().CNC_UnitSetParameter("T", mdEavesNotchDepth);
							TBuffer().CNC_UnitSetParameter("ARF", miARF);
							TBuffer().CNC_UnitSetParameter("RL", iPosition);
							TBuffer().CNC_SetReferencePage(iRefPage);
							TBuffer().NODE_SetAsCurrent(iIdx);
							if (TBuffer().NODE_GetBox(true, pMin, pMax))
							{
								// At position 1 the unit sits at the box minimum and the length
								// runs towards the target point. For example, with pMin.X 100 and
								// the target's local X 1300, L becomes 1200. At position 0 it runs
								// from pMax back towards the target instead.
								if (iPosition == 1)
								{
									dX  = pMin.GetX();
									if (vxLength != null)
										mdEavesNotchLength  = ((Matrix43.Invert(TBuffer().NODE_GetCurrentMatrix()).MultPoint(vxLength)).X - dX);
								}
								else
								{
									dX  = pMax.GetX();
									if (vxLength != null)
										mdEavesNotchLength  = (dX - (Matrix43.Invert(TBuffer().NODE_GetCurrentMatrix()).MultPoint(vxLength)).X);
								}
								TBuffer().CNC_UnitSetParameter("L", mdEavesNotchLength);
								TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(dX, 0, 0));
							}
						}
					}
				}
			}
			catch (Exception e) 
			{ 
				Globals.AddError (e);
			}
		}
		
		protected override bool SaveAsStandard()
		{
			System.IO.StreamWriter sw  = null;
			try 
			{
				mDefaults.mdEavesNotchDepth  = mdEavesNotchDepth;
				mDefaults.mdEavesNotchLength  = mdEavesNotchLength;
				mDefaults.miARF  = miARF;

				System.Xml.Serialization.XmlSerializer Serializer  = new System.Xml.Serialization.XmlSerializer(typeof(Defaults.EavesNotchDlg));
				sw  = new System.IO.StreamWriter(Globals.mStandardPath + "XmlFiles\\EavesNotchDlg.xml", false);
				Serializer.Serialize(sw, mDefaults);
			}
			catch (Exception e) 
			{
				Globals.AddError (e);
			}
			finally
			{
				if (sw != null)
					sw.Close();
			}

			// Always returns false, whether or not the file was written.
			return false;
		}
		
		protected override void FromStandard()
		{
			System.IO.FileStream fs = null;
			try 
			{
				System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Defaults.EavesNotchDlg));
				fs = new System.IO.FileStream(Globals.mStandardPath + "XmlFiles\\EavesNotchDlg.xml", System.IO.FileMode.Open);
				// If the file is missing or unreadable, the exception is logged and all fields
				// keep their previous values.
				mDefaults  = (Defaults.EavesNotchDlg) serializer.Deserialize(fs);
				
				doubleBoxDepth.dValue  = mdEavesNotchDepth  = mDefaults.mdEavesNotchDepth;
				mdEavesNotchLength  = mDefaults.mdEavesNotchLength;

				// ARF is only restored and the preview rebuilt when this is not the first call.
				// The load handler clears mbFirstCall only after calling this method.
				if (!mbFirstCall)
				{
					miARF  = mDefaults.miARF;
					checkBoxARF.Checked  = (miARF == 1);
					InvalidateBuffer();
				}
			}
			catch (Exception e) 
			{
				Globals.AddError (e);
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}
		}

		#region Browser
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EavesNotchDlg));
			BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
			BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
			this.label1 = new System.Windows.Forms.Label();
			this.doubleBoxDepth = new DoubleEdit.DoubleBox();
			this.doubleBoxLength = new DoubleEdit.DoubleBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBoxRefSide = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.radioBuRef1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioBuRef2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioBuRef3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.radioBuRef4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxAdd = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupBoxRefSide.SuspendLayout();
			this.SuspendLayout();
			// 
			// beaverView3DControl1
			// 
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.objectOrigin = fXYZ1;
			this.beaverView3DControl1.visualDirection = visualAngles1;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// doubleBoxDepth
			// 
			this.doubleBoxDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxDepth.decimalPlaces = 0;
			this.doubleBoxDepth.dValue = 0;
			resources.ApplyResources(this.doubleBoxDepth, "doubleBoxDepth");
			this.doubleBoxDepth.MeasureTyp = DoubleEdit.eMeasureTyp.mmVector;
			this.doubleBoxDepth.Name = "doubleBoxDepth";
			this.doubleBoxDepth.Leave += new System.EventHandler(this.doubleBoxDepth_Leave);
			// 
			// doubleBoxLength
			// 
			this.doubleBoxLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxLength.decimalPlaces = 0;
			this.doubleBoxLength.dValue = 0;
			resources.ApplyResources(this.doubleBoxLength, "doubleBoxLength");
			this.doubleBoxLength.MeasureTyp = DoubleEdit.eMeasureTyp.mmVector;
			this.doubleBoxLength.Name = "doubleBoxLength";
			this.doubleBoxLength.Leave += new System.EventHandler(this.doubleBoxLength_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// groupBoxRefSide
			// 
			this.groupBoxRefSide.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxRefSide.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxRefSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupBoxRefSide.Controls.Add(this.radioBuRef1);
			this.groupBoxRefSide.Controls.Add(this.radioBuRef2);
			this.groupBoxRefSide.Controls.Add(this.radioBuRef3);
			this.groupBoxRefSide.Controls.Add(this.radioBuRef4);
			resources.ApplyResources(this.groupBoxRefSide, "groupBoxRefSide");
			this.groupBoxRefSide.Name = "groupBoxRefSide";
			// 
			// 
			// 
			this.groupBoxRefSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupBoxRefSide.Style.BackColorGradientAngle = 90;
			this.groupBoxRefSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupBoxRefSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxRefSide.Style.BorderBottomWidth = 1;
			this.groupBoxRefSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBoxRefSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxRefSide.Style.BorderLeftWidth = 1;
			this.groupBoxRefSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxRefSide.Style.BorderRightWidth = 1;
			this.groupBoxRefSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxRefSide.Style.BorderTopWidth = 1;
			this.groupBoxRefSide.Style.CornerDiameter = 4;
			this.groupBoxRefSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxRefSide.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupBoxRefSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupBoxRefSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupBoxRefSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupBoxRefSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// radioBuRef1
			// 
			this.radioBuRef1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioBuRef1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioBuRef1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioBuRef1, "radioBuRef1");
			this.radioBuRef1.Name = "radioBuRef1";
			this.radioBuRef1.TabStop = false;
			this.radioBuRef1.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
			// 
			// radioBuRef2
			// 
			this.radioBuRef2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioBuRef2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioBuRef2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioBuRef2, "radioBuRef2");
			this.radioBuRef2.Name = "radioBuRef2";
			this.radioBuRef2.TabStop = false;
			this.radioBuRef2.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
			// 
			// radioBuRef3
			// 
			this.radioBuRef3.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioBuRef3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioBuRef3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioBuRef3, "radioBuRef3");
			this.radioBuRef3.Name = "radioBuRef3";
			this.radioBuRef3.TabStop = false;
			this.radioBuRef3.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
			// 
			// radioBuRef4
			// 
			this.radioBuRef4.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.radioBuRef4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.radioBuRef4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.radioBuRef4, "radioBuRef4");
			this.radioBuRef4.Name = "radioBuRef4";
			this.radioBuRef4.TabStop = false;
			this.radioBuRef4.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
			// 
			// checkBoxAdd
			// 
			this.checkBoxAdd.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.checkBoxAdd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxAdd, "checkBoxAdd");
			this.checkBoxAdd.Name = "checkBoxAdd";
			this.checkBoxAdd.TabStop = false;
			this.checkBoxAdd.CheckedChanged += new System.EventHandler(this.checkBoxAdd_CheckedChanged);
			// 
			// checkBoxARF
			// 
			this.checkBoxARF.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.checkBoxARF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxARF, "checkBoxARF");
			this.checkBoxARF.Name = "checkBoxARF";
			this.checkBoxARF.TabStop = false;
			this.checkBoxARF.CheckedChanged += new System.EventHandler(this.checkBoxARF_CheckedChanged);
			// 
			// EavesNotchDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBoxRefSide);
			this.Controls.Add(this.checkBoxAdd);
			this.Controls.Add(this.checkBoxARF);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.doubleBoxDepth);
			this.Controls.Add(this.doubleBoxLength);
			this.Name = "EavesNotchDlg";
			this.Load += new System.EventHandler(this.EavesNotchDlg_Load);
			this.Controls.SetChildIndex(this.doubleBoxLength, 0);
			this.Controls.SetChildIndex(this.doubleBoxDepth, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.checkBoxARF, 0);
			this.Controls.SetChildIndex(this.checkBoxAdd, 0);
			this.Controls.SetChildIndex(this.groupBoxRefSide, 0);
			this.groupBoxRefSide.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void EavesNotchDlg_Load(object sender, System.EventArgs e)
		{
			// The length can only be edited when the last box's filter number differs from 70001.
			// DoInBuffer reads this enabled state to decide how to get the length.
			doubleBoxLength.Enabled  = ((mSolidModel.boxCollection[mSolidModel.boxCollection.Count - 1].mFilterNumber) != 70001);
			switch(miPegRefSide)
			{
				case 1:
					radioBuRef1.Checked  = true;
					break;
				case 2:
					radioBuRef2.Checked  = true;
					break;
				case 3:
					radioBuRef3.Checked  = true;
					break;
				case 4:
					radioBuRef4.Checked  = true;
					break;
			}
			FromStandard();
			doubleBoxDepth.dValue  = mdEavesNotchDepth;
			if (doubleBoxLength.Enabled)
				doubleBoxLength.dValue  = mdEavesNotchLength;
			InvalidateBuffer();
			mbFirstCall  = false;
		}

		#region events
		private void doubleBoxDepth_Leave(object sender, System.EventArgs e)
		{
			// The 0.01 tolerance skips a rebuild when focus leaves without a real change. For
			// example, 2.0 to 2.005 is ignored.
			if ((doubleBoxDepth.bValueOK) && (Math.Abs(doubleBoxDepth.dValue - mdEavesNotchDepth) > 0.01))
			{
				mdEavesNotchDepth  = doubleBoxDepth.dValue;
				InvalidateBuffer();
			}
		}
		private void doubleBoxLength_Leave(object sender, System.EventArgs e)
		{			
			if ((doubleBoxLength.bValueOK) && (Math.Abs(doubleBoxLength.dValue - mdEavesNotchLength) > 0.01))
			{
				mdEavesNotchLength  = doubleBoxLength.dValue;
				InvalidateBuffer();
			}
		}
		private void radioBuRef_CheckedChanged(object sender, System.EventArgs e)
		{
			DevComponents.DotNetBar.Controls.CheckBoxX Button  = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
			if (Button == null)
				return;
			// The side number is the button's position in its parent's control collection plus
			// one. The order in which the buttons are added to groupBoxRefSide therefore decides
			// which side each one selects.
			int Index  = Button.Parent.Controls.GetChildIndex((Control)sender) + 1;
			if ((Index != miPegRefSide) && (Index >= 1) && (Index <= 4) && (Index != miPegRefSide))
			{
				miPegRefSide  = Index;
				InvalidateBuffer();
			}
		}
		private void checkBoxAdd_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mAdd  != checkBoxAdd.Checked)
			{
				mAdd  = checkBoxAdd.Checked;
				InvalidateBuffer();
			}
		}
		private void checkBoxARF_CheckedChanged(object sender, System.EventArgs e)
		{
			// Comparing first avoids a buffer rebuild when the checkbox is set to the value
			// already held.
			if (miARF  != BoolToInt(checkBoxARF.Checked))
			{
				miARF  = BoolToInt(checkBoxARF.Checked);
				InvalidateBuffer();
			}
		}
		#endregion

		private int BoolToInt(bool b)
		{
			int i  = 0;
			if (b)
				i  = 1;
			return i;
		}
	}
}
