/*
 * Runs a timber connection command in three steps. Step one multi-selects beams. Step two, when
 * the base allows it, switches to a single selection of a component. Step three passes the
 * function text and the selection to a dialog, redraws the solid model unless the dialog was
 * canceled, clears the boxes and returns to step one.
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
using Beaver.Forms.Components;
using Beaver.Forms.Edit;
using Beaver.Whatbars;

namespace Beaver.Commands.Edit
{
	/// <summary>
	/// Erstellt einen Verbindungsmittel Dialog
	/// </summary>
	/// <remarks>
	/// Im SetCommandStepOnePunkt wird ein CmdMoreObjects
	/// letzendlich erstellt. Dann wird noch Mehr abgefragt.
	/// </remarks>
	public class CmdCreateTimberConnection : CmdEditComponentBase
	{
		///	4/9/2018
		public CmdCreateTimberConnection(Beaver.MDIParent parent) : base(parent)
		{
			// The toolbars are reset unless the current whatbar is a SteelWhatbarContent, in which
			// case it is left as it is.
			if (!(mMdiParent.currentWhatbar is SteelWhatbarContent))
				mMdiParent.resetToolbars();
			mTextFunction = mMdiParent.StrMan.com.Fun_Verb_Sys;
			mTextStep1 = mMdiParent.StrMan.sel.AnzuSchl_BauT_Sel;
			mTextStep2 = mMdiParent.StrMan.sel.Ziel_BauT_Sel;
			SetStepOne();
		}
		
		public override void SetStepOne()
		{
			try
			{
				mStep = 1;
				// Step one accepts several boxes, but only of the beam type.
				mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.beam);
				SetUnPickFilter();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		public override bool SetStepTwo()
		{
			try
			{
				if (base.SetStepTwo())
				{
					// Step two narrows the selection to a single component box, using the
					// changeBreak dialog type instead of multy.
					mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.changeBreak, eBoxTypes.component);
					SetUnPickFilter();
				}
			}
			catch (Exception exc) { Globals.AddError(exc); }
			return true;
		}


		//	23/08/2018
		public override void SetStepThree()
		{
			try
			{
				mStep = 9;
				mTextStepExt = null;
				ShowCurrendStatus();
				// The dialog receives mSelectedCnt1. Canceling it skips only the redraw; the boxes
				// are still cleared below.
				using (TimberConnectionDlg dlg = new TimberConnectionDlg(mMdiParent, mChildView, mTextFunction, mSelectedCnt1))
				{
					dlg.ShowDialog();
					if (!dlg.canceled)
						mMdiParent.view.RefreshSolidModel();
				}
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();
				SetStepOne();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}
	}
}
