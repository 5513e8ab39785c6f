namespace BeaverDll.Enums
{
    /// <summary>
    /// Machine numbers of the roof edges (80300..80312, edge point type plus 80300).
    /// </summary>
    public enum RoofEdgeTypes
    {
        NULL = 80300,
        ORTGANG = 80301,
        TRAUFE = 80302,
        PULTDACH = 80303,
        FIRST = 80304,
        DACHBRUCH = 80305,
        GRAT = 80306,
        VERFALLGRAT = 80307,
        KEHLE = 80308,
        KEHLBOHLE = 80309,
        AUFSCHIEBUNG = 80310,
        OEFFNUNGSKANTE = 80311,
        WANDANSCHLUSS = 80312
    }
}
