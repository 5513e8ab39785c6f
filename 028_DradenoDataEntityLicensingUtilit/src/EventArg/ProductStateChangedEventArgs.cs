/*
 * Carries a product's old and new licensing state for a state-change event. It also holds the
 * product number and the license key of the product's license, both read once at construction.
 */
namespace Dradeno.Data.Entity.LicensingUtility.EventArg
{
    using System;
    using System.Diagnostics;

    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    /// <summary>
    ///     The <see cref="Product" /> state changed event arguments.
    /// </summary>
    [DebuggerStepThrough]
    internal class ProductStateChangedEventArgs : EventArgs
    {
        internal ProductStateChangedEventArgs(Product product, LicensingState oldState, LicensingState newState)
        {
            this.OldState = oldState;
            this.NewState = newState;

            // States are stored first, so a null product still yields a usable event, with
            // Identifier 0 and LicenseKey null; a product without a license also gives a null key.
            if (product == null)
            {
                return;
            }

            this.Identifier = product.Number;
            this.LicenseKey = product?.License?.LicenseKey;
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
