/*
 * Add takes a key value with any number of disposables; RemoveAndDispose takes that key.
 */
namespace Dradeno.Core.Extension.Interfaces.Infrastructure
{
    using System;

    public interface IDisposerT<T> : IDisposable
    {
        void Add(T data, params IDisposable[] disposables);

        void RemoveAndDispose(T data);
    }
}
