/*
 * Holds the settings for one bevel shoulder as a type code plus two depths and a rabbet. Each
 * setter method fixes the type and zeroes the values that type does not use. The properties then
 * filter by type on read: depth1 reads 0 for type 2, depth2 passes through only for types 2, 3 and
 * 4, rabbet only for type 2, and withPeg is 1 only for type 1. Setting typ directly changes what
 * the properties return without clearing any stored value.
 */
namespace Beaver.Common
{
  public class BevelShoulderParam
  {
    private int mTyp = 0;              // 0 = geradeschulter, 1 = dubel mit dubel, 2 = keil fie, 3 = 3 seitig
    private double mDepth1 = 0;        // geradeschulter, dubel mit dubel, 3 seitig
    private double mDepth2 = 0;        // dubel mit dubel, keil, 3 seitig
    private double mRabbet = 0.0;      // keil

    public BevelShoulderParam()
    {
      // Standardmässig Geradeschulter mit Dicke 2cm und Tenon 30mm
      ForeheadMisalignment(2);
      // This value is stored, but depth2 reads 0 while the type stays 0. It only surfaces if typ
      // is later set directly to 2, 3 or 4, because every setter method overwrites mDepth2.
      mDepth2 = 3;
    }

    public void ForeheadMisalignment(double depth)
    {
      mTyp = 0;
      mDepth1 = depth;
      mDepth2 = 0.0;
      mRabbet = 0.0;
    }

    public void HeelMisalignment(double depth, double rabbet)
    {
      mTyp = 2;
      mDepth1 = 0.0;
      mDepth2 = depth;
      mRabbet = rabbet;
    }

    public void DoubleMisalignment(double depth1, double depth2)
    {
      mTyp = 3;
      mDepth1 = depth1;
      mDepth2 = depth2;
      mRabbet = 0.0;
    }

    public void ForeheadMisalignmentWithPeg(double depth)
    {
      mTyp = 1;
      mDepth1 = depth;
      mDepth2 = 0.0;
      mRabbet = 0.0;
    }

    /// <summary>
    /// Type 4 keeps depth1 and, like types 2 and 3, exposes depth2 on read, but this method sets
    /// depth2 to 0.
    /// </summary>
    public void ForeheadMisalignmentRightAngled(double depth)
    {
      mTyp = 4;
      mDepth1 = depth;
      mDepth2 = 0.0;
      mRabbet = 0.0;
    }
    
    //------------------------------- EIGENSCHAFTEN ---------
    public int typ { get { return mTyp; } set { mTyp = value; } }
    public int withPeg { get { if (mTyp == 1) return (1); else return (0); } }
    /// <summary>
    /// Example: after HeelMisalignment(4, 1), depth1 reads 0 even if a value is assigned to it
    /// later, because type 2 hides it.
    /// </summary>
    public double depth1 { get { if (mTyp == 2) return (0.0); else return (mDepth1); } set { mDepth1 = value; } }
    public double depth2 { get { if (mTyp == 3 
                                    || mTyp == 2
                                    || mTyp == 4
                                    ) return (mDepth2); else return (0.0); } set { mDepth2 = value; } }
    public double rabbet { get { if (mTyp == 2) return (mRabbet); else return (0.0); } set { mRabbet = value; } }
  } // END OF CLASS

} // END OF NAMESPACE
