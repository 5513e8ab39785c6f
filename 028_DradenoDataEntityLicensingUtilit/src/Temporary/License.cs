using Dradeno.Core.Extension.Extended;
using Dradeno.Core.Extension.NetFx.Collections.Generic;
using Dradeno.Core.Extension.Utils;
using Dradeno.Data.Entity.LicensingUtility.Enums;
using Dradeno.Data.Entity.LicensingUtility.EventArg;
using Dradeno.Data.Entity.LicensingUtility.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;

namespace Dradeno.Data.Entity.LicensingUtility.Temporary
{
    /// <summary>
    /// A license is the fingerprint of the hardware it is bound to, with the products it grants.
    /// Licenses swapped in from another machine hang below a receiving license in SwappedIns,
    /// licenses transferred to another machine below their source in Transferreds.
    /// </summary>
    [DebuggerStepThrough]
    internal class License : Fingerprint, IEquatable<License>
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private LicensingState? hardcodedState;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TimerEx swappedInTimer;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// A license bound to the hardware of the given fingerprint.
        /// </summary>
        internal License(Fingerprint fingerprint) : base(fingerprint)
        {
            InitCollections();
        }

        /// <summary>
        /// A copy of the license's data and products, bound to the hardware of the fingerprint.
        /// </summary>
        internal License(License license, Fingerprint fingerprint, LicenseTransferType transferType) : base(fingerprint)
        {
            InitCollections();
            LicenseKey = license.LicenseKey;
            LicenseOrderId = license.LicenseOrderId;
            UpdateSequenceNo = license.UpdateSequenceNo;
            CustomerName = license.CustomerName;
            HardlockNo = license.HardlockNo;
            TransferUntilUtc = license.TransferUntilUtc;
            TransferType = transferType;
        }

        [JsonConstructor]
        private License()
        {
            InitCollections();
        }

