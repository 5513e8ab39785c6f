/*
 * Runs a lap joint command in three steps. Step one and, when the base allows it, step two set up
 * a multi-selection of grouped boxes on the how bar, and step three opens a dialog and then starts
 * over. The dialog comes from shared state: a set point pair opens the free dialog, the flag set
 * by the enlargement button opens the enlarge dialog, and otherwise the standard lap joint dialog
 * opens. The free button loads XML defaults and hands control to a two-point plane command.
 */
using System;
using System.Drawing;
using System.IO;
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
	/// Erstellt ein Blatt
	/// </summary>
	/// <remarks>
	/// Im SetCommandStepOnePunkt wird ein CmdMoreObjects
	/// letztendlich erstellt. Dann wird noch Mehr abgefragt.
	/// </remarks>
	public class CmdCreateLapJoint : CmdEditComponentBase
	{
		/// <summary>
		/// Picks the enlargement dialog in SetStepThree when no point pair is set. Only the
		/// enlargement button sets it, and SetStepOne clears it, so it lasts for one pass through
		/// the steps.
		/// </summary>
		private bool mSetEnlargement = false;
		/// <summary>
		/// Lap joint defaults that the free button handler reads from XML. After that handler has
		/// run it is never null, because a failed read falls back to a new default instance.
		/// </summary>
		public Beaver.Forms.Defaults.LapJointKerfDlg mDefaults;

		//	30.09.09 fertig
		//	18.07.12 LapJointEnlarge eingefügt
		//	24/08/16 Translated
		public CmdCreateLapJoint(Beaver.MDIParent parent) : base(parent) 
		{
			// mTextStep2 and mTextStep3 share one prompt. SetStepOne runs last so the texts are in
			// place before the first selection starts.
			mTextFunction = mMdiParent.StrMan.FindStringByKey("Aus-Blatt");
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
				// Only index 1 is removed, so with three commands in the list the third one moves
				// up to index 1 and stays.
				if (mMdiParent.mCommands.Count > 1)
					mMdiParent.mCommands.RemoveAt(1);		// Commando löschen
				mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.box_group);
				SetUnPickFilter();
				// Resetting here keeps an enlargement choice made in one pass from carrying into
				// the next.
				mSetEnlargement = false;
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		/// <summary>
		/// Im StepTwo wird der Standardmässig der Continue Punkt gesetzt.
		/// Wenn es doch noch geändert wird im StepThree wird the CommandUnpoint
		/// wieder entfernt.
		/// </summary>
		//	30.09.09	fertig
		public override bool SetStepTwo()
		{
			try
			{
				// The selection and the extra buttons are set up again only when base.SetStepTwo
				// returns true. The method returns true either way, even after a caught exception.
				if (base.SetStepTwo())
				{
					mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.box_group);
					SetUnPickFilter();
					AddToolBarButton();
				}
			}
			catch (Exception exc) { Globals.AddError(exc); }
			return true;
		}

		// Dialog aufrufen
		//	30.09.09	fertig
		//	25.09.13	LapJointKerfDlg von HachtDlg auf MoreObjDlg umändern
		//	28.12.15 - Dlg die abgefraget wird.
		public override void SetStepThree()
		{
			try
			{
				mStep = 9;
				mTextStepExt = null;
				ShowCurrendStatus();

				// The branches are checked in order: a point pair beats the enlargement flag, and
				// the standard dialog is the fallback. For example, with mSelPoint1 set and
				// mSetEnlargement true, the free dialog opens.
				if (mSelPoint1 != null)
				{
					using (Beaver.Forms.FreeLapJoinKerfDlg dlg = new Beaver.Forms.FreeLapJoinKerfDlg(mMdiParent, mChildView, mSelPoint1, mSelPoint2, mTextFunction))
					{
						dlg.ShowDialog();
						// The solid model is redrawn only when the dialog was not canceled.
						if (!dlg.canceled)
							mMdiParent.view.RefreshSolidModel();
					}
				}
				else
				if (mSetEnlargement)
				{
					using (EnlargeWithLapJointDlg dlg = new EnlargeWithLapJointDlg(mMdiParent, mChildView, mSelectedCnt1))
					{
						dlg.ShowDialog();
						if (!dlg.canceled)
							mMdiParent.view.RefreshSolidModel();
					}
				}
				else
				{
					using (Beaver.Forms.LapJointKerfDlg dlg = new Beaver.Forms.LapJointKerfDlg(mMdiParent, mChildView, mSelectedCnt1))
					{
						dlg.ShowDialog();
						if (!dlg.canceled)
							mMdiParent.view.RefreshSolidModel();
					}
				}
				// Cleanup runs after every dialog, canceled or not. Clearing the points before
				// SetStepOne keeps the next pass from taking the free branch again.
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();
				mSelPoint1 = mSelPoint2 = null;
				SetStepOne();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		//	27.03.12	fertig
		//	18.07.12	next one (LapJointEnlarge) yellow
		//	22/08/16 Translated
		protected override ButtonItem AddToolBarButton()
		{
			try
			{
				// The base buttons are added first, and the enlargement and free buttons are
				// appended after them.
				base.AddToolBarButton();

				ButtonItem button = new ButtonItem();
				button.Text = button.Name = mMdiParent.StrMan.FindStringByKey("LapJoinEnlarge");
				// The icon is loaded as a resource next to MDIParent and scaled to the project
				// button size by the Bitmap(Image, Size) constructor.
				button.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.LapJoinEnlarge.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
				button.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
				button.Size = mMdiParent.mProject.defaultValues.ButtonSize;
				button.Click += new EventHandler(SetEnlargement_Click);
				mMdiParent.sTooltip.SetSuperTooltip(button, new SuperTooltipInfo(button.Text, "", "", null, null, eTooltipColor.Yellow));
				mMdiParent.addToHowBar(button, false, false);

				ButtonItem buttonFree = new ButtonItem();
				buttonFree.Text = buttonFree.Name = mMdiParent.StrMan.FindStringByKey("LapJointFree");
				buttonFree.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Btn_View1Baut.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
				buttonFree.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
				buttonFree.Size = mMdiParent.mProject.defaultValues.ButtonSize;
				buttonFree.Click += new EventHandler(CreateLapJointFree_Click);
				mMdiParent.sTooltip.SetSuperTooltip(buttonFree, new SuperTooltipInfo(buttonFree.Text, "", "", null, null, eTooltipColor.Yellow));
				mMdiParent.addToHowBar(buttonFree, false, true);
				mMdiParent.Focus();
				// Returns the free button, or null when an exception was caught.
				return buttonFree;
			}
			catch (Exception exc) { Globals.AddError(exc); return null; }
		}

		//	4/1/2018
		private void SetEnlargement_Click(object sender, EventArgs args)
		{
			// Only the flag is set here; the dialog it selects opens later in SetStepThree. Every
			// non-null how bar item is unchecked, so only the pressed button shows as checked.
			mSetEnlargement = true;
			foreach (ButtonItem item in mMdiParent.howToolbar.Items)
				if (item != null)
					item.Checked = false;
			(sender as ButtonItem).Checked = true;
		}

		//27.12.15 - next subevents can be read. The values are getting in the free Dlg (FreeLapJoinKerfDlg).
		//24/08/16 Translated
		private void CreateLapJointFree_Click(object sender, EventArgs e)
		{
			mMdiParent.uncheckHowbar();
			(sender as ButtonItem).Checked = true;

			// fs starts as null so that finally closes it only when it was opened.
			FileStream fs = null;
			try
			{
				XmlSerializer ser = new XmlSerializer(typeof(Beaver.Forms.Defaults.LapJointKerfDlg));
				// FileMode.Open throws when the file does not exist. The exception is logged, and
				// finally supplies the defaults.
				fs = new FileStream(Globals.mStandardPath + "XmlFiles\\LapJointKerfDlg.xml", FileMode.Open);
				mDefaults = (Beaver.Forms.Defaults.LapJointKerfDlg)ser.Deserialize(fs);
			}
			catch (Exception exc) { Globals.AddError(exc); }
			finally
			{
				if (fs != null)
					fs.Close();
				// When this read fails, a value loaded by an earlier click stays. Only a null
				// field gets a new default instance.
				if (mDefaults == null)
					mDefaults = new Beaver.Forms.Defaults.LapJointKerfDlg();
			}
			ResetUnPickFilter();
			// The unpick filter is reset before the current command is replaced by the two-point
			// plane command, which gets this command as its first argument.
			mMdiParent.OverrideCurrentCommand(new CmdHowInsertCompPlane2Points(this, eComponentTyp.none));
		}
	}
}
