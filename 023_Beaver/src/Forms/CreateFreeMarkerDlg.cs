/*
 * Places markings from the first-selected components onto the later-selected ones, building a
 * preview in a buffer tree and then writing the result into the project tree. The constructor
 * records how many components were picked first. Load reads the saved settings from XML into
 * mDefaults and the controls, and the control handlers write changes back and call
 * InvalidateBuffer. DoInBuffer builds the preview, ReplaceComponents copies it into the MDI
 * parent's tree with undo support, and EndOK saves mDefaults back to the same XML file.
 */
using BeaverDll.Common;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Beaver.Forms
{
    public partial class CreateFreeMarkerDlg : ComponentPreviewBaseDlg
    {
        public CreateFreeMarkerDlg(MDIParent parent, ChildViewBase ChildView, string sCaption, int selCnt1)
            : base(parent, ChildView)
        {
            InitializeComponent();

            Text = sCaption;

            SetStandardButtonsVisible(false, false);
            // Indices below miTarget are marking sources and the rest up to mCntCompo are targets;
            // for example selCnt1 = 2 with five components gives sources 0 and 1 and targets 2, 3
            // and 4.
            miTarget = selCnt1;
        }

        public CreateFreeMarkerDlg(BeaverDll.View3D.D3DSolidModel model, MCppLink.NCTreeStructW tree, BeaverRes.StringManager stringMan)
            : base(model, tree, stringMan)
        {
            InitializeComponent();
            // This overload never assigns miTarget, so it keeps the int default of 0.
            Text = stringMan.com.Fun_Frei_Mark;

            SetStandardButtonsVisible(false, false);
        }

        private void CreateFreeMarkerDlg_Load(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can close it even when deserializing
            // throws.
            FileStream fileStream = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Defaults.CreateFreeMarkerDlg));
                fileStream = new FileStream(Globals.mStandardPath + "XmlFiles\\CreateFreeMarkerDlg.xml", FileMode.Open);

                mDefaults = (Defaults.CreateFreeMarkerDlg)xmlSerializer.Deserialize(fileStream);
            }
            catch (Exception ex)
            {
                // A missing or unreadable file is only logged, and mDefaults then stays null.
                Globals.AddError(ex);
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }

            try
            {
                // Without a readable settings file, e.g. at first use, the dialog starts from the
                // default settings.
                if (mDefaults == null)
                    mDefaults = new Defaults.CreateFreeMarkerDlg();

                chbDesignNotch.Checked = mDefaults.mbDesignNotch;
                dbDepthNotch.dValue = mDefaults.mdDepthNotch;
                // The depth field can be edited only while the notch option is ticked.
                dbDepthNotch.Enabled = chbDesignNotch.Checked;

                // Quadrangle marking is offered only when the first box of the model is of type
                // box_and_side; an empty box collection throws and is logged below.
                chbQuadrangle.Enabled = ((BeaverDll.eBoxTypes)mSolidModel.boxCollection[0].mBoxTyp == BeaverDll.eBoxTypes.box_and_side);
                InvalidateBuffer();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // This is cleared whether or not the settings file could be read, so the check box
            // handlers work.
            mbFirstCall = false;
        }

        private void chbDesignNotch_CheckedChanged(object sender, EventArgs e)
        {
            // While Load is still assigning Checked, mbFirstCall keeps this handler from writing
            // to mDefaults and rebuilding the preview; chbQuadrangle also raises this handler.
            if (!mbFirstCall)
            {
                // A single chained assignment keeps the saved flag and the enabled state of the
                // depth field equal to the check box.
                mDefaults.mbDesignNotch = dbDepthNotch.Enabled = chbDesignNotch.Checked;
                InvalidateBuffer();
            }
        }

        private void dbDepthNotch_Leave(object sender, EventArgs e)
        {
            // Changes below 0.001 are ignored, so leaving the field at 12 after typing 12.0004
            // causes no rebuild.
            if (Math.Abs(mDefaults.mdDepthNotch - dbDepthNotch.dValue) > 0.001)
            {
                mDefaults.mdDepthNotch = dbDepthNotch.dValue;
                InvalidateBuffer();
            }
        }

        protected override void DoInBuffer()
        {
            try
            {
                MCppLink.NCTreeStructW tmpTree = TBuffer();
                int side, factor;

                // quadrangle marking (fixing on multiple walls or a wall)
                if ((BeaverDll.eBoxTypes)mSolidModel.boxCollection[0].mBoxTyp == BeaverDll.eBoxTypes.box_and_side)
                {
                    // Each target from miTarget up to mCntCompo receives markings from every
                    // source below miTarget.
                    for (int target = miTarget; target != mCntCompo; target++)
                    {
                        // The reference side comes from the component's direction normal and is
                        // then cast to a page type for FormularCut.
                        side = MCppLink.NcCollisionCollectionW.GetRefSide(TBuffer(), mCompoIDs[target], mCompoDirs[target].N.convertW());
                        
                        FormularCut formTarget = new FormularCut(TBuffer(), mCompoIDs[target], (ePageTypes)side);
                        // The target plane is built from the fourth row (M41 to M43) and the third
                        // row (M31 to M33) of the target cut's matrix.
                        EqPlane eqPlaneTarget = new EqPlane(formTarget.matrix.M41, formTarget.matrix.M42, formTarget.matrix.M43, formTarget.matrix.M31, formTarget.matrix.M32, formTarget.matrix.M33);

                        // The target node is made current before the source placements below are
                        // run.
                        TBuffer().NODE_SetAsCurrent(mCompoIDs[target]);
                        // only place it on the boards that are selected first
                        for (int j = 0; j != miTarget; j++)
                        {
                            side = MCppLink.NcCollisionCollectionW.GetRefSide(TBuffer(), mCompoIDs[j], mCompoDirs[j].N.convertW());
                            FormularCut formSource = new FormularCut(TBuffer(), mCompoIDs[j], (ePageTypes)side);
                         
                            // do the placement here
                            Beaver.Common.TreeCNC.PlaceJoistHangerMarking(TBuffer(), formSource, formTarget, eqPlaneTarget, chbQuadrangle.Checked);
                        }

                    }
                    // The return skips the free-marker placement that follows, so box_and_side
                    // models get only this quadrangle marking.
                    return;
                }


                // The sign of factor selects the side: with the notch option ticked, a reference
                // side of 3 becomes -3.
                factor = 1;
                if (chbDesignNotch.Checked)
                {
                    factor = -1;
                    // The depth is stored as text through the default ToString, which formats by
                    // the current culture.
                    TBuffer().NODE_AttribSet("Tie", dbDepthNotch.dValue.ToString(), false);
                }

                for (int i = miTarget; i != mCntCompo; i++)
                {
                    side = factor * MCppLink.NcCollisionCollectionW.GetRefSide(TBuffer(), mCompoIDs[i], mCompoDirs[i].N.convertW());

                    for (int j = 0; j != miTarget; j++)
                    {
                        Beaver.Common.TreeCNC.PlaceMarking(tmpTree, mCompoIDs[i], side, mCompoIDs[j]);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected override void ReplaceComponents()
        {
            if (mMdiParent == null)
            {
                // Especially for the end of Allplan5
                ReplaceComponentsForAllplan();
            }
            else
            {
                Undo.UndoNcTreeObj undo;

                if (chbDesignNotch.Checked)
                {
                    // Marking every source ID as -1 leaves only the target IDs valid when the base
                    // replacement runs.
                    for (int j = 0; j != miTarget; j++)
                    {
                        mCompoIDs[j] = -1;
                    }

                    base.ReplaceComponents();
                }
                else
                {
                    // One undo entry collects the original subtrees of every target replaced
                    // below.
                    undo = new Undo.UndoNcTreeObj(mMdiParent.NcTree, Undo.eUndoTyp.Replace);
                    undo.text = Text;

                    for (int i = miTarget; i != mCntCompo; i++)
                    {
                        int compoSourceID = mCompoIDs[i];
                        MCppLink.NCTreeStructW treeCloneSource = new MCppLink.NCTreeStructW(false);
                        // The untouched target subtree is copied out before the replacement so the
                        // undo can restore it.
                        int sourceIndex = treeCloneSource.BOUGH_InsertNode(0, true, mMdiParent.NcTree, compoSourceID);

                        // The buffered component replaces the original only when the replacement
                        // and the solid computation both succeed.
                        if (mMdiParent.NcTree.BOUGH_Replace(compoSourceID, TBuffer(), compoSourceID) && mMdiParent.NcTree.SOLID_Compute(compoSourceID))
                        {
                            int cnt = mMdiParent.NcTree.SOLID_CollectionCreate(compoSourceID);

                            if (cnt > 0)
                            {
                                // All solids from index 0 up are added to the view.
                                for (int j = 0; j != cnt; j++)
                                {
                                    BeaverDll.View3D.XModel.MBaseObj obj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(mMdiParent.NcTree, j);

                                    if (obj != null)
                                    {
                                        mMdiParent.view.AddTesselObj(obj);
                                    }
                                }

                                // The original subtree is added to the undo only when the
                                // recomputed component yields at least one solid.
                                undo.AddPartialTree(treeCloneSource, sourceIndex, compoSourceID);
                            }
                        }
                    }

                    // The loop starts at mCntCompo - 1 and stops at mCntCompo, so with five
                    // components only index 4 is passed.
                    for (int last = mCntCompo - 1; last != mCntCompo; last++)
                    {
                        mMdiParent.project.RoofNumbersAutoCut(mCompoIDs[last]);
                    }

                    // The undo is registered with the parent only while it has not been disposed.
                    if (!undo.disposed)
                    {

                        mMdiParent.AddUndo(undo);

                    }
                }
            }
        }

        protected override bool EndOK()
        {
            StreamWriter streamWriter = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Defaults.CreateFreeMarkerDlg));
                // append: false overwrites the settings file, which Load reads again the next time
                // the dialog opens.
                streamWriter = new StreamWriter(Globals.mStandardPath + "XmlFiles\\CreateFreeMarkerDlg.xml", append: false);
                xmlSerializer.Serialize(streamWriter, ((object)mDefaults));
                
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Close();
            }
            // The base result is returned even when saving the settings failed, since that error
            // is only logged.
            return base.EndOK();
        }
    }
}
