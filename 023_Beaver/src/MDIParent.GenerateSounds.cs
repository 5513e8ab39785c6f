/*
 * Hides or shows the main window's toolbar buttons and menu items according to which numeric codes
 * mSounder.IsSoundAvailable reports, and also holds a few separate window helpers. GenerateSounds
 * and LicenseViewToolbar each hand off to a fixed "Liberta" variant when code 7500 is available.
 * Otherwise they test one group of codes per button and hide the button when no code in its group
 * is available. disableEmtyMenus walks the menu bar recursively and disables top-level menus whose
 * sub items are all hidden or disabled. The other methods retime the network timer, manage the
 * compute-to-2D dialog, toggle the toolbars, reset the project after a warning and trim the
 * command list. The toolbar and menu visibility methods catch exceptions and pass them to
 * Globals.AddError.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;

using Beaver.Common;
using Beaver.Commands;
using Beaver.Forms.Generell;
using Beaver.Properties;

using MCppLink;
using BeaverDll;
using BeaverDll.Common;

using Newtonsoft.Json;
using Beaver.Forms.Roof;


namespace Beaver
{
  public partial class MDIParent : Office2007Form
  {

    /// <summary>
    /// Hides a fixed set of general-toolbar buttons for the branch taken when code 7500 is
    /// available; only Plate and the Dormer/GsKb/Sparren/Zangen/Edit group depend on further codes.
    /// Each chained assignment such as `a.Visible = a.CanCustomize = false` sets both properties to
    /// false, working right to left, so the button is hidden and is also not offered for user
    /// customization.
    /// </summary>
    private void GenerateSoundsLiberta()
    {
      try
      {
        this.gBarBtnEditPoly.Visible = gBarBtnEditPoly.CanCustomize = false;
        this.gBarBtnSteel.Visible = gBarBtnSteel.CanCustomize = false;
        // Plate stays only when code 7514 is available; otherwise it is hidden like the buttons
        // hidden unconditionally below.
        if (!mSounder.IsSoundAvailable((short)7514))
          gBarBtnPlate.Visible = gBarBtnPlate.CanCustomize = false;

        // Without code 7510 these five buttons are hidden. With it they keep whatever visibility
        // they already had, because nothing here sets Visible to true.
        if (!mSounder.IsSoundAvailable((short)7510))
        {
          this.gBarBtnDormer.Visible = gBarBtnDormer.CanCustomize = false;
          this.gBarBtnGsKb.Visible = gBarBtnGsKb.CanCustomize = false;
          this.gBarBtnSparren.Visible = gBarBtnSparren.CanCustomize = false;
          this.gBarBtnZangen.Visible = gBarBtnZangen.CanCustomize = false;
          this.gBarBtnEdit.Visible = gBarBtnEdit.CanCustomize = false;
        }
        this.gBarBtnBundholz.Visible = gBarBtnBundholz.CanCustomize = false;
        this.gBarBtnRoundArch.Visible = gBarBtnRoundArch.CanCustomize = false;

        this.gBarBtnDel.Visible = gBarBtnDel.CanCustomize = false;
        this.gBarBtnCopy.Visible = gBarBtnCopy.CanCustomize = false;
        this.gBarBtnBalkenlage.Visible = gBarBtnBalkenlage.CanCustomize = false;
        this.tBarBtnCeilingOnOff.Visible = tBarBtnCeilingOnOff.CanCustomize = false;
      }
      catch (Exception e)
      {
        // An exception stops the remaining hides, so buttons after the failing line keep their
        // earlier state; the error is only logged.
        Globals.AddError(e);
      }
    }

    /// <summary>
    /// Decides general-toolbar button visibility from mSounder codes. It never sets a button
    /// visible, so it can only narrow what is already shown. A button is hidden when none of the
    /// codes in its group is available. Example: if only 7013 is available, Plate and Balkenlage
    /// stay, while Roof, Steel, Sparren, Zangen, Delete and Copy are hidden.
    /// </summary>
    private void GenerateSounds()
    {
      try
      {
        // Code 7500 takes precedence over every other code: the Liberta set is applied and none of
        // the checks below run, even if other codes are also available.
        if (mSounder.IsSoundAvailable((short)7500))
        {
          GenerateSoundsLiberta();
          return;
        }

        // The code group differs slightly from button to button, so one code can keep one button
        // while another is hidden. For example, 7006 alone keeps Steel but not Roof, because 7006
        // is in the Steel group and not in this one.
        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7020) &&
            !mSounder.IsSoundAvailable((short)7002) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7022))
        {
          this.gBarBtnRoof.Visible = gBarBtnRoof.CanCustomize = false;
        }//share this buttons

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7022) &&
            !mSounder.IsSoundAvailable((short)7002) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7006) &&
            !mSounder.IsSoundAvailable((short)7021))
        {
          // The inner test makes 7020 one more code that can keep Select, Rule, Wall and
          // GuideLine, whereas Text is hidden by the outer test alone. Example: with only 7020
          // available, the outer condition holds and the inner one does not, so only Text is
          // hidden.
          if (!mSounder.IsSoundAvailable((short)7020))
          {
            this.gBarBtnSelect.Visible = gBarBtnSelect.CanCustomize = false;
            this.gBarBtnRule.Visible = gBarBtnRule.CanCustomize = false;
            this.gBarBtnWall.Visible = gBarBtnWall.CanCustomize = false;
            this.gBarBtnGuideLine.Visible = gBarBtnGuideLine.CanCustomize = false;
          }
          this.gBarBtnText.Visible = gBarBtnText.CanCustomize = false;//not customized liberta
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7020) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7006) &&
            !mSounder.IsSoundAvailable((short)7022))
        {
          this.gBarBtnSteel.Visible = gBarBtnSteel.CanCustomize = false;
        }//share this buttons

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7020) &&
            !mSounder.IsSoundAvailable((short)7022) &&
            !mSounder.IsSoundAvailable((short)7013))
        {
          this.gBarBtnPlate.Visible = gBarBtnPlate.CanCustomize = false;
        }//share this buttons

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7020) &&
            !mSounder.IsSoundAvailable((short)7002) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7022))
        {
          this.gBarBtnSparren.Visible = gBarBtnSparren.CanCustomize = false;
          this.gBarBtnZangen.Visible = gBarBtnZangen.CanCustomize = false;
        }//share this buttons

        // A negated OR, equivalent to the AND-of-negations form above: Trimmer, Dormer and GsKb
        // are hidden only when none of 7000, 7020, 7002, 7003, 7004 or 7005 is available.
        if (!(mSounder.IsSoundAvailable((short)7000) ||
              mSounder.IsSoundAvailable((short)7020) ||
              mSounder.IsSoundAvailable((short)7002) ||
              mSounder.IsSoundAvailable((short)7003) ||
              mSounder.IsSoundAvailable((short)7004) ||
              mSounder.IsSoundAvailable((short)7005)))
        {
          this.gBarBtnTrimmer.Visible = gBarBtnTrimmer.CanCustomize = false;
          this.gBarBtnDormer.Visible = gBarBtnDormer.CanCustomize = false;
          this.gBarBtnGsKb.Visible = gBarBtnGsKb.CanCustomize = false;
        }

        // Unlike the other checks, this one hides Bundholz when code 7002 is available, not when
        // it is missing.
        if (mSounder.IsSoundAvailable((short)7002))
        {   // dach
          this.gBarBtnBundholz.Visible = gBarBtnBundholz.CanCustomize = false;
        }
        if (!mSounder.IsSoundAvailable((short)7000))
        {
          this.gBarBtnRoundArch.Visible = gBarBtnRoundArch.CanCustomize = false;
        }

        // The ceiling toggle needs 7001 or 7020; either one alone keeps it.
        if (!mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7020))
        {
          this.tBarBtnCeilingOnOff.Visible = tBarBtnCeilingOnOff.CanCustomize = false;
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7020) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7006) &&
            !mSounder.IsSoundAvailable((short)7013))
        {
          this.gBarBtnBalkenlage.Visible = gBarBtnBalkenlage.CanCustomize = false;
        }//share this buttons

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7020) &&
            !mSounder.IsSoundAvailable((short)7002) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7006) &&
            !mSounder.IsSoundAvailable((short)7022) &&
            !mSounder.IsSoundAvailable((short)7021))
        {
          this.gBarBtnEdit.Visible = gBarBtnEdit.CanCustomize = false;
        }//share this buttons

        // Delete and Copy use the same any-of test through helper methods. Copy follows
        // ShowEditBtnInGenBar, whose group is the delete group plus 7021, so 7021 alone keeps Copy
        // but hides Delete.
        if (!ShowDeleteBtnInGenBar()) //share this buttons
        {
          this.gBarBtnDel.Visible = gBarBtnDel.CanCustomize = false;
        }

        if (!ShowEditBtnInGenBar()) //share this buttons
        {
          this.gBarBtnCopy.Visible = gBarBtnCopy.CanCustomize = false;
        }

      }
      catch (Exception e)
      {
        // As in the Liberta branch, an exception skips the remaining checks and is only logged.
        Globals.AddError(e);
      }
    }


    /// <summary>
    /// Disables each enabled top-level ButtonItem of menuBar that has no sub item left that is both
    /// visible and enabled, as judged by CheckSubMenuVisiblelity. Items that are already disabled
    /// and items of other BaseItem types are left untouched. A top-level button with no sub items
    /// at all is also disabled, because the check returns false for an empty list. It never
    /// re-enables a menu.
    /// </summary>
    private void disableEmtyMenus()
    {
      try
      {
        foreach (BaseItem button in this.menuBar.Items)
        {
          if (button.Enabled && button is ButtonItem) button.Enabled = CheckSubMenuVisiblelity((ButtonItem)button);
        }
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }

    /// <summary>
    /// Returns true when at least one sub item of bi is both visible and enabled after nested menus
    /// are pruned. Hidden or disabled sub items are skipped without recursion. A sub item with its
    /// own sub items is recursed into first, and its Visible is set to the result, so a nested menu
    /// whose children are all gone is hidden and no longer counts. Example: a sub menu whose only
    /// two children are hidden becomes invisible, and if it was bi's only visible entry the method
    /// returns false.
    /// </summary>
    private bool CheckSubMenuVisiblelity(ButtonItem bi)
    {
      try
      {
        bool res = false;
        foreach (ButtonItem subButton in bi.SubItems)
        {
          if (!subButton.Enabled || !subButton.Visible) continue;
          // Recursion changes Visible on nested menus, while disableEmtyMenus changes Enabled only
          // on top-level ones.
          if (subButton.SubItems.Count > 0) subButton.Visible = CheckSubMenuVisiblelity(subButton);
          // Visible is read again here because the recursive call above may just have turned it
          // off.
          if (subButton.Visible && subButton.Enabled) res = true;
        }
        return res;
      }
      catch (Exception e)
      {
        // Any exception during the walk, including a failed cast for a sub item that is not a
        // ButtonItem, is logged and reported as false, so the caller disables that menu.
        Globals.AddError(e);
        return false;
      }
    }

    /// <summary>
    /// True when any code in the group is available; GenerateSounds hides the Delete button
    /// otherwise. The short-circuit OR stops at the first available code.
    /// </summary>
    private bool ShowDeleteBtnInGenBar()
    {
      if (mSounder.IsSoundAvailable((short)7000) ||
          mSounder.IsSoundAvailable((short)7001) ||
          mSounder.IsSoundAvailable((short)7020) ||
          mSounder.IsSoundAvailable((short)7002) ||
          mSounder.IsSoundAvailable((short)7003) ||
          mSounder.IsSoundAvailable((short)7004) ||
          mSounder.IsSoundAvailable((short)7005) ||
          mSounder.IsSoundAvailable((short)7006) ||
          mSounder.IsSoundAvailable((short)7022)) return true;

      return false;
    }

    /// <summary>
    /// Same test as ShowDeleteBtnInGenBar with 7021 added; GenerateSounds uses it for the Copy
    /// button.
    /// </summary>
    private bool ShowEditBtnInGenBar()
    {
      if (mSounder.IsSoundAvailable((short)7000) ||
          mSounder.IsSoundAvailable((short)7001) ||
          mSounder.IsSoundAvailable((short)7020) ||
          mSounder.IsSoundAvailable((short)7002) ||
          mSounder.IsSoundAvailable((short)7003) ||
          mSounder.IsSoundAvailable((short)7004) ||
          mSounder.IsSoundAvailable((short)7005) ||
          mSounder.IsSoundAvailable((short)7006) ||
          mSounder.IsSoundAvailable((short)7022) ||
          mSounder.IsSoundAvailable((short)7021)) return true;
      return false;
    }

    /// <summary>
    /// View-toolbar counterpart of GenerateSoundsLiberta: hides a fixed set of view buttons and
    /// keeps 3DCompView and SingleCompDrawing only when code 7510 is available.
    /// </summary>
    private void LicenseViewToolbarLiberta()
    {
      try
      {
        this.btnCutView.CanCustomize = this.btnCutView.Visible = false;
        this.btnSightProperty.CanCustomize = this.btnSightProperty.Visible = false;
        // The chain assigns false right to left, so menuItemWallMeasureSets is hidden together
        // with btnSingleWallView.
        this.menuItemWallMeasureSets.Visible = this.btnSingleWallView.CanCustomize = this.btnSingleWallView.Visible = false;
        this.btnNewAreaView.CanCustomize = this.btnNewAreaView.Visible = false;
        this.btnUserdefinedView.CanCustomize = this.btnUserdefinedView.Visible = false;
        this.btnMultiView.CanCustomize = this.btnMultiView.Visible = false;
        this.btnNewPerspective.CanCustomize = this.btnNewPerspective.Visible = false;
        this.btnManageWindows.CanCustomize = this.btnManageWindows.Visible = false;

        if (!mSounder.IsSoundAvailable((short)7510))
        {
          this.btn3DCompView.CanCustomize = this.btn3DCompView.Visible = false;
          this.btnSingleCompDrawing.CanCustomize = this.btnSingleCompDrawing.Visible = false;
        }

        this.btnBackView.CanCustomize = this.btnBackView.Visible = false;
        this.btnWallChooser.CanCustomize = this.btnWallChooser.Visible = false;
        this.btnPickCenterpoint.CanCustomize = this.btnPickCenterpoint.Visible = false;
        this.btnPickEdgepoint.CanCustomize = this.btnPickEdgepoint.Visible = false;
        this.btnPickEndpoint.CanCustomize = this.btnPickEndpoint.Visible = false;
        this.btnPickInterpoint.CanCustomize = this.btnPickInterpoint.Visible = false;
        this.btnMoveOrtho.CanCustomize = this.btnMoveOrtho.Visible = false;
        this.btnSingleCeilingView.CanCustomize = this.btnSingleCeilingView.Visible = false;
        this.btnStairpartsView.CanCustomize = this.btnStairpartsView.Visible = false;
        this.btnSingleDormerView.CanCustomize = this.btnSingleDormerView.Visible = false;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }

    /// <summary>
    /// Decides view-toolbar visibility from mSounder codes, with the same 7500 hand-off as
    /// GenerateSounds. Most checks only hide, but UserdefinedView and MultiView are set both ways,
    /// so they can become visible again here. Example: with only 7018 available, both of those are
    /// shown, while the new 2D and 3D view buttons, cut view and perspective are hidden.
    /// </summary>
    private void LicenseViewToolbar()
    {
      try
      {
        if (mSounder.IsSoundAvailable((short)7500))
        {
          LicenseViewToolbarLiberta();
          return;
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7022) && // new ext-combination -> no new 2Dview
            !mSounder.IsSoundAvailable((short)7002) && // community is not allowed for new views
            !mSounder.IsSoundAvailable((short)7003) && // simple extension not for new 2dviews
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7006))
        {
          // Inside the outer group, 7020 or 7021 still keeps New3D and 3DCompView, and 7021 also
          // keeps the top 2D view and the sheet buttons. The side 2D views and Refresh2D are
          // hidden whenever the whole outer group is absent.
          if (!mSounder.IsSoundAvailable((short)7020) && !mSounder.IsSoundAvailable((short)7021))
          {
            this.btnNew3D.CanCustomize = this.btnNew3D.Visible = false;
            this.btn3DCompView.CanCustomize = this.btn3DCompView.Visible = false;
          }
          // This chain also sets menuItemRefresh2D.Enabled to false, so the menu entry is disabled
          // rather than hidden.
          this.btnRefresh2D.CanCustomize = this.btnRefresh2D.Visible = this.menuItemRefresh2D.Enabled = false;
          this.btnNew2DLeft.CanCustomize = this.btnNew2DLeft.Visible = false;
          this.btnNew2DRight.CanCustomize = this.btnNew2DRight.Visible = false;
          this.btnNew2DFront.CanCustomize = this.btnNew2DFront.Visible = false;
          this.btnNew2DBack.CanCustomize = this.btnNew2DBack.Visible = false;
          if (!mSounder.IsSoundAvailable((short)7021))
          {
            this.btnNew2DTop.CanCustomize = this.btnNew2DTop.Visible = false;
            this.btnSchriftfeld.CanCustomize = this.btnSchriftfeld.Visible = false;
            this.btnLayout.CanCustomize = this.btnLayout.Visible = false;
            this.btnBlattrand.CanCustomize = this.btnBlattrand.Visible = false;
            this.btnMoveSheet.CanCustomize = this.btnMoveSheet.Visible = false;
          }
        }
        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7022) &&
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7006) &&
            !mSounder.IsSoundAvailable((short)7013))
        {
          this.btnCutView.CanCustomize = this.btnCutView.Visible = false;
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7002) &&
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7006) &&
            !mSounder.IsSoundAvailable((short)7020) &&
            !mSounder.IsSoundAvailable((short)7022) &&
            !mSounder.IsSoundAvailable((short)7021))
        {
          this.btnSightProperty.CanCustomize = this.btnSightProperty.Visible = false;
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001))
        {
          this.menuItemWallMeasureSets.Visible = this.btnSingleWallView.CanCustomize = this.btnSingleWallView.Visible = false;
          this.btnNewAreaView.CanCustomize = this.btnNewAreaView.Visible = false;
        }

        // These two blocks assign true as well as false, so their result does not depend on
        // earlier state. Both buttons share the same four-code group.
        if (mSounder.IsSoundAvailable((short)7000) ||
            mSounder.IsSoundAvailable((short)7001) ||
            mSounder.IsSoundAvailable((short)7018) ||
            mSounder.IsSoundAvailable((short)7019))   // ubv
        {
          this.btnUserdefinedView.CanCustomize = this.btnUserdefinedView.Visible = true;
        }
        else
        {
          this.btnUserdefinedView.CanCustomize = this.btnUserdefinedView.Visible = false;
        }

        if (mSounder.IsSoundAvailable((short)7000) ||
            mSounder.IsSoundAvailable((short)7001) ||
            mSounder.IsSoundAvailable((short)7018) ||
            mSounder.IsSoundAvailable((short)7019))
        {
          this.btnMultiView.CanCustomize = this.btnMultiView.Visible = true;
        }
        else
        {
          this.btnMultiView.CanCustomize = this.btnMultiView.Visible = false;
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7006) &&
            !mSounder.IsSoundAvailable((short)7013))
        {
          this.btnNewPerspective.CanCustomize = this.btnNewPerspective.Visible = false;
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004) &&
            !mSounder.IsSoundAvailable((short)7005) &&
            !mSounder.IsSoundAvailable((short)7006))
        {
          this.btnManageWindows.CanCustomize = this.btnManageWindows.Visible = false;
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7022) &&
            !mSounder.IsSoundAvailable((short)7002) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004))
        {
          this.btnSingleCompDrawing.CanCustomize = this.btnSingleCompDrawing.Visible = false;
          this.btnSectionDrawing.CanCustomize = this.btnSectionDrawing.Visible = false; // neu 4.1.22
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7002) &&
            !mSounder.IsSoundAvailable((short)7006) &&  // 7.11.19
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004))
        {
          this.btnBackView.CanCustomize = this.btnBackView.Visible = false;
        }

        if (!mSounder.IsSoundAvailable((short)7000) &&
            !mSounder.IsSoundAvailable((short)7001) &&
            !mSounder.IsSoundAvailable((short)7002) &&
            !mSounder.IsSoundAvailable((short)7003) &&
            !mSounder.IsSoundAvailable((short)7004))
        {
          this.btnWallChooser.CanCustomize = this.btnWallChooser.Visible = false;
        }

        // Unlike the neighbouring checks, the pick and ortho buttons are hidden when 7020 is
        // available, not when it is missing.
        if (mSounder.IsSoundAvailable((short)7020))
        {
          this.btnPickCenterpoint.CanCustomize = this.btnPickCenterpoint.Visible = false;
          this.btnPickEdgepoint.CanCustomize = this.btnPickEdgepoint.Visible = false;
          this.btnPickEndpoint.CanCustomize = this.btnPickEndpoint.Visible = false;
          this.btnPickInterpoint.CanCustomize = this.btnPickInterpoint.Visible = false;
          this.btnMoveOrtho.CanCustomize = this.btnMoveOrtho.Visible = false;
        }//for share view
        // Each of the last three buttons depends on a single code: 7001, 7019 and 7000
        // respectively.
        if (!mSounder.IsSoundAvailable((short)7001))
        {
          this.btnSingleCeilingView.CanCustomize = this.btnSingleCeilingView.Visible = false;
        }
        if (!mSounder.IsSoundAvailable((short)7019))
        {
          this.btnStairpartsView.CanCustomize = this.btnStairpartsView.Visible = false;
        }
        if (!mSounder.IsSoundAvailable((short)7000))
        {
          this.btnSingleDormerView.CanCustomize = this.btnSingleDormerView.Visible = false;
        }
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }

    /// <summary>
    /// Only retimes mNetworkTimer, stopping it, setting a new interval from the current clock
    /// minute and restarting it. Example: at minute 47, 47 % 12 is 11, giving (11 + 3) * 60000 =
    /// 840000 ms, which is 14 minutes; at minute 12 the result is 3 minutes.
    /// </summary>
    private void mNetworkTimer_Tick(object sender, EventArgs e)
    {
      mNetworkTimer.Stop();
      mNetworkTimer.Interval = (DateTime.Now.Minute % 12 + 3) * 60000; //from 3 to 14 minutes
      mNetworkTimer.Start();
    }

    /// <summary>
    /// With Option true, closes and disposes any previous dialog, then creates a fresh
    /// ProjectComputeToDlg with the Calc-2D text and shows it modeless, owned by ActiveChild and
    /// centred on this window. With Option false, closes, disposes and clears the field; a false
    /// call with no dialog open does nothing.
    /// </summary>
    public void ShowComputeTo2D(bool Option)
    {
      if (Option)
      {
        if (mProjectComputeToDlg != null)
        {
          mProjectComputeToDlg.Close();
          mProjectComputeToDlg.Dispose();
        }
        mProjectComputeToDlg = new Beaver.Forms.ProjectComputeToDlg(this);
        mProjectComputeToDlg.MessageText = StrMan.FindStringByKey("Calc-2D");
        // Centring uses outer bounds: x = Left + (Width - dialog Width) / 2. Example: Left 100,
        // Width 1000 and dialog Width 400 give x = 100 + 300 = 400; integer division drops any
        // half pixel.
        Point location = new Point(this.Left + (this.Width - mProjectComputeToDlg.Width) / 2,
            this.Top + (this.Height - mProjectComputeToDlg.Height) / 2);
        mProjectComputeToDlg.Location = mProjectComputeToDlg.PointToScreen(
            mProjectComputeToDlg.PointToClient(location));
        mProjectComputeToDlg.Show(this.ActiveChild);
        // Forces an immediate repaint of the dialog that was just shown.
        mProjectComputeToDlg.Refresh();
      }
      else
      {
        if (mProjectComputeToDlg != null)
        {
          mProjectComputeToDlg.Close();
          mProjectComputeToDlg.Dispose();
          mProjectComputeToDlg = null;
        }
      }
    }

    /// <summary>
    /// Shows or hides genToolbar and rightToolbar together. If the first assignment throws, the
    /// second toolbar is left unchanged and the error is only logged.
    /// </summary>
    public void SetWhatBarVisible(bool vis)
    {
      try
      {
        genToolbar.Visible = vis;
        rightToolbar.Visible = vis;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Opens the roof section drawing settings modally. Only when the dialog reports isOK is the
    /// solid model refreshed, with false as the argument; the dialog is disposed either way.
    /// </summary>
    private void Click_menuItemRoofSectionDrawingSetting(object sender, EventArgs e)
    {
      RoofSectionDrawingSettingDlg dlg = new RoofSectionDrawingSettingDlg(this);
      dlg.ShowDialog();
      if (dlg.isOK)
        view.RefreshSolidModel(false);
      dlg.Dispose();
    }

    /// <summary>
    /// Shows a modal warning built from four string-table entries joined by line breaks, then
    /// discards the current project state and starts a new project. Nothing here exits the process.
    /// After the dialog closes, the NC tree is replaced by an empty NCTreeStructW, the 3D model
    /// cache is cleared, the file name is set to Proj_Neu and ChangeName is called.
    /// </summary>
    internal void ShowMessageAndTerminate()
    {
      WarningF5InfoDlg msgDlg = new WarningF5InfoDlg();
      int messageCursorHeight = 12;
      msgDlg.SetMessageAndDialogText(StrMan.FindStringByKey("Achtung"), StrMan.FindStringByKey("DHDProj") + "\n" +
          StrMan.FindStringByKey("MustConvertFile") + "\n" + StrMan.FindStringByKey("AskSupport") + "\n" + StrMan.FindStringByKey("StartNew"), new Font("Arial", 9.75f), messageCursorHeight);
      // The icon is loaded from an embedded resource located through MDIParent's type.
      Icon icon = new Icon(typeof(MDIParent), "Images.Generell.Warn.ICO");
      if (icon != null)
      {
        msgDlg.SetIconOnLabelAndTitle(icon);
      }
      msgDlg.ShowDialog();
      mProject.NcTree = new NCTreeStructW();
      mProject.D3DModelCache.Clear(true);
      mProject.mFileName = StrMan.genRL.Proj_Neu;
      ChangeName();

      // The project fields are reset before UpdateSolidModel and CreateNewProject run, so those
      // calls see an empty NC tree and a cleared cache.
      view.UpdateSolidModel();
      CreateNewProject();
    }

    /// <summary>
    /// Truncates mCommands so that command becomes its last entry, dropping everything recorded
    /// after it. Example: with 5 commands and command at index 1, cntRem = 5 - 1 - 1 = 3, and
    /// RemoveRange(2, 3) removes indices 2 to 4. If command is not in the list, IndexOf returns -1
    /// and nothing changes; if it is already last, cntRem is 0.
    /// </summary>
    internal void SetCommandsBackTo(CmdMdiBase command)
    {
      try
      {
        int index = mCommands.IndexOf(command);
        if (index >= 0)
        {
          int cntRem = mCommands.Count - index - 1;
          if (cntRem > 0)
          {
            mCommands.RemoveRange(index + 1, cntRem);
          }
        }
      }
      catch
      {
        // Any exception empties the whole list, with no logging.
        mCommands.Clear();
      }
    }
  }
}
