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
  private BeaverDll.Common.stringCollection mTexte;
  private BeaverDll.View2D.Obj2DCaption mLabel;
  private double mSolidWidht;
  private double mSolidHeight;
  private bool mShowUnderline;
  private eListType mListType;
  private ListTextHelper mHelper;
  private BeaverDll.View3D.XModel.SolidTesselSurface sur;
  private string mMuster = "";
  private string mSolidName = "";

  override protected void SetStep1()

  {
    if (mListType == eListType.legendText || mListType == eListType.legendTextArea)
    {
      mTexte = new BeaverDll.Common.stringCollection();
      mTexte.Reverse();
      
      mLabel = new BeaverDll.View2D.Obj2DCaption(null, null, mTexte, 81011);
      mLabel.mShowConnectionLine = true;
      mLabel.mTextInd = Beaver.Forms.CaptionDlg.mTextIndex;
      mLabel.mEdgeColor = mLabel.mFillColor = Beaver.Forms.CaptionDlg.mForeColor;

      mSolidName = "";
      mSolidWidht = 0;
      mSolidHeight = 0;

      eg.D3DModelCache.mParameter.mPickFilter = new intCollection();
      //Bauteil
      for (int n = 80399; n < 80450; n++)
      {
        eg.D3DModelCache.mParameter.mPickFilter.Add(n);
      }
      eg.D3DModelCache.mParameter.mPickFilter.Add(10029);
      //BlockWand
      for (int n = 40000; n < 40009; n++)
      {
        eg.D3DModelCache.mParameter.mPickFilter.Add(n);
      }
      //BlockWand
      for (int n = 90000; n < 90006; n++)
      {
        eg.D3DModelCache.mParameter.mPickFilter.Add(n);
      }
      //BlockDecke
      eg.D3DModelCache.mParameter.mPickFilter.Add(83010);

      eg.D3DModelCache.mParameter.mPickFilter.Add(70010);// Balken
      eg.D3DModelCache.mParameter.mPickFilter.Add(70021);// Plate

      eg.D3DModelCache.mParameter.mPickFilter.Add(80265);// Kurventafel: Tafel
      eg.D3DModelCache.mParameter.mPickFilter.Add(80512);// Dachknick: Dach
      eg.D3DModelCache.mParameter.mPickFilter.Add(80217);// FreierTrennGiebelKörper: TeilungFlaeche

      eg.D3DModelCache.mParameter.mPickFilter.Add(10501); // PolygonBrick30
      eg.D3DModelCache.mParameter.mPickFilter.Add(10502); // PolygonPlate
      eg.D3DModelCache.mParameter.mPickFilter.Add(10503); // Teilungsfläche
      eg.D3DModelCache.mParameter.mPickFilter.Add(10504); // PolygonBrick17,5

      for (int n = 90000; n < 90006; n++) // Sperrholz, Sichparkett, Ständerwerkzeug, Tetra, Polygon, BeamHybrid
      {
        eg.D3DModelCache.mParameter.mPickFilter.Add(n);
      }

      for (int n = 10120; n < 10150; n++)
      {
        eg.D3DModelCache.mParameter.mPickFilter.Add(n);
      }

    }
    Mdi.view.ClearBoxes();
    Mdi.view.ClearRunningObjs();

    mStep = 1;
    Globals.mPickEnable = true;


    eg.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.PickTypeBoxElement;

    if (mListType == eListType.legendTextArea)
    {
      HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.boxFlach, 1);
    }
    ShowCurrendStatus();

  }

  public CmdLineText(

     CmdMdiBase parentCmd, bool showConnectionLine, eListType type)

     : base(parentCmd)
  {
    mTextFunction = eg.StrMan.FindStringByKey("Beschrift-Texteing");

    if (showConnectionLine)
    {
      mTextStep1 = eg.StrMan.com.Start_Pt_Set;
      mTextStep2 = eg.StrMan.com.Absetz_Pt_Klick;
    }
    else
    {
      mTextStep1 = eg.StrMan.com.Absetz_Pt_Klick;
    }

    mMuster = eg.StrMan.FindStringByKey("Mustertext");

    if (type == eListType.listText || type == eListType.claddingText || type == eListType.curveSheetText)
    {
      mHelper = new ListTextHelper(eg, type);
      mTexte = mHelper.CreateListText(true);
    }
    else
    {
      mTexte = new BeaverDll.Common.stringCollection(mMuster);
    }

    if (type == eListType.legendText)
    {
      mTextStep1 = eg.StrMan.sel.BauT_Sel;
    }
    else if (type == eListType.legendTextArea)
    {
      mTextStep1 = eg.StrMan.FindStringByKey("SelPlate");
    }

    mListType = type;

    mLabel = new BeaverDll.View2D.Obj2DCaption(null, null, mTexte, 81011);
    mLabel.mShowConnectionLine = showConnectionLine;
    mLabel.mTextInd = Beaver.Forms.CaptionDlg.mTextIndex;
    mLabel.mEdgeColor = mLabel.mFillColor = Beaver.Forms.CaptionDlg.mForeColor;

    SetStep1();
  }

  public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
  {
    ReturnToParentCmd(sender, cmdArgs);
  }

  public override void ReturnToParentCmd(ChildViewBase sender, CmdMdiBase cmdArgs)
  {
    try
    {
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

      mCurrentTreeID = cmdArgs.mCurrentTreeID;

      SolidTesselObj solid = eg.D3DModelCache.boxCollection[0] as SolidTesselObj;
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


  protected override void SetStep2()

  {
    try
    {
      mVisualAngles = mChildView.GetVisualAngles();
      if (!mLabel.mShowConnectionLine)
      {
        SetStep3();
      }
      else
      {
        mPlacePoint = null;

        mStep = 2;


        LookForSolidAttributes();


        if (mListType == eListType.legendText)
        {
          mTexte = new BeaverDll.Common.stringCollection();
          int rootId = eg.NcTree.NODE_FindParent(

             mCurrentTreeID, (int)eData.tWall);
          if (rootId > 0)
          {
            // Wall

            eg.NcTree.NODE_SetCurrent(rootId);

            int clientList = eg.NcTree.NODE_ClientGetID(0);
            mCurrentTreeID = eg.NcTree.NODE_ClientGetID(1);

            int draufUnten = 1;
            int parent = eg.NcTree.NODE_GetParentID(rootId, 3);
            if (80111 == eg.NcTree.NODE_GetMachineNumber(parent) || 80113 == eg.NcTree.NODE_GetMachineNumber(parent))
            {
              int grandparent = eg.NcTree.NODE_GetParentID(rootId, 2);
              eg.NcTree.NODE_SetCurrent(parent);
              if (grandparent != eg.NcTree.NODE_ClientGetID(0))
                draufUnten = 2;
            }
            eg.NcTree.NODE_SetCurrent(parent);



            mTexte.Add(eg.NcTree.NODE_GetName() + "." + draufUnten);

            eg.NcTree.NODE_SetAsCurrent(mCurrentTreeID);
            // Dach

            if (eg.mProject.mLegendeSettings.bRoofAngel)
            {
              string sNeig = eg.NcTree.NODE_AttribGet("Pitch", eg.NcTree.NODE_GetParentID());
              if (eg.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.Percentage)
              {
                mTexte.Add(
                  eg.StrMan.FindStringByKey("Dachneigung") + ": " + ProjectData.ConvertAngelToPCString(Double.Parse(sNeig), true));
              }
              else
              {
                mTexte.Add(
                  eg.StrMan.FindStringByKey("Dachneigung") + ": " + sNeig + "°");
              }
            }
            if (eg.mProject.mLegendeSettings.bRoofDimension)
              if (eg.NcTree.NODE_AttribGet("WithRafter", eg.NcTree.NODE_GetParentID()).ToLower() == "true")
              {
                mTexte.Add(
                  eg.StrMan.FindStringByKey("Sparren") + ": " +
                  ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("RafterWidth", eg.NcTree.NODE_GetParentID())), false) +
                  "/" +
                  ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("RafterHeight", eg.NcTree.NODE_GetParentID())), false));
              }
            if (eg.mProject.mLegendeSettings.bRoofMaterial)
            {
              if (!eg.mProject.mLegendeSettings.bRoofDimension)
              {
                mTexte.Add(eg.StrMan.FindStringByKey("Sparren") + ": ");
              }
              else
              {
                mTexte[mTexte.Count - 1] += "; ";
              }

              mTexte[mTexte.Count - 1] += eg.NcTree.NODE_AttribGet("Material", eg.NcTree.NODE_GetParentID());
            }

            // Pfette
            int nPurlin = eg.NcTree.NODE_GetClientIDs(clientList, (int)eData.tPurlin, (int)eData.tPurlin).ItemVal(0);
            if (eg.mProject.mLegendeSettings.bRoofDimension)
              if (nPurlin > 0)
              {
                mTexte.Add(
                         eg.StrMan.FindStringByKey("infPurlin") + ": " +
                         ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("Width", nPurlin)), false) + "/" +
                         ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("Height", nPurlin)), false));
              }
            if (eg.mProject.mLegendeSettings.bRoofMaterial)
            {
              if (nPurlin > 0)
              {
                string sTVal = eg.NcTree.NODE_AttribGet("Material", nPurlin);
                if (sTVal != null)
                  if (sTVal.Length > 0)
                  {
                    if (!eg.mProject.mLegendeSettings.bRoofDimension)
                    {
                      mTexte.Add(eg.StrMan.FindStringByKey("infPurlin") + ": ");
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
            eg.NcTree.NODE_SetAsCurrent(clientList);
            int nPurlins = eg.NcTree.NODE_ClientFind("Purlins");
            if (eg.mProject.mLegendeSettings.bRoofDimension)
              if (nPurlins > 0)
              {
                longArrayW tryPurlinArray = eg.NcTree.BOUGH_GetTreeIDArray(nPurlins, (int)eData.tPurlin, (int)eData.tPurlin);
                if (tryPurlinArray.Count > 1)
                {
                  for (int i = 0; i < tryPurlinArray.Count; i++)
                  {
                    mTexte.Add(
                                 eg.StrMan.FindStringByKey("purlin") + i + ": " +
                                 ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("Width", tryPurlinArray.ItemVal(i))), false) + "/" +
                                 ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("Height", tryPurlinArray.ItemVal(i))), false));
                  }
                }
                else if (eg.NcTree.NODE_AttribGet("Width", tryPurlinArray.ItemVal(0)) != null && eg.NcTree.NODE_AttribGet("Width", tryPurlinArray.ItemVal(0)).Trim() != "")
                  mTexte.Add(
                          eg.StrMan.FindStringByKey("purlin") + ": " +
                          ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("Width", tryPurlinArray.ItemVal(0))), false) + "/" +
                          ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("Height", tryPurlinArray.ItemVal(0))), false));
              }
            if (eg.mProject.mLegendeSettings.bRoofMaterial)
            {
              string sTVal = eg.NcTree.NODE_AttribGet("Material", nPurlins);
              if (sTVal != null)
                if (sTVal.Length > 0)
                {
                  if (!eg.mProject.mLegendeSettings.bRoofDimension)
                  {
                    mTexte.Add(eg.StrMan.FindStringByKey("purlin") + ": ");
                  }
                  else
                  {
                    mTexte[mTexte.Count - 1] += "; ";
                  }

                  mTexte[mTexte.Count - 1] += sTVal;


                }
            }



            // FirstPfette
            int nFirstPurlin = eg.NcTree.NODE_ClientFind("RidgePurlin");
            if (eg.mProject.mLegendeSettings.bRoofDimension)
              if (nFirstPurlin > 0)
                if (eg.NcTree.NODE_AttribGet("Width", nFirstPurlin) != null && eg.NcTree.NODE_AttribGet("Width", nFirstPurlin).Trim() != "")
                  mTexte.Add(
                           eg.StrMan.FindStringByKey("ridgePurlin") + ": " +
                           ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("Width", nFirstPurlin)), false) + "/" +
                           ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("Height", nFirstPurlin)), false));

            if (eg.mProject.mLegendeSettings.bRoofMaterial)
            {
              if (nFirstPurlin > 0)
              {
                string sTVal = eg.NcTree.NODE_AttribGet("Material", nFirstPurlin);
                if (sTVal != null)
                  if (sTVal.Length > 0)
                  {
                    if (!eg.mProject.mLegendeSettings.bRoofDimension)
                    {
                      mTexte.Add(eg.StrMan.FindStringByKey("ridgePurlin") + ": ");
                    }
                    else
                    {
                      mTexte[mTexte.Count - 1] += "; ";
                    }

                    mTexte[mTexte.Count - 1] += sTVal;


                  }
              }
            }
            eg.NcTree.NODE_SetAsCurrent(

               clientList);

            // Zange
            int nRoofBeam = eg.NcTree.NODE_ClientFind("CollarBeam");
            eg.NcTree.NODE_SetAsCurrent(

               nRoofBeam);


            int nCBeams = eg.NcTree.NODE_ClientFind("CollarBeams");
            if (eg.mProject.mLegendeSettings.bRoofDimension)
              if (nCBeams > 0)
                if (eg.NcTree.NODE_AttribGet("Width", nCBeams) != null && eg.NcTree.NODE_AttribGet("Width", nCBeams) != "")
                  mTexte.Add(
                           eg.StrMan.FindStringByKey("Zange") + ": " +
                           ProjectData.ConvertToText(

                              Double.Parse(eg.NcTree.NODE_AttribGet("Width", nCBeams)), false) + "/" +
                           ProjectData.ConvertToText(

                              Double.Parse(eg.NcTree.NODE_AttribGet("Height", nCBeams)), false));
            if (eg.mProject.mLegendeSettings.bRoofMaterial)
            {
              string sTVal = eg.NcTree.NODE_AttribGet("Material", nCBeams);
              if (sTVal != null)
                if (sTVal.Length > 0)
                {
                  if (!eg.mProject.mLegendeSettings.bRoofDimension)
                  {
                    mTexte.Add(eg.StrMan.FindStringByKey("Zange") + ": ");
                  }
                  else
                  {
                    mTexte[mTexte.Count - 1] += "; ";
                  }

                  mTexte[mTexte.Count - 1] += sTVal;


                }
            }


            eg.NcTree.NODE_SetAsCurrent(mCurrentTreeID);
            longArrayW roofsurfaceBox = eg.NcTree.BOUGH_GetTreeIDArray(rootId, (int)eData.tTetra,
                (int)eData.tTetra);

            for (int c = 0; c < roofsurfaceBox.Count; c++)
            {
              if (eg.mProject.mLegendeSettings.bRoofTileInRoofName)
              {
                if (eg.NcTree.NODE_AttribGet("TileName", roofsurfaceBox.ItemVal(c)) != null &&
                  eg.NcTree.NODE_AttribGet("TileName", roofsurfaceBox.ItemVal(c)).Length > 0)
                  mTexte.Add(
                                  eg.StrMan.FindStringByKey("RoofZiegl") + ": " +
                                  eg.NcTree.NODE_AttribGet("TileName", roofsurfaceBox.ItemVal(c)));
              }
              if (eg.mProject.mLegendeSettings.bRoofTileInRoofFormwork)
                if (Double.Parse(eg.NcTree.NODE_AttribGet("ThVis", roofsurfaceBox.ItemVal(c))) > 0)
                {

                  mTexte.Add(
                               eg.StrMan.FindStringByKey("Vordachschalung") + ": " +
                               ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("ThVis", roofsurfaceBox.ItemVal(c))), true));
                }
              if (eg.mProject.mLegendeSettings.bRoofTileInRoofBoardWidth)
              {
                if (eg.mProject.mLegendeSettings.bRoofTileInRoofFormwork)
                {
                  mTexte[mTexte.Count - 1] += "; ";
                }
                else
                {
                  mTexte.Add("");
                }

                mTexte[mTexte.Count - 1] +=
                             eg.StrMan.FindStringByKey("Brettbreite") + "=" +
                             ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("WClad", roofsurfaceBox.ItemVal(c))), true);
              }

              if (eg.mProject.mLegendeSettings.bRoofRauhschalung)
              {
                if (Double.Parse(eg.NcTree.NODE_AttribGet("ThInv", roofsurfaceBox.ItemVal(c))) > 0)
                  mTexte.Add(
                                   eg.StrMan.FindStringByKey("Rauhschalung") + ": " +
                                   ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("ThInv", roofsurfaceBox.ItemVal(c))), true));
              }

              if (eg.mProject.mLegendeSettings.bRoofSDBrettBreite)
              {
                if (bool.Parse(eg.NcTree.NODE_AttribGet("SightRoof", rootId)))
                {
                  mTexte.Add(
                           eg.StrMan.FindStringByKey("SDBrettWidth") + ": " +
                           ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("SRWClad", roofsurfaceBox.ItemVal(c))), true));
                }
              }
              if (eg.mProject.mLegendeSettings.bRoofDaemmung)
              {
                if (Double.Parse(eg.NcTree.NODE_AttribGet("ThIns", roofsurfaceBox.ItemVal(c))) > 0)
                {
                  mTexte.Add(
                                   eg.StrMan.FindStringByKey("Daemmung") + ": " +
                                   ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("ThIns", roofsurfaceBox.ItemVal(c))), true));
                }

              }
              if (eg.mProject.mLegendeSettings.bRoofKonterlattung)
                mTexte.Add(
                                eg.StrMan.FindStringByKey("Battens") + ": " +
                                ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("ThSub", roofsurfaceBox.ItemVal(c))), false) + "/" +
                                ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("SubBat", roofsurfaceBox.ItemVal(c))), false));

              if (eg.mProject.mLegendeSettings.bRoofLattung)
                mTexte.Add(
                                eg.StrMan.FindStringByKey("Lattung") + ": " +
                                ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("BattenWidth", roofsurfaceBox.ItemVal(c))), false) + "/" +
                                ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("BattenHeight", roofsurfaceBox.ItemVal(c))), false));


              if (eg.mProject.mLegendeSettings.bRoofEindeckung)
                mTexte.Add(
                                eg.StrMan.FindStringByKey("Eindeckung") + ": " +
                                ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("ThRoof", roofsurfaceBox.ItemVal(c))), true));
            }

          }
          else if (eg.NcTree.NODE_FindParent(currentTreeID, (int)eData.tBlockWall) > 0)
          {
            longArrayW rafterAttributesArray =
              new longArrayW();
            rafterAttributesArray.Add((int)eData.tPlate);
            rafterAttributesArray.Add((int)eData.tWallTool);
            rafterAttributesArray.Add((int)eData.tPlane);
            rafterAttributesArray.Add((int)eData.tBrick30);
            rafterAttributesArray.Add((int)eData.tCorner);
            rafterAttributesArray.Add((int)eData.tRichtblockPolygon17_5ts);
            rafterAttributesArray.Add((int)eData.tRichtblockPolygon30ts);

            rootId = eg.NcTree.NODE_FindParent(currentTreeID, (int)eData.tBlockWall);
            eg.NcTree.NODE_SetAsCurrent(rootId);

            longArrayW roofAttribArray =
              eg.NcTree.BOUGH_GetTreeIDArray(rootId, rafterAttributesArray);
            mTexte.Add(eg.NcTree.NODE_GetName());
            int del = 0;
            for (int i = 0; i < roofAttribArray.Count; i++)
            {
              // Teile nicht anzeigen, wenn sie unsichtbar sind 5:Bauteile
              if (eg.ActiveChildViewBase.mDisplayFilter.Find(5, i + 1))
              {
                del = i;
                eg.NcTree.NODE_SetAsCurrent(

                   roofAttribArray.ItemVal(del));

                ParameterW hParam = eg.NcTree.NODE_ParameterGet(2);

                if (eg.mProject.mLegendeSettings.bWallLayerName)
                {
                  if (eg.mProject.mLegendeSettings.bWallNum)
                  {
                    mTexte.Add(eg.NcTree.NODE_GetWallLayerNumber(roofAttribArray.ItemVal(del)) + ". " + eg.NcTree.NODE_GetName() + ":");
                  }
                  else
                  {
                    mTexte.Add(eg.NcTree.NODE_GetName() + ":");
                  }
                }

                if (eg.mProject.mLegendeSettings.bWallDimension)
                {
                  if ((int)eData.tRichtblockPolygon30ts == eg.NcTree.NODE_GetMachineNumber() ||
                     (int)eData.tRichtblockPolygon17_5ts == eg.NcTree.NODE_GetMachineNumber())
                  {
                    ParameterW bParam =
                       eg.NcTree.NODE_ParameterGet(0);
                    ParameterW cParam =
                       eg.NcTree.NODE_ParameterGet(1);
                    mTexte.Add(
                       "   " + eg.StrMan.FindStringByKey("Bauteil") +
                       "=" + ProjectData.ConvertToText(bParam.dVal, false) +
                       "/" + ProjectData.ConvertToText(cParam.dVal, false) +
                       "/" + ProjectData.ConvertToText(hParam.dVal, false));
                  }
                  else
                  {
                    mTexte.Add(
                       "   " + eg.StrMan.FindStringByKey("Bauteil") +
                       "=" +
                       ProjectData.ConvertToText(
                       Double.Parse(eg.NcTree.NODE_AttribGet("Breite", roofAttribArray.ItemVal(del))), false)
                       + "/" +
                       ProjectData.ConvertToText(hParam.dVal, false));
                  }
                }

                if ((int)eData.tPlate == eg.NcTree.NODE_GetMachineNumber())
                {
                  if (eg.mProject.mLegendeSettings.bWallThreshold)
                    if (eg.NcTree.NODE_AttribGet("HoeheSchwelle", roofAttribArray.ItemVal(del)) != null)
                    {
                      mTexte.Add(
                         "   " + eg.StrMan.FindStringByKey("Schwelle") +
                         "=" +
                         ProjectData.ConvertToText(
                         Double.Parse(eg.NcTree.NODE_AttribGet("HoeheSchwelle", roofAttribArray.ItemVal(del))), false)
                         + "/" +
                         ProjectData.ConvertToText(hParam.dVal, false));
                    }
                  if (eg.mProject.mLegendeSettings.bWallRaehm)
                  {
                    mTexte.Add(
                       "   " + eg.StrMan.FindStringByKey("Raehm") +
                       "=" +
                       ProjectData.ConvertToText(
                       Double.Parse(eg.NcTree.NODE_AttribGet("HoeheRaehm", roofAttribArray.ItemVal(del))), false)
                       + "/" +
                       ProjectData.ConvertToText(hParam.dVal, false));
                  }
                }
                if (eg.mProject.mLegendeSettings.bWallMaterial)
                {
                  mTexte.Add(
                     "   " + eg.StrMan.FindStringByKey("Material") +
                     "=" + eg.NcTree.NODE_AttribGet("BauteilMat", roofAttribArray.ItemVal(del)));
                }

                if ((int)eData.tRichtblockPolygon30ts == eg.NcTree.NODE_GetMachineNumber() && eg.mProject.mLegendeSettings.bCeilingFiberDirection)
                {
                  string sign = eg.NcTree.NODE_AttribGet("Horizontal", roofAttribArray.ItemVal(del));
                  if (sign == null || sign == "")
                  {
                    mTexte.Add(
                       "   " + eg.StrMan.FindStringByKey("FiberDirection") + "= " + eg.StrMan.FindStringByKey("Horizontal"));
                  }
                  else if (bool.Parse(sign))
                  {
                    mTexte.Add(
                       "   " + eg.StrMan.FindStringByKey("FiberDirection") + "= " + eg.StrMan.FindStringByKey("Horizontal"));
                  }
                  else
                  {
                    mTexte.Add(
                       "   " + eg.StrMan.FindStringByKey("FiberDirection") + "= " + eg.StrMan.FindStringByKey("Vertikal"));

                  }
                }
                del++;
              }

            }

            if (eg.mProject.mLegendeSettings.bWallListWindows)
            {
              Matrix43W wallmatrix = eg.NcTree.NODE_GetMatrix(rootId);
              longArrayW hrbbox = eg.NcTree.BOUGH_GetTreeIDArray(rootId, (int)eData.tXHrBox, (int)eData.tXHrBox);

              if (eg.mProject.mLegendeSettings.bWallCountWindow)
              {
                if (hrbbox.Count != 0)
                {
                  mTexte.Add("   ");
                  mTexte.Add("   " + eg.StrMan.FindStringByKey("WindowCount") + ": " + hrbbox.Count);
                }
              }

              List<string> fnames = new List<string>();


              for (int k = 0; k < hrbbox.Count; k++)
              {
                if (k == 0)
                {
                  mTexte.Add("");
                }
                if (!fnames.Contains(eg.NcTree.NODE_AttribGet("Name", hrbbox.ItemVal(k))))
                {
                  fnames.Add(eg.NcTree.NODE_AttribGet("Name", hrbbox.ItemVal(k)));
                  if (eg.mProject.mLegendeSettings.bWinDoorName)
                  {
                    mTexte.Add(
                       "     " + eg.StrMan.FindStringByKey("Name") +
                       "=" + eg.NcTree.NODE_AttribGet("Name", hrbbox.ItemVal(k)));
                  }
                  if (eg.mProject.mLegendeSettings.bWinDoorDimension)
                  {
                    mTexte.Add(
                       "     " + eg.StrMan.FindStringByKey("Dimension") +
                       "=" + ProjectData.ConvertToText(
                       Double.Parse(eg.NcTree.NODE_AttribGet("HrbWidth", hrbbox.ItemVal(k))), false) + "/" + ProjectData.ConvertToText(
                       Double.Parse(eg.NcTree.NODE_AttribGet("HrbHeight", hrbbox.ItemVal(k))), false));
                  }


                  if (eg.mProject.mLegendeSettings.bWinDoorParapet)
                  {
                    Matrix43W boxmatrix = eg.NcTree.NODE_GetMatrix(hrbbox.ItemVal(k));
                    mTexte.Add(
                        "     " + eg.StrMan.FindStringByKey("Bruestungshoehe") +
                        "=" +
                        ProjectData.ConvertToText(boxmatrix.Get43() - wallmatrix.Get43(), false));
                  }
                  longArrayW fWings = eg.NcTree.BOUGH_GetTreeIDArray(hrbbox.ItemVal(k), (int)eData.tXfWallWing,
                      (int)eData.tXfWallWing);
                  if (eg.mProject.mLegendeSettings.bWinDoorWingRowCount && fWings.Count > 0)
                  {
                    mTexte.Add(
                       "     " + eg.StrMan.FindStringByKey("WingsCount") +
                       "=" + fWings.Count);
                  }

                  if (eg.mProject.mLegendeSettings.bWinDoorFrame)
                    if (fWings.Count > 0)
                    {

                      eg.NcTree.NODE_SetAsCurrent(fWings.ItemVal(0));
                      longArrayW fFrame =
                          eg.NcTree.BOUGH_GetTreeIDArray(
                              fWings.ItemVal(0), (int)eData.tXFRowofframes,
                              (int)eData.tXFRowofframes);
                      eg.NcTree.NODE_SetAsCurrent(fFrame.ItemVal(0));

                      double fbw = TreeCNC.GetParameter(mProjectTree, "LX"),
                          ffd = TreeCNC.GetParameter(mProjectTree, "WY"),
                          ffh = TreeCNC.GetParameter(mProjectTree, "HZ");
                      mTexte.Add(
                         "     " + eg.StrMan.FindStringByKey("Rahmen") +
                         "=" + ProjectData.ConvertToText(ffd, false) + "/" +
                         ProjectData.ConvertToText(ffh, false) + ";" + eg.StrMan.FindStringByKey("Material") +
                         "=" + eg.NcTree.NODE_AttribGet("Material",
                         fFrame.ItemVal(0)));
                    }
                  if (eg.mProject.mLegendeSettings.bWinDoorWindowBoard)
                  {
                    eg.NcTree.NODE_SetAsCurrent(hrbbox.ItemVal(k));
                    int wb = eg.NcTree.NODE_ClientFind("wb");
                    longArrayW wbboard = eg.NcTree.BOUGH_GetTreeIDArray(hrbbox.ItemVal(k), (int)eData.tWindowBoard,
                        (int)eData.tWindowBoard);
                    if (wbboard.Count > 0)
                    {
                      eg.NcTree.NODE_SetAsCurrent(wbboard.ItemVal(0));

                      double wbw = TreeCNC.GetParameter(eg.NcTree, "LX"),
                          wbtw = TreeCNC.GetParameter(eg.NcTree, "WY"),
                          wbh = TreeCNC.GetParameter(eg.NcTree, "HZ");
                      mTexte.Add(
                         "     " + eg.StrMan.FindStringByKey("Fensterbank") + "=" + eg.StrMan.FindStringByKey("Dimension") + ":" + ProjectData.ConvertToText(wbtw, false) + "/" +
                         ProjectData.ConvertToText(wbh, false) + "/" + ProjectData.ConvertToText(wbw, false) +
                         ";" + eg.StrMan.FindStringByKey("overhang") + ":" + ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("overhang", wbboard.ItemVal(0))), false) +
                         ";" + eg.StrMan.FindStringByKey("Material") + ":" + eg.NcTree.NODE_AttribGet("Material",
                         wbboard.ItemVal(0)));
                    }
                  }
                  if (eg.mProject.mLegendeSettings.bWinDoorBorder)
                  {
                    longArrayW wcbox = eg.NcTree.BOUGH_GetTreeIDArray(hrbbox.ItemVal(k), (int)eData.tWindowCase,
                        (int)eData.tWindowCase);
                    if (wcbox.Count > 0)
                    {
                      eg.NcTree.NODE_SetAsCurrent(wcbox.ItemVal(0));

                      mTexte.Add(
                         "     " + eg.StrMan.FindStringByKey("Laibung") + "=" + eg.StrMan.FindStringByKey("thick") + ":" + ProjectData.ConvertToText(TreeCNC.GetParameter(eg.NcTree, "WY"), false) +
                         ";" + eg.StrMan.FindStringByKey("Material") + ":" + eg.NcTree.NODE_AttribGet("Material",
                         wcbox.ItemVal(0)));
                    }
                  }
                }
              }
            }

            if (eg.mProject.mLegendeSettings.bWallListDoors)
            {
              Matrix43W wallmatrix = eg.NcTree.NODE_GetMatrix(rootId);
              longArrayW dhrbbox = eg.NcTree.BOUGH_GetTreeIDArray(rootId, (int)eData.tXDHrBox, (int)eData.tXDHrBox);

              if (eg.mProject.mLegendeSettings.bWallCountDoor)
              {
                if (dhrbbox.Count != 0)
                {
                  mTexte.Add("   ");
                  mTexte.Add("   " + eg.StrMan.FindStringByKey("DoorCount") + ": " + dhrbbox.Count);
                }
              }

              List<string> fnames = new List<string>();

              for (int l = 0; l < dhrbbox.Count; l++)
              {
                if (l == 0)
                {
                  mTexte.Add("");
                }
                if (!fnames.Contains(eg.NcTree.NODE_AttribGet("Name", dhrbbox.ItemVal(l))))
                {
                  fnames.Add(eg.NcTree.NODE_AttribGet("Name", dhrbbox.ItemVal(l)));
                  if (eg.mProject.mLegendeSettings.bWinDoorName)
                  {
                    mTexte.Add(
                       "     " + eg.StrMan.FindStringByKey("Name") +
                       "=" + eg.NcTree.NODE_AttribGet("Name", dhrbbox.ItemVal(l)));
                  }
                  if (eg.mProject.mLegendeSettings.bWinDoorDimension)
                  {
                    mTexte.Add(
                       "     " + eg.StrMan.FindStringByKey("Dimension") +
                       "=" + ProjectData.ConvertToText(
                       Double.Parse(eg.NcTree.NODE_AttribGet("HrbWidth", dhrbbox.ItemVal(l))), false) + "/" + ProjectData.ConvertToText(
                       Double.Parse(eg.NcTree.NODE_AttribGet("HrbHeight", dhrbbox.ItemVal(l))), false));
                  }
                  if (eg.mProject.mLegendeSettings.bWinDoorParapet)
                  {
                    Matrix43W boxmatrix = eg.NcTree.NODE_GetMatrix(dhrbbox.ItemVal(l));
                    mTexte.Add(
                        "     " + eg.StrMan.FindStringByKey("Bruestungshoehe") +
                        "=" +
                        ProjectData.ConvertToText(boxmatrix.Get43() - wallmatrix.Get43(), false));
                  }

                  longArrayW fWings = eg.NcTree.BOUGH_GetTreeIDArray(dhrbbox.ItemVal(l), (int)eData.tXDFWallWing,
                      (int)eData.tXDFWallWing);
                  if (eg.mProject.mLegendeSettings.bWinDoorWingRowCount && fWings.Count > 0)
                  {
                    mTexte.Add(
                       "     " + eg.StrMan.FindStringByKey("WingsCount") +
                       "=" + fWings.Count);
                  }
                  if (eg.mProject.mLegendeSettings.bWinDoorFrame)
                    if (fWings.Count > 0)
                    {

                      eg.NcTree.NODE_SetAsCurrent(fWings.ItemVal(0));
                      longArrayW fFrame =
                          eg.NcTree.BOUGH_GetTreeIDArray(
                              fWings.ItemVal(0), (int)eData.tXDFRowofframes,
                              (int)eData.tXDFRowofframes);
                      if (fFrame.Count > 0)
                      {
                        eg.NcTree.NODE_SetAsCurrent(fFrame.ItemVal(0));

                        double fbw = TreeCNC.GetParameter(mProjectTree, "LX"),
                            ffd = TreeCNC.GetParameter(mProjectTree, "WY"),
                            ffh = TreeCNC.GetParameter(mProjectTree, "HZ");
                        mTexte.Add(
                           "     " + eg.StrMan.FindStringByKey("Rahmen") +
                           "=" + ProjectData.ConvertToText(ffd, false) + "/" +
                           ProjectData.ConvertToText(ffh, false) + ";" + eg.StrMan.FindStringByKey("Material") +
                           "=" + eg.NcTree.NODE_AttribGet("Material",
                           fFrame.ItemVal(0)));
                      }
                    }
                  if (eg.mProject.mLegendeSettings.bWinDoorWindowBoard)
                  {
                    eg.NcTree.NODE_SetAsCurrent(dhrbbox.ItemVal(l));
                    int wb = eg.NcTree.NODE_ClientFind("wb");
                    longArrayW wbboard = eg.NcTree.BOUGH_GetTreeIDArray(dhrbbox.ItemVal(l), (int)eData.tXDFWindowBoard,
                        (int)eData.tXDFWindowBoard);
                    if (wbboard.Count > 0)
                    {
                      eg.NcTree.NODE_SetAsCurrent(wbboard.ItemVal(0));

                      double wbw = TreeCNC.GetParameter(eg.NcTree, "LX"),
                          wbtw = TreeCNC.GetParameter(eg.NcTree, "WY"),
                          wbh = TreeCNC.GetParameter(eg.NcTree, "HZ");
                      mTexte.Add(
                         "     " + eg.StrMan.FindStringByKey("Fensterbank") + "=" + eg.StrMan.FindStringByKey("Dimension") + ":" + ProjectData.ConvertToText(wbtw, false) + "/" +
                         ProjectData.ConvertToText(wbh, false) + "/" + ProjectData.ConvertToText(wbw, false) +
                         ";" + eg.StrMan.FindStringByKey("overhang") + ":" + ProjectData.ConvertToText(Double.Parse(eg.NcTree.NODE_AttribGet("overhang", wbboard.ItemVal(0))), false) +
                         ";" + eg.StrMan.FindStringByKey("Material") + ":" + eg.NcTree.NODE_AttribGet("Material",
                         wbboard.ItemVal(0)));
                    }
                  }
                  if (eg.mProject.mLegendeSettings.bWinDoorBorder)
                  {
                    longArrayW wcbox = eg.NcTree.BOUGH_GetTreeIDArray(dhrbbox.ItemVal(l), (int)eData.tXDWindowCase,
                        (int)eData.tXDWindowCase);
                    if (wcbox.Count > 0)
                    {
                      eg.NcTree.NODE_SetAsCurrent(wcbox.ItemVal(0));

                      mTexte.Add(
                         "     " + eg.StrMan.FindStringByKey("Laibung") + "=" + eg.StrMan.FindStringByKey("thick") + ":" + ProjectData.ConvertToText(TreeCNC.GetParameter(eg.NcTree, "WY"), false) +
                         ";" + eg.StrMan.FindStringByKey("Material") + ":" + eg.NcTree.NODE_AttribGet("Material",
                         wcbox.ItemVal(0)));
                    }
                  }
                }
              }
            }
          }
          // Dachpolygon
          else if (eg.NcTree.NODE_FindParent(currentTreeID, (int)eData.tRoofSurface) > 0)
          {
            rootId = eg.NcTree.NODE_FindParent(currentTreeID, (int)eData.tRoofSurface);
            eg.NcTree.NODE_SetAsCurrent(rootId);
            mTexte.Add(eg.NcTree.NODE_GetName());
            if (eg.mProject.mLegendeSettings.bRoofTileName)
            {
              mTexte.Add(eg.NcTree.NODE_AttribGet("TileName").cVal);
            }
            if (eg.mProject.mLegendeSettings.bRoofTileWidth)
            {
              mTexte.Add(eg.StrMan.FindStringByKey("Breite") + " = " + ProjectData.ConvertToText(double.Parse(eg.NcTree.NODE_AttribGet("TileWidth").cVal), false));
            }
            if (eg.mProject.mLegendeSettings.bRoofTileAttr)
              if (eg.NcTree.NODE_SetAsCurrent(eg.NcTree.NODE_GetParentID(mCurrentTreeID, 1)))
              {
                int a = eg.NcTree.NODE_GetParentID(mCurrentTreeID, 1);
                longArrayW arr = eg.NcTree.BOUGH_GetClientIDs(eg.NcTree.NODE_GetParentID(mCurrentTreeID, 1));
                List<string> strl = new List<string>();
                List<int> count = new List<int>();
                for (int i =

                    0; i < arr.Count; i++)
                {
                  eg.NcTree.NODE_SetAsCurrent(arr.ItemVal(i));
                  string str = eg.NcTree.NODE_GetName();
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
                for (int i = 0; i < strl.Count; i++)
                {
                  mTexte.Add(strl[i] + " = " + count[i]);
                }
              }
          }

          else if (eg.NcTree.NODE_FindParent(

                 currentTreeID, (int)eData.tCC_BASE) > 0)
          {
            rootId = eg.NcTree.NODE_FindParent(currentTreeID, (int)eData.tCC_BASE);
            eg.NcTree.NODE_SetAsCurrent(rootId);
            longArrayW claddinArray =
              eg.NcTree.BOUGH_GetClientIDs(eg.NcTree.NODE_GetParentID(mCurrentTreeID, 2));
            for (int b = 0; b < claddinArray.Count; b++)
            {
              int g = claddinArray.ItemVal(b);
              if (eg.NcTree.NODE_GetMachineNumber(g) == (int)eData.tFGabelKoerper)
              {

                eg.NcTree.NODE_SetAsCurrent(g);

                double metallLength = TreeCNC.GetAttibuteDouble(eg.NcTree, "le");
                double metallWidth = TreeCNC.GetAttibuteDouble(eg.NcTree, "wi");
                string metallTh = TreeCNC.GetAttibuteString(eg.NcTree, "th");
                string metallMa = TreeCNC.GetAttibuteString(eg.NcTree, "ma");

                int passCount = GetCountRunningPartition(g, metallLength, metallWidth);

                if (passCount != -1)
                {
                  if (b == 0)
                  {
                    mTexte.Add(eg.NcTree.NODE_GetName());
                  }
                  eg.NcTree.NODE_SetAsCurrent(

                     mCurrentTreeID);
                  if (claddinArray.Count > 1)
                  {
                    mTexte.Add(ProjectData.ConvertToText(metallLength, false) + "/" + ProjectData.ConvertToText(metallWidth, false) + "/" + ProjectData.ConvertToText(double.Parse(metallTh), false) + "/" +
                      metallMa + " - " + (passCount) + " " + eg.StrMan.FindStringByKey("Stueck"));
                  }
                  else
                  {
                    if (eg.mProject.mLegendeSettings.bTimberFreePlateDimension && eg.mProject.mLegendeSettings.bTimberFreePlateMaterial)
                      mTexte.Add(ProjectData.ConvertToText(metallLength, false) + "/" + ProjectData.ConvertToText(metallWidth, false) + "/" + ProjectData.ConvertToText(double.Parse(metallTh), false) + "/" +
                        metallMa);
                    else if (eg.mProject.mLegendeSettings.bTimberFreePlateDimension)
                      mTexte.Add(ProjectData.ConvertToText(metallLength, false) + "/" + ProjectData.ConvertToText(metallWidth, false) + "/" +
                          ProjectData.ConvertToText(double.Parse(metallTh), false));
                    if (eg.mProject.mLegendeSettings.bTimberFreePlateCount)
                      mTexte.Add((passCount) + " " + eg.StrMan.FindStringByKey("Stueck"));
                  }
                }
              }
            }
          }
          // Decken Polygon Brushattribute
          else if (eg.NcTree.NODE_FindParent(currentTreeID, (int)eData.tPolygonSolid) > 0)
          {
            rootId = eg.NcTree.NODE_FindParent(currentTreeID, (int)eData.tPolygonSolid);
            eg.NcTree.NODE_SetAsCurrent(rootId);
            mTexte.Add(eg.NcTree.NODE_GetName());
            AttributeW surfaceData = eg.NcTree.NODE_AttribGet("data");
            if (surfaceData != null)
            {
              MemoryStream mem = new MemoryStream(
                  System.Convert.FromBase64String(surfaceData.cVal));
              BinaryFormatter bf = new BinaryFormatter();
              IBeamCeiling bc = (IBeamCeiling)bf.Deserialize(mem);

              for (int i = 0; i < bc.List.Count; i++)
              {
                ILayerParams item = bc.List[i];
                if (eg.ActiveChildViewBase.mDisplayFilter.Find(6, i + 11))
                {
                  if (eg.mProject.mLegendeSettings.bCeilingNum)
                  {
                    mTexte.Add(
                       eg.StrMan.FindStringByKey("LayerNum") + ": " + (i + 1));
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingTyp)
                  {
                    mTexte.Add("   " + eg.StrMan.FindStringByKey("Typ") + ": " + getTypeName(item.LayerType));
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingWidth)
                  {
                    mTexte.Add("   " + eg.StrMan.FindStringByKey("thick") + ": " + ProjectData.ConvertToText(item.Thick, false));
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingVersatz)
                  {
                    mTexte.Add("   " + eg.StrMan.FindStringByKey("Offset") + ": " + ProjectData.ConvertToText(item.OffsetZ, false));
                  }


                  string firstStr = "";

                  if (eg.mProject.mLegendeSettings.bCeilingOverhangFront)
                  {
                    firstStr += " " + eg.StrMan.FindStringByKey("front") + "=" + ProjectData.ConvertToText(item.OffsetsXY[1], false);
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingOverhangBack)
                  {
                    if (firstStr != "")
                    {
                      firstStr += ";";
                    }
                    firstStr += " " + eg.StrMan.FindStringByKey("back") + "=" + ProjectData.ConvertToText(item.OffsetsXY[0], false);
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingOverhangLeft)
                  {
                    if (firstStr != "")
                    {
                      firstStr += ";";
                    }
                    firstStr += " " + eg.StrMan.FindStringByKey("left") + "=" + ProjectData.ConvertToText(item.OffsetsXY[2], false);
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingOverhangRight)
                  {
                    if (firstStr != "")
                    {
                      firstStr += ";";
                    }
                    firstStr += " " + eg.StrMan.FindStringByKey("right") + "=" + ProjectData.ConvertToText(item.OffsetsXY[3], false);
                  }
                  if (firstStr != "")
                  {
                    mTexte.Add("   " + eg.StrMan.FindStringByKey("overhang") + ": " + firstStr);
                  }

                  if (eg.mProject.mLegendeSettings.bCeilingMaterial)
                  {
                    mTexte.Add("   " + eg.StrMan.FindStringByKey("Material") + ": " + item.MatName);
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingElem)
                  {
                    mTexte.Add("   " + eg.StrMan.FindStringByKey("Element") + ": " + ProjectData.ConvertToText(item.Thick, false) +
                 "/" + ProjectData.ConvertToText(item.Width, false) + "/" + ProjectData.ConvertToText(item.Length, false));
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingBoundaryElem)
                  {
                    mTexte.Add(
                   "   " + eg.StrMan.FindStringByKey("Ueberstand-Randelemente") + ": " +
                   eg.StrMan.FindStringByKey("front") + "=" + ProjectData.ConvertToText(item.WidthBorders[0], false) + "; " +
                   eg.StrMan.FindStringByKey("back") + "=" + ProjectData.ConvertToText(item.WidthBorders[1], false) + "; " +
                   eg.StrMan.FindStringByKey("left") + "=" + ProjectData.ConvertToText(item.WidthBorders[2], false) + "; " +
                   eg.StrMan.FindStringByKey("right") + "=" + ProjectData.ConvertToText(item.WidthBorders[3], false));
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingDimension1)
                  {
                    mTexte.Add("   " + eg.StrMan.FindStringByKey("Achsmaß") + "1: " + Math.Round(item.Measure1, 2));
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingDimension)
                  {
                    mTexte.Add("   " + eg.StrMan.FindStringByKey("Achsmaß") + ": " + Math.Round(item.Measure, 2));
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingAngle)
                  {
                    if (eg.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.Percentage)
                    {
                      mTexte.Add("   " + eg.StrMan.FindStringByKey("Angles") + ": " + ProjectData.ConvertAngelToPCString(item.Angle, true));
                    }
                    else
                    {
                      mTexte.Add("   " + eg.StrMan.FindStringByKey("Angles") + ": " + item.Angle + "°");
                    }
                  }
                  if (eg.mProject.mLegendeSettings.bCeilingReferenceLayer)
                  {
                    mTexte.Add("   " + eg.StrMan.FindStringByKey("Bezugsschicht") + ": " + (item.RefLayerIndex + 1));
                  }
                  mTexte.Add(" ");
                }
              }
            }
          }

          mTexte.Reverse();
          mLabel.mShowConnectionLine = false;
        }
        else if (mListType == eListType.legendTextArea)
        {


          eg.NcTree.NODE_SetAsCurrent(currentTreeID);

          if (eg.mProject.mLegendSettingsTextArea.bName)
          {
            mTexte.Add(eg.NcTree.NODE_GetName());
          }

          int mNummer = eg.NcTree.NODE_GetMachineNumber();
          if (sur != null)
          {
            if (eg.mProject.mLegendSettingsTextArea.bArea || eg.mProject.mLegendSettingsTextArea.bScope)
            {
              double area = sur.ComputeArea();
              double scope = sur.ComputePerimeter() * 100;

              if (eg.mProject.mLegendSettingsTextArea.bArea)
              {
                mTexte.Add(eg.StrMan.FindStringByKey("area") + ": " + ProjectData.ConvertQuadratToText(area));
              }
              if (eg.mProject.mLegendSettingsTextArea.bScope)
              {
                mTexte.Add(eg.StrMan.FindStringByKey("Peri") + " " + ProjectData.ConvertToText(scope, true));
              }
            }


            if (eg.mProject.mLegendSettingsTextArea.bMaterial)
            {
              AttributeW matParam = eg.NcTree.NODE_AttribGet("Material");
              if (matParam != null)
              {
                if (matParam.cVal != "")
                {
                  mTexte.Add(
                              eg.StrMan.FindStringByKey("Material") + ": " + matParam.cVal);
                }
              }
            }
            if (mNummer == (int)eData.tPolygonBrick30 ||
                 mNummer == (int)eData.tPolygonPlate ||
                 mNummer == (int)eData.tPartition_009 ||
                 mNummer == (int)eData.tRichtblockPolygon30ts ||
                 mNummer == (int)eData.tCC_BASE ||
                 mNummer == (int)eData.tPolygonBrick17_5)
            {
              if (eg.mProject.mLegendSettingsTextArea.bTopEdge || eg.mProject.mLegendSettingsTextArea.bLowerEdge)
              {
                FormularCut fc = new FormularCut(eg.NcTree, currentTreeID, ePageTypes.page_TOP);
                double horizontal =
                   fc.matrix.ComputeAxisRotation();

                FormularCut fc2 = new FormularCut(eg.NcTree, currentTreeID, ePageTypes.page_WY);
                double page = fc2.matrix.ComputeAxisRotation();

                if (horizontal == 0 || page == 0)
                {
                  EqRay line1 = fc2.GetAxis(0, 0), line2 = fc2.GetAxis(0, fc2.sizeZ);
                  if (eg.mProject.mLegendSettingsTextArea.bTopEdge)
                  {
                    mTexte.Add(
                           eg.StrMan.FindStringByKey("FFB") + ": " + ProjectData.ConvertToText(line1.NewP1.Z, true));
                  }

                  if (eg.mProject.mLegendSettingsTextArea.bLowerEdge)
                  {
                    mTexte.Add(
                           eg.StrMan.FindStringByKey("RFB") + ": " + ProjectData.ConvertToText(line2.NewP1.Z, true));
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
          BeaverDll.View2D.Circle2D circle = currentObj2D as Circle2D;
          if (circle != null)
          {
            double a = circle.mRadius * mGraphic.masure * 100;
            mSolidName = "r = " + ProjectData.ConvertToText(a, true);
            mTexte = new BeaverDll.Common.stringCollection(mSolidName);
          }
          else if (mSolidName.Length > 0)
          {
            mTexte = new BeaverDll.Common.stringCollection(solidString87());
          }
          else
          {
            mTexte = new BeaverDll.Common.stringCollection(mMuster);
          }
        }

        if (mTexte.Count == 0)
        {
          eg.NcTree.NODE_SetAsCurrent(currentTreeID);
          AttributeW invParam = eg.NcTree.NODE_AttribGet("Material");
          if (invParam != null)
          {
            if (invParam.cVal != "")
            {
              mTexte.Add(
                          eg.StrMan.FindStringByKey("Material") + ": " + invParam.cVal);
            }
          }
          mTexte.Add(eg.NcTree.NODE_GetName());
        }

        mLabel.mTexte = mTexte;

        Globals.mPickEnable = false;
        ShowCurrendStatus();
      }
    }
    catch (Exception e)
    {
      Globals.AddError(e);
    }

  }

  private String getTypeName(int idx)
  {
    if (idx == (int)VelveRix.IHrbWall.eILayerTypes.stud)
    {
      return eg.StrMan.FindStringByKey("Balken");
    }
    else if (idx == (int)VelveRix.IHrbWall.eILayerTypes.woodPlate)
    {
      return eg.StrMan.FindStringByKey("Plates");
    }
    else if (idx == (int)VelveRix.IHrbWall.eILayerTypes.board)
    {
      return eg.StrMan.FindStringByKey("Board");
    }
    else if (idx == (int)VelveRix.IHrbWall.eILayerTypes.battens)
    {
      return eg.StrMan.FindStringByKey("Batten");
    }
    else if (idx == (int)VelveRix.IHrbWall.eILayerTypes.univers)
    {
      return eg.StrMan.FindStringByKey("Solid");
    }
    else
    {
      return "";
    }
  }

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

  override protected void SetStep3()
  {
    base.SetStep3();

    Beaver.Forms.CaptionDlg lDlg = new Beaver.Forms.CaptionDlg(eg, mLabel);
    lDlg.solidString = solidString87();

    lDlg.DoRefresh += new Beaver.Forms.DoRefreshHandler(dlg_DoRefresh);
    lDlg.ShowDialog(eg.ActiveChild);
    if (lDlg.isOK && mTexte.Count != 0)
    {
      mLabel.partialGraphics = mGraphic;
      AddTransformedObj2DAndUndo(mLabel.Clone(), false);

      mChildView.RefreshAll(false);
    }

    if (mListType == eListType.claddingText || mListType == eListType.listText || mListType == eListType.curveSheetText)
    {
      eg.CommandsClear();
    }
    else
    {
      SetStep1();
    }
  }



  void dlg_DoRefresh(object sender)
  {
    try
    {
      if (sender == null) return;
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

  override public void ShowCurrendStatus()

  {
    eg.SetStatusBarText_Function(mTextFunction);
    string sStep = getStepText(mStep);
    if (sStep.Length > 0)
    {
      eg.SetStatusBarText_ToDo(sStep + mTextStepExt);
    }
    base.ShowCurrendStatus();
  }

  public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
  {
    try
    {
      base.OnContainerMouseMove(sender, e);

      if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
      {
        mChildView.ClearRunningObjs();


        switch (mStep)
        {
          case 1:

            if (mListType == eListType.legendTextArea)
            {
              eg.view.ClearBoxes();


              BeaverDll.Common.EqPlane p = null;

              MBaseObj o = Get_RunningPlaneAndBox(ref p);


              if (o != null)
              {
                eg.view.SetBoxElement(BeaverDll.eBoxTypes.boxFlach, p.P, o.mTreeID);
              }
              else if (mCurrentObj2D != null)
              {
                eg.view.SetBoxElement(mCurrentObj2D.treeID);
              }
              mChildView.RefreshBoxes();
            }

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


  public override void OnContainerKeyUp(object sender, KeyEventArgs e)
  {
    if (mLabel.mOriginPoint == null)
    {
      if (e.KeyCode == Keys.Space)
      {
        mShowUnderline = !mShowUnderline;
        mLabel.mShowConnectionLine = mShowUnderline;
        OnContainerMouseMove(null, null);
      }
    }
  }

  public override void OnContainerClick(
      object sender, System.EventArgs e)
  {
    try
    {
      if (sender is ChildViewBase2D)
      {
        mChildView = (ChildViewBase)sender;
        if (!mChildView.IsBeingDragged && isMouseButtonRigth)
        {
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
    try
    {
      String stext = String.Empty;
      if (mSolidName.Length != 0)
      {
        if (eg.NcTree.NODE_GetMachineNumber(mCurrentTreeID) == (int)eData.tPartition_009)
        {
          int parentID = eg.NcTree.NODE_GetParentID(mCurrentTreeID, 1);
          if (eg.NcTree.NODE_GetMachineNumber(parentID) == (int)eData.tFGabelKoerper)
          {
            if (System.Windows.Forms.DialogResult.Yes == DevComponents.DotNetBar.MessageBoxEx.Show(eg.StrMan.FindStringByKey("TeilungAuswerten"), eg.StrMan.FindStringByKey("TeilungGefunden"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {

              eg.NcTree.NODE_SetAsCurrent(parentID);

              double length = TreeCNC.GetAttibuteDouble(eg.NcTree, "le");
              double width = TreeCNC.GetAttibuteDouble(eg.NcTree, "wi");
              string th = ProjectData.ConvertToText(double.Parse(TreeCNC.GetAttibuteString(eg.NcTree, "th")), false);
              string ma = TreeCNC.GetAttibuteString(eg.NcTree, "ma");

              int passCount = GetCountRunningPartition(parentID, length, width);

              if (passCount != -1)
              {
                eg.NcTree.NODE_SetAsCurrent(mCurrentTreeID);
                stext = eg.NcTree.NODE_GetName();
                stext += " (";
                stext += ProjectData.ConvertToText(length, false) + "/" + ProjectData.ConvertToText(width, false) + "/" + th + "/" + ma;
                stext += ") ";
                stext += passCount + " " + eg.StrMan.FindStringByKey("Stueck");
                return stext;
              }
            }

          }
        }

        if (eg.compTooltipSettings.showCompTooltip)
        {
          int tooltipDecimals = ProjectData.mDecimals;
          ChildViewBase2D vs2d = eg.ActiveChildViewBase as ChildViewBase2D;
          if (vs2d != null)
          {
            tooltipDecimals = vs2d.mDecimals;
          }

          var toolTipText = NcTreeUtils.GetToolTipInfoText(eg.NcTree, eg.StrMan, mCurrentTreeID, eg.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit,
             (double)eg.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot, eg.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces, eg.compTooltipSettings.showMat,
             eg.compTooltipSettings.showAttr, eg.compTooltipSettings.showCnc, eg.compTooltipSettings.showGroup, eg.compTooltipSettings.showSnr, eg.compTooltipSettings.showStorey, eg.compTooltipSettings.showBuildSec,
             eg.mProject.mLegendSettingsTextArea.bName, eg.mProject.mLegendSettingsTextArea.bArea, eg.mProject.mLegendSettingsTextArea.bScope, false);
          if (toolTipText != null && toolTipText[0].Length > 0 && toolTipText.Count == 3)
          {
            stext = toolTipText[0];
            stext += " (";
            stext += toolTipText[1].Replace("\n", " ");
            stext += ") ";
            stext += toolTipText[2];
          }
        }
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
            if (eg.NcTree.NODE_GetMachineNumber(mCurrentTreeID) == (int)eData.tXTreeKreis ||
                eg.NcTree.NODE_GetMachineNumber(mCurrentTreeID) == (int)eData.tXTreeKreisneu)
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

  void LookForSolidAttributes()
  {
    try
    {
      mSolidName = "";
      if (mCurrentObj2D == null) return;
      int ptr1 = mCurrentObj2D.treeID;
      int sFilter = mCurrentObj2D.filterNumber;
      bool isBild =
      (sFilter >= (int)eData.tXTreeLine &&
          sFilter <= (int)eData.tXTreeSymDefRefTreenew) ||
          sFilter == (int)eData.tXTreeDuctuleModel;
      bool isPartition = sFilter == (int)eData.tPartition_009;
      bool isElement = sFilter == (int)eData.tXTreeSDEklElement;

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
          if ((eg.compTooltipSettings.showCompTooltip || isPartition) && mProjectTree.NODE_SetAsCurrent(ptr1))
          {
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

  void GetRunningPoint(ref VecXYZ P)
  {
    try
    {
      if (mCurrentObj2D != null && mCurrentObj2D.partialGraphics != null && mStep == 1)
      {
        // Der Punkt muss vom Fangpunkt aus der Querscnittze
        // in den gewünschten Schnittpunkt gerechnet werden

        Get_RunningCursorPoint(ref mSelPoint1);

        mGraphic = mCurrentObj2D.partialGraphics;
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
        if (mStep == 1)
        {
          mGraphic = mChildView.graphics2D[mChildView.PartialItem];
        }

        P = new VecXYZ(mChildView.GetViewPoint());
      }
    }

    catch (Exception e)
    {
      Globals.AddError(e);
    }
  }


  int GetCountRunningPartition(int groupID, double length, double width)
  {
    try
    {
      longArrayW boxes = eg.NcTree.BOUGH_GetTreeIDArray(groupID, (int)eData.tPartition_009, (int)eData.tPartition_009);
      if (boxes == null) return -1;

      int count = 0;
      if (boxes.Count == 1)
      {
        return -1;
      }

      for (int i = 0; i < boxes.Count; i++)
      {
        if (i == boxes.Count - 1)
        {
          count++;
          break;
        }
        eg.NcTree.NODE_SetAsCurrent(boxes.ItemVal(i));
        double currentPartLength = TreeCNC.GetParameter(eg.NcTree, "LX");

        count++;

        if (length - currentPartLength < 0.01)
          continue;

        double partLength = currentPartLength;

        for (int j = i + 1; j < boxes.Count; j++)
        {
          eg.NcTree.NODE_SetAsCurrent(boxes.ItemVal(j));
          double nextPartLength = TreeCNC.GetParameter(eg.NcTree, "LX");
          partLength += nextPartLength;

          if (Math.Abs(length - partLength) < 0.01)
          {
            i = j;
            break;
          }
          else if (length - partLength > 0.01)
          {
            i = j;
          }
          else if (length - partLength < 0.01)
          {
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
