/*
 * Defines a minimal rafter command and ValleyBoardParam, which holds the settings and geometry of
 * one valley board. The command only installs the HowRafter buttons and steps back on a right
 * click. ValleyBoardParam gets its edge ray, support and cut matrices and edge tree ID from the
 * GetPlaceParam helpers in CmdPlaceValleyBoard, and its scalar settings from the plank dialog.
 * GetTree uses GetAxis for the board's local axis and GetDestinationMatrix for its final frame to
 * build a one-board tree. Callers then insert that tree and move the inserted node to the same
 * destination matrix.
 */
using System;
using System.Text;

using System.Windows.Forms;

using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Roof;
using Beaver.Commands;
using Beaver.Buttons.Roof;

using Beaver.Forms;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.Forms;

using BeaverDll.View2D;
using BeaverDll.View3D;
using MCppLink;
using MCppRoof;
using Beaver.Commands.Roofs;
using Beaver.Undo;
using System.Windows.Forms;

namespace Beaver.Commands.Roofs.Rafter
{
    public class CmdPlaceRafter : CmdMdiBaseWithCancel
    {
        #region constructors
        /// <summary>
        /// Starts at step 0 and replaces the parent's how-buttons with HowRafter, which receives
        /// this command.
        /// </summary>
        public CmdPlaceRafter(MDIParent parent)
            : base(parent)
        {
            mStep = 0;

            mMdiParent.currentHowBtns = new HowRafter(this);

        }

        #endregion

        #region Override Events

        /// <summary>
        /// Only a right click outside a drag acts: picking goes back to under-cursor mode and
        /// control returns through SetOneCommandBack. A left click does nothing here, and
        /// exceptions are logged, not rethrown.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.UnderCursor;

                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #endregion
    }


    public class ValleyBoardParam
    {
        #region public data

        /// <summary>
        /// Edge as a ray that rises in Z, so its first point is the lower end. It stays null until
        /// a GetPlaceParam helper fills it.
        /// </summary>
        public EqRay mEdge;
        public Matrix43 mSupMat;
        public Matrix43 mCutMat;
        public bool mCutAlong = true;
        public double mEditionHeight = 5;
        public double mSpread = 24.0;
        public double mThickness = 6.0;

        public int mEdgeTreeID = -1; 

        #endregion



        #region constructors
        
        #endregion

        #region public methods

