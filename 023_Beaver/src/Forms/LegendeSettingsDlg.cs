/*
 * Shows the project's boolean legend settings as checkboxes on five tabs (roof, roof tile, timber
 * free plate, wall, ceiling) and writes each change straight back to the settings object. Load
 * copies every flag from mMdiParent.mProject.mLegendeSettings into its checkbox. Each checkbox's
 * CheckedChanged event is wired in InitializeComponent to one handler per group. That handler
 * switches on the control's Name and stores Checked in the matching flag. There is no local copy
 * of the flags, so an edit takes effect at once, and EndOK only has to serialize the settings
 * object.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;

using BeaverDll.Common;
using Beaver.Properties;

using MCppRoof;

namespace Beaver.Forms
{
	public partial class LegendeSettingsDlg : BeaverBaseForm
	{
    #region constuctor, dispose, loading
    /// <summary>
    /// Passes the parent form to BeaverBaseForm. Every handler below reaches the live settings
    /// through mMdiParent.mProject.mLegendeSettings.
    /// </summary>
    public LegendeSettingsDlg(MDIParent parent)
			: base(parent)
		{
			// Builds the tabs and group panels and attaches each checkbox to its group's
			// CheckedChanged handler. It must run before Load, which sets Checked on those
			// controls.
			InitializeComponent();
    }
    /// <summary>
    /// Runs when the form loads. It hides buttons that make no sense for live edits, hides the
    /// ceiling tab when the sounder check fails, and copies every flag into its checkbox. If
    /// assigning Checked raises CheckedChanged, the group handler only writes the same value back
    /// into the flag it came from, so loading leaves the settings unchanged.
    /// </summary>
    private void LegendeSettingsDlg_Load(object sender, EventArgs e)
		{
			 // The designer turns the standard buttons on; Load then switches off the standard
			 // button and the two flags below, leaving the dialog with its confirm path.
			 AsStandardButton.Visible = false;
			 // Cancel is hidden because there is nothing to roll back to. Each checkbox handler
			 // has already changed mLegendeSettings by the time the user would press it.
			 buttonCancelVisible = false;
			 buttonFromStandardVisible = false;

			 // When the sounder reports id 7001 as unavailable, only the ceiling tab item is
			 // hidden. The ceiling checkboxes are still created and loaded further down.
			 if (mMdiParent.mSounder.IsSoundAvailable(7001) == false)
			 {
				 tiCeiling.Visible = false;
			 }

			 // Roof
			 cbRoofAngel.Checked = mMdiParent.mProject.mLegendeSettings.bRoofAngel;
			 cbRoofDimension.Checked = mMdiParent.mProject.mLegendeSettings.bRoofDimension;
			 cbRoofMaterial.Checked = mMdiParent.mProject.mLegendeSettings.bRoofMaterial;
			 cbRoofRauhschalung.Checked = mMdiParent.mProject.mLegendeSettings.bRoofRauhschalung;
			 cbRoofDaemmung.Checked = mMdiParent.mProject.mLegendeSettings.bRoofDaemmung;
			 cbRoofKonterlattung.Checked = mMdiParent.mProject.mLegendeSettings.bRoofKonterlattung;
			 cbRoofLattung.Checked = mMdiParent.mProject.mLegendeSettings.bRoofLattung;
			 cbRoofEindeckung.Checked = mMdiParent.mProject.mLegendeSettings.bRoofEindeckung;
			 cbRoofSDBrettBreite.Checked = mMdiParent.mProject.mLegendeSettings.bRoofSDBrettBreite;
			 cbRoofTileInRoofName.Checked = mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofName;
			 cbRoofTileInRoofFormwork.Checked = mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofFormwork;
			 cbRoofTileInRoofBoardWidth.Checked = mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofBoardWidth;

			 // Wall
			 cbWallNum.Checked = mMdiParent.mProject.mLegendeSettings.bWallNum;
			 cbWallLayerName.Checked = mMdiParent.mProject.mLegendeSettings.bWallLayerName;
			 cbWallDimension.Checked = mMdiParent.mProject.mLegendeSettings.bWallDimension;
			 cbWallMaterial.Checked = mMdiParent.mProject.mLegendeSettings.bWallMaterial;
			 cbWallThreshold.Checked = mMdiParent.mProject.mLegendeSettings.bWallThreshold;
			 cbWallRaehm.Checked = mMdiParent.mProject.mLegendeSettings.bWallRaehm;
			 // The door and window count and list checkboxes sit directly in gpWall rather than in
			 // groupPanel1. They still share cbWall_CheckedChanged with the other wall options.
			 cbWallCountWindow.Checked = mMdiParent.mProject.mLegendeSettings.bWallCountWindow;
			 cbWallCountDoor.Checked = mMdiParent.mProject.mLegendeSettings.bWallCountDoor;
			 cbWallListWindows.Checked = mMdiParent.mProject.mLegendeSettings.bWallListWindows;
			 cbWallListDoors.Checked = mMdiParent.mProject.mLegendeSettings.bWallListDoors;
			 cbWallFiberDirection.Checked = mMdiParent.mProject.mLegendeSettings.bWallFiberDirection;

			 // WinDoor
			 cbWinDoorName.Checked = mMdiParent.mProject.mLegendeSettings.bWinDoorName;
			 // These window and door options live in gpWinDoor on the wall tab. They report to
			 // cbWinDoor_CheckedChanged, not to the wall handler, so a new option here must be
			 // added to that handler's switch.
			 cbWinDoorDimension.Checked = mMdiParent.mProject.mLegendeSettings.bWinDoorDimension;
			 cbWinDoorParapet.Checked = mMdiParent.mProject.mLegendeSettings.bWinDoorParapet;
			 cbWinDoorWingRowCount.Checked = mMdiParent.mProject.mLegendeSettings.bWinDoorWingRowCount;
			 cbWinDoorFrame.Checked = mMdiParent.mProject.mLegendeSettings.bWinDoorFrame;
			 cbWinDoorWindowBoard.Checked = mMdiParent.mProject.mLegendeSettings.bWinDoorWindowBoard;
			 cbWinDoorBorder.Checked = mMdiParent.mProject.mLegendeSettings.bWinDoorBorder;

			 // RoofTile
			 cbRoofTileName.Checked = mMdiParent.mProject.mLegendeSettings.bRoofTileName;
			 cbRoofTileWidth.Checked = mMdiParent.mProject.mLegendeSettings.bRoofTileWidth;
			 cbRoofTileAttr.Checked = mMdiParent.mProject.mLegendeSettings.bRoofTileAttr;

			 // TimberFreePlate
			 cbTimberFreePlateDimension.Checked = mMdiParent.mProject.mLegendeSettings.bTimberFreePlateDimension;
			 cbTimberFreePlateMaterial.Checked = mMdiParent.mProject.mLegendeSettings.bTimberFreePlateMaterial;
			 cbTimberFreePlateCount.Checked = mMdiParent.mProject.mLegendeSettings.bTimberFreePlateCount;

			// Ceiling
			cbCeilingNum.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingNum;
			cbCeilingTyp.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingTyp;
			cbCeilingWidth.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingWidth;
			cbCeilingVersatz.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingVersatz;
			cbCeilingOverhangFront.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingOverhangFront;
			cbCeilingOverhangBack.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingOverhangBack;
			cbCeilingOverhangLeft.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingOverhangLeft;
			cbCeilingOverhangRight.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingOverhangRight;
			cbCeilingMaterial.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingMaterial;
			cbCeilingElem.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingElem;
			cbCeilingBoundaryElem.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingBoundaryElem;
			cbCeilingDimension1.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingDimension1;
			cbCeilingDimension.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingDimension;
			cbCeilingAngle.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingAngle;
			cbCeilingReferenceLayer.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingReferenceLayer;
			cbCeilingFiberDirection.Checked = mMdiParent.mProject.mLegendeSettings.bCeilingFiberDirection;

			// Repeats the availability check made before the flags were copied. The outcome is the
			// same tab item hidden, and by now every ceiling checkbox already holds its flag.
			if (mMdiParent.mSounder.IsSoundAvailable(7001) == false)
			{
				tiCeiling.Visible = false;
			}
    }
    #endregion
    #region Roof

    /// <summary>
    /// Shared CheckedChanged handler for all twelve roof checkboxes, including the three in
    /// gbRoofTileInRoof. For example, unticking cbRoofLattung calls this with that control as
    /// sender. chk.Name is "cbRoofLattung", Checked is false, so bRoofLattung becomes false.
    /// </summary>
    private void cbRoof_CheckedChanged(object sender, EventArgs e)
		{
			// Any exception from the settings object is caught below and reported through
			// Globals.AddError, so it does not propagate out of the event.
			try
			{
				// The as cast yields null for a sender that is not a CheckBoxX, and the handler
				// then returns without touching the settings.
				CheckBoxX chk = sender as CheckBoxX;
				if (chk == null) return;

				// The case strings must match the Name values set in InitializeComponent exactly.
				// There is no default branch, so a renamed control or an unknown name falls
				// through and changes no flag.
				switch (chk.Name)
				{
					case "cbRoofAngel":
            // Each branch stores true when the box is ticked and false otherwise, which amounts to
            // copying chk.Checked into the flag.
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofAngel = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofAngel = false;
            }
						break;
					case "cbRoofDimension":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofDimension = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofDimension = false;
            }
						break;
					case "cbRoofMaterial":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofMaterial = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofMaterial = false;
            }
						break;
					case "cbRoofRauhschalung":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofRauhschalung = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofRauhschalung = false;
            }
						break;
					case "cbRoofDaemmung":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofDaemmung = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofDaemmung = false;
            }
						break;
					case "cbRoofKonterlattung":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofKonterlattung = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofKonterlattung = false;
            }
						break;
					case "cbRoofLattung":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofLattung = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofLattung = false;
            }
						break;
					case "cbRoofEindeckung":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofEindeckung = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofEindeckung = false;
            }
						break;
					case "cbRoofSDBrettBreite":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofSDBrettBreite = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofSDBrettBreite = false;
            }
						break;
					case "cbRoofTileInRoofName":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofName = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofName = false;
            }
						break;
					case "cbRoofTileInRoofFormwork":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofFormwork = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofFormwork = false;
            }
						break;
					case "cbRoofTileInRoofBoardWidth":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofBoardWidth = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofBoardWidth = false;
            }
						break;

				}
			}
			catch (Exception ex)
			{
				// Reports the error, and the flag that was being set may keep its old value.
				Globals.AddError(ex);
			}
		}

		#endregion
		#region Wall

		/// <summary>
		/// Shared CheckedChanged handler for the eleven wall checkboxes. That covers the seven in
		/// groupPanel1 and the count and list boxes placed directly in gpWall. The window and door
		/// options in gpWinDoor go to cbWinDoor_CheckedChanged instead.
		/// </summary>
		private void cbWall_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				CheckBoxX chk = sender as CheckBoxX;
				if (chk == null) return;

				// Dispatches on the control name, so the handler stays correct whichever panel the
				// checkbox sits in, as long as Name and case string agree.
				switch (chk.Name)
				{
					case "cbWallNum":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallNum = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallNum = false;
            }
						break;
					case "cbWallLayerName":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallLayerName = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallLayerName = false;
            }
						break;
					case "cbWallDimension":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallDimension = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallDimension = false;
            }
						break;
					case "cbWallMaterial":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallMaterial = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallMaterial = false;
            }
						break;
					case "cbWallThreshold":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallThreshold = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallThreshold = false;
            }
						break;
					case "cbWallRaehm":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallRaehm = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallRaehm = false;
            }
						break;
					// cbWallCountDoor and cbWallCountWindow are wired here even though they live
					// in gpWall, outside groupPanel1.
					case "cbWallCountDoor":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallCountDoor = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallCountDoor = false;
            }
						break;
					case "cbWallCountWindow":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallCountWindow = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallCountWindow = false;
            }
						break;
					case "cbWallListWindows":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallListWindows = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallListWindows = false;
            }
						break;
					case "cbWallListDoors":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallListDoors = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallListDoors = false;
            }
						break;
					case "cbWallFiberDirection":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWallFiberDirection = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWallFiberDirection = false;
            }
						break;

				}
			}
			catch (Exception ex)
			{
				// Reports the error through Globals.AddError, and the user sees the checkbox state
				// even if the flag was not written.
				Globals.AddError(ex);
			}
		}

		#endregion
		#region WinDoor

		/// <summary>
		/// Shared CheckedChanged handler for the seven checkboxes in gpWinDoor. Each case copies
		/// the box's Checked value into the bWinDoor flag with the same suffix, so ticking
		/// cbWinDoorParapet sets bWinDoorParapet to true.
		/// </summary>
		private void cbWinDoor_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				CheckBoxX chk = sender as CheckBoxX;
				if (chk == null) return;

				// Only these seven names are handled; any other sender name leaves the settings
				// untouched.
				switch (chk.Name)
				{
					case "cbWinDoorName":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorName = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorName = false;
            }
						break;
					case "cbWinDoorDimension":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorDimension = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorDimension = false;
            }
						break;
					case "cbWinDoorParapet":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorParapet = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorParapet = false;
            }
						break;
					case "cbWinDoorWingRowCount":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorWingRowCount = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorWingRowCount = false;
            }
						break;
					case "cbWinDoorFrame":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorFrame = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorFrame = false;
            }
						break;
					case "cbWinDoorWindowBoard":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorWindowBoard = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorWindowBoard = false;
            }
						break;
					case "cbWinDoorBorder":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorBorder = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bWinDoorBorder = false;
            }
						break;

				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		#endregion
		#region RoofTile

		/// <summary>
		/// Shared CheckedChanged handler for the three roof tile checkboxes. It maps
		/// cbRoofTileName, cbRoofTileWidth and cbRoofTileAttr onto bRoofTileName, bRoofTileWidth
		/// and bRoofTileAttr. These are separate from the bRoofTileInRoof flags handled in
		/// cbRoof_CheckedChanged.
		/// </summary>
		private void cbRoofTile_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				CheckBoxX chk = sender as CheckBoxX;
				if (chk == null) return;

				// Unmatched names fall out of the switch with no change.
				switch (chk.Name)
				{
					case "cbRoofTileName":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileName = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileName = false;
            }
						break;
					case "cbRoofTileWidth":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileWidth = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileWidth = false;
            }
						break;
					case "cbRoofTileAttr":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileAttr = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bRoofTileAttr = false;
            }
						break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		#endregion
		#region TimberFreePlate

		/// <summary>
		/// Shared CheckedChanged handler for the three timber free plate checkboxes. It copies
		/// dimension, material and count visibility into the matching bTimberFreePlate flags.
		/// </summary>
		private void cbTimberFreePlate_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				CheckBoxX chk = sender as CheckBoxX;
				if (chk == null) return;

				switch (chk.Name)
				{
					case "cbTimberFreePlateDimension":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bTimberFreePlateDimension = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bTimberFreePlateDimension = false;
            }
            break;
					case "cbTimberFreePlateMaterial":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bTimberFreePlateMaterial = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bTimberFreePlateMaterial = false;
            }
            break;
					case "cbTimberFreePlateCount":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bTimberFreePlateCount = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bTimberFreePlateCount = false;
            }
            break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		#endregion
		#region Ceiling

		/// <summary>
		/// Shared CheckedChanged handler for all sixteen ceiling checkboxes. That includes the four
		/// overhang boxes inside groupPanel4. The handler runs whether or not the ceiling tab item
		/// is visible, since Load sets these boxes either way.
		/// </summary>
		private void cbCeiling_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				CheckBoxX chk = sender as CheckBoxX;
				if (chk == null) return;

				switch (chk.Name)
				{
					case "cbCeilingNum":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingNum = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingNum = false;
            }
						break;
					case "cbCeilingTyp":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingTyp = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingTyp = false;
            }
						break;
					case "cbCeilingWidth":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingWidth = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingWidth = false;
            }
						break;
					case "cbCeilingVersatz":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingVersatz = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingVersatz = false;
            }
						break;
					case "cbCeilingOverhangFront":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingOverhangFront = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingOverhangFront = false;
            }
						break;
					case "cbCeilingOverhangBack":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingOverhangBack = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingOverhangBack = false;
            }
						break;
					case "cbCeilingOverhangLeft":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingOverhangLeft = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingOverhangLeft = false;
            }
						break;
					case "cbCeilingOverhangRight":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingOverhangRight = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingOverhangRight = false;
            }
						break;
					case "cbCeilingMaterial":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingMaterial = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingMaterial = false;
            }
						break;
					case "cbCeilingElem":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingElem = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingElem = false;
            }
						break;
					case "cbCeilingBoundaryElem":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingBoundaryElem = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingBoundaryElem = false;
            }
						break;
					// cbCeilingDimension1 and cbCeilingDimension are separate controls with
					// separate flags. Each case must keep writing to its own one.
					case "cbCeilingDimension1":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingDimension1 = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingDimension1 = false;
            }
						break;
					case "cbCeilingDimension":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingDimension = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingDimension = false;
            }
						break;
					case "cbCeilingAngle":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingAngle = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingAngle = false;
            }
						break;
					case "cbCeilingReferenceLayer":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingReferenceLayer = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingReferenceLayer = false;
            }
            break;
          // Added after the reference layer case in the same form: ticked stores true, unticked
          // stores false, into bCeilingFiberDirection.
          case "cbCeilingFiberDirection":
            if (chk.Checked)
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingFiberDirection = true;
            }
            else
            {
              mMdiParent.mProject.mLegendeSettings.bCeilingFiberDirection = false;
            }
            break;

        }
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		#endregion
		#region hard coded dlg functions
		/// <summary>
		/// Called by the base form to finish the dialog with OK. The flags were already updated
		/// live by the handlers, so this only has to persist them. It returns true when Serialize
		/// completes and false when it throws.
		/// </summary>
		protected override bool EndOK()
		{
		  try
		  {
		    // Writes the current state of every flag on mLegendeSettings, including any changes
		    // the user made while the dialog was open.
		    mMdiParent.mProject.mLegendeSettings.Serialize();
		    return true;
		  }
		  catch( Exception e )
		  {
			// The exception is reported through Globals.AddError and not rethrown, so the caller
			// learns of the failure only from the false result.
			Globals.AddError(e );
		  }

		  // Reached only when Serialize threw. The in-memory flags keep the user's edits even
		  // though they were not saved.
		  return false ;
		}
		#endregion
	}
}
