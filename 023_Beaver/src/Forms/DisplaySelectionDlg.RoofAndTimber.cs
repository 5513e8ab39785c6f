/*
 * Turns checkbox toggles in the display selection dialog into additions to and removals from the
 * shared mFilter, with one CheckedChanged handler per checkbox. Each handler reads its own
 * checkbox's Checked state. When the box is checked, it calls mFilter.AddFilter with a fixed first
 * argument and one or more numeric codes; when it is unchecked, it calls mFilter.Remove with
 * exactly the same pairs. The first block of handlers passes 1 as the first argument, the middle
 * block passes 0, and the final block passes 2. Roof edges are the one exception: their codes are
 * computed by DisplayFilters.SetMachineNumbersForRoofEdge inside the helper CheckedRoofEdges.
 */
using BeaverDll.Common;
using DevComponents.DotNetBar.Controls;
using System;
using System.Windows.Forms;

namespace Beaver.Forms
{
	public partial class DisplaySelectionDlg : BeaverBaseForm
	{
		/// <summary>
		/// Adds nine codes under first argument 1 and removes the same nine on uncheck. The add
		/// list and the remove list must stay identical, or unchecking the box will not undo
		/// everything that checking it added.
		/// </summary>
		private void checkBoxRoofSurfaces_CheckedChanged(object sender, EventArgs e)
		{
			// Reads the checkbox field rather than sender, so the branch follows the box's new
			// Checked value after the change.
			if (checkBoxRoofSurfaces.Checked)
			{
				mFilter.AddFilter(1, 80400);
				mFilter.AddFilter(1, 80415);
				mFilter.AddFilter(1, 80413);
				mFilter.AddFilter(1, 80412);
				mFilter.AddFilter(1, 80411);
				mFilter.AddFilter(1, 80410);
				mFilter.AddFilter(1, 80414);
				mFilter.AddFilter(1, 80221);
				mFilter.AddFilter(1, 80416);
			}
			else
			{
				mFilter.Remove(1, 80400);
				mFilter.Remove(1, 80415);
				mFilter.Remove(1, 80413);
				mFilter.Remove(1, 80412);
				mFilter.Remove(1, 80411);
				mFilter.Remove(1, 80410);
				mFilter.Remove(1, 80414);
				mFilter.Remove(1, 80221);
				mFilter.Remove(1, 80416);
			}
		}

