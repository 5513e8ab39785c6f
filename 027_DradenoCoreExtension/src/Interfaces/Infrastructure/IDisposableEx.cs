/*
 * A disposable object that also exposes an IDisposer through its Disposer property.
 */
namespace Dradeno.Core.Extension.Interfaces.Infrastructure
{
    using System;

    public interface IDisposableEx : IDisposable
    {
        IDisposer Disposer { get; }
    }
}
