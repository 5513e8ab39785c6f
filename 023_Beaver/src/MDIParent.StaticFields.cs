/*
 * Declares static state shared across MDIParent: the active child form, a context-menu switch, and
 * two ID fields starting at -1 with two matching flags. It also declares a delegate type that
 * takes an MDIParent and returns a bool.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Management;


using Microsoft.Win32;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

using Beaver.Common;
using Beaver.Intern;

using WW.Cad.Model.Entities;
using MCppLink;



namespace Beaver
{
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
    {
        #region DEFINITIONS
        protected static System.Windows.Forms.Form mActiveView = null;
        public static bool WithContextMenu = true;

        ///////////////////// STL
        /// <summary>One STL objects a copy for 3D and one for 2D</summary>
        internal static int StId = -1;
        private static int BuId = -1;
        private static bool alSt = false;
        private static bool alBu = false;
        #endregion

        #region Delegates
        private delegate bool delegateCommandClass(MDIParent parent);
        #endregion
    }
}
