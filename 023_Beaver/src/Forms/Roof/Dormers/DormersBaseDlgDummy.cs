using System;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.Editors;

using Beaver.Common.Roof;

namespace Beaver.Forms.Roof.Dormers {
  public partial class DormersBaseDlgDummy : Office2007Form
  {
    /// <summary>
    /// Every ID below starts at -1 and keeps that value until a derived dialog assigns one.
    /// </summary>
    protected int                             mSurfaceID = -1;
        protected int                             miRoofPartial = -1;
        protected int                             mBufferID = -1;
        protected int                             miSectionID = -1;
        protected int                             miRoofStyleID = -1;
        protected int                             miDormersBoughID = -1;
        private BeaverDll.View3D.D3DSolidModel    mSolids = new BeaverDll.View3D.D3DSolidModel();
    protected string                          mTxtManuell = "";
        protected bool                            mLoadDormer = true;

        public DormersBaseDlgDummy() {
            InitializeComponent();
        }


        #region Code für Controls

        /// <summary>
        /// Hook for derived dialogs. Any exception is logged to Globals.AddError and never reaches
        /// the caller.
        /// </summary>
        protected virtual void ShowControls() {
      try {

      }
      catch (Exception ex) {
        Globals.AddError(ex);
      }
    }

        /// <summary>
        /// Derived dialogs must override this: the base version only shows an error box, so calling
        /// it unoverridden puts that message in front of the user.
        /// </summary>
        protected virtual void ShowTabPages()
        {
            DevComponents.DotNetBar.MessageBoxEx.Show("Fehler: kein Code, siehe DormerBaseDlg::ShowTabPages()");
        }

        /// <summary>
        /// No-op by default, so overriding it is optional.
        /// </summary>
        protected virtual void SetPageParameter() { }

        
    #endregion


    

    #region Prozeduren - Set Mausform
    /// <summary>
    /// Pair this with SetMouseCursorTypDefault, or the wait cursor stays on the form. Failures are
    /// logged, not thrown.
    /// </summary>
    protected void SetMouseCursorTypWait() {
      try {
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      }
      catch (Exception ex) {
        Globals.AddError(ex);
      }
    }


    protected void SetMouseCursorTypDefault() {
      try {
        this.Cursor = System.Windows.Forms.Cursors.Default;
      }
      catch (Exception ex) {
        Globals.AddError(ex);
      }
    }


    #endregion

  
  }
}
