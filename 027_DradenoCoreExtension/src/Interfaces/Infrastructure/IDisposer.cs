/*
 * A disposable object that takes other disposables through Add.
 */
namespace Dradeno.Core.Extension.Interfaces.Infrastructure
{
    using System;

    public interface IDisposer : IDisposable
    {
        void Add(IDisposable disposable);
    }
}
