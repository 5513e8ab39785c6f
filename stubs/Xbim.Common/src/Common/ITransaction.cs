// Stand-in for Xbim.Common's ITransaction. Entities are written to the model as they are created,
// so Commit only ends the transaction.
using System;

namespace Xbim.Common
{
    public interface ITransaction : IDisposable
    {
        void Commit();
    }
}
