/*
 * Serves as the common base for 3D view objects: it stores the tree node id, layer and filter
 * numbers, the box type, the tessellated surfaces and a free tag, and gives every virtual
 * operation a neutral default (null or false). The static factory CreateFromSolid reads one solid
 * item from an NCTreeStructW under a lock and turns it into a tessellated solid, a 3D line, a
 * sectional drawing or a symbol, taking colours from node attributes. Clone and
 * TransformCoordinates in this base class return a fresh default object that carries only the tag,
 * cloning it when it is an Obj2D.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeaverDll.Common;
using BeaverDll.View2D;
using MCppLink;

namespace BeaverDll.View3D.XModel
{
    // weitere Objektunterteilungen koennen auch durch Aenderung von mTag bzw tag realisiert werden
    public class MBaseObj
    {


        public int mTreeID;
        public short mMaterialItem;
        public short mWallLayerNumber;
        public short mLayerNumber;
        /// <summary>
        /// Set by the initializer, so it is -1 whichever constructor runs.
        /// </summary>
        public int mFilterNumber = -1;
        public bool mIsActiveToView;
        public eBoxTypes mBoxTyp;
        public SolidTesselSurfaceCollection mSurfaces;
        public EqPlane mIdentPoint;
        public bool mIsSharp = true; // sind Punkte GenVecP&UvVecP nur Orientierung
        public Object mTag;


        /// <summary>
        /// Default state: the tree id and both layer numbers are -1, the box type is nothing, and
        /// the surface list is empty but not null.
        /// </summary>
        public MBaseObj()
        {
            mIsActiveToView = true;
            mWallLayerNumber = -1;
            mLayerNumber = -1;
            mTreeID = -1;
            mBoxTyp = eBoxTypes.nothing;
            mSurfaces = new SolidTesselSurfaceCollection();
        }

        /// <summary>
        /// The flag value is ignored. Unlike the parameterless constructor, the tree id and layer
        /// numbers keep their zero defaults here.
        /// </summary>
        public MBaseObj(bool b)
        {
            mIsActiveToView = true;
            mBoxTyp = eBoxTypes.box_wireframe;
            mSurfaces = new SolidTesselSurfaceCollection();
        }

        /// <summary>
        /// These constructors leave mSurfaces null, so GetSurfacePlane and GetAreaBalancePoint need
        /// a surface collection assigned before they are called.
        /// </summary>
        public MBaseObj(int treeID)
        {
            mTreeID = treeID;
        }

        public MBaseObj(int treeID, eBoxTypes boxType)
        {
            mTreeID = treeID;
            mBoxTyp = boxType;
        }

        public MBaseObj(int treeID, EqPlane ident)
        {
            mTreeID = treeID;
            mIdentPoint = ident;
        }

        public EqPlane GetSurfacePlane(int surfaceItem)
        {
            // Any index outside 0..Count-1 yields null instead of an exception.
            if (surfaceItem < 0) return null;
            if (surfaceItem >= mSurfaces.Count) return null;

            return mSurfaces[surfaceItem].plane;
        }


        /// <summary>
        /// Only Obj2D tags come back, as a clone. A null tag or a tag of any other type gives null.
        /// </summary>
        public Obj2D GetTagAsClonedObj2D()
        {
            if (mTag == null) return null;
            if (mTag is Obj2D) return ((Obj2D)mTag).Clone();

            return null;
        }


        public static MBaseObj CreateFromSolid(NCTreeStructW ncTree, int solidItem)
        {
            // ViewObj erstellen aus dem uebergebenen Solid                             
            try
            {
                // NODE_SetCurrent changes the tree's current node, and the attribute reads that
                // follow depend on it, so the whole lookup holds the tree's lock.
                lock (ncTree)
                {
                    TesselSolidObjW tesselObj = new TesselSolidObjW();
                    // The kinds are tried in order: tessellation first, then a 3D line, then a 3D
                    // symbol. The first one that the tree yields decides the result.
                    if (ncTree.SOLID_Tessel(solidItem, tesselObj))
                    {
                        SolidTesselObj tObj = new SolidTesselObj();
                        if (!tObj.Create(tesselObj, ncTree))
                        {
                            return null;
                        }
                        tesselObj.Clear();
                        return tObj;
                    }

                    Line3DSolidObjW line3dObj = ncTree.SOLID_GetLine3D(solidItem);
                    if (line3dObj != null)
                    {
                        Line3DObj lObj = new Line3DObj();
                        if (!lObj.Create(line3dObj)) return null;
                        // Only these two machine kinds look up a colour from the node's VisuMat
                        // attribute. Other lines keep their default colour.
                        if (line3dObj.mMachine == (int)ObjMachProc.BIS_ProgLines || line3dObj.mMachine == (int)ObjMachProc.BIS_VarInput)
                        {
                            if (ncTree.NODE_SetCurrent(line3dObj.mTreeId))
                            {
                                string mat = Common.NcTreeUtils.GetAttibuteString(ncTree, "VisuMat");
                                if (mat != null && mat.Length > 0)
                                {
                                    SolidObjMaterialW mObj = ncTree.StandardVisuMatFind(mat);
                                    if (mObj != null && mObj.lIsTextured == 0 && mObj.VisuMatName.Contains("RGB"))
                                    {
                                        string[] colstr = new string[3] { "_", "_", "_" };
                                        // The first six characters are dropped and the rest is
                                        // split at underscores. Parts 0, 1 and 2 are parsed as
                                        // red, green and blue. A part that is not a number throws,
                                        // and the catch below turns that into a logged null.
                                        colstr = mObj.VisuMatName.Remove(0, 6).Split(colstr, StringSplitOptions.None);
                                        lObj.mColor = System.Drawing.Color.FromArgb(int.Parse(colstr[0]), int.Parse(colstr[1]), int.Parse(colstr[2]));
                                    }
                                }
                            }
                        }
                        return lObj;
                    }
                    Symbol3DObjW symbol3dObj = ncTree.SOLID_GetSymbol3D(solidItem);
                    if (symbol3dObj != null)
                    {  // sectionalDraw
                        // Sectional drawings always get the BlueViolet colour. Their left and
                        // right labels are filled only when ShowLeft or ShowRight equals 1.
                        if (symbol3dObj.mMachine == (int)ObjMachProc.BIS_SectionalDrw)
                        {
                            SectionalDrawObj sObjSec = new SectionalDrawObj();
                            if (!sObjSec.Create(symbol3dObj)) return null;
                            sObjSec.mColor = System.Drawing.Color.BlueViolet;
                            if (ncTree.NODE_SetCurrent(sObjSec.mTreeID))
                            {
                                sObjSec.mName = ncTree.NODE_GetName();
                                if (Common.NcTreeUtils.GetAttibuteLong(ncTree, "ShowLeft") == 1)
                                {
                                    sObjSec.mNameLeft = Common.NcTreeUtils.GetAttibuteString(ncTree, "NameLeft");
                                }
                                if (Common.NcTreeUtils.GetAttibuteLong(ncTree, "ShowRight") == 1)
                                {
                                    sObjSec.mNameRight = Common.NcTreeUtils.GetAttibuteString(ncTree, "NameRight");
                                }
                            }

                            return sObjSec;
                        }
                        else
                        {
                            SymbolObj sObj = new SymbolObj();
                            if (sObj.Create(symbol3dObj))
                            {
                                if (ncTree.NODE_SetCurrent(sObj.mTreeID))
                                {
                                    AttributeW att = ncTree.NODE_AttribGet("VisuMat");
                                    if (att != null)
                                    {
                                        if (att.cVal.Contains("RGB"))
                                        {
                                            string[] ss = att.cVal.Split('_');
                                            // Both branches pick the same indices for five or six
                                            // parts. Length 5 gives 2, 3 and 4, and length 6 gives
                                            // 6-4=2, 6-3=3 and 6-2=4. With longer names, the else
                                            // branch uses the three parts before the last one.
                                            if (ss.Length == 5)
                                                sObj.mColor = System.Drawing.Color.FromArgb(int.Parse(ss[ss.Length - 3]), int.Parse(ss[ss.Length - 2]), int.Parse(ss[ss.Length - 1]));
                                            else
                                                sObj.mColor = System.Drawing.Color.FromArgb(int.Parse(ss[ss.Length - 4]), int.Parse(ss[ss.Length - 3]), int.Parse(ss[ss.Length - 2]));

                                        }
                                    }
                                }

                                return sObj;
                            }
                        }

                    }



                }
            }
            catch (Exception exc)
            {
                // Every exception, including a colour parse failure, is logged and reported as
                // null, like an unsupported solid.
                Globals.AddError(exc);
                return null;
            }


            // Reached when the solid fits none of the three kinds, or when creating a symbol
            // fails.
            return null;

        }

        /// <summary>
        /// The base has no geometry, so it reports no intersection point.
        /// </summary>
        public virtual VecXYZ IsPenetratesWith(EqRay Line)
        {
            return null;
        }

        public virtual bool IsCollisionWithSolid(SolidTesselObj obj, bool completeInside)
        {
            return false;
        }
        public virtual View3D.XDevice.BaseObj CreateD3DSolidDeviceObj(D3DSolidDevice solidDevice)
        {
            return null;
        }

        public virtual Obj2D CreateObj2D(Matrix43 matrix3dTo2d)
        {
            // With no geometry of its own, the base yields only a clone of a tag that is an Obj2D.
            // The matrix is not applied.
            return GetTagAsClonedObj2D();
        }

        public virtual SolidTesselSurface FindSurfaceAboutPoint(VecXYZ point, double dMaxDistance)
        {
            return null;
        }
        public virtual MBaseObj Clone()
        {
            MBaseObj retObj = new MBaseObj();

            // tag in ein Obj2D enthalten
            Obj2D tmpObj = GetTagAsClonedObj2D();
            // An Obj2D tag is cloned. Any other tag is shared by reference. No other field is
            // copied, so the result has default ids and an empty surface list.
            if (tmpObj != null) retObj.tag = tmpObj;
            else retObj.tag = tag;

            return retObj;
        }

        public virtual MBaseObj CreateBoxElement(eBoxTypes typ, VecXYZ InterPoint, eBorderThickness border)
        {
            return null;
        }

        public virtual MBaseObj Clipp(Matrix43 PlaneTopMatrix,
                                      Matrix43 PlaneTopMatrixInv,
                                      EqPlane ClippPlaneTop,
                                      EqPlane ClippPlaneBottom)
        {
            return null;
        }

        public int filterNumber
        {
            get
            {
                return mFilterNumber;
            }
            set
            {
                mFilterNumber = value;
            }
        }

        public virtual bool GetBox(ref VecXYZ PMin, ref VecXYZ PMax, bool withLine)
        {
            return false;
        }

        public virtual MBaseObj TransformCoordinates(Matrix43 mat)
        {
            // Like Clone, the base carries over only the tag and applies no transformation.
            MBaseObj retObj = new MBaseObj();
            // tag in ein Obj2D enthalten
            Obj2D tmpObj = GetTagAsClonedObj2D();
            if (tmpObj != null) retObj.tag = tmpObj;
            else retObj.tag = tag;

            return retObj;
        }

        public virtual VecXYZ ComputeViewPoint3D(VecXYZ viewPoint, Matrix43 viewMatrix)
        {
            return null;
        }

        public VecXY GetAreaBalancePoint(Matrix43W M)
        {
            VecXYZ CheckAreaVec = new VecXYZ(0, -1, 0); // local
            foreach (SolidTesselSurface SolField in mSurfaces)
            {
                // The test accepts a surface whose normal dotted with (0,-1,0) lies within 0.1 of
                // 1. A normal of (0,-1,0) gives 1, and (0,-0.95,0.31) gives 0.95, so both pass,
                // while (0,-0.8,0.6) gives 0.8 and fails. The first match in collection order
                // wins.
                if (Math.Abs(VecXYZ.Dot(SolField.mNormalVector, CheckAreaVec) - 1.0) < 0.1)
                {
                    return SolField.ComputeAreaBalancePoint(null);
                }
            }
            // Null when mSurfaces is empty or no surface faces that direction.
            return null;
        }

        public virtual Matrix43 globalMatrix
        {
            // The base object reports an identity matrix, built fresh on each read.
            get { return Matrix43.Init(); }
        }

        public Object tag
        {
            get { return mTag; }
            set { mTag = value; }
        }
    }
}
