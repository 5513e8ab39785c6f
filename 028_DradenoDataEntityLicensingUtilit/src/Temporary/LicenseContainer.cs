using Dradeno.Core.Extension.NetFx.Collections;
using Dradeno.Core.Extension.NetFx.Collections.Generic;
using Dradeno.Data.Entity.LicensingUtility.Enums;
using Dradeno.Data.Entity.LicensingUtility.Extension.Temporary;
using Dradeno.Data.Entity.LicensingUtility.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;

namespace Dradeno.Data.Entity.LicensingUtility.Temporary
{
    /// <summary>
    /// The content of a license, activation or transfer file: the licenses, and the ids of the
    /// containers already merged into it.
    /// </summary>
    [DebuggerStepThrough]
    internal class LicenseContainer : IDisposable
    {
        #region Constructors

        /// <summary>
        /// The live container of an environment, written to the license (softlock) file.
        /// </summary>
        internal LicenseContainer(Environmentor environmentor) : this(LicensingFileType.Softlock)
        {
            Environmentor = environmentor;
        }

        internal LicenseContainer(LicensingFileType fileType) : this()
        {
            FileType = fileType;
            LicenseContainerId = Guid.NewGuid();
            CreationDateUtc = DateTime.UtcNow;
        }

        [JsonConstructor]
        private LicenseContainer()
        {
            Licenses = new ObservableCollection<License>();
            ProcessedLicenseContainers = new List<Guid>();
            Licenses.CollectionChanged += OnLicensesChanged;
        }

