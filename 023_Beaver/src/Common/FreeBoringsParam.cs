/*
 * Holds the settings of a free boring (diameter, depth limit, deepening and a symbol type) with
 * three deepening steps, and records where a boring meets a node. A new FreeBoringsParam is
 * created with three BoringDeepParams entries, and Clone copies those struct values into the new
 * instance's own array. The static string fields give one name per setting. eSymTyp converts the
 * stored integer symbol type to and from eBoringSymbolTyp.
 */
using System;
using BeaverDll.Common;
namespace Beaver.Common
{
    [Serializable]
    public struct BoringDeepParams
    {
        public double mDeepDiameter1;  // Tiefenbohrung Durchmesser1
        public double mDeepDiameter2;  // Tiefenbohrung Durchmesser2
        public double mDeepDepth1;       //Tiefenbohrung Tiefe1
        public double mDeepDepth2;       //Tiefenbohrung Tiefe2
        public int mDeepPlaceType;  //TiefenbohrungAnordnung 
        /// <summary>
        /// Sets both diameters and both depths to zero and the placement type to -1.
        /// </summary>
        public BoringDeepParams(int i)
        {
            mDeepDiameter1 = 0;
            mDeepDiameter2 = 0;
            mDeepDepth1 = 0;
            mDeepDepth2 = 0;
            mDeepPlaceType = -1;
        }
    }
    [Serializable]
    public class FreeBoringsParam
    {
        public int symTyp;
        public double BoringDiameter = 1.0;
        /// <summary>
        /// These are static, so every instance shares them and [Serializable] leaves them out of an
        /// instance's field data; each string names one setting of this class.
        /// </summary>
        public static string msBoringDiameter = "BoringDiameter";
        public static string msSymTyp = "sym";
        public static string msWithDepthLimited = "WithDepthLimited";
        public static string msBoringDepth = "BoringDepth";
        public static string msWithDeepening = "WithDeepening";
        public static string msDeepPlacingTyp = "DeepPlacingTyp";
        public static string msDeepDiameter = "DeepDiameter";
        public static string msDeepDepth = "DeepDepth";
        public static string msMinPentrateDepth = "MinPentrateDepth";

        public double BoringDepth;
        
        public double DeepDiameter; // Tiefenbohrung Durchmesser1
        public double DeepDepth;     //Tiefenbohrung Tiefe1
        public int   DeepPlacingTyp;  //TiefenbohrungAnordnung
        public bool WithDeepening;
        public bool WithDepthLimited;
        public double MinPentrateDepth;
        /// <summary>
        /// The constructor fills this with three entries, and Clone copies into the clone's
        /// three-entry array, so a source array longer than three makes CopyTo throw.
        /// </summary>
        public BoringDeepParams[] DeepParams;
        public FreeBoringsParam()
        {
            DeepParams = new BoringDeepParams[3] {new BoringDeepParams(0), new BoringDeepParams(0), new BoringDeepParams(0)};

        }
        /// <summary>
        /// symTyp is copied, so the clone keeps the stored symbol type.
        /// </summary>
        public FreeBoringsParam Clone()
        {
            FreeBoringsParam fb = new FreeBoringsParam();
            fb.symTyp = symTyp;
            fb.BoringDiameter = BoringDiameter;
            fb.BoringDepth = BoringDepth;
            fb.DeepDiameter = DeepDiameter;
            fb.DeepDepth = DeepDepth;
            fb.DeepPlacingTyp = DeepPlacingTyp;
            fb.WithDeepening = WithDeepening;
            fb.WithDepthLimited = WithDepthLimited;
            fb.MinPentrateDepth = MinPentrateDepth;
            // BoringDeepParams is a struct, so CopyTo copies each step's values, and changing the
            // clone's steps leaves this instance unchanged.
            DeepParams.CopyTo(fb.DeepParams, 0);
            return fb;
        }
        /// <summary>
        /// A stored value outside 0 to 2 reads back as cylinder_and_symbols; the setter stores the
        /// enum's integer value unchanged.
        /// </summary>
        public eBoringSymbolTyp eSymTyp {
			get { 
				switch(symTyp)
				{
					case 0: return eBoringSymbolTyp.cylinder_and_symbols;
					case 1: return eBoringSymbolTyp.only_cylinder;
					case 2: return eBoringSymbolTyp.only_line;
				}
				return eBoringSymbolTyp.cylinder_and_symbols;
			}
			set { symTyp = (int)value; }
		}
    }
    public class FreeBoringIntersection
    {
        public VecXYZ mPoint;
        public bool mbDepthLimited;
        /// <summary>
        /// Both ids stay -1 when the parameterless constructor is used, before a node or page is
        /// known.
        /// </summary>
        public int mNodeID =-1;
        public int mBorePage = -1;
        public FreeBoringIntersection()
        {
        }
        public FreeBoringIntersection(int nodeID, int page, VecXYZ point)
        {
            mNodeID = nodeID;
            mBorePage = page;
            // A new VecXYZ is built from point rather than keeping the caller's instance.
            mPoint = new VecXYZ(point);
        }
    }

}
