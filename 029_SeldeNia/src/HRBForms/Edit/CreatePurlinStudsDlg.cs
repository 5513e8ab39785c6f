/*
 * Previews and then inserts vertical studs, with an optional strap timber on each side, into a
 * wall layer beneath a purlin. The constructor and InitMembers read the wall, the purlin and the
 * first Standard layer, then load the saved defaults. The Load handler clears mIsOnload, which
 * unlocks CoordinateStudCreating. That method rebuilds mBuffer from scratch and shows it in the 3D
 * view each time a control changes. EndOK then copies the new timbers from mBuffer into the real
 * tree under one undo step, and SaveAsStandard and SaveFormStandard write and read the settings as
 * XML.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using MCppLink;
using VelveRix;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using SeldeNia.CommonHRB;
using MaterialDlg;
using SeldeNia.HrbWalls;
using IHrbWall = VelveRix.IHrbWall;
using SeldeNia.DraviVio;
using SeldeNia.ObdeLio.Edit;

namespace SeldeNia.HRBForms.Edit
{
  public partial class CreatePurlinStudsDlg : HrbComponentsPreviewBaseDlg
  {
    private int         mWallID,
                        mPurlinID;
    /// <summary>
    /// Stays true until the Load handler finishes, so control events fired while InitMembers and
    /// SaveFormStandard fill the form do not rebuild the preview.
    /// </summary>
    private bool        mIsOnload = true;
    private TimberFinderFromTree mTF;
    private HRBWall     mWall;
    /// <summary>
    /// Wall and purlin cut data; they supply the axes and the sizeY and sizeZ values used in the
    /// geometry.
    /// </summary>
    FormularCut         mFCW,
                        mFCP;
    /// <summary>
    /// Index of the first Standard layer in mWall.myLayers; it stays 0 when no layer has that type.
    /// </summary>
    int                 mLayerIdx;
    /// <summary>
    /// Result of the purlin/layer collision test. True means each stud gets end cuts; false means
    /// each stud is fitted to the layer polygon.
    /// </summary>
    bool                mToPurlin;
    /// <summary>
    /// Preview tree, rebuilt on every CoordinateStudCreating run. It stays null until a build gets
    /// past the intersection checks, and ReplaceComponents skips the insert while it is null.
    /// </summary>
    NCTreeStructW       mBuffer;

    internal CreatePurlinStudsDlg(Plugin plug, int wallID, int purlinID, TimberFinderFromTree tf)
      : base(plug)
    {
      // Must run before InitMembers, which writes into the controls.
      InitializeComponent();

      mWallID         = wallID;
      mPurlinID       = purlinID;
      mTF             = tf;

      InitMembers();
    }

    void InitMembers()
    {
      try
      {
        NCTreeStructW   nc = mPlugInHRB.Raltalia.getNCTreeStruct;

        mFCW            = new FormularCut(nc, mWallID, ePageTypes.isNIL);
        mFCP            = new FormularCut(nc, mPurlinID, ePageTypes.isNIL);
        mWall           = mTF.GetHRBWallFromTree(mWallID, nc, false, false, true);
        // Finde erste V-Layer aus Wand:
        for (int i = 0; i < mWall.myLayers.Count; i++)
        {
          IHrbWall.eILayerTypes typ = mWall.myLayers[i].LayerTyp;
          if (typ == IHrbWall.eILayerTypes.Standard)
          {
            mLayerIdx = i;
            break;
          }
        }
        longArrayW layers = mTF.GetWallLayers(mWallID);
        // Straps are preset on only when the purlin touches the chosen layer within 0.01.
        mToPurlin       = chbStrap.Checked = nc.NODE_IsCollision(mPurlinID, layers.ItemVal(mLayerIdx), 0.01);
        if (chbStrap.Checked)
          chbStrapComplete.Checked = false;
        else
          chbStrapComplete.Checked = true;
        dbOverhang.Enabled = !chbStrapComplete.Checked;
        // Loads the saved settings, which may overwrite both check boxes. The next three lines
        // then force the stud width to the purlin's sizeY, the count to 1 and the strap width to
        // the layer's timber width, whatever the file held.
        SaveFormStandard();
        dbPurlinWidth.dValue = dbStudWidth.dValue = mFCP.sizeY;
        iiStudCnt.Value   = 1;
        dbStrapWidth.dValue = mWall.myLayers[mLayerIdx].TimberWidth;
        dbLayerWidth.dValue = mWall.myLayers[mLayerIdx].LayerThick;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }

    private void CreatePurlinStudsDlg_Load(object sender, EventArgs e)
    {
      try
      {
        // An empty strap material name means no saved default supplied one, so the material of
        // machine 10121 goes on both labels.
        if (lblMatNameStrap.Text == "")
        {
          MaterialDefaults md = new MaterialDefaults();
          string curMat = md.GetMatStringByMachine(10121);
          IniAwsFiles dal = new IniAwsFiles();
          dal.LoadMaterial();
          DataSetMat mat = dal.GetMaterial(curMat);
          if (mat != null)
          {
            // The stored texture name is turned into a file path by removing every ">" and
            // prefixing the texture folder.
            string tx = mat.msTextur.Replace(">", "");
            Image pic = new Bitmap(Globals.texturePath + tx);
            if (pic != null)
            {
              lblStrapMat.BackgroundImage = lblStudMat.BackgroundImage = pic;
              lblMatNameStrap.Text = lblMatNameStud.Text = curMat;
            }
          }
        }
        mIsOnload       = false;
        // First preview build; until this point mIsOnload blocked every call.
        CoordinateStudCreating();
      }
      catch (Exception err)
      {
        Globals.AddError(err);
      }
    }

    /// <summary>
    /// Shared by lblStudMat and lblStrapMat. The sender's Name decides which name label receives
    /// the chosen material; the clicked label gets the texture.
    /// </summary>
    private void lblStudMat_Click(object sender, EventArgs e)
    {
      try
      {
        LabelX lbl      = sender as LabelX;
        LabelX lbx;
        if (lbl.Name == "lblStudMat")
          lbx = lblMatNameStud;
        else
          lbx = lblMatNameStrap;

        ShowMaterialDlg dlg     = new ShowMaterialDlg();
          dlg.materialName = lbx.Text;
        dlg.ShowDialog();
        // On cancel nothing changes and no rebuild runs.
        if (dlg.DialogResult != System.Windows.Forms.DialogResult.OK)
          return;
        DataSetMat set        = dlg.mData;
        string tx             = set.msTextur.Replace(">", "");
        Image pic             = new Bitmap(Globals.texturePath + tx);
        if (pic != null)
        {
          lbl.BackgroundImage = pic;
          lbx.Text            = set.MaterialKurz;
        }

        CoordinateStudCreating();
      }
      catch (Exception err)
      {
        Globals.AddError(err);
      }
    }

    /// <summary>
    /// Shared Leave handler for the stud and strap name boxes and the width and overhang boxes, so
    /// the preview rebuilds once per edited field, not once per keystroke.
    /// </summary>
    private void doubleBox1_Leave(object sender, EventArgs e)
    {
      CoordinateStudCreating();
    }

    private void iiStudCnt_ValueChanged(object sender, EventArgs e)
    {
      CoordinateStudCreating();
    }

    private void chbStrap_CheckedChanged(object sender, EventArgs e)
    {
      gpStrap.Enabled         = chbStrap.Checked;
      CoordinateStudCreating();
    }

    protected override bool EndOK()
    {
      // Commits the last preview before the base class ends the dialog.
      ReplaceComponents();

      return base.EndOK();
    }

    private void CoordinateStudCreating()
    {
      try
      {
        if (mIsOnload)
          return;
        if (mWall == null)
          return;

        NCTreeStructW         nc  = mPlugInHRB.Raltalia.getNCTreeStruct;
        EqRay                 eqWB = mFCW.GetAxis();
        // The purlin axis is shifted by minus half its sizeZ. Both Z origins are saved and then
        // set to 0, so the intersection is found in plan view.
        EqRay                 eqPB = mFCP.GetAxis(0.0, -mFCP.sizeZ * 0.5);
        double                zOffW   = eqWB.Org.Z;
        double                zOffP   = eqPB.Org.Z;
        eqWB.Org.Z            = 0.0;
        eqPB.Org.Z            = 0.0;
        VecXYZ                vecInt;

        // Vertical plane through the wall axis. The normal rotates the wall direction 90° in XY;
        // for example, direction (1,0,0) gives normal (0,1,0).
        EqPlane               ePlW = new EqPlane(eqWB.Org, VecXYZ.Normalize(new VecXYZ(-eqWB.Dir.Y, eqWB.Dir.X, 0.0)));
        vecInt                    = eqPB.InterSection(ePlW);
        // The purlin must cross the wall axis within 0.01, or the dialog reports this and closes.
        if (vecInt == null || !eqWB.IsPointOn(vecInt, 0.01))
        {
          NoIntersectionMessage();
          return;
        }
        // If the crossing lies outside the purlin axis, the purlin must at least reach the plane
        // shifted by the wall's sizeY. vecInt itself stays the first crossing.
        if (!eqPB.IsPointOn(vecInt, 0.01))
        {
          EqPlane             ePlP = EqPlane.CloneParallel(ePlW, mFCW.sizeY);
          VecXYZ              vecInt2 = eqPB.InterSection(ePlP);
          if (!eqPB.IsPointOn(vecInt2, 0.01))
          {
            NoIntersectionMessage();
            return;
          }
        }
        // dX is the distance along the wall from its origin to the crossing, corrected by the
        // layer's X movement.
        double                dX  = eqWB.Org.GetDistanceTo(vecInt);
        longArrayW            laW = mTF.GetWallLayers(mWallID);
        int                   lID = laW.ItemVal(mLayerIdx);
        double                dXOff = 0.0, dZOff = 0.0;
        mTF.GetPointMovements(ref dXOff, ref dZOff, lID);
        dX                   -= dXOff;
        // Stud height is the purlin Z minus the wall Z, the layer Z movement and the sill height.
        // For example, 2500 − 0 − 0 − 60 gives 2440.
        double                dH  = zOffP - zOffW - dZOff - mWall.myLayers[mLayerIdx].GetSillsHeight();

        nc.NODE_SetAsCurrent(lID);
        int                   laNo = nc.NODE_GetLayerNumber();
        int                   waNo = nc.NODE_GetWallLayerNumber();
        mBuffer                    = new NCTreeStructW();
        // The first helper client holds a copy of the purlin, placed under its parent's matrix, so
        // the preview shows it. The second client, wo, uses the layer matrix and receives the new
        // timbers.
        int                   ho = mBuffer.NODE_CreateLogicalClient(0, "help", nc.NODE_GetMatrix(nc.NODE_GetParentID(mPurlinID, 1)));
        mBuffer.BOUGH_InsertNode(ho, false, nc, mPurlinID);
        int                   wo = mBuffer.NODE_CreateLogicalClient(0,  "help", nc.NODE_GetMatrix(lID));  // LogicalClient für neue Rähme
        // If this fails the method returns without refreshing the view.
        if (!mBuffer.NODE_SelectComponent("LAYER_PLATE"))
          return;
        double                dR     = 1.5707963267948966;
        // Timbers are placed at −dL, the middle of the layer thickness.
        double                dL     = mWall.myLayers[mLayerIdx].LayerThick * 0.5;
        double                sillH  = mWall.myLayers[mLayerIdx].GetSillsHeight();
        double[]              pBx, pBy;
        nc.NODE_SetAsCurrent(lID);
        PolygonW              pol       = nc.PLATE_GetPolygon(-1);
        // The layer plate polygon is reversed and split into side components, which
        // AdjustVerticalTimbersToPolygonSides uses to trim the timbers.
        pol.ChangeSenseOfRotation();
        pBx                             = new double[pol.Count];
        pBy                             = new double[pol.Count];
        WallFactory.ComputeSideComponentsOfPolygon(pol, pBx, pBy);
        int            ra         = TreeHelper.GetAttLong(nc, lID, "DachRaehme");
        // Centres the stud group on the crossing. With width 80 and 3 studs, dX moves back 120 and
        // the studs start at dX, dX+80 and dX+160.
        dX -= (dbStudWidth.dValue * iiStudCnt.Value) * 0.5;
        for (int i = 0; i < iiStudCnt.Value; i++)
        {
          mBuffer.NODE_SetAsCurrent(wo);
          int                   nw  = mBuffer.NODE_PlaceComponent(txtStud.Text, new XYZW(dX + dbStudWidth.dValue * i, sillH, -dL), new XYZW(dX + dbStudWidth.dValue * i, sillH + dH, -dL), dR, mWall.myLayers[mLayerIdx].LayerThick, dbStudWidth.dValue);
          SetTimberAttibs(true, nw, mBuffer, laNo, waNo);
          if (mToPurlin)
            SawMillCNC.PlaceAlwaysCutsOnTheEnd(mBuffer, nw, 0.0, true, true);
          else
          {
            // The value passed is the right edge of stud i, dX + width·(i+1).
            WallFactory.AdjustVerticalTimbersToPolygonSides(mBuffer, mWall.myLayers[mLayerIdx], pol, pBx, pBy, null, dX + dbStudWidth.dValue * (i + 1), wo, nw, ra);
          }
        }
        // The left strap sits at dX − strapWidth and the right one at the end of the stud group.
        // Each is placed and then fitted to the polygon.
        if (chbStrap.Checked && chbStrap.Enabled)
        {
          mBuffer.NODE_SetAsCurrent(wo);
          XYZW                xyzB, xyzE;
          // When straps are complete or the purlin misses the layer, each strap starts at the sill
          // with a nominal 100 length before fitting. Otherwise it is a piece of overhang length
          // ending at the stud top.
          if (chbStrapComplete.Checked || !mToPurlin)
          {
            xyzB = new XYZW(dX - dbStrapWidth.dValue, sillH, -dL);
            xyzE = new XYZW(dX - dbStrapWidth.dValue, sillH + 100.0, -dL);
          }
          else
          {
            xyzB = new XYZW(dX - dbStrapWidth.dValue, sillH + dH - dbOverhang.dValue, -dL);
            xyzE = new XYZW(dX - dbStrapWidth.dValue, sillH + dH, -dL);
          }
          int                 sw = mBuffer.NODE_PlaceComponent(txtStrap.Text, xyzB, xyzE, dR, mWall.myLayers[mLayerIdx].LayerThick, dbStrapWidth.dValue);
          SetTimberAttibs(false, sw, mBuffer, laNo, waNo);
          WallFactory.AdjustVerticalTimbersToPolygonSides(mBuffer, mWall.myLayers[mLayerIdx], pol, pBx, pBy, null, dX, wo, sw, ra);
          mBuffer.NODE_SetAsCurrent(wo);
          if (chbStrapComplete.Checked || !mToPurlin)
          {
            xyzB = new XYZW(dX + dbStudWidth.dValue * iiStudCnt.Value, sillH, -dL);
            xyzE = new XYZW(dX + dbStudWidth.dValue * iiStudCnt.Value, sillH + 100.0, -dL);
          }
          else
          {
            xyzB = new XYZW(dX + dbStudWidth.dValue * iiStudCnt.Value, sillH + dH - dbOverhang.dValue, -dL);
            xyzE = new XYZW(dX + dbStudWidth.dValue * iiStudCnt.Value, sillH + dH, -dL);
          }
          sw = mBuffer.NODE_PlaceComponent(txtStrap.Text, xyzB, xyzE, dR, mWall.myLayers[mLayerIdx].LayerThick, dbStrapWidth.dValue);
          SetTimberAttibs(false, sw, mBuffer, laNo, waNo);
          WallFactory.AdjustVerticalTimbersToPolygonSides(mBuffer, mWall.myLayers[mLayerIdx], pol, pBx, pBy, null, dX + dbStudWidth.dValue * iiStudCnt.Value + dbStrapWidth.dValue, wo, sw, ra);
        }
        // Refresh3DOrbit runs only when the view held no objects before, so only the first preview
        // triggers it.
        int           numObjs             = beaverView3DControl1.D3DModelCache.objCollection.Count;
        beaverView3DControl1.ShowNcTree(mBuffer, null, null, 1f);
        if (numObjs == 0)
          beaverView3DControl1.Refresh3DOrbit(null, true);

      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }

    private void NoIntersectionMessage()
    {
      MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoIntersection"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
      // The dialog closes with Cancel, so EndOK does not run for this attempt.
      DialogResult            = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Gives each new timber the stud or strap material, machine number 10121 and the wall-layer
    /// number. The layer number is set only when it is not −1.
    /// </summary>
    private void SetTimberAttibs(bool stud, int newID, NCTreeStructW tree, int layerNumber, int wallLayerNumber)
    {
      try
      {
        SolidObjMaterialW   mat;
        if (stud)
          mat                     = tree.StandardMaterialCreateFrom(lblMatNameStud.Text, "Standard");
        else
          mat                     = tree.StandardMaterialCreateFrom(lblMatNameStrap.Text, "Standard");
        tree.NODE_SetAsCurrent(newID);
        tree.NODE_SetMachineNumber(10121);
        tree.NODE_SetMaterial(mat);
        if (layerNumber != -1)
          tree.NODE_SetLayerNumber(layerNumber);
        tree.NODE_SetWallLayerNumber(wallLayerNumber);
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }

    private void ReplaceComponents()
    {
      try
      {
        if (mBuffer == null)
          return;

        mBuffer.NODE_SetAsCurrent(0);
        // Client index 1 of the buffer root is wo, the client holding the new timbers. Its IDs are
        // moved relative to the main tree's last ID so the inserted nodes do not reuse existing
        // IDs.
        int id = mBuffer.NODE_ClientGetID(1);
        mBuffer.MoveIDs(id, mPlugInHRB.Raltalia.getNCTreeStruct.GetLastID());

        IUndoRedo             ur = mPlugInHRB.Raltalia.newUndoObj;
        // The undo object must exist before the timbers are inserted.
        ur.CreateUndoObject(mPlugInHRB.Raltalia.getNCTreeStruct, eInterfaceUndoTyp.newBaseObj);
        longArrayW            la = mTF.GetWallLayers(mWallID);

        mBuffer.NODE_SetAsCurrent(0);
        // Re-reads the client ID because MoveIDs changed it.
        id                          = mBuffer.NODE_ClientGetID(1);
        mBuffer.NODE_SetAsCurrent(id);
        int cnt = mBuffer.NODE_ClientGetCnt();
        for (int i = 0; i < cnt; i++)
        {
          id = mBuffer.NODE_ClientGetID(i);
          // Each timber is copied into its own tree for the undo record before it is inserted
          // under the chosen layer node of the main tree.
          NCTreeStructW undoTree = new NCTreeStructW(false);
          undoTree.BOUGH_InsertNode(0, true, mBuffer, id);
          mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_InsertNode(la.ItemVal(mLayerIdx), true, mBuffer, id);
          mPlugInHRB.Raltalia.ViewModell.AddTesselObjToReplaceList(new MBaseObj(id));
          mPlugInHRB.Raltalia.CreateTesselObjForTree(id);
          ur.AddUndoPartialObj(undoTree, eInterfaceUndoTyp.newBaseObj, id, id);
        }
        // All inserted timbers form one undo step, labelled with the dialog title.
        ur.AddUndoToBaseObj(this.Text);
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }
    private void SetImage(string mat, LabelX lbl)
    {
      try
      {
        IniAwsFiles           dal   = new IniAwsFiles();
        dal.LoadMaterial();
        DataSetMat            set    = dal.GetMaterial(mat);
        if (set != null)
        {
          string tx             = set.msTextur.Replace(">", "");
          Image pic             = new Bitmap(Globals.texturePath + tx);
          if (pic != null)
            lbl.BackgroundImage = pic;
        }
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }

    protected override void SaveAsStandard()
    {
      try
      {
        CreatePurlinWallStuds      pws      = new CreatePurlinWallStuds();
        pws.strapMatName           = lblMatNameStrap.Text;
        pws.studMatName            = lblMatNameStud.Text;
        pws.studWidth              = dbStudWidth.dValue;
        pws.cntStuds               = iiStudCnt.Value;
        pws.strapWidth             = dbStrapWidth.dValue;
        pws.overhang               = dbOverhang.dValue;
        pws.createStraps           = chbStrap.Checked;
        pws.strapsComplete         = chbStrapComplete.Checked;
        pws.strapName              = txtStrap.Text;
        pws.studName               = txtStud.Text;

        // Overwrites the defaults file; a write failure is only logged.
        using (StreamWriter sw = new StreamWriter(Globals.mStandardPath + "\\" + @"XmlFiles\CreatePurlinWallStuds.xml", false))
        {
          XmlSerializer           xs = new XmlSerializer(typeof(CreatePurlinWallStuds));
          xs.Serialize(sw, pws);
        }
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }
    
    protected override void SaveFormStandard()
    {
      try
      {
        // FileMode.Open throws when no defaults file exists. The error is logged, the controls
        // keep their values and the rebuild call is skipped.
        using (FileStream fs = new FileStream(Globals.mStandardPath + "\\" + @"XmlFiles\CreatePurlinWallStuds.xml", FileMode.Open))
        {
          XmlSerializer           xs = new XmlSerializer(typeof(CreatePurlinWallStuds));
          CreatePurlinWallStuds   pws = (CreatePurlinWallStuds)xs.Deserialize(fs);

          lblMatNameStrap.Text          = pws.strapMatName;
          lblMatNameStud.Text           = pws.studMatName;
          SetImage(pws.strapMatName, lblStrapMat);
          SetImage(pws.studMatName, lblStudMat);
          dbStudWidth.dValue            = pws.studWidth;
          iiStudCnt.Value               = pws.cntStuds;
          dbStrapWidth.dValue           = pws.strapWidth;
          dbOverhang.dValue             = pws.overhang;
          chbStrap.Checked              = pws.createStraps;
          chbStrapComplete.Checked      = pws.strapsComplete;
          txtStud.Text                  = pws.studName;
          txtStrap.Text                 = pws.strapName;
        }
        // During InitMembers this returns at once, because mIsOnload is still true.
        CoordinateStudCreating();
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }
    
    private void chbStrapComplete_CheckedChanged(object sender, EventArgs e)
    {
      // The overhang is read only for partial straps against a touching purlin, so it is disabled
      // when straps are complete.
      dbOverhang.Enabled      = !chbStrapComplete.Checked;
      CoordinateStudCreating();
    }
  }
}
