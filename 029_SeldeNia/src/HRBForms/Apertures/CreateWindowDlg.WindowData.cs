/*
 * Moves window-aperture data between the dialog's controls and a Window object, and keeps a list
 * of standard windows that is loaded and saved through StandardWindows. On load the form reads the
 * stored standards, chooses whether to edit the given aperture or start from a clone of the last
 * used window, and fills the controls. It also loads material textures and hides or disables
 * controls according to feature codes queried on mSounder. SetWindowData writes the controls back
 * into mAper, and the standards handlers clone windows between the combo box, ListWindows and
 * mAper. The shared mIsOnLoad flag stops change tracking and write-back while controls are filled
 * by code, and enlargements and log-cabin parameters are carried over by hand whenever mAper is
 * replaced by a clone.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Collections.Generic;
using SeldeNia.HrbWalls;
using SeldeNia.HRBDefaults;
using MCppLink;
using System.Xml.Serialization;
using System.Linq;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using DevComponents.AdvTree;

namespace SeldeNia.HRBForms.Apertures
{
	public partial class CreateWindowDlg : HrbBaseForm
	{
			/// <summary>
			/// In edit mode, setting the aperture spreads its width evenly over the wings of each
			/// row flagged mUseSameWingWidth. For example, width 1.8 with 3 wings gives each wing
			/// 0.6. Rows without the flag keep their own wing widths, and outside edit mode the
			/// value is stored unchanged.
			/// </summary>
			public SeldeNia.HrbWalls.Window Aperture
			{
				get { return mAper; }
				set
				{
					mAper = value;

					if (mIsEdit == true)
					{
						for (int wingrowCounter = 0; wingrowCounter < mAper.WingRows.Count; wingrowCounter++)
						{
							if (mAper.WingRows[wingrowCounter].mUseSameWingWidth)
							{
								double wingWidth = mAper.Width / mAper.WingRows[wingrowCounter].Wings.Count;
								for (int i = 0; i < mAper.WingRows[wingrowCounter].Wings.Count; i++)
								{
									SeldeNia.HrbWalls.ApertureWing wing = mAper.WingRows[wingrowCounter].Wings[i]; wing.Width = wingWidth;
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Writes every control value into mAper. It does nothing while the form is loading or
			/// when there is no aperture. Exceptions are logged, not rethrown, so a failure part
			/// way leaves mAper partly updated and the caller sees no error.
			/// </summary>
			public void SetWindowData()
			{
				try
				{
					if (mIsOnLoad)
						return;

					if (mAper == null)
						return;

					// Name is only replaced when a real standard is selected. Index 0 never
					// becomes the name, so with that entry selected Name keeps its old value.
					if (cboWindowStandards.Text != "" && cboWindowStandards.SelectedIndex != 0)
						mAper.Name = cboWindowStandards.Text;

					mAper.TypName = tbName.Text;
					mAper.Height = dblHeight.dValue;
					mAper.Width = dblWidth.dValue;
					mAper.Parapet = dblParapet.dValue;
					mAper.FixParapetHeight = rbParapetHeight.Checked;

					// The raw distance must be assigned first, and Width before it, because
					// ComputeWindowPositionInWall adjusts PositionInWall in place using the width.
					mAper.PositionInWall = dblDistance.dValue;
					ComputeWindowPositionInWall();

					// NEU JAN 2005
					mAper.ParabetWidth = dblParabetWidth.dValue;
					mAper.LintelWidth = dblLintelWidth.dValue;
					mAper.FillerWidth = dblFillerWidth.dValue;
					mAper.SideStudWidth = dblSideStudWidth.dValue;
					mAper.SideStudParabetWidth = dbSideStudParabetWidth.dValue;

					mAper.ParabetCnt = iiParabet.Value;
					mAper.LintelCnt = iiLintel.Value;
					mAper.FillerCnt = iiFiller.Value;
					mAper.SideStudCnt = iiSideStud.Value;
					mAper.SideStudParabetCnt = iiSideStudParabet.Value;
					mAper.FreeLintelAbove = chBFreeLintelAbove.Checked;
					mAper.FreeLintelOutside = chBFreeLintelOutside.Checked;
					mAper.FreeLintelCnt = iiFreeLintelCnt.Value;
					mAper.FreeLintelHeight = dbFreeLintelHeight.dValue;
					mAper.FreeLintelWidth = dbFreeLintelWidth.dValue;

					mAper.mFrameDisplacement = dbFrameDisplace.dValue;
					mAper.mFrameCenter = chbFrameCenter.Checked;
					mAper.CreatePlacardHorizontal = chbCreatePlacardHorizontal.Checked;
					mAper.CreatePlacardVertical = chbCreatePlacardVertical.Checked;
					// Passes the side flag on to the aperture. ComputeWindowPositionInWall reads
					// the same mStartA to choose the direction of its shift.
					mAper.SetStartA(mStartA);

					mAper.WithFrame = cBoxVisu.Checked;

					SetWingsFromTreeToWindow();

					// neu bis hier

					mAper.mMaterialFrame = lblFrameMaterial.Text;
					mAper.mMaterialBoard = lblBoardMat.Text;
					mAper.mBoardOverhang = dbBoardOverhang.dValue;
					mAper.mBoardThick = dbBoardThick.dValue;
					mAper.mCreateBoard = chbCreateWindowBoard.Checked;

					mAper.mFrameHeight = dbFrameHeight.dValue;
					mAper.mFrameWidth = dbFrameWidth.dValue;

					// BaseOnAttack is cleared on every write-back, whatever it was before.
					mAper.BaseOnAttack = false;

					mAper.mBorderFrontThick = dbBorderFrontThick.dValue;
					mAper.mBorderFrontWidth = dbBorderFrontWidth.dValue;

					mAper.mBorderThick = dbBorderThick.dValue;
					mAper.mCreateBorder = chbCreateBorder.Checked;
					mAper.mCreateBOut = cbBorderOut.Checked;
					mAper.mCreateBIn = cbBorderIn.Checked;

					mAper.mCreateBorderFront = chbCreateBorderFront.Checked;
					mAper.mCreateBorderFrontOutside = chbCreateBorderFrontOutside.Checked;
					mAper.mCreateBorderFrontInside = chbCreateBorderFrontInside.Checked;
					mAper.mBorderFrontWidthTop = dbBorderFrontWidthTop.dValue;

					// After this, the log-cabin parameters are taken from mLogParams if the
					// log-cabin dialog or the load stored one. Otherwise they are read for mWallID
					// from the project tree.
					mAper.mLintelFromWall = cbLintelFromWall.Checked;

					//Der LogParams-Wert wird evtl. nochmals in der Btn-Function geholt.....
					if (mLogParams == null)
						mAper.mLogParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mProjectTree, mWallID);
					else
						mAper.mLogParams = mLogParams;

				}
				catch (Exception ex)
				{
					// Errors are only recorded through Globals.AddError, so the dialog stays open.
					Globals.AddError(ex);


				}
			}

			/// <summary>
			/// Turns the entered distance into the stored PositionInWall according to the reference
			/// point. With mFront it is unchanged, with mMiddle it moves by half the width, and
			/// otherwise by the full width. The shift is subtracted when mStartA is set and added
			/// otherwise. For example, distance 3.0, width 1.2 and middle gives 2.4 on the start
			/// side and 3.6 on the other. Because it changes the value in place, calling it twice
			/// without resetting the distance shifts twice.
			/// </summary>
			private void ComputeWindowPositionInWall()
			{
				if (mAper == null)
					return;

				if (mStartA)
				{
					//es ist eine Außenoeffnung
					if (mFront)
						return;

					if (mMiddle)
						mAper.PositionInWall -= 0.5 * mAper.Width;
					else if (!mMiddle && !mFront)
						mAper.PositionInWall -= mAper.Width;
				}
				else
				{
					//Weil es keine Außenoeffnung ist
					if (mFront)
						return;

					if (mMiddle)
						mAper.PositionInWall += 0.5 * mAper.Width;
					else if (!mMiddle && !mFront)
						mAper.PositionInWall += mAper.Width;
				}
			}

			/// <summary>
			/// Enables or hides controls according to feature codes from mSounder. needExit lets
			/// later blocks skip the final timber lookup once a restriction has applied.
			/// </summary>
			private void ControlsToEnable()
			{
				bool needExit = false;

				// The type name stays editable only if code 7000 or 7001 is available.
				if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7000) && !mPlugInHRB.mSounder.IsSoundAvailable((short)7001)) // Wennauch die Wand "nicht editierrbar", weil von Neme....dann soll es bei folgenden gleich gelten wie wenn 7000 aktiv währe.
					tbName.Enabled = false;

				if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
					&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7020) && !mPlugInHRB.mSounder.IsSoundAvailable((short)7006)
					&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7104) //IsDefauldValues
					&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7101) //Fenster darf nicht bearbeitet werden da von Nemetschek übernommen wurde.
					)
				{
					btnEnlarge.Enabled = false;
					cboWindowStandards.Enabled = false;
					btnNeuStandard.Enabled = false;
					btnDel.Enabled = false;
					buttonStandardVisible = false;
					lbStands.Enabled = false;

					// Values are forced before the controls are disabled, so SetWindowData writes
					// these fixed counts and widths: 1 for filler, lintel and parapet, and 0 for
					// side studs and free lintels.
					iiFiller.Value = 1;
					iiFiller.Enabled = false;
					iiLintel.Value = 1;
					iiLintel.Enabled = false;
					iiParabet.Value = 1;
					iiParabet.Enabled = false;
					iiSideStud.Value = 0;
					iiSideStud.Enabled = false;
					dblSideStudWidth.dValue = 0;
					dblSideStudWidth.Enabled = false;
					iiSideStudParabet.Value = 0;
					iiSideStudParabet.Enabled = false;
					dbSideStudParabetWidth.dValue = 0;
					dbSideStudParabetWidth.Enabled = false;

					iiFreeLintelCnt.Value = 0;
					iiFreeLintelCnt.Enabled = false;
					dbFreeLintelWidth.dValue = 0;
					dbFreeLintelWidth.Enabled = false;
					dbFreeLintelHeight.dValue = 0;
					dbFreeLintelHeight.Enabled = false;
					chBFreeLintelAbove.Enabled = false;
					chBFreeLintelOutside.Enabled = false;

					needExit = true;

					// The exchange, filler and enlargement groups are hidden only when, in
					// addition, both 7005 and 7000 are missing.
					if (
						!mPlugInHRB.mSounder.IsSoundAvailable((short)7005) //EXCHANGE_NOT_CHANGEABLE
						&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7000) //IsWallEditable
					)
					{
						grbExchange.Visible = false;
						grbFiller.Visible = false;
						btnLogcabin.Visible = false;
						btnEnlarge.Visible = false;
					}

					if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7000))
					{
						cbLintelFromWall.Visible = false;
						gpFreeLintel.Visible = false;
					}
				}

				// Without 7001 the log-cabin button is disabled on its own, and the timber lookup
				// below is skipped.
				if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001))
				{
					//Keine Blockbohlen Konstruktion (z.B. Gerüstbaufirma)
					btnLogcabin.Enabled = false;
					needExit = true;
				}

				if (needExit)
					return;

				// Reached only when no restriction applied. The button stays enabled only if the
				// wall has at least one timber returned for code 40003.
				TimberFinderFromTree tf = new TimberFinderFromTree(mProjectTree, mPlugInHRB);
				longArrayW blockTimber = tf.GetTimbers(mWallID, 40003);

				if (blockTimber == null || (int)blockTimber.Count < 1)
					btnLogcabin.Enabled = false;
			}

			/// <summary>
			/// Keeps height, parapet and lintel consistent according to the fixed value. In parapet
			/// mode lintel = height + parapet, for example 1.25 + 0.9 = 2.15. In fall mode parapet
			/// = lintel − height, for example 2.15 − 1.25 = 0.9. With neither radio checked nothing
			/// is recalculated.
			/// </summary>
			private void dbl_Leave(object sender, EventArgs e)
			{
				if (rbParapetHeight.Checked)
				{
					double newValue = dblHeight.dValue + dblParapet.dValue;
					dblLintel.dValue = newValue;
				}
				else if (rbFallHeight.Checked)
				{
					double newValue = dblLintel.dValue - dblHeight.dValue;
					dblParapet.dValue = newValue;
				}
			}

			private void CreateWindowDlg_Load(object sender, EventArgs e)
			{
				try
				{
					// Captured before mAper may be replaced by a clone; it is used later to select
					// the matching standard in the combo box.
					string storedName = mAper.Name;
					double posInWall = 0.0;

					// While set, changed, SetWindowData and the combo handler ignore the events
					// raised as controls are filled by code.
					mIsOnLoad = true;

					// A null result is replaced by an empty set, and LastWindow is made non-null,
					// because later steps read LastWindow.Name and LastWindow.UseStandard.
					mStandardWindows = mStandardWindows.open();

					if (mStandardWindows == null)
						mStandardWindows = new StandardWindows();

					//LastWindow can be null
					if (mStandardWindows.LastWindow == null)
						mStandardWindows.LastWindow = new Window();

					mLastWindow = mStandardWindows.LastWindow;

					// Kept in a local because mAper can be swapped for a clone of the last window
					// below. The non-called-from path puts this value back into the distance
					// field.
					posInWall = mAper.PositionInWall;
					mLastWindow.PositionInWall = mAper.PositionInWall;
					dblDistance.dValue = mAper.PositionInWall;

					tbName.Text = mAper.TypName;

					// Enlargements and log-cabin parameters belong to the wall's aperture, not to
					// a standard, so they are saved here and reattached after any clone.
					List<ApertureEnlargement> savedEnl = mAper.mEnlargements;
					LogcabinApertureParam[] savedLogParams = mAper.mLogParams;

					//Füllt die Standard FensterDaten der Combobox
					FillCBOStandards();

					//Holt die Windowsdaten vom CreateWindowParam
					if (mAper.Name == null || mIsEdit)
						mWindToChange = mAper;
					else
						mAper = mLastWindow.Clone();

					// mAper was kept and recorded as mWindToChange if it had no Name or the dialog
					// is editing. Otherwise it is now a clone of the last window and gets the
					// saved lists back.
					mAper.mEnlargements = savedEnl;
					mAper.mLogParams = savedLogParams;

					//If called from Nemetschek: Invisible Items for reducing myself!
					if (IsCalledFromNemetschek)
					{
						// Reduced layout when IsCalledFromNemetschek is set. The remaining
						// controls move up 190 px and the form shrinks by 195 px to fill the space
						// of the hidden groups.
						grbAB.Visible = false;
						grbRelationSide.Visible = false;
						cBoxVisu.Checked = false;
						grpWinMeasure.Visible = false;
						cboWindowStandards.Visible = false;
						btnNeuStandard.Visible = false;
						btnDel.Visible = false;
						tbName.Visible = lbName.Visible = false;
						lbStands.Visible = false;

						btnLogcabin.Location = new Point(btnLogcabin.Location.X, btnLogcabin.Location.Y - 190);
						btnEnlarge.Location = new Point(btnEnlarge.Location.X, btnEnlarge.Location.Y - 190);
						grbExchange.Location = new Point(grbExchange.Location.X, grbExchange.Location.Y - 190);
						grbFiller.Location = new Point(grbFiller.Location.X, grbFiller.Location.Y - 190);
						gpFreeLintel.Location = new Point(gpFreeLintel.Location.X, gpFreeLintel.Location.Y - 190);
						cbLintelFromWall.Location = new Point(cbLintelFromWall.Location.X, cbLintelFromWall.Location.Y - 190);

						chbCreatePlacardHorizontal.Visible = false;
						chbCreatePlacardVertical.Visible = false;

						Size = new System.Drawing.Size(Size.Width, Size.Height - 195);//Standards + Exchange

						//Reduced Tabitems
						tiFrame.Visible = false;
						tiWing.Visible = false;
					}

					if (mAper != null)
					{
						//Kontrolle ob die Daten von der Maske geändert werden muss (Wird von den Standfenstern geprüft)
						if (mAper.Name != null && mAper.PositionInWall != 0.0 && mAper.Name != mStandardWindows.LastWindow.Name)
						{
							// A named aperture with a nonzero position whose name differs from the
							// last standard is flagged for changing in the wall. When not editing
							// an existing window, it also becomes the new LastWindow.
							mLastWindow = mStandardWindows.LastWindow;
							mChangeWindowInWall = true;
							if (mWindToChange == null)
								mStandardWindows.LastWindow = mAper.Clone();
						}
					}


					//Wenn im erste mal im Dialog: (da mAper.Name nicht existiert)
					if (mAper == null)
					{
						//Neu erzeuge ein Window
						mAper = new Window();

						//Set Values
						dblHeight.dValue = mAper.Height;
						dblWidth.dValue = mAper.Width;
						dblParapet.dValue = mAper.Parapet;
						dblLintel.dValue = dblHeight.dValue + dblParapet.dValue;

						if (mAper.FixParapetHeight)
							rbParapetHeight.Checked = mAper.FixParapetHeight;
						else
							rbFallHeight.Checked = true;

						//Exchange Values
						SetExchangeValues(mAper);
					}
					else
					{
						//If called from Nemetschek set other values coming from nemetschek
						if (IsCalledFromNemetschek)
						{
							//Set Values
							dblHeight.dValue = mPWidthHeight.Z;
							// In this mode the size comes from mPWidthHeight (X is width, Z is
							// height) and the position from mPPos (X is distance, Z is parapet).
							// Lintel is derived later by the rb_CheckedChanged call.
							dblWidth.dValue = mPWidthHeight.X;
							dblDistance.dValue = mPPos.X;
							dblParapet.dValue = mPPos.Z;
						}
						else
						{
							//Set Values
							dblHeight.dValue = mAper.Height;
							dblWidth.dValue = mAper.Width;
							dblDistance.dValue = posInWall;
							dblParapet.dValue = mAper.Parapet;
							dblLintel.dValue = dblHeight.dValue + dblParapet.dValue;
						}

						if (mAper.FixParapetHeight)
							rbParapetHeight.Checked = mAper.FixParapetHeight;
						else
							rbFallHeight.Checked = true;

						//Exchange Values
						SetExchangeValues(mAper);

						//Visu
						gpBar.Enabled = cBoxVisu.Checked = mAper.WithFrame;
					}

					mIsOnLoad = true;
					// A single wing height can only be typed when the rows don't share a common
					// height.
					dbWingHeight.Enabled = !mAper.mUseSameWingRowHeight;

					// The root's children are cleared before the rows are re-added, so the tree
					// shows only this aperture's rows.
					advTreeWings.Nodes[0].Nodes.Clear();
					chbAutoWingHeight.Checked = mAper.mUseSameWingRowHeight;

					// An aperture without rows gets one row holding one default wing. This also
					// guarantees WingRows is non-null for the Count check further down.
					if (mAper.WingRows == null)
					{
						mAper.WingRows = new List<ApertureWingRow>();
						ApertureWingRow awRow = new ApertureWingRow();
						awRow.Wings.Add(new ApertureWing());
						mAper.WingRows.Add(new ApertureWingRow(awRow));
					}
					foreach (ApertureWingRow wRow in mAper.WingRows)
						AddWingRowToTree(wRow, true);

					// For a free aperture, width, height and the placard options are locked.
					if (isFree)
					{
						dblWidth.Enabled = false; btnWidth.Enabled = false;
						dblHeight.Enabled = false; btnHeight.Enabled = false;
						chbCreatePlacardVertical.Enabled = false;
						chbCreatePlacardHorizontal.Enabled = false;
					}

					advTreeWings.ExpandAll();

					// Rahmentab
					
					dbFrameHeight.dValue = mAper.mFrameHeight;
					dbFrameWidth.dValue = mAper.mFrameWidth;

					// For frame, board and border, the label shows the material name. The texture
					// name, with '>' removed, is looked up under Globals.texturePath, and the
					// picture is only replaced when that file exists.
					IniAwsFiles iniFile = new IniAwsFiles();
					iniFile.LoadMaterial();

					//Get MaterialFrame
					lblFrameMaterial.Text = mAper.mMaterialFrame;
					DataSetMat mat = iniFile.GetMaterial(mAper.mMaterialFrame);

					if (mat != null)
					{
						string fName = mat.msTextur.Replace(">", "");
						Image img = System.IO.File.Exists(Globals.texturePath + fName) ? new System.Drawing.Bitmap(Globals.texturePath + fName) : null;
						if (img != null)
							picBoxFrameMaterial.BackgroundImage = img;
					}

					//Get MaterialBoard
					lblBoardMat.Text = mAper.mMaterialBoard;
					mat = iniFile.GetMaterial(mAper.mMaterialBoard);

					if (mat != null)
					{
						string fName = mat.msTextur.Replace(">", "");
						Image img = System.IO.File.Exists(Globals.texturePath + fName) ? new System.Drawing.Bitmap(Globals.texturePath + fName) : null;
						if (img != null)
							picBoxBoardMat.BackgroundImage = img;
					}

					//Get MaterialBorder
					lblMaterialBorder.Text = mAper.mMaterialBorder;
					mat = iniFile.GetMaterial(mAper.mMaterialBorder);

					if (mat != null)
					{
						string fName = mat.msTextur.Replace(">", "");
						Image img = System.IO.File.Exists(Globals.texturePath + fName) ? new System.Drawing.Bitmap(Globals.texturePath + fName) : null;
						if (img != null)
							picBoxMaterialBorder.BackgroundImage = img;
					}


					dbBoardOverhang.dValue = mAper.mBoardOverhang;
					dbBoardThick.dValue = mAper.mBoardThick;
					gpWindowBoard.Enabled = chbCreateWindowBoard.Checked = mAper.mCreateBoard;

					dbBorderFrontThick.dValue = mAper.mBorderFrontThick;
					dbBorderFrontWidth.dValue = mAper.mBorderFrontWidth;
					dbBorderFrontWidthTop.dValue = mAper.mBorderFrontWidthTop;

					dbBorderThick.dValue = mAper.mBorderThick;
					gpBorder.Enabled = chbCreateBorder.Checked = mAper.mCreateBorder;
					cbBorderOut.Checked = mAper.mCreateBOut;
					cbBorderIn.Checked = mAper.mCreateBIn;

					chbCreateBorderFront.Checked = mAper.mCreateBorderFront;
					chbCreateBorderFrontOutside.Checked = mAper.mCreateBorderFrontOutside;
					chbCreateBorderFrontInside.Checked = mAper.mCreateBorderFrontInside;

					chbCreatePlacardHorizontal.Checked = mAper.CreatePlacardHorizontal;
					chbCreatePlacardVertical.Checked = mAper.CreatePlacardVertical;

					mLogParams = mAper.mLogParams;

					// Cleared here so that the combo selection below runs its handler and loads
					// the chosen standard.
					mIsOnLoad = false;


					if (mAper.FixParapetHeight)
					{
						rbParapetHeight.Checked = mAper.FixParapetHeight;
						// Called explicitly so the enabled states and the derived lintel or
						// parapet are set even if assigning Checked raised no event.
						rb_CheckedChanged(rbParapetHeight, null);
					}
					else
					{
						rbFallHeight.Checked = true;
						rb_CheckedChanged(rbFallHeight, null);
					}

					// Selektion der CBO
					if (!string.IsNullOrEmpty(storedName) && !mIsEdit)
					{
						// For a new window with a remembered name, the standard with that exact
						// Name is selected if LastWindow.UseStandard. Otherwise changed marks the
						// dialog dirty, which is reset again below.
						if (mStandardWindows.LastWindow.UseStandard)
						{
							for (int i = 0; i < cboWindowStandards.Items.Count; i++)
							{
								string name = (cboWindowStandards.Items[i] as Window).Name;

								if (name == storedName)
									cboWindowStandards.SelectedIndex = i;
								else
									continue;
							}
						}
					}
					else
						changed(null, null);

					//The delete Button shall be deactive if the list is Zero
					if (cboWindowStandards.Items.Count != 0 || cboWindowStandards.SelectedIndex == 0)
						btnDel.Enabled = true;
					else
					{
						if (cboWindowStandards.Items.Count > 0)
							cboWindowStandards.SelectedIndex = 0;

						btnDel.Enabled = false;
					}

					// When none of the listed codes is available, the exchange group is hidden and
					// all lintel, parapet, filler and side-stud counts and widths on mAper are set
					// to 0.
					if (
						!mPlugInHRB.mSounder.IsSoundAvailable((short)7000) //IsWallEditable
						&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7001) //OnlyWindowBlocks
						&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7006) //WindowMadeCNC
						&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7020) //WindowStandardCNC
						&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7104) //IsDefauldValues
						&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7103) //OnlyRectangleAperture 2021-11-23 added

						&& !mPlugInHRB.mSounder.IsSoundAvailable((short)7101) //Fenster darf nicht bearbeitet werden da von Nemetschek übernommen wurde.

					)
					{
						grbExchange.Visible = false;

						mAper.LintelCnt = 0;
						mAper.LintelWidth = 0;
						mAper.ParabetCnt = 0;
						mAper.ParabetWidth = 0;
						mAper.FillerCnt = 0;
						mAper.FillerWidth = 0;
						mAper.SideStudCnt = 0;
						mAper.SideStudWidth = 0;
						mAper.SideStudParabetWidth = 0;
						mAper.SideStudParabetCnt = 0;

						grbFiller.Visible = false;
						btnLogcabin.Visible = false;
						btnEnlarge.Visible = false;
					}

					// Reset so that filling the controls doesn't count as a user change.
					isChanged = false;

					if (mAper.WingRows.Count == 0)
						cBoxVisu.Enabled = false;
					else
						cBoxVisu.Enabled = true;

					cbLintelFromWall.Checked = true;//Do not call cbLintelFromWall_CheckedChanged!
					cbLintelFromWall_CheckedChanged(null, null);
					cbLintelFromWall.Checked = mAper.mLintelFromWall;//Do call cbLintelFromWall_CheckedChanged!
					checkLayerInOutVisible();
				}
				catch (Exception ex)
				{
					Globals.AddError(ex);
				}
			}

			/// <summary>
			/// Opens the log-cabin parameter dialog; only IsCalledFromNemetschek mode passes the
			/// project tree. TopMost is lowered so the modal child can appear above this form. A
			/// result is kept only on OK, and SetWindowData later copies it into mAper. The dialog
			/// is disposed in every case.
			/// </summary>
			private void btnLogcabin_Click(object sender, EventArgs e)
			{
				LogcabinParamDlg dlg = null;

				try
				{

					if (IsCalledFromNemetschek)
					{
						dlg = new LogcabinParamDlg(mProjectTree, mPlugInHRB, mWallID, mLogParams, IsCalledFromNemetschek);
					}
					else
					{
						dlg = new LogcabinParamDlg(mPlugInHRB, mWallID, mLogParams, IsCalledFromNemetschek);
					}

					this.TopMost = false;

					dlg.ShowDialog();
					this.TopMost = true;

					if (dlg.DialogResult == DialogResult.OK)
						mLogParams = dlg.LogParams;

				}
				catch (Exception ex)
				{
					Globals.AddError(ex);
				}
				finally
				{
					if (dlg != null)
						dlg.Dispose();

					dlg = null;
				}
			}

			/// <summary>
			/// Edits the enlargements using the layer names of the wall. This form is made
			/// transparent while the child dialog is open. On OK the result goes straight into
			/// mAper.mEnlargements, since SetWindowData does not write enlargements.
			/// </summary>
			private void btnEnlarge_Click(object sender, EventArgs e)
			{
				List<string> layerNameList = StaticHelperMethods.GetLayerNameList(mProjectTree, mWallID);

				using (ApertureEnlargementDlg aeLD = new ApertureEnlargementDlg(mPlugInHRB, true, false, layerNameList, mAper.mEnlargements, null, IsCalledFromNemetschek))
				{
					this.Opacity = 0;

					if (aeLD.ShowDialog() == DialogResult.OK)
						mAper.mEnlargements = aeLD.WindowEnlargementParams;

					this.Opacity = 100;
				}
			}

			/// <summary>
			/// Acts only for the radio button that became checked, matched by control Name. Fall
			/// mode makes the lintel editable and locks the parapet, and parapet mode does the
			/// opposite. Both Checked values are set explicitly to keep the two exclusive, and
			/// dbl_Leave then recomputes the dependent value.
			/// </summary>
			private void rb_CheckedChanged(object sender, EventArgs e)
			{
				RadioButton rb = sender as RadioButton;
				if (rb != null && rb.Checked)
				{
					if (rb.Name == "rbFallHeight")
					{
						dblParapet.Enabled = false;
						btnParapet.Enabled = false;

						dblLintel.Enabled = true;
						btnLintel.Enabled = true;

						rbParapetHeight.Checked = false;
						rbFallHeight.Checked = true;

					}
					else if (rb.Name == "rbParapetHeight")
					{
						dblLintel.Enabled = false;
						btnLintel.Enabled = false;

						dblParapet.Enabled = true;
						btnParapet.Enabled = true;

						rbFallHeight.Checked = false;
						rbParapetHeight.Checked = true;
					}

					dbl_Leave(null, null);
				}
			}

			/// <summary>
			/// A frame displacement can only be entered when the frame is not centred.
			/// </summary>
			private void chbFrameCenter_CheckedChanged(object sender, EventArgs e)
			{
				if (chbFrameCenter.Checked)
				{
					dbFrameDisplace.Enabled = false;
					lbFrameDisplace.Enabled = false;
				}
				else
				{
					dbFrameDisplace.Enabled = true;
					lbFrameDisplace.Enabled = true;
				}
			}

			/// <summary>
			/// Marks the dialog changed and lets SetMaterialToPickBox update the label and picture.
			/// The name is copied to mAper immediately.
			/// </summary>
			private void picBoxBoardMat_Click(object sender, EventArgs e)
			{
				changed(null, null);
				SetMaterialToPickBox(lblBoardMat, picBoxBoardMat);
				mAper.mMaterialBoard = lblBoardMat.Text;
			}

			private void picBoxMaterialBorder_Click(object sender, EventArgs e)
			{
				changed(null, null);
				SetMaterialToPickBox(lblMaterialBorder, picBoxMaterialBorder);
				// SetWindowData writes frame and board materials but not the border material, so
				// this handler is where mMaterialBorder is updated from the dialog.
				mAper.mMaterialBorder = lblMaterialBorder.Text;
			}

			/// <summary>
			/// Shared change handler, ignored while loading. A null sender only sets isChanged. For
			/// CheckBoxX senders it also toggles the border and board groups. chbSwingWing is
			/// disabled for the two shot radios and re-enabled for any other CheckBoxX. The opening
			/// percentage is disabled for rdb_Fix, or for chbSwingWing while a shot or fixed radio
			/// is checked, because &amp;&amp; binds before ||.
			/// </summary>
			private void changed(object sender, EventArgs e)
			{
				if (mIsOnLoad == false)
				{
					isChanged = true;

					if (sender == null)
						return;

					CheckBoxX cbx = sender as CheckBoxX;
					if (cbx == null)
						return;

					if (cbx.Name == "chbCreateBorder")
					{
						if (cbx.Checked)
							gpBorder.Enabled = true;
						else
							gpBorder.Enabled = false;
					}
					else if (cbx.Name == "chbCreateWindowBoard")
					{
						if (cbx.Checked)
							gpWindowBoard.Enabled = true;
						else
							gpWindowBoard.Enabled = false;
					}

					///**   Start   **///
					if (cbx.Name == "rdbL_Shot" || cbx.Name == "rdbR_Shot")
					{
						chbSwingWing.Checked = false;
						chbSwingWing.Enabled = false;
					}
					else
						chbSwingWing.Enabled = true;

					///**   Wenn Festes Fenster dann kann keine Öffnung angeklickt werden, oder wenn Wendeflügel und Start/Rechts:**///
					if (cbx.Name == "rdb_Fix" || cbx.Name == "chbSwingWing" &&
													(rdbL_Shot.Checked || rdbR_Shot.Checked || rdb_Fix.Checked))
						dbApertureOpenProz.Enabled = false;
					else
						dbApertureOpenProz.Enabled = true;
				}
			}

			/// <summary>
			/// Ignored while loading, and no reload happens while mFillStandard is set. The
			/// selected standard is cloned into mAper, keeping the current enlargements and
			/// log-cabin parameters. FieldsDataSet refills the controls under mIsOnLoad so their
			/// events don't feed back, then the preview is refreshed. Other methods call it with
			/// null arguments; it reads SelectedItem regardless.
			/// </summary>
			private void cboWindowStandards_SelectedIndexChanged(object sender, EventArgs e)
			{
				try
				{
					if (!mIsOnLoad)
					{
						//weil die neuberechnung usw etwas Zeit braucht....
						this.Cursor = Cursors.WaitCursor;

						Window win = cboWindowStandards.SelectedItem as Window;

						if (win != null && !mFillStandard)
						{
							//Enlargement wird in der Combo standardmäßig nicht aufgezogen - Wand aufgezogen wir einzelnes Fenster aber schon
							//für den Fall eines wieder herstellung der Standero......
							List<ApertureEnlargement> savedEnl = mAper.mEnlargements;
							LogcabinApertureParam[] savedLogParams = mAper.mLogParams;

							mAper = win.Clone();

							mAper.mEnlargements = savedEnl;
							mAper.mLogParams = savedLogParams;

							mIsOnLoad = true;
							FieldsDataSet();
							mIsOnLoad = false;

							TriggerDoRefresh();
						}

						this.Cursor = Cursors.Default;
						dbWingHeight.Enabled = !mAper.mUseSameWingRowHeight;
					}
				}
				catch (Exception ex)
				{
					Globals.AddError(ex);
				}
			}

			/// <summary>
			/// SetWindowData runs first so the clone holds the current control values. Names are
			/// re-prompted while an exact match exists in the combo box, and cancelling a re-prompt
			/// adds nothing. The new window is added to ListWindows, made LastWindow and appended
			/// to the combo box.
			/// </summary>
			private void btnNeuStandard_Click(object sender, EventArgs e)
			{
				try
				{
					SetWindowData();

					NeuStandard neuStandard = new NeuStandard(cboWindowStandards.Text);

					if (neuStandard.ShowDialog() == DialogResult.OK)
					{
						Window win = mAper.Clone();

						while (cboWindowStandards.FindStringExact(neuStandard.StandardName) != -1)
						{
							MessageBox.Show(mPlugInHRB.GetStringFromResMan("isInList"));
							// The repeated prompt is prefilled with the clone's Name, not with the
							// rejected name.
							neuStandard = new NeuStandard(win.Name);

							if (neuStandard.ShowDialog() == DialogResult.OK)
							{ }
							else
								return;
						}

						//Save the Name
						win.Name = neuStandard.StandardName;

						mStandardWindows.ListWindows.Add(win);

						mStandardWindows.LastWindow = win;

						cboWindowStandards.Items.Add(win);
						mAper = win.Clone();

						mIsOnLoad = true;
						// Combo index equals ListWindows.Count because the combo box has one
						// leading entry that is not in ListWindows. The selection is made with
						// mIsOnLoad set so the handler doesn't reload before saving.
						cboWindowStandards.SelectedIndex = mStandardWindows.ListWindows.Count;
						mIsOnLoad = false;

						//steht hier, sonst wird ein leeres Fenster reingeschrieben
						SaveAsStandard();

						// Selecting again and calling the handler directly reloads the new
						// standard into mAper and the controls.
						cboWindowStandards.SelectedIndex = mStandardWindows.ListWindows.Count;
						cboWindowStandards_SelectedIndexChanged(null, null);

						btnDel.Enabled = true;
						cboWindowStandards.Enabled = true;

						if (mPlugInHRB.mSounder.IsSoundAvailable((short)7000) || mPlugInHRB.mSounder.IsSoundAvailable((short)7001))
							tbName.Enabled = true;
						else
							tbName.Enabled = false;

						isChanged = false;
					}

				}
				catch (Exception ex)
				{
					Globals.AddError(ex);
				}
			}

			/// <summary>
			/// Index 0 is never deleted. Combo index n maps to ListWindows[n − 1]; for example,
			/// deleting combo item 3 removes ListWindows[2], then selects item 2 and reloads it
			/// through the handler. This method does not save the changed list.
			/// </summary>
			private void btnDel_Click(object sender, EventArgs e)
			{
				try
				{
					if (cboWindowStandards.SelectedIndex != 0)
					{
						mFillStandard = false;

						int temp = cboWindowStandards.SelectedIndex;

						mStandardWindows.ListWindows.RemoveAt(cboWindowStandards.SelectedIndex - 1);
						cboWindowStandards.Items.RemoveAt(cboWindowStandards.SelectedIndex);
						mIsOnLoad = false;

						// The delete button shell not be Enable if the combo is empty
						if (cboWindowStandards.Items.Count == 0)
						{
							btnDel.Enabled = false;
							cboWindowStandards.SelectedIndex = 0;
						}
						else
						{
							//Fix: OutOfBorder in List.
							cboWindowStandards.SelectedIndex = temp - 1;
							cboWindowStandards_SelectedIndexChanged(null, null);
						}
					}

				}
				catch (Exception ex)
				{
					Globals.AddError(ex);
				}
			}
	}
}
