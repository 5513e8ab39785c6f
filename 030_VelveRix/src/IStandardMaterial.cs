namespace VelveRix
{
    /// <summary>
    /// Standard Material für  Eckpfosten, Ständer etc
    /// </summary>
    public interface IStandardMaterial
    {
        /// <summary>
        /// Liefrt die Bezeichnung des Standard-Materials je nach MashinenNummer
        /// </summary>
        /// <param name="machineNumber"></param>
        string GetShortStandardMatByMashine(int machineNumber);
    }
}
