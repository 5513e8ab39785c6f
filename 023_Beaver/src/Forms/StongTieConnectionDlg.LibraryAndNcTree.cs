/*
 * Fills the connection dialog from an XML library of connection types and sizes, and builds, shows
 * and writes back a buffered NC tree with one logical client per selected component.
 * LoadBibliothek picks one library entry by type name and size, copies its values into the input
 * controls, and then replays their handlers through UpdateInputBoxes so the dialog reacts as if
 * each value had been entered. CreateNcTreeBuffer fills mCntCompo, mCompoIDs, mBufferIDs and
 * mCompoDirs, and in each array index i stands for the same component; the two replace methods
 * read these arrays, so the buffer must be created first. ReplaceComponents swaps each buffered
 * subtree into the parent's NC tree with undo and numbering, or hands over to
 * ReplaceComponentsForAllplan, which replaces in the project tree without undo, when there is no
 * MDI parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using BeaverDll.Common;
using Beaver.Common;
using Beaver.Undo;

namespace Beaver.Forms
{
	public partial class StongTieConnectionDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Path of the library file: the fixed file name is appended directly to the string form of
        /// Globals.standardPath, with no separator added, so that string must already end in one.
        /// </summary>
        private string BibliothekFilePath
        {
            get { return Globals.standardPath.ToString() + "StongTieConnections.xml"; }
        }

		#region Load Part
		///<summary>Auslesen der Bibliothek</summary>
		private void LoadBibliothek( string Typname, double dSize)
		{

            // Among the root's children named Typname, a lone entry is taken whatever its size;
            // otherwise the first entry whose Size lies within 0.01 of dSize is taken. Example:
            // entries of size 10, 12 and 14 with dSize 12.004 load the second entry, and the third
            // is skipped. Fields missing from the chosen entry leave their controls as they were.
            XmlDocument doc = new XmlDocument();
            // The file is read again on every call, and XmlDocument.Load throws if it is missing
            // or not well formed; nothing in this method catches that.
            doc.Load( BibliothekFilePath); 

            // Without a Verbindungssysteme root element nothing is loaded, and the dialog keeps
            // its current values.
            XmlNode myBaseNode = doc.SelectSingleNode("Verbindungssysteme");
            if (myBaseNode != null)
            {
                // Typname is used directly as the XPath expression, so it must be a valid element
                // name; an unknown name yields no entries and the loop body never runs.
                XmlNodeList sectionNodes = myBaseNode.SelectNodes(Typname);
                // A NodeCount below 2 makes a single entry match any requested size.
                int NodeCount = sectionNodes.Count;
                bool bFound = false;

                foreach (XmlNode sectionNode in sectionNodes)
                {
                    if (sectionNode == null) continue;

                    //- Parameter für Suche Größe
                    XmlNode typeSizeNode = sectionNode.SelectSingleNode("Size");
                    // A missing Size element counts as 0.0, so such an entry matches a requested
                    // size of 0.0.
                    double TypeSize = 0.0;
                    if (typeSizeNode != null) TypeSize = DefaultValues.ToDouble(typeSizeNode.InnerText);
                    // The size is read before this check, but once an entry is loaded all later
                    // ones are skipped, so with duplicate sizes the first entry in document order
                    // wins.
                    if (bFound) continue;   // gewünschte Connection ist schon geladen

                    // The 0.01 tolerance absorbs rounding between the requested size and the
                    // stored text: 12.0 matches 12.005 but not 12.02.
                    if (NodeCount < 2 || Math.Abs(TypeSize - dSize) < .01)
                    {
                        //- Gesuchte Connection ist vorhanden
                        XmlNode typicalJointNode = sectionNode.SelectSingleNode("TypicalJoint");
                        if (typicalJointNode != null) checkBoxTypicalJoint.Checked = (bool)DefaultValues.ToBool(typicalJointNode.InnerText);
                        XmlNode turnSlotNode = sectionNode.SelectSingleNode("TurnSlot");
                        if (turnSlotNode != null) checkBoxTurnSlot.Checked = (bool)DefaultValues.ToBool(turnSlotNode.InnerText);
                        XmlNode aB1Node = sectionNode.SelectSingleNode("Boring_aB1");
                        if (aB1Node != null) doubleBoxaB1.dValue = DefaultValues.ToDouble(aB1Node.InnerText);
                        XmlNode aB2Node = sectionNode.SelectSingleNode("Boring_aB2");
                        if (aB2Node != null) doubleBoxaB2.dValue = DefaultValues.ToDouble(aB2Node.InnerText);
                        XmlNode aB3Node = sectionNode.SelectSingleNode("Boring_aB3");
                        if (aB3Node != null) doubleBoxaB3.dValue = DefaultValues.ToDouble(aB3Node.InnerText);
                        XmlNode aB4Node = sectionNode.SelectSingleNode("Boring_aB4");
                        if (aB4Node != null) doubleBoxaB4.dValue = DefaultValues.ToDouble(aB4Node.InnerText);
                        XmlNode aB5Node = sectionNode.SelectSingleNode("Boring_aB5");
                        if (aB5Node != null) doubleBoxaB5.dValue = DefaultValues.ToDouble(aB5Node.InnerText);
                        XmlNode aBl1Node = sectionNode.SelectSingleNode("Boring_aBl1");
                        if (aBl1Node != null) doubleBoxaBl1.dValue = DefaultValues.ToDouble(aBl1Node.InnerText);
                        XmlNode aBl2Node = sectionNode.SelectSingleNode("Boring_aBl2");
                        if (aBl2Node != null) doubleBoxaBl2.dValue = DefaultValues.ToDouble(aBl2Node.InnerText);
                        XmlNode aBl3Node = sectionNode.SelectSingleNode("Boring_aBl3");
                        if (aBl3Node != null) doubleBoxaBl3.dValue = DefaultValues.ToDouble(aBl3Node.InnerText);
                        XmlNode aBl4Node = sectionNode.SelectSingleNode("Boring_aBl4");
                        if (aBl4Node != null) doubleBoxaBl4.dValue = DefaultValues.ToDouble(aBl4Node.InnerText);
                        XmlNode aBl5Node = sectionNode.SelectSingleNode("Boring_aBl5");
                        if (aBl5Node != null) doubleBoxaBl5.dValue = DefaultValues.ToDouble(aBl5Node.InnerText);
                        XmlNode aBo1Node = sectionNode.SelectSingleNode("Boring_aBo1");
                        if (aBo1Node != null) doubleBoxaBo1.dValue = DefaultValues.ToDouble(aBo1Node.InnerText);
                        XmlNode aBo2Node = sectionNode.SelectSingleNode("Boring_aBo2");
                        if (aBo2Node != null) doubleBoxaBo2.dValue = DefaultValues.ToDouble(aBo2Node.InnerText);
                        XmlNode aBo3Node = sectionNode.SelectSingleNode("Boring_aBo3");
                        if (aBo3Node != null) doubleBoxaBo3.dValue = DefaultValues.ToDouble(aBo3Node.InnerText);
                        XmlNode aBo4Node = sectionNode.SelectSingleNode("Boring_aBo4");
                        if (aBo4Node != null) doubleBoxaBo4.dValue = DefaultValues.ToDouble(aBo4Node.InnerText);
                        XmlNode aBo5Node = sectionNode.SelectSingleNode("Boring_aBo5");
                        if (aBo5Node != null) doubleBoxaBo5.dValue = DefaultValues.ToDouble(aBo5Node.InnerText);

                        XmlNode aFqNode = sectionNode.SelectSingleNode("CrossMeasure_aFq");
                        if (aFqNode != null) doubleBoxaFq.dValue = DefaultValues.ToDouble(aFqNode.InnerText);
                        XmlNode tA1Node = sectionNode.SelectSingleNode("DepthReduction_tA1");
                        if (tA1Node != null) doubleBoxtA1.dValue = DefaultValues.ToDouble(tA1Node.InnerText);
                        XmlNode tA2Node = sectionNode.SelectSingleNode("DepthReduction_tA2");
                        if (tA2Node != null) doubleBoxtA2.dValue = DefaultValues.ToDouble(tA2Node.InnerText);
                        XmlNode dBNode = sectionNode.SelectSingleNode("DiameterBoring_dB");
                        if (dBNode != null) doubleBoxDiameterdB.dValue = DefaultValues.ToDouble(dBNode.InnerText);
                        XmlNode d1Node = sectionNode.SelectSingleNode("EdgeSpacing_d1");
                        if (d1Node != null) doubleBoxd1.dValue = DefaultValues.ToDouble(d1Node.InnerText);
                        XmlNode d2Node = sectionNode.SelectSingleNode("EdgeSpacing_d2");
                        if (d2Node != null) doubleBoxd2.dValue = DefaultValues.ToDouble(d2Node.InnerText);
                        XmlNode hFpNode = sectionNode.SelectSingleNode("FlangeHeight_hFp");
                        if (hFpNode != null) doubleBoxhFp.dValue = DefaultValues.ToDouble(hFpNode.InnerText);

                        XmlNode lFpNode = sectionNode.SelectSingleNode("FlangeLength_lFp");
                        if (lFpNode != null) doubleBoxlFp.dValue = DefaultValues.ToDouble(lFpNode.InnerText);
                        XmlNode dFpNode = sectionNode.SelectSingleNode("FlangeThickness_dFp");
                        if (dFpNode != null) doubleBoxdFp.dValue = DefaultValues.ToDouble(dFpNode.InnerText);
                        XmlNode hA2Node = sectionNode.SelectSingleNode("HeightReduction_hA2");
                        if (hA2Node != null) doubleBoxhA2.dValue = DefaultValues.ToDouble(hA2Node.InnerText);
                        XmlNode aFuNode = sectionNode.SelectSingleNode("JointWidth_aFu");
                        if (aFuNode != null) doubleBoxaFu.dValue = DefaultValues.ToDouble(aFuNode.InnerText);

                        XmlNode aSlNode = sectionNode.SelectSingleNode("LengthSlot_aSl");
                        if (aSlNode != null) doubleBoxaSl.dValue = DefaultValues.ToDouble(aSlNode.InnerText);
                        XmlNode aFoNode = sectionNode.SelectSingleNode("SpacingMetalCross_aFo");
                        if (aFoNode != null) doubleBoxaFo.dValue = DefaultValues.ToDouble(aFoNode.InnerText);
                        XmlNode aFlNode = sectionNode.SelectSingleNode("SpacingMetalLength_aFl");
                        if (aFlNode != null) doubleBoxaFl.dValue = DefaultValues.ToDouble(aFlNode.InnerText);
                        XmlNode hSpNode = sectionNode.SelectSingleNode("StickHeight_hSp");
                        if (hSpNode != null) doubleBoxhSp.dValue = DefaultValues.ToDouble(hSpNode.InnerText);
                        XmlNode lSpNode = sectionNode.SelectSingleNode("StickLength_lSp");
                        if (lSpNode != null) doubleBoxlSp.dValue = DefaultValues.ToDouble(lSpNode.InnerText);
                        XmlNode dSpNode = sectionNode.SelectSingleNode("StickThickness_dSp");
                        if (dSpNode != null) doubleBoxdSp.dValue = DefaultValues.ToDouble(dSpNode.InnerText);
                        XmlNode tSizeNode = sectionNode.SelectSingleNode("TypeSize");
                        // The TypeSize element fills doubleBoxTypSize; it is separate from the
                        // Size element used for matching and for the status text.
                        if (tSizeNode != null) doubleBoxTypSize.dValue = DefaultValues.ToDouble(tSizeNode.InnerText);
                        XmlNode bA1Node = sectionNode.SelectSingleNode("WidthReduction_bA1");
                        if (bA1Node != null) doubleBoxbA1.dValue = DefaultValues.ToDouble(bA1Node.InnerText);
                        XmlNode bA2Node = sectionNode.SelectSingleNode("WidthReduction_bA2");
                        if (bA2Node != null) doubleBoxbA2.dValue = DefaultValues.ToDouble(bA2Node.InnerText);
                        XmlNode bSNode = sectionNode.SelectSingleNode("WidthSlot_bS");
                        if (bSNode != null) doubleBoxbS.dValue = DefaultValues.ToDouble(bSNode.InnerText);

                        XmlNode amountColsNode = sectionNode.SelectSingleNode("AmountColumns");
                        // Column and line counts go through DefaultValues.ToInt before being
                        // stored as doubles in their boxes.
                        if (amountColsNode != null) doubleBoxColumns.dValue = (double)DefaultValues.ToInt(amountColsNode.InnerText);
                        XmlNode amountLinesNode = sectionNode.SelectSingleNode("AmountLines");
                        if (amountLinesNode != null) doubleBoxLines.dValue = (double)DefaultValues.ToInt(amountLinesNode.InnerText);

                        XmlNode constructionNode = sectionNode.SelectSingleNode("ConstructionSingleDouble");
                        if (constructionNode != null)
                        {
                            // The raw value is kept in miConstructionSingleDouble; 0 checks the
                            // single and 1 the double radio button, and any other value leaves
                            // both buttons as they were.
                            miConstructionSingleDouble = (int)DefaultValues.ToInt(constructionNode.InnerText);
                            if (miConstructionSingleDouble == 0) radioButtonSingle.Checked = true;
                            else if (miConstructionSingleDouble == 1) radioButtonDouble.Checked = true;
                        }

                        XmlNode noteNode = sectionNode.SelectSingleNode("Bemerkung");
                        if (noteNode != null) textBoxBemerkung.Text = noteNode.InnerText;

                        // Unlike the other fields, the extras list is cleared first, so an entry
                        // without ExtrasListBox elements leaves it empty; entries with empty text
                        // are skipped.
                        listBoxExtras.Items.Clear();
                        XmlNodeList extrasList = sectionNode.SelectNodes("ExtrasListBox");
                        string sExtra = "";
                        foreach (XmlNode node in extrasList)
                        {
                            sExtra = node.InnerText;
                            if (sExtra.Length > 0)
                                listBoxExtras.Items.Add(sExtra);
                        }

                        // The type name box shows Typname exactly as passed, and the status line
                        // reports the Size element's value, not TypeSize.
                        textBoxTypName.Text = Typname;
                        labelStatus.Text = "Loading successful: " + Typname + " Size " + TypeSize;
                        // Runs only after every control is set, so the replayed handlers see the
                        // whole loaded entry rather than a mix of old and new values.
                        UpdateInputBoxes();
                        bFound = true;

                        // On the first call no InvalidateBuffer happens here; every later
                        // successful load calls it after the values change.
                        if (!mbFirstCall)
                            InvalidateBuffer();
                    }
                    else if (dSize == 0.0)
                    { // nach Typname gesucht
                        // Reached for an entry that does not match while no size was requested:
                        // the Size of the first Typname entry is selected in comboBoxSize, and the
                        // status shows mStringMan.sel.Gross_Sel. With several non-matching entries
                        // this runs once per entry, with the same result each time.
                        double typSize = 0.0;
                        if (myBaseNode != null)
                        {
                            XmlNode typNode = myBaseNode.SelectSingleNode(Typname);
                            if (typNode != null)
                            {
                                XmlNode sizeNode = typNode.SelectSingleNode("Size");
                                if (sizeNode != null) typSize = DefaultValues.ToDouble(sizeNode.InnerText);
                            }
                        }
                        // A size is selected only for a nonempty type name and a nonzero size, so
                        // an entry without Size changes only the status text.
                        if (Typname.Length != 0 && typSize != 0.0) comboBoxSize.SelectedItem = typSize;
                        labelStatus.Text = mStringMan.sel.Gross_Sel;
                    }
                }
            }
		}

        /// <summary>
        /// Calls the leave handler of each double box and the single radio button's CheckedChanged
        /// handler with a null sender and null event args, so those handlers must not use either
        /// argument.
        /// </summary>
        private void UpdateInputBoxes()
        {
            doubleBoxaB1_Leave(null, null);
            doubleBoxaB2_Leave(null, null);
            doubleBoxaB3_Leave(null, null);
            doubleBoxaB4_Leave(null, null);
            doubleBoxaB5_Leave(null, null);
            doubleBoxaBl1_Leave(null, null);
            doubleBoxaBl2_Leave(null, null);
            doubleBoxaBl3_Leave(null, null);
            doubleBoxaBl4_Leave(null, null);
            doubleBoxaBl5_Leave(null, null);
            doubleBoxaBo1_Leave(null, null);
            doubleBoxaBo2_Leave(null, null);
            doubleBoxaBo3_Leave(null, null);
            doubleBoxaBo4_Leave(null, null);
            doubleBoxaBo5_Leave(null, null);
            doubleBoxaFl_Leave(null, null);
            doubleBoxaFo_Leave(null, null);
            doubleBoxaFq_Leave(null, null);
            doubleBoxaFu_Leave(null, null);
            doubleBoxaSl_Leave(null, null);
            doubleBoxbA1_Leave(null, null);
            doubleBoxbA2_Leave(null, null);
            doubleBoxbS_Leave(null, null);
            doubleBoxColumns_Leave(null, null);
            doubleBoxd1_Leave(null, null);
            doubleBoxd2_Leave(null, null);
            doubleBoxdFp_Leave(null, null);
            doubleBoxDiameterdB_Leave(null, null);
            doubleBoxdSp_Leave(null, null);
            doubleBoxhA2_Leave(null, null);
            doubleBoxhFp_Leave(null, null);
            doubleBoxhSp_Leave(null, null);
            doubleBoxlFp_Leave(null, null);
            doubleBoxLines_Leave(null, null);
            doubleBoxlSp_Leave(null, null);
            doubleBoxtA1_Leave(null, null);
            doubleBoxtA2_Leave(null, null);
            doubleBoxTypSize_Leave(null, null);
            // Called even when the loaded entry had no ConstructionSingleDouble element, so the
            // radio handler also runs on the unchanged buttons.
            radioButtonSingle_CheckedChanged(null, null);
        }


        #endregion Load Part

        #region overriden some functions/methods from ComponentPreviewBaseDlg

        // gerufnene von OK Button
        protected override bool CreateNcTreeBuffer()
        {
            try
            {
                // The count and all three arrays are rebuilt from boxCollection on every call, so
                // IDs from an earlier buffer are discarded; index i always refers to
                // boxCollection[i].
                mCntCompo = mSolidModel.boxCollection.Count;
                mCompoIDs = new int[mCntCompo];
                mBufferIDs = new int[mCntCompo];

                mCompoDirs = new BeaverDll.Common.EqPlane[mCntCompo];

                // create a new tree buffer
                SetBufferTree(new MCppLink.NCTreeStructW(true));   // that saves memory, avoids reallocation

                for (int i = 0; i != mCntCompo; ++i)
                {
                    mCompoIDs[i] = mSolidModel.boxCollection[i].mTreeID;

                    // These two calls set which project-tree node is current, and the matrix for
                    // the new logical client is read from that current node, so they must come
                    // before the insert.
                    ProjectTree().NODE_SetAsCurrent(mCompoIDs[i]);
                    ProjectTree().NODE_ClientParentAsCurrent();
                    mCompoDirs[i] = mSolidModel.boxCollection[i].mIdentPoint;
                    // The returned buffer node ID is stored per component; the replace methods
                    // later skip components whose entry here is negative.
                    mBufferIDs[i] = TBuffer().BOUGH_InsertNode(TBuffer().NODE_CreateLogicalClient(0,
                                                            "", ProjectTree().NODE_GetCurrentMatrix()),
                                                            true, ProjectTree(), mCompoIDs[i]);
                }

                // With three components the target becomes mBufferIDs[2] and mCompoDirs[2]; with
                // one component, mTargetID and mTargetPlane keep whatever values they had before.
                if (mCntCompo > 1)
                {
                    mTargetID = mBufferIDs[mCntCompo - 1];
                    mTargetPlane = mCompoDirs[mCntCompo - 1];
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one after the arrays are only partly filled, is logged
                // and reported as false.
                Globals.AddError(ex);
                return false;
            }
        }


        protected override void ShowNcTree(bool bSetZoom)
        {
            // mDoNotCompute suppresses drawing entirely, and without a buffer nothing is drawn
            // either.
            if (mDoNotCompute) return;
            if (TBuffer() != null)
            {
                if (mChildView == null)
                {
                    // Without a child view there is no camera to copy, so the centre and angles
                    // are passed as null and the zoom as 0.0f.
                    beaverView3DControl1.ShowNcTree(TBuffer(), null, null, 0.0f);
                }
                else if (bSetZoom)
                {
                    mChildView.GetZoomFactor();
                    // With bSetZoom the viewing angles come from the child view, and the zoom is
                    // fixed at 5.0f around mModelCenter.
                    VisualAngles visualDirection = mChildView.GetVisualAngles();

                    beaverView3DControl1.ShowNcTree(TBuffer(), mModelCenter,
                                                    visualDirection, 5.0f);
                }
                else
                {
                    // Otherwise the control's current zoom and direction are passed back, so the
                    // camera stays where the user left it while the tree content changes.
                    float fZoomFactor = beaverView3DControl1.zoomFactor;
                    VisualAngles visualDirection = beaverView3DControl1.visualDirection;
                    beaverView3DControl1.ShowNcTree(TBuffer(), mModelCenter, visualDirection, fZoomFactor);
                }

                // Runs after each of the three drawing paths.
                beaverView3DControl1.RefreshBoxes();
            }
        }




        // Wenn Preview Dialog ohne Parent Window aufgerufen wurde
        protected override void ReplaceComponentsForAllplan()
        {
            // When bInvalidateBuffer is set, InvalidateBuffer runs before any buffered subtree is
            // copied out.
            if (bInvalidateBuffer) InvalidateBuffer();

            // Relies on mCntCompo and mBufferIDs as filled by CreateNcTreeBuffer.
            int cnt = mCntCompo;

            for (int i = 0; i != cnt; ++i)
            {
                if (mBufferIDs[i] >= 0)
                {
                    // The target tree ID is looked up through ViewManager by component index and
                    // mSolidModel, not taken from mCompoIDs.
                    int treeID = ViewManager.GetBoxTreeID(i, mSolidModel);

                    bool result = ProjectTree().BOUGH_Replace(treeID, TBuffer(), mBufferIDs[i]);

                    // Solids are computed only after a successful replace; if the compute fails,
                    // the replaced tree stays but no view objects are created. No undo is recorded
                    // on this path.
                    if (result && ProjectTree().SOLID_Compute(treeID))
                    {
                        int icnt = ProjectTree().SOLID_CollectionCreate(treeID);
                        for (int j = 0; j != icnt; ++j)
                        {
                            // j runs over the icnt solids of the collection just created for
                            // treeID.
                            BeaverDll.View3D.XModel.MBaseObj newObj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(ProjectTree(), j);
                            if (newObj != null)
                                newObj.mIsActiveToView = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With a parent window this path snapshots each subtree for undo, replaces it, adds the
        /// new view objects to the parent's replace list and then renumbers; without one it falls
        /// back to the project-tree path.
        /// </summary>
        protected override void ReplaceComponents()
        {
            if (mMdiParent == null)
            {
                ReplaceComponentsForAllplan();
                return;
            }

            if (bInvalidateBuffer) InvalidateBuffer();

            UndoBaseObj undo = new UndoBaseObj();
            // The undo entry is labelled with the dialog's caption.
            undo.text = Text;

            //--- Undo Objekt erzeugen
            UndoNcTreeObj undoNC = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);

            int cnt = mCntCompo;

            for (int i = 0; i != cnt; ++i)
            {
                if (mBufferIDs[i] >= 0)
                {
                    int treeID = mMdiParent.view.GetBoxTreeID(i);

                    // The old subtree is copied into a separate tree before BOUGH_Replace, because
                    // after the replace the parent tree holds only the new content.
                    MCppLink.NCTreeStructW oldTree = new MCppLink.NCTreeStructW(false);
                    int oldID = oldTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, treeID);

                    bool result = mMdiParent.NcTree.BOUGH_Replace(treeID, TBuffer(), mBufferIDs[i]);

                    // The old subtree is recorded once per component, as soon as its replace
                    // succeeds, whatever its solids give. A component whose replace fails adds
                    // nothing to undo.
                    if (result)
                        undoNC.AddPartialTree(oldTree, oldID, treeID);

                    if (result && mMdiParent.NcTree.SOLID_Compute(treeID))
                    {
                        int icnt = mMdiParent.NcTree.SOLID_CollectionCreate(treeID);
                        for (int j = 0; j != icnt; ++j)
                        {
                            BeaverDll.View3D.XModel.MBaseObj newObj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(mMdiParent.NcTree, j);
                            if (newObj != null)
                            {
                                newObj.mIsActiveToView = true;
                                // Unlike the Allplan path, each new object is also queued in the
                                // parent view's replace list.
                                mMdiParent.view.AddTesselObjToReplaceList(newObj);
                            }
                        }
                    }
                }
            }

            // Nummerierung
            for (int i = 0; i < cnt; ++i)
            {
                // Numbering runs in a separate pass after all replacements and is given the buffer
                // IDs, for every component with a non-negative buffer ID.
                if (mBufferIDs[i] >= 0)
                {
                    mMdiParent.project.RoofNumbersAutoCut(mBufferIDs[i]);
                }
            }

            //--- Undo Objekt an MdiParent senden
            if (!undoNC.disposed)
                undo.AddPartial(undoNC);
            // The undo group reaches the parent only if it is not disposed, and the NC-tree part
            // is added to it only under the same condition.
            if (!undo.disposed)
                mMdiParent.AddUndo(undo);
        }

        #endregion overriden some functions from ComponentPreviewBaseDlg
	}
}
