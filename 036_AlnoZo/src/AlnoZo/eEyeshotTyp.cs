/*
 * File formats numbered from DXF_DWG at 0, visible only within this assembly.
 */
namespace AlnoZo
{
    enum eEyeshotTyp
    {
        DXF_DWG = 0,
        ThreeDS,
        STL,
        IGES,
        STEP,
        ASC
    }
}
