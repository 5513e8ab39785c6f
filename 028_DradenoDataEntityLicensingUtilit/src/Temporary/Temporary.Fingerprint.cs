/*
 * Bundles a product key, a license key and a read-only list of Device entries, stamped with the
 * UTC creation time and the assembly version of this type. Every constructor chains to the
 * protected parameterless one, so the stamp is set before the keys and devices. The copy
 * constructor and UpdateDevices are protected, so only derived types can copy a fingerprint or
 * replace its device list.
 */
using Dradeno.Core.Extension.NetFx;
using Dradeno.Core.Extension.NetFx.Collections;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace Dradeno.Data.Entity.LicensingUtility.Temporary
{
    //This class will be secured by the hardware so the application can't be transfered to an other system
    [DebuggerStepThrough]
    internal class Fingerprint
    {
        #region Contructors

        /// <summary>
        /// A null device list becomes an empty list, so Devices is never null after this
        /// constructor. ReadOnlyCollection wraps the given list without copying it, so later
        /// changes to that list show through Devices.
        /// </summary>
        internal Fingerprint(string productKey, string licenseKey, IList<Device> devices) : this()
        {
            ProductKey = productKey;
            LicenseKey = licenseKey;

            devices = devices ?? new List<Device>();
            Devices = new ReadOnlyCollection<Device>(devices);
        }

        /// <summary>
        /// The copy constructor also reaches this constructor, so a copy gets a fresh timestamp and
        /// the current assembly version instead of the source's values.
        /// </summary>
        protected Fingerprint()
        {
            CreationDateUtc = DateTime.UtcNow;
            CreatedVersion = typeof(Fingerprint).GetAssemblyVersion();
        }

        /// <summary>
        /// With a null source, both keys are null and Devices is empty.
        /// </summary>
        protected Fingerprint(Fingerprint fingerprint) : this(fingerprint?.ProductKey, fingerprint?.LicenseKey, fingerprint?.Devices)
        {
        }

        #endregion Contructors

        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public string CreatedVersion { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public DateTime CreationDateUtc { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public ReadOnlyCollection<Device> Devices { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public string LicenseKey { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public string ProductKey { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A null or empty list returns false and leaves the current Devices unchanged, so this
        /// method can't clear the list. Any other list is wrapped, not copied, and the method
        /// returns true.
        /// </summary>
        protected bool UpdateDevices(IList<Device> newDevices)
        {
            if (newDevices.IsNullOrEmpty())
            {
                return false;
            }

            Devices = new ReadOnlyCollection<Device>(newDevices);

            return true;
        }

        #endregion Methods
    }
}
