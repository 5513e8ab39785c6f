/*
 * Builds the machining buffer for a joint between two groups of components from the solid model's
 * box collection, split at the index passed to the constructor. Boxes before that index go under
 * one new logical node, and the rest go under a second one. Each node is created with the matrix
 * of its first box's parent in the project tree. The preview control and the rest of the dialog
 * come from PlaceCogsDlg.
 */
using System;

using MCppLink;
using BeaverDll.View3D;
using BeaverRes;
using BeaverDll;
using Beaver.Forms.Defaults;

namespace Beaver.Forms.Edit
{
    public class LogHouseJointDlg : Beaver.Forms.Logcabin.PlaceCogsDlg
    {

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Both constructors pass false to the base as its fourth argument. The only thing they add
        /// is the split index mSelCnt1, which CreateNcTreeBuffer reads later.
        /// </summary>
        internal LogHouseJointDlg(MDIParent mdiParent, ChildViewBase childView, string caption, int selCnt1)
            : base(mdiParent, childView, caption, false)
        {
            mSelCnt1 = selCnt1;
        }

        public LogHouseJointDlg(NCTreeStructW tree, StringManager stringMan, D3DSolidModel modelCache, bool onlyLogs,
            VelveRix.IGetApertureEnlargementHandler aperEnlargement,
              VelveRix.IGetLogcabinApertureParamHandler aperLogcabinParam,
              VelveRix.IGetLogcabinApertureParamStringHandler aperLogcabinParamFromString,
            int selCnt1)
            : base(tree, stringMan, modelCache, false, aperEnlargement, aperLogcabinParam, aperLogcabinParamFromString)
        {
            mSelCnt1 = selCnt1;
        }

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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogHouseJointDlg));
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.Size = new System.Drawing.Size(0, 234);
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // LogHouseJointDlg
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LogHouseJointDlg";
            this.Text = "LogHouseJointDlg";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Fills mCompoIDs and mCompoDirs in box order, and fills mBufferIDs with the two group
        /// nodes. For 5 boxes and mSelCnt1 = 2, boxes 0 and 1 go under mBufferIDs[0] and boxes 2 to
        /// 4 go under mBufferIDs[1]. Because it reads boxCollection[0] and boxCollection[mSelCnt1],
        /// it needs at least one box and mSelCnt1 below the box count. Any exception is logged and
        /// the method returns false.
        /// </summary>
        protected override bool CreateNcTreeBuffer()
        {
            try
            {
                mCntCompo = mSolidModel.boxCollection.Count;
                mCompoIDs = new int[mCntCompo];
                mBufferIDs = new int[2];
                mCompoDirs = new BeaverDll.Common.EqPlane[mCntCompo];


                //BufferID und BufferTree anlegen
                SetBufferTree(new NCTreeStructW(true));


                //Baugruppe 1
                ProjectTree().NODE_SetAsCurrent(mSolidModel.boxCollection[0].mTreeID);
                // Moving to the box's client parent first means the new logical node takes that
                // parent's matrix, because NODE_GetCurrentMatrix reads the current node.
                ProjectTree().NODE_ClientParentAsCurrent();
                mBufferIDs[0] = TBuffer().NODE_CreateLogicalClient(0, "", ProjectTree().NODE_GetCurrentMatrix());
                TBuffer().NODE_SetMachineNumber(mBufferIDs[0], 40003);

                for (int i = 0; i != mSelCnt1; i++)
                {
                    mCompoIDs[i] = mSolidModel.boxCollection[i].mTreeID;
                    mCompoDirs[i] = mSolidModel.boxCollection[i].mIdentPoint;
                    TBuffer().BOUGH_InsertNode(mBufferIDs[0], true, ProjectTree(), mCompoIDs[i], true);
                }


                //Baugruppe 2
                ProjectTree().NODE_SetAsCurrent(mSolidModel.boxCollection[mSelCnt1].mTreeID);
                ProjectTree().NODE_ClientParentAsCurrent();
                mBufferIDs[1] = TBuffer().NODE_CreateLogicalClient(0, "", ProjectTree().NODE_GetCurrentMatrix());
                TBuffer().NODE_SetMachineNumber(mBufferIDs[1], 40003);
                // Starts where the first loop stopped and runs to the last box, so each box lands
                // in exactly one of the two groups.
                for (int i = mSelCnt1; i != mCntCompo; i++)
                {
                    mCompoIDs[i] = mSolidModel.boxCollection[i].mTreeID;
                    mCompoDirs[i] = mSolidModel.boxCollection[i].mIdentPoint;
                    TBuffer().BOUGH_InsertNode(mBufferIDs[1], true, ProjectTree(), mCompoIDs[i], true);
                }
                return true;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }

    }
}
