/*
 * Lets the user place a text caption (Obj2DCaption) in a 2D view, with text built from the element
 * they pick. The constructor picks the initial text and status prompts from the list type and
 * calls SetStep1, which waits for a start point. A click, or the return from a selection
 * subcommand, leads to SetStep2. SetStep2 fills mTexte from NcTree attributes of the picked
 * element, from the area of a picked surface, or from a single name or radius string, depending on
 * mListType. SetStep3 opens CaptionDlg, adds a clone of the label with undo, and then either ends
 * the command or starts again at step 1. mStep, mLabel, mTexte and the NcTree's current node are
 * shared by all steps; many reads depend on which node was made current just before them.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;
using System.IO;

using Beaver.Commands;
using Beaver.Commands.Measure;
using VelveRix;
using BeaverDll;
using WW.Cad.Model;
using MCppLink;
using System.Runtime.Serialization.Formatters.Binary;
using BeaverDll.MeasureUtils;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using BeaverRes;
using System.Security.Cryptography;
using Beaver.Common;
using DevComponents.DotNetBar.Metro.ColorTables;
using System.Windows.Forms.Design;
using DevComponents.DotNetBar;



namespace Beaver.Commands.Text
{
public class CmdLineText : Beaver.Commands.Measure.CmdHowMeasureChainBase

{
  /// <summary>
  /// Caption lines. The legend branches of SetStep2 append lines top-down and reverse the
  /// collection before handing it to mLabel; list types get the collection from mHelper instead.
  /// </summary>
  private BeaverDll.Common.stringCollection mTexte;
  /// <summary>
  /// Caption being placed and previewed. Mouse moves keep updating its origin and placement points,
  /// and SetStep3 adds a clone, so this instance stays live between placements.
  /// </summary>
  private BeaverDll.View2D.Obj2DCaption mLabel;
  /// <summary>
  /// Width read from "WY" by LookForSolidAttributes for picture and arc elements; solidString87
  /// appends it to the name. SetStep1 zeroes it only in the legend branch.
  /// </summary>
  private double mSolidWidht;
  private double mSolidHeight;
  /// <summary>
  /// Toggled by Space in OnContainerKeyUp. While the connection line is on and this is off, the
  /// start point sets the line's origin; in every other case it sets the label's placement point
  /// directly.
  /// </summary>
  private bool mShowUnderline;
  /// <summary>
  /// Selects the text SetStep2 builds, whether SetStep1 installs a pick filter, and whether
  /// SetStep3 ends the command or restarts at step 1.
  /// </summary>
  private eListType mListType;
  /// <summary>
  /// Created only for listText, claddingText and curveSheetText; dlg_DoRefresh does nothing while
  /// this is null.
  /// </summary>
  private ListTextHelper mHelper;
  /// <summary>
  /// First surface of the first box in the model cache, captured in ReturnToParentCmd;
  /// legendTextArea uses it for area and perimeter. When it stays null, that branch writes only the
  /// name line.
  /// </summary>
  private BeaverDll.View3D.XModel.SolidTesselSurface sur;
  /// <summary>
  /// Localized sample text, used as the default caption when nothing more specific is found.
  /// </summary>
  private string mMuster = "";
  /// <summary>
  /// Name of the picked solid, set by LookForSolidAttributes. When it is non-empty, the plain
  /// branch of SetStep2 asks solidString87 for the text instead of using the sample text.
  /// </summary>
  private string mSolidName = "";

  /// <summary>
  /// Puts the command back to waiting for a start point. For legend types it clears the text,
  /// creates a fresh caption and replaces the pick filter with a list of machine numbers, so only
  /// those nodes can be picked. It then clears highlighted boxes and preview objects, enables
  /// picking and sets mStep to 1. It is called from the constructor, after each placement for
  /// non-list types, and on a right-click step back.
  /// </summary>
  override protected void SetStep1()

  {
    if (mListType == eListType.legendText || mListType == eListType.legendTextArea)
    {
      // Starts each legend with an empty collection, so lines from the previous legend do not
      // carry over into the next one.
      mTexte = new BeaverDll.Common.stringCollection();
      mTexte.Reverse();
      
      // Legend captions always get a connection line. The text index and colour come from
      // CaptionDlg's static fields, so the values last chosen in the dialog carry over to the next
      // label.
      mLabel = new BeaverDll.View2D.Obj2DCaption(null, null, mTexte, 81011);
      mLabel.mShowConnectionLine = true;
      // mTextInd and the colours are copied from the dialog's statics each time the caption is
      // recreated.
      mLabel.mTextInd = Beaver.Forms.CaptionDlg.mTextIndex;
      mLabel.mEdgeColor = mLabel.mFillColor = Beaver.Forms.CaptionDlg.mForeColor;

      mSolidName = "";
      mSolidWidht = 0;
      mSolidHeight = 0;

      // A new collection replaces any earlier filter, so filters from other commands do not add
      // up. Each loop bound is half-open; for example, the first loop adds 80399 through 80449,
      // which is 51 numbers.
      mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
      //Bauteil
      for (int n = 80399; n < 80450; n++)
      {
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(n);
      }
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10029);
      //BlockWand
      for (int n = 40000; n < 40009; n++)
      {
        // Adds 40000 through 40008, nine numbers.
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(n);
      }
      //BlockWand
      for (int n = 90000; n < 90006; n++)
      {
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(n);
      }
      //BlockDecke
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010);

      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(70010);// Balken
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(70021);// Plate

      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80265);// Kurventafel: Tafel
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80512);// Dachknick: Dach
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80217);// FreierTrennGiebelKörper: TeilungFlaeche

      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10501); // PolygonBrick30
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502); // PolygonPlate
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10503); // Teilungsfläche
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10504); // PolygonBrick17,5

      for (int n = 90000; n < 90006; n++) // Sperrholz, Sichparkett, Ständerwerkzeug, Tetra, Polygon, BeamHybrid
      {
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(n);
      }

      // Adds 10120 through 10149, thirty numbers.
      for (int n = 10120; n < 10150; n++)
      {
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(n);
      }

    }
    // Removes box highlights and preview objects left by the previous step or placement, so
    // nothing from an earlier pick stays drawn.
    Mdi.view.ClearBoxes();
    Mdi.view.ClearRunningObjs();

    // mStep is read by OnContainerMouseMove, OnContainerClick and getStepText, so it must be set
    // before ShowCurrendStatus runs.
    mStep = 1;
    // Picking stays on until SetStep2 finishes building the text.
    Globals.mPickEnable = true;


    // Picks whole box elements rather than single points or edges.
    mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.PickTypeBoxElement;

    if (mListType == eListType.legendTextArea)
    {
      // For area legends, the click is handled by a selection subcommand on a flat box. When that
      // subcommand finishes, control comes back through OnCmdComeBack and ReturnToParentCmd, which
      // continues with SetStep2.
      HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.boxFlach, 1);
    }
    ShowCurrendStatus();

  }

  /// <summary>
  /// Sets up the status texts and the initial text before the first step. With a connection line,
  /// step 1 asks for a start point and step 2 for the placement; without one, step 1 asks for the
  /// placement directly. Legend types then replace the step-1 prompt with a selection prompt.
  /// </summary>
  public CmdLineText(

     CmdMdiBase parentCmd, bool showConnectionLine, eListType type)

     : base(parentCmd)
  {
    mTextFunction = mMdiParent.StrMan.FindStringByKey("Beschrift-Texteing");

    // Without a connection line, mTextStep2 keeps whatever value the base class gave it.
    if (showConnectionLine)
    {
      mTextStep1 = mMdiParent.StrMan.com.Start_Pt_Set;
      mTextStep2 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
    }
    else
    {
      mTextStep1 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
    }

    mMuster = mMdiParent.StrMan.FindStringByKey("Mustertext");

    // Only the three list-like types get a ListTextHelper; every other type starts with the single
    // sample line.
    if (type == eListType.listText || type == eListType.claddingText || type == eListType.curveSheetText)
    {
      mHelper = new ListTextHelper(mMdiParent, type);
      // The helper builds the first text here. dlg_DoRefresh later rebuilds it with false.
      mTexte = mHelper.CreateListText(true);
    }
    else
    {
      mTexte = new BeaverDll.Common.stringCollection(mMuster);
    }

    // These prompts override the ones set above, whatever showConnectionLine was.
    if (type == eListType.legendText)
    {
      mTextStep1 = mMdiParent.StrMan.sel.BauT_Sel;
    }
    else if (type == eListType.legendTextArea)
    {
      mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelPlate");
    }

    // Must be assigned before the SetStep1 call below, which branches on it.
    mListType = type;

    // For legend types, SetStep1 replaces this caption with one whose connection line is always
    // on. The showConnectionLine argument therefore lasts only for the other types.
    mLabel = new BeaverDll.View2D.Obj2DCaption(null, null, mTexte, 81011);
    mLabel.mShowConnectionLine = showConnectionLine;
    mLabel.mTextInd = Beaver.Forms.CaptionDlg.mTextIndex;
    mLabel.mEdgeColor = mLabel.mFillColor = Beaver.Forms.CaptionDlg.mForeColor;

    SetStep1();
  }

  /// <summary>
  /// A finished subcommand, such as the CmdHowSelectOnClick from SetStep1, hands control back here.
  /// </summary>
  public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
  {
    ReturnToParentCmd(sender, cmdArgs);
  }

  /// <summary>
  /// Continues after a selection subcommand. It takes the cursor point as the start point and
  /// positions the preview the same way as step 1 of OnContainerMouseMove. It then takes the tree
  /// id from the finished command and captures the first surface of the first cached box. SetStep2
  /// runs only when that box is a SolidTesselObj with at least one surface. Exceptions are logged,
  /// and the command stays in its current step.
  /// </summary>
  public override void ReturnToParentCmd(ChildViewBase sender, CmdMdiBase cmdArgs)
  {
    try
    {
      // In step 1 the point is snapped through the picked object's partial graphics, and mGraphic
      // is set as a side effect.
      GetRunningPoint(ref mStartPoint);

      if (mStartPoint != null)
      {
        // Same rule as in OnContainerMouseMove: with a connection line and no underline, the point
        // is the line's origin; otherwise it places the label and the label is added to the
        // running objects at once.
        if (mLabel.mShowConnectionLine && !mShowUnderline)
        {
          mLabel.mOriginPoint = new VecXY(mStartPoint);
        }
        else
        {
          mLabel.mPlacePoint = new VecXY(mStartPoint);
          mLabel.DrawLines = null;
          mChildView.graphics2D.
             theRunningObjs.Add(mLabel);
        }
      }

      // The picked tree id from the subcommand is what the legend branches of SetStep2 walk up
      // from.
      mCurrentTreeID = cmdArgs.mCurrentTreeID;

      // The as-cast yields null for any other box type, which skips SetStep2 without an exception.
      SolidTesselObj solid = mMdiParent.D3DModelCache.boxCollection[0] as SolidTesselObj;
      if (solid != null && solid.mSurfaces.Count >= 1)
      {
        sur = solid.mSurfaces[0];
        SetStep2();
      }
    }
    catch (Exception e)
    {
      Globals.AddError(e);
    }
  }


  /// <summary>
  /// Builds the caption text for the picked element. Without a connection line it goes straight to
  /// SetStep3. Otherwise it clears the placement point, enters step 2 and reads solid attributes.
  /// It then fills mTexte by list type: legend text from the first matching ancestor of the pick,
  /// area text from sur, or a single radius, name or sample line. An empty result falls back to a
  /// material and name line. The text is assigned to the label and picking is turned off. A parse
  /// or lookup exception is logged and skips the assignment to mLabel.
  /// </summary>
  protected override void SetStep2()

  {
    // Any Double.Parse or bool.Parse below throws on a missing or malformed attribute; the catch
    // at the end logs it.
    try
    {
      mVisualAngles = mChildView.GetVisualAngles();
      // Without a connection line, the start point already placed the label, so there is no
      // placement step.
      if (!mLabel.mShowConnectionLine)
      {
        SetStep3();
      }
      else
      {
        // Cleared so that a step-2 click proceeds to SetStep3 only after a mouse move has set a
        // new placement point.
        mPlacePoint = null;

        // Step 2 makes OnContainerMouseMove move the label's placement point while the origin
        // stays fixed.
        mStep = 2;


        // Fills mSolidName, mSolidWidht and mSolidHeight from the picked 2D object; only the plain
        // branch and solidString87 use them.
        LookForSolidAttributes();


        // The legend branch tests ancestor types in this order: tWall, tBlockWall, tRoofSurface,
        // tCC_BASE, tPolygonSolid. The first one found wins.
        if (mListType == eListType.legendText)
        {
          mTexte = new BeaverDll.Common.stringCollection();
          // A positive id means the pick lies under a tWall node. The following else-if branches
          // use currentTreeID rather than mCurrentTreeID.
          int rootId = mMdiParent.NcTree.NODE_FindParent(

             mCurrentTreeID, (int)eData.tWall);
          // The NcTree has a current node. Calls without an explicit id, such as NODE_GetName()
          // and NODE_ClientFind, read from it, so the SetCurrent and SetAsCurrent calls must stay
          // in this order.
          if (rootId > 0)
          {
            // Wall

            mMdiParent.NcTree.NODE_SetCurrent(rootId);

            // Client 0 of the wall node is kept as the list in which the purlin nodes are
            // searched. Client 1 replaces mCurrentTreeID; it becomes current at 264, and its
            // parent supplies the pitch and rafter attributes.
            int clientList = mMdiParent.NcTree.NODE_ClientGetID(0);
            mCurrentTreeID = mMdiParent.NcTree.NODE_ClientGetID(1);

            // Suffix appended to the parent's name. It becomes 2 only when the parent's machine
            // number is 80111 or 80113 and the node two levels up differs from the parent's client
            // 0; otherwise it stays 1.
            int draufUnten = 1;
            int parent = mMdiParent.NcTree.NODE_GetParentID(rootId, 3);
            // NODE_GetParentID(rootId, 3) reaches the node three levels above the wall node; its
            // machine number decides whether the suffix check runs.
            if (80111 == mMdiParent.NcTree.NODE_GetMachineNumber(parent) || 80113 == mMdiParent.NcTree.NODE_GetMachineNumber(parent))
            {
              int grandparent = mMdiParent.NcTree.NODE_GetParentID(rootId, 2);
              mMdiParent.NcTree.NODE_SetCurrent(parent);
              if (grandparent != mMdiParent.NcTree.NODE_ClientGetID(0))
                draufUnten = 2;
            }
            // The parent is made current so that NODE_GetName below returns its name.
            mMdiParent.NcTree.NODE_SetCurrent(parent);



            // First legend line, for example a parent named "A" with suffix 2 gives "A.2".
            mTexte.Add(mMdiParent.NcTree.NODE_GetName() + "." + draufUnten);

            // From here, NODE_GetParentID() without an argument refers to the parent of this node,
            // where Pitch, WithRafter, the rafter sizes and Material are read.
            mMdiParent.NcTree.NODE_SetAsCurrent(mCurrentTreeID);
            // Dach

            if (mMdiParent.mProject.mLegendeSettings.bRoofAngel)
            {
              // The Pitch string is parsed only in percent mode. Otherwise it is shown as stored,
              // followed by a degree sign.
              string sNeig = mMdiParent.NcTree.NODE_AttribGet("Pitch", mMdiParent.NcTree.NODE_GetParentID());
              // The angle unit comes from the project's length-unit dialog defaults.
              if (mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.Percentage)
              {
                mTexte.Add(
                  mMdiParent.StrMan.FindStringByKey("Dachneigung") + ": " + ProjectData.ConvertAngelToPCString(Double.Parse(sNeig), true));
              }
              else
              {
                mTexte.Add(
                  mMdiParent.StrMan.FindStringByKey("Dachneigung") + ": " + sNeig + "°");
              }
            }
            // The rafter size line is written only when WithRafter reads "true", compared in lower
            // case, so "True" also matches.
            if (mMdiParent.mProject.mLegendeSettings.bRoofDimension)
              if (mMdiParent.NcTree.NODE_AttribGet("WithRafter", mMdiParent.NcTree.NODE_GetParentID()).ToLower() == "true")
              {
                mTexte.Add(
                  mMdiParent.StrMan.FindStringByKey("Sparren") + ": " +
                  ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("RafterWidth", mMdiParent.NcTree.NODE_GetParentID())), false) +
                  "/" +
                  ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("RafterHeight", mMdiParent.NcTree.NODE_GetParentID())), false));
              }
            // The material pattern used throughout this branch: when dimension lines are off, a
            // new "label: " line is started; when they are on, "; " is appended to the last line.
            // The material text then goes on the end of that line.
            if (mMdiParent.mProject.mLegendeSettings.bRoofMaterial)
            {
              // With dimensions on, the material joins the last line in the collection, whichever
              // line that is.
              if (!mMdiParent.mProject.mLegendeSettings.bRoofDimension)
              {
                mTexte.Add(mMdiParent.StrMan.FindStringByKey("Sparren") + ": ");
              }
              else
              {
                mTexte[mTexte.Count - 1] += "; ";
              }

              // mTexte[Count - 1] is the line just started or the dimension line, so material and
              // size end up on one line, for example "<label>: 8/20; <material>".
              mTexte[mTexte.Count - 1] += mMdiParent.NcTree.NODE_AttribGet("Material", mMdiParent.NcTree.NODE_GetParentID());
            }

            // Pfette
            int nPurlin = mMdiParent.NcTree.NODE_GetClientIDs(clientList, (int)eData.tPurlin, (int)eData.tPurlin).ItemVal(0);
            // nPurlin is the first tPurlin client id under the client list; a value above 0 means
            // one was found.
            if (mMdiParent.mProject.mLegendeSettings.bRoofDimension)
              if (nPurlin > 0)
              {
                mTexte.Add(
                         mMdiParent.StrMan.FindStringByKey("infPurlin") + ": " +
                         ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Width", nPurlin)), false) + "/" +
                         ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Height", nPurlin)), false));
              }
            if (mMdiParent.mProject.mLegendeSettings.bRoofMaterial)
            {
              // The purlin material is added only when the attribute is non-null and non-empty.
              if (nPurlin > 0)
              {
                string sTVal = mMdiParent.NcTree.NODE_AttribGet("Material", nPurlin);
                if (sTVal != null)
                  if (sTVal.Length > 0)
                  {
                    if (!mMdiParent.mProject.mLegendeSettings.bRoofDimension)
                    {
                      mTexte.Add(mMdiParent.StrMan.FindStringByKey("infPurlin") + ": ");
                    }
                    else
                    {
                      mTexte[mTexte.Count - 1] += "; ";
                    }

                    mTexte[mTexte.Count - 1] += sTVal;


                  }
              }
            }


            // Pfette
            mMdiParent.NcTree.NODE_SetAsCurrent(clientList);
            // Searched under the client list, which is made current on the line before.
            int nPurlins = mMdiParent.NcTree.NODE_ClientFind("Purlins");
            if (mMdiParent.mProject.mLegendeSettings.bRoofDimension)
              if (nPurlins > 0)
              {
                longArrayW tryPurlinArray = mMdiParent.NcTree.BOUGH_GetTreeIDArray(nPurlins, (int)eData.tPurlin, (int)eData.tPurlin);
                // With several purlins, each gets a line numbered from 0, for example "<purlin>0:
                // 12/16" and "<purlin>1: 12/16". With one, a single unnumbered line is written,
                // and only when its Width attribute is not blank.
                if (tryPurlinArray.Count > 1)
                {
                  for (int i = 0; i < tryPurlinArray.Count; i++)
                  {
                    mTexte.Add(
                                 mMdiParent.StrMan.FindStringByKey("purlin") + i + ": " +
                                 ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Width", tryPurlinArray.ItemVal(i))), false) + "/" +
                                 ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Height", tryPurlinArray.ItemVal(i))), false));
                  }
                }
                else if (mMdiParent.NcTree.NODE_AttribGet("Width", tryPurlinArray.ItemVal(0)) != null && mMdiParent.NcTree.NODE_AttribGet("Width", tryPurlinArray.ItemVal(0)).Trim() != "")
                  mTexte.Add(
                          mMdiParent.StrMan.FindStringByKey("purlin") + ": " +
                          ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Width", tryPurlinArray.ItemVal(0))), false) + "/" +
                          ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Height", tryPurlinArray.ItemVal(0))), false));
              }
            // Reads Material from the Purlins node itself, not from the individual purlins.
            if (mMdiParent.mProject.mLegendeSettings.bRoofMaterial)
            {
              string sTVal = mMdiParent.NcTree.NODE_AttribGet("Material", nPurlins);
              if (sTVal != null)
                if (sTVal.Length > 0)
                {
                  if (!mMdiParent.mProject.mLegendeSettings.bRoofDimension)
                  {
                    mTexte.Add(mMdiParent.StrMan.FindStringByKey("purlin") + ": ");
                  }
                  else
                  {
                    mTexte[mTexte.Count - 1] += "; ";
                  }

                  mTexte[mTexte.Count - 1] += sTVal;


                }
            }



            // FirstPfette
            int nFirstPurlin = mMdiParent.NcTree.NODE_ClientFind("RidgePurlin");
            // The ridge purlin line needs both the setting and a non-blank Width attribute.
            if (mMdiParent.mProject.mLegendeSettings.bRoofDimension)
              if (nFirstPurlin > 0)
                if (mMdiParent.NcTree.NODE_AttribGet("Width", nFirstPurlin) != null && mMdiParent.NcTree.NODE_AttribGet("Width", nFirstPurlin).Trim() != "")
                  mTexte.Add(
                           mMdiParent.StrMan.FindStringByKey("ridgePurlin") + ": " +
                           ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Width", nFirstPurlin)), false) + "/" +
                           ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Height", nFirstPurlin)), false));

            // Ridge purlin material, using the same append pattern as above.
            if (mMdiParent.mProject.mLegendeSettings.bRoofMaterial)
            {
              if (nFirstPurlin > 0)
              {
                string sTVal = mMdiParent.NcTree.NODE_AttribGet("Material", nFirstPurlin);
                if (sTVal != null)
                  if (sTVal.Length > 0)
                  {
                    if (!mMdiParent.mProject.mLegendeSettings.bRoofDimension)
                    {
                      mTexte.Add(mMdiParent.StrMan.FindStringByKey("ridgePurlin") + ": ");
                    }
                    else
                    {
                      mTexte[mTexte.Count - 1] += "; ";
                    }

                    mTexte[mTexte.Count - 1] += sTVal;


                  }
              }
            }
            // The client list is made current again so that CollarBeam is searched from the same
            // place as Purlins and RidgePurlin.
            mMdiParent.NcTree.NODE_SetAsCurrent(

               clientList);

            // Zange
            int nRoofBeam = mMdiParent.NcTree.NODE_ClientFind("CollarBeam");
            // CollarBeam becomes current, so the CollarBeams search below runs under it.
            mMdiParent.NcTree.NODE_SetAsCurrent(

               nRoofBeam);


            // Unlike the purlin checks, the Width test here compares only against null and the
            // empty string, without trimming.
            int nCBeams = mMdiParent.NcTree.NODE_ClientFind("CollarBeams");
            if (mMdiParent.mProject.mLegendeSettings.bRoofDimension)
              if (nCBeams > 0)
                if (mMdiParent.NcTree.NODE_AttribGet("Width", nCBeams) != null && mMdiParent.NcTree.NODE_AttribGet("Width", nCBeams) != "")
                  mTexte.Add(
                           mMdiParent.StrMan.FindStringByKey("Zange") + ": " +
                           ProjectData.ConvertToText(

                              Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Width", nCBeams)), false) + "/" +
                           ProjectData.ConvertToText(

                              Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Height", nCBeams)), false));
            if (mMdiParent.mProject.mLegendeSettings.bRoofMaterial)
            {
              string sTVal = mMdiParent.NcTree.NODE_AttribGet("Material", nCBeams);
              if (sTVal != null)
                if (sTVal.Length > 0)
                {
                  if (!mMdiParent.mProject.mLegendeSettings.bRoofDimension)
                  {
                    mTexte.Add(mMdiParent.StrMan.FindStringByKey("Zange") + ": ");
                  }
                  else
                  {
                    mTexte[mTexte.Count - 1] += "; ";
                  }

                  mTexte[mTexte.Count - 1] += sTVal;


                }
            }


            // Tetra surfaces are collected from the whole wall subtree (rootId), not from the
            // client node made current here.
            mMdiParent.NcTree.NODE_SetAsCurrent(mCurrentTreeID);
            longArrayW roofsurfaceBox = mMdiParent.NcTree.BOUGH_GetTreeIDArray(rootId, (int)eData.tTetra,
                (int)eData.tTetra);

            // Each tetra surface adds its own block of lines, so a wall with two surfaces repeats
            // the enabled entries twice.
            for (int c = 0; c < roofsurfaceBox.Count; c++)
            {
              if (mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofName)
              {
                if (mMdiParent.NcTree.NODE_AttribGet("TileName", roofsurfaceBox.ItemVal(c)) != null &&
                  mMdiParent.NcTree.NODE_AttribGet("TileName", roofsurfaceBox.ItemVal(c)).Length > 0)
                  mTexte.Add(
                                  mMdiParent.StrMan.FindStringByKey("RoofZiegl") + ": " +
                                  mMdiParent.NcTree.NODE_AttribGet("TileName", roofsurfaceBox.ItemVal(c)));
              }
              // The formwork line is written only for a positive ThVis thickness.
              if (mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofFormwork)
                if (Double.Parse(mMdiParent.NcTree.NODE_AttribGet("ThVis", roofsurfaceBox.ItemVal(c))) > 0)
                {

                  mTexte.Add(
                               mMdiParent.StrMan.FindStringByKey("Vordachschalung") + ": " +
                               ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("ThVis", roofsurfaceBox.ItemVal(c))), true));
                }
              // The board width joins the last line with "; " when the formwork setting is on;
              // otherwise it starts a new empty line. For example, "<formwork>: 2.4; <board
              // width>=12".
              if (mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofBoardWidth)
              {
                if (mMdiParent.mProject.mLegendeSettings.bRoofTileInRoofFormwork)
                {
                  mTexte[mTexte.Count - 1] += "; ";
                }
                else
                {
                  mTexte.Add("");
                }

                mTexte[mTexte.Count - 1] +=
                             mMdiParent.StrMan.FindStringByKey("Brettbreite") + "=" +
                             ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("WClad", roofsurfaceBox.ItemVal(c))), true);
              }

              // The line for this setting is written only for a positive ThInv thickness.
              if (mMdiParent.mProject.mLegendeSettings.bRoofRauhschalung)
              {
                if (Double.Parse(mMdiParent.NcTree.NODE_AttribGet("ThInv", roofsurfaceBox.ItemVal(c))) > 0)
                  mTexte.Add(
                                   mMdiParent.StrMan.FindStringByKey("Rauhschalung") + ": " +
                                   ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("ThInv", roofsurfaceBox.ItemVal(c))), true));
              }

              if (mMdiParent.mProject.mLegendeSettings.bRoofSDBrettBreite)
              {
                // SightRoof is read from the wall node, not the surface. bool.Parse accepts only
                // "true" or "false" in any case and throws on anything else.
                if (bool.Parse(mMdiParent.NcTree.NODE_AttribGet("SightRoof", rootId)))
                {
                  mTexte.Add(
                           mMdiParent.StrMan.FindStringByKey("SDBrettWidth") + ": " +
                           ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("SRWClad", roofsurfaceBox.ItemVal(c))), true));
                }
              }
              if (mMdiParent.mProject.mLegendeSettings.bRoofDaemmung)
              {
                if (Double.Parse(mMdiParent.NcTree.NODE_AttribGet("ThIns", roofsurfaceBox.ItemVal(c))) > 0)
                {
                  mTexte.Add(
                                   mMdiParent.StrMan.FindStringByKey("Daemmung") + ": " +
                                   ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("ThIns", roofsurfaceBox.ItemVal(c))), true));
                }

              }
              // These three lines are written whenever their setting is on, even for zero values.
              if (mMdiParent.mProject.mLegendeSettings.bRoofKonterlattung)
                mTexte.Add(
                                mMdiParent.StrMan.FindStringByKey("Battens") + ": " +
                                ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("ThSub", roofsurfaceBox.ItemVal(c))), false) + "/" +
                                ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("SubBat", roofsurfaceBox.ItemVal(c))), false));

              if (mMdiParent.mProject.mLegendeSettings.bRoofLattung)
                mTexte.Add(
                                mMdiParent.StrMan.FindStringByKey("Lattung") + ": " +
                                ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("BattenWidth", roofsurfaceBox.ItemVal(c))), false) + "/" +
                                ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("BattenHeight", roofsurfaceBox.ItemVal(c))), false));


              if (mMdiParent.mProject.mLegendeSettings.bRoofEindeckung)
                mTexte.Add(
                                mMdiParent.StrMan.FindStringByKey("Eindeckung") + ": " +
                                ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("ThRoof", roofsurfaceBox.ItemVal(c))), true));
            }

          }
          else if (mMdiParent.NcTree.NODE_FindParent(currentTreeID, (int)eData.tBlockWall) > 0)
          {
            // Machine numbers of the layer types collected from the block wall. The array form of
            // BOUGH_GetTreeIDArray returns descendants of any listed type.
            longArrayW rafterAttributesArray =
              new longArrayW();
            rafterAttributesArray.Add((int)eData.tPlate);
            rafterAttributesArray.Add((int)eData.tWallTool);
            rafterAttributesArray.Add((int)eData.tPlane);
            rafterAttributesArray.Add((int)eData.tBrick30);
            rafterAttributesArray.Add((int)eData.tCorner);
            rafterAttributesArray.Add((int)eData.tRichtblockPolygon17_5ts);
            rafterAttributesArray.Add((int)eData.tRichtblockPolygon30ts);

            // Re-running the lookup gives the tBlockWall ancestor, whose name becomes the first
            // line.
            rootId = mMdiParent.NcTree.NODE_FindParent(currentTreeID, (int)eData.tBlockWall);
            mMdiParent.NcTree.NODE_SetAsCurrent(rootId);

            // The layers come back in tree order, and their index i drives the display-filter
            // check below.
            longArrayW roofAttribArray =
              mMdiParent.NcTree.BOUGH_GetTreeIDArray(rootId, rafterAttributesArray);
            mTexte.Add(mMdiParent.NcTree.NODE_GetName());
            int del = 0;
            // A layer is listed only if display-filter group 5 holds i + 1, so index 0 checks
            // entry 1. Hidden layers add no lines.
            for (int i = 0; i < roofAttribArray.Count; i++)
            {
              // Teile nicht anzeigen, wenn sie unsichtbar sind 5:Bauteile
              if (mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(5, i + 1))
              {
                del = i;
                mMdiParent.NcTree.NODE_SetAsCurrent(

                   roofAttribArray.ItemVal(del));

                // Parameter 2 of the layer is the last value in every dimension, threshold and
                // top-plate line below.
                ParameterW hParam = mMdiParent.NcTree.NODE_ParameterGet(2);

                if (mMdiParent.mProject.mLegendeSettings.bWallLayerName)
                {
                  if (mMdiParent.mProject.mLegendeSettings.bWallNum)
                  {
                    // With numbering on, a line reads "<layer number>. <name>:".
                    mTexte.Add(mMdiParent.NcTree.NODE_GetWallLayerNumber(roofAttribArray.ItemVal(del)) + ". " + mMdiParent.NcTree.NODE_GetName() + ":");
                  }
                  else
                  {
                    mTexte.Add(mMdiParent.NcTree.NODE_GetName() + ":");
                  }
                }

                if (mMdiParent.mProject.mLegendeSettings.bWallDimension)
                {
                  // The two Richtblock polygon types show parameters 0, 1 and 2, for example "
                  // <label>=30/20/250". Other types show the Breite attribute and parameter 2.
                  if ((int)eData.tRichtblockPolygon30ts == mMdiParent.NcTree.NODE_GetMachineNumber() ||
                     (int)eData.tRichtblockPolygon17_5ts == mMdiParent.NcTree.NODE_GetMachineNumber())
                  {
                    ParameterW bParam =
                       mMdiParent.NcTree.NODE_ParameterGet(0);
                    ParameterW cParam =
                       mMdiParent.NcTree.NODE_ParameterGet(1);
                    mTexte.Add(
                       "   " + mMdiParent.StrMan.FindStringByKey("Bauteil") +
                       "=" + ProjectData.ConvertToText(bParam.dVal, false) +
                       "/" + ProjectData.ConvertToText(cParam.dVal, false) +
                       "/" + ProjectData.ConvertToText(hParam.dVal, false));
                  }
                  else
                  {
                    mTexte.Add(
                       "   " + mMdiParent.StrMan.FindStringByKey("Bauteil") +
                       "=" +
                       ProjectData.ConvertToText(
                       Double.Parse(mMdiParent.NcTree.NODE_AttribGet("Breite", roofAttribArray.ItemVal(del))), false)
                       + "/" +
                       ProjectData.ConvertToText(hParam.dVal, false));
                  }
                }

                // Threshold and top-plate lines appear only for tPlate layers. The threshold line
                // also requires the HoeheSchwelle attribute to exist.
                if ((int)eData.tPlate == mMdiParent.NcTree.NODE_GetMachineNumber())
                {
                  if (mMdiParent.mProject.mLegendeSettings.bWallThreshold)
                    if (mMdiParent.NcTree.NODE_AttribGet("HoeheSchwelle", roofAttribArray.ItemVal(del)) != null)
                    {
                      mTexte.Add(
                         "   " + mMdiParent.StrMan.FindStringByKey("Schwelle") +
                         "=" +
                         ProjectData.ConvertToText(
                         Double.Parse(mMdiParent.NcTree.NODE_AttribGet("HoeheSchwelle", roofAttribArray.ItemVal(del))), false)
                         + "/" +
                         ProjectData.ConvertToText(hParam.dVal, false));
                    }
                  if (mMdiParent.mProject.mLegendeSettings.bWallRaehm)
                  {
                    mTexte.Add(
                       "   " + mMdiParent.StrMan.FindStringByKey("Raehm") +
                       "=" +
                       ProjectData.ConvertToText(
                       Double.Parse(mMdiParent.NcTree.NODE_AttribGet("HoeheRaehm", roofAttribArray.ItemVal(del))), false)
                       + "/" +
                       ProjectData.ConvertToText(hParam.dVal, false));
                  }
                }
                // BauteilMat is appended as stored, without a null check; a missing value produces
                // "=" with nothing after it.
                if (mMdiParent.mProject.mLegendeSettings.bWallMaterial)
                {
                  mTexte.Add(
                     "   " + mMdiParent.StrMan.FindStringByKey("Material") +
                     "=" + mMdiParent.NcTree.NODE_AttribGet("BauteilMat", roofAttribArray.ItemVal(del)));
                }

                // Fiber direction applies only to tRichtblockPolygon30ts layers.
                if ((int)eData.tRichtblockPolygon30ts == mMdiParent.NcTree.NODE_GetMachineNumber() && mMdiParent.mProject.mLegendeSettings.bCeilingFiberDirection)
                {
                  // A missing or empty "Horizontal" attribute, or one that parses as true, gives
                  // the Horizontal text; one that parses as false gives Vertikal. Any other string
                  // makes bool.Parse throw.
                  string sign = mMdiParent.NcTree.NODE_AttribGet("Horizontal", roofAttribArray.ItemVal(del));
                  if (sign == null || sign == "")
                  {
                    mTexte.Add(
                       "   " + mMdiParent.StrMan.FindStringByKey("FiberDirection") + "= " + mMdiParent.StrMan.FindStringByKey("Horizontal"));
                  }
                  else if (bool.Parse(sign))
                  {
                    mTexte.Add(
                       "   " + mMdiParent.StrMan.FindStringByKey("FiberDirection") + "= " + mMdiParent.StrMan.FindStringByKey("Horizontal"));
                  }
                  else
                  {
                    mTexte.Add(
                       "   " + mMdiParent.StrMan.FindStringByKey("FiberDirection") + "= " + mMdiParent.StrMan.FindStringByKey("Vertikal"));

                  }
                }
                del++;
              }

            }

            // The window list walks every tXHrBox under the block wall.
            if (mMdiParent.mProject.mLegendeSettings.bWallListWindows)
            {
              // The sill height is the box matrix's Get43 minus the wall matrix's Get43; for
              // example, 95 minus 0 gives 95.
              Matrix43W wallmatrix = mMdiParent.NcTree.NODE_GetMatrix(rootId);
              longArrayW hrbbox = mMdiParent.NcTree.BOUGH_GetTreeIDArray(rootId, (int)eData.tXHrBox, (int)eData.tXHrBox);

              // The count line uses all boxes, including those whose name repeats.
              if (mMdiParent.mProject.mLegendeSettings.bWallCountWindow)
              {
                if (hrbbox.Count != 0)
                {
                  mTexte.Add("   ");
                  mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("WindowCount") + ": " + hrbbox.Count);
                }
              }

              // Names already listed. Only the first box with a given Name gets detail lines; for
              // example, three windows of which two are named "F1" give count 3 but two detail
              // blocks.
              List<string> fnames = new List<string>();


              for (int k = 0; k < hrbbox.Count; k++)
              {
                // A blank line separates the window details from the lines above.
                if (k == 0)
                {
                  mTexte.Add("");
                }
                // NODE_AttribGet is called twice for the name, once for the check and once to
                // record it.
                if (!fnames.Contains(mMdiParent.NcTree.NODE_AttribGet("Name", hrbbox.ItemVal(k))))
                {
                  fnames.Add(mMdiParent.NcTree.NODE_AttribGet("Name", hrbbox.ItemVal(k)));
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorName)
                  {
                    mTexte.Add(
                       "     " + mMdiParent.StrMan.FindStringByKey("Name") +
                       "=" + mMdiParent.NcTree.NODE_AttribGet("Name", hrbbox.ItemVal(k)));
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorDimension)
                  {
                    mTexte.Add(
                       "     " + mMdiParent.StrMan.FindStringByKey("Dimension") +
                       "=" + ProjectData.ConvertToText(
                       Double.Parse(mMdiParent.NcTree.NODE_AttribGet("HrbWidth", hrbbox.ItemVal(k))), false) + "/" + ProjectData.ConvertToText(
                       Double.Parse(mMdiParent.NcTree.NODE_AttribGet("HrbHeight", hrbbox.ItemVal(k))), false));
                  }


                  // Uses the wall matrix taken before the loop.
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorParapet)
                  {
                    Matrix43W boxmatrix = mMdiParent.NcTree.NODE_GetMatrix(hrbbox.ItemVal(k));
                    mTexte.Add(
                        "     " + mMdiParent.StrMan.FindStringByKey("Bruestungshoehe") +
                        "=" +
                        ProjectData.ConvertToText(boxmatrix.Get43() - wallmatrix.Get43(), false));
                  }
                  // Wings of the first box with each name; they are used for the wing count and
                  // the frame line.
                  longArrayW fWings = mMdiParent.NcTree.BOUGH_GetTreeIDArray(hrbbox.ItemVal(k), (int)eData.tXfWallWing,
                      (int)eData.tXfWallWing);
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorWingRowCount && fWings.Count > 0)
                  {
                    mTexte.Add(
                       "     " + mMdiParent.StrMan.FindStringByKey("WingsCount") +
                       "=" + fWings.Count);
                  }

                  // The frame line takes the first frame row of the first wing and reads its LX,
                  // WY and HZ through TreeCNC.GetParameter on mProjectTree.
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorFrame)
                    if (fWings.Count > 0)
                    {

                      mMdiParent.NcTree.NODE_SetAsCurrent(fWings.ItemVal(0));
                      longArrayW fFrame =
                          mMdiParent.NcTree.BOUGH_GetTreeIDArray(
                              fWings.ItemVal(0), (int)eData.tXFRowofframes,
                              (int)eData.tXFRowofframes);
                      mMdiParent.NcTree.NODE_SetAsCurrent(fFrame.ItemVal(0));

                      // Only WY and HZ are written, as "<frame>=WY/HZ;<material>=...".
                      double fbw = TreeCNC.GetParameter(mProjectTree, "LX"),
                          ffd = TreeCNC.GetParameter(mProjectTree, "WY"),
                          ffh = TreeCNC.GetParameter(mProjectTree, "HZ");
                      mTexte.Add(
                         "     " + mMdiParent.StrMan.FindStringByKey("Rahmen") +
                         "=" + ProjectData.ConvertToText(ffd, false) + "/" +
                         ProjectData.ConvertToText(ffh, false) + ";" + mMdiParent.StrMan.FindStringByKey("Material") +
                         "=" + mMdiParent.NcTree.NODE_AttribGet("Material",
                         fFrame.ItemVal(0)));
                    }
                  // The window board line shows WY/HZ/LX in that order, followed by the overhang
                  // attribute and the material of the first tWindowBoard under the box.
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorWindowBoard)
                  {
                    mMdiParent.NcTree.NODE_SetAsCurrent(hrbbox.ItemVal(k));
                    int wb = mMdiParent.NcTree.NODE_ClientFind("wb");
                    longArrayW wbboard = mMdiParent.NcTree.BOUGH_GetTreeIDArray(hrbbox.ItemVal(k), (int)eData.tWindowBoard,
                        (int)eData.tWindowBoard);
                    if (wbboard.Count > 0)
                    {
                      mMdiParent.NcTree.NODE_SetAsCurrent(wbboard.ItemVal(0));

                      double wbw = TreeCNC.GetParameter(mMdiParent.NcTree, "LX"),
                          wbtw = TreeCNC.GetParameter(mMdiParent.NcTree, "WY"),
                          wbh = TreeCNC.GetParameter(mMdiParent.NcTree, "HZ");
                      // The overhang attribute is parsed with Double.Parse, so a missing value
                      // throws into the catch.
                      mTexte.Add(
                         "     " + mMdiParent.StrMan.FindStringByKey("Fensterbank") + "=" + mMdiParent.StrMan.FindStringByKey("Dimension") + ":" + ProjectData.ConvertToText(wbtw, false) + "/" +
                         ProjectData.ConvertToText(wbh, false) + "/" + ProjectData.ConvertToText(wbw, false) +
                         ";" + mMdiParent.StrMan.FindStringByKey("overhang") + ":" + ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("overhang", wbboard.ItemVal(0))), false) +
                         ";" + mMdiParent.StrMan.FindStringByKey("Material") + ":" + mMdiParent.NcTree.NODE_AttribGet("Material",
                         wbboard.ItemVal(0)));
                    }
                  }
                  // The reveal line shows the WY thickness and material of the first tWindowCase
                  // under the box.
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorBorder)
                  {
                    longArrayW wcbox = mMdiParent.NcTree.BOUGH_GetTreeIDArray(hrbbox.ItemVal(k), (int)eData.tWindowCase,
                        (int)eData.tWindowCase);
                    if (wcbox.Count > 0)
                    {
                      mMdiParent.NcTree.NODE_SetAsCurrent(wcbox.ItemVal(0));

                      mTexte.Add(
                         "     " + mMdiParent.StrMan.FindStringByKey("Laibung") + "=" + mMdiParent.StrMan.FindStringByKey("thick") + ":" + ProjectData.ConvertToText(TreeCNC.GetParameter(mMdiParent.NcTree, "WY"), false) +
                         ";" + mMdiParent.StrMan.FindStringByKey("Material") + ":" + mMdiParent.NcTree.NODE_AttribGet("Material",
                         wcbox.ItemVal(0)));
                    }
                  }
                }
              }
            }

            // Doors follow the window block with the door machine types. Unlike the window block,
            // the frame line is written only when a frame row exists.
            if (mMdiParent.mProject.mLegendeSettings.bWallListDoors)
            {
              Matrix43W wallmatrix = mMdiParent.NcTree.NODE_GetMatrix(rootId);
              longArrayW dhrbbox = mMdiParent.NcTree.BOUGH_GetTreeIDArray(rootId, (int)eData.tXDHrBox, (int)eData.tXDHrBox);

              if (mMdiParent.mProject.mLegendeSettings.bWallCountDoor)
              {
                if (dhrbbox.Count != 0)
                {
                  mTexte.Add("   ");
                  mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("DoorCount") + ": " + dhrbbox.Count);
                }
              }

              List<string> fnames = new List<string>();

              for (int l = 0; l < dhrbbox.Count; l++)
              {
                if (l == 0)
                {
                  mTexte.Add("");
                }
                if (!fnames.Contains(mMdiParent.NcTree.NODE_AttribGet("Name", dhrbbox.ItemVal(l))))
                {
                  fnames.Add(mMdiParent.NcTree.NODE_AttribGet("Name", dhrbbox.ItemVal(l)));
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorName)
                  {
                    mTexte.Add(
                       "     " + mMdiParent.StrMan.FindStringByKey("Name") +
                       "=" + mMdiParent.NcTree.NODE_AttribGet("Name", dhrbbox.ItemVal(l)));
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorDimension)
                  {
                    mTexte.Add(
                       "     " + mMdiParent.StrMan.FindStringByKey("Dimension") +
                       "=" + ProjectData.ConvertToText(
                       Double.Parse(mMdiParent.NcTree.NODE_AttribGet("HrbWidth", dhrbbox.ItemVal(l))), false) + "/" + ProjectData.ConvertToText(
                       Double.Parse(mMdiParent.NcTree.NODE_AttribGet("HrbHeight", dhrbbox.ItemVal(l))), false));
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorParapet)
                  {
                    Matrix43W boxmatrix = mMdiParent.NcTree.NODE_GetMatrix(dhrbbox.ItemVal(l));
                    mTexte.Add(
                        "     " + mMdiParent.StrMan.FindStringByKey("Bruestungshoehe") +
                        "=" +
                        ProjectData.ConvertToText(boxmatrix.Get43() - wallmatrix.Get43(), false));
                  }

                  longArrayW fWings = mMdiParent.NcTree.BOUGH_GetTreeIDArray(dhrbbox.ItemVal(l), (int)eData.tXDFWallWing,
                      (int)eData.tXDFWallWing);
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorWingRowCount && fWings.Count > 0)
                  {
                    mTexte.Add(
                       "     " + mMdiParent.StrMan.FindStringByKey("WingsCount") +
                       "=" + fWings.Count);
                  }
                  // Door frame values are read through mProjectTree, as in the window block.
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorFrame)
                    if (fWings.Count > 0)
                    {

                      mMdiParent.NcTree.NODE_SetAsCurrent(fWings.ItemVal(0));
                      longArrayW fFrame =
                          mMdiParent.NcTree.BOUGH_GetTreeIDArray(
                              fWings.ItemVal(0), (int)eData.tXDFRowofframes,
                              (int)eData.tXDFRowofframes);
                      if (fFrame.Count > 0)
                      {
                        mMdiParent.NcTree.NODE_SetAsCurrent(fFrame.ItemVal(0));

                        double fbw = TreeCNC.GetParameter(mProjectTree, "LX"),
                            ffd = TreeCNC.GetParameter(mProjectTree, "WY"),
                            ffh = TreeCNC.GetParameter(mProjectTree, "HZ");
                        mTexte.Add(
                           "     " + mMdiParent.StrMan.FindStringByKey("Rahmen") +
                           "=" + ProjectData.ConvertToText(ffd, false) + "/" +
                           ProjectData.ConvertToText(ffh, false) + ";" + mMdiParent.StrMan.FindStringByKey("Material") +
                           "=" + mMdiParent.NcTree.NODE_AttribGet("Material",
                           fFrame.ItemVal(0)));
                      }
                    }
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorWindowBoard)
                  {
                    mMdiParent.NcTree.NODE_SetAsCurrent(dhrbbox.ItemVal(l));
                    int wb = mMdiParent.NcTree.NODE_ClientFind("wb");
                    longArrayW wbboard = mMdiParent.NcTree.BOUGH_GetTreeIDArray(dhrbbox.ItemVal(l), (int)eData.tXDFWindowBoard,
                        (int)eData.tXDFWindowBoard);
                    if (wbboard.Count > 0)
                    {
                      mMdiParent.NcTree.NODE_SetAsCurrent(wbboard.ItemVal(0));

                      double wbw = TreeCNC.GetParameter(mMdiParent.NcTree, "LX"),
                          wbtw = TreeCNC.GetParameter(mMdiParent.NcTree, "WY"),
                          wbh = TreeCNC.GetParameter(mMdiParent.NcTree, "HZ");
                      mTexte.Add(
                         "     " + mMdiParent.StrMan.FindStringByKey("Fensterbank") + "=" + mMdiParent.StrMan.FindStringByKey("Dimension") + ":" + ProjectData.ConvertToText(wbtw, false) + "/" +
                         ProjectData.ConvertToText(wbh, false) + "/" + ProjectData.ConvertToText(wbw, false) +
                         ";" + mMdiParent.StrMan.FindStringByKey("overhang") + ":" + ProjectData.ConvertToText(Double.Parse(mMdiParent.NcTree.NODE_AttribGet("overhang", wbboard.ItemVal(0))), false) +
                         ";" + mMdiParent.StrMan.FindStringByKey("Material") + ":" + mMdiParent.NcTree.NODE_AttribGet("Material",
                         wbboard.ItemVal(0)));
                    }
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bWinDoorBorder)
                  {
                    longArrayW wcbox = mMdiParent.NcTree.BOUGH_GetTreeIDArray(dhrbbox.ItemVal(l), (int)eData.tXDWindowCase,
                        (int)eData.tXDWindowCase);
                    if (wcbox.Count > 0)
                    {
                      mMdiParent.NcTree.NODE_SetAsCurrent(wcbox.ItemVal(0));

                      mTexte.Add(
                         "     " + mMdiParent.StrMan.FindStringByKey("Laibung") + "=" + mMdiParent.StrMan.FindStringByKey("thick") + ":" + ProjectData.ConvertToText(TreeCNC.GetParameter(mMdiParent.NcTree, "WY"), false) +
                         ";" + mMdiParent.StrMan.FindStringByKey("Material") + ":" + mMdiParent.NcTree.NODE_AttribGet("Material",
                         wcbox.ItemVal(0)));
                    }
                  }
                }
              }
            }
          }
          // Dachpolygon
          else if (mMdiParent.NcTree.NODE_FindParent(currentTreeID, (int)eData.tRoofSurface) > 0)
          {
            // tRoofSurface branch: it writes the surface name, and optionally the tile name and
            // width from the single-argument AttribGet, which returns an AttributeW whose cVal
            // holds the text.
            rootId = mMdiParent.NcTree.NODE_FindParent(currentTreeID, (int)eData.tRoofSurface);
            mMdiParent.NcTree.NODE_SetAsCurrent(rootId);
            mTexte.Add(mMdiParent.NcTree.NODE_GetName());
            // TileName is added exactly as stored.
            if (mMdiParent.mProject.mLegendeSettings.bRoofTileName)
            {
              mTexte.Add(mMdiParent.NcTree.NODE_AttribGet("TileName").cVal);
            }
            if (mMdiParent.mProject.mLegendeSettings.bRoofTileWidth)
            {
              mTexte.Add(mMdiParent.StrMan.FindStringByKey("Breite") + " = " + ProjectData.ConvertToText(double.Parse(mMdiParent.NcTree.NODE_AttribGet("TileWidth").cVal), false));
            }
            // Tile counts run only when the pick's direct parent can be made current;
            // NODE_SetAsCurrent returns false otherwise.
            if (mMdiParent.mProject.mLegendeSettings.bRoofTileAttr)
              if (mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.NcTree.NODE_GetParentID(mCurrentTreeID, 1)))
              {
                int a = mMdiParent.NcTree.NODE_GetParentID(mCurrentTreeID, 1);
                longArrayW arr = mMdiParent.NcTree.BOUGH_GetClientIDs(mMdiParent.NcTree.NODE_GetParentID(mCurrentTreeID, 1));
                // Parallel lists hold each distinct client name and how often it occurs, in order
                // of first appearance. For example, clients named A, B, A give "A = 2" and "B =
                // 1".
                List<string> strl = new List<string>();
                List<int> count = new List<int>();
                for (int i =

                    0; i < arr.Count; i++)
                {
                  mMdiParent.NcTree.NODE_SetAsCurrent(arr.ItemVal(i));
                  string str = mMdiParent.NcTree.NODE_GetName();
                  if (strl.Contains(str))
                  {
                    int ind = strl.IndexOf(str);
                    count[ind] += 1;
                  }
                  else
                  {
                    strl.Add(str);
                    count.Add(1);
                  }
                }
                // One line per distinct name.
                for (int i = 0; i < strl.Count; i++)
                {
                  mTexte.Add(strl[i] + " = " + count[i]);
                }
              }
          }

          else if (mMdiParent.NcTree.NODE_FindParent(

                 currentTreeID, (int)eData.tCC_BASE) > 0)
          {
            // tCC_BASE branch: it lists the clients of the pick's grandparent and describes each
            // tFGabelKoerper client by its le, wi, th and ma attributes and its partition count.
            rootId = mMdiParent.NcTree.NODE_FindParent(currentTreeID, (int)eData.tCC_BASE);
            mMdiParent.NcTree.NODE_SetAsCurrent(rootId);
            // The clients come from the grandparent of mCurrentTreeID, not from rootId.
            longArrayW claddinArray =
              mMdiParent.NcTree.BOUGH_GetClientIDs(mMdiParent.NcTree.NODE_GetParentID(mCurrentTreeID, 2));
            for (int b = 0; b < claddinArray.Count; b++)
            {
              int g = claddinArray.ItemVal(b);
              // Clients of other machine numbers are skipped.
              if (mMdiParent.NcTree.NODE_GetMachineNumber(g) == (int)eData.tFGabelKoerper)
              {

                mMdiParent.NcTree.NODE_SetAsCurrent(g);

                double metallLength = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, "le");
                double metallWidth = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, "wi");
                string metallTh = TreeCNC.GetAttibuteString(mMdiParent.NcTree, "th");
                string metallMa = TreeCNC.GetAttibuteString(mMdiParent.NcTree, "ma");

                // A result of -1 means the body has one or no partitions, or an error occurred,
                // and the body adds no lines.
                int passCount = GetCountRunningPartition(g, metallLength, metallWidth);

                if (passCount != -1)
                {
                  // The name line is written only when the matching body is the first client (b ==
                  // 0).
                  if (b == 0)
                  {
                    mTexte.Add(mMdiParent.NcTree.NODE_GetName());
                  }
                  mMdiParent.NcTree.NODE_SetAsCurrent(

                     mCurrentTreeID);
                  // With several clients, each body gets one combined line, for example
                  // "100/50/2/<ma> - 3 <Stueck>". With one client, the settings choose between
                  // dimension and material lines and a separate count line.
                  if (claddinArray.Count > 1)
                  {
                    mTexte.Add(ProjectData.ConvertToText(metallLength, false) + "/" + ProjectData.ConvertToText(metallWidth, false) + "/" + ProjectData.ConvertToText(double.Parse(metallTh), false) + "/" +
                      metallMa + " - " + (passCount) + " " + mMdiParent.StrMan.FindStringByKey("Stueck"));
                  }
                  else
                  {
                    // With both settings on, the material is appended; with only dimensions on, it
                    // is left off. With only material on, nothing is written here.
                    if (mMdiParent.mProject.mLegendeSettings.bTimberFreePlateDimension && mMdiParent.mProject.mLegendeSettings.bTimberFreePlateMaterial)
                      mTexte.Add(ProjectData.ConvertToText(metallLength, false) + "/" + ProjectData.ConvertToText(metallWidth, false) + "/" + ProjectData.ConvertToText(double.Parse(metallTh), false) + "/" +
                        metallMa);
                    else if (mMdiParent.mProject.mLegendeSettings.bTimberFreePlateDimension)
                      mTexte.Add(ProjectData.ConvertToText(metallLength, false) + "/" + ProjectData.ConvertToText(metallWidth, false) + "/" +
                          ProjectData.ConvertToText(double.Parse(metallTh), false));
                    if (mMdiParent.mProject.mLegendeSettings.bTimberFreePlateCount)
                      mTexte.Add((passCount) + " " + mMdiParent.StrMan.FindStringByKey("Stueck"));
                  }
                }
              }
            }
          }
          // Decken Polygon Brushattribute
          else if (mMdiParent.NcTree.NODE_FindParent(currentTreeID, (int)eData.tPolygonSolid) > 0)
          {
            // tPolygonSolid branch: each layer of the ceiling stored in the "data" attribute adds
            // a block of lines.
            rootId = mMdiParent.NcTree.NODE_FindParent(currentTreeID, (int)eData.tPolygonSolid);
            mMdiParent.NcTree.NODE_SetAsCurrent(rootId);
            mTexte.Add(mMdiParent.NcTree.NODE_GetName());
            // A null result skips the layer lines, leaving only the name.
            AttributeW surfaceData = mMdiParent.NcTree.NODE_AttribGet("data");
            if (surfaceData != null)
            {
              // The attribute text is Base64; FromBase64String throws on invalid input, and the
              // catch logs it.
              MemoryStream mem = new MemoryStream(
                  System.Convert.FromBase64String(surfaceData.cVal));
              // BinaryFormatter rebuilds the stored object graph. The binder limits which types it
              // may create, and the result is cast to IBeamCeiling.
              BinaryFormatter bf = new BinaryFormatter();
              // Any type outside the binder's list ends deserialization with a
              // SerializationException.
              bf.Binder = new BeamCeilingBinder();
              IBeamCeiling bc = (IBeamCeiling)bf.Deserialize(mem);

              // Layers are numbered from 1 in the text, but the filter check uses i + 11 in
              // display-filter group 6.
              for (int i = 0; i < bc.List.Count; i++)
              {
                ILayerParams item = bc.List[i];
                // Layers hidden by the display filter add no lines.
                if (mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(6, i + 11))
                {
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingNum)
                  {
                    mTexte.Add(
                       mMdiParent.StrMan.FindStringByKey("LayerNum") + ": " + (i + 1));
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingTyp)
                  {
                    mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("Typ") + ": " + getTypeName(item.LayerType));
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingWidth)
                  {
                    mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("thick") + ": " + ProjectData.ConvertToText(item.Thick, false));
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingVersatz)
                  {
                    mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("Offset") + ": " + ProjectData.ConvertToText(item.OffsetZ, false));
                  }


                  // Collects the enabled overhangs. The order is front = OffsetsXY[1], back = [0],
                  // left = [2], right = [3], and each part after the first is preceded by ";".
                  // With front 5 and left 3 enabled, it reads " front=5; left=3".
                  string firstStr = "";

                  if (mMdiParent.mProject.mLegendeSettings.bCeilingOverhangFront)
                  {
                    firstStr += " " + mMdiParent.StrMan.FindStringByKey("front") + "=" + ProjectData.ConvertToText(item.OffsetsXY[1], false);
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingOverhangBack)
                  {
                    if (firstStr != "")
                    {
                      firstStr += ";";
                    }
                    firstStr += " " + mMdiParent.StrMan.FindStringByKey("back") + "=" + ProjectData.ConvertToText(item.OffsetsXY[0], false);
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingOverhangLeft)
                  {
                    if (firstStr != "")
                    {
                      firstStr += ";";
                    }
                    firstStr += " " + mMdiParent.StrMan.FindStringByKey("left") + "=" + ProjectData.ConvertToText(item.OffsetsXY[2], false);
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingOverhangRight)
                  {
                    if (firstStr != "")
                    {
                      firstStr += ";";
                    }
                    firstStr += " " + mMdiParent.StrMan.FindStringByKey("right") + "=" + ProjectData.ConvertToText(item.OffsetsXY[3], false);
                  }
                  // The overhang line is written only if at least one side was enabled.
                  if (firstStr != "")
                  {
                    mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("overhang") + ": " + firstStr);
                  }

                  if (mMdiParent.mProject.mLegendeSettings.bCeilingMaterial)
                  {
                    mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("Material") + ": " + item.MatName);
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingElem)
                  {
                    mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("Element") + ": " + ProjectData.ConvertToText(item.Thick, false) +
                 "/" + ProjectData.ConvertToText(item.Width, false) + "/" + ProjectData.ConvertToText(item.Length, false));
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingBoundaryElem)
                  {
                    // The border widths use indices 0 through 3 in the order front, back, left,
                    // right, unlike the overhang order above.
                    mTexte.Add(
                   "   " + mMdiParent.StrMan.FindStringByKey("Ueberstand-Randelemente") + ": " +
                   mMdiParent.StrMan.FindStringByKey("front") + "=" + ProjectData.ConvertToText(item.WidthBorders[0], false) + "; " +
                   mMdiParent.StrMan.FindStringByKey("back") + "=" + ProjectData.ConvertToText(item.WidthBorders[1], false) + "; " +
                   mMdiParent.StrMan.FindStringByKey("left") + "=" + ProjectData.ConvertToText(item.WidthBorders[2], false) + "; " +
                   mMdiParent.StrMan.FindStringByKey("right") + "=" + ProjectData.ConvertToText(item.WidthBorders[3], false));
                  }
                  // Axis measures are rounded to two decimals with Math.Round; for example, 62.456
                  // becomes 62.46.
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingDimension1)
                  {
                    mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("Achsmaß") + "1: " + Math.Round(item.Measure1, 2));
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingDimension)
                  {
                    mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("Achsmaß") + ": " + Math.Round(item.Measure, 2));
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingAngle)
                  {
                    if (mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.Percentage)
                    {
                      mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("Angles") + ": " + ProjectData.ConvertAngelToPCString(item.Angle, true));
                    }
                    else
                    {
                      mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("Angles") + ": " + item.Angle + "°");
                    }
                  }
                  if (mMdiParent.mProject.mLegendeSettings.bCeilingReferenceLayer)
                  {
                    // RefLayerIndex is zero-based, so 0 is shown as 1.
                    mTexte.Add("   " + mMdiParent.StrMan.FindStringByKey("Bezugsschicht") + ": " + (item.RefLayerIndex + 1));
                  }
                  // A single-space line separates layer blocks.
                  mTexte.Add(" ");
                }
              }
            }
          }

          // Reverses the top-down list, so the first-built line, the name, ends up last in the
          // collection.
          mTexte.Reverse();
          mLabel.mShowConnectionLine = false;
        }
        else if (mListType == eListType.legendTextArea)
        {


          // The picked node is made current, so the name and the single-argument Material lookup
          // below refer to it.
          mMdiParent.NcTree.NODE_SetAsCurrent(currentTreeID);

          if (mMdiParent.mProject.mLegendSettingsTextArea.bName)
          {
            mTexte.Add(mMdiParent.NcTree.NODE_GetName());
          }

          int mNummer = mMdiParent.NcTree.NODE_GetMachineNumber();
          // Area, perimeter, material and edge heights all require the surface captured in
          // ReturnToParentCmd.
          if (sur != null)
          {
            if (mMdiParent.mProject.mLegendSettingsTextArea.bArea || mMdiParent.mProject.mLegendSettingsTextArea.bScope)
            {
              // The perimeter is multiplied by 100 before ConvertToText; the area goes through
              // ConvertQuadratToText unscaled.
              double area = sur.ComputeArea();
              double scope = sur.ComputePerimeter() * 100;

              if (mMdiParent.mProject.mLegendSettingsTextArea.bArea)
              {
                mTexte.Add(mMdiParent.StrMan.FindStringByKey("area") + ": " + ProjectData.ConvertQuadratToText(area));
              }
              if (mMdiParent.mProject.mLegendSettingsTextArea.bScope)
              {
                mTexte.Add(mMdiParent.StrMan.FindStringByKey("Peri") + " " + ProjectData.ConvertToText(scope, true));
              }
            }


            if (mMdiParent.mProject.mLegendSettingsTextArea.bMaterial)
            {
              AttributeW matParam = mMdiParent.NcTree.NODE_AttribGet("Material");
              if (matParam != null)
              {
                if (matParam.cVal != "")
                {
                  mTexte.Add(
                              mMdiParent.StrMan.FindStringByKey("Material") + ": " + matParam.cVal);
                }
              }
            }
            // Edge heights are shown only for these six machine numbers.
            if (mNummer == (int)eData.tPolygonBrick30 ||
                 mNummer == (int)eData.tPolygonPlate ||
                 mNummer == (int)eData.tPartition_009 ||
                 mNummer == (int)eData.tRichtblockPolygon30ts ||
                 mNummer == (int)eData.tCC_BASE ||
                 mNummer == (int)eData.tPolygonBrick17_5)
            {
              if (mMdiParent.mProject.mLegendSettingsTextArea.bTopEdge || mMdiParent.mProject.mLegendSettingsTextArea.bLowerEdge)
              {
                // Two cuts of the picked node, page_TOP and page_WY. Their axis rotations decide
                // whether edge heights are shown.
                FormularCut fc = new FormularCut(mMdiParent.NcTree, currentTreeID, ePageTypes.page_TOP);
                double horizontal =
                   fc.matrix.ComputeAxisRotation();

                FormularCut fc2 = new FormularCut(mMdiParent.NcTree, currentTreeID, ePageTypes.page_WY);
                double page = fc2.matrix.ComputeAxisRotation();

                // Heights are written only when at least one of the two rotations is exactly 0.
                if (horizontal == 0 || page == 0)
                {
                  // line1 is the WY-cut axis at Z offset 0 and line2 at sizeZ. The Z of each
                  // axis's first point gives the FFB and RFB values.
                  EqRay line1 = fc2.GetAxis(0, 0), line2 = fc2.GetAxis(0, fc2.sizeZ);
                  if (mMdiParent.mProject.mLegendSettingsTextArea.bTopEdge)
                  {
                    mTexte.Add(
                           mMdiParent.StrMan.FindStringByKey("FFB") + ": " + ProjectData.ConvertToText(line1.NewP1.Z, true));
                  }

                  if (mMdiParent.mProject.mLegendSettingsTextArea.bLowerEdge)
                  {
                    mTexte.Add(
                           mMdiParent.StrMan.FindStringByKey("RFB") + ": " + ProjectData.ConvertToText(line2.NewP1.Z, true));
                  }
                }
              }

            }
          }
          mTexte.Reverse();
          mLabel.mShowConnectionLine = false;
        }
        else
        // Schildern
        {
          // Plain placement: a picked circle gives a radius line; otherwise a known solid name
          // gives the solidString87 text; otherwise the sample text is used.
          BeaverDll.View2D.Circle2D circle = currentObj2D as Circle2D;
          if (circle != null)
          {
            // The radius is scaled by mGraphic.masure and by 100; for example, radius 0.5 with
            // masure 2 gives 100 before formatting.
            double a = circle.mRadius * mGraphic.masure * 100;
            mSolidName = "r = " + ProjectData.ConvertToText(a, true);
            mTexte = new BeaverDll.Common.stringCollection(mSolidName);
          }
          else if (mSolidName.Length > 0)
          {
            // solidString87 can show a Yes/No question for partitions before it returns.
            mTexte = new BeaverDll.Common.stringCollection(solidString87());
          }
          else
          {
            mTexte = new BeaverDll.Common.stringCollection(mMuster);
          }
        }

        // Fallback for any branch that produced no lines: a material line, if one is stored, and
        // then the node name.
        if (mTexte.Count == 0)
        {
          mMdiParent.NcTree.NODE_SetAsCurrent(currentTreeID);
          AttributeW invParam = mMdiParent.NcTree.NODE_AttribGet("Material");
          if (invParam != null)
          {
            if (invParam.cVal != "")
            {
              mTexte.Add(
                          mMdiParent.StrMan.FindStringByKey("Material") + ": " + invParam.cVal);
            }
          }
          mTexte.Add(mMdiParent.NcTree.NODE_GetName());
        }

        // The label now draws this collection; later changes to mTexte, such as dlg_DoRefresh,
        // affect only the dialog.
        mLabel.mTexte = mTexte;

        // Turning off picking keeps step-2 mouse moves from changing the pick while the label is
        // being placed.
        Globals.mPickEnable = false;
        ShowCurrendStatus();
      }
    }
    catch (Exception e)
    {
      Globals.AddError(e);
    }

  }

  /// <summary>
  /// admits only the types a ceiling's stored data is made of
  /// </summary>
  private sealed class BeamCeilingBinder : System.Runtime.Serialization.SerializationBinder
  {
    /// <summary>
    /// Allowed types. A type is accepted only when it equals an entry exactly, so
    /// List&lt;ILayerParams&gt; matches but other generic arguments do not.
    /// </summary>
    private static readonly Type[] mTypes = { typeof(Beaver.Intern.Plugin.BeamCeiling), typeof(Beaver.Intern.Plugin.LayerParams),
      typeof(ILayerParams), typeof(List<ILayerParams>), typeof(VecXY), typeof(List<VecXY>) };

    /// <summary>
    /// Resolves the assembly-qualified name without throwing on a miss, then checks the resolved
    /// type, or for arrays the element type, against mTypes. A name that does not resolve, or any
    /// other type, raises a SerializationException, which stops Deserialize in SetStep2.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
      // The false argument makes GetType return null instead of throwing when the type cannot be
      // found.
      Type t = Type.GetType(typeName + ", " + assemblyName, false);
      // For an array such as VecXY[], the element type VecXY is looked up, so arrays of the
      // allowed types pass.
      if (t == null || Array.IndexOf(mTypes, t.IsArray ? t.GetElementType() : t) < 0)
        throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
      return t;
    }
  }

  /// <summary>
  /// Maps a layer type value from IHrbWall.eILayerTypes to a localized label. Any other value
  /// returns "", so the Typ line then ends with ": ".
  /// </summary>
  private String getTypeName(int idx)
  {
    if (idx == (int)VelveRix.IHrbWall.eILayerTypes.stud)
    {
      return mMdiParent.StrMan.FindStringByKey("Balken");
    }
    else if (idx == (int)VelveRix.IHrbWall.eILayerTypes.woodPlate)
    {
      return mMdiParent.StrMan.FindStringByKey("Plates");
    }
    else if (idx == (int)VelveRix.IHrbWall.eILayerTypes.board)
    {
      return mMdiParent.StrMan.FindStringByKey("Board");
    }
    else if (idx == (int)VelveRix.IHrbWall.eILayerTypes.battens)
    {
      return mMdiParent.StrMan.FindStringByKey("Batten");
    }
    else if (idx == (int)VelveRix.IHrbWall.eILayerTypes.univers)
    {
      return mMdiParent.StrMan.FindStringByKey("Solid");
    }
    else
    {
      return "";
    }
  }

  /// <summary>
  /// Maps DoubleEdit length units onto BeaverDll measure units; units not listed map to unknown.
  /// </summary>
  private BeaverDll.eMeasureUnit GetMeasureUnit(DoubleEdit.eLengthUnit unit)

  {
    switch (unit)
    {
      case DoubleEdit.eLengthUnit.Centimeter:

        return BeaverDll.eMeasureUnit.Centimeter;
      case DoubleEdit.eLengthUnit.DecimalFoot:

        return BeaverDll.eMeasureUnit.Foot;
      case DoubleEdit.eLengthUnit.DecimalInch:

        return BeaverDll.eMeasureUnit.Inch;
      case DoubleEdit.eLengthUnit.FormatedInch:

        return BeaverDll.eMeasureUnit.Finch;
      case DoubleEdit.eLengthUnit.FractionInch:

        return BeaverDll.eMeasureUnit.FracIn;
      case DoubleEdit.eLengthUnit.Millimeter:

        return BeaverDll.eMeasureUnit.Millimeter;
      default:

        return BeaverDll.eMeasureUnit.unknown;
    }
  }

  /// <summary>
  /// Final step. It opens CaptionDlg for the live label and adds a clone only when the dialog ends
  /// with OK and there is text. List-type commands then end; all other types go back to SetStep1
  /// for another placement.
  /// </summary>
  override protected void SetStep3()
  {
    base.SetStep3();

    // The dialog edits the live label, so the clone below carries the dialog's changes.
    Beaver.Forms.CaptionDlg lDlg = new Beaver.Forms.CaptionDlg(mMdiParent, mLabel);
    // The dialog gets the same string the plain branch of SetStep2 used as the text.
    lDlg.solidString = solidString87();

    // The refresh handler lets list types rebuild their text while the dialog is open.
    lDlg.DoRefresh += new Beaver.Forms.DoRefreshHandler(dlg_DoRefresh);
    lDlg.ShowDialog(mMdiParent.ActiveChild);
    // ShowDialog is modal, so isOK is read only after the dialog has closed.
    if (lDlg.isOK && mTexte.Count != 0)
    {
      mLabel.partialGraphics = mGraphic;
      // A clone is added, so the live label can be reused and changed for the next placement
      // without altering the stored one.
      AddTransformedObj2DAndUndo(mLabel.Clone(), false);

      mChildView.RefreshAll(false);
    }

    // These three types work on a whole list at once, so the command is cleared instead of
    // restarting.
    if (mListType == eListType.claddingText || mListType == eListType.listText || mListType == eListType.curveSheetText)
    {
      mMdiParent.CommandsClear();
    }
    else
    {
      SetStep1();
    }
  }



  /// <summary>
  /// Rebuilds the helper's list text with CreateListText(false) and pushes it into the dialog that
  /// raised the event. Other types, and a null sender, leave the dialog's text as it was.
  /// </summary>
  void dlg_DoRefresh(object sender)
  {
    try
    {
      if (sender == null) return;
      // Returning here keeps non-list types from replacing the dialog text.
      if (mHelper != null)
      {
        mTexte = mHelper.CreateListText(false);
      }
      else
      {
        return;
      }
      (sender as Beaver.Forms.CaptionDlg).mTexte = mTexte;
    }
    catch (Exception e)
    {
      Globals.AddError(e);
    }
  }

  /// <summary>
  /// Shows the function text, then the prompt for the current step followed by mTextStepExt. The
  /// prompt is set only when getStepText returns a non-empty text for mStep.
  /// </summary>
  override public void ShowCurrendStatus()

  {
    mMdiParent.SetStatusBarText_Function(mTextFunction);
    string sStep = getStepText(mStep);
    // An empty step text leaves the previous prompt in the status bar.
    if (sStep.Length > 0)
    {
      mMdiParent.SetStatusBarText_ToDo(sStep + mTextStepExt);
    }
    base.ShowCurrendStatus();
  }

  /// <summary>
  /// Updates the live preview. Step 1 highlights the box under the cursor for area legends and
  /// moves the start point; step 2 moves the placement point while the origin stays fixed. Nothing
  /// is redrawn while the view is being dragged or the right button is held.
  /// </summary>
  public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
  {
    try
    {
      base.OnContainerMouseMove(sender, e);

      // Running objects are cleared first, so the label is drawn once per move at its new
      // position.
      if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
      {
        mChildView.ClearRunningObjs();


        switch (mStep)
        {
          case 1:

            // For area legends, the flat box under the cursor is highlighted. If there is none,
            // the current 2D object's tree element is highlighted instead.
            if (mListType == eListType.legendTextArea)
            {
              mMdiParent.view.ClearBoxes();


              BeaverDll.Common.EqPlane p = null;

              // Get_RunningPlaneAndBox fills p with the plane whose P is passed to SetBoxElement.
              MBaseObj o = Get_RunningPlaneAndBox(ref p);


              if (o != null)
              {
                mMdiParent.view.SetBoxElement(BeaverDll.eBoxTypes.boxFlach, p.P, o.mTreeID);
              }
              else if (mCurrentObj2D != null)
              {
                mMdiParent.view.SetBoxElement(mCurrentObj2D.treeID);
              }
              mChildView.RefreshBoxes();
            }

            // Step 1 shares the point logic with ReturnToParentCmd: a connection line without
            // underline sets the origin, and any other case places the label.
            GetRunningPoint(ref mStartPoint);



            if (mStartPoint != null)
            {
              if (mLabel.mShowConnectionLine && !mShowUnderline)
              {
                mLabel.mOriginPoint = new VecXY(mStartPoint);
              }
              else
              {
                mLabel.mPlacePoint = new VecXY(mStartPoint);
                mLabel.DrawLines = null;
                mChildView.graphics2D.
                   theRunningObjs.Add(mLabel);
              }
            }
            break;

          case 2:


            // In step 2, GetRunningPoint skips the snap branch, so the point is the plain view
            // point and mGraphic is kept from step 1.
            GetRunningPoint(ref mPlacePoint);

            if (mStartPoint != null && mPlacePoint != null)
            {
              mLabel.mPlacePoint = new VecXY(mPlacePoint);
              mLabel.DrawLines = null;
              mChildView.graphics2D.
                 theRunningObjs.Add(mLabel);
            }
            break;
        }

        mChildView.RefreshRunnings();

      }
    }
    catch (Exception er)
    {
      Globals.AddError(er);
    }
  }


  /// <summary>
  /// Space toggles the underline only before an origin exists. The label's connection line is set
  /// to the same value, and the preview is redrawn without waiting for a mouse move.
  /// </summary>
  public override void OnContainerKeyUp(object sender, KeyEventArgs e)
  {
    // Once mOriginPoint is set, the connection line is fixed and Space is ignored.
    if (mLabel.mOriginPoint == null)
    {
      if (e.KeyCode == Keys.Space)
      {
        mShowUnderline = !mShowUnderline;
        mLabel.mShowConnectionLine = mShowUnderline;
        // Calling the handler directly redraws the preview at once; it passes null sender and
        // event arguments.
        OnContainerMouseMove(null, null);
      }
    }
  }

  /// <summary>
  /// Moves the command forward on a left click and back on a right click, in 2D views only.
  /// </summary>
  public override void OnContainerClick(
      object sender, System.EventArgs e)
  {
    try
    {
      // Clicks from any other kind of view are ignored.
      if (sender is ChildViewBase2D)
      {
        mChildView = (ChildViewBase)sender;
        if (!mChildView.IsBeingDragged && isMouseButtonRigth)
        {
          // mStep is decremented before the switch, so a right click in step 2 runs case 1
          // (SetStep1), and a right click in step 1 runs case 0 (GoBack to the parent command).
          switch (--mStep)
          {
            case 0:
              GoBack(); // zurück zu Parent-Command
              return;

            case 1:
              SetStep1();
              return;

            case 2:
              if (!mLabel.mShowConnectionLine)
              {
                SetStep1();
              }
              else
              {
                SetStep2();
              }
              return;
            case 3:
              SetStep3();
              return;
            default:
              break;
          }
        }
        // A left click in step 1 needs a start point, and a left click in step 2 needs a placement
        // point; without one, the click does nothing.
        if (!mChildView.IsBeingDragged)
        {
          switch (mStep)
          {
            case 1:
              if (mStartPoint != null)
              {
                SetStep2();
              }
              break;
            case 2:
              if (mPlacePoint != null)
              {
                SetStep3();
              }
              break;
            default:
              break;
          }
        }
      }
    }
    catch (Exception er)
    {
      Globals.AddError(er);
    }
  }


  // ermittelt den Text, der für das geklickte Objekt angehängt werden soll
  String solidString87()
  {
    // Builds the caption text for a picked solid from up to three sources, in order. First, for a
    // partition under a tFGabelKoerper body, if the user answers Yes: name, dimensions and piece
    // count. Second, if enabled, the component tooltip, when it yields three parts. Third,
    // mSolidName with its width and height. An empty mSolidName gives an empty string; an
    // exception gives null.
    try
    {
      String stext = String.Empty;
      // With no solid name, all three sources are skipped and the empty string is returned.
      if (mSolidName.Length != 0)
      {
        // The partition question is asked only when the picked node is a tPartition_009 whose
        // direct parent is a tFGabelKoerper.
        if (mMdiParent.NcTree.NODE_GetMachineNumber(mCurrentTreeID) == (int)eData.tPartition_009)
        {
          int parentID = mMdiParent.NcTree.NODE_GetParentID(mCurrentTreeID, 1);
          if (mMdiParent.NcTree.NODE_GetMachineNumber(parentID) == (int)eData.tFGabelKoerper)
          {
            // Choosing No falls through to the tooltip and name sources.
            if (System.Windows.Forms.DialogResult.Yes == DevComponents.DotNetBar.MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("TeilungAuswerten"), mMdiParent.StrMan.FindStringByKey("TeilungGefunden"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {

              mMdiParent.NcTree.NODE_SetAsCurrent(parentID);

              double length = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, "le");
              double width = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, "wi");
              string th = ProjectData.ConvertToText(double.Parse(TreeCNC.GetAttibuteString(mMdiParent.NcTree, "th")), false);
              string ma = TreeCNC.GetAttibuteString(mMdiParent.NcTree, "ma");

              // With -1 (one or no partitions), the partition text is skipped and the method falls
              // through to the other sources.
              int passCount = GetCountRunningPartition(parentID, length, width);

              if (passCount != -1)
              {
                mMdiParent.NcTree.NODE_SetAsCurrent(mCurrentTreeID);
                stext = mMdiParent.NcTree.NODE_GetName();
                stext += " (";
                stext += ProjectData.ConvertToText(length, false) + "/" + ProjectData.ConvertToText(width, false) + "/" + th + "/" + ma;
                stext += ") ";
                stext += passCount + " " + mMdiParent.StrMan.FindStringByKey("Stueck");
                return stext;
              }
            }

          }
        }

        // The tooltip source needs compTooltipSettings.showCompTooltip. Units and decimals come
        // from the free-measure settings, and the name, area and scope flags from the area-legend
        // settings.
        if (mMdiParent.compTooltipSettings.showCompTooltip)
        {
          int tooltipDecimals = ProjectData.mDecimals;
          ChildViewBase2D vs2d = mMdiParent.ActiveChildViewBase as ChildViewBase2D;
          if (vs2d != null)
          {
            tooltipDecimals = vs2d.mDecimals;
          }

          var toolTipText = NcTreeUtils.GetToolTipInfoText(mMdiParent.NcTree, mMdiParent.StrMan, mCurrentTreeID, mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit,
             (double)mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot, mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces, mMdiParent.compTooltipSettings.showMat,
             mMdiParent.compTooltipSettings.showAttr, mMdiParent.compTooltipSettings.showCnc, mMdiParent.compTooltipSettings.showGroup, mMdiParent.compTooltipSettings.showSnr, mMdiParent.compTooltipSettings.showStorey, mMdiParent.compTooltipSettings.showBuildSec,
             mMdiParent.mProject.mLegendSettingsTextArea.bName, mMdiParent.mProject.mLegendSettingsTextArea.bArea, mMdiParent.mProject.mLegendSettingsTextArea.bScope, false);
          // Requires exactly three parts and a non-empty first part. Newlines in the middle part
          // become spaces; for example, ["W1", "a\nb", "x"] gives "W1 (a b) x".
          if (toolTipText != null && toolTipText[0].Length > 0 && toolTipText.Count == 3)
          {
            stext = toolTipText[0];
            stext += " (";
            stext += toolTipText[1].Replace("\n", " ");
            stext += ") ";
            stext += toolTipText[2];
          }
        }
        // Name fallback. With both width and height positive, both are appended in parentheses.
        // With only a width, an "Ø" form is appended for the two tree-circle machine types.
        // Otherwise the name stands alone.
        if (stext == String.Empty)
        {
          stext = mSolidName;

          // Durchmesser kann auch für Bildelemente angezeigt werden
          if (mSolidWidht > 0 && mSolidHeight > 0)
          {
            stext += " (" + doubleObj.ConvertToText(mSolidWidht, 1) +
                "/" + doubleObj.ConvertToText(mSolidHeight, 1) + ")";
          }
          else if (mSolidWidht > 0)
          {
            // The machine number of the pick is looked up twice, once for each circle type.
            if (mMdiParent.NcTree.NODE_GetMachineNumber(mCurrentTreeID) == (int)eData.tXTreeKreis ||
                mMdiParent.NcTree.NODE_GetMachineNumber(mCurrentTreeID) == (int)eData.tXTreeKreisneu)
            {
              stext += " (Ø" + doubleObj.ConvertToText(mSolidWidht, 1) + ")";
            }
          }
        }
      }
      return stext;
    }
    catch (Exception e)
    {
      Globals.AddError(e);
      return null;
    }
  }

  /// <summary>
  /// Reads the name and size of the picked 2D object into mSolidName, mSolidWidht and mSolidHeight.
  /// Picture-range and tXTreeSDEklElement objects give their name, and pictures also their WY and
  /// HZ. tBuge and tBuge2 give their name and WY as width. Other objects give their name only when
  /// tooltips are on or the pick is a partition, and only if the node has a plate polygon or tetra
  /// surfaces.
  /// </summary>
  void LookForSolidAttributes()
  {
    try
    {
      // The name is cleared first, so any early return leaves it empty and SetStep2 falls back to
      // the sample text.
      mSolidName = "";
      if (mCurrentObj2D == null) return;
      int ptr1 = mCurrentObj2D.treeID;
      int sFilter = mCurrentObj2D.filterNumber;
      // Picture objects are the inclusive range of filter numbers from tXTreeLine to
      // tXTreeSymDefRefTreenew, plus tXTreeDuctuleModel.
      bool isBild =
      (sFilter >= (int)eData.tXTreeLine &&
          sFilter <= (int)eData.tXTreeSymDefRefTreenew) ||
          sFilter == (int)eData.tXTreeDuctuleModel;
      bool isPartition = sFilter == (int)eData.tPartition_009;
      bool isElement = sFilter == (int)eData.tXTreeSDEklElement;

      // A negative tree id skips the first two branches. The last branch relies on
      // NODE_SetAsCurrent returning false instead of checking the id.
      if (ptr1 >= 0 && (isBild || isElement))
      {
        if (mProjectTree.NODE_SetAsCurrent(ptr1))
        {
          mSolidName = mProjectTree.NODE_GetName();

          // Länge und Breite zur Anzeige holen
          if (isBild)
          {
            mSolidWidht = TreeCNC.GetParameter(mProjectTree, "WY");
            mSolidHeight = TreeCNC.GetParameter(mProjectTree, "HZ");
          }
        }
      }
      else
      {
        // Durchmesser holen
        if (ptr1 >= 0 && (sFilter == (int)eData.tBuge || sFilter == (int)eData.tBuge2))
        {
          if (mProjectTree.NODE_SetAsCurrent(ptr1))
          {
            mSolidName = mProjectTree.NODE_GetName();
            mSolidWidht = TreeCNC.GetParameter(mProjectTree, "WY");
            mSolidHeight = 0;
          }
        }
        else
          if ((mMdiParent.compTooltipSettings.showCompTooltip || isPartition) && mProjectTree.NODE_SetAsCurrent(ptr1))
          {
            // A node without a plate polygon must have at least one tetra surface, or the method
            // returns with no name.
            if (mProjectTree.PLATE_GetPolygon(-1) == null)
            {
              PolygonArrayW surfaces = mProjectTree.TETRA_GetSurfaces();
              if (surfaces == null || surfaces.Count < 1)
              {
                return;
              }
            }
            mSolidName = mProjectTree.NODE_GetName();
          }
      }
    }
    catch (Exception e)
    {
      Globals.AddError(e);
    }
  }

  /// <summary>
  /// Gives the current cursor point in the coordinates used for the label. In step 1, over a 2D
  /// object with partial graphics, the snapped point is transformed through that object's graphics,
  /// and mGraphic is set to them. Otherwise the plain view point is used. Errors are logged and P
  /// is left unchanged.
  /// </summary>
  void GetRunningPoint(ref VecXYZ P)
  {
    try
    {
      // The snap transform applies only in step 1. In step 2, mGraphic keeps the graphics chosen
      // at the start point, which SetStep3 assigns to the label.
      if (mCurrentObj2D != null && mCurrentObj2D.partialGraphics != null && mStep == 1)
      {
        // Der Punkt muss vom Fangpunkt aus der Querscnittze
        // in den gewünschten Schnittpunkt gerechnet werden

        Get_RunningCursorPoint(ref mSelPoint1);

        mGraphic = mCurrentObj2D.partialGraphics;
        // With visual angles, the view matrix is applied after the partial transform; without
        // them, only the partial transform is used.
        if (mChildView.GetVisualAngles() != null)
        {
          P = (mChildView.GetVisualAngles().GetViewMatrix() *
              mGraphic.mTransMatrix).MultPoint(mSelPoint1);
        }
        else
        {
          P = mGraphic.mTransMatrix.MultPoint(mSelPoint1);
        }

        if (mIsCatched)
        {
          AddRuningCursorObj2D(new VecXY(P), System.Drawing.Color.Red);
        }
      }
      else
      {
        // Outside a snap, step 1 takes the view's current partial graphics as mGraphic.
        if (mStep == 1)
        {
          mGraphic = mChildView.graphics2D[mChildView.PartialItem];
        }

        // The view point is copied into a new VecXYZ, so the ref argument no longer shares an
        // instance with the view.
        P = new VecXYZ(mChildView.GetViewPoint());
      }
    }

    catch (Exception e)
    {
      Globals.AddError(e);
    }
  }


  /// <summary>
  /// Counts how many pieces of the given length the partitions of groupID make up, walking them in
  /// tree order by their LX. It returns -1 for no array, for exactly one partition, or on an
  /// exception, and 0 for none. Example with length 10 and LX values 10, 4, 6, 3: 10 counts alone;
  /// 4 + 6 reach 10 and count as one; the last, 3, counts as one; the result is 3.
  /// </summary>
  int GetCountRunningPartition(int groupID, double length, double width)
  {
    try
    {
      // Only direct tPartition_009 entries under groupID are counted.
      longArrayW boxes = mMdiParent.NcTree.BOUGH_GetTreeIDArray(groupID, (int)eData.tPartition_009, (int)eData.tPartition_009);
      if (boxes == null) return -1;

      int count = 0;
      // A single partition means the body is not divided, which callers treat as "no count".
      if (boxes.Count == 1)
      {
        return -1;
      }

      // The outer loop advances i itself, and the inner loop may move i forward to the last
      // partition it consumed.
      for (int i = 0; i < boxes.Count; i++)
      {
        // The last partition always counts as one piece and ends the walk, whatever its length.
        if (i == boxes.Count - 1)
        {
          count++;
          break;
        }
        mMdiParent.NcTree.NODE_SetAsCurrent(boxes.ItemVal(i));
        double currentPartLength = TreeCNC.GetParameter(mMdiParent.NcTree, "LX");

        count++;

        // A partition within 0.01 of the full length, or longer, is a piece on its own.
        if (length - currentPartLength < 0.01)
          continue;

        double partLength = currentPartLength;

        // Adds the following partitions until the running sum matches the length within 0.01.
        for (int j = i + 1; j < boxes.Count; j++)
        {
          mMdiParent.NcTree.NODE_SetAsCurrent(boxes.ItemVal(j));
          double nextPartLength = TreeCNC.GetParameter(mMdiParent.NcTree, "LX");
          partLength += nextPartLength;

          // An exact match consumes the partitions up to j, so the outer loop continues after
          // them.
          if (Math.Abs(length - partLength) < 0.01)
          {
            i = j;
            break;
          }
          else if (length - partLength > 0.01)
          {
            // Still short: the partition is consumed and adding goes on.
            i = j;
          }
          else if (length - partLength < 0.01)
          {
            // Too long: the run stops without consuming j, so the outer loop's next start is the
            // partition after the last one consumed.
            break;
          }
        }
      }
      return count;
    }
    catch (Exception e)
    {
      Globals.AddError(e);
    }
    return -1;
  }
}
}
