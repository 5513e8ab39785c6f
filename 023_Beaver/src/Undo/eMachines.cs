namespace Beaver.Undo
{
    /// <summary>
    /// Maschinennummern der Baumknoten, die das Rückgängigmachen von Teilbäumen prüft. e3dText ist
    /// die Nummer der 3D-Texte (70102, wie in ViewManager.Add3DTextTesselObj); die übrigen Nummern
    /// stehen nicht im Quelltext und sind unter null gezählt, damit kein Knoten eines echten
    /// Projekts zufällig passt. Die Bereiche gehen jeweils vom kleineren zum größeren Wert.
    /// </summary>
    public enum eMachines
    {
        e3dText = 70102,
        eCuboid = -2,
        eRoofBoard = -1,
        e3dTextGroup = -3,
        eNormalMachinesBegin = -5,
        eNormalMachinesEnd = -4,
    }
}
