/*
 * Settable chimney parameters: trimmer, filling wood and chimney dimensions, a placement position
 * from eChimneyPlacePosition, a flag to copy the beam height, and an angle.
 */
namespace VelveRix
{
    /// <summary>
    /// Values run from leftunder=0 through CPP_RIGHT_HANDED=5 to EPP_IN_INNER_WALL_FIRST=11 in
    /// declaration order.
    /// </summary>
    public enum eChimneyPlacePosition
    { leftunder, rightunder, rightabove, leftabove, center, CPP_RIGHT_HANDED, CPP_LEFT_HANDED, CPP_HORIZONTAL, CPP_VERTICAL, CPP_RADIAL, nowall, EPP_IN_INNER_WALL_FIRST };
    public interface IChimney
    {
        // Abmessungen
        double BasicDimension { get; set; }

        double TrimmerAbove { get; set; }
        double TrimmerDown { get; set; }
        double TrimmerHeight { get; set; }
        double TrimmerWidth { get; set; }
        double DistanceToCorner { get; set; }

        double FillingWoodHeight { get; set; }
        /// <summary>
        /// The left filling-wood value is named mFillingWoodLeft, unlike its three siblings, so a
        /// search for FillingWoodLeft misses it.
        /// </summary>
        double mFillingWoodLeft { get; set; }
        double FillingWoodRight { get; set; }
        double FillingWoodWidth { get; set; }

        double ChimneyLengthens { get; set; }
        double ChimneyWidth { get; set; }
        double HeightoverRoofridge { get; set; }

        // Position
        eChimneyPlacePosition ChimneyPlacePos { get; set; }

        // Ohne Eingabe direkt übernehmen
        bool CopyBeamHeight { get; set; }
        double ChimneyAngle { get; set; }
    }
}
