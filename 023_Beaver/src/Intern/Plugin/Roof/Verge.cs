/*
 * Exposes the verge settings of one roof crease by reading and writing the wrapped RoofCreaseW
 * directly. It keeps no state of its own, so any other wrapper around the same crease object sees
 * every change at once.
 */
using MCppRoof;
using VelveRix.IRoof;
using BeaverDll.Common;

namespace Beaver.Intern.Plugin.Roof
{
    public class Verge : IVerge
    {
        /// <summary>
        /// Every property goes through this field, and the constructor does not check it, so it
        /// must not be null.
        /// </summary>
        private RoofCreaseW mCrease;
        /// <summary>
        /// Initializes a new instance of the <see cref="Verge"/> class.
        /// </summary>
        public Verge(RoofCreaseW c)
        {
            this.mCrease = c;
        }


        public double dVergeProjection
        {
            // The verge projections are stored in the crease's eaves overhang fields, the same
            // ones Crease.EavesProjection and EavesProjection2 use.
            get { return mCrease.EavesOverhang; }
            set { mCrease.EavesOverhang = value; }
        }

        public double dVergeProjection2
        {
            get { return mCrease.EavesOverhang2; }
            set { mCrease.EavesOverhang2 = value; }
        }

        public double dVergeProjectionRight
        {
            get { return mCrease.VergeOffset_Right; }
            set { mCrease.VergeOffset_Right = value; }
        }

        public double dVergeProjectionRidge
        {
            get { return mCrease.VergeOffset_Ridge; }
            set { mCrease.VergeOffset_Ridge = value; }
        }

        /// <summary>
        /// Gets or sets the type of the verge.
        /// </summary>
        /// <value>The type of the verge.</value>
        public eVergeTyp VergeTyp
        {
            get
            {
                // Any code other than 1 or 2 reads as Circa, so a stored 5 comes back as Circa.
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
                        this.mCrease.VergeArt = 2;
                        break;

                    // Circa and any other enum value are stored as 0.
                    default:
                        this.mCrease.VergeArt = 0;
                        break;
                }
            }
        }
    }
}
