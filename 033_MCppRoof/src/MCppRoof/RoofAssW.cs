/*
 * An empty disposable wrapper: its constructor, InitData, RemoveAll and Dispose(bool) do nothing,
 * and Dispose only runs Dispose(true) and suppresses finalization.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using MCppLink;

namespace MCppRoof
{
    public partial class RoofAssW: IDisposable
    {
        public RoofAssW()
        {
        }

        private void InitData()
        {
        }

        private void RemoveAll()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
        }
 
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
      
    }
}
