/*
 * Carries a license's old and new licensing state for a state-change event, together with the
 * license key read from the license when the arguments are built.
 */
namespace Dradeno.Data.Entity.LicensingUtility.EventArg
{
    using System;
    using System.Diagnostics;

    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    /// <summary>
    ///     The <see cref="License" /> state changed event arguments.
    /// </summary>
    [DebuggerStepThrough]
    internal class LicenseStateChangedEventArgs : EventArgs
    {
        internal LicenseStateChangedEventArgs(License license, LicensingState oldState, LicensingState newState)
        {
            this.OldState = oldState;
            this.NewState = newState;

            // A null license is allowed: LicenseKey is then null while both states are still kept,
            // so handlers must not assume a key.
            this.LicenseKey = license?.LicenseKey;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string LicenseKey { get; }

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