        #endregion Constructors

        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public DateTime CreationDateUtc { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public LicensingFileType FileType { get; private set; }

        /// <summary>
        /// The latest system time the container has seen.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public DateTime? FileSystemTimestampUtc { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public Guid LicenseContainerId { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public ObservableCollection<License> Licenses { get; private set; }

        /// <summary>
        /// The latest network time the container has seen.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public DateTime? NtpTimestampUtc { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public Guid? ParentLicenseContainerId { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public List<Guid> ProcessedLicenseContainers { get; private set; }

        /// <summary>
        /// The environment whose state rules apply and which raises the state changed events;
        /// NULL for a container read from a file.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal Environmentor Environmentor { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Builds the file that gives a swapped-in license back: a transferring license holding a
        /// copy of the swapped-in one.
        /// </summary>
        internal static LicensingStateCode CreateLicenseTransferBack(License license, LicenseContainer source,
            out LicenseContainer licenseContainer, out License transferredLicense)
        {
            licenseContainer = null;
            transferredLicense = null;
            if (license == null || source == null)
            {
                return LicensingStateCode.NullParameter;
            }

            if (license.Parent == null)
            {
                return LicensingStateCode.LicenseNotFound;
            }

            var transferred = transferredLicense = new License(license, license, LicenseTransferType.Transferring);
            license.Products.ForEach(t => transferred.Products.Add(t.Copy()));
            var transferringLicense = new License(license.Parent, license.Parent, LicenseTransferType.Transferring);
            transferringLicense.SwappedIns.Add(transferredLicense);

            licenseContainer = new LicenseContainer(LicensingFileType.TransferBack) { ParentLicenseContainerId = source.GetParentOrLocalId() };
            licenseContainer.Licenses.Add(transferringLicense);
            return LicensingStateCode.Valid;
        }

        /// <summary>
        /// Builds the file that swaps the given products of the license in on the machine of the
        /// fingerprint until the given time, and records the transferred license in the source
        /// license's Transferreds. Only available, not swapped-in products that are not already
        /// transferred can go.
        /// </summary>
        internal static LicensingStateCode CreateLicenseTransferTo(Fingerprint fingerprint, License license, DateTime transferUntilUtc,
            List<int> productNos, LicenseContainer source, out LicenseContainer licenseContainer, out License transferredLicense)
        {
            licenseContainer = null;
            transferredLicense = null;
            if (fingerprint == null || license == null || source == null || productNos.IsNullOrEmpty())
            {
                return LicensingStateCode.NullParameter;
            }

            if (license.TransferType == LicenseTransferType.Receiving)
            {
                return LicensingStateCode.NotPossibleToTransferSwappedInData;
            }

            if (license.State != LicensingState.Available)
            {
                return LicensingStateCode.NotPossibleToTransferInactiveData;
            }

            var products = license.Products.Where(t => productNos.Contains(t.Number)).ToList();
            if (products.Count != productNos.Distinct().Count())
            {
                return LicensingStateCode.NotPossibleToTransferNotLicensedData;
            }

            if (products.Any(t => t.State == LicensingState.Transferred))
            {
                return LicensingStateCode.NotPossibleToTransferAlreadyTransferredData;
            }

            if (products.Any(t => t.State != LicensingState.Available))
            {
                return LicensingStateCode.NotPossibleToTransferInactiveData;
            }

            var transferred = transferredLicense = new License(license, fingerprint, LicenseTransferType.Receiving) { TransferUntilUtc = transferUntilUtc };
            products.ForEach(t => transferred.Products.Add(t.Copy()));
            var receivingLicense = new License(license, fingerprint, LicenseTransferType.Receiving) { TransferUntilUtc = transferUntilUtc };
            receivingLicense.SwappedIns.Add(transferredLicense);
            license.Transferreds.Add(transferredLicense);

            licenseContainer = new LicenseContainer(LicensingFileType.TransferTo) { ParentLicenseContainerId = source.GetParentOrLocalId() };
            licenseContainer.Licenses.Add(receivingLicense);
            return LicensingStateCode.Valid;
        }

        /// <summary>
        /// Marks every license removed, which raises the state changed events, and drops them.
        /// </summary>
        internal void Clear()
        {
            Licenses.ToList().ForEach(t => t.SetHardcodedState(LicensingState.Removed, true));
            Licenses.Clear();
        }

        public void Dispose()
        {
            Licenses.ForEach(t => t.DisposeSwappedInTimers());
            Licenses.Clear();
        }

        /// <summary>
        /// NULL when the license, product or feature is unknown.
        /// </summary>
        internal Feature GetFeature(string licenseKey, int productId, int featureId)
        {
            return GetProduct(licenseKey, productId)?.Features.FirstOrDefault(t => t.Number == featureId);
        }

        /// <summary>
        /// The license with the key; a license below another (swapped in or transferred) only when
        /// no top license has the key. NULL when the key is unknown.
        /// </summary>
        internal License GetLicense(string licenseKey)
        {
            if (string.IsNullOrEmpty(licenseKey))
            {
                return null;
            }

            return Licenses.FirstOrDefault(t => t.LicenseKey == licenseKey)
                   ?? Licenses.SelectMany(t => t.SwappedIns.Concat(t.Transferreds)).FirstOrDefault(t => t.LicenseKey == licenseKey);
        }

        internal List<string> GetLicenseKeys()
        {
            return Licenses.Select(t => t.LicenseKey).Distinct().ToList();
        }

        /// <summary>
        /// The product of the license, or of a license swapped in to it; NULL when unknown.
        /// </summary>
        internal Product GetProduct(string licenseKey, int productId)
        {
            var license = GetLicense(licenseKey);
            return license?.Products.FirstOrDefault(t => t.Number == productId)
                   ?? license?.SwappedIns.SelectMany(t => t.Products).FirstOrDefault(t => t.Number == productId);
        }

        /// <summary>
        /// Number and name of the license's products; with a version feature only of the products
        /// that hold that feature.
        /// </summary>
        internal LicensingStateCode GetProducts(string licenseKey, out Dictionary<int, string> result, int? versionFeatureId = null)
        {
            result = null;
            if (string.IsNullOrEmpty(licenseKey))
            {
                return LicensingStateCode.NullParameter;
            }

            var license = GetLicense(licenseKey);
            if (license == null)
            {
                return LicensingStateCode.LicenseNotFound;
            }

            result = new Dictionary<int, string>();
            foreach (var product in license.Products.Concat(license.SwappedIns.SelectMany(t => t.Products)))
            {
                if (!result.ContainsKey(product.Number)
                    && (!versionFeatureId.HasValue || product.Features.Any(t => t.Number == versionFeatureId.Value)))
                {
                    result.Add(product.Number, product.Name);
                }
            }

            return LicensingStateCode.Valid;
        }

        /// <summary>
        /// A new license is in sequence; an update only when its sequence number is higher than
        /// the existing one's.
        /// </summary>
        internal bool IsLicenseSequenceValid(License existingLicense, License license)
        {
            if (license == null)
            {
                return false;
            }

            return existingLicense == null || license.UpdateSequenceNo > existingLicense.UpdateSequenceNo;
        }

        /// <summary>
        /// Keeps the later time unless forced.
        /// </summary>
        internal void SetFileSystemTimestampUtc(DateTime? timestampUtc, bool force)
        {
            if (timestampUtc.HasValue && (force || !FileSystemTimestampUtc.HasValue || timestampUtc.Value > FileSystemTimestampUtc.Value))
            {
                FileSystemTimestampUtc = timestampUtc;
            }
        }

        /// <summary>
        /// Keeps the later time unless forced; the states are worked out again only when asked to.
        /// </summary>
        internal void SetNtpTimestampUtc(DateTime? timestampUtc, bool force, bool processLicensingStates)
        {
            if (timestampUtc.HasValue && (force || !NtpTimestampUtc.HasValue || timestampUtc.Value > NtpTimestampUtc.Value))
            {
                NtpTimestampUtc = timestampUtc;
            }

            if (processLicensingStates)
            {
                Licenses.ForEach(t => t.ProcessLicensingState());
            }
        }

        /// <summary>
        /// Takes the licenses, times and processed container ids of the update.
        /// </summary>
        internal void Update(LicenseContainer update)
        {
            if (update == null)
            {
                return;
            }

            Licenses.Update(update.Licenses);
            SetFileSystemTimestampUtc(update.FileSystemTimestampUtc, false);
            SetNtpTimestampUtc(update.NtpTimestampUtc, false, false);
            update.ProcessedLicenseContainers.Where(t => !ProcessedLicenseContainers.Contains(t)).ToList().ForEach(t => ProcessedLicenseContainers.Add(t));
        }

        private void OnLicensesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            e.NewItems?.Cast<License>().ForEach(t =>
            {
                t.Container = this;
                t.ProcessLicensingState();
            });
        }

        #endregion Methods
    }
}
