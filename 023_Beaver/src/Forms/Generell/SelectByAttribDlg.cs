/*
 * Lets the user choose which attributes of a reference element must match, then highlights each
 * visible element in the model that shares them. The reference is the tree ID of the first entry
 * in the shared box collection when the dialog is built, and getInfos reads its attribute values
 * once into dataOrg. Each list item's index matches a slot of the list getInfos returns. Ticking
 * an item or the select-all box runs hilightObjs, which rebuilds the box collection by comparing
 * each node's values with dataOrg. The isLoad flag stops ItemChecked from acting while checks are
 * set in code or before Load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace Beaver.Forms.Generell {
    public partial class SelectByAttribDlg : BeaverBaseForm {
        /// <summary>
        /// Tree ID of the reference element. hilightObjs boxes it whenever it passes the view
        /// filters, even if none of its attributes match.
        /// </summary>
        private int selectedID = -1;
        /// <summary>
        /// While true, lvObjTypes_ItemChecked returns at once. Load clears it, and
        /// chbSelectAll_CheckedChanged raises it again around bulk check changes.
        /// </summary>
        bool isLoad = true;
        private List<object> dataOrg;

        public SelectByAttribDlg(MDIParent parent)
            : base(parent) {
            InitializeComponent();
            isLoad = true;
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;
            // Needs at least one entry in the box collection, since the reference ID is read from
            // index 0.
            selectedID = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;

            dataOrg = getInfos(selectedID);
            // The seven items are added in the same order getInfos fills its slots: 0 name, 1
            // NODE_GetMachineNumber, 2 material, 3 CNC number, 4 saw-list number, 5 cross-section,
            // 6 length. hilightObjs relies on this index match.
            lvObjTypes.Items.Add(mStrMan.FindStringByKey("Name"));
            lvObjTypes.Items.Add(mStrMan.FindStringByKey("Typ"));
            lvObjTypes.Items.Add(mStrMan.FindStringByKey("Material"));
            lvObjTypes.Items.Add(mStrMan.FindStringByKey("CNC-Nr"));
            lvObjTypes.Items.Add(mStrMan.FindStringByKey("Saegelistennum"));
            lvObjTypes.Items.Add(mStrMan.FindStringByKey("Querschnitt"));
            lvObjTypes.Items.Add(mStrMan.FindStringByKey("length"));
        }

        private void chbSelectAll_CheckedChanged(object sender, EventArgs e) {
            // isLoad is raised while every item is ticked or unticked, so the per-item ItemChecked
            // handler does not search each time and the search runs once afterwards. Unticking
            // clears the whole box collection, including the reference element.
            isLoad = true;
            bool check = chbSelectAll.Checked;
            foreach (ListViewItem lvItem in lvObjTypes.Items) {
                lvItem.Checked = check;
            }
            isLoad = false;
            if (chbSelectAll.Checked) {
                hilightObjs();
            } else {
                mMdiParent.D3DModelCache.boxCollection.Clear();
                mMdiParent.view.RefreshBoxes();
            }
        }

        private void SelectByAttribDlg_Load(object sender, EventArgs e) {
            try {
                // Only after this point does ticking an item start a search.
                isLoad = false;
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        protected override bool EndOK() {
            return base.EndOK();
        }

        private void lvObjTypes_ItemChecked(object sender, ItemCheckedEventArgs e) {
            try {
                if (isLoad) {
                    return;
                }
                // Unticking one item means not all items are ticked, so select-all is cleared with
                // its handler detached. Otherwise chbSelectAll_CheckedChanged would untick every
                // item and clear the boxes.
                if (!e.Item.Checked) {
                    if (chbSelectAll.Checked) {
                        chbSelectAll.CheckedChanged -= new System.EventHandler(this.chbSelectAll_CheckedChanged);
                        chbSelectAll.Checked = false;
                        chbSelectAll.CheckedChanged += new System.EventHandler(this.chbSelectAll_CheckedChanged);
                    }
                }
                hilightObjs();
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clears and rebuilds the box collection from scratch, so each call reflects only the
        /// items ticked now. An object qualifies only when at least one item is ticked and every
        /// ticked attribute equals the reference's value. bOK starts false, and any mismatch sets
        /// it false and leaves the loop.
        /// </summary>
        private void hilightObjs() {
            try {
                mMdiParent.D3DModelCache.boxCollection.Clear();
                longArrayW IDs = mMdiParent.NcTree.BOUGH_GetComNodeIDs(0);
                for (int i = 0; i < IDs.Count; i++) {
                    int objID = IDs.ItemVal(i);
                    MBaseObj obj = mMdiParent.view.FindTesselObj(objID);
                    // Objects with no tessellation or not active in the view are skipped. In a 2D
                    // child view, objects not drawn there are skipped as well.
                    if (obj != null && obj.mIsActiveToView) {
                        if ((mMdiParent.ActiveChildViewBase is ChildView2D) &&
                                (((mMdiParent.ActiveChildViewBase as ChildView2D).graphics2D).theObjs.Find(objID) == null)) {
                            continue;
                        }

                        // getInfos makes objID the tree's current node before reading it.
                        List<object> values = getInfos(objID);
                        bool bOK = false;
                        for (int j = 0; j < lvObjTypes.Items.Count; j++) {
                            if (lvObjTypes.Items[j].Checked) {
                                if (j != 5) {
                                    // CNC and saw-list numbers stored as text are parsed as
                                    // integers; a value of zero or below on either side counts as
                                    // unnumbered and never matches. A non-numeric value also
                                    // counts as unnumbered.
                                    if (j == 4 || j == 3) {
                                        int numOrg;
                                        int.TryParse(dataOrg[j].ToString(), out numOrg);
                                        if (numOrg <= 0) {
                                            bOK = false;
                                            break;
                                        }
                                        int num;
                                        int.TryParse(values[j].ToString(), out num);
                                        if (num <= 0) {
                                            bOK = false;
                                            break;
                                        }
                                        // A match goes on to check the remaining attributes; a
                                        // mismatch ends the loop.
                                        if (numOrg == num) {
                                            bOK = true;
                                            continue;
                                        } else {
                                            bOK = false;
                                            break;
                                        }
                                    } else {
                                        // Name, NODE_GetMachineNumber, material and length use
                                        // object.Equals. Lengths must therefore be exactly equal,
                                        // and two missing values match because both sides hold the
                                        // same placeholder.
                                        bOK = true;
                                        if (object.Equals(dataOrg[j], values[j])) {
                                            continue;
                                        } else {
                                            bOK = false;
                                            break;
                                        }
                                    }
                                } else {
                                    if (j == 5) {  // Querschnitt gleich
                                        bOK = true;

                                        // Slot 0 holds the WY parameter and slot 1 holds HZ. A
                                        // node lacking both never matches; a node lacking only one
                                        // has that dimension taken as 0.
                                        List<ParameterW> querschnittOrg = dataOrg[j] as List<ParameterW>;
                                        List<ParameterW> querschnitt = values[j] as List<ParameterW>;
                                        if (querschnittOrg == null || querschnitt == null) {
                                            bOK = false;
                                            break;
                                        } else if ((querschnittOrg[0] == null && querschnittOrg[1] == null) || (querschnitt[0] == null && querschnitt[1] == null)) {
                                            bOK = false;
                                            break;
                                        } else {
                                            double widOrg = 0, hiOrg = 0, wid = 0, hi = 0;
                                            if (querschnittOrg[0] != null) {
                                                widOrg = querschnittOrg[0].dVal;
                                            }
                                            if (querschnittOrg[1] != null) {
                                                hiOrg = querschnittOrg[1].dVal;
                                            }
                                            if (querschnitt[0] != null) {
                                                wid = querschnitt[0].dVal;
                                            }
                                            if (querschnitt[1] != null) {
                                                hi = querschnitt[1].dVal;
                                            }
                                            if (!isCrossSectionSame(widOrg, hiOrg, wid, hi)) {
                                                bOK = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The reference element is boxed regardless of the attribute result, for
                        // example when no item is ticked.
                        if (objID == selectedID) {
                            bOK = true;
                        }

                        if (bOK) {
                            mMdiParent.D3DModelCache.SetBoxElement(eBoxTypes.Ncm, new VecXYZ(), objID, mMdiParent.mProject.defaultValues.mBorderThickness);
                        }
                    }
                }
                mMdiParent.view.RefreshBoxes();
                // The status bar shows the count from countBoxElements after the rebuild.
                mMdiParent.SetStatusBarText_Function(mMdiParent.StrMan.FindStringByKey("BauT-Ausw") + "  -  " + mMdiParent.StrMan.FindStringByKey("CountSelElem") + " " + mMdiParent.countBoxElements);
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Reads the attributes of node nId in the slot order the list items use. Returns null when
        /// the node cannot be made current or a read throws. Calling it changes the tree's current
        /// node.
        /// </summary>
        private List<object> getInfos(int nId) {
            try {
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(nId)) {
                    return null;
                }
                List<object> values = new List<object>();
                values.Add(mMdiParent.NcTree.NODE_GetName());
                values.Add(mMdiParent.NcTree.NODE_GetMachineNumber());

                AttributeW attri = mMdiParent.NcTree.NODE_AttribGet("Material");
                AttributeW visumaterial = mMdiParent.NcTree.NODE_AttribGet("VisuMat");
                if (attri != null) {
                    values.Add(attri.cVal);
                } else {
                    values.Add("");
                }



                // CNC_Pos takes precedence over CNC_Text. When neither exists, the int -1 is
                // stored, which hilightObjs treats as unnumbered; SLI_Pos below works the same
                // way.
                AttributeW attri2NC = mMdiParent.NcTree.NODE_AttribGet("CNC_Pos");
                AttributeW attri2NCText = mMdiParent.NcTree.NODE_AttribGet("CNC_Text");
                if (attri2NC != null) {
                    values.Add(attri2NC.cVal);
                } else if (attri2NCText != null) {
                    values.Add(attri2NCText.cVal);
                } else {
                    values.Add(-1);
                }

                AttributeW attri2List = mMdiParent.NcTree.NODE_AttribGet("SLI_Pos");
                if (attri2List != null) {
                    values.Add(attri2List.cVal);
                } else {
                    values.Add(-1);
                }

                // Both entries are kept even when null, so hilightObjs can always index slots 0
                // and 1.
                List<ParameterW> parsCrossSection = new List<ParameterW>();
                parsCrossSection.Add(mMdiParent.NcTree.NODE_ParameterGet("WY"));
                parsCrossSection.Add(mMdiParent.NcTree.NODE_ParameterGet("HZ"));
                values.Add(parsCrossSection);

                // A missing length is stored as null. Two nodes without a length therefore count
                // as equal in length.
                ParameterW parLen = mMdiParent.NcTree.NODE_ParameterGet("LX");
                if (parLen != null) {
                    values.Add(parLen.dVal);
                } else {
                    values.Add(null);
                }
                return values;
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// A candidate with both dimensions at 0 never matches. Otherwise both dimensions must lie
        /// within 1e-6 of the reference: width 100 and height 200 match 100 and 200.0000005, but
        /// not 100 and 200.01.
        /// </summary>
        private bool isCrossSectionSame(double widOrg, double hiOrg, double wid, double hi) {
            try {
                if (wid == 0 && hi == 0) {
                    return false;
                }

                if (Math.Abs(wid - widOrg) < 0.000001 && Math.Abs(hi - hiOrg) < 0.000001) {
                    return true;
                }

            } catch (Exception ex) {
                Globals.AddError(ex);
            }
            return false;
        }

    }
}
