using VelveRix.IRoof;

namespace Beaver.Intern.Plugin.Roof
{
    public class DormerBat : Dormer, IDormer, IDormerBat
    {
        #region Constructors

        private MCppRoof.RoofPartialBaseW mPartial;
        private MCppRoof.RoofSectionW mSectionShed;
        private MCppRoof.WingParamW mWingParam;

        //------------------------------------------------------------------------------------------------

        /// <summary>
        /// Konstruktor to generate a standard dormerBat.
        /// </summary>
        public DormerBat(double dWidth, MDIParent parent)
        {
            mMDI = parent;
            mDormerParam = new Forms.Roof.Defaults.DormersBaseParam();

            mDormerParam.mdWidth = dWidth;
            mDormerParam.mDormerTyp = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerBat;

            // The left ref line starts at depth and runs back by -mdDepth, while the right one
            // starts at the front and runs forward by mdDepth, so the two sides point in opposite
            // directions.
            mReflineLeft = new MCppLink.EqRayW(mdStartX, mdStartY + mdDepth, 0, 0, -mdDepth, 0);
            mReflineRight = new MCppLink.EqRayW(mdStartX + dWidth, mdStartY, 0, 0, mdDepth, 0);
            // The front line spans the full dormer width along X. The partial roof is built from
            // it, so it must exist before NewPartialRoofBatDormer is called.
            mReflineFront = new MCppLink.EqRayW(mdStartX, mdStartY, 0, dWidth, 0, 0);

            mStyle = new MCppRoof.RoofStyleW();
            mPartial = mStyle.NewPartialRoofBatDormer(mReflineFront);
            mSectionShed = mPartial.GetRoofSectionLeft();
            // The crease is added to the left section, which serves as the shed roof section that
            // the Section property wraps.
            mSectionShed.NewCrease();
            // The wing parameters are taken after the partial roof is created, because the wing
            // and rafter setters below write into this object.
            mWingParam = mPartial.WingParam;
        }

        #endregion Constructors

        #region dormerBat

        //------------------------------------------------------------------------------------------------

        /// <summary>
        /// Der Wert dieser EIgenschaft ist die Section (Roof) für den Schleppdachdachgauben.
        /// </summary>
        public ISection Section
        {
            // Each read returns a new wrapper over the same shed section, so two reads are not the
            // same object.
            get { return new Section(mSectionShed, mMDI); }
        }

        //------------------------------------------------------------------------------------------------

        /// <summary>
        /// Der Wert dieser Eigenschaft ist die Breite des Schleppdachs auf jeder Seite im Meter.
        /// </summary>
        public double dBatWingWidth
        {
            get { return mDormerParam.mdBatWingWidth; }
            set
            {
                mDormerParam.mdBatWingWidth = value;
                // The setters always store the value in mDormerParam first, so it is kept even
                // when mWingParam is null and no wing geometry exists to update.
                if (mWingParam != null)
                {mWingParam.WidthLeft = value;

                // A single width is applied to both sides, so the two wings of the shed roof
                // always stay symmetric; there is no per-side setter here.
                mWingParam.WidthRight = value;}
            }
        }

        /// <summary>
        /// Der Wert dieser Eigenschaft ist die Anzahl der Segmente an der Unterseite des Schleppdachs.
        /// </summary>
        public int iBatWingSegment
        {
            get { return mDormerParam.miBatWingsSeg; }
            set
            {
                mDormerParam.miBatWingsSeg = value;
                if (mWingParam != null)
                {mWingParam.WingSegment = value;}
            }
        }

        /// <summary>
        /// Der Wert diser Eigenschaft bestimmt ob eine Tragkonstruktion in den Schleppdachüberständen vorhanden ist.
        /// (Bei DormerBat Only)
        /// false = nicht tragend, true = tragend
        /// </summary>
        public bool bBatWingsSupporting
        {
            get { return mDormerParam.mbBatWingsSupporting; }
            set
            {
                mDormerParam.mbBatWingsSupporting = value;

                if (mWingParam != null)
                {
                    mWingParam.WingLeftIsSupporting = value;
                    mWingParam.WingRightIsSupporting = value;
                }
            }
        }

        /// <summary>
        /// Der Wert dieser Eigenschaft ist der Abstand der Pfetten zum Schleppgaubendach.
        /// (Bei DormerBat Only)
        /// (Die Sparren können an Stelle von den Pfetten mit dem Schleppdach verbunden).
        /// </summary>
        public double dRafterPenthouseDistance
        {
            get { return mDormerParam.mdRafterPenthouseDistance; }
            // This value and the two rafter flags below are only stored in mDormerParam and are
            // never pushed into mWingParam.
            set { mDormerParam.mdRafterPenthouseDistance = value; }
        }

        /// <summary>
        /// Der wert dieser Eigenschaft ist die Breite des Daches oben im Meter.
        /// (AufsSchleppdach, wenn Anbaupfetten benutzt sind)
        /// </summary>
        public double dPenthouseRidgeWidth
        {
            get { return mDormerParam.mdPenthouseRidgeWidth; }
            set
            {
                mDormerParam.mdPenthouseRidgeWidth = value;
                // The ridge width is only forwarded as SectionWidthTop. Whether it takes effect
                // depends on IsWidthTop, which bPenthouseCreateDiffWidth sets.
                if (mWingParam != null)
                    mWingParam.SectionWidthTop = value;
            }
        }

        //------------------------------------------------------------------------------------------------

        ///<summary>
        ///Der Wert dieser Eigenschaft bestimmt ob die Sparren angelegt sind.
        ///Nur für UDType = DormerIntegrated und DormerBat
        ///Für ein vorhandenes Haupsparren aus dem Dach wird hier als Breite der Breite der Sparren vom Dach entnommen.
        ///</summary>
        public bool bCreateRafterPenthouse
        {
            get { return mDormerParam.mbCheckCreateRafterPenthouse; }
            set { mDormerParam.mbCheckCreateRafterPenthouse = value; }
        }

        //------------------------------------------------------------------------------------------------

        ///<summary>
        ///Der Wert dieser Eigenschaft bestimmt, ob die Aufsparrendname der Sparren vom
        ///Hauptdachname entnommen wird.
        ///Nur für UDType = DormerIntegrated und DormerBat
        ///Für ein vorhandenes Haupsparren aus dem Dach können hier die Aufsparrenname, Parameter übernommen werden.
        ///</summary>
        public bool bPenthouseRafterTakeFromMain
        {
            get { return mDormerParam.mbCheckPenthouseTakeFromMain; }
            set { mDormerParam.mbCheckPenthouseTakeFromMain = value; }
        }

        //------------------------------------------------------------------------------------------------

        ///<summary>
        ///Der Wert diser Eigenschaft bestimmt ob die Rheihenfolge , ob der Reindungspunkt
        ///der Sparren vom Schnittpunkt der Reihenfolge abweicht.
        ///Nur für UDType = DormerBat
        ///und Typ = Standard iund IndMaterial
        ///</summary>
        public bool bPenthouseCreateDiffWidth
        {
            get { return mDormerParam.mbPenthouseCreateDiffWidth; }
            set
            {
                mDormerParam.mbPenthouseCreateDiffWidth = value;
                if (mWingParam != null)
                    mWingParam.IsWidthTop = value;
            }
        }

        #endregion dormerBat
    }
}
