/*
 * Keeps one shared, fixed list of all specific cultures, each paired with its region, and offers
 * lookups by culture or LCID. The static constructor fills the list once, and instances are
 * created only there, so every lookup returns one of those shared objects. Two instances count as
 * equal when their LCIDs match.
 */
namespace Dradeno.Core.Extension.Extended
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Dradeno.Core.Extension.Exceptions;

    public sealed class CultureRegionInfo : IEquatable<CultureRegionInfo>
    {
        public const Int32 NoneLcid = 127;
        private static readonly List<CultureRegionInfo> InternalList;

        static CultureRegionInfo() //--- [constructors] 
        {
            InternalList = new List<CultureRegionInfo>();
            foreach (var cultureInfo in CultureInfo.GetCultures(CultureTypes.AllCultures)
                .Where(t => !t.IsNeutralCulture)
                .OrderBy(t => t.DisplayName)
                .ToList())
            {
                // Cultures are visited in display-name order, so when several share an LCID only
                // the first by display name is kept.
                if(InternalList.Any(t=>t.Lcid == cultureInfo.LCID))
                    continue;

                RegionInfo regionInfo = null;
                // The invariant culture gets no RegionInfo, so its RegionInfo property stays null.
                if (cultureInfo.LCID != CultureInfo.InvariantCulture.LCID)
                    regionInfo = new RegionInfo(cultureInfo.Name);

                InternalList.Add(new CultureRegionInfo(cultureInfo, regionInfo));
            }
        }

        private CultureRegionInfo(CultureInfo cultureInfo, RegionInfo regionInfo) //--- [constructors] 
        {
            Lcid = cultureInfo.LCID;
            CultureInfo = cultureInfo;
            RegionInfo = regionInfo;
        }

        public CultureInfo CultureInfo { get; }
        public String CultureInfoName => CultureInfo?.Name;
        public String CultureInfoNativeName => CultureInfo?.NativeName;
        public Int32 Lcid { get; }
        public RegionInfo RegionInfo { get; }

        //--- public static [methods] 
        public static Boolean operator !=(CultureRegionInfo info01, CultureRegionInfo info02)
        {
            // With a null operand this falls back to object.Equals, which gives false unless both
            // are null; otherwise it negates the LCID comparison.
            if ((info01 == null) || (info02 == null))
                return !Equals(info01, info02);

            return !info01.Equals(info02);
        }

        public static Boolean operator ==(CultureRegionInfo info01, CultureRegionInfo info02)
        {
            if (!ReferenceEquals(info01, null) && !ReferenceEquals(info02, null))
                return info01.Equals(info02);

            return Equals(info01, info02);
        }

        public static CultureRegionInfo GetByCultureInfo(CultureInfo cultureInfo) 
            => cultureInfo != null ? InternalList.Find(t => t.Lcid == cultureInfo.LCID) : null;

        public static CultureRegionInfo GetByLcid(Int32 lcid) => InternalList.Find(t => t.Lcid == lcid);

        /// <summary>
        /// Returns the shared list itself rather than a copy, so a caller that changes it changes
        /// what every lookup sees.
        /// </summary>
        public static List<CultureRegionInfo> GetCountryList() => InternalList;

        /// <summary>
        /// Returns null if no listed culture has the LCID NoneLcid.
        /// </summary>
        public static CultureRegionInfo GetNone() => GetByLcid(NoneLcid);

        public static CultureInfo GetNoneCultureInfo() => GetByLcid(NoneLcid)?.CultureInfo;

        //--- public [instance] [methods] 
        #region IEquatable<CultureRegionInfo> Members

        public Boolean Equals(CultureRegionInfo other)
        {
            // The == here calls the operator above, which checks references before it calls
            // Equals, so this does not recurse.
            if (other == null)
                return false;

            return Lcid == other.Lcid;
        }

        #endregion

        #region [methods] 

        public override Boolean Equals(Object obj)
        {
            if (obj == null)
                return false;

            var info = obj as CultureRegionInfo;
            return info != null && Equals(info);
        }

        /// <summary>
        /// Hashes by LCID alone, which agrees with Equals, so instances work as dictionary keys.
        /// </summary>
        public override Int32 GetHashCode() => Lcid.GetHashCode();

        #endregion

        #region [methods] 

        public override String ToString() => CultureInfo?.NativeName;

        #endregion
    }
}
