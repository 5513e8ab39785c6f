/*
 * Static trace and error helpers: the compiler drops calls to either Msg overload unless the TRACE
 * symbol is defined, and ErrorToList passes an exception straight on to Globals.AddError.
 */
using System;
using System.Diagnostics;
using BeaverDll.Common;
namespace SeldeNia.CommonHRB
{
    public class HRBTrace
    {
        #region ctor
        public HRBTrace()
        {
        }
        #endregion
        [Conditional("TRACE")]
        public static void
        Msg(string msg)
        {
        }
        #region  [Conditional("TRACE")]  static public void Msg
        /// <summary>
        /// The params overload takes the same TRACE condition, so its arguments are not even
        /// evaluated at call sites built without TRACE.
        /// </summary>
        [Conditional("TRACE")]
        static public void Msg(string msg,
            params object[] list)
        {
        }
        #endregion
        #region ErrorToList
        public static void ErrorToList(Exception ex)
        {
            BeaverDll.Common.Globals.AddError(ex);
        }
        #endregion

    }
}
