using System.Windows.Forms;
using Dradeno.Logging;
using BeaverExplorer;

namespace BeaverDll
{
    /// <summary>
    /// Every member carries an explicit value, so reordering the list keeps each name's number, and
    /// a zero-initialised field reads as none.
    /// </summary>
    public enum eMachineExportType
    {
        none = 0, // machine default Export , no paf file
        hundegger_k1 = 1, // machine default Export, OptiCut_K1
        hundegger_k2 = 2, // machine default Export, OptiCut_K2
        hundegger_k2_5 = 3, // machine default Export, OptiCut_K2_5
        ist_abb_kruesi = 4, // machine default Export, OptiCut_IST_ABB_Kruesi
        ist_abb_schmidler = 5, // machine default Export, OptiCut_IST_ABB_Schmidler
        auer_btl = 6, // machine default Export, OptiCut_Auer_BTL
        btl = 7, // machine default Export, OptiCut_BTL
        cambium = 8,
        btl_4 = 9, //machine default Export, OptiCut_BTL 4.x
        wup = 10, //machine default Export, OptiCut_WUP
        wup_2 = 11, //machine default Export, OptiCut_WUP 4.x
        StoreyExtend = -1, // interface file of one storey; its number is not in the source, so below zero
        cBVX = -2, // .bvx export; its number is not in the source, so below zero
        import = 12,
        eMachineBF_K2_5 = 13,
        eMachineBF_K2 = 14,
        eMachineBF_K1 = 15,
        eMachineSchmidler = 16,
        eMachineKruesi = 17,
        eMachineAuer = 18,
        eMachineBTL = 19,
        eMachineCambium = 20,
        eMachineBTL_4 = 21,
        eMachineWoodTec = 22,
        eMachineWuP_2 = 23,
        eMachineUnknown = 24

    }

}
