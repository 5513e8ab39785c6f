using Dradeno.Data.Entity.LicensingUtility.Enums;
using Newtonsoft.Json;
using System.Diagnostics;

namespace Dradeno.Data.Entity.LicensingUtility.Temporary
{
    [DebuggerStepThrough]
    internal class Feature
    {
        #region Constructors

        internal Feature(int number, string name)
        {
            Number = number;
            Name = name;
        }

        [JsonConstructor]
        private Feature()
        {
            //For serialization
        }

        #endregion Constructors

        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public string Name { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty]
        public int Number { get; private set; }

        /// <summary>
        /// Set by the owning product when the feature is added to its features.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal Product Product { get; set; }

        /// <summary>
        /// The state last raised by FeatureStateChanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal LicensingState ReportedState { get; set; }

        /// <summary>
        /// A feature has no state of its own: it is available as long as its product is.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonIgnore]
        internal LicensingState State => Product?.State ?? LicensingState.NotAvailable;

        #endregion Properties

        #region Methods

        internal Feature Copy() => new Feature(Number, Name);

        public override string ToString() => $"{Number} - {Name}";

        #endregion Methods
    }
}
