/*
 * Lets the user edit a set of walls as a buffered copy, fit their heights to a roof style, and
 * then replace the original walls in the main tree, moving them into that roof style's wall
 * container. The constructor stores the wall IDs and resolves the roof style, then calls
 * FromStandard, which calls GeneratePreviewModel. The class overrides the EditPropertiesDlg hooks:
 * CreateNcTreeBuffer copies each wall into the buffer and calls SetWallHeight, ChangeCrossSection
 * applies the dialog's width and height, and ReplaceComponents writes the result back with undo.
 * mBufferIDs is index-aligned with mWalls, and -1 marks a wall that could not be copied. The
 * checkbox flag mbWallInfPur drives the height calculation and regenerates the preview when it
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using BeaverDll.Common;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Undo;
using BeaverDll.View3D.XModel;
using MCppRoof;
using MCppLink;

namespace Beaver.Forms.Wall
{
	public class AssignWallToRoof : EditPropertiesDlg
	{
        /// <summary>
        /// Wall node IDs, read through mVal; entry i corresponds to mBufferIDs[i].
        /// </summary>
        private intCollection mWalls;
        private System.Windows.Forms.CheckBox cbWallInfPur;
        /// <summary>
        /// Stays -1 unless the constructor sets it, and any negative value makes CreateNcTreeBuffer
        /// and SetWallHeight return false.
        /// </summary>
        private int miRoofStyleID = -1;
        /// <summary>
        /// Passed to the roof's NewWall, and when true ChangeCrossSection uses each buffered wall's
        /// HZ value instead of the dialog height.
        /// </summary>
        private bool mbWallInfPur = true;

        /// <summary>
        /// Builds only the controls, and leaves the walls and roof style unset.
        /// </summary>
        public AssignWallToRoof()
        {
            InitializeComponent();
        }

        public AssignWallToRoof(MDIParent parent, ChildViewBase ChildView, intCollection walls,
            int RoofID)
            : base(parent, ChildView)
        {
            // Without a parent, the walls and roof style stay unset, so the buffer hooks return
            // false.
            if (mMdiParent == null)
                return;

            mWalls = walls;
            // Resolves RoofID to its enclosing node among the roof style types.
            miRoofStyleID = TreeCNC.FindParent(mMdiParent.NcTree, RoofID, ProjectData.RoofStylesArray());
            this.InitializeComponent();
            this.FromStandard();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AssignWallToRoof));
            this.cbWallInfPur = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // doubleBoxWidth
            // 
            this.doubleBoxWidth.Name = "doubleBoxWidth";
            // 
            // doubleBoxHeight
            // 
            this.doubleBoxHeight.Name = "doubleBoxHeight";
            // 
            // lbWidth
            // 
            this.lbWidth.Name = "label1";
            // 
            // lbHeight
            // 
            this.lbHeight.Name = "label2";
            // 
            // lbName
            // 
            this.lbName.Name = "label3";
            // 
            // comboCompName
            // 
            this.comboCompName.Name = "cmbBoxCompoName";
            // 
            // grbSelectRefEdge
            // 
            this.grbSelectRefEdge.Name = "grbSelectRefEdge";
            // 
            // rdbMiddleRight
            // 
            this.rdbMiddleRight.Name = "rdbMiddleRight";
            // 
            // rdbTopLeft
            // 
            this.rdbTopLeft.Name = "rdbTopLeft";
            // 
            // rdbMiddleLeft
            // 
            this.rdbMiddleLeft.Name = "rdbMiddleLeft";
            // 
            // rdbBottomLeft
            // 
            this.rdbBottomLeft.Name = "rdbBottomLeft";
            // 
            // rdbTopMiddle
            // 
            this.rdbTopMiddle.Name = "rdbTopMiddle";
            // 
            // rdbTopRight
            // 
            this.rdbTopRight.Name = "rdbTopRight";
            // 
            // rdbMiddleMiddle
            // 
            this.rdbMiddleMiddle.Name = "rdbMiddleMiddle";
            // 
            // rdbBottomMiddle
            // 
            this.rdbBottomMiddle.Name = "rdbBottomMiddle";
            // 
            // rdbBottomRight
            // 
            this.rdbBottomRight.Name = "rdbBottomRight";
            // 
            // cbWallInfPur
            // 
            this.cbWallInfPur.AccessibleDescription = resources.GetString("cbWallInfPur.AccessibleDescription");
            this.cbWallInfPur.AccessibleName = resources.GetString("cbWallInfPur.AccessibleName");
            this.cbWallInfPur.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbWallInfPur.Anchor")));
            this.cbWallInfPur.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbWallInfPur.Appearance")));
            this.cbWallInfPur.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbWallInfPur.BackgroundImage")));
            this.cbWallInfPur.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbWallInfPur.CheckAlign")));
            this.cbWallInfPur.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbWallInfPur.Dock")));
            this.cbWallInfPur.Enabled = ((bool)(resources.GetObject("cbWallInfPur.Enabled")));
            this.cbWallInfPur.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbWallInfPur.FlatStyle")));
            this.cbWallInfPur.Font = ((System.Drawing.Font)(resources.GetObject("cbWallInfPur.Font")));
            this.cbWallInfPur.Image = ((System.Drawing.Image)(resources.GetObject("cbWallInfPur.Image")));
            this.cbWallInfPur.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbWallInfPur.ImageAlign")));
            this.cbWallInfPur.ImageIndex = ((int)(resources.GetObject("cbWallInfPur.ImageIndex")));
            this.cbWallInfPur.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbWallInfPur.ImeMode")));
            this.cbWallInfPur.Location = ((System.Drawing.Point)(resources.GetObject("cbWallInfPur.Location")));
            this.cbWallInfPur.Name = "cbWallInfPur";
            this.cbWallInfPur.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbWallInfPur.RightToLeft")));
            this.cbWallInfPur.Size = ((System.Drawing.Size)(resources.GetObject("cbWallInfPur.Size")));
            this.cbWallInfPur.TabIndex = ((int)(resources.GetObject("cbWallInfPur.TabIndex")));
            this.cbWallInfPur.Text = resources.GetString("cbWallInfPur.Text");
            this.cbWallInfPur.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbWallInfPur.TextAlign")));
            this.cbWallInfPur.Visible = ((bool)(resources.GetObject("cbWallInfPur.Visible")));
            this.cbWallInfPur.CheckedChanged += new System.EventHandler(this.cbWallInfPur_CheckedChanged);
            // 
            // AssignWallToRoof
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.cbWallInfPur);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "AssignWallToRoof";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.AssignWallToRoof_Load);
            this.Controls.SetChildIndex(this.cbWallInfPur, 0);
            this.Controls.SetChildIndex(this.lbWidth, 0);
            this.Controls.SetChildIndex(this.lbHeight, 0);
            this.Controls.SetChildIndex(this.lbName, 0);
            this.Controls.SetChildIndex(this.comboCompName, 0);
            this.Controls.SetChildIndex(this.grbSelectRefEdge, 0);
            this.Controls.SetChildIndex(this.doubleBoxWidth, 0);
            this.Controls.SetChildIndex(this.doubleBoxHeight, 0);
            this.ResumeLayout(false);

        }

        #region Eigene Events

        private void AssignWallToRoof_Load(object sender, System.EventArgs e)
        {
            // The flag already matches, so the CheckedChanged handler does not regenerate the
            // preview.
            cbWallInfPur.Checked = mbWallInfPur;
        }

        #endregion

        #region Überschriebene Methoden

        protected override bool  CreateNcTreeBuffer()
		{
			try
			{
				if(mMdiParent == null || mWalls == null || miRoofStyleID < 0)
					return false;

				mCntCompo = mWalls.Count;

				//	temp Tree mit den neuen Bauteilen erzeugen
				SetBufferTree(new NCTreeStructW());

				mBufferIDs = new System.Collections.Generic.List<int>();

				int		iCADId, iID;
				// -1 is added before anything else so that mBufferIDs stays aligned with mWalls
				// even when a wall node cannot be made current.
				for(int i = 0; i != mCntCompo; ++i)
				{
					mBufferIDs.Add(-1);

					iCADId = mWalls[i].mVal;

					if(mMdiParent.NcTree.NODE_SetAsCurrent(iCADId))
					{
						// The logical client in the buffer is created with the matrix of the
						// wall's client parent, and the wall's branch is then copied under it from
						// the main tree.
						mMdiParent.NcTree.NODE_ClientParentAsCurrent();

						iID = TBuffer().NODE_CreateLogicalClient(0, "0", 
							mMdiParent.NcTree.NODE_GetCurrentMatrix());

						mBufferIDs[i] = TBuffer().BOUGH_InsertNode(iID, true, mMdiParent.NcTree, iCADId, true);
					}
				}

				// This runs only after every wall has been copied, and its boolean result is
				// ignored.
				SetWallHeight();

				return true;
			}
			catch(Exception exc)
			{
				Globals.AddError(exc);
				return false;
			}
		}

		protected override void ChangeCrossSection()
		{
			try
			{
				for(int i = 0; i != mCntCompo; ++i)
				{
					TreeCNC_CrossSection treeCrossSection = new TreeCNC_CrossSection(TBuffer());

					double	dHeight = this.mHeight;

					// Short-circuits, so the node is made current only when the flag is set. In
					// that case the height is HZ as SetWallHeight wrote it from the roof;
					// otherwise it is the dialog's mHeight.
					bool	bRes = (mbWallInfPur && TBuffer().NODE_SetAsCurrent(mBufferIDs[i]));

					if(bRes)
						dHeight = Beaver.Common.TreeCNC.GetParameter(TBuffer(), "HZ");

					treeCrossSection.ChangeCrossSection(mBufferIDs[i], 0, this.mWidth, dHeight, this.mRefEdge);
				}
			}
			catch(Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		protected override void InvalidateBuffer()
		{
			base.InvalidateBuffer();
			
			// Restores the checkbox from the flag after the base reset.
			cbWallInfPur.Checked = mbWallInfPur;
		}

        protected override void ReplaceComponents()
        {
            try
            {
                UndoNcTreeObj un = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);

                un.text = this.Text;

                //	Container erzeugen, falls vorhanden ist dieser dann zu benutzen
                int					iContainerID = -1;
                // An existing container is reused only if exactly one node is found with 80003 as
                // both bounds (the number new containers get below) and it belongs to the same
                // roof style. Zero or several matches create a new container.
                longArrayW lArray = mMdiParent.NcTree.BOUGH_GetTreeIDArray(miRoofStyleID, 80003, 80003);
                if(lArray != null && lArray.Count == 1 && TreeCNC.FindParent(mMdiParent.NcTree,
                    lArray.ItemVal(0), ProjectData.RoofStylesArray()) == miRoofStyleID)
                {
                    iContainerID = lArray.ItemVal(0);
                }
                else
                {
                    // If the roof style or the new container cannot be made current, nothing is
                    // replaced and no undo is added.
                    if(!mMdiParent.NcTree.NODE_SetAsCurrent(miRoofStyleID))
                        return;

                    iContainerID = mMdiParent.NcTree.NODE_CreateLogicalClient(SRoof.Wall);

                    if(!mMdiParent.NcTree.NODE_SetAsCurrent(iContainerID))
                        return;

                    mMdiParent.NcTree.NODE_SetMachineNumber(80003);		//	Wandbauteile in einen Container
                }

                for(int i = 0, iCnt = mCntCompo; i < iCnt; ++i)
                {
                    // Walls whose copy failed in CreateNcTreeBuffer are skipped.
                    if(mBufferIDs[i] >= 0)
                    {
                        //	Backup des alten Bauteils für Undo
                        int					iOldID = mWalls[i].mVal;
                        // The old branch is copied into its own tree before the replacement, and
                        // it is added to the undo only after the whole chain below succeeds.
                        NCTreeStructW	pOldTree = new NCTreeStructW(false);

                        int		iOldTreeID = pOldTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, iOldID);

                        //	und das neue Bauteil in den Baum einsetzen
                        if(mMdiParent.NcTree.BOUGH_Replace(iOldID, TBuffer(), mBufferIDs[i]) &&
                            mMdiParent.NcTree.BOUGH_MoveLogical(iContainerID, iOldID, true) &&
                            mMdiParent.NcTree.SOLID_Compute(iOldID) &&
                            mMdiParent.NcTree.SOLID_CollectionCreate(iOldID) > 0)
                        {
                            // Takes the first solid of the collection that was just built and
                            // queues it for the view.
                            MBaseObj pSolid = MBaseObj.CreateFromSolid(mMdiParent.NcTree, 0);

                            if(pSolid != null)
                            {
                                mMdiParent.view.AddTesselObjToReplaceList(pSolid);

                                un.AddPartialTree(pOldTree, iOldTreeID, 2);
                            }
                        }
                    }
                }

                if(!un.disposed)
                    mMdiParent.AddUndo(un);

                // The view is refreshed once after the loop, even when no wall was replaced.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshBoxes();
                mMdiParent.view.RefreshSolidModel();
            }
            catch(Exception exc)
            {
                Globals.AddError(exc);
            }
        }


        protected override bool SaveAsStandard()
        {
            DefaultValues properties = defaultValues;

            return true;
        }

        protected override void FromStandard()
        {
            DefaultValues properties = defaultValues;

            GeneratePreviewModel();
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// A fresh roof style object is built from the main tree, and each buffered wall is added
        /// to it in turn. Compute runs after every addition, and the computed height and WallInfPur
        /// value are written back into the buffer.
        /// </summary>
        private bool SetWallHeight()
        {
            try
            {
                if(mMdiParent == null || TBuffer() == null || mWalls == null || miRoofStyleID < 0)
                    return false;

                RoofStyleW pRoof = ProjectData.CreateRoofStyleFromTree87(mMdiParent.NcTree, miRoofStyleID);

                if(pRoof == null)
                    return false;

                foreach(int id in mBufferIDs)
                {
                    // IDs that cannot be made current, such as -1 entries, are skipped.
                    if(TBuffer().NODE_SetAsCurrent(id))
                    {
                        double	dFlaM = TreeCNC.GetParameter(TBuffer(), "WY");
                        double	dWallZ = TreeCNC.GetParameter(TBuffer(), "HZ");
                        double	dWallL = TreeCNC.GetParameter(TBuffer(), "LX");

                        Matrix43	pMat = new Matrix43(TBuffer().NODE_GetCurrentMatrix());

                        // The ray runs along the wall's local X axis from 0 to LX, mapped by the
                        // node matrix. With an identity matrix and LX 4000, it goes from (0,0,0)
                        // to (4000,0,0).
                        EqRay	pRay = new EqRay(true,
                            pMat.MultPoint(new VecXYZ()),
                            pMat.MultPoint(new VecXYZ(dWallL, 0f, 0f)));

                        if(pRay != null)
                        {
                            int		iWallNr = pRoof.NewWall(dFlaM, dWallZ, mbWallInfPur, 
                                EqRay.Convert(pRay));

                            pRoof.Compute();

                            RoofWallW	pWall = pRoof.GetWallPtr(iWallNr);

                            if(pWall != null)
                            {
                                // Overwrites HZ with the roof-computed height, which
                                // ChangeCrossSection later reads when the flag is set.
                                TBuffer().NODE_ParameterSet("HZ", pWall.Height);

                                TBuffer().NODE_AttribSet(RoofWallW.SWallInfPur(),
                                    pWall.WallInfPur.ToString(), false);
                            }
                        }
                    }
                }

                return true;
            }
            catch(Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        #endregion

        #region Eigene Events

        private void cbWallInfPur_CheckedChanged(object sender, System.EventArgs e)
        {
            // Regenerates the preview only on a real change, so syncing the checkbox from the flag
            // does not trigger it.
            if(cbWallInfPur.Checked != mbWallInfPur)
            {
                mbWallInfPur = cbWallInfPur.Checked;

                GeneratePreviewModel();
            }
        }

        #endregion
    }
}
