/*
 * Saves and restores the machine-export dialog settings in MachineSelectDlg.xml. It builds the
 * preselection tree of project, storeys, sections and layers, fills the details list, and writes
 * or clears the CNC_* build attributes on the project tree for checked sections.
 * preSelTree.Nodes[0] holds the project branch, and Nodes[1], when present, holds the layer or
 * package branch; each node's Tag is a NodeDetails whose mListItems entries 0 to 4 match the five
 * columns made by CreateDetailsListHeader. BuildPreviewSelectionTree has to run before
 * BuildDetailsList, which walks Nodes[0] in the same order in which Index was counted. Most
 * ProjectTree calls act on its current node, so the current node is moved before attributes are
 * read or written, and most methods log exceptions through Globals.AddError instead of rethrowing
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using System.Drawing;

namespace Beaver.Forms.Generell
{
	public partial class BuildMachineListDlg : BeaverBaseForm
	{
        /// <summary>
        /// Releases the designer components only on an explicit dispose; the base class disposal
        /// runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region initialization
        /// <summary>
        /// Copies the state of the option controls into mDefaults and serializes it to standardPath
        /// + XmlFiles\MachineSelectDlg.xml, the same file FromStandard reads back. Any failure is
        /// logged, and the writer is closed in finally whether or not serializing succeeded.
        /// </summary>
        protected override void SaveStandard()
		{
			StreamWriter sW = null;
			try
			{
				mDefaults.mMachineExportType = GetMachineExportType();
		        mDefaults.mMarkingsToKerfs = radioBtnAllMarkKerv.Checked;
		        mDefaults.mAngleMarkingsToKerfs = radioBtnAngleMarkKerv.Checked;
		        mDefaults.mAllChipfree = cBoxAllChipfree.Checked;
		        mDefaults.mCompleteWork = chbCompleteWork.Checked;
		        mDefaults.mbBohringRafter = checkBoxRafterBohring.Checked;
		        mDefaults.mbBohringRidge = checkBoxRafterRidgeLap.Checked;
				mDefaults.mWithLogcabin = chbLogcabin.Checked;
		        mDefaults.mWithPillar = chbPillar.Checked;
		        mDefaults.mWithPlate = chbPlate.Checked;
		        mDefaults.mWithWallBatten = chbLayerBatten.Checked;
		        mDefaults.mWithWallBoard = chbLayerBoard.Checked;
				mDefaults.mWithBoard_Groove = chbBoard_Groove.Checked;
		        mDefaults.mWithRafterDoubler = chBRafterDoubler.Checked;
		        mDefaults.mWithSolidWoodPlate = chbSolidWoodPlate.Checked;
		        mDefaults.mLabelPosNumber = chbLabelPosNum.Checked;
		        mDefaults.mLabelPckNumber = chbLabelPckNum.Checked;
		        mDefaults.mLabelNote = chbLabelNote.Checked;
		        // The three label-side buttons are tested in turn, so a later checked button
		        // overrides an earlier one; if none is checked, mLabelSide keeps the value it
		        // already had.
		        if (this.rdbLabelOnAutoSide.Checked)
		        {
		            mDefaults.mLabelSide = eSideAuto.automatisch;
		        }
		        if (this.rdbLabelOnMinSide.Checked)
		        {
		            mDefaults.mLabelSide = eSideAuto.minimum;
		        }
		        if (this.rdbLabelOnMaxSide.Checked)
		        {
		            mDefaults.mLabelSide = eSideAuto.maximum;
		        }
		        mDefaults.mdDepthKerf = doubleBoxDepthKerf.dValue;
		        mDefaults.mdRidgeBohrDia = doubleBoxRidgeBohrDia.dValue;
		        mDefaults.mDrillDiameterKerv = dbDrillDiameterKerv.dValue;
		        mDefaults.mTextHeight = dbTextHeight.dValue;
		        mDefaults.mTextDistance = dbTextDistance.dValue;
		        mDefaults.mPartOffset = dbPartOffset.dValue;
		        mDefaults.mdCu = dbDeltaContourTyrol.dValue;
		        mDefaults.mdCv = dbDeltaLapTyrol.dValue;
		        mDefaults.mdMinNailing1 = dbMinNailing1.dValue;
		        mDefaults.mdMinNailing2 = dbMinNailing2.dValue;
		        mDefaults.mdToolDiameter = dbToolDiameter.dValue;
		        mDefaults.mSawContour = chbSawContour.Checked;
		        mDefaults.mOutlineMilling = chbOutlineMilling.Checked;
		        mDefaults.mApertureSeparation = chbApertureSeparation.Checked;
		        mDefaults.mUse_K2_Mac_Tirol = chbK2_Macro_Tirol.Checked;
		        mDefaults.mNoAngleMarking = chbNoAngleMarking.Checked;
		        mDefaults.mMarkNumbering = chbMarkNumbering.Checked;
                // The serializer type here has to match the one used in FromStandard, or the saved
                // file cannot be read back into mDefaults.
                XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.MachineSelectDlg));
				// The second argument false makes the writer truncate an existing file instead of
				// appending to it.
				sW = new StreamWriter((Globals.standardPath + "XmlFiles\\MachineSelectDlg.xml"), false);
				serializer.Serialize(sW, mDefaults);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
            finally
			{
				if (sW != null)
					sW.Close();
			}
		}

        /// <summary>
        /// Restores the dialog from the XML written by SaveStandard. Without the file the controls
        /// keep their designer values; if deserializing throws, the error is logged and both
        /// mDefaults and the controls stay unchanged, since mDefaults is only replaced after a
        /// successful read.
        /// </summary>
        protected override void FromStandard()
        {
            FileStream fs = null;
            try
            {
		        if( !File.Exists( Globals.standardPath + "XmlFiles\\MachineSelectDlg.xml" ) )
			        return;
                XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.MachineSelectDlg));
                // FileMode.Open needs an existing file, which the check above ensures; the stream
                // is closed in finally.
                fs = new FileStream(Globals.standardPath + "XmlFiles\\MachineSelectDlg.xml", FileMode.Open);
                mDefaults = (Beaver.Forms.Defaults.MachineSelectDlg)serializer.Deserialize(fs);
                
                // Values not listed here, such as none, select the K1 button.
                switch (mDefaults.mMachineExportType)
		        {
		            case eMachineExportType.eMachineBF_K2_5:
		                radioButtonHundeggerK2_5.Checked = true;
		                break;
		            case eMachineExportType.eMachineBF_K2:
		                radioButtonHundeggerK2.Checked = true;
		                break;
		            case eMachineExportType.eMachineBF_K1:
		                radioButtonHundeggerK1.Checked = true;
		                break;
		            case eMachineExportType.eMachineSchmidler:
		                this.rBtnSchmidlerABB.Checked = true;
		                break;
		            case eMachineExportType.eMachineKruesi:
		                this.rBtnKruesiABB.Checked = true;
		                break;
		            case eMachineExportType.eMachineAuer:
		                this.rdbAuer.Checked = true;
		                break;
                    case eMachineExportType.eMachineBTL:
                        this.rdbBTL.Checked = true;
                        break;
                    case eMachineExportType.eMachineCambium:
                        this.rdbCambium.Checked = true;
                        break;
                    case eMachineExportType.eMachineBTL_4:
                        this.rdbBTL_4.Checked = true;
                        break;
                    case eMachineExportType.eMachineWoodTec:
                        this.rdbWuP.Checked = true;
                        break;
                    case eMachineExportType.eMachineWuP_2:
                        this.rdbWuP_2.Checked = true;
                        break;
		            default:
		                radioButtonHundeggerK1.Checked = true;
		                break;
		        }
				// Only one kerf option can be shown: mMarkingsToKerfs wins over
				// mAngleMarkingsToKerfs, and with both false the no-kerf button is selected.
				if (mDefaults.mMarkingsToKerfs)
				{
					radioBtnAllMarkKerv.Checked = true;
                }
                else if (mDefaults.mAngleMarkingsToKerfs)
                {
                    radioBtnAngleMarkKerv.Checked = true;
                }
                else
                {
                    radioBtnNoKerv.Checked = true;
                }
				cBoxAllChipfree.Checked = mDefaults.mAllChipfree;
				chbCompleteWork.Checked = mDefaults.mCompleteWork;
				checkBoxRafterRidgeLap.Checked = mDefaults.mbBohringRidge;
				checkBoxRafterBohring.Checked = mDefaults.mbBohringRafter;
				chbLabelPosNum.Checked = mDefaults.mLabelPosNumber;
                chbLabelPckNum.Checked = mDefaults.mLabelPckNumber;
                chbLabelNote.Checked = mDefaults.mLabelNote;
                // Each label-side button is set from an equality test, so exactly one is checked
                // for the three known values and none for any other value.
                rdbLabelOnAutoSide.Checked = (mDefaults.mLabelSide == eSideAuto.automatisch);
		        rdbLabelOnMinSide.Checked = (mDefaults.mLabelSide == eSideAuto.minimum);
		        rdbLabelOnMaxSide.Checked = (mDefaults.mLabelSide == eSideAuto.maximum);
				chbLogcabin.Checked = mDefaults.mWithLogcabin;
				chbPillar.Checked = mDefaults.mWithPillar;
				chbPlate.Checked = mDefaults.mWithPlate;
				chbLayerBatten.Checked = mDefaults.mWithWallBatten;
				chbLayerBoard.Checked = mDefaults.mWithWallBoard;
                chbBoard_Groove.Checked = mDefaults.mWithBoard_Groove;
				chBRafterDoubler.Checked = mDefaults.mWithRafterDoubler;
				chbSolidWoodPlate.Checked = mDefaults.mWithSolidWoodPlate;
				doubleBoxDepthKerf.dValue = mDefaults.mdDepthKerf;
		        doubleBoxRidgeBohrDia.dValue = mDefaults.mdRidgeBohrDia;
		        dbDrillDiameterKerv.dValue = mDefaults.mDrillDiameterKerv;
		        dbTextHeight.dValue = mDefaults.mTextHeight;
		        dbTextDistance.dValue = mDefaults.mTextDistance;
		        dbPartOffset.dValue = mDefaults.mPartOffset;
                // A stored offset of exactly 999 disables the offset box; any other value leaves
                // it editable.
                dbPartOffset.Enabled = (mDefaults.mPartOffset == 999) ? false : true;
		        dbDeltaContourTyrol.dValue = mDefaults.mdCu;
		        dbDeltaLapTyrol.dValue = mDefaults.mdCv;
		        dbMinNailing1.dValue = mDefaults.mdMinNailing1;
		        dbMinNailing2.dValue = mDefaults.mdMinNailing2;
		        dbToolDiameter.dValue = mDefaults.mdToolDiameter;
		        chbSawContour.Checked = mDefaults.mSawContour;
		        chbOutlineMilling.Checked = mDefaults.mOutlineMilling;
		        chbApertureSeparation.Checked = mDefaults.mApertureSeparation;
		        chbK2_Macro_Tirol.Checked = mDefaults.mUse_K2_Mac_Tirol;
                chbNoAngleMarking.Checked = mDefaults.mNoAngleMarking;
		        chbMarkNumbering.Checked = mDefaults.mMarkNumbering;
		        // Has to come after the Enabled assignment above, because the checkbox mirrors
		        // that state.
		        chbPartOffsetValue.Checked = dbPartOffset.Enabled;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }
                
		/// <summary>
		/// Runs on close. It releases the 3D preview objects, and unless mbFirstCall is set, it
		/// stores the CNC numbering in one of two ways and sets DialogResult to OK. The finally
		/// block always calls the base handler and re-enables the parent's escape handling and
		/// bars, even after an error.
		/// </summary>
		protected override void FormIsClosing()
		{
			try
			{
                ChildView3D childView3D = mMdiParent.ActiveMdiChild as ChildView3D;
				if (childView3D != null)
				{
					// The temporary objects are disposed only when chbDisplayComplement is
					// cleared.
					if (!chbDisplayComplement.Checked && childView3D.SolidDevice.mTheObjectsRef != null)
					{
                        foreach (BeaverDll.View3D.XDevice.BaseObj obj in childView3D.SolidDevice.mTheObjectsRef)
                        {
                            obj.Dispose();
                        }
					}
					// The view's reference is dropped even when the objects stay displayed.
					childView3D.SolidDevice.mTheObjectsRef = null;
				}
				if (!mbFirstCall)
				{
					if (!mIsCalledFromNemetschek)
					{
						// Saves the tree next to the project file, replacing the last three
						// characters of its name with cnc, so house.abc becomes house.cnc;
						// BuildDetailsList loads this same path for change detection. The save is
						// skipped when the file name and project name have the same length.
						if (mDefaultValues.mBlockCncRenumeration && mProjekt.mFileName.Length != mProjekt.projectName.Length)
						{
							string path = mProjekt.mFileName.Remove(mProjekt.mFileName.Length - 3) + "cnc";
							ProjectTree().SaveAsXML(path);
                        }
                        //delete serial numbers when saving project opened for working at CNC position
                        mMdiParent.DiscardCncNumbers(true);
                    }
                    else
                    {
                        //write pack tables to TBGroup.xml
                        WriteTBGroupFileNEM();
                        //delete chek contents and old pack tables
                        for (int i = 0; i < mGroupsToDelete.Count; i++)
                        {
                            DeleteGroupTreeXmlFileNEM(mGroupsToDelete[i]);
                        }
                        for (int i = 0; i < mLayersToDelete.Count; i++)
                        {
                            DeleteLayerFromFileNEM(mLayersToDelete[i]);
                        }
                        //save actual serial numbers to contents.xml
                        SaveGroupTreeAsXmlNEM();
                    }
					// Reached only when none of the persistence steps above threw.
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				base.FormIsClosing();
				mMdiParent.mIsChildviewEscapeKeyAllowed = true;
				mMdiParent.SetWhatBarEnable(true, true);
			}
		}
        #endregion initialization

        #region help methodes
        /// <summary>
        /// The first checked button in this order wins. With none checked the result is
        /// wup. An exception yields none, which FromStandard shows as K1.
        /// </summary>
        private eMachineExportType GetMachineExportType()
        {
            try
            {
                if (this.radioButtonHundeggerK2_5.Checked)
                {
                    return eMachineExportType.eMachineBF_K2_5;
                }
                if (this.radioButtonHundeggerK2.Checked)
                {
                    return eMachineExportType.eMachineBF_K2;
                }
                if (this.radioButtonHundeggerK1.Checked)
                {
                    return eMachineExportType.eMachineBF_K1;
                }
                if (this.rBtnSchmidlerABB.Checked)
                {
                    return eMachineExportType.eMachineSchmidler;
                }
                if (this.rBtnKruesiABB.Checked)
                {
                    return eMachineExportType.eMachineKruesi;
                }
                if (this.rdbAuer.Checked)
                {
                    return eMachineExportType.eMachineAuer;
                }
                if (this.rdbBTL.Checked)
                {
                    return eMachineExportType.eMachineBTL;
                }
                if (this.rdbCambium.Checked)
                {
                    return eMachineExportType.eMachineCambium;
                }
                if (this.rdbBTL_4.Checked)
                {
                    return eMachineExportType.eMachineBTL_4;
                }
                if (this.rdbWuP.Checked)
                {
                    return eMachineExportType.eMachineWoodTec;
                }
                if (this.rdbWuP_2.Checked)
                {
                    return eMachineExportType.eMachineWuP_2;
                }
                //default
                return eMachineExportType.eMachineWoodTec;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return eMachineExportType.eMachineUnknown;
            }
        }

        /// <summary>
        /// Adds five columns in the order of mListItems[0] to mListItems[4]. The first two get two
        /// sevenths of the list width and the rest one seventh each, dividing first: for a width of
        /// 699 this gives (699+1)/7*2 = 200, 699/7*2 = 198, and 699/7 = 99 for each of the last
        /// three.
        /// </summary>
        private void CreateDetailsListHeader()
        {
            try
            {
                detailsList.Columns.Add(mStrMan.FindStringByKey("Selection"), (detailsList.Width+1) / 7 * 2 , HorizontalAlignment.Left);
                detailsList.Columns.Add(mStrMan.FindStringByKey("BasicSection"), detailsList.Width / 7 * 2 , HorizontalAlignment.Left);
                detailsList.Columns.Add(mStrMan.FindStringByKey("BuildNumber"), detailsList.Width / 7 , HorizontalAlignment.Left);
                detailsList.Columns.Add(mStrMan.FindStringByKey("Packet"), detailsList.Width / 7 , HorizontalAlignment.Center);
                detailsList.Columns.Add(mStrMan.FindStringByKey("Changes"), detailsList.Width / 7 , HorizontalAlignment.Center);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion help methodes

        #region main methodes

        /// <summary>
        /// Fills preSelTree from the project tree: a Project root with one child per storey and one
        /// grandchild per section, followed by a second root for the layers or packages. Each
        /// storey and section gets a NodeDetails with its name in column 0 and its stored CNC
        /// values read by GetNcTreeDetails. An early return keeps what was built so far, so the
        /// second root may be absent.
        /// </summary>
        private void BuildPreviewSelectionTree()
        {
            try
            {
                if (!mProjekt.GoToBuilding())
                {
                    return;
                }

                NodeDetails details;
                // Index counts storeys and sections in the order BuildDetailsList later adds their
                // header and section rows, so it lines up with each node's row in detailsList; the
                // project root and the first storey both get 0.
                int Index = 0;

                //Project
                int Id = ProjectTree().NODE_GetCurrentID();
                details = new NodeDetails(eTreeSection.Project, Id, Index);
                details.mListItems[0] = "Projekt";
                GetNcTreeDetails(ref details);
                Node nodeProject = new Node();
                nodeProject.Text = mStrMan.FindStringByKey("Project");
                nodeProject.CheckBoxVisible = true;
                nodeProject.Tag = details;
                preSelTree.Nodes.Add(nodeProject);

                //Storeys
                longArrayW childIds = ProjectTree().BOUGH_GetTreeIDArray(Id, 80001, 80001);
                longArrayW childIds2 = null;
                Node nodeStorey = null;
                Node nodeSection = null;
                for (int i = 0; i != childIds.Count; i++)
                {
                    ProjectTree().NODE_SetAsCurrent(childIds.ItemVal(i));
					details = new NodeDetails(eTreeSection.Storey, childIds.ItemVal(i), Index);
					details.mListItems[0] = ProjectTree().NODE_GetName();
                    GetNcTreeDetails(ref details);
                    nodeStorey = new Node();
                    nodeStorey.Text = details.mListItems[0];
                    nodeStorey.CheckBoxVisible = true;
                    nodeStorey.Tag = details;
                    nodeProject.Nodes.Add(nodeStorey);
                    ++Index;

                    //Sections
                    childIds2 = ProjectTree().BOUGH_GetTreeIDArray(childIds.ItemVal(i), 80002, 80002);
                    // mCntSections is overwritten for every storey, so after the loop it holds the
                    // section count of the last storey; BuildDetailsList sizes its progress steps
                    // from it.
                    mCntSections = childIds2.Count;
                    for (int j = 0; j != mCntSections; j++)
                    {
                        // A section whose ID cannot be made current is skipped and does not
                        // advance Index.
                        if (ProjectTree().NODE_SetAsCurrent(childIds2.ItemVal(j)))
                        {
					        details = new NodeDetails(eTreeSection.BuildSection, childIds2.ItemVal(j), Index);
					        details.mListItems[0] = ProjectTree().NODE_GetName();
                            GetNcTreeDetails(ref details);
                            nodeSection = new Node();
                            nodeSection.Text = details.mListItems[0];
                            nodeSection.CheckBoxVisible = true;
                            nodeSection.Tag = details;
                            nodeStorey.Nodes.Add(nodeSection);
                            ++Index;
                        }
                    }
                }

                //Layers
                Id = -1;
                // In the mIsCalledFromNemetschek case the layers node is found by scanning the
                // root's children for machine number 80011; otherwise mProjekt.GoToLayers supplies
                // it. Id stays -1 when nothing is found.
                if (!mIsCalledFromNemetschek)
                {
                    Id = mProjekt.GoToLayers();
                }
                else
                {
                    //Zu Layers navigieren
                    ProjectTree().NODE_SetAsCurrent(0);
                    int cntClient = ProjectTree().NODE_ClientGetCnt();
                    for (int i = 0; i < cntClient; i++)
                    {
                        // The root is made current again on every pass because the lines below
                        // move the current node into a child, while NODE_ClientGetID reads
                        // children of the current node.
                        ProjectTree().NODE_SetAsCurrent(0);
                        int childId = ProjectTree().NODE_ClientGetID(i);
                        ProjectTree().NODE_SetAsCurrent(childId);
                        if (ProjectTree().NODE_GetMachineNumber() == 80011)
                        {
                            Id = childId;
                            break;
                        }
                    }
                }

                // Without a layers node, or with a layers node that has no children, the tree ends
                // after the project branch.
                if (Id == -1)
                {
                    return;
                }
                ProjectTree().NODE_SetAsCurrent(Id);
                int cntLayers = ProjectTree().NODE_ClientGetCnt();
                if (cntLayers < 1)
                {
                    return;
                }

                // The child IDs are collected first because the loop below moves the current node
                // away from the layers node.
                childIds = new longArrayW();
                for (int i = 0; i != cntLayers; i++)
                {
                    childIds.Add(ProjectTree().NODE_ClientGetID(i));
                }
                details = new NodeDetails(eTreeSection.Layers, Id, 0);
				Node nodeLayers = new Node();
                // Only the root's text depends on the mode; its tag is the same Layers NodeDetails
                // in both.
                if (mIsCalledFromNemetschek)
                {
                    nodeLayers.Text = mStrMan.FindStringByKey("Packages");
                }
                else
                {
                    nodeLayers.Text = mStrMan.FindStringByKey("Layer");
                }
				nodeLayers.CheckBoxVisible = true;
				nodeLayers.Tag = details;
                preSelTree.Nodes.Add(nodeLayers);

                string nodeText = null;
                Node nodeLayer = null;
                List<Node> nodesSortedByPacket = new List<Node>(cntLayers);
                //Plates
                for (int i = 0; i != cntLayers; i++)
                {
                    ProjectTree().NODE_SetCurrent(childIds.ItemVal(i));
                    // For layer nodes the NodeDetails ID is the CNC_Packet value, or 0 without
                    // that attribute. The third argument is the Nr attribute, which has to exist
                    // and parse as an integer, otherwise the rest of the build stops in the catch
                    // block. mNodeID is then set to the node's project-tree ID.
                    AttributeW attribPacket = ProjectTree().NODE_AttribGet("CNC_Packet");
                    if (attribPacket != null)
                    {
                        Id = (int.Parse(attribPacket.cVal));
                    }
                    else
                    {
                        Id = 0;
                    }
                    details = new NodeDetails(eTreeSection.Layer, Id, int.Parse(ProjectTree().NODE_AttribGet("Nr").cVal));
                    details.mNodeID = ProjectTree().NODE_GetCurrentID();
					nodeLayer = new Node();
					nodeLayer.Text = ProjectTree().NODE_GetName();
					nodeLayer.CheckBoxVisible = true;
					nodeLayer.Tag = details;
                    // Layers are grouped by the part of the name before the first underscore. A
                    // group is collected while names keep starting with that prefix, then sorted
                    // with TreeNodeComparer and added when a name without it appears: for W1_b,
                    // W1_a, W2_a, the first two are added as W1_a, W1_b when W2_a arrives.
                    if (nodeText == null)
                    {
                        nodeText = nodeLayer.Text.Split('_')[0];
                    }
                    else if (!nodeLayer.Text.StartsWith(nodeText))
                    {
                        nodesSortedByPacket.Sort(new TreeNodeComparer());
                        foreach (Node node in nodesSortedByPacket)
                        {
                            nodeLayers.Nodes.Add(node);
                        }
                        nodeText = nodeLayer.Text.Split('_')[0];
                        nodesSortedByPacket.Clear();
                    }
                    nodesSortedByPacket.Add(nodeLayer);
                    // Layers carrying a WuP attribute are drawn in blue.
                    if (ProjectTree().NODE_AttribGet("WuP", -1) != null)
                    {
                        nodeLayer.Cells[0].StyleNormal = new ElementStyle(Color.Blue);
                    }
                }
                // Adds the last collected group, which no later prefix change flushed inside the
                // loop.
                nodesSortedByPacket.Sort(new TreeNodeComparer());
                foreach (Node node in nodesSortedByPacket)
                {
                    nodeLayers.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds only the layer branch. It reuses preSelTree.Nodes[1] after clearing its
        /// children, or appends a new root when fewer than two roots exist. Unlike
        /// BuildPreviewSelectionTree, it adds layers in project order without grouping or sorting,
        /// always labels a new root Layer, and does not set mNodeID; layers whose ID cannot be made
        /// current are skipped.
        /// </summary>
        private void CompletePreviewSelectionTree()
        {
            try
            {
                NodeDetails details;
                int Id = -1;

                // Same search for the layers node as in BuildPreviewSelectionTree, with -1 meaning
                // not found.
                if (mIsCalledFromNemetschek)
                {
                    //navigate to project layers
                    ProjectTree().NODE_SetAsCurrent(0);
                    int cntClient = ProjectTree().NODE_ClientGetCnt();
                    for (int i = 0; i < cntClient; i++)
                    {
                        ProjectTree().NODE_SetAsCurrent(0);
                        int childId = ProjectTree().NODE_ClientGetID(i);
                        ProjectTree().NODE_SetAsCurrent(childId);
                        if (ProjectTree().NODE_GetMachineNumber() == 80011)
                        {
                            Id = childId;
                            break;
                        }
                    }
                }
                else
                {
                    Id = mProjekt.GoToLayers();
                }

                if (Id == -1)
                {
                    return;
                }
                ProjectTree().NODE_SetAsCurrent(Id);
                int cntLayers = ProjectTree().NODE_ClientGetCnt();
                if (cntLayers < 1)
                {
                    return;
                }

                longArrayW childIds = new longArrayW();
                for (int i = 0; i != cntLayers; i++)
                {
                    childIds.Add(ProjectTree().NODE_ClientGetID(i));
                }

                Node nodeLayers = null;
                // With fewer than two roots there is no layer branch yet, so a new one is appended
                // after the project root.
                if (preSelTree.Nodes.Count < 2)
                {
                    details = new NodeDetails(eTreeSection.Layers, Id, 0);
                    nodeLayers = new Node();
                    nodeLayers.Text = mStrMan.FindStringByKey("Layer");
                    nodeLayers.CheckBoxVisible = true;
                    nodeLayers.Tag = details;
                    preSelTree.Nodes.Add(nodeLayers);
                }
                else
                {
                    nodeLayers = preSelTree.Nodes[1];
                    nodeLayers.Nodes.Clear();
                }

                Node nodeLayer = null;
                for (int i = 0; i != cntLayers; i++)
                {
                    if (ProjectTree().NODE_SetAsCurrent(childIds.ItemVal(i)))
                    {
                        AttributeW attribPacket = ProjectTree().NODE_AttribGet("CNC_Packet");
                        if (attribPacket != null)
                        {
                            Id = (int.Parse(attribPacket.cVal));
                        }
                        else
                        {
                            Id = 0;
                        }
                        details = new NodeDetails(eTreeSection.Layer, Id, int.Parse(ProjectTree().NODE_AttribGet("Nr").cVal));
                        nodeLayer = new Node();
                        nodeLayer.Text = ProjectTree().NODE_GetName();
                        nodeLayer.CheckBoxVisible = true;
                        nodeLayer.Tag = details;
                        nodeLayers.Nodes.Add(nodeLayer);
                    }
                }
                // The branch is expanded so the rebuilt layers are visible at once.
                nodeLayers.Expand();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes the first layer node whose text equals nodeName exactly, then removes the layer
        /// root itself once no children are left. ResetBuildNode passes names of the form
        /// storey.section.
        /// </summary>
        private void ResetPreviewSelectionTree(string nodeName)
        {
            try
            {
                foreach (Node node in preSelTree.Nodes[1].Nodes)
                {
                    // The loop stops right after the removal because the collection being
                    // enumerated has changed.
                    if (node.Text.Equals(nodeName))
                    {
                        node.Remove();
                        break;
                    }
                }
                if (preSelTree.Nodes[1].Nodes.Count < 1)
                {
                    preSelTree.Nodes[1].Remove();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //set details values for node
        private void GetNcTreeDetails(ref NodeDetails details)
        {
            // Reads from the current node, so callers make the target node current first. Absent
            // attributes leave the matching entry unchanged; CNC_BasicID has to parse as an
            // integer, otherwise the error is logged and mBasicID keeps its value.
            try
            {
			    // Columns 1 to 4 come from CNC_Basic, CNC_Number, CNC_Packet and CNC_Change, the
			    // attributes UpdateNcTree writes and deletes.
			    if (ProjectTree().NODE_AttribGet("CNC_Basic") != null)
			    {
				    details.mListItems[1] = ProjectTree().NODE_AttribGet("CNC_Basic").cVal;
			    }
			    if (ProjectTree().NODE_AttribGet("CNC_Number") != null)
			    {
				    details.mListItems[2] = ProjectTree().NODE_AttribGet("CNC_Number").cVal;
			    }
			    if (ProjectTree().NODE_AttribGet("CNC_Packet") != null)
			    {
				    details.mListItems[3] = ProjectTree().NODE_AttribGet("CNC_Packet").cVal;
			    }
			    if (ProjectTree().NODE_AttribGet("CNC_Change") != null)
			    {
				    details.mListItems[4] = ProjectTree().NODE_AttribGet("CNC_Change").cVal;
			    }
			    if (ProjectTree().NODE_AttribGet("CNC_BasicID") != null)
			    {
				    details.mBasicID = int.Parse(ProjectTree().NODE_AttribGet("CNC_BasicID").cVal);
			    }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Fills detailsList with one header row per storey and one row per section. In the
        /// standalone mode with mBlockCncRenumeration, the saved .cnc tree is loaded into mTree1
        /// for change detection, behind a progress dialog. In the mIsCalledFromNemetschek mode,
        /// mTree1 is recreated and filled by LoadGroupTreeFromXmlNEM while isReadXMLFileSuccessful
        /// stays false, so no row is marked as changed.
        /// </summary>
        private void BuildDetailsList()
        {
            ProgressBarDlg progBarDlg = null;
            int fillProgBar = 0;
            bool isReadXMLFileSuccessful = false;
            try
            {
                if (!mIsCalledFromNemetschek)
                {
                    // load all stored information
                    if (mDefaultValues.mBlockCncRenumeration)
                    {
                        progBarDlg = new ProgressBarDlg();
                        // The bar is split into mCntSections + 1 steps, one for loading and one
                        // per section: with a maximum of 100 and 4 sections, each step is 20.
                        fillProgBar = progBarDlg.progBar.Maximum / (this.mCntSections + 1);
                        progBarDlg.Show();
                        progBarDlg.progBar.Increment(fillProgBar);
                        progBarDlg.Refresh();
                        string path = mProjekt.mFileName.Remove(mProjekt.mFileName.Length - 3) + "cnc";
                        isReadXMLFileSuccessful = mTree1.LoadFromXML(path);
                        // Renumbering can only be blocked when a saved tree was loaded.
                        chbBlockRenumeration.Enabled = isReadXMLFileSuccessful;
                    }
                }
                else
                {
                    mTree1 = new NCTreeStructW(false);
                    LoadGroupTreeFromXmlNEM();
                }

                // load actual information
                mTree2.BOUGH_InsertNode(0, true, ProjectTree(), 0);

                // load gui
                foreach (Node nodeStorey in preSelTree.Nodes[0].Nodes)
                {
                    InsertHeaderRow(nodeStorey.Text);
                    foreach (Node nodeSection in nodeStorey.Nodes)
                    {
                        InsertRow(nodeSection, isReadXMLFileSuccessful);
                        if (progBarDlg != null)
                        {
                            progBarDlg.progBar.Increment(fillProgBar);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // The bar is filled to its maximum and kept visible for half a second before the
                // dialog is closed and disposed, also after an error.
                if (progBarDlg != null)
                {
                    progBarDlg.progBar.Increment(progBarDlg.progBar.Maximum - progBarDlg.progBar.Value);
                    Thread.Sleep(500);
                    progBarDlg.Close();
                    progBarDlg.Dispose();
                    progBarDlg = null;
                }
            }
        }

        /// <summary>
        /// Assigns one build number to every checked section. Column 1 gets the cbBasicSections
        /// text, column 2 the number, column 3 the packet marker, and mBasicID the first entry of
        /// mBasicIDs. Then the list row and the project-tree attributes are updated. With mRebuild
        /// set, existing values are kept and only the change marker is cleared.
        /// </summary>
        private void BuildSelectedProjectNodes()
        {
            try
            {
                NodeDetails details;
                // Only the first entry of mBasicIDs is used; an empty list throws here and nothing
                // is assigned.
                string strBasicID = mBasicIDs[0].ToString();
                string strCncBasic = cbBasicSections.Text;
                string strCncNumber;
                if (!mIsCalledFromNemetschek)
                {
                    int CncNrNumber = GetBuildNumber();
                    strCncNumber = CncNrNumber.ToString();
                }
                else
                {
                    // In the mIsCalledFromNemetschek mode the number is the highest group number
                    // plus one, plus the count already handed out in this session: with a maximum
                    // of 5 the first call gives 6, and if the maximum is still 5, the second gives
                    // 7.
                    int Nr = GetMaxGroupNumNEM();
                    ++Nr;
                    if (mGroupChangesNEM > 0)
                    {
                        Nr += mGroupChangesNEM;
                    }
                    strCncNumber = Nr.ToString();
                    ++mGroupChangesNEM;
                }
                string strCncPacket = null;
                // The packet column holds the localized Ja string when chbPacket is checked and
                // null otherwise; a null packet leaves any existing CNC_Packet attribute in place.
                if (chbPacket.Checked)
                    strCncPacket = mMdiParent.StrMan.FindStringByKey("Ja");
                foreach (Node node in preSelTree.Nodes[0].Nodes)
                {
                    foreach (Node subNode in node.Nodes)
                    {
                        if (subNode.Checked)
                        {
                            details = (NodeDetails)subNode.Tag;
                            if (!mRebuild)
                            {
                                details.mListItems[1] = strCncBasic;
                                details.mListItems[2] = strCncNumber;
                                details.mListItems[3] = strCncPacket;
                                details.mBasicID = int.Parse(strBasicID);
                                subNode.Tag = details;
                            }
                            else
                            {
                                details.mListItems[4] = null;
                            }
                            UpdateDetailsList(details);
                            UpdateNcTree(details);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the CNC tree for each checked layer node, passing its list index and text. It
        /// stops at the first failure and returns false; it returns true when all succeed or none
        /// is checked, and false after a logged exception.
        /// </summary>
        private bool BuildSelectedLayerNodes()
        {
            try
            {
                NodeDetails details;
                foreach (Node node in preSelTree.Nodes[1].Nodes)
                {
                    if (node.Checked)
                    {
                        details = (NodeDetails)node.Tag;
                        if (!BuildLayerCncTree(details.mListIndex, node.Text))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Finds the sections whose number column equals mCheckedBuildNr, clears them through
        /// ResetBuildNode, and records their node IDs in mSubIDs for ResetNcTree. mSubIDs is
        /// emptied first so that it holds only this call's matches.
        /// </summary>
        private void ResetBuildNodes()
        {
            try
            {
                mSubIDs.Clear();
                NodeDetails details;
                foreach (Node node in preSelTree.Nodes[0].Nodes)
                {
                    foreach (Node subNode in node.Nodes)
                    {
                        details = (NodeDetails)subNode.Tag;
                        // Strings compare by value, so a section matches when its number text
                        // equals mCheckedBuildNr; rows already reset hold null there.
                        if (details.mListItems[2] == mCheckedBuildNr)
                        {
                            ResetBuildNode(subNode);
                            mSubIDs.Add(details.mNodeID);
                        }
                    }
                }
                // ResetPacket runs once, after all matching sections are reset.
                if (chbPacket.Checked)
                    ResetPacket();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clears a section's details and list row and deletes its position numbers in the CNC
        /// tree. The new five-entry array also clears the name in column 0 of the details, while
        /// ResetDetailsList leaves the row's first column as it is. With chbPacket checked, the
        /// layer node named parent text dot node text, such as EG.A, is removed.
        /// </summary>
        private void ResetBuildNode(Node node)
        {
			try
			{
                NodeDetails details = (NodeDetails)node.Tag;
				details.mListItems = new string[5];
				details.mBasicID = 0;
                node.Tag = details;
                ResetDetailsList(details.mListIndex);
                DeleteCncTreePosNumbers(details.mNodeID);
                if (chbPacket.Checked)
                {
                    ResetPreviewSelectionTree(node.Parent.Text + "." + node.Text);
                }
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
        }

        /// <summary>
        /// Header rows take a row in detailsList without a node behind them, which keeps section
        /// rows at the positions counted by Index.
        /// </summary>
        private void InsertHeaderRow(string name)
        {
            try
            {
                ListViewItem item = new ListViewItem(name);
                item.Font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Underline);
                item.BackColor = Color.LemonChiffon;
                item.ForeColor = Color.Blue;
                detailsList.Items.Add(item);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds one row for a section. Change detection runs only when a saved tree was loaded and
        /// the section already has a basic-section value. A changed node is marked Ja in column 4,
        /// shown in red, and given a CNC_Change attribute with a null value in the project tree.
        /// </summary>
        private void InsertRow(Node node, bool readXML)
        {
            try
            {
                NodeDetails details = (NodeDetails)node.Tag;
                ListViewItem item = new ListViewItem(details.mListItems[0]);

                if (readXML && details.mListItems[1] != null)
                {
                    if (mMachine.IdentifyChangedNodes(mTree1, mTree2, details.mNodeID))
                    {
                        details.mListItems[4] = mMdiParent.StrMan.FindStringByKey("Ja");
                        item.ForeColor = Color.Red;
                        ProjectTree().NODE_SetAsCurrent(details.mNodeID);
                        ProjectTree().NODE_AttribSet("CNC_Change", null, false);
                    }
                }

                // Columns 1 to 4 become subitems; column 0 is already the item text.
                for (int i = 1; i != 5; i++)
                {
                    item.SubItems.Add(details.mListItems[i]);
                }
                detailsList.Items.Add(item);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Overwrites columns 1 to 4 of the row at mListIndex and resets the color, which removes
        /// the red change highlight set by InsertRow.
        /// </summary>
        private void UpdateDetailsList(NodeDetails details)
        {
            try
            {
                for (int i = 1; i != 5; i++)
                {
                    ListViewItem item = detailsList.Items[details.mListIndex];
                    item.SubItems[i].Text = details.mListItems[i];
                    item.ForeColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the details to the section's project-tree node. CNC_Packet is written only when
        /// set, so a null packet keeps any existing value, and CNC_Change is always deleted.
        /// </summary>
        private void UpdateNcTree(NodeDetails details)
        {
            try
            {
                ProjectTree().NODE_SetAsCurrent(details.mNodeID);
                ProjectTree().NODE_AttribSet("CNC_Basic", details.mListItems[1], false);
                ProjectTree().NODE_AttribSet("CNC_Number", details.mListItems[2], false);
                ProjectTree().NODE_AttribSet("CNC_BasicID", details.mBasicID.ToString(), false);
                if (details.mListItems[3] != null)
                {
                    ProjectTree().NODE_AttribSet("CNC_Packet", details.mListItems[3], false);
                }
                ProjectTree().NODE_AttribDelete("CNC_Change");
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clears columns 1 to 4 and the color of one row; an index past the last row is ignored.
        /// </summary>
        private void ResetDetailsList(int rowIndex)
        {
            try
            {
                if (detailsList.Items.Count - 1 < rowIndex)
                    return;
                detailsList.Items[rowIndex].ForeColor = Color.Black;
                for (int i = 1; i < 5; i++)
                {
                    detailsList.Items[rowIndex].SubItems[i].Text = null;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Deletes all five CNC attributes from every node ID that ResetBuildNodes collected in
        /// mSubIDs, so it has to run after that method.
        /// </summary>
        private void ResetNcTree()
        {
            try
            {
                foreach (int subId in mSubIDs)
                {
                    ProjectTree().NODE_SetAsCurrent(subId);
                    ProjectTree().NODE_AttribDelete("CNC_Number");
					ProjectTree().NODE_AttribDelete("CNC_Packet");
                    ProjectTree().NODE_AttribDelete("CNC_Basic");
                    ProjectTree().NODE_AttribDelete("CNC_BasicID");
                    ProjectTree().NODE_AttribDelete("CNC_Change");
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #endregion main methodes
    }
}