		/// <summary>
		/// Adds or removes a single code, 80501, under first argument 1.
		/// </summary>
		private void checkBoxVerges_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxVerges.Checked)
			{
				mFilter.AddFilter(1, 80501);
			}
			else
			{
				mFilter.Remove(1, 80501);
			}
		}

		/// <summary>
		/// Same single-code toggle pattern, with code 80121 under first argument 1.
		/// </summary>
		private void checkRefline_CheckedChanged(object sender, EventArgs e)
		{
			if (checkRefline.Checked)
			{
				mFilter.AddFilter(1, 80121);
			}
			else
			{
				mFilter.Remove(1, 80121);
			}
		}

		/// <summary>
		/// Two codes, 44000 and 44002, are toggled together. Any code added here must also appear
		/// in the remove branch.
		/// </summary>
		private void checkBoxRoofLight_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxRoofLight.Checked)
			{
				mFilter.AddFilter(1, 44000);
				mFilter.AddFilter(1, 44002);
			}
			else
			{
				mFilter.Remove(1, 44000);
				mFilter.Remove(1, 44002);
			}
		}

		/// <summary>
		/// Toggles the pair 10231 and 10232 under first argument 1. These sit in a different
		/// numeric range from the 80xxx codes around them, but the first argument is still 1.
		/// </summary>
		private void chBGutter_CheckedChanged(object sender, EventArgs e)
		{
			if (chBGutter.Checked)
			{
				mFilter.AddFilter(1, 10231);
				mFilter.AddFilter(1, 10232);
			}
			else
			{
				mFilter.Remove(1, 10231);
				mFilter.Remove(1, 10232);
			}
		}

		/// <summary>
		/// Shared add/remove logic for roof edges. Unlike the other handlers, it takes no literal
		/// codes. Each candidate in a fixed range is passed through
		/// DisplayFilters.SetMachineNumbersForRoofEdge, and whatever non-zero number comes back is
		/// added or removed under first argument 1.
		/// </summary>
		private void CheckedRoofEdges(bool bChecked)
		{
			try
			{
				int i;
				if (bChecked)
				{
					// The range 80299 to 80313 is inclusive, so 15 candidates are mapped. Each
					// non-zero result becomes one AddFilter call.
					for (i = 80299; i <= 80313; i++)
					{
						int num = DisplayFilters.SetMachineNumbersForRoofEdge(i);
						// A result of 0 is skipped, so candidates that map to 0 never reach
						// mFilter.
						if (num != 0)
						{
							mFilter.AddFilter(1, num);
						}
					}
				}
				else
				{
					// The remove loop mirrors the add loop over the same range and mapping. It
					// removes the same set only if SetMachineNumbersForRoofEdge returns the same
					// values both times.
					for (i = 80299; i <= 80313; i++)
					{
						int num2 = DisplayFilters.SetMachineNumbersForRoofEdge(i);
						if (num2 != 0)
						{
							mFilter.Remove(1, num2);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception from the mapping or from mFilter stops the loop at that candidate
				// and is passed to Globals.AddError, not rethrown. Codes handled before the
				// failure stay applied, while the checkbox keeps its new state.
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Delegates to CheckedRoofEdges with the checkbox's current state, so the mapping and the
		/// try/catch live in one place.
		/// </summary>
		private void checkBoxRoofEdges_CheckedChanged(object sender, EventArgs e)
		{
			CheckedRoofEdges(checkBoxRoofEdges.Checked);
		}

		/// <summary>
		/// Toggles code 80463 under first argument 1.
		/// </summary>
		private void checkVisible_CheckedChanged(object sender, EventArgs e)
		{
			if (checkVisible.Checked)
			{
				mFilter.AddFilter(1, 80463);
			}
			else
			{
				mFilter.Remove(1, 80463);
			}
		}

		/// <summary>
		/// Toggles code 80460 under first argument 1.
		/// </summary>
		private void checkUnplaned_CheckedChanged(object sender, EventArgs e)
		{
			if (checkUnplaned.Checked)
			{
				mFilter.AddFilter(1, 80460);
			}
			else
			{
				mFilter.Remove(1, 80460);
			}
		}

		/// <summary>
		/// One checkbox controls two codes from different ranges, 80461 and 10230. Both must be
		/// listed in each branch.
		/// </summary>
		private void checkTile_CheckedChanged(object sender, EventArgs e)
		{
			if (checkTile.Checked)
			{
				mFilter.AddFilter(1, 80461);
				mFilter.AddFilter(1, 10230);
			}
			else
			{
				mFilter.Remove(1, 80461);
				mFilter.Remove(1, 10230);
			}
		}

		/// <summary>
		/// Toggles 80462 and 80464 together. 80463 is handled by checkVisible, not here.
		/// </summary>
		private void checkIsolation_CheckedChanged(object sender, EventArgs e)
		{
			if (checkIsolation.Checked)
			{
				mFilter.AddFilter(1, 80462);
				mFilter.AddFilter(1, 80464);
			}
			else
			{
				mFilter.Remove(1, 80462);
				mFilter.Remove(1, 80464);
			}
		}

		/// <summary>
		/// Toggles the consecutive pair 80512 and 80513.
		/// </summary>
		private void chbRoofTile_CheckedChanged(object sender, EventArgs e)
		{
			if (chbRoofTile.Checked)
			{
				mFilter.AddFilter(1, 80512);
				mFilter.AddFilter(1, 80513);
			}
			else
			{
				mFilter.Remove(1, 80512);
				mFilter.Remove(1, 80513);
			}
		}

		/// <summary>
		/// Toggles code 80469 under first argument 1.
		/// </summary>
		private void chBSightRoof_CheckedChanged(object sender, EventArgs e)
		{
			if (chBSightRoof.Checked)
			{
				mFilter.AddFilter(1, 80469);
			}
			else
			{
				mFilter.Remove(1, 80469);
			}
		}

		/// <summary>
		/// Toggles code 80470 under first argument 1.
		/// </summary>
		private void chbRoofGroundPolygon_CheckedChanged(object sender, EventArgs e)
		{
			if (chbRoofGroundPolygon.Checked)
			{
				mFilter.AddFilter(1, 80470);
			}
			else
			{
				mFilter.Remove(1, 80470);
			}
		}

		/// <summary>
		/// Last handler in the block that uses first argument 1; it toggles code 83012.
		/// </summary>
		private void chBCornice_CheckedChanged(object sender, EventArgs e)
		{
			if (chBCornice.Checked)
			{
				mFilter.AddFilter(1, 83012);
			}
			else
			{
				mFilter.Remove(1, 83012);
			}
		}

		/// <summary>
		/// From here onward the first argument is 0. The same code paired with a different first
		/// argument is a different entry, so both calls in a handler must use the same first
		/// argument.
		/// </summary>
		private void checkHipValleyRafter_CheckedChanged(object sender, EventArgs e)
		{
			if (checkHipValleyRafter.Checked)
			{
				mFilter.AddFilter(0, 10019);
				mFilter.AddFilter(0, 10020);
			}
			else
			{
				mFilter.Remove(0, 10019);
				mFilter.Remove(0, 10020);
			}
		}

		/// <summary>
		/// Toggles 10035 and 10036 under first argument 0.
		/// </summary>
		private void checkSightHipValleyRafter_CheckedChanged(object sender, EventArgs e)
		{
			if (checkSightHipValleyRafter.Checked)
			{
				mFilter.AddFilter(0, 10035);
				mFilter.AddFilter(0, 10036);
			}
			else
			{
				mFilter.Remove(0, 10035);
				mFilter.Remove(0, 10036);
			}
		}

		private void checkProjectingEdge_CheckedChanged(object sender, EventArgs e)
		{
			if (checkProjectingEdge.Checked)
			{
				mFilter.AddFilter(0, 10009);
			}
			else
			{
				mFilter.Remove(0, 10009);
			}
		}

		/// <summary>
		/// Single code 10203 under first argument 0.
		/// </summary>
		private void checkBatten_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBatten.Checked)
			{
				mFilter.AddFilter(0, 10203);
			}
			else
			{
				mFilter.Remove(0, 10203);
			}
		}

		private void checkPurlin_CheckedChanged(object sender, EventArgs e)
		{
			if (checkPurlin.Checked)
			{
				mFilter.AddFilter(0, 10008);
			}
			else
			{
				mFilter.Remove(0, 10008);
			}
		}

		/// <summary>
		/// Six codes are toggled together: 10006, 10007, 10022, 10023, 10026 and 10027. The remove
		/// branch lists the same six in the same order.
		/// </summary>
		private void checkRafter_CheckedChanged(object sender, EventArgs e)
		{
			if (checkRafter.Checked)
			{
				mFilter.AddFilter(0, 10006);
				mFilter.AddFilter(0, 10007);
				mFilter.AddFilter(0, 10022);
				mFilter.AddFilter(0, 10023);
				mFilter.AddFilter(0, 10026);
				mFilter.AddFilter(0, 10027);
			}
			else
			{
				mFilter.Remove(0, 10006);
				mFilter.Remove(0, 10007);
				mFilter.Remove(0, 10022);
				mFilter.Remove(0, 10023);
				mFilter.Remove(0, 10026);
				mFilter.Remove(0, 10027);
			}
		}

		/// <summary>
		/// Toggles the four consecutive codes 10031 through 10034.
		/// </summary>
		private void chBSightRafter_CheckedChanged(object sender, EventArgs e)
		{
			if (chBSightRafter.Checked)
			{
				mFilter.AddFilter(0, 10031);
				mFilter.AddFilter(0, 10032);
				mFilter.AddFilter(0, 10033);
				mFilter.AddFilter(0, 10034);
			}
			else
			{
				mFilter.Remove(0, 10031);
				mFilter.Remove(0, 10032);
				mFilter.Remove(0, 10033);
				mFilter.Remove(0, 10034);
			}
		}

		/// <summary>
		/// Single code 70002 under first argument 0, outside the 10xxx range used by most handlers
		/// in this block.
		/// </summary>
		private void checkBoxWoodMarker_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxWoodMarker.Checked)
			{
				mFilter.AddFilter(0, 70002);
			}
			else
			{
				mFilter.Remove(0, 70002);
			}
		}

		private void checkBoxSteelGirder_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxSteelGirder.Checked)
			{
				mFilter.AddFilter(0, 10201);
			}
			else
			{
				mFilter.Remove(0, 10201);
			}
		}

		private void checkBoxStrongTieConn_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxStrongTieConn.Checked)
			{
				mFilter.AddFilter(0, 70006);
			}
			else
			{
				mFilter.Remove(0, 70006);
			}
		}

		/// <summary>
		/// Toggles code 60004 under first argument 0.
		/// </summary>
		private void checkBoxSlideway_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxSlideway.Checked)
			{
				mFilter.AddFilter(0, 60004);
			}
			else
			{
				mFilter.Remove(0, 60004);
			}
		}

		private void cBTimberWork_CheckedChanged(object sender, EventArgs e)
		{
			if (cBTimberWork.Checked)
			{
				mFilter.AddFilter(0, 10004);
			}
			else
			{
				mFilter.Remove(0, 10004);
			}
		}

		private void chbRoundArch_CheckedChanged(object sender, EventArgs e)
		{
			if (chbRoundArch.Checked)
			{
				mFilter.AddFilter(0, 10207);
			}
			else
			{
				mFilter.Remove(0, 10207);
			}
		}

		/// <summary>
		/// Three codes are toggled together: 10010, 10024 and 10025.
		/// </summary>
		private void checkCollorbeam_CheckedChanged(object sender, EventArgs e)
		{
			if (checkCollorbeam.Checked)
			{
				mFilter.AddFilter(0, 10010);
				mFilter.AddFilter(0, 10024);
				mFilter.AddFilter(0, 10025);
			}
			else
			{
				mFilter.Remove(0, 10010);
				mFilter.Remove(0, 10024);
				mFilter.Remove(0, 10025);
			}
		}

		/// <summary>
		/// Toggles 10002 and 10003 under first argument 0.
		/// </summary>
		private void checkLogcaBeam_CheckedChanged(object sender, EventArgs e)
		{
			if (checkLogcaBeam.Checked)
			{
				mFilter.AddFilter(0, 10002);
				mFilter.AddFilter(0, 10003);
			}
			else
			{
				mFilter.Remove(0, 10002);
				mFilter.Remove(0, 10003);
			}
		}

		private void checkGroovePlank_CheckedChanged(object sender, EventArgs e)
		{
			if (checkGroovePlank.Checked)
			{
				mFilter.AddFilter(0, 10112);
			}
			else
			{
				mFilter.Remove(0, 10112);
			}
		}

		private void checkPlate_CheckedChanged(object sender, EventArgs e)
		{
			if (checkPlate.Checked)
			{
				mFilter.AddFilter(0, 10129);
			}
			else
			{
				mFilter.Remove(0, 10129);
			}
		}

		/// <summary>
		/// Toggles 10001 and 10040 together under first argument 0.
		/// </summary>
		private void checkAllOtherBeam_CheckedChanged(object sender, EventArgs e)
		{
			if (checkAllOtherBeam.Checked)
			{
				mFilter.AddFilter(0, 10001);
				mFilter.AddFilter(0, 10040);
			}
			else
			{
				mFilter.Remove(0, 10001);
				mFilter.Remove(0, 10040);
			}
		}

		private void checkBoxEavesBoard_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxEavesBoard.Checked)
			{
				mFilter.AddFilter(0, 10021);
			}
			else
			{
				mFilter.Remove(0, 10021);
			}
		}

		private void cbBoardGroove_CheckedChanged(object sender, EventArgs e)
		{
			if (cbBoardGroove.Checked)
			{
				mFilter.AddFilter(0, 10030);
			}
			else
			{
				mFilter.Remove(0, 10030);
			}
		}

		private void checkBoxWallBoard_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxWallBoard.Checked)
			{
				mFilter.AddFilter(0, 10127);
			}
			else
			{
				mFilter.Remove(0, 10127);
			}
		}

		private void checkBoxWallBatten_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxWallBatten.Checked)
			{
				mFilter.AddFilter(0, 10126);
			}
			else
			{
				mFilter.Remove(0, 10126);
			}
		}

		/// <summary>
		/// Toggles 10122 and 10123 under first argument 0.
		/// </summary>
		private void checkBoxSummerAndSill_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxSummerAndSill.Checked)
			{
				mFilter.AddFilter(0, 10122);
				mFilter.AddFilter(0, 10123);
			}
			else
			{
				mFilter.Remove(0, 10122);
				mFilter.Remove(0, 10123);
			}
		}

		/// <summary>
		/// Six codes are toggled, listed as 10121, 10125, 10124, 10130, 10131 and 10133. The remove
		/// branch repeats this list exactly.
		/// </summary>
		private void checkBoxStud_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxStud.Checked)
			{
				mFilter.AddFilter(0, 10121);
				mFilter.AddFilter(0, 10125);
				mFilter.AddFilter(0, 10124);
				mFilter.AddFilter(0, 10130);
				mFilter.AddFilter(0, 10131);
				mFilter.AddFilter(0, 10133);
			}
			else
			{
				mFilter.Remove(0, 10121);
				mFilter.Remove(0, 10125);
				mFilter.Remove(0, 10124);
				mFilter.Remove(0, 10130);
				mFilter.Remove(0, 10131);
				mFilter.Remove(0, 10133);
			}
		}

		private void chbVisibleCladding_CheckedChanged(object sender, EventArgs e)
		{
			if (chbVisibleCladding.Checked)
			{
				mFilter.AddFilter(0, 10204);
			}
			else
			{
				mFilter.Remove(0, 10204);
			}
		}

		/// <summary>
		/// Toggles code 10205. The neighbouring code 10204 belongs to chbVisibleCladding.
		/// </summary>
		private void chBSightRoofCladding_CheckedChanged(object sender, EventArgs e)
		{
			if (chBSightRoofCladding.Checked)
			{
				mFilter.AddFilter(0, 10205);
			}
			else
			{
				mFilter.Remove(0, 10205);
			}
		}

		private void chbTimberAllOther_CheckedChanged(object sender, EventArgs e)
		{
			if (chbTimberAllOther.Checked)
			{
				mFilter.AddFilter(0, 10198);
			}
			else
			{
				mFilter.Remove(0, 10198);
			}
		}

		private void chbSubBatten_CheckedChanged(object sender, EventArgs e)
		{
			if (chbSubBatten.Checked)
			{
				mFilter.AddFilter(0, 10208);
			}
			else
			{
				mFilter.Remove(0, 10208);
			}
		}

		/// <summary>
		/// Toggles code 10029 under first argument 0.
		/// </summary>
		private void chbEndBoards_CheckedChanged(object sender, EventArgs e)
		{
			if (chbEndBoards.Checked)
			{
				mFilter.AddFilter(0, 10029);
			}
			else
			{
				mFilter.Remove(0, 10029);
			}
		}

		private void chbRafterDoubler_CheckedChanged(object sender, EventArgs e)
		{
			if (chbRafterDoubler.Checked)
			{
				mFilter.AddFilter(0, 10111);
			}
			else
			{
				mFilter.Remove(0, 10111);
			}
		}

		/// <summary>
		/// Last handler using first argument 0; it toggles code 10505.
		/// </summary>
		private void chBCurvedSheet_CheckedChanged(object sender, EventArgs e)
		{
			if (chBCurvedSheet.Checked)
			{
				mFilter.AddFilter(0, 10505);
			}
			else
			{
				mFilter.Remove(0, 10505);
			}
		}

		/// <summary>
		/// From here to the end the first argument is 2. The add and remove calls must both use 2
		/// to refer to the same entry.
		/// </summary>
		private void checkAuxiliaryLine_CheckedChanged(object sender, EventArgs e)
		{
			if (checkAuxiliaryLine.Checked)
			{
				mFilter.AddFilter(2, 70001);
			}
			else
			{
				mFilter.Remove(2, 70001);
			}
		}

		private void checkBoxBoringAxis_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxBoringAxis.Checked)
			{
				mFilter.AddFilter(2, 70013);
			}
			else
			{
				mFilter.Remove(2, 70013);
			}
		}

		/// <summary>
		/// One checkbox toggles two codes from different ranges, 60003 and 70015, both under first
		/// argument 2.
		/// </summary>
		private void checkBoxFreeBorings_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxFreeBorings.Checked)
			{
				mFilter.AddFilter(2, 60003);
				mFilter.AddFilter(2, 70015);
			}
			else
			{
				mFilter.Remove(2, 60003);
				mFilter.Remove(2, 70015);
			}
		}

		/// <summary>
		/// The state is read from chbBoringSymbol, whose name differs from this handler's name.
		/// </summary>
		private void chbBoreSymbol_CheckedChanged(object sender, EventArgs e)
		{
			if (chbBoringSymbol.Checked)
			{
				mFilter.AddFilter(2, 70003);
			}
			else
			{
				mFilter.Remove(2, 70003);
			}
		}

		/// <summary>
		/// Toggles code 82004 under first argument 2.
		/// </summary>
		private void checkBoxSecDraw_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxSecDraw.Checked)
			{
				mFilter.AddFilter(2, 82004);
			}
			else
			{
				mFilter.Remove(2, 82004);
			}
		}

		private void chBAperPlacard_CheckedChanged(object sender, EventArgs e)
		{
			if (chBAperPlacard.Checked)
			{
				mFilter.AddFilter(2, 70031);
			}
			else
			{
				mFilter.Remove(2, 70031);
			}
		}

		/// <summary>
		/// Toggles 70010 and 70021 together under first argument 2.
		/// </summary>
		private void checkBoxGridTile_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxGridTile.Checked)
			{
				mFilter.AddFilter(2, 70010);
				mFilter.AddFilter(2, 70021);
			}
			else
			{
				mFilter.Remove(2, 70010);
				mFilter.Remove(2, 70021);
			}
		}

		/// <summary>
		/// Toggles the consecutive pair 70011 and 70012. Removing them undoes both additions under
		/// first argument 2.
		/// </summary>
		private void checkBoxEavespointLine_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxEavespointLine.Checked)
			{
				mFilter.AddFilter(2, 70011);
				mFilter.AddFilter(2, 70012);
			}
			else
			{
				mFilter.Remove(2, 70011);
				mFilter.Remove(2, 70012);
			}
		}
	}
}
