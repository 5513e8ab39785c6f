/*
 * Three-member enumeration with implicit values 0 to 2, so none is 2.
 */
namespace AuftragPlusNet
{
    public enum eWabArt
    {
        aufplus,
        easyang,
        none
    }
}
