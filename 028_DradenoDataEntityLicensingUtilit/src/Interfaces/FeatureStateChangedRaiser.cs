namespace Dradeno.Data.Entity.LicensingUtility.Interfaces
{
    using System.Diagnostics;

    using Dradeno.Data.Entity.LicensingUtility.EventArg;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    /// <summary>
    /// Base for objects that raise feature state changes.
    /// </summary>
    [DebuggerStepThrough]
    internal abstract class FeatureStateChangedRaiser
    {
        /// <summary>
        /// Implementers receive the feature whose state changed and the old and new states.
        /// </summary>
        protected internal abstract void RaiseFeatureStateChanged(Feature sender, FeatureStateChangedEventArgs e);
    }
}
