/*
 * Polygon and element type codes. eType runs from 0 to 7 implicitly and then uses explicit
 * numbers.
 */
namespace DRABETRO
{
    public enum ePolyType
    {
        Rechteck,

        Dreieck,

        Trapez
    }

    public enum eType
    {
        Wand,

        Dachflaeche,

        Gaube,

        Standard,

        Kamin,

        Dach,

        Fehlflaeche,

        Fenster,

        /// <summary>
        /// Roof_BEGIN and Roof_END bound numerically the six explicit codes listed between them.
        /// </summary>
        Roof_BEGIN = 80399,

        Satteldachgaube = 80415,

        Wallmdachgaube = 80411,

        Fledermausgaube = 80410,

        Trapezgaube = 80414,

        Rundgaube = 80413,

        Fledermaus = 80412,

        Roof_END = 80450
    }
}
