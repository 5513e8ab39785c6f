/*
 * Lets the user change the drill diameter and an optional deepening (diameter, depth and a place
 * choice) for the borings of objects in the main window's 3D model cache. On load it deserializes
 * the "DrillParam" attribute into mParams to fill the fields, or falls back to node parameter 1
 * for the diameter. On OK, EndOK visits the joint of every cached object with filter number 60003
 * or 70015, takes one undo snapshot per affected parent, and then, by machine number, either
 * replaces each boring node with a newly placed CNC unit or edits its parameters in place. After
 * all edits it recomputes the solids of the collected IDs, queues them for the view, runs the
 * auto-cut and registers the undo. Nearly every tree call acts on the tree's current node, so the
 * order of the NODE_SetCurrent calls and the reads that follow them matters.
 */
using DoubleEdit;
using MCppLink;
using System;
using System.Collections.Generic;
using Beaver.Undo;
using BeaverDll.Common;

namespace Beaver.Forms.Borings
{
    public class PropertiesBoringDlg : BeaverBaseForm
    {
        /// <summary>
        /// Taken from the main window in the constructor; every read and edit in this dialog goes
        /// through this tree and its current-node cursor.
        /// </summary>
        private NCTreeStructW mTree;
        /// <summary>
        /// Null unless the load handler found and deserialized a "DrillParam" attribute; when set,
        /// EndOK updates it and writes it back to each 60003/70015 node it visits.
        /// </summary>
        private Beaver.Common.FreeBoringsParam mParams;

        private System.ComponentModel.IContainer components;
        private DoubleBox dbDrillDiameter;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DoubleBox dbDeepDiameter;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DoubleBox dbDeepDepth;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbDeepPlace;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;

        public PropertiesBoringDlg(MDIParent MDI)
            : base(MDI)
        {
            this.InitializeComponent();
            // These run after InitializeComponent, which sets both buttons visible, so moving them
            // before it would let the designer values win.
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;
            this.mTree = MDI.NcTree;
        }

