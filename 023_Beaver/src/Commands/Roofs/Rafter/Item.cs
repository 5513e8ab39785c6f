namespace Beaver.Commands.Roofs.Rafter
{
    /// <summary>
    /// Maschinennummern der Sparren beim Kopieren an einer Linie.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Die Nummern stehen nicht in der Quelle: sie liegen unter null, damit kein Knoten eines
        /// echten Projekts zufällig passt.
        /// </summary>
        public enum EDivCNC
        {
            DivCNC_E1_V_Sparren = -1004,
            DivCNC_E1_V_Sparren_V_oben = -1003,
            DivCNC_E1_S_Sparren = -1002,
            DivCNC_E1_S_Sparren_S_oben = -1001
        }
    }
}
