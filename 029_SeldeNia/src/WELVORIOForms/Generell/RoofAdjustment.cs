/*
 * Holds four public settings with defaults, and Copy overwrites every field of this instance from
 * another one.
 */
namespace SeldeNia.HRBForms.Generell
{
   public class RoofAdjustment
   {  public void Copy(RoofAdjustment ra)
     {
        // A null ra throws NullReferenceException here.
        bMaxHeight = ra.bMaxHeight;
        dMaxHeight = ra.dMaxHeight;
        iCntSummer = ra.iCntSummer;
        dBackCut = ra.dBackCut;
     }
     // das hier ist die klasse für erweiterte Dachanpassung
     public bool bMaxHeight = false;
     public double dMaxHeight = 0;
     public int iCntSummer = -1;
     public double dBackCut = 0;
   }
}
