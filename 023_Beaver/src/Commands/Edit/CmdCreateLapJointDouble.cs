/*
 * Two lap joint commands work on several selected components. Step one and, when the base allows
 * it, step two set up a multi-selection of boxes of the beaver type. Step three opens a dialog
 * with the selection, redraws the solid model unless the dialog was canceled, clears the boxes and
 * restarts at step one. The ridge lap variant inherits the constructor texts and both selection
 * steps, and replaces only the dialog in step three.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using BeaverDll;
using Beaver;
using BeaverDll.Common;
using Beaver.Commands;
using Beaver.Buttons;
using WW.Cad.Model;
using Beaver.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using BeaverLists;
using Beaver.Forms.Edit;
using Beaver.Forms.Defaults;

namespace Beaver.Commands.Edit
{
	/// <summary>
	/// Erstellt zwei Blätter
	/// </summary>
	/// <remarks>
	/// Im SetCommandStepOnePunkt wird ein CmdMoreObjects
	/// letztendlich erstellt. Dann wird noch Mehr abgefragt.
	/// </remarks>
	public class CmdCreateLapJointDouble : CmdEditComponentBase
	{
		//	26/08/16 Translated
		public CmdCreateLapJointDouble(Beaver.MDIParent parent) : base(parent) 
		{
			mTextFunction = mMdiParent.StrMan.FindStringByKey("Kreu-Blatt");
			mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
			mTextStep2 = mTextStep3 = mMdiParent.StrMan.sel.Ziel_BauT_Sel;
			SetStepOne();
		}

		//	30.09.09	fertig
		public override void SetStepOne()
		{
			try
			{
				mStep = 1;
				mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.beaver);
				SetUnPickFilter();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		//	30.09.09	fertig
		public override bool SetStepTwo()
		{
			try
			{
				// The selection is built again only when the base step succeeds, but the method
				// returns true even when base.SetStepTwo returns false.
				if (base.SetStepTwo())
				{
					mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.beaver);
					SetUnPickFilter();
				}
			}
			catch (Exception exc) { Globals.AddError(exc); }
			return true;
		}

		//	30.09.09	fertig
		public override void SetStepThree()
		{
			try
			{
				mStep = 9;
				mTextStepExt = null;
				ShowCurrendStatus();
				// The dialog receives mSelectedCnt1, the selection collected in the earlier steps.
				using (Beaver.Forms.LapJointCrossDlg dlg = new Beaver.Forms.LapJointCrossDlg(mMdiParent, mChildView, mSelectedCnt1))
				{
					dlg.ShowDialog();
					if (!dlg.canceled)
						mMdiParent.view.RefreshSolidModel();
				}
				// Boxes are cleared and redrawn whether or not the dialog was canceled, so the
				// next selection starts empty.
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();
				SetStepOne();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}
	}

	//	4.11.2015 RidgeLap with new dlg.
	public class CmdCreateRidgeLap : CmdCreateLapJointDouble
	{
		/// <summary>
		/// Everything except SetStepThree comes from the base class, including the texts and the
		/// selection set up by the base constructor.
		/// </summary>
		public CmdCreateRidgeLap(MDIParent parent) : base(parent) { }

		public override void SetStepThree()
		{
			mStep = 9;
			mTextStepExt = null;
			ShowCurrendStatus();
			// Follows the same sequence as the base SetStepThree, with the ridge lap dialog in
			// place of the cross lap dialog.
			using (Beaver.Forms.Edit.RidgeLapDlg dlg = new Beaver.Forms.Edit.RidgeLapDlg(mMdiParent, mChildView, mSelectedCnt1))
			{
				dlg.ShowDialog();
				if (!dlg.canceled)
					mMdiParent.view.RefreshSolidModel();
			}
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			SetStepOne();
		}
	}
}
