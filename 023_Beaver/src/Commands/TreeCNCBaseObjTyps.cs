namespace Beaver.Commands
{
    /// <summary>
    /// Grundobjekttypen des Projektbaums. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum TreeCNCBaseObjTyps
    {
        NotDefinedElement = -1009,
        CutRD_Dir = -1008,
        CutRD_Fac = -1007,
        W_BorderBlock = -1006,
        LinForm = -1005,
        VertPlate = -1004,
        BalloonAlert = -1003,
        RecoveryholePos = -1002,
        Text = -1001
    }
}
