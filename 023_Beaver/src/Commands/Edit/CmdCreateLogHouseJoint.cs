/*
 * Runs a log house joint command. The first two steps set up a multi-selection of boxes of the
 * beaver type; step two does so only when base.SetStepTwo succeeds. Step three hands the function
 * text and the selection to a dialog, redraws the solid model unless the dialog was canceled,
 * clears the boxes and restarts at step one.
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

namespace Beaver.Commands.Edit
{
	/// <summary>
	/// Erstellt einen Log House Joint Dialog
	/// </summary>
	/// <remarks>
	/// Das ist für die Ecke eines LogHouses. Wird
	/// Aufgerufen beim LogHouse erstellen.
	/// Im SetCommandStepOnePunkt wird ein CmdMoreObjects
	/// letztendlich erstellt. Dann wird noch Mehr abgefragt.
	/// </remarks>
	public class CmdCreateLogHouseJoint : CmdEditComponentBase
	{
		public CmdCreateLogHouseJoint(Beaver.MDIParent parent) : base(parent)
		{
			// mTextStep2 and mTextStep3 share one prompt. SetStepOne runs last so the prompts are
			// set before selection begins.
			mTextFunction = mMdiParent.StrMan.FindStringByKey("LogHouseJoint");
			mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
			mTextStep2 = mTextStep3 = mMdiParent.StrMan.sel.Ziel_BauT_Sel;
			SetStepOne();
		}

		//	4/1/2018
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


		public override bool SetStepTwo()
		{
			try
			{
				// Returns true whatever base.SetStepTwo returned, and also after a caught
				// exception.
				if (base.SetStepTwo())
				{
					mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.beaver);
					SetUnPickFilter();
				}
			}
			catch (Exception exc) { Globals.AddError(exc); }
			return true;
		}

		//	4/1/2018
		//	23/08/16 Translated
		public override void SetStepThree()
		{
			try
			{
				mStep = 9;
				mTextStepExt = null;
				ShowCurrendStatus();
				// The dialog gets mTextFunction as well as the selection gathered in the earlier
				// steps.
				using (LogHouseJointDlg dlg = new LogHouseJointDlg(mMdiParent, mChildView, mTextFunction, mSelectedCnt1))
				{
					dlg.ShowDialog();
					if (!dlg.canceled)
						mMdiParent.view.RefreshSolidModel();
				}
				// This cleanup runs on cancel too, so each new pass starts with no boxes shown.
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();
				SetStepOne();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}
	}
}
