namespace Beaver.Intern.Plugin.Roof
{
    using System;
    using System.Drawing;
    using DevComponents.DotNetBar;
    using BeaverDll.Common;
    using Beaver.Common.Roof;
    using MCppLink;
    using MCppRoof;
    using VelveRix.IRoof;
    using Beaver.Forms.Defaults;
    /// <summary>
    /// The plugin class for RoofCrease
    /// </summary>
    public class Crease : ICrease
    {
        /// <summary>
        /// Wrapper for the native crease; every scalar property of this class reads and writes it
        /// directly, with no caching and no validation.
        /// </summary>
        private RoofCreaseW mCrease;
        /// <summary>
        /// Kept only so the Surfaces getter can hand back the array last assigned; the native
        /// crease holds its own copy of the items.
        /// </summary>
        private SurfaceArray mSurfaces;
        /// <summary>
        /// Beam built by CreateRoofLight and consumed by AddRoofLight; it stays set after a failed
        /// build, so a later add can reuse the previous window beam.
        /// </summary>
        private BeamElementW mBeam;
        /// <summary>
        /// Set only by NewRoofLight; CreateRoofLight reads it, so NewRoofLight must be called
        /// before AddRoofLight.
        /// </summary>
        private IRoofLight mRooflight;
        private IRafterBeamArray mRafterBeams;
        private IValleyRafterBeamArray mValleyRafterBeams;
        private MDIParent mMDI;

        /// <summary>
        /// Initializes a new instance of the <see cref="Crease"/> class.
        /// </summary>
        /// <param name="crease">The crease.</param>
        /// <param name="parent">The parent.</param>
        public Crease(RoofCreaseW crease, MDIParent parent)
        {
            // No null check here; a null crease surfaces later as an exception inside the first
            // property access.
            this.mCrease = crease;
            this.mMDI = parent;
        }
        /// <summary>
        /// Gets or sets the value of the pitch in degree.
        /// </summary>
        /// <value>The pitch.</value>
        public double Pitch
        {
            get { return this.mCrease.Pitch; }
            set { this.mCrease.Pitch = value; }
        }

        /// <summary>
        /// Gets or sets the profil width, the value is the distance between two purlins.
        /// </summary>
        /// <value>The width of the profil.</value>
        public double ProfilWidth
        {
            get { return this.mCrease.ProfilWidth; }
            set { this.mCrease.ProfilWidth = value; }
        }

        /// <summary>
        /// Gets or sets the purlin angle. if the value is 0 the purlin is perpendicular to the rafter
        /// </summary>
        /// <value>The purlin angle.</value>
        public double PurlinAngle
        {
            get { return this.mCrease.Angle; }
            set { this.mCrease.Angle = value; }
        }

        /// <summary>
        /// Gets or sets the eaves overhang at the left side of the roof.
        /// </summary>
        /// <value>The eaves overhang at the left side.</value>
        public double EavesProjection
        {
            get { return this.mCrease.EavesOverhang; }
            set { this.mCrease.EavesOverhang = value; }
        }

        /// <summary>
        /// Gets or sets the eaves overhang on the right side of the roof
        /// </summary>
        /// <value>The eaves overhang at the right.</value>
        public double EavesProjection2
        {
            get { return this.mCrease.EavesOverhang2; }
            set { this.mCrease.EavesOverhang2 = value; }
        }

        /// <summary>
        /// Gets or sets the level up if it is negative most of the time
        /// </summary>
        /// <value>The eaves niveau.</value>
        public double EavesNiveau
        {
            get { return this.mCrease.EavesNiveau; }
            set { this.mCrease.EavesNiveau = value; }
        }

        /// <summary>
        /// Gets or sets the angle of rafter cut in the corner of the roof.<BR/>
        /// If it is not equal zero it is the cut of rafter with a single angle (mitre joint).<BR/>
        /// If nothing was entered, it is necessary to press NewMcdRafterCut command to got the value.<BR/>
        /// Behind this angle the cut length will be computed.
        /// </summary>
        /// <value>The rafter cut angle.</value>
        public double RafterCutAngle
        {
            get { return this.mCrease.RafterCutAngle; }
            set { this.mCrease.RafterCutAngle = value; }
        }