        // Ändern -----------------------------
        protected override bool EndOK()
        {
            // Any exception is logged and swallowed, and the method still returns true; edits made
            // before the failure stay in the tree and no undo entry is added.
            try
            {
                // for undo
                UndoNcTreeObj undoObj = new UndoNcTreeObj(this.mTree, eUndoTyp.Replace);
                // Holds each edited parent or boring node ID once. It drives the undo snapshots,
                // the solid rebuild and the auto-cut.
                List<int> jointIDList = new List<int>();
                // count is the loop bound over the current joint and is lowered whenever a node is
                // deleted; it is reused later for the solid count.
                int columnID, count;

                foreach (BeaverDll.View3D.XModel.MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
                {
                    // Only these two filter numbers are handled; the same two values reappear as
                    // machine numbers in the switch, where they mark the object's own node.
                    if (obj.mFilterNumber == 60003 || obj.mFilterNumber == 70015)
                    {
                        // Making the object's node current first is what lets NODE_GetJointID read
                        // that node's joint.
                        this.mTree.NODE_SetCurrent(obj.mTreeID);
                        // speciell Bohrung
                        if (this.mTree.JOINT_SetAsCurrent(mMdiParent.NcTree.NODE_GetJointID()))
                        {
                            count = (int)this.mTree.JOINT_GetCntNodes();
                            for (int i = 0; i != count; i++)
                            {
                                // The switch below and all parameter reads and writes refer to
                                // this joint member until the next NODE_SetCurrent.
                                this.mTree.NODE_SetCurrent(this.mTree.JOINT_GetNodeID(i));
                                // mask geneigt
                                switch (this.mTree.NODE_GetMachineNumber())
                                {
                                    // Machine 400: when both deepening values are positive, the
                                    // node is replaced by a newly placed inclined unit; otherwise
                                    // only its diameter changes.
                                    case 400:
                                        columnID = (int)mTree.NODE_GetParentID();
                                        // undo 
                                        if (!jointIDList.Contains(columnID))
                                        {
                                            jointIDList.Add(columnID);
                                            CreateUndoObj(undoObj, columnID);
                                        }
                                        if (this.dbDeepDiameter.dValue > 0 && this.dbDeepDepth.dValue > 0)
                                        {
                                            this.mTree.CNC_SelectMachineUnit("CNC_Bohrung_geneigt");
                                            this.mTree.CNC_UnitSetParameter("Boh", this.dbDrillDiameter.dValue);
                                            // LT, Wi and Nei are read from the tree before
                                            // BOUGH_Delete runs, so the new unit takes over those
                                            // values together with the new diameter and deepening.
                                            this.mTree.CNC_UnitSetParameter("LT", mTree.NODE_ParameterGet(-1, "LT"));
                                            this.mTree.CNC_UnitSetParameter("Wi", mTree.NODE_ParameterGet(-1, "Wi"));
                                            this.mTree.CNC_UnitSetParameter("Nei", mTree.NODE_ParameterGet(-1, "Nei"));
                                            this.mTree.CNC_UnitSetParameter("SDu", this.dbDeepDiameter.dValue);
                                            this.mTree.CNC_UnitSetParameter("ST", this.dbDeepDepth.dValue);
                                            this.mTree.CNC_UnitSetParameter("STyp", this.cbDeepPlace.SelectedIndex);
                                            this.mTree.CNC_SetReferencePage(mTree.NODE_CNC_GetReferencePage());
                                            // The new unit is placed under the same parent at the
                                            // old node's position and reference page, and its ID
                                            // is added to the joint.
                                            this.mTree.JOINT_Add(this.mTree.CNC_PlaceMachineUnit(columnID, this.mTree.NODE_CNC_GetPosToParent()));
                                            this.mTree.BOUGH_Delete(-1, true, false);
                                            // Lowering both keeps the loop at the same index: with
                                            // count 3 and i 1 the deletion makes count 2 and i 0,
                                            // the loop's i++ brings i back to 1, and the loop then
                                            // ends.
                                            count--;
                                            i--;
                                            continue;
                                        }
                                        else
                                        {
                                            // Without a full deepening only the diameter changes
                                            // and the node stays in place.
                                            this.mTree.NODE_ParameterSet("Boh", this.dbDrillDiameter.dValue);
                                            continue;
                                        }
                                    // Machine 402: a node with no inclination (Wi and Nei both 0)
                                    // is replaced by a plain unit when the deepening is off; every
                                    // other case is edited in place.
                                    case 402:
                                        columnID = (int)mTree.NODE_GetParentID();
                                        // undo 
                                        if (!jointIDList.Contains(columnID))
                                        {
                                            jointIDList.Add(columnID);
                                            CreateUndoObj(undoObj, columnID);
                                        }
                                        // Either value being 0 counts as no deepening; for example
                                        // a depth of 10 with diameter 0 still takes this branch.
                                        if (this.dbDeepDiameter.dValue == 0 || this.dbDeepDepth.dValue == 0)
                                        {
                                            if (mTree.NODE_ParameterGet(-1, "Wi") == 0 &&
                                                mTree.NODE_ParameterGet(-1, "Nei") == 0)
                                            {
                                                this.mTree.CNC_SelectMachineUnit("CNC_Bohrung");
                                                this.mTree.CNC_UnitSetParameter("Boh", this.dbDrillDiameter.dValue);
                                                this.mTree.CNC_UnitSetParameter("LT", mTree.NODE_ParameterGet(-1, "LT"));
                                                this.mTree.CNC_SetReferencePage(mTree.NODE_CNC_GetReferencePage());
                                                // As in case 400, the replacement sits under the
                                                // same parent with the old position and reference
                                                // page, and only LT is carried over.
                                                this.mTree.JOINT_Add(this.mTree.CNC_PlaceMachineUnit(columnID, this.mTree.NODE_CNC_GetPosToParent()));
                                                this.mTree.BOUGH_Delete(-1, true, false);
                                                count--;
                                                i--;
                                                continue;
                                            }
                                        }
                                        // An inclined 402 node, or any 402 node while a deepening
                                        // is set, reaches this point and gets the new diameter in
                                        // place.
                                        this.mTree.NODE_ParameterSet("Boh", this.dbDrillDiameter.dValue);
                                        // count is the joint's node count less any deletions so
                                        // far; with 3 or more only Boh changes, and with 2 or
                                        // fewer the deepening values are written too.
                                        if (count > 2) continue;
                                        this.mTree.NODE_ParameterSet("SDu", this.dbDeepDiameter.dValue);
                                        this.mTree.NODE_ParameterSet("ST", this.dbDeepDepth.dValue);
                                        this.mTree.NODE_ParameterSet("STyp", this.cbDeepPlace.SelectedIndex);
                                        continue;
                                    // The object's own node: its ID is always appended and
                                    // snapshotted, and Wy is set to the drill diameter.
                                    case 60003:
                                    case 70015:
                                        jointIDList.Add((int)this.mTree.NODE_GetCurrentID());
                                        // undo 
                                        CreateUndoObj(undoObj, jointIDList[jointIDList.Count - 1]);
                                        this.mTree.NODE_ParameterSet("Wy", this.dbDrillDiameter.dValue);

                                        // FreeBoring Parameter aktualisieren
                                        if (mParams != null)
                                        {
                                            mParams.BoringDiameter = this.dbDrillDiameter.dValue;
                                            // Deepening counts only when both values are positive;
                                            // if it is off, DeepParams[0] keeps its earlier values
                                            // and only the flag changes.
                                            mParams.WithDeepening = this.dbDeepDiameter.dValue > 0 && this.dbDeepDepth.dValue > 0;
                                            if (mParams.WithDeepening)
                                            {
                                                // Both members of each pair get the same value, so
                                                // the load handler, which reads only the first
                                                // member, shows what was entered.
                                                mParams.DeepParams[0].mDeepDiameter1 = mParams.DeepParams[0].mDeepDiameter2 = this.dbDeepDiameter.dValue;
                                                mParams.DeepParams[0].mDeepDepth1 = mParams.DeepParams[0].mDeepDepth2 = this.dbDeepDepth.dValue;
                                                mParams.DeepParams[0].mDeepPlaceType = this.cbDeepPlace.SelectedIndex;
                                            }
                                            // The updated object is serialized back onto the
                                            // current node, which is this 60003/70015 node.
                                            this.mTree.NODE_AttribSet("DrillParam", this.mMdiParent.PlugInMan.GetDataStringFromObject(mParams), false);
                                        }
                                        // break leaves only the switch; the for loop goes on to
                                        // the next joint member.
                                        break;
                                }
                            }
                        }
                    }
                }

                // Solids are built only after all edits, so each collected ID is computed from its
                // final tree state.
                foreach (int jointID in jointIDList)
                {
                    if (mTree.SOLID_Compute(jointID))
                    {
                        // SOLID_CollectionCreate returns how many solids it produced, and each
                        // index is turned into a view object that replaces the old display.
                        count = this.mTree.SOLID_CollectionCreate(jointID);
                        for (int i = 0; i != count; i++)
                        {
                            this.mMdiParent.view.AddTesselObjToReplaceList(
                                BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(mTree, i));
                        }
                    }
                }

                // Runs only after the solids are rebuilt, once per collected ID.
                foreach (int jointID in jointIDList)
                {
                    mMdiParent.project.RoofNumbersAutoCut(jointID);
                }

                // The undo entry is registered only if the undo object has not been disposed.
                if (!undoObj.disposed)
                {
                    mMdiParent.AddUndo(undoObj);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            // Returning true in every case, including after an exception, is the value EndOK hands
            // back to its base form.
            return true;
        }

        private void PropertiesBoringDlg_Load(object sender, EventArgs e)
        {
            // Reads the "DrillParam" attribute through the tree's current node (index -1), which
            // is the node current when the dialog loads.
            string param = mTree.NODE_AttribGet("DrillParam", -1);
            if (param != null)
            {
                mParams = (Beaver.Common.FreeBoringsParam)mMdiParent.PlugInMan.GetObjectFromDataString(param);
            }
            // Index 0 is set first, so the combo has a valid choice when mParams is null or has no
            // deepening.
            this.cbDeepPlace.SelectedIndex = 0;
            if (mParams != null)
            {
                this.dbDrillDiameter.dValue = mParams.BoringDiameter;
                if (mParams.WithDeepening)
                {
                    // Only the first member of each DeepParams[0] pair is shown; EndOK keeps both
                    // members equal.
                    this.dbDeepDiameter.dValue = mParams.DeepParams[0].mDeepDiameter1;
                    this.dbDeepDepth.dValue = mParams.DeepParams[0].mDeepDepth1;
                    this.cbDeepPlace.SelectedIndex = mParams.DeepParams[0].mDeepPlaceType;
                }
            }
            else
            {
                // With no stored parameters, the diameter comes from node parameter 1 of the
                // current node.
                this.dbDrillDiameter.dValue = mTree.NODE_ParameterGet(-1, 1);
            }
        }

        /// <summary>
        /// Copies the subtree at comID into a new separate tree and adds it to the undo object
        /// under comID; it must run before that subtree is changed to capture the old state.
        /// </summary>
        private void CreateUndoObj(UndoNcTreeObj undoObj, int comID)
        {
            NCTreeStructW tree = new NCTreeStructW(false);
            tree.BOUGH_InsertNode(0, true, mTree, comID);
            undoObj.AddPartialTree(tree, comID, comID);
        }

        /// <summary>
        /// Standard designer dispose: the component container is disposed, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Designer layout: three length boxes with zero decimal places and a three-item drop-down
        /// list, so SelectedIndex is always 0 to 2 and is stored as STyp and mDeepPlaceType; texts
        /// and positions come from resources.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesBoringDlg));
			this.dbDrillDiameter = new DoubleEdit.DoubleBox();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.dbDeepDiameter = new DoubleEdit.DoubleBox();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.dbDeepDepth = new DoubleEdit.DoubleBox();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.cbDeepPlace = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.comboItem1 = new DevComponents.Editors.ComboItem();
			this.comboItem2 = new DevComponents.Editors.ComboItem();
			this.comboItem3 = new DevComponents.Editors.ComboItem();
			this.SuspendLayout();
			// 
			// dbDrillDiameter
			// 
			this.dbDrillDiameter.CreateMeasureText = true;
			this.dbDrillDiameter.decimalPlaces = 0;
			this.dbDrillDiameter.dValue = 0D;
			resources.ApplyResources(this.dbDrillDiameter, "dbDrillDiameter");
			this.dbDrillDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.mt_length;
			this.dbDrillDiameter.Name = "dbDrillDiameter";
			// 
			// labelX1
			// 
			this.labelX1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// dbDeepDiameter
			// 
			this.dbDeepDiameter.CreateMeasureText = true;
			this.dbDeepDiameter.decimalPlaces = 0;
			this.dbDeepDiameter.dValue = 0D;
			resources.ApplyResources(this.dbDeepDiameter, "dbDeepDiameter");
			this.dbDeepDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.mt_length;
			this.dbDeepDiameter.Name = "dbDeepDiameter";
			// 
			// labelX2
			// 
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			// 
			// dbDeepDepth
			// 
			this.dbDeepDepth.CreateMeasureText = true;
			this.dbDeepDepth.decimalPlaces = 0;
			this.dbDeepDepth.dValue = 0D;
			resources.ApplyResources(this.dbDeepDepth, "dbDeepDepth");
			this.dbDeepDepth.MeasureTyp = DoubleEdit.eMeasureTyp.mt_length;
			this.dbDeepDepth.Name = "dbDeepDepth";
			// 
			// labelX3
			// 
			this.labelX3.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			// 
			// labelX4
			// 
			this.labelX4.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.Name = "labelX4";
			// 
			// cbDeepPlace
			// 
			this.cbDeepPlace.DisplayMember = "Text";
			this.cbDeepPlace.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbDeepPlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbDeepPlace, "cbDeepPlace");
			this.cbDeepPlace.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3});
			this.cbDeepPlace.Name = "cbDeepPlace";
			this.cbDeepPlace.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
			// PropertiesBoringDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cbDeepPlace);
			this.Controls.Add(this.labelX4);
			this.Controls.Add(this.labelX3);
			this.Controls.Add(this.labelX2);
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.dbDeepDepth);
			this.Controls.Add(this.dbDeepDiameter);
			this.Controls.Add(this.dbDrillDiameter);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertiesBoringDlg";
			this.Load += new System.EventHandler(this.PropertiesBoringDlg_Load);
			this.Controls.SetChildIndex(this.dbDrillDiameter, 0);
			this.Controls.SetChildIndex(this.dbDeepDiameter, 0);
			this.Controls.SetChildIndex(this.dbDeepDepth, 0);
			this.Controls.SetChildIndex(this.labelX1, 0);
			this.Controls.SetChildIndex(this.labelX2, 0);
			this.Controls.SetChildIndex(this.labelX3, 0);
			this.Controls.SetChildIndex(this.labelX4, 0);
			this.Controls.SetChildIndex(this.cbDeepPlace, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
    }
}