        #endregion Constructors

        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public string CustomerName { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public int? HardlockNo { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public Guid LicenseOrderId { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public ObservableCollection<Product> Products { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public ObservableCollection<License> SwappedIns { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public ObservableCollection<License> Transferreds { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public LicenseTransferType TransferType { get; set; }

        /// <summary>
        /// The end of a transfer; on a swapped-in license the time it leaves this machine again.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public DateTime? TransferUntilUtc { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public int UpdateSequenceNo { get; set; }

        /// <summary>
        /// Set when the license is added to a container.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal LicenseContainer Container { get; set; }

        /// <summary>
        /// Set when the license changed in a way that the license file should be written again.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal bool DoUpdateLicenseFile { get; private set; }

        /// <summary>
        /// The license this one is swapped in to or transferred from.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal License Parent { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal LicensingState State { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        private Environmentor Environmentor => Container?.Environmentor ?? Parent?.Environmentor;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Removes the swapped-in license, as happens when its transfer time ends.
        /// </summary>
        internal void DoAsWouldTheSwappedInTimerElapsed(License swappedIn)
        {
            if (swappedIn == null || !SwappedIns.Remove(swappedIn))
            {
                return;
            }

            swappedIn.swappedInTimer?.Dispose();
            DoUpdateLicenseFile = true;
            ProcessLicensingState();
        }

        internal void DisposeSwappedInTimers()
        {
            SwappedIns.ForEach(t => t.swappedInTimer?.Dispose());
        }

        /// <summary>
        /// Works out the state of the license and of its products and features, and raises a
        /// state changed event for each one whose state changed. A hardcoded state wins, then the
        /// environment (virtual machine, clock set back), then the end of a swapped-in transfer.
        /// </summary>
        internal void ProcessLicensingState()
        {
            var environmentor = Environmentor;
            var oldState = State;
            State = hardcodedState
                    ?? environmentor?.GetEnvironmentState()
                    ?? (TransferUntilUtc.HasValue && TransferType == LicenseTransferType.Receiving && TransferUntilUtc.Value <= DateTime.UtcNow
                           ? LicensingState.SwappedInExpired
                           : LicensingState.Available);

            if (environmentor == null)
            {
                return;
            }

            if (oldState != State)
            {
                environmentor.RaiseLicenseStateChanged(this, new LicenseStateChangedEventArgs(this, oldState, State));
            }

            foreach (var product in Products.Concat(SwappedIns.SelectMany(t => t.Products)))
            {
                var productState = product.State;
                if (product.ReportedState != productState)
                {
                    var oldProductState = product.ReportedState;
                    product.ReportedState = productState;
                    environmentor.RaiseProductStateChanged(product, new ProductStateChangedEventArgs(product, oldProductState, productState));
                }

                foreach (var feature in product.Features)
                {
                    var featureState = feature.State;
                    if (feature.ReportedState != featureState)
                    {
                        var oldFeatureState = feature.ReportedState;
                        feature.ReportedState = featureState;
                        environmentor.RaiseFeatureStateChanged(feature, new FeatureStateChangedEventArgs(feature, oldFeatureState, featureState));
                    }
                }
            }
        }

        internal void ResetDoUpdateLicenseFile()
        {
            DoUpdateLicenseFile = false;
        }

        /// <summary>
        /// Sets a state that no environment or time rule overrides; raises the state changed
        /// events only when asked to, otherwise just sets the state.
        /// </summary>
        internal void SetHardcodedState(LicensingState state, bool raiseStateChanged)
        {
            hardcodedState = state;
            if (raiseStateChanged)
            {
                ProcessLicensingState();
            }
            else
            {
                State = state;
            }
        }

        /// <summary>
        /// Takes the data and products of the update. Only an activation binds the license to the
        /// hardware of the update.
        /// </summary>
        internal void Update(License update, bool isActivation)
        {
            if (update == null)
            {
                return;
            }

            CustomerName = update.CustomerName;
            HardlockNo = update.HardlockNo;
            LicenseOrderId = update.LicenseOrderId;
            UpdateSequenceNo = update.UpdateSequenceNo;
            TransferUntilUtc = update.TransferUntilUtc;
            CreationDateUtc = update.CreationDateUtc;
            CreatedVersion = update.CreatedVersion;
            if (isActivation)
            {
                UpdateDevices(update.Devices.ToList());
            }

            Products.Clear();
            update.Products.ToList().ForEach(t => Products.Add(t));
            hardcodedState = null;
            DoUpdateLicenseFile = true;
            ProcessLicensingState();
        }

        private void InitCollections()
        {
            Products = new ObservableCollection<Product>();
            SwappedIns = new ObservableCollection<License>();
            Transferreds = new ObservableCollection<License>();
            Products.CollectionChanged += (sender, e) => e.NewItems?.Cast<Product>().ForEach(t => t.License = this);
            Transferreds.CollectionChanged += (sender, e) => e.NewItems?.Cast<License>().ForEach(t => t.Parent = this);
            SwappedIns.CollectionChanged += OnSwappedInsChanged;
        }

        /// <summary>
        /// A swapped-in license with an end gets a timer that removes it at that time.
        /// </summary>
        private void OnSwappedInsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            e.NewItems?.Cast<License>().ForEach(t =>
            {
                t.Parent = this;
                t.swappedInTimer?.Dispose();
                t.swappedInTimer = t.TransferUntilUtc.HasValue
                    ? new TimerEx(t.TransferUntilUtc.Value, action: () => DoAsWouldTheSwappedInTimerElapsed(t), name: t.LicenseKey)
                    : null;
            });
        }

        #region IEquatable<License>

        public bool Equals(License other)
        {
            return other != null && LicenseKey == other.LicenseKey && LicenseOrderId == other.LicenseOrderId;
        }

        public override bool Equals(object obj)
            => (obj is License license) && Equals(license);

        public override int GetHashCode()
            => HashCodeUtil.Combine(LicenseKey?.GetHashCode() ?? 0, LicenseOrderId.GetHashCode());

        #endregion

        public override string ToString() => $"{LicenseKey} - {CustomerName}";

        #endregion Methods
    }
}
