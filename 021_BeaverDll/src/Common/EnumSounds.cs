namespace BeaverDll.Common
{
    /// <summary>
    /// Single licence features of the toolbars, checked through SoundControl.IsSoundAvailable. The
    /// feature numbers of the licence are not part of this code base, so they are numbered below
    /// zero: the licence grants none of them until the real numbers are filled in.
    /// </summary>
    public enum EnumSounds
    {
        Infostr_im_Punkt = -1,
        Infostr_auf_Linie = -2,
        Infostr_auf_Flaeche = -3,
        Infostr_keine_Kreise = -4,
        Infostr_pos_zahl3 = -5,
        Komp_LIB_KHOLZ = -6,
        Liberta_anzeigen = -7,
        Baugruppe_ansehen_Verm = -8,
        aufBaugruppe_ansehen_Vermassen = -9,
        P_zstark_nicht_vorh = -10,
        zstark_ueber_Sollw_f_Text = -11,
        zstark_unter_Sollw_f_Text = -12,
        set = -13,
    }
}