        /// <summary>
        /// Gets or sets the angle of 2nd rafter cut in the corner of the roof.<BR/>
        /// If it is not equal zero it is the cut of rafter with a single angle (mitre joint).<BR/>
        /// If nothing was entered, it is necessary to press NewMcdRafterCut command to got the value.<BR/>
        /// Behind this angle the cut length will be computed.
        /// </summary>
        /// <value>The rafter cut angle.</value>
        public double RafterCutAngle2
        {
            get { return this.mCrease.RafterCutAngle2; }
            set { this.mCrease.RafterCutAngle2 = value; }
        }

        /// <summary>
        /// Gets or sets the rafter cut length, this must be compute oder entered.<BR/>
        /// If you change the RafterCutAngle, rafter cut length must be compute again.<BR/>
        /// </summary>
        /// <value>The rafter cut len.</value>
        public double RafterCutLen
        {
            get { return this.mCrease.RafterCutLen; }
            set { this.mCrease.RafterCutLen = value; }
        }

        /// <summary>
        /// Gets or sets the width of the rafter.
        /// </summary>
        /// <value>The width of the rafter.</value>
        public double RafterWidth
        {
            get { return this.mCrease.RafterWidth; }
            set { this.mCrease.RafterWidth = value; }
        }

        /// <summary>
        /// Gets or sets the height/thickness of the rafter.
        /// </summary>
        /// <value>The height of the rafter.</value>
        public double RafterHeight
        {
            get { return this.mCrease.RafterHeight; }
            set { this.mCrease.RafterHeight = value; }
        }

        /// <summary>
        /// Gets or sets the ridge back cut.
        /// </summary>
        /// <value>The ridge back cut.</value>
        public double RidgeBackCut
        {
            get { return this.mCrease.RidgeBackCut; }
            set { this.mCrease.RidgeBackCut = value; }
        }

        /// <summary>
        /// Gets the reference height.
        /// </summary>
        /// <value>The height of the reference.</value>
        public double ReferenceHeight
        {
            get { return this.mCrease.ReferenceHeight; }
        }

        /// <summary>
        /// Read only, like ReferenceHeight; the native crease supplies it.
        /// </summary>
        public double ReferenceDistance
        {
            get { return this.mCrease.ReferenceDistance; }
        }

        /// <summary>
        /// Gets or sets the verge overhang at the rigde side of the roof.<BR/>
        /// Normally is it the right side of the roof to the the full height
        /// </summary>
        public double VergeOverhangRidge
        {
            get { return this.mCrease.VergeOffset_Ridge; }
            set { this.mCrease.VergeOffset_Ridge = value; }
        }

        /// <summary>
        /// Gets or sets the verge overhang at the right.
        /// </summary>
        /// <value>The verge overhang right.</value>
        public double VergeOverhangRight
        {
            get { return this.mCrease.VergeOffset_Right; }
            set { this.mCrease.VergeOffset_Right = value; }
        }

        /// <summary>
        /// Gets the value of the rafter starting distance !
        /// </summary>
        /// <value>The height of the roof.</value>
        public double RoofDistance
        {
            get
            {
                // A new Battens wrapper is built on every read, so this value always reflects the
                // current crease state rather than a stored copy.
                Battens no_batten = new Battens(this.mCrease,this.mMDI);
                return no_batten.RoofDistance;
            }
        }


