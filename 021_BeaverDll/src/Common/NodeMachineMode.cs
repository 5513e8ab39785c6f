namespace BeaverDll.Common
{
    /// <summary>
    /// Machine codes of tree nodes that GetFilterForComp groups. The tree's codes for these
    /// machines are not part of this code base, so they are numbered below zero: no node code
    /// matches them, and every code keeps a filter of its own, until the real codes are filled in.
    /// </summary>
    public enum NodeMachineMode
    {
        Treppe = -1,
        TreppeManuell = -2,
        Spindeltreppe = -3,
        SpindelTreppeManuell = -4,
        Faserdaemmung = -5,
        Papphaltedaemmung = -6,
        Hohlboden = -7,
        Hohlboden2Seiten = -8,
        Hohlboden3Seiten = -9,
        HohlbodenManuell = -10,
        HohlbodenSchrauben = -11,
        HohlbodenSchraubenGesamt = -12,
        HohlbodenSchraubenEinzeln = -13,
        HohlbodenSchraubenMarkierung = -14,
        Hobelmaschine = -15,
        Stab = -16,
        AttribShareCircle = -17,
        BalkenNachbearbeitung = -18,
        BalkenNachbearbeitungStirn = -19,
        Bohrung = -20,
        FastenerAbsolut = -21,
        FastenerRelativ = -22,
        ReihenDuebelAllgemein2 = -23,
        ReihenDuebel = -24,
        Fladerung = -25,
        FladerungRAK = -26,
        Rille = -27,
        RilleAbbund = -28,
        RilleLage = -29,
        Pfette = -30,
        PfetteRAK = -31,
        AbbundVert = -32,
        KomponAbbundKoordinaten = -33,
        AbbundSchraeg = -34,
        AbbundSchraegAlu = -35,
        Ablage = -36,
        Ausgabe = -37,
    }
}
