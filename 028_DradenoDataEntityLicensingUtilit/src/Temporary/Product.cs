using Dradeno.Core.Extension.NetFx.Collections.Generic;
using Dradeno.Data.Entity.LicensingUtility.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;

namespace Dradeno.Data.Entity.LicensingUtility.Temporary
{
    [DebuggerStepThrough]
    internal class Product
    {
        #region Constructors

        internal Product(int number, string name) : this()
        {
            Number = number;
            Name = name;
        }

        [JsonConstructor]
        private Product()
        {
            Features = new ObservableCollection<Feature>();
            Features.CollectionChanged += OnFeaturesChanged;
        }

        #endregion Constructors

        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public DateTime? ExpirationDateUtc { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public ObservableCollection<Feature> Features { get; }

        /// <summary>
        /// The runtime the product may be used for; NULL means no limit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public TimeSpan? MaxRuntime { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public string Name { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public int Number { get; private set; }

        /// <summary>
        /// The runtime the product has been used for.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public TimeSpan Runtime { get; set; }

        /// <summary>
        /// Set by the owning license when the product is added to its products.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal License License { get; set; }

        /// <summary>
        /// The state last raised by ProductStateChanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal LicensingState ReportedState { get; set; }

        /// <summary>
        /// A product is available when its license is, while none of its number is transferred
        /// away, its expiration date lies ahead and its runtime is not used up. The license's own
        /// state goes first, then transfer, then time, then usage.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal LicensingState State
        {
            get
            {
                if (License == null)
                {
                    return LicensingState.NotAvailable;
                }

                if (License.State != LicensingState.Available)
                {
                    return License.State;
                }

                var nowUtc = DateTime.UtcNow;
                if (License.Transferreds.Any(t => (!t.TransferUntilUtc.HasValue || t.TransferUntilUtc.Value > nowUtc)
                    && t.Products.Any(e => e.Number == Number)))
                {
                    return LicensingState.Transferred;
                }

                if (ExpirationDateUtc.HasValue && ExpirationDateUtc.Value <= nowUtc)
                {
                    return LicensingState.IsExpiredTime;
                }

                if (MaxRuntime.HasValue && Runtime >= MaxRuntime.Value)
                {
                    return LicensingState.IsExpiredUsage;
                }

                return LicensingState.Available;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A copy with the same data and copies of the features, owned by no license.
        /// </summary>
        internal Product Copy()
        {
            var copy = new Product(Number, Name) { ExpirationDateUtc = ExpirationDateUtc, MaxRuntime = MaxRuntime, Runtime = Runtime };
            Features.ForEach(t => copy.Features.Add(t.Copy()));
            return copy;
        }

        private void OnFeaturesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            e.NewItems?.Cast<Feature>().ForEach(t => t.Product = this);
        }

        public override string ToString() => $"{Number} - {Name}";

        #endregion Methods
    }
}
