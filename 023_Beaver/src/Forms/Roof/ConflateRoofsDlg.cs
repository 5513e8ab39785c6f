/*
 * Merges a set of roof styles into one and previews the result in a 3D view. On load, and whenever
 * the merge mode changes between its two values, InvalidateRoofs writes the mode into the first
 * roof style, merges and computes the styles, and builds a tree from the merged style. Depending
 * on a flag set at construction, the tree comes from a helper object or from the parent window's
 * project. Its solids are then filtered for visibility and shown. The mode is static, so the last
 * choice carries over to later dialogs, and the latest tree is exposed through mRoofTree.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Common.Roof;
using BeaverRes;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;
using DevComponents.DotNetBar.Controls;
using BeaverView3DCrtl;
using BeaverView3DCrtl.Commands;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;

namespace Beaver.Forms.Roof
{
	/// <summary>
	/// Summary description for ConflateRoofsDlg.
	/// </summary>
	public class ConflateRoofsDlg : BeaverBaseForm
	{
		/// <summary>
		/// Set by each rebuild that gets past solid creation, even when the merge failed and the
		/// tree holds only its root node.
		/// </summary>
		public NCTreeStructW		mRoofTree;
		private System.ComponentModel.IContainer components;
		private BeaverView3DControl beaverView3DControl1;
		private RoofStyleArrayW		    mRoofArray;
		private GroupPanel groupBox1;
		private CheckBoxX radioTyp1;
		private CheckBoxX radioTyp2;
		private LabelX labelX2;
		private LabelX labelX1;
		/// <summary>
		/// Static, so it is shared by every instance; the radio handlers keep it at 1 or 2.
		/// </summary>
		private static int mConflateTyp = 1;

		private intCollection mSelRoofStyleIDs;
		/// <summary>
		/// The first preview passes 0f as the last ShowD3DModel argument, and later previews pass
		/// 1f.
		/// </summary>
		private bool mFirstView = true;

		internal ConflateRoofsDlg(MDIParent	parent, RoofStyleArrayW	RoofArray, intCollection RoofStyleIDs) : base(parent)
		{

			InitializeComponent();

			this.buttonFromStandardVisible = false;
			this.buttonStandardVisible = false;

			mRoofArray	= RoofArray;
			mSelRoofStyleIDs    = RoofStyleIDs;
		}

		public ConflateRoofsDlg(NCTreeStructW projectTree, bool isCalledFromNemetschek, 
			StringManager strMan, RoofStyleArrayW RoofArray, intCollection RoofStyleIDs) : base(isCalledFromNemetschek, strMan, projectTree)
		{

			InitializeComponent();

			this.buttonFromStandardVisible = false;
			this.buttonStandardVisible = false;

			mRoofArray              = RoofArray;
			mSelRoofStyleIDs        = RoofStyleIDs;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region INitialize Component
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConflateRoofsDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.radioTyp2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioTyp1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.backColorD3D = System.Drawing.Color.AliceBlue;
            this.beaverView3DControl1.command = null;
            this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.phongShading;
            this.beaverView3DControl1.IsCalledFromDormebex = false;
            this.beaverView3DControl1.Name = "beaverView3DControl1";
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            this.beaverView3DControl1.zoomFactor = 1F;
            // 
            // groupBox1
            // 
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Controls.Add(this.radioTyp2);
            this.groupBox1.Controls.Add(this.radioTyp1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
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
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // radioTyp2
            // 
            this.radioTyp2.AntiAlias = false;
            this.radioTyp2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioTyp2, "radioTyp2");
            this.radioTyp2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp2.Name = "radioTyp2";
            this.radioTyp2.CheckedChanged += new System.EventHandler(this.radioTyp2_CheckedChanged);
            // 
            // radioTyp1
            // 
            this.radioTyp1.AntiAlias = false;
            this.radioTyp1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioTyp1, "radioTyp1");
            this.radioTyp1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTyp1.Name = "radioTyp1";
            this.radioTyp1.CheckedChanged += new System.EventHandler(this.radioTyp1_CheckedChanged);
            // 
            // ConflateRoofsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.beaverView3DControl1);
            this.Name = "ConflateRoofsDlg";
            this.Load += new System.EventHandler(this.ConflateRoofsDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Show 3D
		/// <summary>
		/// Objects with filter numbers from 80399 to 80450 inclusive become visible control-point
		/// boxes, and 41000 and 41010 become visible. Every other object is hidden. An exception
		/// stops the loop and is logged.
		/// </summary>
		private void MarkTheObjectsForTheViewing(D3DSolidModel theSolids)
		{
			try
			{
				foreach(MBaseObj obj in theSolids.objCollection )
				{
					if (obj.mFilterNumber >= 80399 && obj.mFilterNumber <= 80450)
					{
						obj.mBoxTyp = eBoxTypes.eTrendControlPoint;
						obj.mIsActiveToView = true ;
					}					
					// let's say it is clsolid
					else 
						if (obj.mFilterNumber == 41000)
					{
						obj.mIsActiveToView = true ;
					}
					// let's say it is the main solid
					else
						if (obj.mFilterNumber == 41010)
					{
						obj.mIsActiveToView = true ;
					}
					else
					{
						obj.mIsActiveToView = false ;
					}
				}
			}
			catch(Exception exc)
			{
				Globals.AddError(exc);
			}
		}
		private void InvalidateRoofs()
		{
			try
			{
				// If the root cannot be made current, nothing is rebuilt and mRoofTree keeps its
				// old value.
				NCTreeStructW		theTree = new NCTreeStructW(true);  
				int rootID = theTree.NODE_CreateLogicalClient("RoofStyleGroup");
				bool result = theTree.NODE_SetAsCurrent(rootID);
                if (result == true)
				{
					theTree.NODE_SetMachineNumber(80103);

					// Only item 0 gets the chosen mode; item 1 falls back to 1 when its value is
					// negative. Fewer than two items throws, and the outer catch logs it.
					mRoofArray.Item(0).ConflateTyp = mConflateTyp;
                    if (mRoofArray.Item(1).ConflateTyp < 0)
                    {
                        mRoofArray.Item(1).ConflateTyp = 1;
                    }

                    try
                    {
                        // If the merge throws or does not compute, theTree stays the root-only
                        // tree created above and still goes to SOLID_Compute.
                        RoofStyleW _conflatedRoofStyle = RoofStyleW.Conflate(mRoofArray);
                        if (_conflatedRoofStyle.Compute() == true && _conflatedRoofStyle.Compute() == true)
                        { 
                            if (mIsCalledFromNemetschek)
                            {
                                FromRoofAssParam _param = new FromRoofAssParam();
                                _param.mIsRoofStyleFree = false;
                                FromRoofAss _fromRoofAss = new FromRoofAss(true, _conflatedRoofStyle, null,
                                                                            _param, false, mStrMan, null);
                                // The reference argument's output is not used afterwards.
                                int _tmp = -1;
                                theTree = _fromRoofAss.CreateFromRoofAss(
                                        ref _tmp, mSelRoofStyleIDs[0].mVal,
                                        true, false, new WizardStorey());
                            }
                            else
                            {
                                theTree = mMdiParent.project.CreateFromRoofAss87(
                                        _conflatedRoofStyle,
                                        true, false,
                                        mSelRoofStyleIDs[0].mVal);
                            }
                        }
                    }
                    catch(Exception _exc)
                    {
                        Globals.AddError(_exc);
                    }

					if (theTree.SOLID_Compute(0) == true)
					{
						D3DSolidModel _mSolids = new D3DSolidModel();
						// Returning here skips setting mRoofTree and refreshing the view.
						if (!_mSolids.CreateFromNCTreeStruct(theTree, false))
						{
							return;
						}
						MarkTheObjectsForTheViewing(_mSolids);
						if (mFirstView == true)
						{
							beaverView3DControl1.ShowD3DModel(_mSolids,null,null,0f);
							mFirstView = false;
						}
						else
						{
							beaverView3DControl1.ShowD3DModel(_mSolids,null,null,1f);
						}
					}
					
					mRoofTree = theTree;
					beaverView3DControl1.RefreshBoxes();
					beaverView3DControl1.Invalidate();

				}


			}
			catch(Exception exc)
			{
				Globals.AddError(exc);
			}
		}
		#endregion

		private void ConflateRoofsDlg_Load(object sender, System.EventArgs e)
		{
			// A mode other than 1 or 2 leaves both buttons unchecked. Setting Checked raises a
			// handler that sees no change, so InvalidateRoofs below builds the preview exactly
			// once.
			switch(mConflateTyp)
			{
				case 1: radioTyp1.Checked = true;
					break;
				case 2: radioTyp2.Checked = true;
					break;
			}
			InvalidateRoofs();
		}

		/// <summary>
		/// Each handler derives the mode from its own button, so an uncheck of one button gives the
		/// same value as a check of the other. Comparing with mConflateTyp means only the first
		/// event of a switch triggers a rebuild.
		/// </summary>
		private void radioTyp2_CheckedChanged(object sender, System.EventArgs e)
		{
			int	Typ = 1;
			if (radioTyp2.Checked) Typ = 2;
			if (Typ != mConflateTyp)
			{
				mConflateTyp = Typ;
				InvalidateRoofs();
			}
		}

		/// <summary>
		/// Mirror of radioTyp2_CheckedChanged: checked means mode 1, unchecked means mode 2.
		/// </summary>
		private void radioTyp1_CheckedChanged(object sender, System.EventArgs e)
		{
			int	Typ = 2;
			if (radioTyp1.Checked) Typ = 1;
			if (Typ != mConflateTyp)
			{
				mConflateTyp = Typ;
				InvalidateRoofs();
			}
		}
	}
}