        /// <summary>
        /// Gets the batten.
        /// </summary>
        /// <value>The batten.</value>
        public Battens Batten
        {
            // Each access returns a fresh Battens object; two reads give two different wrappers
            // over the same crease.
            get { return new Battens(this.mCrease,this.mMDI); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [with rafter].<BR/>
        /// If it is true ->rafter<BR/>
        /// After it is necessary to command NewRafter() to got all the watched rafter. 
        /// </summary>
        /// <value><c>true</c> if [with rafter]; otherwise, <c>false</c>.</value>
        public bool WithRafter
        {
            get { return this.mCrease.WithRafter; }
            set { this.mCrease.WithRafter = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether profil width is fix.<BR/>
        /// if it is true -> the distance of the purlins are all the same<BR/>
        /// The figure of the outer purlins are corrected like that.
        /// </summary>
        /// <value><c>true</c> if this instance is profil width fix; otherwise, <c>false</c>.</value>
        public bool IsProfilWidthFix
        {
            get { return this.mCrease.ProfilWidthFix; }
            set { this.mCrease.ProfilWidthFix = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [eaves projection circa].<BR/>
        /// this is important at the beginning, if it is true the eaves is measurement<BR/>
        /// at the outer <BR/>
        /// -> left, right side at the same line -> circa<BR/>
        /// if it is false it is measured from slope to slope.
        /// If it is true you can enter the overhang in two figures<BR/>
        /// left and right
        /// </summary>
        /// <value><c>true</c> if [eaves projection circa]; otherwise, <c>false</c>.</value>
        public bool IsEavesProjectionCirca
        {
            get
            {
                // The native flag is an integer; any nonzero value reads as true, and the setter
                // writes only 0 or 1.
                if (this.mCrease.EavesAboutCirca == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (!value)
                {
                    this.mCrease.EavesAboutCirca = 0;
                }
                else
                {
                    this.mCrease.EavesAboutCirca = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is eaves niveau fix.
        /// The niveau can rise to with the length and the slope
        /// </summary>
        /// <value>
        ///   <c>true</c> if [eaves niveau fest]; otherwise, <c>false</c>.
        /// </value>
        public bool IsEavesNiveauFix
        {
            get
            {
                // Same integer flag mapping as IsEavesProjectionCirca: nonzero means true, the
                // setter stores 0 or 1.
                if (this.mCrease.EavesNiveauFest == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (!value)
                {
                    this.mCrease.EavesNiveauFest = 0;
                }
                else
                {
                    this.mCrease.EavesNiveauFest = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is rafter with second cut.<BR/>
        /// the first cut is on the back of the rafter, normally is it 90 deg<BR/>
        /// the second cut is in the front, after the eaves
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is rafter with sec cut]; otherwise, <c>false</c>.
        /// </value>
        public bool IsRafterWithSecCut
        {
            get
            {
                // Nonzero means true; the setter normalises to 0 or 1.
                if (this.mCrease.RafterWithSecCut == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (!value)
                {
                    this.mCrease.RafterWithSecCut = 0;
                }
                else
                {
                    this.mCrease.RafterWithSecCut = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets the crease item.<BR/>
        /// this can be computed when the crease was snapped, the value is stored on the drawing<BR/>
        /// when it loaded it loaded the crease item.
        /// </summary>
        /// <value>The crease item.</value>
        public long CreaseItem
        {
            get { return this.mCrease.CreaseItem; }
            // The native field is an int, so values outside the int range are truncated by the
            // cast; the getter widens back to long.
            set { this.mCrease.CreaseItem = (int)value; }
        }

        /// <summary>
        /// Gets the purlins.   <br />
        /// from the friststorey (this is a list)<br />
        /// we need this list if we have different purlins on certain areas.
        /// </summary>
        /// <value>The purlins.</value>
        public IPurlinTemplateArray Purlins
        {
            get
            {
                try
                {
                    // Returns null both when the crease has no purlins and when reading fails, so
                    // callers cannot tell an empty list from an error.
                    int cnt = this.mCrease.CntPurlin();
                    if (cnt > 0)
                    {
                        RoofPurlinW[] purlins = new RoofPurlinW[cnt];
                        for (int i = 0; i < cnt; i++)
                        {
                            purlins[i] = this.mCrease.GetPurlin(i);
                        }
                        // The array is a snapshot of the purlins at this moment; purlins added
                        // later with CreatePurlin do not appear in it.
                        return new PurlinTemplateArray(purlins);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception error)
                {
                    // Errors are logged and swallowed; the plugin sees only a null result.
                    Globals.AddError(error);
                    return null;
                }
            }
        }

        /// <summary>
        /// Creates the purlin <br />
        /// cannot used if is not from friststorey.
        /// </summary>
        /// <returns></returns>
        public IPurlinTemplate CreatePurlin()
        {
            try
            {
                // On failure the error is logged and null is returned instead of throwing.
                return new PurlinTemplate(this.mCrease.NewPurlin());
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// Gets the Collarbeams <br />
        /// from the friststorey (this is a list)
        /// </summary>
        /// <value>The purlins.</value>
        public ICollarbeamTemplateArray Collarbeams
        {
            get
            {
                try
                {
                    // Same pattern as Purlins: zero collar beams and a failure both give null.
                    int cnt = this.mCrease.CntCollar();
                    if (cnt > 0)
                    {
                        RoofCollarBeamW[] collar = new RoofCollarBeamW[cnt];
                        for (int i = 0; i < cnt; i++)
                        {
                            collar[i] = this.mCrease.GetCollarBeam(i);
                        }
                        return new CollarbeamTemplateArray(collar);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception error)
                {
                    Globals.AddError(error);
                    return null;
                }
            }
        }

        /// <summary>
        /// Creates the Collarbeam <br />
        /// cannot used if is not from friststorey.
        /// </summary>
        /// <returns></returns>
        public ICollarbeamTemplate CreateCollarbeam()
        {
            try
            {
                return new CollarbeamTemplate(this.mCrease.NewCollarBeam());
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// Gets the create ridge straps, if not exist it will create.<br />
        /// This is only from the first rafter (Firsrtstorey) this is a object, no list <br />
        /// is it only one.
        /// </summary>
        /// <value>The create ridge straps.</value>
        public IRidgeStrapsTemplate CreateRidgeStraps
        {
            get
            {
                // The native call is named Get, yet per the summary it creates the straps when
                // none exist, so reading this property can change the model.
                return new RidgeStrapsTemplate(this.mCrease.GetRidgeStraps());
            }
        }

        /// <summary>
        /// Gets the surfaces list .  NEW<br />
        /// the normal inner and outer eaves must be deleted to got the eaves surface from the <br />
        /// friststorey
        /// </summary>
        /// <value>The get surfaces from crease.</value>
        public ISurfaceArray GetSurfacesFromCrease
        {
            get
            {
                try
                {
                    RoofSurfaceArrayW raws = this.mCrease.GetSurfaces();
                    // Count() can never be below zero, so in practice only a null result returns
                    // early; an empty set gives an empty SurfaceArray.
                    if (raws == null || raws.Count() < 0)
                    {
                        return null;
                    }

                    RoofSurface sur;
                    RoofSurfaceW set;
                    int cntSet = raws.Count();
                    RoofSurfaceCollection sets = new RoofSurfaceCollection();
                    for (int m = 0; m < cntSet; m++)
                    {
                        set = raws.Item(m);
                        // Each native surface is copied item by item into a new managed
                        // RoofSurface with an identity matrix, so the result is detached from the
                        // crease.
                        sur = new RoofSurface(0, Matrix43.Init(), new PolygonW());
                        for (int i = 0; i < set.Count(); i++)
                        {
                            sur.Add((set.Item(i)));
                        }
                        sets.Add(sur);
                    }
                    return new SurfaceArray(sets, this.mMDI);
                }
                catch (Exception except)
                {
                    // Unlike the other members this shows the message and the stack trace in two
                    // dialogs instead of calling Globals.AddError; both block until dismissed.
                    MessageBoxEx.Show(except.Message);
                    MessageBoxEx.Show(except.StackTrace);
                    return null;
                }
                
            }
        }

        /// <summary>
        /// Gets or sets the rafter head typ.
        /// </summary>
        /// <value>The rafter head typ.</value>
        public eRafterHeadTyp RafterHeadTyp
        {
            get
            {
                // Native codes 0 to 3 map in order to NoneCut, FullCut, SeddleCut and CutOwnValue;
                // any other code reads as NoneCut.
                switch (this.mCrease.RafterHeadTyp)
                {
                    case  0:
                        return eRafterHeadTyp.NoneCut;

                    case 1:
                        return eRafterHeadTyp.FullCut;

                    case 2:
                        return eRafterHeadTyp.SeddleCut;

                    case 3:
                        return eRafterHeadTyp.CutOwnValue;
                }
                return eRafterHeadTyp.NoneCut;
            }
            set
            {
                switch (value)
                {
                    case eRafterHeadTyp.NoneCut:
                        this.mCrease.RafterHeadTyp = 0;
                        break;

                    case eRafterHeadTyp.FullCut:
                        this.mCrease.RafterHeadTyp = 1;
                        break;

                    case eRafterHeadTyp.SeddleCut:
                        this.mCrease.RafterHeadTyp = 2;
                        break;

                    case eRafterHeadTyp.CutOwnValue:
                        this.mCrease.RafterHeadTyp = 3;
                        break;

                    // Unknown enum values are stored as 0, so they read back as NoneCut.
                    default:
                        this.mCrease.RafterHeadTyp = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the rafter sec typ.<br />
        /// this is a written message<br />
        /// '0':normal <br />
        /// '1': Config.ZBanderungsZschnittFertRafterType<br />
        /// </summary>
        /// <value>The rafter sec typ.</value>
        public eRafterHeadTyp RafterSecendHeadTyp
        {
            get
            {
                // Only two native codes exist: 0 is SeddleCut and 1 is CutOwnValue; anything else
                // reads as SeddleCut.
                switch (this.mCrease.RafterSecTyp)
                {
                    case 0:
                        return eRafterHeadTyp.SeddleCut;

                    case 1:
                        return eRafterHeadTyp.CutOwnValue;
                }
                return eRafterHeadTyp.SeddleCut;
            }
            set
            {
                switch (value)
                {
                    case eRafterHeadTyp.CutOwnValue:
                        this.mCrease.RafterSecTyp = 1;
                        break;

                    // Every value except CutOwnValue is stored as 0, so writing NoneCut or FullCut
                    // reads back as SeddleCut.
                    default:
                        this.mCrease.RafterSecTyp = 0;
                        break;
                }
            }
        }


        /// <summary>
        /// Gets or sets the ridge purlin placing mode. <br />
        /// has the value 1 when you have only one ridge. <br />
        /// for hip roofs only a few programms uses it. It works only with the first storey
        /// </summary>
        /// <value>The ridge purlin placing.</value>
        public eRidgePurlinPlacing RidgePurlinPlacing
        {
            get
            {
                // 0 is Menu and 1 is TwoPlanes; other codes fall back to Menu.
                switch (this.mCrease.RidgeTyp)
                {
                    case 0:
                        return eRidgePurlinPlacing.Menu;
                    case 1:
                        return eRidgePurlinPlacing.TwoPlanes;
                }
                return eRidgePurlinPlacing.Menu;
            }
            set
            {
                switch (value)
                {
                    case eRidgePurlinPlacing.TwoPlanes:
                        this.mCrease.RidgeTyp = 1;
                        break;

                    default:
                        this.mCrease.RidgeTyp = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the verge.
        /// </summary>
        /// <value>The type of the verge.</value>
        public eVergeTyp VergeTyp
        {
            get
            {
                // 0 Circa, 1 FromRidge, 2 GableEnd; this mapping must stay the same as in
                // Verge.VergeTyp, which writes the same native field.
                switch (this.mCrease.VergeArt)
                {
                    case 0:
                        return eVergeTyp.Circa;

                    case 1:
                        return eVergeTyp.FromRidge;

                    case 2:
                        return eVergeTyp.GableEnd;
                }
                return eVergeTyp.Circa;
            }
            set
            {
                switch (value)
                {
                    case eVergeTyp.FromRidge:
                        this.mCrease.VergeArt = 1;
                        break;

                    case eVergeTyp.GableEnd:
                        this.mCrease.VergeArt =2;
                        break;

                    default:
                        this.mCrease.VergeArt = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the create inf purlin. From first storey<BR/>
        /// the norm is to have inf purlin on the end fo the creases,<BR/>
        /// it is necessary to have it together with ridge purlin and purlins. <BR/>
        /// If you are from back storeys the roof generation need this.
        /// </summary>
        /// <value>The create inf purlin.</value>
        public IPurlinTemplate CreateInfPurlin
        {
            get
            {
                // Unguarded, unlike CreatePurlin; an exception from the native call reaches the
                // plugin.
                return new PurlinTemplate(this.mCrease.GetInfPurlin());
            }
        }

        /// <summary>
        /// Gets the create ridge purlin. From first storey<BR/>
        /// the norm i have ridge purlin on the end fo the creases,<BR/>
        /// it is necessary to have it together with Inf purlin and purlins. <BR/>
        /// If you are from back storeys the roof generation need this.
        /// </summary>
        /// <value>The create ridge purlin.</value>
        public IPurlinTemplate CreateRidgePurlin
        {
            get
            {
                // Same as CreateInfPurlin: a new wrapper on each read, no error handling.
                return new PurlinTemplate(this.mCrease.GetRidgePurlin());
            }
        }

        /// <summary>
        /// News the rafter beam.
        /// </summary>
        /// <returns></returns>
        public IRafterBeam NewRafterBeam()
        {
            try
            {
                // A constructor never yields null, so the else branch cannot run; the beam starts
                // with a default ray.
                BeamElementW rafter = new BeamElementW(new EqRayW());
                if (rafter != null)
                {
                    return new RafterBeam(rafter);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the rafter beams.
        /// </summary>
        /// <value>The rafter beams.</value>
        public IRafterBeamArray RafterBeams
        {
            get
            {
                return this.mRafterBeams;
            }
            set
            {
                // The "as" cast silently stores null for any IRafterBeamArray that is not a
                // RafterBeamArray, and AddRafterBeams then returns false.
                this.mRafterBeams = value as RafterBeamArray;
            }
        }

        /// <summary>
        /// News the rafter beam array.
        /// </summary>
        /// <returns></returns>
        public IRafterBeamArray NewRafterBeamArray()
        {
            try
            {
                return new RafterBeamArray();
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// Adds the rafter beams.
        /// </summary>
        /// <returns></returns>
        public bool AddRafterBeams()
        {
            try
            {
                // Beams must be assigned through RafterBeams before calling this; otherwise
                // nothing is added.
                if (this.mRafterBeams == null)
                {
                    return false;
                }
                RafterBeam item;
                for (int i = 0; i < this.mRafterBeams.Count; i++)
                {
                    // Items that are not RafterBeam are skipped without error.
                    item = this.mRafterBeams.Item(i) as RafterBeam;
                    if(item!=null)
                    this.mCrease.AddRafterAxis2D(item.mRafterBeam);
                }
                return true;
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the valley rafter beams.
        /// </summary>
        /// <value>The valley rafter beams.</value>
        public IValleyRafterBeamArray ValleyRafterBeams
        {
            get
            {
                return this.mValleyRafterBeams;
            }
            set
            {
                // As with RafterBeams, a foreign implementation becomes null here.
                this.mValleyRafterBeams = value as ValleyRafterBeamArray;
            }
        }

        /// <summary>
        /// News the valley rafter beam array.
        /// </summary>
        /// <returns></returns>
        public IValleyRafterBeamArray NewValleyRafterBeamArray()
        {
            try
            {
                return new ValleyRafterBeamArray();
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// News the valley rafter beam.
        /// </summary>
        /// <returns></returns>
        public IValleyRafterBeam NewValleyRafterBeam()
        {
            try
            {
                BeamElementW valleyrafter = new BeamElementW(new EqRayW());
                if (valleyrafter != null)
                {
                    return new ValleyRafterBeam(valleyrafter);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// Adds the valley rafter beam.
        /// </summary>
        /// <returns></returns>
        public bool AddValleyRafterBeam()
        {
            try
            {
                if (this.mValleyRafterBeams == null)
                {
                    return false;
                }
                ValleyRafterBeam item;
                for (int i = 0; i < this.mValleyRafterBeams.Count; i++)
                {
                    // No null check, unlike AddRafterBeams: an item of another type throws, the
                    // error is logged, and beams added before it remain in the crease.
                    item = this.mValleyRafterBeams.Item(i) as ValleyRafterBeam;
                    // Valley rafters go through the same AddRafterAxis2D call as ordinary rafters.
                    this.mCrease.AddRafterAxis2D(item.mValleRafterBeam);
                }
                return true;
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return false;
            }
        }

        /// <summary>
        /// News the surface.
        /// </summary>
        /// <returns></returns>
        public ISurface NewSurface()
        {
            try
            {
                // Same empty surface setup used when copying surfaces in GetSurfacesFromCrease.
                RoofSurface surface = new RoofSurface(0, Matrix43.Init(), new PolygonW());
                if (surface != null)
                {
                    return new Surface(surface, this.mMDI);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }
        /// <summary>
        /// Gets or sets the surfaces. <br />
        /// this is from another storey to the firststorey for example the tower. <br />
        /// if it is from first storey it can be used. <br />
        /// the surface array is the version NEW from MC<br />
        /// the old one was integrated in it-self. only the last surface
        /// </summary>
        /// <value>The surfaces.</value>
        public ISurfaceArray Surfaces
        {
            get { return this.mSurfaces; }
            set
            {
                // A value that is not a SurfaceArray, or null, makes mSurfaces null, and the loop
                // then throws after the extern surfaces were already cleared.
                this.mSurfaces = value as SurfaceArray;
                // Clearing first means the assigned array fully replaces earlier extern surfaces
                // instead of adding to them.
                this.mCrease.ClearExternSurfaces();
                for (int i = 0; i < this.mSurfaces.Count; i++)
                {
                    RoofSurfaceW item = this.mSurfaces.mSurfaces[i];
                    if (item != null)
                    {
                        this.mCrease.AddExternSurface(item);
                    }
                }
            }
        }

        /// <summary>
        /// News the surface array.
        /// </summary>
        /// <returns></returns>
        public ISurfaceArray NewSurfaceArray()
        {
            try
            {
                return new SurfaceArray(new RoofSurfaceCollection(),this.mMDI);
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// Gets the reference line.<BR/>
        /// this is the line where the distance will computed from
        /// </summary>
        /// <value>The get reference line.</value>
        public IReferenceLine GetReferenceLine
        {
            get
            {
                // A new ReferenceLine is built on each read from the native line.
                return new ReferenceLine(this.mCrease.GetRefLineAB());
            }
        }
        /// <summary>
        /// News the roof light.
        /// </summary>
        /// <returns></returns>
        public IRoofLight NewRoofLight()
        {

            try
            {
                // The roof light wraps a dialog parameter object whose fields CreateRoofLight
                // reads; each call replaces the previous roof light.
                this.mRooflight = new RoofLight(new ReplacingWinParamDlg());
                return this.mRooflight;
            }
            catch(Exception error)
            {
                Globals.AddError(error);
                return null;
            }
        }

        /// <summary>
        /// Adds the roof light.
        /// </summary>
        /// <returns></returns>
        public bool AddRoofLight()
        {
            try
            {
                // The beam is built first; only when that succeeds is it added to the crease.
                if (!CreateRoofLight())
                {
                    return false;
                }
                else
                {
                    if (this.mBeam != null)
                    {
                        this.mCrease.AddRafterAxis2D(this.mBeam);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return false;
            }
        }

        /// <summary>
        /// Creates the roof light.
        /// </summary>
        /// <returns></returns>
        private bool CreateRoofLight()
        {
            try
            {
                // Throws if NewRoofLight was never called or mRooflight is not a RoofLight; the
                // catch turns that into false.
                ReplacingWinParamDlg info = (this.mRooflight as RoofLight).mRoofLight;
                if (info == null)
                {
                    return false;
                }
                double dColumnDistance = info.mdDistanceToCorner;
                double iHightZ = 0.0;// no Z, the window it is on the leads
                // The ray runs along X from the corner distance to corner distance plus window
                // width, at Z 0; for example a corner distance of 300 and a width of 780 give 300
                // to 1080.
                EqRayW eq = new EqRayW(dColumnDistance, iHightZ, 0.0, info.mdDistanceToCorner + info.mdWindowWidth, iHightZ, 0.0);
                this.mBeam = new BeamElementW(eq);
                if (this.mBeam != null)
                {
                    // Fixed machine code and a depth of 5 mark this beam; sizeY carries the window
                    // length.
                    this.mBeam.MACHINE = 44000;
                    this.mBeam.sizeY = info.mdWindowLengthens;
                    this.mBeam.sizeZ = 5;
                    Color c=Color.RoyalBlue;
                    SolidObjMaterialW mat = new SolidObjMaterialW();
                    // The material name is built from the colour channels, e.g. RoyalBlue
                    // (65,105,225) gives RGB_65_105_225.
                    mat.MatName = "RGB_" + c.R.ToString() + "_" + c.G.ToString() + "_" + c.B.ToString();
                    mat.lIsTextured = 0;
                    mat.SetColor((int)c.R, (int)c.G, (int)c.B);
                    this.mBeam.AttribSet("Material", mat.MatName);
                    // The following information are important when the form is load !!!!
                    this.mBeam.AttribSet(SRoof.RoofLightCopyRafterHeight, info.mbCopyRafterHeight.ToString());
                    // All dialog values are stored as strings on the beam so the form can be
                    // filled again when loaded; the attribute keys must match those read back.
                    this.mBeam.AttribSet(SRoof.RoofLightCopyRafterHeightFiller, info.mbCopyRafterHeightFiller.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightDistanceToBatten, info.mdDistanceToSlat.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightDistanceToCorner, info.mdDistanceToCorner.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightFillerDisLeft, info.mdFillingWoodLeft.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightFillerDisRight, info.mdFillingWoodRight.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightFillerHeight, info.mdFillingWoodHeight.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightFillerWidth, info.mdFillingWoodWidth.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightGroundMasure, info.mdBasicDimension.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightHeight, info.mdWindowLengthens.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightParapetHeight, info.mdParapetwallHeight.ToString());
                    // The passage height attribute is written from the same parapet wall height
                    // value as the line above.
                    this.mBeam.AttribSet(SRoof.RoofLightPassageHeight, info.mdParapetwallHeight.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightRoofDistance, info.mdRoofDistance.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightSet, info.meSetRadio.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightSetDTS, info.mbSetDTS.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightTrimmerCompDis, info.meSetDistance.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightTrimmerDisAbove, info.mdTrimmerAbove.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightTrimmerDisDown, info.mdTrimmerDown.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightTrimmerHeight, info.mdTrimmerHeight.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightTrimmerWidth, info.mdTrimmerWidth.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightWidth, info.mdWindowWidth.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightCreateFiller, info.mbCreateFiller.ToString());
                    this.mBeam.AttribSet(SRoof.RoofLightCreateTrimmer, info.mbCreateTrimmer.ToString());
                    // The tag is optional; without it the attribute is simply not set.
                    if (info.mRoofLightTag != null)
                    {
                        this.mBeam.AttribSet(SRoof.RoofLightTag, info.mRoofLightTag.ToString());
                    }
                    // No null check here, so a null macro path throws and the method returns false
                    // after all other attributes were already set.
                    this.mBeam.AttribSet(SRoof.RoofLightMakroPath, info.mStringToMakro.ToString());
                    return true;
                }
                return false;
            }
            catch (Exception error)
            {
                Globals.AddError(error);
                return false;
            }
        }

        /// <summary>
        /// Adds a new eaves point.<br />
        /// this has to be aded always , every time a crease wath added, so there are at the outer side <br />
        /// of the roof<br />
        /// the eaves cut was computed with this points
        /// </summary>
        /// <param name="distanceX">The distance X.</param>
        /// <param name="overHang">The overhang.</param>
        public void AddNewEavesPoint(double distanceX, double overHang)
        {
            try
            {
                // NewEavesPoint attaches the point to the crease; the fields below are set on it
                // afterwards.
                RoofEavesPointW eave = this.mCrease.NewEavesPoint();
                // Tile count computation is switched off, and overhang type 0 is used, so the
                // given overhang value is taken as it stands.
                eave.ComputeAboutTileCount = false;
                eave.OverHangTyp = 0;
                eave.OverHang = overHang;
                eave.X = distanceX;
            }
            catch (Exception error)
            {
                Globals.AddError(error);
            }
        }

    }
}
