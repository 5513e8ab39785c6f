/*
 * Holds the settings for a rabbet in a round tube: depth, width, recess, cross measure, length,
 * segment radius and contour corner type. The defaults are 5, 8, 0, 5 and 2, and the length starts
 * at 0.0.
 */
using BeaverDll.Common;
using MCppLink;

namespace Beaver.Common
{
  // Aussparungen für Rundrohr
  public class CirculRabbetParam
  {
    public double mdRabbetDepth = 5;  // Aussparungs-Tiefe
    public double mdRabbetWidth = 8;  // Aussparung-Breite
    public double mdRabbetRecess = 0; // Einzug
    public double mdRabbetCrossM = 5;   // Aussparung-Quermaß
    public double mdRabbetLen;   // Aussparung Länge (WG9)

    public double mdRadius = 2;       // Tragzungenradius (Segm.)
    public Forms.Edit.eCornerShape mCornerTyp;  // Kontur Typ

    public CirculRabbetParam()
    {
    }

    /// <summary>
    /// Builds a new instance and copies each of the seven fields one by one, so the numeric values
    /// of the copy can change without affecting the source.
    /// </summary>
    public CirculRabbetParam Clone()
    {
      return new CirculRabbetParam()
      {
        mdRabbetDepth = this.mdRabbetDepth,
        mdRabbetWidth = this.mdRabbetWidth,
        mdRabbetRecess = this.mdRabbetRecess,
        mdRabbetCrossM = this.mdRabbetCrossM,
        mdRabbetLen = this.mdRabbetLen,

        mdRadius = this.mdRadius,
        mCornerTyp = this.mCornerTyp,
      };
    }
  }
}
