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

namespace Beaver.Commands.Edit
{
	/// <summary>
	/// Erstellt ein Blatt an zwei Balken
	/// </summary>
	/// <remarks>
	/// Im SetCommandStepOnePunkt wird ein CmdMoreObjects
	/// letzendlich erstellt. Dann wird noch Mehr abgefragt.
	/// </remarks>
	public class CmdCreateLapJointFront : CmdEditComponentBase
	{
		//	26/08/16 Translated
		public CmdCreateLapJointFront(Beaver.MDIParent parent) : base(parent) 
		{
			mTextFunction = mMdiParent.StrMan.com.Fun_Eck_La;
			mTextStep1 = mMdiParent.StrMan.sel.BauT1_Sel;
			mTextStep2 = mMdiParent.StrMan.sel.BauT2_Sel;
			SetStepOne();
		}

		//	30.09.09	fertig
		public override void SetStepOne()
		{
			try
			{
				mStep = 1;
				// Each step picks exactly one beam by click, so the corner lap joins two single
				// beams.
				HowCommandStart = new CmdHowSelectOnClick(this,
					eBoxTypes.beam, 1);
				SetUnPickFilter();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		//	30.09.09	fertig
		public override bool SetStepTwo()
		{
			try
			{
				if (base.SetStepTwo())
				{
					HowCommandStart = new CmdHowSelectOnClick(this,
						eBoxTypes.beam, 1);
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
				// With no boxes in the cache there is nothing to join, so the command restarts at
				// step one instead of opening the dialog.
				if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
				{	// sollte nicht passieren, aber wenn Front-Sicht,
					// und Button einmal gedrückt wird, dann muss neu
					// angefangen werden. (1. 9.09, weil Fenster so klein)
					SetStepOne();
					return;
				}

				mStep = 9;
				mTextStepExt = null;
				ShowCurrendStatus();
				// The dialog gets no selection set here and takes its beams from the current view.
				using (LapJointDlg dlg = new LapJointDlg(mMdiParent, mChildView, mTextFunction))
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

		//	30.09.09	fertig
		protected override void StepBack(ChildViewBase ChildView)
		{
			try
			{
				// Going back from step one ends the command; from step two the boxes are cleared
				// and beam selection starts over. Other values fall through and do nothing.
				switch (--mStep)
				{
					case 0:
						mMdiParent.SetOneCommandBack(ChildView);
						break;
					case 1:
						mMdiParent.view.ClearBoxes();
						mMdiParent.view.RefreshBoxes();
						SetStepOne();
						break;
				}
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}
	}
}
