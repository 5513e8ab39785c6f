/*
 * Handles two steps of the building wizard: reshaping the free roof's partials and drawing the
 * inner walls of each storey. Every roof edit (extend, verge, delete, conflate) builds a fresh
 * RoofStyleW by copying or replacing the partials of mRoofStyle according to the lvRoof selection,
 * then hands it to SetRoofToMember, which swaps it in, recomputes, writes the temp file and
 * redraws. The inner-wall page loads the roof from the temp ini, gives each storey outer walls
 * from the roof's wall axes, and then lets the mouse handlers add, edit, delete or trim inner
 * walls. The active tool button picks the mode, while mSelAper (a key/value pair of line indices)
 * and mVertLine carry the in-progress selection between MouseMove and MouseUp. Storeys are read
 * from mBuilding.mStoreys, changed and written back into the same list slot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Common;
using BeaverDll;
using BeaverDll.Common;

using System.Resources;
using DevComponents.DotNetBar;
using WW.Cad.Model;
using WW.Cad.Model.Entities;

namespace Beaver.Forms.Generell
{
  /// <summary>
  /// Geschosserstellung auf Basis einer Dachdatei (Freies Dach)
  /// </summary>
  public partial class BuildingWizardDlg : DevComponents.DotNetBar.Office2007Form
  {
    #region events

    /// <summary>
    /// Merges the selected partials into one ex roof spanning exactly two selected reflines, after
    /// first stretching each refline over unselected partials that lie collinear with it and
    /// absorbing those partials.
    /// </summary>
    private void btnToEx_Click(object sender, EventArgs e)
    {
      try
      {
        // 1. Ausgewählte Reslines holen
        List<LineXY> reflineList = GetSelectedReflineList(mRoofStyle);

        // Exactly two reflines are needed; one, three or more leave the roof untouched.
        if (reflineList == null || reflineList.Count != 2)
          return;

        // 2. Neuen Style erstellen

        MCppRoof.RoofStyleW style = new MCppRoof.RoofStyleW();
        // A list element cannot be passed by ref, so each refline goes through a local and is
        // written back after it may have been stretched.
        LineXY temp = reflineList[0];
        List<int> indexPlusOneList0 = CheckForAdditionalReflines(ref temp);
        reflineList[0] = temp;
        
        temp = reflineList[1];
        List<int> indexPlusOneList1 = CheckForAdditionalReflines(ref temp);
        reflineList[1] = temp; 


        // CheckForAdditionalReflines returns null after a logged error; an empty list lets the
        // merge go on without absorbed partials.
        if (indexPlusOneList0 == null)
          indexPlusOneList0 = new List<int>();

        // Indices from both reflines are pooled; a duplicate does no harm because the list is only
        // queried with Contains.
        if (indexPlusOneList1 != null)
          foreach (int i in indexPlusOneList1)
            indexPlusOneList0.Add(i);

        // Ensures that several selected partials still produce a single ex roof.
        bool added = false;

        // 3. Nicht selektierte Partials hinzufügen und selktierte zu einem hinzufügen
        for (int i = 0; i < lvRoof.Items.Count; i++)
        {
          // Absorbed partials are left out, because their extent is now covered by the stretched
          // refline.
          if (indexPlusOneList0.Contains(i))
            continue;

          // a) nicht selektierte hinzufügen
          if (!lvRoof.Items[i].Selected)
          {
            MCppRoof.RoofPartialBaseW partialRoof = mRoofStyle.GetPartialRoof(i);
            AddPartialToStyle(style, partialRoof);
          }
          // b) selektierte zu einer hinzufügen
          else
          {
            if (!added)
            {
              // The ex roof is inserted where the first selected item stands in the list order;
              // later selected items add nothing.
              AddExRoof(style, reflineList[0], reflineList[1]);
              added = true;
            }
          }
        }

        SetRoofToMember(style);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }

    }

    /// <summary>
    /// Installs a rebuilt roof style as the current one and refreshes everything that depends on
    /// it.
    /// </summary>
    private void SetRoofToMember(MCppRoof.RoofStyleW style)
    {
      try
      {
        // Must run while mRoofStyle still holds the old style, since the walls are taken from it
        // before the reference is replaced.
        TransferWalls(mRoofStyle, style);

        mRoofStyle = style;

        // Rechnen und zeichnen
        mRoofStyle.Compute();
        // Surfaces are computed after Compute, and both happen before the temp file is written and
        // the preview is drawn from the new style.
        mRoofStyle.ComputeSurfaces();

        WriteFreeRoofTempFile(true);
        pbFreeRoof.Image = InitRoofStyleImage(mRoofStyle, pbFreeRoof.Width, pbFreeRoof.Height, false, true, -1);

        // ListView updaten
        UpdateRoofPartialsListView();

        // Any pending refline pair refers to indices of the old style, so it is dropped.
        mSelAper = null;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }

    }

    /// <summary>
    /// Replaces every selected partial with verge roofs built from the selected reflines, consumed
    /// in order, while unselected partials are copied unchanged.
    /// </summary>
    private void btnToVerge_Click(object sender, EventArgs e)
    {
      try
      {
        // 1. Ausgewählte Reslines holen
        List<LineXY> reflineList = GetSelectedReflineList(mRoofStyle);

        // An empty result means nothing is selected, so the roof stays as it is.
        if (reflineList == null || reflineList.Count == 0)
          return;

        // 2. Und aus den anderen Partials einen neuen Roofstyle erstellen

        MCppRoof.RoofStyleW style = new MCppRoof.RoofStyleW();


        // 3.3 Style aus nicht selktierten Partials erstellen

        int reflineIndex = 0;
        for (int i = 0; i < lvRoof.Items.Count; i++)
        {
          MCppRoof.RoofPartialBaseW partialRoof = mRoofStyle.GetPartialRoof(i);
          if (lvRoof.Items[i].Selected)
          {
            // Each selected partial takes the next refline; style types 3 and 0 own two reflines
            // and take two. Example: selected partials of type 3 and type 1 use reflines 0 and 1,
            // then 2. Too few reflines make the indexer throw, which the catch logs, and the roof
            // is not replaced.
            AddVergeRoof(style, reflineList[reflineIndex++]);
            if (partialRoof.GetStyleTyp() == 3 || partialRoof.GetStyleTyp() == 0)
              AddVergeRoof(style, reflineList[reflineIndex++]);
          }
          else
          {
            AddPartialToStyle(style, partialRoof);
          }
        }

        SetRoofToMember(style);

      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }

    }

    /// <summary>
    /// Deletes the selected partials by rebuilding the roof from the unselected ones only.
    /// </summary>
    private void btnDelPartial_Click(object sender, EventArgs e)
    {
      try
      {

        // 1. Ausgewählte Reslines holen
        List<LineXY> reflineList = GetSelectedReflineList(mRoofStyle);

        // The refline list is only used as a test that something is selected.
        if (reflineList == null || reflineList.Count == 0)
          return;


        // 2. Und aus den anderen Partials einen neue Roofstyle erstellen

        MCppRoof.RoofStyleW style = new MCppRoof.RoofStyleW();

        // 3.3 Style aus nicht selktierten Partials erstellen

        for (int i = 0; i < lvRoof.Items.Count; i++)
        {
          MCppRoof.RoofPartialBaseW partialRoof = mRoofStyle.GetPartialRoof(i);
          if (!lvRoof.Items[i].Selected)
          {
            AddPartialToStyle(style, partialRoof);
          }
        }


        SetRoofToMember(style);

      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Looks for unselected partials whose refline runs parallel to r, points the same way and lies
    /// on the same line, stretches r over them and returns their partial indices. Returns null
    /// after a logged error.
    /// </summary>
    private List<int> CheckForAdditionalReflines(ref LineXY r)
    {
      try
      {
        // The flat refline list holds two entries for partials of style type 0 or 3 and one entry
        // for every other partial, so rIndex must step in the same pattern.
        List<LineXY> rList = GetReflineLineListFromRoof(mRoofStyle);

        VecXY dir1 = VecXY.Normalize(r.Dir);

        List<int> indexPlusOneList = new List<int>();

        int rIndex = -1;
        int cnt = mRoofStyle.CntPartials();

        for (int i = 0; i < cnt; i++)
        {
          // Example: partials of types 0, 1, 2 map to rIndex 1 (slots 0 and 1 belong to the first
          // partial), then 2, then 3.
          rIndex++;
          MCppRoof.RoofPartialBaseW partialRoof = mRoofStyle.GetPartialRoof(i);

          // Two-refline partials are never considered for absorption.
          if (partialRoof.GetStyleTyp() == 0 || partialRoof.GetStyleTyp() == 3)
            rIndex++;

          else if (!lvRoof.SelectedIndices.Contains(i) && LineXY.InterSectionTwoRays(r, rList[rIndex]) == null)
          {
            // Abfrage ob die andere Refline, in die vom i-ten verlängerte Richtung liegt
            VecXY dir2 = VecXY.Normalize(rList[rIndex].Dir);

            // The directions are compared as unit vectors, so opposite directions differ by about
            // 2 and are rejected; only same-oriented reflines within 0.01 pass.
            if ((dir1 - dir2).Length() > 0.01)
              continue;

            // (−Dir.Y, Dir.X) is the direction turned by 90°, so this is the perpendicular through
            // the other refline's P1.
            LineXY line = new LineXY(rList[rIndex].mP1, new VecXY(rList[rIndex].mP1.X - rList[rIndex].Dir.Y, rList[rIndex].mP1.Y + rList[rIndex].Dir.X));

            // 3. Schnittpunkt zweier liegender Geraden
            VecXY crossingPoint1 = LineXY.InterSectionTwoRays(r, line);

            // 3. Überprüfung ob eindeutiger Schnittpunkt vorhanden ist
            if (crossingPoint1.GetDistanceTo(rList[rIndex].mP1) > 0.01)
              continue;


            // When the foot point lies outside r (farther than r's length from either end), the
            // other refline extends beyond r and r is stretched; otherwise they overlap and r
            // keeps its ends.
            double len = r.Dir.Length();
            // Ist Schnittpunkt in gleiche Richtung des Anderen ist das Brett verlängert geworden
            if (r.mP1.GetDistanceTo(crossingPoint1) > len || r.mP2.GetDistanceTo(crossingPoint1) > len)
            {
              // 4. Ist der Schnittpunkt näher am P1 oder P2
              double dis1 = r.mP1.GetDistanceTo(rList[rIndex].mP1);
              // The far end of the other refline is chosen relative to r.mP1. Example: r
              // (0,0)-(10,0) and other (12,0)-(20,0) give dis1=12 and dis2=20, so r becomes
              // (0,0)-(20,0); an other refline lying behind r.mP1 replaces r's P1 instead.
              double dis2 = r.mP1.GetDistanceTo(rList[rIndex].mP2);


              if (dis1 > dis2)
                r = new LineXY(rList[rIndex].mP1, r.mP2);
              else
                r = new LineXY(r.mP1, rList[rIndex].mP2);
            }

            // Recorded even without stretching, so overlapping partials are also dropped by the
            // caller.
            indexPlusOneList.Add(i);
          }
        }

        return indexPlusOneList;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }

      return null;
    }

    /// <summary>
    /// Trims or extends the two reflines stored in mSelAper (key and value are slots in the flat
    /// refline list) to their common intersection, then rebuilds the roof with those reflines set
    /// on the owning sections.
    /// </summary>
    private void btnConflate_Click(object sender, EventArgs e)
    {

      try
      {
        // 1. Schritt aktuelle Position holen. Wenn keine Position angibt erfolgt Abbruch
        if (mSelAper == null || mSelAper.mKey == -1 || mSelAper.mValue == -1)
        {
          mSelAper = null;
          lvRoof.SelectedItems.Clear();
          return;
        }
        List<LineXY> reflines = GetReflineLineListFromRoof(mRoofStyle);

        if (reflines == null || reflines.Count == 0)
          return;

        // 2. Schnittpunkt zweier liegender Geraden
        LineXY line1 = reflines[mSelAper.mKey];
        LineXY line2 = reflines[mSelAper.mValue];

        VecXY crossingPoint = LineXY.InterSectionTwoRays(line1, line2);

        // Parallel reflines have no intersection, so the pair is discarded and the roof stays as
        // it is.
        if (crossingPoint == null)
        {
          mSelAper = null;
          return;
        }

        // Schnittpunkt näher bei P1 oder P2 von line1 stellt das Ende da
        if (line1.mP1.GetDistanceTo(crossingPoint) < line1.mP2.GetDistanceTo(crossingPoint))
          line1 = new LineXY(crossingPoint, line1.mP2);
        else
          line1 = new LineXY(line1.mP1, crossingPoint);

        if (line2.mP1.GetDistanceTo(crossingPoint) < line2.mP2.GetDistanceTo(crossingPoint))
          line2 = new LineXY(crossingPoint, line2.mP2);
        else
          line2 = new LineXY(line2.mP1, crossingPoint);

        // 4. Dach neu erstellen
        MCppRoof.RoofStyleW style = new MCppRoof.RoofStyleW();

        int reflineIndex = 0;
        for (int i = 0; i < lvRoof.Items.Count; i++)
        {
          MCppRoof.RoofPartialBaseW partialRoof = mRoofStyle.GetPartialRoof(i);

          LineXY adjustLine = null;
          // reflineIndex is the first slot of partial i, which maps to the left section.
          if (mSelAper.mKey == reflineIndex)
            adjustLine = line1;
          else if (mSelAper.mValue == reflineIndex)
            adjustLine = line2;

          MCppRoof.RoofSectionW section = null;
          if (adjustLine != null)
            section = partialRoof.GetRoofSectionLeft();

          // For two-refline partials the second slot maps to the right section; it is checked only
          // when the first slot did not match, so one partial receives at most one adjusted
          // refline.
          if (partialRoof.GetStyleTyp() == 0 || partialRoof.GetStyleTyp() == 3)
          {
            reflineIndex++;

            if (adjustLine == null)
            {
              if (mSelAper.mKey == reflineIndex)
                adjustLine = line1;
              else if (mSelAper.mValue == reflineIndex)
                adjustLine = line2;
            }

            if (adjustLine != null && section == null)
              section = partialRoof.GetRoofSectionRight();
          }

          // The new refline is set on the section of the partial taken from mRoofStyle before that
          // partial is copied into the new style.
          if (section != null && adjustLine != null)
            section.SetRefline(new MCppLink.EqRayW(adjustLine.mP1.X, adjustLine.mP1.Y, adjustLine.Dir.X, adjustLine.Dir.Y));


          AddPartialToStyle(style, partialRoof);

          // Together with the increment above, two-refline partials advance the slot by two and
          // every other partial by one.
          reflineIndex++;
        }

        mSelAper = null;
        SetRoofToMember(style);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }

    }

    #endregion

    #region Innen Wände

    #region Events

    /// <summary>
    /// Skips this page when no walls are generated, continuing in the direction the user was
    /// moving.
    /// </summary>
    private void PageInnerWalls_AfterPageDisplayed(object sender, WizardPageChangeEventArgs e)
    {
      // Werden keine Wände erzeugt, wird diese Seite übersprungen:
      // beim Zurückgehen rückwärts, sonst vorwärts.
      if (e.PageChangeSource == eWizardPageChangeSource.BackButton)
      {
        if (mBuilding.mCreateWalls == false)
          wizard.NavigateBack();
      }
      else
      {
        if (mBuilding.mCreateWalls == false)
          wizard.NavigateNext();
      }
    }

    /// <summary>
    /// On forward entry with wall generation enabled, loads the roof from the temp ini, sets up its
    /// walls, and gives every storey a fresh set of outer walls from the roof's wall axes. Any
    /// outer walls a storey already had are replaced.
    /// </summary>
    private void PageInnerWalls_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
    {
      try
      {
        // Beim Zurückgehen findet keine Datenübernahme und UI-Initialisierung statt.

        if (e.PageChangeSource == eWizardPageChangeSource.BackButton)
          return;

        if (mBuilding.mCreateWalls == false)
          return;

        // 1. Innenwände aus WDS holen
        string roofFile = Globals.mStandardPath + "RoofAss/tempRoof.ini";

        BeaverDll.Common.IniFile iniFile = new BeaverDll.Common.IniFile();
        // When the file cannot be read, the storeys and controls keep their previous state.
        if (!iniFile.Read(roofFile))
          return;

        foreach (BeaverDll.Common.IniSection iniSection in iniFile.mSections)
        {
          // 3.3 Dachstyle lesen
          if (iniSection.mName == "Roof")
          {
            mRoofSection = iniSection;

            IniEntry iniEntryName = iniSection.SelectEntry("Name");

            mRoofStyle = new MCppRoof.RoofStyleW();

            // The roof style is read from the file under the name stored in the section and built
            // only when the read succeeds.
            if (mRoofStyle.ReadIniFromFile(roofFile, iniEntryName.entryWerte))
              mRoofStyle.CreateFromIni();

            MCppRoof.RoofWallW wallInfo = mRoofStyle.WallInfo();

            // The wall thickness of the first storey is used for every roof wall.
            mRoofStyle.SetWallInfo(wallInfo.Height, mBuilding.mStoreys[0].WallThick, true, true, true);

            for (int i = 0; i < mRoofStyle.CntWalls(); i++)
            {
              MCppRoof.RoofWallW wall = mRoofStyle.GetWallPtr(i, true);
              wall.CreateWall = true;
              wall.ShowWall = false;
              wall.WallInfPur = true;
            }

            // Only the first section named Roof is used. If none is found, mRoofStyle keeps
            // whatever it held before.
            break;
          }
        }

        // Wenne die Dächerliniene in  die ini gespeichert sind müssen die entsprechenden wände doch erst extra initialissiert werden
        List<BeaverDll.Common.EqRay> wallEqRayList = new List<EqRay>();

        // The wall axes are collected once and shared as a template for every storey below.
        for (int i = 0; i < mRoofStyle.CntWalls(); i++)
        {
          MCppRoof.RoofWallW rWall = mRoofStyle.GetWallPtr(i, true);
          if (rWall != null)
          {
            MCppLink.EqRayW wallEqRay = rWall.GetStr();

            wallEqRayList.Add(new BeaverDll.Common.EqRay(false, wallEqRay.OrgX, wallEqRay.OrgY, wallEqRay.OrgZ, wallEqRay.DirX, wallEqRay.DirY, wallEqRay.DirZ));
          }
        }

        cmBStoreysIW.Items.Clear();
        cboSourceStoreyWalls.Items.Clear();

        // 2. Innenwände neu erzeugen bzw initialiesieren
        for (int i = 0; i < mBuilding.mStoreys.Count; i++)
        {
          WizardStorey storey = mBuilding.mStoreys[i];

          // 2.1 Mantelwände
          storey.mWizWalls = new List<WizardWall>();

          // Every storey gets new EqRay objects built from the endpoints, so its outer-wall axes
          // are separate objects from those of other storeys. mInnerWalls is not touched here.
          foreach (BeaverDll.Common.EqRay eqRay in wallEqRayList)
            storey.mWizWalls.Add(new WizardWall(new BeaverDll.Common.EqRay(eqRay.NewP1, eqRay.NewP2)));

          mBuilding.mStoreys[i] = storey;

          cmBStoreysIW.Items.Add(storey);
          cboSourceStoreyWalls.Items.Add(storey);
        }

        // 3. Control initialisieren     
        cmBStoreysIW.SelectedIndex = cmBStoreysIW.Items.Count - 1;
        cboSourceStoreyWalls.SelectedIndex = cboSourceStoreyWalls.Items.Count - 1;

        dbInnerWallThick.dValue = mBuilding.mStoreys[mBuilding.mStoreys.Count - 1].InnerWallThick;

        if (pBInnerWalls.Image != null)
          pBInnerWalls.Image.Dispose();

        pBInnerWalls.Image = InitInnerWallsImage(mRoofStyle, mBuilding.mStoreys[0],
          pBInnerWalls.Width, pBInnerWalls.Height, -1, null, true);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

     /// <summary>
     /// The four tool modes exclude each other. Switching mode unchecks the other three and drops
     /// any half-drawn wall line and selection, so no state from another mode carries over into the
     /// mouse handlers.
     /// </summary>
     private void btnNewInnerWall_Click(object sender, EventArgs e)
    {
      btnDelInnerWall.Checked = false;
      btnEditInnerWall.Checked = false;
      btnAdjustInnerWall.Checked = false;
      mVertLine = null;
      mSelAper = null;
    }

    private void btnEditInnerWall_Click(object sender, EventArgs e)
    {
      btnDelInnerWall.Checked = false;
      btnNewInnerWall.Checked = false;
      btnAdjustInnerWall.Checked = false;
      mVertLine = null;
      mSelAper = null;
    }

    private void btnAdjustInnerWall_Click(object sender, EventArgs e)
    {
      btnDelInnerWall.Checked = false;
      btnNewInnerWall.Checked = false;
      btnEditInnerWall.Checked = false;
      mVertLine = null;
      mSelAper = null;
    }

    private void btnDeleteInnerWall_Click(object sender, EventArgs e)
    {
      btnNewInnerWall.Checked = false;
      btnEditInnerWall.Checked = false;
      btnAdjustInnerWall.Checked = false;
      mVertLine = null;
      mSelAper = null;
    }

    /// <summary>
    /// Lets the user choose an inner wall type for the selected storey through the plug-in's wall
    /// dialog, stores it on the storey, and refreshes the button text, thickness field and preview.
    /// </summary>
    private void btnInnerWallType_Click(object sender, EventArgs e)
    {
      try
      {
        try
        {
          if (sender == null)
            return;

          btnNewInnerWall.Checked = false;
          btnEditInnerWall.Checked = false;
          btnAdjustInnerWall.Checked = false;
          btnDelInnerWall.Checked = false;

          VelveRix.IHrbWall.IHrbWall cWall = mMdi.PlugInMan.CallWallDefinitionDlg();

          // A null result ends the handler without changing the storey.
          if (cWall == null)
            return;

          // A definition that has only one layer, of type real_finish, is stored as no wall type.
          if (cWall.layers.GetCount() == 1 && cWall.layers.GetItem(0).LayerTyp == VelveRix.IHrbWall.eILayerTypes.real_finish)
          {
            cWall = null;
          }

          WizardStorey currentStorey = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];
          currentStorey.mInnerWall = cWall;
          mBuilding.mStoreys[cmBStoreysIW.SelectedIndex] = currentStorey;

          btnInnerWallType.Text = cWall == null ? mMdi.StrMan.FindStringByKey("WallChoosing") : cWall.WallName;
          dbInnerWallThick.dValue = currentStorey.InnerWallThick;

          if (pBInnerWalls.Image != null)
            pBInnerWalls.Image.Dispose();

          pBInnerWalls.Image = InitInnerWallsImage(mRoofStyle, currentStorey, pBInnerWalls.Size.Width, pBInnerWalls.Size.Height, -1, null, true);
        }
        catch (Exception ex)
        {
          Globals.AddError(ex);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }


    }

    /// <summary>
    /// Clears the wall type of the selected storey and leaves every tool mode off; the inner wall
    /// axes themselves stay.
    /// </summary>
    private void btnResetInnerWalls_Click(object sender, EventArgs e)
    {
      try
      {
        // 1. Altes Wall im Struct löschen
        WizardStorey currentStorey = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];
        currentStorey.mInnerWall = null;
        mBuilding.mStoreys[cmBStoreysIW.SelectedIndex] = currentStorey;

        btnInnerWallType.Text = mMdi.StrMan.FindStringByKey("WallChoosing");

        btnNewInnerWall.Checked = false;
        btnEditInnerWall.Checked = false;
        btnAdjustInnerWall.Checked = false;
        btnDelInnerWall.Checked = false;

      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }

    }

    /// <summary>
    /// Copies the inner wall axes of the source storey into the selected storey. Nothing happens
    /// when both are the same storey or the source has no inner walls, and a message appears when
    /// the target already has inner walls.
    /// </summary>
    private void btnTakeOverInnerWalls_Click(object sender, EventArgs e)
    {
      try
      {
        if (cboSourceStoreyWalls.SelectedIndex == cmBStoreysIW.SelectedIndex)
          return;

        WizardStorey sourceStorey = mBuilding.mStoreys[cboSourceStoreyWalls.SelectedIndex];

        if (sourceStorey.mInnerWalls == null || sourceStorey.mInnerWalls.Count == 0)
          return;

        WizardStorey destStorey = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];

        if (destStorey.mInnerWalls != null && destStorey.mInnerWalls.Count != 0)
        {
          MessageBoxEx.Show("Es sind bereits Innenwände im Zielstockwerk vorhanden", "",
            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return;
        }


        destStorey.mInnerWalls = new List<WizardWall>();

        for (int i = 0; i < sourceStorey.mInnerWalls.Count; i++)
        {
          WizardWall wall = sourceStorey.mInnerWalls[i];
          // Each source axis is wrapped in a new WizardWall; the source storey's list itself is
          // not shared.
          destStorey.mInnerWalls.Add(new WizardWall(wall.mAxis));
        }

        mBuilding.mStoreys[cmBStoreysIW.SelectedIndex] = destStorey;

        if (pBInnerWalls.Image != null)
          pBInnerWalls.Image.Dispose();

        pBInnerWalls.Image = InitInnerWallsImage(mRoofStyle, mBuilding.mStoreys[cmBStoreysIW.SelectedIndex],
          pBInnerWalls.Size.Width, pBInnerWalls.Size.Height, -1, null, true);

        btnEditInnerWall.Checked = btnDelInnerWall.Checked = btnNewInnerWall.Checked = btnAdjustInnerWall.Checked = false;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Redraws the preview and wall-type text for the newly selected storey, unchecks the new, edit
    /// and delete modes and drops the current selection.
    /// </summary>
    private void cmBStoreysIW_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (pBInnerWalls.Image != null)
        pBInnerWalls.Image.Dispose();

      pBInnerWalls.Image = InitInnerWallsImage(mRoofStyle,
        mBuilding.mStoreys[cmBStoreysIW.SelectedIndex],
        pBInnerWalls.Size.Width, pBInnerWalls.Size.Height, -1, null, true);

      if (mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mInnerWall == null)
        btnInnerWallType.Text = mMdi.StrMan.FindStringByKey("WallChoosing");
      else
        btnInnerWallType.Text = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].InnerWallName;

      btnEditInnerWall.Checked = btnDelInnerWall.Checked = btnNewInnerWall.Checked = false;
      mSelAper = null;
    }

    /// <summary>
    /// Redraws a hover preview for the active mode. GetSelWallLineIndex returns an index into a
    /// combined list: indices below mWizWalls.Count are outer walls, higher ones are inner walls.
    /// Example: with 4 outer walls, index 5 is inner wall 1.
    /// </summary>
    private void pBInnerWalls_MouseMove(object sender, MouseEventArgs e)
    {
      try
      {
        // While dimension or edit controls sit on the picture box, hover and click editing stay
        // paused.
        if (pBInnerWalls.Controls.Count != 0)
          return;

        int wallLineindex = -1;

        VecXY p = new VecXY(e.X, e.Y);
        bool drawDimension = false;

        // Before the first click, the nearest outer wall line within 100 is highlighted.
        // Afterwards, the end of mVertLine follows the mouse projected onto that line, and it
        // moves only when the new point is more than 10 away from the current end.
        if (btnNewInnerWall.Checked)
        {
          if (pBInnerWalls.Controls.Count != 0)
            return;

          // Holen der generellen Geraden
          if (mVertLine == null)
          {
            mSelAper = null;
            drawDimension = true;
            wallLineindex = GetSelWallLineIndex(p, 100.0);
          }
          else
          {
            if (mSelAper != null)
              wallLineindex = mSelAper.mKey;

            double ratio;
            double factor = 0;
            VecXY newRayP1 = VecXY.GetSounderPoint(mVertLine.mP1, mVertLine.mP2, p, out ratio, ref factor);

            if (newRayP1.GetDistanceTo(mVertLine.mP2) > 10)
              mVertLine = new LineXY(mVertLine.mP1, newRayP1);
          }
        }
        else if (btnDelInnerWall.Checked)
        {
          mVertLine = null;
          mSelAper = null;
          wallLineindex = GetSelWallLineIndex(p, 100.0);

          // Deleting and editing target inner walls only, so a hit on an outer wall is not
          // highlighted.
          if (wallLineindex < mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count)
            wallLineindex = -1;

          drawDimension = true;
        }
        else if (btnEditInnerWall.Checked)
        {
          // Once an inner wall has been chosen for editing, hovering no longer changes the
          // selection.
          if (mSelAper != null && mSelAper.mValue != -1)
            return;

          mSelAper = null;
          wallLineindex = GetSelWallLineIndex(p, 100.0);

          if (wallLineindex < mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count)
            wallLineindex = -1;

          drawDimension = true;
        }
        else if (btnAdjustInnerWall.Checked)
        {
          // In adjust mode the value of mSelAper holds the inner wall chosen by the first click
          // and survives each hover; the key holds the hovered target wall.
          int innerWallIndex = -1;
          if (mSelAper != null)
            innerWallIndex = mSelAper.mValue;

          mSelAper = null;
          wallLineindex = GetSelWallLineIndex(p, 100.0);

          // Bei Innenwänden wird der Value für SelAper benutzt. Liegt also das Ergebnis der Selektion
          // im gültigen Bereich wird dervalue hier im SelAper zwischengespeichert

          if (innerWallIndex != -1)
          {
            // Ausserhalb der Schleife weil sonst bei nichtfinden wieder resettet wird
            if (wallLineindex - mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count != innerWallIndex)
              mSelAper = new KeyValue<int, int>(wallLineindex, innerWallIndex);
            else
            {
              mSelAper = new KeyValue<int, int>(-1, innerWallIndex);
              wallLineindex = -1;
            }
          }
          else
          {
            if (wallLineindex < mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count)
              wallLineindex = -1;
          }

          drawDimension = true;
        }

        if (pBInnerWalls.Image != null)
          pBInnerWalls.Image.Dispose();

        pBInnerWalls.Image = InitInnerWallsImage(mRoofStyle,
          mBuilding.mStoreys[cmBStoreysIW.SelectedIndex],
          pBInnerWalls.Width, pBInnerWalls.Height,
          wallLineindex, p, drawDimension);

        // In every mode except adjust, the highlighted line is remembered as the key with no inner
        // wall attached.
        if (wallLineindex != -1 && !btnAdjustInnerWall.Checked)
          mSelAper = new KeyValue<int, int>(wallLineindex, -1);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Performs the click action of the active mode: a right click cancels every mode, while a left
    /// click starts or finishes a new wall, deletes, picks a wall for editing, or trims an inner
    /// wall against another wall.
    /// </summary>
    private void pBInnerWalls_MouseUp(object sender, MouseEventArgs e)
    {
      try
      {
        if (pBInnerWalls.Controls.Count != 0)
          return;

        if (e.Button == MouseButtons.Right)
        {
          mSelAper = null;
          btnNewInnerWall.Checked = false;
          btnDelInnerWall.Checked = false;
          btnEditInnerWall.Checked = false;
          btnAdjustInnerWall.Checked = false;

          if (pBInnerWalls.Image != null)
            pBInnerWalls.Image.Dispose();

          pBInnerWalls.Image = InitInnerWallsImage(mRoofStyle, mBuilding.mStoreys[cmBStoreysIW.SelectedIndex],
            pBInnerWalls.Size.Width, pBInnerWalls.Size.Height, -1, null, true);

          return;
        }

        int wallLineindex = -1;
        VecXY p = new VecXY(e.X, e.Y);

        // The first click projects the point onto the nearest outer wall line and starts mVertLine
        // there, perpendicular to that wall. The second click fixes the end and creates the wall.
        if (btnNewInnerWall.Checked)
        {
          // Holen der generellen Geraden
          if (mVertLine == null)
          {
            mSelAper = null;
            wallLineindex = GetSelWallLineIndex(p, 100.0);

            if (wallLineindex == -1)
              return;

            KeyValuePair<LineXY, List<LineXY>> wallLineAper = mWallLines[wallLineindex];

            double ratio;
            double factor = 0;
            VecXY newRayP1 = VecXY.GetSounderPoint(wallLineAper.Key.mP1, wallLineAper.Key.mP2, p, out ratio, ref factor);

            mVertLine = new LineXY(newRayP1, newRayP1 + wallLineAper.Key.GetVerticalDir());

            mSelAper = new KeyValue<int, int>(wallLineindex, -1);
          }
          else
          {
            WizardStorey currentStorey = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];

            double ratio, factor;
            factor = 0;

            VecXY newP2 = VecXY.GetSounderPoint(mVertLine.mP1, mVertLine.mP2, p, out ratio, ref factor);
            // Picture coordinates become model coordinates by removing the image offset, dividing
            // by mFactor and flipping y. Example: mFactor 0.5, offset (100,300) and pixel
            // (150,200) give (100,200).
            VecXY p1 = new VecXY((mVertLine.mP1.X - mMoveOnImage.X) / mFactor, -(mVertLine.mP1.Y - mMoveOnImage.Y) / mFactor);
            VecXY p2 = new VecXY((newP2.X - mMoveOnImage.X) / mFactor, -(newP2.Y - mMoveOnImage.Y) / mFactor);
            EqRay newWallLine = new EqRay(true, p1, p2);

            // The wall is adjusted against the outer wall where drawing started, before it is
            // stored.
            AdjustInnerWallToOuter(mSelAper.mKey, newWallLine);

            WizardWall newWall = new WizardWall(newWallLine);

            if (currentStorey.mInnerWalls == null)
              currentStorey.mInnerWalls = new List<WizardWall>();

            currentStorey.mInnerWalls.Add(newWall);
            mBuilding.mStoreys[cmBStoreysIW.SelectedIndex] = currentStorey;

            // The selection now pairs the outer wall nearest the new wall's origin with the new
            // inner wall's index, and the dimension controls created next pause the mouse editing
            // above.
            mSelAper.mKey = GetOuterWallIndex(newWall);
            mSelAper.mValue = currentStorey.mInnerWalls.Count - 1;

            ClearControls(pBInnerWalls.Controls);
            CreateInnerWallDimensionAndControls(true);
            ShowLengthAndAngleInnerWalls(false);
          }
        }

        if (btnDelInnerWall.Checked)
        {
          mVertLine = null;
          mSelAper = null;
          // Clicks use a wider tolerance (200) than hovering (100). The combined index is
          // converted to an index into mInnerWalls before removal.
          wallLineindex = GetSelWallLineIndex(p, 200.0);

          if (wallLineindex < mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count)
            wallLineindex = -1;
          else
            wallLineindex -= mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count;

          if (wallLineindex != -1)
          {
            // Ist ein InnenWand gfnden worden
            WizardStorey currentStorey = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];
            currentStorey.mInnerWalls.RemoveAt(wallLineindex);
            mBuilding.mStoreys[cmBStoreysIW.SelectedIndex] = currentStorey;
          }
        }

        if (btnEditInnerWall.Checked)
        {
          mVertLine = null;
          mSelAper = null;
          wallLineindex = GetSelWallLineIndex(p, 200.0);

          if (wallLineindex < mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count)
            wallLineindex = -1;

          if (wallLineindex != -1)
          {
            WizardWall wall = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].GetWizardWall(wallLineindex);
            int outerWallIndex = GetOuterWallIndex(wall);

            // The key holds the outer wall the inner wall starts from and the value holds the
            // inner index, for the dimension controls created below.
            mSelAper = new KeyValue<int, int>(outerWallIndex, wallLineindex - mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count);

            // Neue Dimensionen
            pBInnerWalls.Image = InitInnerWallsImage(mRoofStyle, mBuilding.mStoreys[cmBStoreysIW.SelectedIndex],
              pBInnerWalls.Size.Width, pBInnerWalls.Size.Height, -1, null, true);

            CreateInnerWallDimensionAndControls(true);
            ShowLengthAndAngleInnerWalls(false);
          }
        }

        // The first click chooses an inner wall, stored as (-1, inner index). The second click
        // chooses the wall to trim against, and the chosen inner wall's nearer end is moved onto
        // that wall's nearer face.
        if (btnAdjustInnerWall.Checked)
        {
          int innerWallIndex = -1;
          if (mSelAper != null)  // Zur Sicherheit, normalerweise niemals mSelAper=null
            innerWallIndex = mSelAper.mValue;

          mSelAper = null;
          wallLineindex = GetSelWallLineIndex(p, 200.0);
          if (innerWallIndex == -1)
          {
            // A first click on an outer wall gives (-1, -1), so the next click is treated as a
            // first click again.
            if (wallLineindex < mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count)
              wallLineindex = -1;
            else
              wallLineindex -= mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mWizWalls.Count;

            // Dach und innenwand angewählt -> nur Innenwand auswählen
            mSelAper = new KeyValue<int, int>(-1, wallLineindex);
          }

          if (innerWallIndex != -1 && wallLineindex != -1)
          {
            // 1.Seite verschieben bzw herausfinden  // 2. Adjusten

            double thick = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].GetWallThick(wallLineindex);
            thick *= mFactor;

            LineXY wall = LineXY.LineMoveParallel(mWallLines[wallLineindex].Key, thick);

            // festlegung welche Kante angepasst werden soll
            double dis1 = VecXY.GetDistanePointLine(wall.mP1, wall.mP2, p);
            double dis2 = VecXY.GetDistanePointLine(mWallLines[wallLineindex].Key.mP1, mWallLines[wallLineindex].Key.mP2, p);

            WizardWall storeyWall = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].GetWizardWall(wallLineindex);
            WizardWall storeyInnerWall = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].mInnerWalls[innerWallIndex];

            EqRay lineToSet = storeyWall.mAxis;

            // When the offset face is nearer, the model axis is moved parallel by the unscaled
            // thickness to reach that face.
            if (Math.Abs(dis1) < Math.Abs(dis2))
              lineToSet = EqRay.MoveParallelXY(lineToSet.Org, lineToSet.Dir, -mBuilding.mStoreys[cmBStoreysIW.SelectedIndex].GetWallThick(wallLineindex));


            // Parallel lines give no intersection, and the adjustment is abandoned.
            VecXYZ innerWallCutPoint = EqRay.InterSectionTwoRays(lineToSet, storeyInnerWall.mAxis);

            // Abbruch nicht ausreichend vorhende Winkelinformationen
            if (innerWallCutPoint == null)
            {
              mSelAper = null;
              return;
            }

            // The end nearer the cut point is replaced. Example: axis (0,0)-(5,0) and cut (6,0)
            // have distances 6 and 1, so the axis becomes (0,0)-(6,0).
            if (innerWallCutPoint.GetDistanceTo(storeyInnerWall.mAxis.Org) < innerWallCutPoint.GetDistanceTo(storeyInnerWall.mAxis.NewP2))
              storeyInnerWall.mAxis = new EqRay(true, innerWallCutPoint, storeyInnerWall.mAxis.NewP2);
            else
              storeyInnerWall.mAxis = new EqRay(true, storeyInnerWall.mAxis.Org, innerWallCutPoint);

            WizardStorey object2Change = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];
            object2Change.mInnerWalls[innerWallIndex] = storeyInnerWall;
            mBuilding.mStoreys[cmBStoreysIW.SelectedIndex] = object2Change;

            mSelAper = null;
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    } 

    /// <summary>
    /// Finds the outer wall of the selected storey that the inner wall's axis starts from: among
    /// intersections lying on an outer wall axis (within 0.001) and nearer the inner wall's origin
    /// than its end, it picks the one closest to the origin. Returns -1 when there is no match or
    /// after a logged error.
    /// </summary>
    private int GetOuterWallIndex(WizardWall innerWall)
    {
      try
      {
        WizardStorey storey = mBuilding.mStoreys[cmBStoreysIW.SelectedIndex];

        // 10E15 equals 1e16, far larger than any real distance, so the first qualifying wall
        // always replaces it.
        double mindis = 10E15;
        int index = -1;

        for (int wallIndex = 0; wallIndex < storey.mWizWalls.Count; wallIndex++)
        {
          VecXYZ crossPoint = EqRay.InterSectionTwoRays(innerWall.mAxis, storey.mWizWalls[wallIndex].mAxis);
          if (crossPoint != null && storey.mWizWalls[wallIndex].mAxis.IsPointOn(crossPoint, 0.001))
          {
            if (innerWall.mAxis.Org.GetDistanceTo(crossPoint) > innerWall.mAxis.NewP2.GetDistanceTo(crossPoint))
              continue;

            if (mindis > innerWall.mAxis.Org.GetDistanceTo(crossPoint))
            {
              mindis = innerWall.mAxis.Org.GetDistanceTo(crossPoint);
              index = wallIndex;
            }
          }
        }

        return index;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }

      return -1;
    } 
    #endregion

    #endregion
  }
}