        /// <summary>
        /// Geometry is copied through EqRay.Clone and Matrix43.Clone, so the copy can be edited
        /// without touching this instance. Null geometry stays null, and any exception yields null.
        /// </summary>
        public ValleyBoardParam Clone()
        {
            try
            {
                ValleyBoardParam param = new ValleyBoardParam();
                param.mCutAlong = mCutAlong;
                param.mEditionHeight = mEditionHeight;
                param.mSpread = mSpread;
                param.mThickness = mThickness;
                param.mEdgeTreeID = mEdgeTreeID;

                if (mEdge != null)
                    param.mEdge = EqRay.Clone(mEdge);

                if (mSupMat != null)
                    param.mSupMat = Matrix43.Clone(mSupMat);


                if (mCutMat != null)
                    param.mCutMat = Matrix43.Clone(mCutMat);
                return param;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        
        /// <summary>
        /// Copies only the four scalar settings. The target's edge, matrices and edge ID are left
        /// as they were, and the target object is changed in place.
        /// </summary>
        public void CopyValues(ref ValleyBoardParam valBoardPrm)
        {
            try
            {
                valBoardPrm.mCutAlong = mCutAlong;
                valBoardPrm.mEditionHeight = mEditionHeight;
                valBoardPrm.mSpread = mSpread;
                valBoardPrm.mThickness = mThickness;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Works in mSupMat's local frame, where ang is the edge's heading in XY. Example: a
        /// heading along +X gives ang 0, which is below PI/2, so angelZ becomes PI and the board is
        /// turned a half turn about X. A heading along -X gives ang PI and no turn. A null mEdge
        /// throws, which is logged and returns null.
        /// </summary>
        public Matrix43 GetDestinationMatrix()
        {
            try
            {

                VecXYZ p1 = mEdge.NewP1;
                VecXYZ p2 = mEdge.NewP2;
                VecXYZ dir = p2 - p1;
                // Makes the edge run upward. For NewP1 (0,400,300) and NewP2 (0,0,0), dir.Z is
                // -300, so the ends swap and dir becomes (0,400,300).
                if (dir.Z < 0.0)
                {
                    p1 = mEdge.NewP2;
                    p2 = mEdge.NewP1;
                    dir = p2-p1;
                }

                double rayLength = dir.Length();

                Matrix43 iMat = Matrix43.Invert(mSupMat);
                VecXYZ newOrg = iMat.MultPoint(p1);
                VecXYZ newDir = iMat.MultPoint(p2) - newOrg;
                double ang = Math.Atan2(newDir.Y, newDir.X);
                double angelZ = 0.0;
                if (ang < Math.PI / 2.0)
                    angelZ += Math.PI;

                EqPlane cutPlane = EqPlane.Trans(new EqPlane(mCutMat.NewOrigin,
                                           mCutMat.MultNormalNotNormalize(new VecXYZ(0, 0, 1))),
                                           iMat);



                double spread = mSpread;
                double thick = mThickness;

                double editH = mEditionHeight;

                if (!mCutAlong)
                    editH += thick;

                // Horizontal probe ray at the edge's local X and Y and at height editH, running
                // along local X. Where it meets the cut plane gives tmpP.
                EqRay eqRay = new EqRay(false, newOrg.X, newOrg.Y,
                                        editH, 1, 0, 0);

                VecXYZ tmpP = eqRay.InterSection(cutPlane);
                VecXYZ vec = VecXYZ.Normalize(new VecXYZ(newDir.X, newDir.Y, 0));
                EqPlane yPlane = new EqPlane(eqRay.Org, vec);
                // From tmpP, runs along the edge direction to the plane through the probe's origin
                // whose normal is the edge's horizontal heading. The hit point supplies the
                // board's local X and Y.
                VecXYZ tmpP1 = new EqRay(false, tmpP, VecXYZ.Normalize(newDir)).InterSection(yPlane);

                // Composed with mSupMat last, so the result is in world coordinates. RotationX
                // takes a cosine and a sine: (0,1) is a quarter turn and (-1,0) a half turn. The Z
                // offset is mEditionHeight plus half the thickness, whatever mCutAlong is.
                return Matrix43.RotationX(0, 1) *
                       Matrix43.RotationX(-1, 0) *
                       Matrix43.RotationX(Math.Cos(angelZ), Math.Sin(angelZ)) *
                       Matrix43.RotationZ(Math.Cos(-ang), Math.Sin(-ang)) *
                       Matrix43.Translation(tmpP1.X, tmpP1.Y, mEditionHeight + 0.5 * thick) *
                       mSupMat;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// The axis starts at the origin with direction (length, 0, 0); a 500-long edge gives (500,
        /// 0, 0). With no edge, a default EqRay is returned.
        /// </summary>
        public EqRay GetAxis()
        {
            try
            {
                if (mEdge == null)
                    return new EqRay();

                double length= mEdge.Dir.Length();

                return new EqRay(false, 0, 0, 0, length, 0, 0);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        

        /// <summary>
        /// Returns null if the component, the placed node or the destination matrix cannot be
        /// obtained. In those cases id may already hold the placed node's ID.
        /// </summary>
        public NCTreeStructW GetTree(out int id)
        {
            id = -1;
            try
            {
                NCTreeStructW tree = new NCTreeStructW(true);

                EqRay axis = GetAxis();

                string placename =SetString.mValleyBoard;

                if (!tree.NODE_SelectComponent("Rafter"))
                    return null;
                
                id = tree.NODE_PlaceComponent(placename, axis.Org.convertW(), axis.NewP2.convertW(), 0, mThickness, mSpread);

                if (!tree.NODE_SetAsCurrent(id))
                    return null;

                Matrix43 dest = GetDestinationMatrix();

                if (dest == null)
                    return null;

                // These attributes let GetPlaceParam(tree, id, ...) read the settings back from a
                // board that was already placed.
                tree.NODE_AttribSet(SRoof.CutAlong, mCutAlong.ToString(), false);
                tree.NODE_AttribSet(SRoof.AngelBoardOffsetZ, mEditionHeight.ToString(), false);

                tree.NODE_SetMachineNumber(10112);
                Matrix43 refMat;

                if (mCutAlong)
                {
                    Matrix43 mat = mCutMat * Matrix43.Invert(dest);
                    EqPlane cutPlane = new EqPlane(mat.NewOrigin, mat.MultNormalNotNormalize(new VecXYZ(0, 0, 1)));
                    tree.CNC_PlaceSawAlong(id, EqRay.Convert(axis), EqPlane.Convert(cutPlane), new EqPlaneW(), 0, false, 0, 0);
                }

                // Moves the board from where the tree placed it to dest by applying the inverse of
                // its current matrix, then dest.
                refMat = Matrix43.Invert(new Matrix43(tree.NODE_GetCurrentMatrix())) * dest;

                tree.BOUGH_TranslationCoordinates(id, refMat.ConvertW());
                return tree;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        #endregion
    }
}
