/*
 * Settable parameters of one layer: int type, thickness, XY offsets and width borders as arrays of
 * unstated length, Z offset, width, length, material and texture, measures with place, angle and
 * fix flag, a reference layer index, and start and end timber flags.
 */
namespace VelveRix
{
    public interface ILayerParams
    {
        int LayerType { get; set; }
        double Thick { get; set; }
        double[] OffsetsXY { get; set; }
        double OffsetZ { get; set; }
        double Width { get; set; }
        double Length { get; set; }
        double[] WidthBorders { get; set; }
        string MatName { get; set; }

        string TexturePath { get; set; }

        double Measure1 { get; set; }
        double Measure { get; set; }
        double Angle { get; set; }
        int MeasurePlace { get; set; }
        int RefLayerIndex { get; set; }
        bool IsMeasureFix { get; set; }

        bool SetStartTimber { get; set; }
        bool SetEndTimber { get; set; }
    }
}
