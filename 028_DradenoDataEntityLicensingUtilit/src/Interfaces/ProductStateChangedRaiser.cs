/*
 * Abstract base that adds a runtime-enabled flag and a product state-change hook to
 * FeatureStateChangedRaiser; derived classes decide how RaiseProductStateChanged publishes its
 * arguments.
 */
namespace Dradeno.Data.Entity.LicensingUtility.Interfaces
{
    using System.Diagnostics;

    using Dradeno.Data.Entity.LicensingUtility.EventArg;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    [DebuggerStepThrough]
    internal abstract class ProductStateChangedRaiser : FeatureStateChangedRaiser
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal virtual bool IsRuntimeEnabled { get; set; }

        protected internal abstract void RaiseProductStateChanged(Product sender, ProductStateChangedEventArgs e);
    }
}
