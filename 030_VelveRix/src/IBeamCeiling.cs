/*
 * Exposes a list of ILayerParams and a list of 2D VecXY points.
 */
using System.Collections.Generic;
using VecXY=BeaverDll.Common.VecXY;

namespace VelveRix
{
    public interface IBeamCeiling
    {
        List<ILayerParams> List { get; }
        List<VecXY> Points { get; }
    }
}
