/*
 * Dialog that edits a WoodPlateApertureParam in place. The constructor loads its separate flag and
 * its lintel and parapet enlargements into the controls, then places the two number boxes on the
 * sketch. EndOK writes the control values back into that same object before the base OK handling
 * runs.
 */
using System;
using System.Windows.Forms;

using SeldeNia.HRBDefaults;
using BeaverDll.Common;

namespace SeldeNia.HRBForms.Apertures
{
	public partial class WoodPlateApertureParamDlg : HrbBaseForm
	{
        public WoodPlateApertureParamDlg(Plugin parent, WoodPlateApertureParam param): base (parent)
		{
			InitializeComponent();
            chBDoSeparate.Checked = param.mSeparate;
            dbParabet.dValue = param.mParabetEnlarge;
            dbLintel.dValue = param.mLintelEnlarge;
            mParam = param;
            // Each number box gets its own SketchCrtl instance before being added to the dialog's
            // sketch next to its label.
            dbLintel.sketchObj = new beaverSketch.SketchCrtl();
            dbParabet.sketchObj = new beaverSketch.SketchCrtl();
            sketchCrtlWoodPlate.AddElem(dbLintel, 48, 70, 10, lblLintel);
            sketchCrtlWoodPlate.AddElem(dbParabet, 46, 138, 10, lblParabet);
        }


        #region Dispose und Co.
        private WoodPlateApertureParam mParam;
		/// <summary>
		/// If writing back fails, the error is logged and base.EndOK still runs. Fields assigned
		/// before the failure stay changed.
		/// </summary>
		protected override bool  EndOK()
		{
			try
			{
                mParam.mLintelEnlarge = dbLintel.dValue;
                mParam.mParabetEnlarge = dbParabet.dValue;
                mParam.mSeparate = chBDoSeparate.Checked;
			}
			catch (Exception e) {Globals.AddError(e);}
			return base.EndOK();
		}

		protected override void  Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
		
			base.Dispose(disposing);
		}
        #endregion

	}
}
