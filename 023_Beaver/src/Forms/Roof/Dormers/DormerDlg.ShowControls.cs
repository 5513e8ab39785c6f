/*
 * Sets the dormer dialog's caption and enables, disables, shows or hides its input controls so
 * they match the dormer type and the option flags stored in mValues. ShowControls is an override
 * of the base dialog, and each call reapplies every rule from the current state. Most groups
 * follow one pattern: a shared enableControl flag is taken from an mValues option and assigned to
 * all controls of that group, and later lines may override single controls. That makes the order
 * of assignments significant. Any exception is passed to Globals.AddError, and controls set before
 * the failure keep their new state.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver.Forms.Roof.Dormers
{


  public partial class DormerDlg : Beaver.Forms.Roof.Dormers.DormersBaseDlg
  {
    // Zusätzliche Steuerfunktionen


    protected override void ShowControls()
    {
      // Any exception inside stops the remaining updates, and the catch below passes it to
      // Globals.AddError instead of letting it leave the dialog.
      try
      {
        bool enableControl;

        // The caption is only rebuilt when mIsAdjustment is false, so in that mode Text keeps
        // whatever it already held.
        if (!mIsAdjustment)
        {
          string dormerName;
          // Each known dormer type maps to its own string-manager key. Any other type gives an
          // empty name, which leaves two adjacent spaces in the caption.
          switch (mDormerTyp)
          {
            case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerHip:
              dormerName = mStringMan.FindStringByKey("Walmdachgaube");
              break;
            case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerBat:
              dormerName = mStringMan.FindStringByKey("FlederGbe");
              break;
            case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTriangle:
              dormerName = mStringMan.FindStringByKey("SpitzGbe");
              break;
            case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerArc:
              dormerName = mStringMan.FindStringByKey("RundGbe");
              break;
            case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerSaddel:
              dormerName = mStringMan.FindStringByKey("SattelGbe");
              break;
            case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerShed:
              dormerName = mStringMan.FindStringByKey("SchleppGbe");
              break;
            case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTrapezoid:
              dormerName = mStringMan.FindStringByKey("TrapezGbe");
              break;
            default:
              dormerName = "";
              break;
          }
          // The caption is built from three parts: the module string, the dormer name and
          // mTxtManuell, separated by single spaces.
          Text = mStringMan.FindStringByKey("GaubModul") + " " + dormerName + " " + mTxtManuell;
        }

        // Only one of the two parapet angle fields is editable at a time. A value of 0 enables the
        // right-angle field and 1 enables the lot-angle field. Any other value leaves both fields
        // as they were.
        switch (mValues.miParapet)
        {
          case 0:
            dbParapetRightAngle.Enabled = true;
            dbParapetLotAngle.Enabled = false;
            break;
          case 1:
            dbParapetRightAngle.Enabled = false;
            dbParapetLotAngle.Enabled = true;
            break;
        }

        // The roof hole height field and its label are editable only while the roof-hole-height
        // check option is set.
        if (mValues.mbCheckRoofHoleHeight)
        {
          enableControl = true;
        }
        else
        {
          enableControl = false;
        }

        dbRoofHoleHeight.Enabled   = enableControl;
        labelRoofHoleHeight.Enabled = enableControl;

        // Both controls are first reset to enabled so that a change of dormer type back from
        // triangle or arc makes them editable again.
        dbWindowsHeight.Enabled   = true;
        cbWindowheightfix.Enabled = true;

        // Fensterhöhe nicht einstellbar bei Dreieck oder Bogen
        if (mDormerTyp == Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTriangle ||
          mDormerTyp == Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerArc
        )
        {
          dbWindowsHeight.Enabled   = false;
          cbWindowheightfix.Enabled = false;
        }



        // All three position measures are reset to enabled before the switch disables two of them.
        dbOpeningHeight.Enabled =
          dbParapetHeight.Enabled =
          dbGroundMeasure.Enabled = true;

        // The fixed position keeps its own field editable and disables the other two. For example,
        // opening leaves only dbOpeningHeight enabled. A value that matches no case leaves all
        // three enabled.
        switch (mValues.mePositionFix)
        {
          case Defaults.eDormerPositionFix.ground:
            dbOpeningHeight.Enabled =
            dbParapetHeight.Enabled = false;
            break;
          case Defaults.eDormerPositionFix.opening:
            dbGroundMeasure.Enabled =
            dbParapetHeight.Enabled = false;
            break;
          case Defaults.eDormerPositionFix.parapet:
            dbGroundMeasure.Enabled =
            dbOpeningHeight.Enabled = false;
            break;
        }




        //Steuerelemente für Hip Dormer setzen
				if (mValues.mbCheckCreateRafterAttached)
        {
          // The attached-rafter option drives the spacing field, the plank checkbox and both
          // attached valley buttons. The next check then narrows the two valley buttons.
          enableControl = true;
        }
        else
        {
          enableControl = false;
        }
				dbCircaCentreDistance.Enabled  = enableControl;
				label_CircaCentreDistance.Enabled = enableControl;
				checkBoxPlank.Enabled = enableControl;
				button_Attached_Valleybeam.Enabled = enableControl;
				button_Attached_VALLEY_BOARD.Enabled = enableControl;

				// With plank and rafters both set, only the valley board button is usable.
				// Otherwise the board button is off and the valley beam button keeps the rafter
				// flag assigned above.
				if (mValues.mbCheckCreatePlankAttached && mValues.mbCheckCreateRafterAttached)
				{
					button_Attached_VALLEY_BOARD.Enabled = true;
					button_Attached_Valleybeam.Enabled = false;
				}
				else
				{
					button_Attached_VALLEY_BOARD.Enabled = false;
				}

				// The penthouse rafter option enables its centre distance, its label and the
				// take-from-main checkbox.
				if (mValues.mbCheckCreateRafterPenthouse)
				{
					enableControl = true;
				}
				else
				{
					enableControl = false;
				}

				//Steuerelemente für Walmdach Dormer setzen
				dbPenthouseRafterCentre.Enabled	  = enableControl;
				labelPenthouseRafterCentre.Enabled = enableControl;
				cbShedTakeFromMain.Enabled         = enableControl;

				// When the spacing is taken from the main roof, the centre distance field is
				// disabled even though its rafters are created.
				if (mValues.mbCheckPenthouseTakeFromMain && mValues.mbCheckCreateRafterPenthouse)
				{
					dbPenthouseRafterCentre.Enabled = false;
				}

				// The ridge width field is tied to the different-width option rather than to the
				// rafter option.
				if (mValues.mbPenthouseCreateDiffWidth)
				{
					enableControl = true;
				}
				else
				{
					enableControl = false;
				}
				dbPenthouseRidgeWidth.Enabled  = enableControl;
				labelPenthouseRidgeWidth.Enabled = enableControl;

				// This shed check reads the type from mValues and disables the whole penthouse
				// group and the ridge width regardless of the flags above.
				if (mValues.mDormerTyp == Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerShed)
				{
					groupBoxPenthouse.Enabled = false;
					labelPenthouseRidgeWidth.Enabled = false;
					dbPenthouseRidgeWidth.Enabled = false;
				}

				// Hip rafter spacing, its label and the attached hip rafter button follow the hip
				// rafter option.
				if (mValues.mbCheckCreateRafterHip)
				{
					enableControl = true;
				}
				else
				{
					enableControl = false;
				}
					dbHipRafterCentre.Enabled  = enableControl;
				labelHipRafterDistance.Enabled = enableControl;
				button_Attached_HipRafter.Enabled = enableControl;

				// A shed dormer shows separate left and right verge buttons. Every other type
				// shows the single verge button.
				buVerge.Visible = true;
				buVergeLeft.Visible = false;
				buVergeRight.Visible = false;
				if (mDormerTyp == Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerShed)
				{
					buVerge.Visible = false;
					buVergeLeft.Visible = true;
					buVergeRight.Visible = true;
				}

				//Steuerelemente für extra Seiten Sparren Dormer setzen
				if (mDormerTyp == Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTriangle)
				{
					// The extra side rafter controls are only touched for triangle dormers. For
					// other types they keep their earlier state.
					if (mValues.mbCheckCreateExSidesRafter)
					{
						enableControl = true;
					}
					else
					{
						enableControl = false;
					}

					dbExSidesRafterDistance.Enabled = enableControl;
					cbExSidesCreateValleyBeam.Enabled = enableControl;
					labelExSidesRafterDistance.Enabled = enableControl;
					button_ExSides_ValleyBoard.Enabled = enableControl;
					button_ExSides_ValleyRafter.Enabled = enableControl;
					labelExSidesRafterHeight.Enabled = enableControl;
					dbExSidesRafterHeight.Enabled  = enableControl;
					labelExSidesRafterWidth.Enabled  = enableControl;
					dbExSidesRafterWidth.Enabled = enableControl;
					labelExSidesRafterBackCut.Enabled  = enableControl;
					dbExSidesRafterBackCut.Enabled = enableControl;
					cbExSidesRafterLap.Enabled = enableControl;
					gbExSidesRidgeLap.Enabled = enableControl;

					// The lap checkbox is read from the control itself, not from mValues. A lap
					// replaces the back cut, so the back cut is disabled and the lap side and
					// boring options are enabled. When side rafters are off, neither branch runs,
					// and the lap side group and boring checkbox are left as they were.
					if (mValues.mbCheckCreateExSidesRafter && cbExSidesRafterLap.Checked)
					{
						labelExSidesRafterBackCut.Enabled  = false;
						dbExSidesRafterBackCut.Enabled = false;
						gbExSidesRidgeLapSide.Enabled = true;
						cbExSidesBoring.Enabled = true;
					}
					else if (mValues.mbCheckCreateExSidesRafter && !cbExSidesRafterLap.Checked)
					{
						labelExSidesRafterBackCut.Enabled  = true;
						dbExSidesRafterBackCut.Enabled = true;
						gbExSidesRidgeLapSide.Enabled = false;
						cbExSidesBoring.Enabled = false;
					}

					// The boring diameter is editable only if side rafters, lap and boring are all
					// checked.
					if (cbExSidesBoring.Checked && mValues.mbCheckCreateExSidesRafter && cbExSidesRafterLap.Checked)
					{
						lbExSidesBoringDia.Enabled = true;
						dbExSidesBoringDia.Enabled = true;
					}
					else
					{
						lbExSidesBoringDia.Enabled = false;
						dbExSidesBoringDia.Enabled = false;
					}

					// The same board-or-rafter exclusion as for attached rafters applies: with a
					// valley beam only the board button is usable.
					if (mValues.mbCheckCreateExSidesRafter && mValues.mbCheckCreateExSidesValleyBeam)
					{
						button_ExSides_ValleyBoard.Enabled = true;
						button_ExSides_ValleyRafter.Enabled = false;
					}
					else
					{
						button_ExSides_ValleyBoard.Enabled = false;
					}
				}

				// The trapezoid wing controls are only updated for trapezoid dormers.
				if (mDormerTyp == Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTrapezoid)
				{
					if (mValues.mbTrapezoidWingsRafterCreate)
					{
						enableControl = true;
					}
					else
					{
						enableControl = false;
					}

					dbTrapezoidWingsRafterDistance.Enabled = enableControl;
					dbTrapezoidWingsRafterHeight.Enabled = enableControl;
					dbTrapezoidWingsRafterWidth.Enabled = enableControl;
					cbTrapezoidRafterSetParapet.Enabled = enableControl;
					cb_TrapeziodWings_ValleyBoard.Enabled =enableControl;
					cbTWingsPlaceLower.Enabled = enableControl;
					labelTrapezoidRafterWidth.Enabled = enableControl;
					labelTrapezoidWingsRafterDistance.Enabled = enableControl;
					labelTrapezoidWingsRafterHeight.Enabled = enableControl;
					button_TrapeziodWings_ValleyBoard.Enabled =enableControl;
					button_TrapeziodWings_ValleyRafter.Enabled =enableControl;


					// A valley board disables the valley rafter button. If wing rafters are off,
					// both buttons stay disabled from the block above, because neither condition
					// holds.
					if (mValues.mbTrapezoidWingsCreateValleyBoard && mValues.mbTrapezoidWingsRafterCreate )
					{
						button_TrapeziodWings_ValleyBoard.Enabled = true;
						button_TrapeziodWings_ValleyRafter.Enabled =false;
					}
					// Without a valley board, the valley rafter button is enabled only when the
					// supporting option is not set.
					if(!mValues.mbTrapezoidWingsCreateValleyBoard && mValues.mbTrapezoidWingsRafterCreate)
					{
						button_TrapeziodWings_ValleyBoard.Enabled = false;
						button_TrapeziodWings_ValleyRafter.Enabled =!mValues.mbTrapezoidWingsSupporting;
					}
				}

				// Steuerelemente für Pfosten setzen
				switch (mDormerTyp)
				{
					// Triangle dormers use the centre post option. The general post checkbox and
					// the wall sill group are disabled for them.
					case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTriangle:
						if (mValues.mbPostCenterCreate)
						{
							enableControl = true;
						}
						else
						{
							enableControl = false;
						}

						dbPostHeight.Enabled  = enableControl;
						dbPostWidth.Enabled = enableControl;
						lbPostHeight.Enabled = enableControl;
						lbPostWidth.Enabled = enableControl;
						gbPostUnderside.Enabled = enableControl;

						cbPostCreate.Enabled = false;
						gbWallSill.Enabled = false;
						break;

					// Shed and trapezoid dormers follow the general post option but never allow
					// the middle post checkbox.
					case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerShed:
					case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTrapezoid:
						if (mValues.mbPostCreate)
						{
							enableControl = true;
						}
						else
						{
							enableControl = false;
						}

						dbPostHeight.Enabled  = enableControl;
						dbPostWidth.Enabled = enableControl;
						lbPostHeight.Enabled = enableControl;
						lbPostWidth.Enabled = enableControl;

            cbPostMiddelPostCreate.Enabled = false;
            
            gbPostUnderside.Enabled = enableControl;
						break;

					// Arc dormers disable the post and lintel groups as a whole. The window height
					// controls are disabled here again, after the earlier triangle-or-arc check.
					case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerArc:
						gbPost.Enabled = false;
						gbLintel.Enabled = false;

						dbWindowsHeight.Enabled = false;
						cbWindowheightfix.Enabled = false;
						break;

					// For all remaining types the middle post checkbox follows the post option
					// like the other post fields.
					default:
						if (mValues.mbPostCreate)
						{
							enableControl = true;
						}
						else
						{
							enableControl = false;
						}

						dbPostHeight.Enabled  = enableControl;
						dbPostWidth.Enabled = enableControl;
						lbPostHeight.Enabled = enableControl;
						lbPostWidth.Enabled = enableControl;
						cbPostMiddelPostCreate.Enabled = enableControl;
						gbPostUnderside.Enabled = enableControl;
						break;
				}

				// The trimmer fields follow the trimmer option for every dormer type.
				if (mValues.mbTrimmerCreate)
				{
					enableControl = true;
				}
				else
				{
					enableControl = false;
				}

				dbTrimmerWidth.Enabled = enableControl;
				dbTrimmerHeight.Enabled = enableControl;
				dbTrimmerSideAddition.Enabled = enableControl;
				dbTrimmerGroundMeasure.Enabled = enableControl;


				switch (mDormerTyp)
				{
					// Triangle dormers get no lintel, so every lintel control is forced off, and
					// only the parapet controls follow their option.
					case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTriangle:
						enableControl = false;
						cbLintelCreate.Enabled = enableControl;
						dbLintelWidth.Enabled = enableControl;
						dbLintelHeight.Enabled = enableControl;
						dbLintelCutPurlin.Enabled = enableControl;
						dbLintelSideAddition.Enabled = enableControl;
						radioButtonLintelUnderInfPurlin.Enabled = enableControl;
						radioButtonLintelBetweenInfPurlin.Enabled = enableControl;
						radioButtonLintelOverInfPurlin.Enabled = enableControl;
           

						if (mValues.mbParapedCreate)
						{
							enableControl = true;
						}
						else
						{
							enableControl = false;
						}

						cbParepedEssayRoofCut.Enabled = enableControl;
						dbParapedWidth.Enabled = enableControl;
						dbParapedThickness.Enabled = enableControl;
						dbParapedSideAddition.Enabled = enableControl;

						radioButtonParapedBetweenPost.Enabled = enableControl;
						radioButtonParapedWholeWidth.Enabled = enableControl;
						break;

					// Shed and trapezoid dormers follow the lintel option, but the between-purlin
					// radio button is always disabled.
					case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerShed:
					case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTrapezoid:
						if (mValues.mbLintelCreate)
						{
							enableControl = true;
						}
						else
						{
							enableControl = false;
						}

						dbLintelWidth.Enabled = enableControl;
						dbLintelHeight.Enabled = enableControl;
						dbLintelCutPurlin.Enabled = enableControl;
						dbLintelSideAddition.Enabled = enableControl;

						radioButtonLintelUnderInfPurlin.Enabled = enableControl;
						radioButtonLintelBetweenInfPurlin.Enabled = false;
						radioButtonLintelOverInfPurlin.Enabled = enableControl;

						// A stored lintel position of 1 is rewritten to 2 in mValues and the
						// under-purlin radio button is checked. This method therefore changes data
						// as well as control states.
						if (mValues.miRadioLintelPosition == 1)
						{
							mValues.miRadioLintelPosition = 2;
							radioButtonLintelUnderInfPurlin.Checked = true;
						}

						if (mValues.mbParapedCreate)
						{
							enableControl = true;
						}
						else
						{
							enableControl = false;
						}

						cbParepedEssayRoofCut.Enabled = enableControl;
						dbParapedWidth.Enabled = enableControl;
						dbParapedThickness.Enabled = enableControl;
						dbParapedSideAddition.Enabled = enableControl;

						radioButtonParapedBetweenPost.Enabled = enableControl;
						radioButtonParapedWholeWidth.Enabled = enableControl;
						break;

					// Arc dormers only disable the lintel group. The parapet controls are not
					// touched in this case.
					case Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerArc:
						gbLintel.Enabled = false;

						break;

					// For other types all three lintel positions are offered, and the parapet
					// controls follow the parapet option.
					default:
						if (mValues.mbLintelCreate)
						{
							enableControl = true;
						}
						else
						{
							enableControl = false;
						}

						dbLintelWidth.Enabled = enableControl;
						dbLintelHeight.Enabled = enableControl;
						dbLintelCutPurlin.Enabled = enableControl;
						dbLintelSideAddition.Enabled = enableControl;

						radioButtonLintelUnderInfPurlin.Enabled = enableControl;
						radioButtonLintelBetweenInfPurlin.Enabled = enableControl;
						radioButtonLintelOverInfPurlin.Enabled = enableControl;

						if (mValues.mbParapedCreate)
						{
							enableControl = true;
						}
						else
						{
							enableControl = false;
						}

						cbParepedEssayRoofCut.Enabled = enableControl;
						dbParapedWidth.Enabled = enableControl;
						dbParapedThickness.Enabled = enableControl;
						dbParapedSideAddition.Enabled = enableControl;

						radioButtonParapedBetweenPost.Enabled = enableControl;
						radioButtonParapedWholeWidth.Enabled = enableControl;

						break;
				}


      }
      catch (System.Exception ex)
      {
        // The exception is recorded and not rethrown, so the dialog stays open with a partly
        // updated set of controls.
        BeaverDll.Common.Globals.AddError(ex);
      }
    }
  }
}
