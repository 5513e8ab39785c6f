/*
 * Adapts native roof objects to plugin interfaces: surface and beam collections, a reference line,
 * roof-light dialog parameters, and rafter and valley-rafter beams. Each wrapper holds one native
 * object and passes every property read and write straight to it, with no caching, so changes show
 * up on the native object at once. The collections build a fresh wrapper on each Item call and
 * take the native object back out of a wrapper in Add, so Add only stores instances of the
 * matching concrete wrapper class. The beam wrappers' constructors write default attributes onto
 * the beam they wrap, which is why the beam collections' Item methods save and restore values
 * around wrapping. Failures in Item and Add are logged through Globals.AddError instead of being
 * thrown.
 */
using System;
using Beaver.Common.Roof;
using VelveRix;
using VelveRix.IRoof;
using Beaver.Forms.Defaults;

namespace Beaver.Intern.Plugin.Roof
{
    public class SurfaceArray : ISurfaceArray
    {
        MDIParent mMDI;
        /// <summary>
        /// The field initializer's empty collection is replaced by the constructor's argument, so
        /// Add and Item work on the collection the caller passed in.
        /// </summary>
        public RoofSurfaceCollection mSurfaces = new RoofSurfaceCollection();
        public int mCreaseID = -1;

        public SurfaceArray(RoofSurfaceCollection surfaces,MDIParent parent)
        {
            this.mSurfaces = surfaces;
            this.mMDI = parent;
        }
        /// <summary>
        /// Comes straight from the native collection, so it reflects additions made through any
        /// holder of that collection.
        /// </summary>
        public int Count
        {
            get
            {
                return this.mSurfaces.Count;
            }
        }
        /// <summary>
        /// Builds a new Surface on every call, so a polygon cached by CntEdgePoints on one returned
        /// object is not seen by the next Item call for the same index. An index outside 0 to
        /// Count-1 gives null without logging.
        /// </summary>
        public ISurface Item(int index)
        {
            try
            {
                if (index >= 0 && index < this.mSurfaces.Count)
                {
                    return new Surface(this.mSurfaces[index],this.mMDI);
                }
            }
            catch (System.Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return null;
        }
        /// <summary>
        /// Anything that is not a Surface turns into null, throws on the field access, is logged,
        /// and nothing is added.
        /// </summary>
        public void Add(ISurface sur)
        {
            try
            {
                Surface crSurface = sur as Surface;
                this.mSurfaces.Add(crSurface.mSurface);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

    }


        #region Pannendach Wettbewerb
        /// <summary>
        /// Exposes a native ray as IRay; each read of Ray builds a new object from the ray's
        /// current end points.
        /// </summary>
        public class ReferenceLine : IReferenceLine
        {
            MCppLink.EqRayW mReferenceLine;

            public ReferenceLine(MCppLink.EqRayW referenceline)
            {
                this.mReferenceLine = referenceline;
            }

            public IRay Ray
            {
                get
                {
                    // Without a native line there is nothing to convert, so null is returned
                    // instead of throwing.
                    if (this.mReferenceLine == null)
                        return null;
                    // The two end points p1 and p2 become the two arguments of the new Ray, each
                    // copied component by component through VecXYZ.
                    IRay xRayPlateSpace = new Ray(
                        new XYZ(new BeaverDll.Common.VecXYZ(this.mReferenceLine.p1.GetX(), this.mReferenceLine.p1.GetY(), this.mReferenceLine.p1.GetZ())),
                        new XYZ(new BeaverDll.Common.VecXYZ(this.mReferenceLine.p2.GetX(), this.mReferenceLine.p2.GetY(), this.mReferenceLine.p2.GetZ())));

                    return xRayPlateSpace;
                }
            }
        }

        /// <summary>
        /// Every property reads or writes one public field of the wrapped dialog object; values are
        /// not checked or converted, except for the two enum properties, which are translated
        /// between enum types.
        /// </summary>
        public class RoofLight : IRoofLight
        {
            public ReplacingWinParamDlg mRoofLight;

            public RoofLight(ReplacingWinParamDlg rooflight)
            {
                this.mRoofLight = rooflight;
            }

            /// <summary>
            /// The trimmer, filling-wood, passage, parapet, distance and window properties below
            /// follow the same pattern, each mapped to the matching md-prefixed field.
            /// </summary>
            public double BasicDimension
            {
                get
                {
                    return this.mRoofLight.mdBasicDimension;
                }
                set
                {
                    this.mRoofLight.mdBasicDimension = value;
                }    
            }
            public double TrimmerAbove
            { 
                get
                {
                    return this.mRoofLight.mdTrimmerAbove;
                }
                set
                {
                    this.mRoofLight.mdTrimmerAbove = value;
                }
            }
            public double TrimmerDown
            {
                get
                {
                    return this.mRoofLight.mdTrimmerDown;
                }
                set
                {
                    this.mRoofLight.mdTrimmerDown = value;
                }
            }
            public double TrimmerHeight
            {
                get
                {
                    return this.mRoofLight.mdTrimmerHeight;
                }
                set
                {
                    this.mRoofLight.mdTrimmerHeight = value;
                }
            }
            public double TrimmerWidth
            {
                get
                {
                    return this.mRoofLight.mdTrimmerWidth;
                }
                set
                {
                    this.mRoofLight.mdTrimmerWidth = value;
                }
            }
            public double DistanceToCorner
            {
                get
                {
                    return this.mRoofLight.mdDistanceToCorner;
                }
                set
                {
                    this.mRoofLight.mdDistanceToCorner = value;
                }
            }
            public double DistanceToSlat
            {
                get
                {
                    return this.mRoofLight.mdDistanceToSlat;
                }
                set
                {
                    this.mRoofLight.mdDistanceToSlat = value;
                }
            }
            public double FillingWoodHeight
            {
                get
                {
                    return this.mRoofLight.mdFillingWoodHeight;
                }
                set
                {
                    this.mRoofLight.mdFillingWoodHeight = value;
                }
            }
            public double FillingWoodLeft
            {
                get
                {
                    return this.mRoofLight.mdFillingWoodLeft;
                }
                set
                {
                    this.mRoofLight.mdFillingWoodLeft = value;
                }
            }
            public double FillingWoodRight
            {
                get
                {
                    return this.mRoofLight.mdFillingWoodRight;
                }
                set
                {
                    this.mRoofLight.mdFillingWoodRight = value;
                }
            }
            public double FillingWoodWidth
            {
                get
                {
                    return this.mRoofLight.mdFillingWoodWidth;
                }
                set
                {
                    this.mRoofLight.mdFillingWoodWidth = value;
                }
            }
            public double PassageHeight
            {
                get
                {
                    return this.mRoofLight.mdPassageHeight;
                }
                set
                {
                    this.mRoofLight.mdPassageHeight = value;
                }
            }

            public double ParapetwallHeight
            {
                get
                {
                    return this.mRoofLight.mdParapetwallHeight;
                }
                set
                {
                    this.mRoofLight.mdParapetwallHeight = value;
                }
            }

            public double RoofDistance
            {
                get
                {
                    return this.mRoofLight.mdRoofDistance;
                }
                set
                {
                    this.mRoofLight.mdRoofDistance = value;
                }
            }

            public double WindowLengthens
            {
                get
                {
                    return this.mRoofLight.mdWindowLengthens;
                }
                set
                {
                    this.mRoofLight.mdWindowLengthens= value;
                }
            }

            public double WindowWidth
            {
                get
                {
                    return this.mRoofLight.mdWindowWidth;
                }
                set
                {
                    this.mRoofLight.mdWindowWidth = value;
                }
            }
            /// <summary>
            /// Maps to the dialog's mStringToMakro field; the path text is passed through as given.
            /// </summary>
            public string MakroPath
            {
                get
                {
                    return this.mRoofLight.mStringToMakro;
                }
                set
                {
                    this.mRoofLight.mStringToMakro = value;
                }
            }
            /// <summary>
            /// Maps to the dialog field mbSetDTS.
            /// </summary>
            public bool SetDistanceToBatten
            {
                get
                {
                    return this.mRoofLight.mbSetDTS;
                }
                set
                {
                    this.mRoofLight.mbSetDTS = value;
                }
            }
            public bool CreateFiller
            {
                get
                {
                    return this.mRoofLight.mbCreateFiller;
                }
                set
                {
                    this.mRoofLight.mbCreateFiller = value;
                }
            }
            public bool CreateTrimmer
            {
                get
                {
                    return this.mRoofLight.mbCreateTrimmer;
                }
                set
                {
                    this.mRoofLight.mbCreateTrimmer = value;
                }
            }
            public bool CopyRafterHeight
            {
                get
                {
                    return this.mRoofLight.mbCopyRafterHeight;
                }
                set
                {
                    this.mRoofLight.mbCopyRafterHeight = value;
                }
            }

            /// <summary>
            /// Translates between the dialog's eWinFix and eWinFixRoofLight. Any other stored value
            /// reads as BasicDimension, and any value written other than PassageHeight or
            /// ParapetwallHeight stores BasicDimension, so an unknown stored value read here and
            /// written back becomes BasicDimension.
            /// </summary>
            public eWinFixRoofLight SetRadio
            {
                get
                {
                    switch (this.mRoofLight.meSetRadio)
                    {
                        case eWinFix.BasicDimension:
                            return eWinFixRoofLight.BasicDimension;
                        case eWinFix.PassageHeight:
                            return eWinFixRoofLight.PassageHeight;
                        case eWinFix.ParapetwallHeight:
                            return eWinFixRoofLight.ParapetwallHeight;
                        default:
                            return eWinFixRoofLight.BasicDimension;
                    }
                }
                set
                {
                    switch (value)
                    {
                        case eWinFixRoofLight.PassageHeight:
                            this.mRoofLight.meSetRadio = eWinFix.PassageHeight;
                            break;
                        case eWinFixRoofLight.ParapetwallHeight:
                            this.mRoofLight.meSetRadio = eWinFix.ParapetwallHeight;
                            break;
                        default:
                            this.mRoofLight.meSetRadio = eWinFix.BasicDimension;
                            break;
                    }
                }
            }
            /// <summary>
            /// Uses the same translation scheme with Entirely as the fallback both ways: an
            /// eTrimmerDistance outside the three shown cases reads as Entirely, and writing
            /// anything other than RoofSystem or Manually stores Entirely.
            /// </summary>
            public eTrimmerDistanceRoofLight SetTrimmerDistanceToRoofLight
            {
                get
                {
                    switch (this.mRoofLight.meSetDistance)
                    {
                        case eTrimmerDistance.Entirely:
                            return eTrimmerDistanceRoofLight.Entirely;
                        case eTrimmerDistance.RoofSystem:
                            return eTrimmerDistanceRoofLight.RoofSystem;
                        case eTrimmerDistance.Manually:
                            return eTrimmerDistanceRoofLight.Manually;
                        default:
                            return eTrimmerDistanceRoofLight.Entirely;
                    }
                }
                set
                {
                    switch (value)
                    {
                        case eTrimmerDistanceRoofLight.RoofSystem:
                            this.mRoofLight.meSetDistance = eTrimmerDistance.RoofSystem;
                            break;
                        case eTrimmerDistanceRoofLight.Manually:
                            this.mRoofLight.meSetDistance = eTrimmerDistance.Manually;
                            break;
                        default:
                            this.mRoofLight.meSetDistance = eTrimmerDistance.Entirely;
                            break;
                    }
                }
            }

            /// <summary>
            /// Maps to the dialog's mRoofLightTag field.
            /// </summary>
            public string Tag
            {
                get
                {
                    return this.mRoofLight.mRoofLightTag;
                }
                set
                {
                    this.mRoofLight.mRoofLightTag = value;
                }
            }
        }

        /// <summary>
        /// The constructor writes Material "NHII" and VisuMat "Standard" onto the beam it receives,
        /// replacing any values already there; MACHINE is left unchanged, unlike in RafterBeam.
        /// </summary>
        public class ValleyRafterBeam : IValleyRafterBeam
        {
            public MCppRoof.BeamElementW mValleRafterBeam;

            public ValleyRafterBeam(MCppRoof.BeamElementW valleyRafter)
            {
                this.mValleRafterBeam = valleyRafter;
                StMaterial = "NHII";
                StVisuMat = "Standard";
            }

            /// <summary>
            /// The getter converts the native axis end points p1 and p2 into a new Ray on each
            /// read; the setter replaces the whole native axis with a new EqRayW built from the six
            /// Org and Dir components.
            /// </summary>
            public IRay Axis
            {
                get
                {
                    if (this.mValleRafterBeam == null)
                        return null;
                    IRay xRayPlateSpace = new Ray(
                        new XYZ(new BeaverDll.Common.VecXYZ(this.mValleRafterBeam.axis.p1.GetX(), this.mValleRafterBeam.axis.p1.GetY(), this.mValleRafterBeam.axis.p1.GetZ())),
                        new XYZ(new BeaverDll.Common.VecXYZ(this.mValleRafterBeam.axis.p2.GetX(), this.mValleRafterBeam.axis.p2.GetY(), this.mValleRafterBeam.axis.p2.GetZ())));

                    return xRayPlateSpace;
                }
                set
                {
                    mValleRafterBeam.axis = new MCppLink.EqRayW(
                        value.Org.X, value.Org.Y, value.Org.Z,
                        value.Dir.X, value.Dir.Y, value.Dir.Z);
                }
            }
            /// <summary>
            /// MACHINE 10019 reads as valley and 10020 as arris; any other value also reads as
            /// valley, so a beam carrying 10006 (the value RafterBeam writes) is reported as a
            /// valley. Setting any value other than arris writes 10019.
            /// </summary>
            public eIsValleyOrArris getEValleyOrArris
            {
                get
                {
                    switch(this.mValleRafterBeam.MACHINE)
                    {
                        case 10019:
                            return eIsValleyOrArris.valley;
                        
                        case 10020:
                            return eIsValleyOrArris.arris;
                        default:
                            return eIsValleyOrArris.valley;
                    }
                }
                set
                {
                    if(value != eIsValleyOrArris.arris)
                    {
                        this.mValleRafterBeam.MACHINE = 10019;
                    }
                    else
                    {
                        this.mValleRafterBeam.MACHINE = 10020;
                    }
                }
            }
            /// <summary>
            /// Width is the beam's sizeY and height, below, is its sizeZ.
            /// </summary>
            public double dWidth
            {
                get
                {
                    return this.mValleRafterBeam.sizeY;
                }
                set
                {
                    this.mValleRafterBeam.sizeY = value;
                }
            }
            public double dHeight
            {
                get
                {
                    return this.mValleRafterBeam.sizeZ;
                }
                set
                {
                    this.mValleRafterBeam.sizeZ = value;
                }
            }
            /// <summary>
            /// Stored as the native beam's "Material" attribute and read back with AttribGetVal, so
            /// the attribute store, not this wrapper, holds the value.
            /// </summary>
            public string StMaterial
            {
                get
                {
                    return this.mValleRafterBeam.AttribGetVal("Material");
                }
                set
                {
                    this.mValleRafterBeam.AttribSet("Material", value);
                }
            }
            public string StVisuMat
            {
                get
                {
                    return this.mValleRafterBeam.AttribGetVal("VisuMat");
                }
                set
                {
                    this.mValleRafterBeam.AttribSet("VisuMat", value);
                }
            }
        }
        /// <summary>
        /// The parameterless constructor starts with a new empty native array; the other wraps an
        /// existing array, so Add changes the caller's array.
        /// </summary>
        public class ValleyRafterBeamArray :IValleyRafterBeamArray
        {
            MCppRoof.BeamElementArrayW mValleyRafterBeams;
            public ValleyRafterBeamArray()
            {
                this.mValleyRafterBeams = new MCppRoof.BeamElementArrayW();
            }
            public ValleyRafterBeamArray(MCppRoof.BeamElementArrayW valleyRafterBeams)
            {
                this.mValleyRafterBeams = valleyRafterBeams;
            }

            public int Count
            {
                get
                {
                    return this.mValleyRafterBeams.Count;
                }
            }
            /// <summary>
            /// The native beam stored is the one inside the wrapper, not a copy made here; anything
            /// that is not a ValleyRafterBeam becomes null, throws, is logged and is skipped.
            /// </summary>
            public void Add(IValleyRafterBeam valleyrafter)
            {
                try
                {
                    ValleyRafterBeam vrafter = valleyrafter as ValleyRafterBeam;
                    this.mValleyRafterBeams.Add(vrafter.mValleRafterBeam);
                }
                catch (Exception ex)
                {
                    BeaverDll.Common.Globals.AddError(ex);
                }
            }

            /// <summary>
            /// Creates a new wrapper on each call. The ValleyRafterBeam constructor resets
            /// Material and VisuMat, so their previous values are written back after wrapping.
            /// </summary>
            public IValleyRafterBeam Item(int index)
            {
                try
                {
                    MCppRoof.BeamElementW beam = this.mValleyRafterBeams.Item(index);
                    string material = beam.AttribGetVal("Material");
                    string visuMat = beam.AttribGetVal("VisuMat");
                    ValleyRafterBeam wrapper = new ValleyRafterBeam(beam);
                    wrapper.StMaterial = material;
                    wrapper.StVisuMat = visuMat;
                    return wrapper;
                }
                catch (Exception ex)
                {
                    BeaverDll.Common.Globals.AddError(ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// The constructor sets MACHINE to 10006 and writes Material "NHII" and VisuMat "Standard",
        /// so wrapping any beam, valley beams included, rewrites those three values on the native
        /// object.
        /// </summary>
        public class RafterBeam : IRafterBeam
        {
            public MCppRoof.BeamElementW mRafterBeam;

            public RafterBeam(MCppRoof.BeamElementW rafter)
            {
                this.mRafterBeam = rafter;
                this.mRafterBeam.MACHINE = 10006;
                StMaterial = "NHII";
                StVisuMat = "Standard";
            }

            /// <summary>
            /// Works the same way as ValleyRafterBeam.Axis: the getter reads p1 and p2 and the
            /// setter replaces the native axis with a new EqRayW built from Org and Dir.
            /// </summary>
            public IRay Axis
            {
                get
                {
                    if (this.mRafterBeam == null)
                        return null;
                    IRay xRayPlateSpace = new Ray(
                        new XYZ(new BeaverDll.Common.VecXYZ(this.mRafterBeam.axis.p1.GetX(), this.mRafterBeam.axis.p1.GetY(), this.mRafterBeam.axis.p1.GetZ())),
                        new XYZ(new BeaverDll.Common.VecXYZ(this.mRafterBeam.axis.p2.GetX(), this.mRafterBeam.axis.p2.GetY(), this.mRafterBeam.axis.p2.GetZ())));

                    return xRayPlateSpace;
                }
                set
                {
                    mRafterBeam.axis = new MCppLink.EqRayW(
                        value.Org.X,value.Org.Y,value.Org.Z,
                        value.Dir.X, value.Dir.Y, value.Dir.Z);
                }
            }
            /// <summary>
            /// Width is the beam's sizeY and height, below, is its sizeZ, matching
            /// ValleyRafterBeam.
            /// </summary>
            public double dWidth
            {
                get
                {
                    return this.mRafterBeam.sizeY;
                }
                set
                {
                    this.mRafterBeam.sizeY = value;
                }
            }
            public double dHeight
            {
                get
                {
                    return this.mRafterBeam.sizeZ;
                }
                set
                {
                    this.mRafterBeam.sizeZ = value;
                }
            }
            /// <summary>
            /// Material and VisuMat live in the native attribute store under "Material" and
            /// "VisuMat".
            /// </summary>
            public string StMaterial
            {
                get
                {
                    return this.mRafterBeam.AttribGetVal("Material");
                }
                set
                {
                    this.mRafterBeam.AttribSet("Material", value);
                }
            }
            public string StVisuMat
            {
                get
                {
                    return this.mRafterBeam.AttribGetVal("VisuMat");
                }
                set
                {
                    this.mRafterBeam.AttribSet("VisuMat", value);
                }
            }
        }
        /// <summary>
        /// The parameterless constructor starts an empty native array; the other shares the
        /// caller's array, so additions show up there too.
        /// </summary>
        public class RafterBeamArray : IRafterBeamArray
        {
            MCppRoof.BeamElementArrayW mRafterBeams;
            public RafterBeamArray(MCppRoof.BeamElementArrayW rafters)
            {
                this.mRafterBeams = rafters;
            }

            public RafterBeamArray()
            {
                this.mRafterBeams = new MCppRoof.BeamElementArrayW();
            }

            public int Count
            {
                get
                {
                    return this.mRafterBeams.Count;
                }
            }
            /// <summary>
            /// Stores the native beam held by a RafterBeam; that beam already had MACHINE set to
            /// 10006 when the wrapper was built. A non-RafterBeam argument is logged and skipped.
            /// </summary>
            public void Add(IRafterBeam rafter)
            {
                try
                {
                    RafterBeam currentRafter = rafter as RafterBeam;
                    this.mRafterBeams.Add(currentRafter.mRafterBeam);
                }
                catch (Exception ex)
                {
                    BeaverDll.Common.Globals.AddError(ex);
                }
            }

            /// <summary>
            /// Every read wraps the stored beam in a new RafterBeam. The constructor sets MACHINE
            /// to 10006 and resets the material attributes, so the previous values are written back.
            /// </summary>
            public IRafterBeam Item(int index)
            {
                try
                {
                    MCppRoof.BeamElementW beam = this.mRafterBeams.Item(index);
                    // For example, a stored beam with MACHINE 10019 is briefly set to 10006 by the
                    // constructor and then set back to 10019, so reading through Item does not
                    // change the stored value.
                    var machine = beam.MACHINE;
                    string material = beam.AttribGetVal("Material");
                    string visuMat = beam.AttribGetVal("VisuMat");
                    RafterBeam wrapper = new RafterBeam(beam);
                    wrapper.mRafterBeam.MACHINE = machine;
                    wrapper.StMaterial = material;
                    wrapper.StVisuMat = visuMat;
                    return wrapper;
                }
                catch (Exception ex)
                {
                    BeaverDll.Common.Globals.AddError(ex);
                    return null;
                }
            }
        }

        #endregion
}
