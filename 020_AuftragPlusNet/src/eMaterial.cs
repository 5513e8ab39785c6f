/*
 * Four-member material enumeration in the nested Options namespace, implicitly numbered 0 through
 * 3.
 */
namespace AuftragPlusNet
{
    #region Material
    namespace Options
    {
        public enum eMaterial
        {
            meNH,
            meKVH,
            meBSH,
            mePROFIL
        }
    }
    #endregion Material
}
