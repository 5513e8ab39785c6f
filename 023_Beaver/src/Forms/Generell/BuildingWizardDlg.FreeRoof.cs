/*
 * Draws a free ground plan from the wall reference lines in mRefLines and builds a free roof over
 * it. The close buttons append closing wall segments and redraw the plan. Going forward onto the
 * roof page builds one hip partial and one wall per reference line, then round-trips the roof
 * style through a temporary ini file so that mRoofStyle holds a computed copy. Clicks and list
 * selections highlight partials, and the "to main" and "to hip" buttons rebuild a fresh roof style
 * from the list and hand it to SetRoofToMember. Every step relies on lvRoof item i matching roof
 * partial i, and on mFactor and mMoveOnImage for mapping world coordinates to pixels.
 */
namespace Beaver.Forms.Generell {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;

	using DevComponents.DotNetBar;

	using Beaver.Common;
	using BeaverDll.Common;
	using DevComponents.DotNetBar.Controls;
	using MCppLink;

	public partial class BuildingWizardDlg : DevComponents.DotNetBar.Office2007Form {

		/// <summary>
		/// Ends the new-wall and edit modes, then closes the outline with one segment from the last
		/// wall's end back to the first wall's start. At least two walls are needed. For example,
		/// walls (0,0)-(500,0) and (500,0)-(500,300) get a third wall (500,300)-(0,0).
		/// </summary>
		private void btnCloseWall_Click(object sender, EventArgs e) {
			try {
				btnNewWall.Checked = false;
				btnEditWall.Checked = false;
				if (mRefLines == null || mRefLines.Count < 2) return;
				mRefLines.Add(new LineXY(mRefLines[mRefLines.Count - 1].mP2, mRefLines[0].mP1));
				pbFreeGround.Image = InitFreeGroundImage(mBuilding.mStoreys[0], pbFreeGround.Width, pbFreeGround.Height);
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Closes the outline through a computed corner instead of a direct diagonal. eq1 runs from
		/// the first wall's start along its vertical direction, and eq2 runs from the last wall's
		/// end parallel to the first wall. For a first wall (0,0)-(500,0) whose vertical direction
		/// lies along Y, and a last end at (500,300), the rays meet at (0,300).
		/// </summary>
		private void btnCloseWallCorner_Click(object sender, EventArgs e) {
			try {
				btnNewWall.Checked = false;
				btnEditWall.Checked = false;
				if (mRefLines == null || mRefLines.Count < 2) return;
				EqRay eq1  = new EqRay(false, mRefLines[0].mP1, mRefLines[0].GetVerticalDir());
				EqRay eq2 = new EqRay(false, mRefLines[mRefLines.Count - 1].mP2, mRefLines[0].Dir);
				VecXYZ cornerPt = EqRay.InterSectionTwoRays(eq1, eq2);

				// Two segments are added: last end to corner, then corner back to the first
				// wall's start.
				mRefLines.Add(new LineXY(mRefLines[mRefLines.Count - 1].mP2, new VecXY(cornerPt)));
				mRefLines.Add(new LineXY(new VecXY(cornerPt), mRefLines[0].mP1));
				pbFreeGround.Image = InitFreeGroundImage(mBuilding.mStoreys[0], pbFreeGround.Width, pbFreeGround.Height);
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Maps world points to pixels as (x*mFactor+move.X, -y*mFactor+move.Y). It first sizes
		/// that mapping from the bounding box of all wall endpoints, so it must run before anything
		/// else that reads mFactor. It returns null if drawing throws.
		/// </summary>
		private Bitmap InitFreeGroundImage(WizardStorey storey, int sizeX, int sizeY, int wallSelIdx = -1, VecXY mousePt = null, bool clearControls = true) {
			try {
				if (clearControls)
					ClearControls(pbFreeGround.Controls);
					
				Pen groundWallPen = new Pen(Brushes.Green, 2);
				Pen selWallPen = new Pen(Brushes.Red, 2);
				Pen senkPen = new Pen(Brushes.Gray);
				HatchBrush groundWallHatchBrush = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, Color.Gray, Color.LightGray);

				double minX = 0;
				double maxX = 0;
				double minY = 0;
				double maxY = 0;

				if (mRefLines != null) {
					for (int i = 0; i < mRefLines.Count; i++) {
						LineXY line = mRefLines[i];
						if (i == 0) {
							minX = Math.Min(line.mP1.X, line.mP2.X);
							maxX = Math.Max(line.mP1.X, line.mP2.X);
							minY = Math.Min(line.mP1.Y, line.mP2.Y);
							maxY = Math.Max(line.mP1.Y, line.mP2.Y);
						}
						else {
							minX = Math.Min(minX, Math.Min(line.mP1.X, line.mP2.X));
							maxX = Math.Max(maxX, Math.Max(line.mP1.X, line.mP2.X));
							minY = Math.Min(minY, Math.Min(line.mP1.Y, line.mP2.Y));
							maxY = Math.Max(maxY, Math.Max(line.mP1.Y, line.mP2.Y));
						}
					}
					// Padding is added only on the max sides. With walls spanning X 0..500, the
					// box becomes 0..700 before scaling.
					maxX += 200;
					maxY += 200;
				}
				else if (mRefLines == null || mRefLines.Count == 0) {
					maxX = 1000;
				}

				// Mirrors the Y range to match the negated Y used in pixel mapping. For example, Y
				// 0..500 becomes -500..0.
				double temp = -minY;
				minY = -maxY;
				maxY = temp;

				int border = 80;
				// Sets mFactor and mMoveOnImage from the box, leaving an 80 pixel margin.
				// DrawSectionSurfaces and the wall preview reuse these values.
				ComputeFactorAndMoveOnImage(sizeX, sizeY, border, minX, minY, maxX, maxY);

				Bitmap bmp = new Bitmap(sizeX, sizeY);
				using (Graphics m_graph = Graphics.FromImage(bmp)) {
					m_graph.Clear(Color.White);
					#region wall
					if (mRefLines != null) {
						for (int i = 0; i < mRefLines.Count; i++) {
							LineXY line = mRefLines[i];
							// Rotates the wall direction by 90 degrees and scales it to the
							// storey's wall thickness, so each wall becomes a band on one side of
							// its reference line. Direction (1,0) with thickness 30 gives an
							// offset of (0,30).
							VecXY dir = new VecXY(-line.Dir.Y, line.Dir.X);
							dir.Normalize();
							dir *= storey.WallThick;

							List<Point> pointList = new List<Point>(4);
							pointList.Add(new Point((int)(line.mP1.X * mFactor) + (int)mMoveOnImage.X, (int)(-line.mP1.Y * mFactor) + (int)mMoveOnImage.Y));
							pointList.Add(new Point((int)(line.mP2.X * mFactor) + (int)mMoveOnImage.X, (int)(-line.mP2.Y * mFactor) + (int)mMoveOnImage.Y));
							pointList.Add(new Point((int)((line.mP2.X + dir.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(line.mP2.Y + dir.Y) * mFactor) + (int)mMoveOnImage.Y));
							pointList.Add(new Point((int)((line.mP1.X + dir.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(line.mP1.Y + dir.Y) * mFactor) + (int)mMoveOnImage.Y));

							m_graph.FillPolygon(groundWallHatchBrush, pointList.ToArray());
							m_graph.DrawPolygon(senkPen, pointList.ToArray());
						}
					}
					#endregion wall
					// Rubber-band preview of the wall being drawn, working in pixel space because
					// mousePt is a pixel position. The start is the last wall's end, or
					// mMoveOnImage (the world origin) when there is no wall yet.
					if (btnNewWall.Checked && mousePt != null) {
						int startX = (int)mMoveOnImage.X;
						int startY = (int)mMoveOnImage.Y;
						if (mRefLines != null && mRefLines.Count > 0) {
							LineXY lastLine = mRefLines[mRefLines.Count - 1];
							startX = (int)(lastLine.mP2.X * mFactor + mMoveOnImage.X);
							startY = (int)(-lastLine.mP2.Y * mFactor + mMoveOnImage.Y);
						}
						VecXY dir = new VecXY(-(mousePt.Y - startY), (mousePt.X - startX));
						dir.Normalize();
						// Thickness is scaled to pixels here. The offset is subtracted below
						// because pixel Y is flipped, which keeps the preview band on the same
						// side as the stored walls.
						dir *= (storey.WallThick * mFactor);

						List<Point> pointList = new List<Point>(4);
						pointList.Add(new Point(startX, startY));
						pointList.Add(new Point((int)mousePt.X, (int)mousePt.Y));
						pointList.Add(new Point((int)(mousePt.X - dir.X), (int)(mousePt.Y - dir.Y)));
						pointList.Add(new Point((int)(startX - dir.X), (int)(startY - dir.Y)));

						m_graph.FillPolygon(groundWallHatchBrush, pointList.ToArray());
						m_graph.DrawPolygon(senkPen, pointList.ToArray());
					}
					else if (btnEditWall.Checked && mRefLines != null && wallSelIdx != -1 && wallSelIdx < mRefLines.Count) {
						LineXY selLine = mRefLines[wallSelIdx];
						VecXY dir = new VecXY(-selLine.Dir.Y, selLine.Dir.X);
						dir.Normalize();
						dir *= storey.WallThick;

						List<Point> pointList = new List<Point>(4);
						pointList.Add(new Point((int)(selLine.mP1.X * mFactor) + (int)mMoveOnImage.X, (int)(-selLine.mP1.Y * mFactor) + (int)mMoveOnImage.Y));
						pointList.Add(new Point((int)(selLine.mP2.X * mFactor) + (int)mMoveOnImage.X, (int)(-selLine.mP2.Y * mFactor) + (int)mMoveOnImage.Y));
						pointList.Add(new Point((int)((selLine.mP2.X + dir.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(selLine.mP2.Y + dir.Y) * mFactor) + (int)mMoveOnImage.Y));
						pointList.Add(new Point((int)((selLine.mP1.X + dir.X) * mFactor) + (int)mMoveOnImage.X, (int)(-(selLine.mP1.Y + dir.Y) * mFactor) + (int)mMoveOnImage.Y));

						m_graph.DrawPolygon(selWallPen, pointList.ToArray());
					}
				}
				groundWallPen.Dispose();
				selWallPen.Dispose();
				senkPen.Dispose();
				groundWallHatchBrush.Dispose();
				return bmp;
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
			return null;
		}

		#region RoofStuff
		/// <summary>
		/// Turns each roof wall's ray into a line from its origin to origin plus direction, so each
		/// line's length equals the direction vector's length. Returns null for a null roof or on
		/// error.
		/// </summary>
		private List<LineXY> GetWallListFromRoof(MCppRoof.RoofStyleW roof) {
			try {
				if (roof == null) return null;

				List<LineXY> reflineList = new List<LineXY>();
				for (int i = 0, iCnt = roof.CntWalls(); i < iCnt; i++) {
					EqRayW eq = roof.GetWallPtr(i, true).GetStr();
					reflineList.Add(new LineXY(eq.OrgX, eq.OrgY, eq.OrgX + eq.DirX, eq.OrgY + eq.DirY));
				}
				return reflineList;
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
			return null;
		}
		#endregion RoofStuff

		/// <summary>
		/// Arriving via Next with no reference lines skips the page. Arriving any other way steps
		/// back again unless the free roof is selected.
		/// </summary>
		private void PageFreeRoof_AfterPageDisplayed(object sender, WizardPageChangeEventArgs e) {
			if (e.PageChangeSource == eWizardPageChangeSource.NextButton) {
				if (mRefLines == null) {
					wizard.NavigateNext();
					return;
				}
			} else {
				if (IsFreeRoofSelected() == false) wizard.NavigateBack();
			}
		}

		/// <summary>
		/// Runs before the page shows. Going back, it reloads the roof saved under "Freies Dach" in
		/// the temp file and passes it on; if the read fails, it passes a roof that was never
		/// filled from the ini. Going forward, it rebuilds mRoofStyle from scratch.
		/// </summary>
		private void PageFreeRoof_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e) {
			try {
				if (e.PageChangeSource == eWizardPageChangeSource.BackButton) {
					if (IsFreeRoofSelected()) {//reset
						MCppRoof.RoofStyleW rs = new MCppRoof.RoofStyleW();
						if (rs.ReadIniFromFile(Globals.mStandardPath + "RoofAss/tempRoof.ini", "Freies Dach")) {
							rs.CreateFromIni();
						}
						SetRoofToMember(rs);
					}
					return;
				}
				if (IsFreeRoofSelected() == false) return;

				mRoofStyle = new MCppRoof.RoofStyleW();
				// The 100 here matches the height passed to each NewWall below.
				mRoofStyle.SetWallInfo(100, mBuilding.mStoreys[0].WallThick, true, true, true);

				NCTreeStructW treeStruc = new MCppLink.NCTreeStructW();
				// One hip partial and one wall per reference line, in the same order, so partial i
				// starts out matching reference line i. That is the mapping
				// GetSelectedRoofPartialIndex later walks.
				foreach (LineXY refline in mRefLines) {
					MCppLink.EqRayW eq = new MCppLink.EqRayW(refline.mP1.X, refline.mP1.Y, refline.Dir.X, refline.Dir.Y);
					mRoofStyle.NewPartialRoofHip(eq).GetRoofSectionLeft().NewCrease();
					mRoofStyle.NewWall(mBuilding.mStoreys[0].WallThick, 100, true, eq);
				}
				mRoofStyle.ReadAdjustmentAndTransferToRoof(Globals.mStandardPath + "RoofAss\\RoofAss.ini");

				// The round trip through the temp file replaces mRoofStyle with a computed copy
				// before the list view is filled from it.
				WriteFreeRoofTempFile(true);
				UpdateRoofPartialsListView();
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}


		/// <summary>
		/// Serializes mRoofStyle into tempRoof.ini, reads it back, and replaces mRoofStyle with a
		/// freshly built and computed style. mRoofSection keeps the "Roof" section. When
		/// withControls is true, the controls are cleared and the roof image is redrawn. If the
		/// file cannot be read back, mRoofStyle stays as it was.
		/// </summary>
		private void WriteFreeRoofTempFile(bool withControls) {
			try {
				if (mRoofStyle == null) return;
				String fileName = Globals.mStandardPath + "RoofAss/tempRoof.ini";
				mRoofStyle.SetRoofTypFileName(fileName);
				mRoofStyle.IniFileCreate(true);
				using (StreamWriter w = new StreamWriter(fileName, false, Encoding.Unicode)) {
					w.WriteLine();
					w.WriteLine("[Roof]");
					bool first = true;
					// Pulls serialized lines until the first empty string. Only the first call
					// passes true.
					for (; ; ) {
						String n = mRoofStyle.IniFileReadLine(first);
						if (n.Length < 1)
							break;
						first = false;
						// Lines starting with "Name" get the suffix appended, which is the name
						// used when reading the roof back here and in BeforePageDisplayed.
						if (n.StartsWith("Name")) n += "Freies Dach";
						w.WriteLine(n);
					}
				}
				if (withControls) ClearControls(pbFreeRoof.Controls);
				IniFile file = new IniFile();
				if (!file.Read(fileName)) return;
				foreach (IniSection s in file.mSections) {
					if (s.mName != "Roof") continue;
					mRoofSection = s;
					IniEntry nameEntry = s.SelectEntry("Name");
					mRoofStyle = new MCppRoof.RoofStyleW();
					// Compute and ComputeSurfaces run even if this read fails.
					if (mRoofStyle.ReadIniFromFile(fileName, nameEntry.entryWerte))
						mRoofStyle.CreateFromIni();
					mRoofStyle.Compute();
					mRoofStyle.ComputeSurfaces();

					if (!withControls) break;
					pbFreeRoof.Image = InitRoofStyleImage(mRoofStyle, pbFreeRoof.Width, pbFreeRoof.Height, false, true, -1);

					break;
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Fills and outlines every surface of crease 0 only, using the same world-to-pixel mapping
		/// as the ground image.
		/// </summary>
		private void DrawSectionSurfaces(Graphics graph, MCppRoof.RoofSectionW sec, Pen pen, Brush b) {
			try {
				MCppRoof.RoofSurfaceArrayW surfaces = sec.GetCrease(0).GetSurfaces();
				for (int i = 0; i < surfaces.Count(); i++) {
					MCppRoof.RoofSurfaceW surface = surfaces.Item(i);
					List<Point> pointList = new List<Point>(surface.Count());
					for (int j = 0; j < surface.Count(); j++) {
						pointList.Add(new Point((int)(surface.Item(j).X * mFactor) + (int)mMoveOnImage.X, (int)(-surface.Item(j).Y * mFactor) + (int)mMoveOnImage.Y));
					}
					graph.FillPolygon(b, pointList.ToArray());
					graph.DrawPolygon(pen, pointList.ToArray());
				}

			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Detaches the selection handler while refilling, so clearing does not trigger redraws
		/// against a half-built list. The finally block reattaches it even on error. Items are
		/// added in partial order, which keeps list index equal to partial index.
		/// </summary>
		private void UpdateRoofPartialsListView() {
			try {
				lvRoof.SelectedIndexChanged -= lvRoof_SelectedIndexChanged;
				lvRoof.Items.Clear();

				int refCnt = mRoofStyle.CntPartials();
				for (int i = 0; i < refCnt; i++) {
					MCppRoof.RoofPartialBaseW partial = mRoofStyle.GetPartialRoof(i);
					lvRoof.Items.Add(new ListViewItem(partial.GetName()));
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
			finally {
				lvRoof.SelectedIndexChanged += lvRoof_SelectedIndexChanged;
			}
		}

		/// <summary>
		/// mSelAper holds up to two picked reference lines, with mKey first and mValue second (-1
		/// means none). Clicking the first again either clears everything or promotes the second.
		/// Clicking the second removes it. Any other index sets or replaces the second. Example:
		/// clicking 2 gives (2,-1), then 5 gives (2,5), then 2 gives (5,-1), then 5 gives null.
		/// </summary>
		private void pbFreeRoof_MouseUp(object sender, MouseEventArgs e) {
			try {
				VecXY eventPt = new VecXY(e.X, e.Y);
				int selReflineIdx = GetSelLineIndex(mRefLines, eventPt, false);
				if (mSelAper == null) {
					mSelAper = new KeyValue<int, int>(selReflineIdx, -1);
				}
				else {
					if (mSelAper.mKey == selReflineIdx) {
						if (mSelAper.mValue == -1) {
							mSelAper = null;
						}
						else {
							mSelAper.mKey = mSelAper.mValue;
							mSelAper.mValue = -1;
						}
						
					}
					else {
						if (mSelAper.mValue == selReflineIdx) {
							mSelAper.mValue = -1;
						}
						else {
							mSelAper.mValue = selReflineIdx;
						}
					}
				}
				SelectListViewItem(selReflineIdx);
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Toggling Selected fires lvRoof_SelectedIndexChanged, which redraws and re-checks the
		/// buttons.
		/// </summary>
		private void SelectListViewItem(int selReflineIdx) {
			try {
				int roofPartialIndex = GetSelectedRoofPartialIndex(selReflineIdx);
				if (roofPartialIndex == -1) return;

				lvRoof.Items[roofPartialIndex].Selected = !lvRoof.Items[roofPartialIndex].Selected;

			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Overlays translucent green (alpha 50) on the current roof image for each selected list
		/// item. Types 0 and 3 paint both sections; other types paint only the left one.
		/// </summary>
		private void HighlightSelectedRoofPartials() {
			Brush b = new SolidBrush(Color.FromArgb(50, 0, 255, 0));
			Pen pen = new Pen(Brushes.Green, 2);
			try {
				if (mRoofStyle == null) return;
				using (Graphics m_graph = Graphics.FromImage(pbFreeRoof.Image)) {
					for (int i = 0; i < lvRoof.Items.Count; i++) {
						if (lvRoof.Items[i].Selected) {
							MCppRoof.RoofPartialBaseW partial = mRoofStyle.GetPartialRoof(i);
							MCppRoof.RoofSectionW leftSection = partial.GetRoofSectionLeft();
							MCppRoof.RoofSectionW rightSection = null;
							if (partial.GetStyleTyp() == 0 || partial.GetStyleTyp() == 3) {//main or ex
								rightSection = partial.GetRoofSectionRight();
							}
							DrawSectionSurfaces(m_graph, leftSection, pen, b);
							if (rightSection != null) DrawSectionSurfaces(m_graph, rightSection, pen, b);

						}
					}
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
			b.Dispose();
			pen.Dispose();
		}

		/// <summary>
		/// converts ref line index to partial roof index
		/// </summary>
		private int GetSelectedRoofPartialIndex(int selReflineIdx) {
			try {
				if (selReflineIdx == -1 || mRoofStyle == null) return -1;
				int cntRoofPartials = mRoofStyle.CntPartials();
				int reflineIndex = -1;
				for (int i = 0; i < cntRoofPartials; i++) {
					reflineIndex++;
					if (reflineIndex == selReflineIdx) return i;

					MCppRoof.RoofPartialBaseW partial = mRoofStyle.GetPartialRoof(i);
					if (partial.GetStyleTyp() == 0 || partial.GetStyleTyp() == 3) {//main or ex
						reflineIndex++;
						if (reflineIndex == selReflineIdx) return i;
					} 

				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
			return -1;
		}

		/// <summary>
		/// Rebuilds the base roof image on every move and re-applies the selection overlay.
		/// Disposing the old bitmap first prevents one bitmap leaking per mouse event.
		/// </summary>
		private void pbFreeRoof_MouseMove(object sender, MouseEventArgs e) {
			try {
				if (pbFreeRoof.Image != null) pbFreeRoof.Image.Dispose();
				pbFreeRoof.Image = InitRoofStyleImage(mRoofStyle, pbFreeRoof.Width, pbFreeRoof.Height, false, true, -1);

				HighlightSelectedRoofPartials();
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		private void lvRoof_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				pbFreeRoof.Image = InitRoofStyleImage(mRoofStyle, pbFreeRoof.Width, pbFreeRoof.Height, false, true, -1);
				HighlightSelectedRoofPartials();
				CheckButtonsToEnable();
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Both buttons start enabled, including when nothing is selected. More than two selections
		/// disable them. A single selection must be type 0 or 3. Two selections must together yield
		/// exactly two reference lines, so both must be single-line partials. The first line must
		/// also share its direction with the second reversed, meaning the two face each other.
		/// </summary>
		private void CheckButtonsToEnable() {
			try {
				btnToMain.Enabled = true;
				btnToEx.Enabled = true;
				if (lvRoof.SelectedItems.Count > 2) {
					btnToMain.Enabled = false;
					btnToEx.Enabled = false;
					return;
				}
				if (lvRoof.SelectedItems.Count == 1) {
					MCppRoof.RoofPartialBaseW partial = mRoofStyle.GetPartialRoof(lvRoof.SelectedIndices[0]);
					if (partial.GetStyleTyp() != 0 && partial.GetStyleTyp() != 3) {//main or ex
						btnToMain.Enabled = false;
						btnToEx.Enabled = false;
						return;
					}
				}
				if (lvRoof.SelectedItems.Count == 2) {
					List<LineXY> parRefline = GetSelectedReflineList(mRoofStyle);
					if (parRefline.Count != 2) {
						btnToMain.Enabled = false;
						btnToEx.Enabled = false;
						return;
					} 
					if (parRefline[0].SameDirection(parRefline[1].mP2, parRefline[1].mP1) == false) {
						btnToMain.Enabled = false;
						btnToEx.Enabled = false;
						return;
					}
				}

			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Lists reference lines in the same order GetSelectedRoofPartialIndex counts them: left,
		/// then right for types 0 and 3.
		/// </summary>
		private List<LineXY> GetReflineLineListFromRoof(MCppRoof.RoofStyleW roof) {
			try {
				if (roof == null) return null;

				List<LineXY> reflineList = new List<LineXY>();
				for (int i = 0, iCnt = roof.CntPartials(); i < iCnt; i++) {
					MCppRoof.RoofPartialBaseW partial = roof.GetPartialRoof(i);
					MCppLink.EqRayW eq = partial.GetRoofSectionLeft().GetRefline();
					reflineList.Add(new LineXY(eq.OrgX, eq.OrgY, eq.OrgX + eq.DirX, eq.OrgY + eq.DirY));
					if (partial.GetStyleTyp() == 3 || partial.GetStyleTyp() == 0) {//main or ex
						eq = partial.GetRoofSectionRight().GetRefline();
						reflineList.Add(new LineXY(eq.OrgX, eq.OrgY, eq.OrgX + eq.DirX, eq.OrgY + eq.DirY));
					}
				}
				return reflineList;
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Same ordering as above but for selected items only. Relies on list index equal to
		/// partial index, and btnToHip_Click consumes the result in this order.
		/// </summary>
		private List<LineXY> GetSelectedReflineList(MCppRoof.RoofStyleW roof) {
			try {
				if (roof == null) return null;

				List<LineXY> reflineList = new List<LineXY>();
				for (int i = 0; i < lvRoof.Items.Count; i++) {
					if (lvRoof.Items[i].Selected) {
						MCppRoof.RoofPartialBaseW partial = roof.GetPartialRoof(i);
						MCppLink.EqRayW eq = partial.GetRoofSectionLeft().GetRefline();
						reflineList.Add(new LineXY(eq.OrgX, eq.OrgY, eq.OrgX + eq.DirX, eq.OrgY + eq.DirY));
						if (partial.GetStyleTyp() == 3 || partial.GetStyleTyp() == 0) {//main or ex
							eq = partial.GetRoofSectionRight().GetRefline();
							reflineList.Add(new LineXY(eq.OrgX, eq.OrgY, eq.OrgX + eq.DirX, eq.OrgY + eq.DirY));
						}
					}
				}
				return reflineList;
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Each LineXY overload converts the line into a ray from mP1 along Dir. A hip partial gets
		/// one crease on its left section.
		/// </summary>
		private void AddHipRoof(MCppRoof.RoofStyleW style, LineXY refline) {
			EqRayW eq = new EqRayW(refline.mP1.X, refline.mP1.Y, refline.Dir.X, refline.Dir.Y);
			AddHipRoof(style, eq);
		}

		private void AddHipRoof(MCppRoof.RoofStyleW style, EqRayW refline) {
			style.NewPartialRoofHip(refline).GetRoofSectionLeft().NewCrease();
		}

		private void AddVergeRoof(MCppRoof.RoofStyleW style, LineXY refline) {
			EqRayW eq = new EqRayW(refline.mP1.X, refline.mP1.Y, refline.Dir.X, refline.Dir.Y);
			AddVergeRoof(style, eq);
		}

		/// <summary>
		/// The numeric arguments are fixed defaults for every verge partial created here.
		/// </summary>
		private void AddVergeRoof(MCppRoof.RoofStyleW style, EqRayW refline) {
			style.NewPartialRoofVerge(refline, 50, 10, -1);
		}

		/// <summary>
		/// Main and ex partials span two reference rays and get a crease on both sections.
		/// </summary>
		private void AddMainRoof(MCppRoof.RoofStyleW style, LineXY refline1, LineXY refline2) {
			EqRayW eq1 = new EqRayW(refline1.mP1.X, refline1.mP1.Y, refline1.Dir.X, refline1.Dir.Y);
			EqRayW eq2 = new EqRayW(refline2.mP1.X, refline2.mP1.Y, refline2.Dir.X, refline2.Dir.Y);
			AddMainRoof(style, eq1, eq2);
		}

		private void AddMainRoof(MCppRoof.RoofStyleW style, EqRayW refline1, EqRayW refline2) {
			MCppRoof.RoofPartialBaseW partial = style.NewPartialRoofMain(refline1, refline2);
			partial.GetRoofSectionLeft().NewCrease();
			partial.GetRoofSectionRight().NewCrease();
		}

		private void AddExRoof(MCppRoof.RoofStyleW style, LineXY refline1, LineXY refline2) {
			EqRayW eq1 = new EqRayW(refline1.mP1.X, refline1.mP1.Y, refline1.Dir.X, refline1.Dir.Y);
			EqRayW eq2 = new EqRayW(refline2.mP1.X, refline2.mP1.Y, refline2.Dir.X, refline2.Dir.Y);
			AddExRoof(style, eq1, eq2);
		}

		private void AddExRoof(MCppRoof.RoofStyleW style, EqRayW refline1, EqRayW refline2) {
			MCppRoof.RoofPartialBaseW partial = style.NewPartialRoofEx(refline1, refline2);
			partial.GetRoofSectionLeft().NewCrease();
			partial.GetRoofSectionRight().NewCrease();
		}


		/// <summary>
		/// Recreates a partial in another style from its reference rays alone, by type: 0 main, 3
		/// ex, 1 verge, and any other value hip. Only the rays are passed, so the copy starts from
		/// the Add helpers' settings.
		/// </summary>
		private void AddPartialToStyle(MCppRoof.RoofStyleW style, MCppRoof.RoofPartialBaseW part) {
			try {
				if (part.GetStyleTyp() == 0) {
					this.AddMainRoof(style, part.GetRoofSectionLeft().GetRefline(), part.GetRoofSectionRight().GetRefline());
				}
				else if (part.GetStyleTyp() == 3) {
					this.AddExRoof(style, part.GetRoofSectionLeft().GetRefline(), part.GetRoofSectionRight().GetRefline());
				}
				else if (part.GetStyleTyp() == 1) {
					this.AddVergeRoof(style, part.GetRoofSectionLeft().GetRefline());
				}
				else {
					this.AddHipRoof(style, part.GetRoofSectionLeft().GetRefline());
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Replaces all of dest's walls with copies of src's, keeping thickness, height, WallInfPur
		/// and ray.
		/// </summary>
		private void TransferWalls(MCppRoof.RoofStyleW src, MCppRoof.RoofStyleW dest) {
			try {
				dest.DeleteWalls();
				for (int i = 0, iCnt = src.CntWalls(); i < iCnt; i++) {
					MCppRoof.RoofWallW wall = src.GetWallPtr(i, true);
					dest.NewWall(wall.Thickness, wall.Height, wall.WallInfPur, wall.GetStr());
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Merges the two selected reference lines into one main partial.
		/// CheckForAdditionalReflines may adjust each line through ref and returns indices of
		/// partials to drop; the two index lists are combined.
		/// </summary>
		private void btnToMain_Click(object sender, EventArgs e) {
			try {
				List<LineXY> refline = GetSelectedReflineList(mRoofStyle);
				if (refline == null || refline.Count != 2) return; //should not happen

				LineXY line1 = refline[0];
				List<int> partsToRemoveIndexList = CheckForAdditionalReflines(ref line1);
				refline[0] = line1;
				line1 = refline[1];
				List<int> partsToRemoveIndexList2 = CheckForAdditionalReflines(ref line1);
				refline[1] = line1;

				if (partsToRemoveIndexList == null) partsToRemoveIndexList = new List<int>();
				if (partsToRemoveIndexList2 != null) {
					foreach (int i in partsToRemoveIndexList2) partsToRemoveIndexList.Add(i);
				}

				MCppRoof.RoofStyleW newStyle = new MCppRoof.RoofStyleW();
				bool mainAlreadyAdded = false;
				// Rebuilds in list order. Dropped indices are skipped, the first selected item
				// becomes the single main partial, later selected items are absorbed into it, and
				// unselected items are copied. For [hip0, hip1, hip2, hip3] with 1 and 3 selected,
				// the result is [hip0, main, hip2].
				for (int i = 0; i < lvRoof.Items.Count; i++) {
					if (partsToRemoveIndexList.Contains(i) == false) {
						if (lvRoof.Items[i].Selected){
							if (mainAlreadyAdded == false) {
								this.AddMainRoof(newStyle, refline[0], refline[1]);
								mainAlreadyAdded = true;
							}
						}
						else {
							MCppRoof.RoofPartialBaseW partial = mRoofStyle.GetPartialRoof(i);
							AddPartialToStyle(newStyle, partial);
						}
					}
				}
				SetRoofToMember(newStyle);
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Splits each selected partial into one hip per reference line, keeping list order.
		/// reflineIndex advances in step with GetSelectedReflineList's ordering. For [hip, main,
		/// hip] with the main selected, the result is four hips.
		/// </summary>
		private void btnToHip_Click(object sender, EventArgs e) {
			try {
				List<LineXY> parRefline = GetSelectedReflineList(mRoofStyle);
				if (parRefline == null || parRefline.Count == 0) return;//should not happen
				MCppRoof.RoofStyleW newStyle = new MCppRoof.RoofStyleW();
				int reflineIndex = 0;
				for (int i = 0; i < lvRoof.Items.Count; i++) {
					MCppRoof.RoofPartialBaseW partial = mRoofStyle.GetPartialRoof(i);
					if (lvRoof.Items[i].Selected) {
						this.AddHipRoof(newStyle, parRefline[reflineIndex++]);
						if (partial.GetStyleTyp() == 3 || partial.GetStyleTyp() == 0) {//main or ex
							this.AddHipRoof(newStyle, parRefline[reflineIndex++]);
						}
					}
					else {
						AddPartialToStyle(newStyle, partial);
					}
				}


				SetRoofToMember(newStyle);
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

	}
}
