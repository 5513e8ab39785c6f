/*
 * Sets up a saw-groove machining unit on a component from two picked points, previews it, and
 * keeps its settings as XML defaults. The constructor scales the points by 100 and, when the two
 * picked boxes belong to different trees, takes the intersection ray of their planes. Otherwise it
 * draws an arrow from the unscaled points. On load, FromStandard reads the defaults and, on the
 * first call only, moves the points and ray into the reference-side frame and derives the bevel.
 * Control edits write back into mParams or the points and call InvalidateBuffer, and DoInBuffer
 * turns that state into CNC unit parameters.
 */
using BeaverDll.Common;
using Beaver.Common;
using MCppLink;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Beaver.Forms.Edit
{
    public partial class SawCutDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Defaults loaded from or created in FromStandard, changed by the edit handlers, read by
        /// DoInBuffer and written out by SaveAsStandard.
        /// </summary>
        Defaults.SawCutDlg mParams;

        /// <summary>
        /// Start point, scaled by 100 here and mapped into reference-side coordinates on the first
        /// FromStandard; dbPosX1/dbPosY1 show and edit it.
        /// </summary>
        VecXYZ mP1;
        VecXYZ mP2;
        /// <summary>
        /// Stays null unless the two boxes have different tree IDs and GetInterRay finds a ray; its
        /// Tag holds the second box's ident point, later read as an EqPlane.
        /// </summary>
        EqRay mRay;
        /// <summary>
        /// Reference side index, found once on the first FromStandard and passed to
        /// CNC_SetReferencePage.
        /// </summary>
        int miRS = 0;

        public SawCutDlg(MDIParent parent, ChildViewBase child, VecXYZ P1, VecXYZ P2) : base(parent, child)
        {
            InitializeComponent();

            mP1 = P1 * 100;
            mP2 = P2 * 100;
            if (mSolidModel.boxCollection[0].mTreeID != mSolidModel.boxCollection[1].mTreeID)
            {
                mRay = EqPlane.GetInterRay(mSolidModel.boxCollection[0].mIdentPoint, mSolidModel.boxCollection[1].mIdentPoint);

                if (mRay != null)
                    mRay.Tag = mSolidModel.boxCollection[1].mIdentPoint;
            }
            if (mRay == null)
            {
                // Without a ray there is no plane to take a bevel from, so only the direction
                // arrow is shown.
                beaverView3DControl1.D3DModelCache.runningCollection.Add(new BeaverDll.View3D.XModel.ArrowObj(P1, P2));
            }
        }

        protected override void DoInBuffer()
        {

            try
            {

                // Unit parameters are set after the unit is selected, and the reference page
                // before the unit is placed; placement uses dbPosX1 as the X offset.
                TBuffer().CNC_SelectMachineUnit("CNC_Saegenut");

                TBuffer().CNC_UnitSetParameter("Tie", mParams.mdDepth);
                TBuffer().CNC_UnitSetParameter("Nei", mParams.mdBevel);

                TBuffer().CNC_UnitSetParameter("Lage", mParams.miPlace);
                TBuffer().CNC_UnitSetParameter("Bem", mParams.miMeasure);

                TBuffer().CNC_UnitSetParameter("LaeA", dbPosX1.dValue);
                TBuffer().CNC_UnitSetParameter("LaeE", dbPosX2.dValue);

                TBuffer().CNC_UnitSetParameter("QmA", dbPosY1.dValue);
                TBuffer().CNC_UnitSetParameter("QmE", dbPosY2.dValue);

                TBuffer().CNC_SetReferencePage(miRS);
                TBuffer().CNC_PlaceMachineUnit(mCompoIDs[0], new XYZW(dbPosX1.dValue, 0, 0));

            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }


        protected override void FromStandard()
        {
            FileStream stream = null;
            try
            {
                // The buffer is created before GetRefSide and DoInBuffer use TBuffer().
                CreateNcTreeBuffer();
                // When the file exists, mParams is reloaded on every call; the new object is
                // created only if no file exists and nothing was loaded yet.
                if (File.Exists(Globals.mStandardPath + "XmlFiles\\SawCutDlg.xml"))
                {
                    XmlSerializer mySerializer = new XmlSerializer(typeof(Defaults.SawCutDlg));

                    stream = new FileStream(Globals.mStandardPath + "XmlFiles\\SawCutDlg.xml", FileMode.Open);

                    mParams = (Defaults.SawCutDlg)mySerializer.Deserialize(stream);
                }
                else if (mParams == null)
                    mParams = new Defaults.SawCutDlg();

                if (mbFirstCall)
                {
                    // The reference side comes from the first component's direction normal, and
                    // its matrix moves both points into that side's frame.
                    miRS = MCppLink.NcCollisionCollectionW.GetRefSide(TBuffer(), mCompoIDs[0], mCompoDirs[0].N.convertW());

                    Matrix43 m = TreeCNC.GetRefSideMatrix(TBuffer(), mCompoIDs[0], miRS);

                    mP1 = m.MultPoint(mP1);
                    mP2 = m.MultPoint(mP2);

                    if (mRay != null)
                    {
                        // The ray origin gets the same ×100 scaling the points got in the
                        // constructor before it is transformed.
                        mRay.Org *= 100;
                        mRay.Trans(m);

                        VecXYZ n = m.MultVec(((EqPlane)mRay.Tag).N);

                        // Bevel is 90° minus the angle between the plane normal and Z. For n = (0,
                        // 0.707, 0.707) the angle is 45°, so the bevel is 45. Its sign follows n·Y
                        // times (X2 − X1). A normal with no Y part gives Math.Sign 0 and a bevel
                        // of 0.
                        mParams.mdBevel = 90 - Math.Acos(VecXYZ.Dot(n, new VecXYZ(0, 0, 1))) / Math.PI * 180;
                        mParams.mdBevel *= Math.Sign(VecXYZ.Dot(n, new VecXYZ(0, 1, 0)) * (mP2.X - mP1.X));
                    }

                    dbPosX1.dValue = mP1.X;
                    dbPosY1.dValue = mP1.Y;
                    dbPosX2.dValue = mP2.X;
                    dbPosY2.dValue = mP2.Y;
                }
                else
                {
                    // Handlers are detached so that setting Checked below does not call
                    // InvalidateBuffer. On the first call they are not attached yet, since the
                    // designer never wires them.
                    rdbSawLeft.CheckedChanged -= new System.EventHandler(this.rdbSawPlace_CheckedChanged);
                    rdbSawMiddle.CheckedChanged -= new System.EventHandler(this.rdbSawPlace_CheckedChanged);
                    rdbSawRight.CheckedChanged -= new System.EventHandler(this.rdbSawPlace_CheckedChanged);
                    rdbMeasureOutside.CheckedChanged -= new System.EventHandler(this.rdbMeasure_CheckedChanged);
                    rdbMeasureInside.CheckedChanged -= new System.EventHandler(this.rdbMeasure_CheckedChanged);
                }

                dbDepth.dValue = mParams.mdDepth;
                dbBevel.dValue = mParams.mdBevel;
                // 0 selects left, 1 right and any other value middle. The handlers store the
                // sender's TabIndex, so these codes depend on the buttons' TabIndex values.
                if (mParams.miPlace == 0)
                    rdbSawLeft.Checked = true;
                else if (mParams.miPlace == 1)
                    rdbSawRight.Checked = true;
                else
                    rdbSawMiddle.Checked = true;

                if (mParams.miMeasure == 0)
                    rdbMeasureInside.Checked = true;
                else
                    rdbMeasureOutside.Checked = true;

                DoInBuffer();
                GeneratePreview(mbFirstCall);
            }

            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            finally {
                // The finally block also (re)attaches the radio handlers, even when loading
                // failed.
                if (stream != null) stream.Close();
                rdbSawLeft.CheckedChanged += new System.EventHandler(this.rdbSawPlace_CheckedChanged);
                rdbSawMiddle.CheckedChanged += new System.EventHandler(this.rdbSawPlace_CheckedChanged);
                rdbSawRight.CheckedChanged += new System.EventHandler(this.rdbSawPlace_CheckedChanged);
                rdbMeasureOutside.CheckedChanged += new System.EventHandler(this.rdbMeasure_CheckedChanged);
                rdbMeasureInside.CheckedChanged += new System.EventHandler(this.rdbMeasure_CheckedChanged);
            }
        }

        /// <summary>
        /// Saves the current mParams as the new defaults and returns false whether or not the write
        /// succeeded.
        /// </summary>
        protected override Boolean SaveAsStandard()
        {
            StreamWriter writer = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Defaults.SawCutDlg));
                writer = new StreamWriter(Globals.mStandardPath + "XmlFiles\\SawCutDlg.xml", false);
                serializer.Serialize(writer, mParams);

            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            finally
            {
                if (writer != null) writer.Close();
            }
            return false;
        }

        protected override Boolean EndOK()
        {
            // Clears the second component ID before the base class finishes the dialog.
            mCompoIDs[1] = -1;
            return base.EndOK();
        }

        private void SawCutDlg_Load(object sender, EventArgs e)
        {
            // mbFirstCall is still true during this call, so the geometry setup in FromStandard
            // runs only once.
            FromStandard();
            mbFirstCall = false;
        }

        /// <summary>
        /// Only the button that becomes checked records its TabIndex as the placement code; the one
        /// being unchecked does nothing.
        /// </summary>
        private void rdbSawPlace_CheckedChanged(object sender, EventArgs e)
        {
            if (((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked)
            {
                mParams.miPlace = ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).TabIndex;
                InvalidateBuffer();
            }
        }

        private void rdbMeasure_CheckedChanged(object sender, EventArgs e)
        {
            if (((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked)
            {
                mParams.miMeasure = ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).TabIndex;
                InvalidateBuffer();
            }
        }

        private void dbDepth_Leave(object sender, EventArgs e)
        {
            // The 0.001 tolerance keeps focus changes that do not change the value from rebuilding
            // the buffer.
            if (Math.Abs(dbDepth.dValue - mParams.mdDepth) > 0.001)
            {
                mParams.mdDepth = dbDepth.dValue;
                InvalidateBuffer();
            }
        }

        private void dbBevel_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(dbBevel.dValue - mParams.mdBevel) > 0.001)
            {
                mParams.mdBevel = dbBevel.dValue;
                InvalidateBuffer();
            }
        }

        private void dbPosX1_Leave(object sender, EventArgs e)
        {
            // The edited value replaces the point coordinate, which is already in reference-side
            // units, so no scaling is applied.
            if (Math.Abs(dbPosX1.dValue - mP1.X) > 0.001)
            {
                mP1.X = dbPosX1.dValue;
                InvalidateBuffer();
            }
        }

        private void dbPosY1_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(dbPosY1.dValue - mP1.Y) > 0.001)
            {
                mP1.Y = dbPosY1.dValue;
                InvalidateBuffer();
            }
        }

        private void dbPosX2_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(dbPosX2.dValue - mP2.X) > 0.001)
            {
                mP2.X = dbPosX2.dValue;
                InvalidateBuffer();
            }
        }

        private void dbPosY2_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(dbPosY2.dValue - mP2.Y) > 0.001)
            {
                mP2.Y = dbPosY2.dValue;
                InvalidateBuffer();
            }
        }
    }
}
