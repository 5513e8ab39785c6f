/*
 * Carries a feature's old and new licensing state for a state-change event. It also holds the
 * feature number and the license key of the license behind the feature's product, both read once
 * when the object is built.
 */
namespace Dradeno.Data.Entity.LicensingUtility.EventArg
{
    using System;
    using System.Diagnostics;

    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    /// <summary>
    ///     The <see cref="Feature" /> state changed event arguments.
    /// </summary>
    [DebuggerStepThrough]
    internal class FeatureStateChangedEventArgs : EventArgs
    {
        internal FeatureStateChangedEventArgs(Feature feature, LicensingState oldState, LicensingState newState)
        {
            this.OldState = oldState;
            this.NewState = newState;

            // The states are stored before this check, so an event for a null feature still
            // reports them, with Identifier left at 0 and LicenseKey at null.
            if (feature == null)
            {
                return;
            }

            this.Identifier = feature.Number;
            // A feature without a product, or a product without a license, also gives a null key.
            this.LicenseKey = feature?.Product?.License?.LicenseKey;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string LicenseKey { get; }

        /// <summary>
        ///     Gets the identifier.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Identifier { get; }

        /// <summary>
        ///     Gets the new state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LicensingState NewState { get; }

        /// <summary>
        ///     Gets the old state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LicensingState OldState { get; }
    }
}
