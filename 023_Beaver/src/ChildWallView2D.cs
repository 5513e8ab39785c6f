/*
 * Shows one wall, or a ceiling in the ceiling subclass, as a 2D drawing in an MDI child window
 * with a toolbar for layers, measuring and show/hide toggles. The constructor stores the wall id
 * and view flags, creates the view properties and loads measure chain data and names from a pair
 * of XML files picked by view type. ComputeViusalAngles derives the viewing rotation from the wall
 * node's matrix. SetWallViewSide switches between inside and outside, recomputes those angles,
 * copies them into the graphic panes and redoes the layout. The Compute*Origin helpers offset
 * mOrigin to place the cut and front views, so mOrigin must be set before they are called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Forms.Generell;
using Beaver.Forms.Defaults;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using Globals = BeaverDll.Common.Globals;

using MCppLink;

namespace Beaver
{
	public partial class ChildWallView2D : ChildView2D
	{
		/// <summary>
		/// The constructor always assigns this, using the "ViewPropertieCeiling" key for ceiling
		/// views and "ViewPropertieWall" otherwise.
		/// </summary>
		public Beaver.Intern.Views.ViewPropertieWall	mWallViewProps;

		protected int			mSymbolID		= -1;
		protected List<int>		mSymbolID2		= new List<int>();
		public int mWallID			= -1;
		
		/// <summary>
		/// Matches the ten layer buttons and the maximum of 10 on both layer up-down controls.
		/// </summary>
		private const int		CONST_MAXLAYERCOUNT		= 10;

		protected VecXYZ		mOrigin;
		protected WallMeasure	mWallMeasure;
		
		protected TimberInfoCollection mInfoCol;
		protected TimberInfoCollection mAddedInfoCol;
        protected string res;
		
		protected int			mViewSide			= 1;
		protected int			mOldLayerNumb		= 1;
		protected int			mOldAddLayerNumb	= 1;

		public Matrix43			        mMatPartialView;
		public D2DPartialGraphics       mGraphic;
		public Obj2DMeasurementChain    mRightVerticalMeasureChain;
		public Obj2DMeasurementChain    mTopMeasureChain;
		public Obj2DTextMM				mPlaceStudValues;
		
		public string           dot = " ‡";
		public List<Obj2DMeasurementChain>		mGroundMeasureChain		= new List<Obj2DMeasurementChain>();
		public List<Obj2DMeasurementChain>		mAddGroundMeasureChain	= new List<Obj2DMeasurementChain>();
		public List<Obj2DMeasurementChain>		mVerticalMeasureChain	= new List<Obj2DMeasurementChain>();
		public List<Obj2DMeasurementChain>		mAddVerticalMeasureChain	= new List<Obj2DMeasurementChain>();
		public List<Obj2DMeasurementChain>		mVerticalSideMeasureChain	= new List<Obj2DMeasurementChain>();
		public List<Obj2DMeasurementChain>		mWindowGroundMeasureChainList  = new List<Obj2DMeasurementChain>();
		public intCollection                    mIncludeIDs;
        protected intCollection                 mLayerIDs;
		protected List<int>                     mValidLayerIDs;

        internal longCollectionW                mValidIDs;
		public longCollectionW                  mValidIDs2;
		public bool                             mOnlySelectionTimbers		= false;
		public longCollectionW					mStoreyWallIds				= null;

		internal DisplayFilter					mTopViewFilter;
		internal DisplayFilter					mCrossWallsFilter;
		internal DisplayFilter					mSideViewFilter;

		public BeaverMultiButton.MButton		MultiBtnAuxLineOnOff;
		bool							mShowMeasureDlg			= false;
		public FreeMeasureSettingsDlg	mMeasureSetting;
		protected int					mWallNum				= 0;

		protected	LineXY				mLayerLineGround;
		protected	LineXY				mLayerLineBase;
		protected	LineXY				mLayerLineGroundBase;
		
		protected VecXY                 mWallTop;
		
		protected MeasureChainData mDatas;
		protected MeasureChainName mNames;

		protected bool mIsHRBWall = true;

		private System.Windows.Forms.Panel panelBottom;
		private BeaverTBar.BeaverTBarHori beaverTBarHori1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelCurrLayer;
		protected BeaverMultiButton.MButton mButtonLayer1;
		protected BeaverMultiButton.MButton mButtonLayer2;
		protected BeaverMultiButton.MButton mButtonLayer3;
		protected BeaverMultiButton.MButton mButtonLayer4;
		protected BeaverMultiButton.MButton mButtonLayer5;
		protected BeaverMultiButton.MButton mButtonLayer6;
		protected BeaverMultiButton.MButton mButtonLayer7;
		protected BeaverMultiButton.MButton mButtonLayer8;
		protected BeaverMultiButton.MButton mButtonLayer9;
		protected BeaverMultiButton.MButton mButtonLayer10;
		protected System.Windows.Forms.NumericUpDown upDownActLayer;
		protected BeaverMultiButton.MButton mButtonRoofOnOff;
		protected BeaverMultiButton.MButton mButtonWallsOnOff;
		private System.Windows.Forms.Label labelLayer;
		public BeaverMultiButton.MButton mButtonMeasure;
		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label2;
		protected System.Windows.Forms.NumericUpDown upDownAddActLayer;
		protected System.Windows.Forms.Label lbAddLayer;
		protected BeaverMultiButton.MButton mButtonAddElement;
		private bool mIsDaemmFlSet;
        private bool mIsDormerWall;
		protected int mActiveWallLayerID;
		
		public int activeWallID
		{
			get { return mWallID; }		
		}
		
		/// <summary>
		/// If either XML file is missing, mDatas and mNames are both left null. A load error is
		/// logged and does not stop construction.
		/// </summary>
		public ChildWallView2D(int wallID, bool inside, bool wasSavedView, bool onlySelectionTimbers)
		{
			InitializeComponent();

			this.mOnlySelectionTimbers = onlySelectionTimbers;

			this.mWallID = wallID;
            mIncludeIDs = new intCollection();
            mLayerIDs = new intCollection();
			
			mViewInside = inside;
	 		mMeasureSetting	= new FreeMeasureSettingsDlg();
	 		
			// Ceiling views get the ceiling properties; other views get the wall properties
			// when none are set yet.
			if( this.mWallViewProps == null && !(this is ChildCeilingView2D) )
			{
				this.mWallViewProps = new Intern.Views.ViewPropertieWall(true, false, "ViewPropertieWall");
			}
			else if (this is ChildCeilingView2D)
			{
				this.mWallViewProps = new Intern.Views.ViewPropertieWall(true, false, "ViewPropertieCeiling");
			}

            System.IO.FileStream fs = null;
			
			try{
				// Type 3 is used for walls and 4 for ceiling views; both GetXmlFilePath calls use
				// it to pick their file.
				int type = 3;
				if(this is ChildCeilingView2D)
					type = 4;
				string filepath = MeasureChainData.GetXmlFilePath(type);
				string filepath2 = MeasureChainName.GetXmlFilePath(type);
				
				if(!System.IO.File.Exists(filepath) || !System.IO.File.Exists(filepath2))				
				{
					mDatas = null;
					mNames = null;
					return;
				}
				
                System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(MeasureChainData));
                fs = new System.IO.FileStream(filepath, System.IO.FileMode.Open);
                MeasureChainData data = (MeasureChainData)deserializer.Deserialize(fs);
                // The first stream is closed here so fs can hold the second one, which the finally
                // block closes.
                fs.Close();
				
				System.Xml.Serialization.XmlSerializer deserializer2 = new System.Xml.Serialization.XmlSerializer(typeof(MeasureChainName));
                fs = new System.IO.FileStream(filepath2, System.IO.FileMode.Open);
                MeasureChainName names = (MeasureChainName)deserializer2.Deserialize(fs);
				
				this.mDatas = data;
				
				// When no per-chain distances are stored, the single mDistance is copied once for
				// each entry of mMeasureDataList. For example, 3 entries with mDistance 5 give [5,
				// 5, 5].
				if(this.mDatas.mDistances == null || this.mDatas.mDistances.Count == 0)
				{
					this.mDatas.mDistances = new System.Collections.Generic.List<double>();
					for(int i = 0; i < mDatas.mMeasureDataList.Count; ++i)
						this.mDatas.mDistances.Add(mDatas.mDistance);
				}
				
				this.mNames = names; 
                return;
			}
			catch(Exception e)
			{
                Globals.AddError(e);
			}
            finally
            {
                if (fs != null)
                    { fs.Close(); }
            }
			return;
		}
		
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
		
		/// <summary>
		/// Transforms the X axis with the wall node's matrix and takes its angle in the XY plane in
		/// degrees. For example, a transformed axis of (0, 1, 0) gives 90, and 270 when viewed from
		/// inside. Any early return keeps the previous mVisualAngles.
		/// </summary>
		protected virtual void ComputeViusalAngles()
		{
			try
			{
				if (beaverMDI == null) return;
				if (!beaverMDI.NcTree.NODE_SetAsCurrent(mWallID)) return;
				Matrix43 m = new Matrix43(beaverMDI.NcTree.NODE_GetMatrix(mWallID));
				if (m == null) return;
				VecXYZ vecX = m.MultNormal(new VecXYZ(1.0, 0.0, 0.0));

				// A near-zero axis has no usable direction, so Atan2 would give a meaningless
				// angle.
				if (vecX.Length() < 0.000001) return;
				double rotZ = System.Math.Atan2(vecX.Y, vecX.X) * 180.0 / System.Math.PI;

				// Viewing from inside looks at the wall from the opposite side, so the view turns
				// by half a turn.
				if (mViewInside) rotZ += 180.0;
				mVisualAngles = new VisualAngles(0.0, rotZ);
				mVisualAngles.viewTyp = eViewTypes.FrontView;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildWallView2D));
			this.panelBottom = new System.Windows.Forms.Panel();
			this.beaverTBarHori1 = new BeaverTBar.BeaverTBarHori();
			this.mButtonAddElement = new BeaverMultiButton.MButton();
			this.upDownAddActLayer = new System.Windows.Forms.NumericUpDown();
			this.lbAddLayer = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.mButtonMeasure = new BeaverMultiButton.MButton();
			this.labelLayer = new System.Windows.Forms.Label();
			this.mButtonWallsOnOff = new BeaverMultiButton.MButton();
			this.mButtonRoofOnOff = new BeaverMultiButton.MButton();
			this.upDownActLayer = new System.Windows.Forms.NumericUpDown();
			this.labelCurrLayer = new System.Windows.Forms.Label();
			this.mButtonLayer1 = new BeaverMultiButton.MButton();
			this.mButtonLayer2 = new BeaverMultiButton.MButton();
			this.mButtonLayer3 = new BeaverMultiButton.MButton();
			this.mButtonLayer4 = new BeaverMultiButton.MButton();
			this.mButtonLayer5 = new BeaverMultiButton.MButton();
			this.mButtonLayer6 = new BeaverMultiButton.MButton();
			this.mButtonLayer7 = new BeaverMultiButton.MButton();
			this.mButtonLayer8 = new BeaverMultiButton.MButton();
			this.mButtonLayer9 = new BeaverMultiButton.MButton();
			this.mButtonLayer10 = new BeaverMultiButton.MButton();
			this.label1 = new System.Windows.Forms.Label();
			this.panelBottom.SuspendLayout();
			this.beaverTBarHori1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.upDownAddActLayer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upDownActLayer)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.beaverTBarHori1);
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBottom_Paint);
			// 
			// beaverTBarHori1
			// 
			this.beaverTBarHori1.Controls.Add(this.mButtonAddElement);
			this.beaverTBarHori1.Controls.Add(this.upDownAddActLayer);
			this.beaverTBarHori1.Controls.Add(this.lbAddLayer);
			this.beaverTBarHori1.Controls.Add(this.label2);
			this.beaverTBarHori1.Controls.Add(this.mButtonMeasure);
			this.beaverTBarHori1.Controls.Add(this.labelLayer);
			this.beaverTBarHori1.Controls.Add(this.mButtonWallsOnOff);
			this.beaverTBarHori1.Controls.Add(this.mButtonRoofOnOff);
			this.beaverTBarHori1.Controls.Add(this.upDownActLayer);
			this.beaverTBarHori1.Controls.Add(this.labelCurrLayer);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer1);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer2);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer3);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer4);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer5);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer6);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer7);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer8);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer9);
			this.beaverTBarHori1.Controls.Add(this.mButtonLayer10);
			this.beaverTBarHori1.Controls.Add(this.label1);
			this.beaverTBarHori1.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.beaverTBarHori1, "beaverTBarHori1");
			this.beaverTBarHori1.Name = "beaverTBarHori1";
			// 
			// mButtonAddElement
			// 
			resources.ApplyResources(this.mButtonAddElement, "mButtonAddElement");
			this.mButtonAddElement.Checked = false;
			this.mButtonAddElement.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonAddElement.isToggle = true;
			this.mButtonAddElement.Name = "mButtonAddElement";
			this.mButtonAddElement.ToolTips = "Bauteile hinzufügen";
			this.mButtonAddElement.Unchecked = false;
			this.mButtonAddElement.Click += new System.EventHandler(this.mButtonAddElement_Click);
			// 
			// upDownAddActLayer
			// 
			resources.ApplyResources(this.upDownAddActLayer, "upDownAddActLayer");
			this.upDownAddActLayer.Maximum = new decimal(new int[] { 10, 0, 0, 0});
			this.upDownAddActLayer.Name = "upDownAddActLayer";
			this.upDownAddActLayer.ReadOnly = true;
			this.upDownAddActLayer.TabStop = false;
			this.upDownAddActLayer.Value = new decimal(new int[] { 1, 0, 0, 0});
			this.upDownAddActLayer.ValueChanged += new System.EventHandler(this.upDownAddActLayer_ValueChanged);
			// 
			// lbAddLayer
			// 
			resources.ApplyResources(this.lbAddLayer, "lbAddLayer");
			this.lbAddLayer.Name = "lbAddLayer";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// mButtonMeasure
			// 
			resources.ApplyResources(this.mButtonMeasure, "mButtonMeasure");
			this.mButtonMeasure.Checked = false;
			this.mButtonMeasure.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonMeasure.isToggle = true;
			this.mButtonMeasure.Name = "mButtonMeasure";
			this.mButtonMeasure.ToolTips = "Eigenschaften Vermaßung";
			this.mButtonMeasure.Unchecked = false;
			this.mButtonMeasure.Click += new System.EventHandler(this.mButtonMeasure_Click);
			// 
			// labelLayer
			// 
			resources.ApplyResources(this.labelLayer, "labelLayer");
			this.labelLayer.Name = "labelLayer";
			// 
			// mButtonWallsOnOff
			// 
			this.mButtonWallsOnOff.Checked = false;
			resources.ApplyResources(this.mButtonWallsOnOff, "mButtonWallsOnOff");
			this.mButtonWallsOnOff.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonWallsOnOff.isToggle = true;
			this.mButtonWallsOnOff.Name = "mButtonWallsOnOff";
			this.mButtonWallsOnOff.ToolTips = "Wände an/aus";
			this.mButtonWallsOnOff.Unchecked = false;
			this.mButtonWallsOnOff.Click += new System.EventHandler(this.mButtonWallsOnOff_Click);
			this.mButtonWallsOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mButtonWallsOnOff_MouseDown);
			// 
			// mButtonRoofOnOff
			// 
			this.mButtonRoofOnOff.Checked = false;
			resources.ApplyResources(this.mButtonRoofOnOff, "mButtonRoofOnOff");
			this.mButtonRoofOnOff.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonRoofOnOff.isToggle = true;
			this.mButtonRoofOnOff.Name = "mButtonRoofOnOff";
			this.mButtonRoofOnOff.ToolTips = "Bauabschnitte an/aus";
			this.mButtonRoofOnOff.Unchecked = false;
			this.mButtonRoofOnOff.Click += new System.EventHandler(this.mButtonRoofOnOff_Click);
			this.mButtonRoofOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mButtonRoofOnOff_MouseDown);
			// 
			// upDownActLayer
			// 
			resources.ApplyResources(this.upDownActLayer, "upDownActLayer");
			this.upDownActLayer.Maximum = new decimal(new int[] { 10, 0, 0, 0});
			this.upDownActLayer.Minimum = new decimal(new int[] { 1, 0, 0, 0});
			this.upDownActLayer.Name = "upDownActLayer";
			this.upDownActLayer.ReadOnly = true;
			this.upDownActLayer.TabStop = false;
			this.upDownActLayer.Value = new decimal(new int[] { 1, 0, 0, 0});
			this.upDownActLayer.ValueChanged += new System.EventHandler(this.upDownActLayer_ValueChanged);
			// 
			// labelCurrLayer
			// 
			resources.ApplyResources(this.labelCurrLayer, "labelCurrLayer");
			this.labelCurrLayer.Name = "labelCurrLayer";
			// 
			// mButtonLayer1
			// 
			this.mButtonLayer1.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer1.Checked = false;
			resources.ApplyResources(this.mButtonLayer1, "mButtonLayer1");
			this.mButtonLayer1.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer1.isToggle = true;
			this.mButtonLayer1.Name = "mButtonLayer1";
			this.mButtonLayer1.ToolTips = "Schicht 1";
			this.mButtonLayer1.Unchecked = false;
			this.mButtonLayer1.UseVisualStyleBackColor = false;
			this.mButtonLayer1.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// mButtonLayer2
			// 
			this.mButtonLayer2.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer2.Checked = false;
			resources.ApplyResources(this.mButtonLayer2, "mButtonLayer2");
			this.mButtonLayer2.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer2.isToggle = true;
			this.mButtonLayer2.Name = "mButtonLayer2";
			this.mButtonLayer2.ToolTips = "Schicht 2";
			this.mButtonLayer2.Unchecked = false;
			this.mButtonLayer2.UseVisualStyleBackColor = false;
			this.mButtonLayer2.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// mButtonLayer3
			// 
			this.mButtonLayer3.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer3.Checked = false;
			resources.ApplyResources(this.mButtonLayer3, "mButtonLayer3");
			this.mButtonLayer3.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer3.isToggle = true;
			this.mButtonLayer3.Name = "mButtonLayer3";
			this.mButtonLayer3.ToolTips = "Schicht 3";
			this.mButtonLayer3.Unchecked = false;
			this.mButtonLayer3.UseVisualStyleBackColor = false;
			this.mButtonLayer3.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// mButtonLayer4
			// 
			this.mButtonLayer4.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer4.Checked = false;
			resources.ApplyResources(this.mButtonLayer4, "mButtonLayer4");
			this.mButtonLayer4.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer4.isToggle = true;
			this.mButtonLayer4.Name = "mButtonLayer4";
			this.mButtonLayer4.ToolTips = "Schicht 4";
			this.mButtonLayer4.Unchecked = false;
			this.mButtonLayer4.UseVisualStyleBackColor = false;
			this.mButtonLayer4.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// mButtonLayer5
			// 
			this.mButtonLayer5.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer5.Checked = false;
			resources.ApplyResources(this.mButtonLayer5, "mButtonLayer5");
			this.mButtonLayer5.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer5.isToggle = true;
			this.mButtonLayer5.Name = "mButtonLayer5";
			this.mButtonLayer5.ToolTips = "Schicht 5";
			this.mButtonLayer5.Unchecked = false;
			this.mButtonLayer5.UseVisualStyleBackColor = false;
			this.mButtonLayer5.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// mButtonLayer6
			// 
			this.mButtonLayer6.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer6.Checked = false;
			resources.ApplyResources(this.mButtonLayer6, "mButtonLayer6");
			this.mButtonLayer6.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer6.isToggle = true;
			this.mButtonLayer6.Name = "mButtonLayer6";
			this.mButtonLayer6.ToolTips = "Schicht 6";
			this.mButtonLayer6.Unchecked = false;
			this.mButtonLayer6.UseVisualStyleBackColor = false;
			this.mButtonLayer6.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// mButtonLayer7
			// 
			this.mButtonLayer7.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer7.Checked = false;
			resources.ApplyResources(this.mButtonLayer7, "mButtonLayer7");
			this.mButtonLayer7.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer7.isToggle = true;
			this.mButtonLayer7.Name = "mButtonLayer7";
			this.mButtonLayer7.ToolTips = "Schicht 7";
			this.mButtonLayer7.Unchecked = false;
			this.mButtonLayer7.UseVisualStyleBackColor = false;
			this.mButtonLayer7.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// mButtonLayer8
			// 
			this.mButtonLayer8.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer8.Checked = false;
			resources.ApplyResources(this.mButtonLayer8, "mButtonLayer8");
			this.mButtonLayer8.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer8.isToggle = true;
			this.mButtonLayer8.Name = "mButtonLayer8";
			this.mButtonLayer8.ToolTips = "Schicht 8";
			this.mButtonLayer8.Unchecked = false;
			this.mButtonLayer8.UseVisualStyleBackColor = false;
			this.mButtonLayer8.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// mButtonLayer9
			// 
			this.mButtonLayer9.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer9.Checked = false;
			resources.ApplyResources(this.mButtonLayer9, "mButtonLayer9");
			this.mButtonLayer9.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer9.isToggle = true;
			this.mButtonLayer9.Name = "mButtonLayer9";
			this.mButtonLayer9.ToolTips = "Schicht 9";
			this.mButtonLayer9.Unchecked = false;
			this.mButtonLayer9.UseVisualStyleBackColor = false;
			this.mButtonLayer9.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// mButtonLayer10
			// 
			this.mButtonLayer10.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.mButtonLayer10.Checked = false;
			resources.ApplyResources(this.mButtonLayer10, "mButtonLayer10");
			this.mButtonLayer10.ForeColor = System.Drawing.Color.Transparent;
			this.mButtonLayer10.isToggle = true;
			this.mButtonLayer10.Name = "mButtonLayer10";
			this.mButtonLayer10.ToolTips = "Schicht 10";
			this.mButtonLayer10.Unchecked = false;
			this.mButtonLayer10.UseVisualStyleBackColor = false;
			this.mButtonLayer10.Click += new System.EventHandler(this.mButtonLayer_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ChildWallView2D
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelBottom);
			this.Name = "ChildWallView2D";
			this.panelBottom.ResumeLayout(false);
			this.beaverTBarHori1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.upDownAddActLayer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upDownActLayer)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Moves mOrigin in the XY plane by distSideCut * 0.01 along rotZ + 90 degrees, or rotZ -
		/// 90 when viewed from outside. For example, rotZ 0, outside, distSideCut 50 gives (X, Y -
		/// 0.5). Z is always 0.
		/// </summary>
		protected VecXYZ ComputeCutVOrigin(VisualAngles va)
		{
			double dist = this.mWallViewProps.distSideCut * 0.01;
			double ang = va.rotZ + 90.0;
			if (!mViewInside) ang -= 180.0;
			ang *= (System.Math.PI/180);

			return new VecXYZ(
				mOrigin.X + System.Math.Cos(ang) * dist,
				mOrigin.Y + System.Math.Sin(ang) * dist,
				0.0);
		}

		/// <summary>
		/// Only the height changes: distTopCut * 0.01 is added to mOrigin.Z.
		/// </summary>
		protected VecXYZ ComputeCutHOrigin()
		{
			return new VecXYZ(mOrigin.X, mOrigin.Y, mOrigin.Z + this.mWallViewProps.distTopCut * 0.01);
		}

		/// <summary>
		/// The side is flipped opposite to ComputeCutVOrigin. For example, outside with rotZ 0
		/// gives angle 90 and (X, Y - 0.1). Inside, the wall's WY parameter times 0.01 is added to
		/// the distance and the angle turns by 180 degrees.
		/// </summary>
		protected VecXYZ ComputeFrontOrigin(VisualAngles va)
		{
			double ang = va.rotZ + 90.0;
			double dist = -0.1;	// pull z-buffer a little
			if (mViewInside)
			{
				ang -= 180.0;
				dist += mProjectTree.NODE_ParameterGet(mWallID, "WY") * 0.01;
			}
			
			ang *= (System.Math.PI/180);

			return new VecXYZ(
				mOrigin.X + System.Math.Cos(ang) * dist,
				mOrigin.Y + System.Math.Sin(ang) * dist,
				0.0);
		}

		/// <summary>
		/// The order matters: the side is stored in the field and in the project defaults, the
		/// angles are recomputed, and only then are panes 1 to 3 derived from mVisualAngles before
		/// the relayout. A pane's angles are only updated while its show flag is set.
		/// </summary>
		protected override void SetWallViewSide(bool inside)
		{
			try
			{
				if(mMdi.ActiveChild.Text != this.Text)
					mMdi.ActiveChild = this;

				mViewInside = beaverMDI.mProject.defaultValues.mWallViewInside = inside;

				ComputeViusalAngles();
				mGraphics[0].mViewAngles = this.mVisualAngles;

				if (this.mWallViewProps.mShowCNCNumbers)
				{
				mGraphics.RemoveInternLayer( 81005 );
				}
				
				// The top view tilts by 90 but keeps the wall's rotation. The side view turns a
				// further 90 degrees. The ground view uses a fixed rotation of 0 that does not
				// depend on the wall.
				if (this.mWallViewProps.showTopView)
					mGraphics[1].mViewAngles = new VisualAngles(90.0, mVisualAngles.rotZ, eViewTypes.FrontView);
				if (this.mWallViewProps.showSideView)
					mGraphics[2].mViewAngles = new VisualAngles(0.0, mVisualAngles.rotZ + 90.0, eViewTypes.FrontView);
				if (this.mWallViewProps.showGroundView)
					mGraphics[3].mViewAngles = new VisualAngles(90.0, 0.0, eViewTypes.FrontView);

				RefreshLayout(false);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Builds the window caption from the project's current component name, then the wall
		/// node's name if that node can be made current, then the localized inside or outside
		/// suffix. Any exception gives an empty string.
		/// </summary>
		public override string componentName
		{
			get
			{
				try
				{
                    MDIParent mdi = beaverMDI;
					if (mdi == null) return ""; 
					string s = mdi.project.GetCurrentComponentName();

					if (mdi.NcTree.NODE_SetAsCurrent(activeWallID)) s += " " + mdi.NcTree.NODE_GetName();

					if (mViewInside)
						s += " " + mdi.StrMan.FindStringByKey("Von-Innen");
					else
						s += " " + mdi.StrMan.FindStringByKey("Von-Aussen");

					return s;
				}
				catch {return "";}
			}			
		}
	}
}
