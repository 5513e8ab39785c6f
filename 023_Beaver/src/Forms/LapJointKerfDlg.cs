using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using Beaver;
using BeaverDll.View3D.XModel;
using System.ComponentModel;
using System.Drawing;
using BeaverDll.View3D;
using Beaver.Forms.Defaults;
using Beaver.Common;
using DoubleEdit;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms
{
   public class LapJointKerfDlg : ComponentPreviewBaseDlg
   {
      FreeKerfParam mKerfParam;
      Defaults.LapJointKerfDlg mDefaults = new Defaults.LapJointKerfDlg();
      VecXYZ mPlacePoint1;

      private System.Windows.Forms.Label labelFront;
      private System.Windows.Forms.Label labelSupporting;
      private DoubleBox doubleBoxSupporting;
      private DoubleBox doubleBoxFront;
      private DoubleBox doubleBoxFront2;
      private System.Windows.Forms.Label labelFront2;
      private System.Windows.Forms.Label labelWidth;
      private DoubleBox doubleBoxWidth;
      private System.Windows.Forms.Label labelLen;
      private DoubleBox doubleBoxLen;

      /// <summary>
      /// Erforderliche Designervariable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      private GroupPanel groupBoxMachine;
      private CheckBoxX checkBoxFreistich;
      private CheckBoxX checkBoxAusrissfrei;
      private GroupPanel groupBoxSpace;
      private GroupPanel groupBoxKerfsize;
      private CheckBoxX checkBoxMarking;
      int mCntSelected1;
      private CheckBoxX chbConvertToPocket;
      private CheckBoxX chbPocket;
      private CheckBoxX chbRefSideManual;
      int[] mRefSides;

      public LapJointKerfDlg(MDIParent parent, ChildViewBase ChildView, String sCaption, bool isMultiKerv) : base(parent, ChildView)
      {
         InitializeComponent();
         Text = sCaption;
         if (mMdiParent != null)
         {
            Icon = mMdiParent.Icon;
         }
      }   // LapJointKerfDlg

      public LapJointKerfDlg(MDIParent parent, ChildViewBase childView, int cntSelected1) : base(parent, childView)
      {
         InitializeComponent();
         mCntSelected1 = cntSelected1;
      }   // LapJointKerfDlg

      public LapJointKerfDlg(BeaverDll.View3D.D3DSolidModel model, NCTreeStructW tree, BeaverRes.StringManager stringMan, int cntSelected1) : base(model, tree, stringMan)
      {
         InitializeComponent();
         mCntSelected1 = cntSelected1;
      }   // LapJointKerfDlg

      /// <summary>
      /// Die verwendeten Ressourcen bereinigen.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }   // Dispose

      #region m_BufferCall

      protected override void DoInBuffer()
      {
         // Exactly two components, filtered as 10210 then 10512 or 10513, are handled as the
         // stair-stud trim instead of the general kerf placement.
         if (mCntCompo == 2 && mSolidModel.boxCollection[0].mFilterNumber == 10210 &&
            (mSolidModel.boxCollection[1].mFilterNumber == 10512 || mSolidModel.boxCollection[1].mFilterNumber == 10513))
         {
            TrimStairStud();
            return;
         }


         try
         {
            // Components are ordered with the selected members first and the supporting members
            // after them. A negative count means the selection is inconsistent, so nothing is
            // placed.
            int cntReference = mCntCompo - mCntSelected1;
            if (cntReference < 0)
            {
               return;
            }
            TreeCNCKerfs tree = new TreeCNCKerfs(TBuffer());
            int serialK = 0;
             
            for (int csSelect = 0; csSelect != mCntSelected1; csSelect++)
            {
               // With a manual reference side, serialK comes from each selected member's
               // direction. Plates never recompute it, so they keep the value from the previous
               // member, or 0 at the start.
               if (chbRefSideManual.Checked && mSolidModel.boxCollection[csSelect].mBoxTyp != eBoxTypes.box_surface)
                  serialK = NcCollisionCollectionW.GetRefSide(TBuffer(), mSolidModel.boxCollection[csSelect].mTreeID,
                    new XYZW(mCompoDirs[csSelect].N.X, mCompoDirs[csSelect].N.Y, mCompoDirs[csSelect].N.Z));
               for (int csReference = 0; csReference != cntReference; csReference++)
               {
                  mKerfParam.mSupportingCompoID = mBufferIDs[mCntSelected1 + csReference];
                  mKerfParam.mCompoID1 = mBufferIDs[csSelect];
                  mKerfParam.mTyp = 2;
                  // mRefSides is indexed by supporting member and filled in ComputeRefSides. For a
                  // selected plate it stays all zeros, because ComputeRefSides is skipped.
                  mKerfParam.mPlaceParam.lPage2 = mRefSides[csReference];
                  tree.PlaceKerfAuto(mKerfParam, chbConvertToPocket.Checked, serialK);
               }
            }
         }
         catch (Exception e1)
         {
            Globals.AddError(e1);
         }
      }   // DoInBuffer

      /// <summary>
      /// Stair-stud trim: mCompoIDs[0] is the stud and mCompoIDs[1] the plate. The plate outline is
      /// brought into the stud's reference frame, so Z runs across the stud and Y along its width.
      /// Only the first qualifying polygon edge gets machined, and then the method returns.
      /// </summary>
      private void TrimStairStud()
      {
         PolygonW poly2 = TBuffer().PLATE_GetPolygon(mCompoIDs[1]);
         if (poly2 == null)
            return;
         poly2.Trans(TBuffer().NODE_GetMatrix(mCompoIDs[1]));
         int serial = NcCollisionCollectionW.GetRefSide(TBuffer(), mCompoIDs[0], mSolidModel.boxCollection[0].mIdentPoint.N.convertW());
         FormularCut rahmen1 = new FormularCut(TBuffer(), mCompoIDs[0], (ePageTypes)serial);
         poly2.Trans(rahmen1.matrixInvers.ConvertW());
         int cnt = poly2.Count;
         // Closes the polygon by repeating the first point. The loop can then read Item(i+1) for
         // the last edge (i = cnt-1) without wrapping.
         poly2.Add(poly2.Item(0));
         double halfWidth2 = 0.5 * rahmen1.sizeZ;
         for (int i = 0; i != cnt; i++)
         {
            // Skips points that lie on the stud face (Z < 0.1) or beyond the stud's half
            // thickness. halfWidth2 is reassigned further down, but only just before a return, so
            // this bound always uses 0.5 * sizeZ.
            if (poly2.Item(i).Z < 0.1 || poly2.Item(i).Z > halfWidth2)
               continue;
            // Only edges with constant Z qualify, within 0.01. Such an edge runs along the stud at
            // a fixed depth. Example: Z values of 20.0 and 20.005 pass, 20.0 and 20.5 do not.
            if (Math.Abs(poly2.Item(i).Z - poly2.Item(i+1).Z) > 0.01)
               continue;
            // From here on, halfWidth2 holds a plate parameter and no longer half the stud
            // thickness. It feeds "L" and the X offset of every placement below.
            halfWidth2 = TBuffer().NODE_ParameterGet(mCompoIDs[1], (int)ePlateParameter.p_c_w2d);
            TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt");
            TBuffer().CNC_SetReferencePage((int)serial);
            TBuffer().CNC_UnitSetParameter("L", halfWidth2);
            TBuffer().CNC_UnitSetParameter("T", poly2.Item(i).Z);
            TBuffer().NODE_SetCurrent(mCompoIDs[0]);
            int cs2;
            // Polygons with fewer than 7 points (cnt excludes the closing point) take a
            // single-unit path. The outline is re-read with point i pushed to -Z, then offset and
            // transformed again, so Y is measured on that shifted outline.
            if (cnt < 7)
            {
               Double width2 = poly2.Item(i).Z;
               // This replaces poly2, so the closing point added earlier is gone. Item(i+1) still
               // works, because i+1 <= cnt-1 whenever i < cnt-1.
               poly2 = TBuffer().PLATE_GetPolygon(mCompoIDs[1]);
               poly2.Item(i).Z = -width2;
               poly2 = poly2.GetOffsetPolygon();
               poly2.Trans(TBuffer().NODE_GetMatrix(mCompoIDs[1]));
               poly2.Trans(rahmen1.matrixInvers.ConvertW());
               // If the edge crosses Y = 0, the cut spans from 0 to Item(i).Y and is centred at
               // half that value. Otherwise it spans from Item(i+1).Y to width2 and is centred
               // between them. Example: width2 = 120 and Item(i+1).Y = 40 give B = 80, centred at
               // Y = 80.
               if (poly2.Item(i).Y > 0.0 && poly2.Item(i + 1).Y < 0.0)
               {
                  TBuffer().CNC_UnitSetParameter("B", poly2.Item(i).Y);
                  TBuffer().CNC_PlaceMachineUnit(new XYZW(poly2.Item(i).X + 0.5 * halfWidth2, 0.5 * poly2.Item(i).Y, 0.0));
               }
               else
               {
                  // Filter 10512 measures the cut against the full stud width (sizeY), and filter
                  // 10513 against the outline's own Y.
                  if (mSolidModel.boxCollection[1].mFilterNumber == 10512)
                     width2 = rahmen1.sizeY; 
                  else
                     width2 = poly2.Item(i).Y;
                  TBuffer().CNC_UnitSetParameter("B", width2 - poly2.Item(i + 1).Y);
                  TBuffer().CNC_PlaceMachineUnit(new XYZW(poly2.Item(i).X + 0.5 * halfWidth2, 0.5 * (width2 + poly2.Item(i + 1).Y), 0.0));
               }
               return;
            }
            // cs2 is the point after the edge's end point. It wraps to 1 rather than 0, because
            // index cnt duplicates index 0. Example: with cnt = 8 and i = 7, cs2 = 9 > 8, so it
            // becomes 1.
            cs2 = i + 2;
            if (cs2 > cnt)
               cs2 = 1;
            // Falling Z past the edge means the neighbouring step lies on the far side. Cut from
            // Item(i+1).Y to sizeY here, then take the point before i as the second edge, wrapping
            // to cnt-1 when i = 0.
            if (poly2.Item(cs2).Z < poly2.Item(i).Z)
            {
               TBuffer().CNC_UnitSetParameter("B", rahmen1.sizeY - poly2.Item(i + 1).Y); // width
               TBuffer().CNC_PlaceMachineUnit(new XYZW(poly2.Item(i).X + 0.5 * halfWidth2, 0.5 * (rahmen1.sizeY + poly2.Item(i + 1).Y), 0.0));
               cs2 = i - 1;
               if (cs2 < 0)
                  cs2 = cnt - 1;
            }
            else
            {
               TBuffer().CNC_UnitSetParameter("B", poly2.Item(i).Y);
               TBuffer().CNC_PlaceMachineUnit(
                   new XYZW(poly2.Item(i).X + 0.5 * halfWidth2, 0.5 * poly2.Item(i).Y, 0.0));
               // Advances i so it indexes the edge end point. The second unit's reference page
               // offset is then cs2 - i = 1, unless cs2 wrapped.
               i++;
               cs2 = i + 1;
               if (cs2 > cnt)
                  cs2 = 1;
            }
            TBuffer().CNC_UnitSetParameter("B", poly2.Item(cs2).Z);
            // The reference page is shifted relative to serial by the index difference: -1 for the
            // preceding neighbour, +1 for the following one.
            TBuffer().CNC_SetReferencePage((int)serial + cs2 - i);
            if (cs2 < i)
            {
               TBuffer().CNC_UnitSetParameter("T", rahmen1.sizeY - poly2.Item(i).Y); //width
               TBuffer().CNC_PlaceMachineUnit(new XYZW(poly2.Item(i).X + 0.5 * halfWidth2, 0.5 * poly2.Item(cs2).Z, 0.0));
            }
            else
            {
               TBuffer().CNC_UnitSetParameter("T", poly2.Item(i).Y);
               TBuffer().CNC_PlaceMachineUnit(new XYZW(poly2.Item(i).X + 0.5 * halfWidth2, rahmen1.sizeZ - 0.5 * poly2.Item(cs2).Z, 0.0));
            }
            return;
         }
      }

      #endregion m_BufferCall

      #region m_Standard

      protected override bool SaveAsStandard()
      {
         StreamWriter streamWriter = null;
         try
         {
            mDefaults.mSupportingDis = mKerfParam.mSupportingDis;
            mDefaults.mBorderDis1 = mKerfParam.mBorderDis1;
            mDefaults.mBorderDis2 = mKerfParam.mBorderDis2;
            mDefaults.mWithBoring = mKerfParam.mWithBoring;
            mDefaults.mAusrissFrei = mKerfParam.mAusrissFrei;
            mDefaults.mFreistich = mKerfParam.mFreistich;
            mDefaults.mLapJointCompleteAcross = mKerfParam.mPurlinWidthUnlimited;
            mDefaults.mbMarking = mKerfParam.mbPlaceMarking;
            mDefaults.mbConvertToPocket = chbConvertToPocket.Checked;
            mDefaults.mbLimitToPocket = chbPocket.Checked;
            XmlSerializer ser = new XmlSerializer(typeof(Defaults.LapJointKerfDlg));
            streamWriter = new StreamWriter(Globals.mStandardPath + @"XmlFiles\LapJointKerfDlg.xml", false);
            ser.Serialize(streamWriter, mDefaults);
         }
         catch (Exception e1)
         {
            Globals.AddError(e1);
         }
         finally
         {
            if (streamWriter != null)
               streamWriter.Close();
         }
         // Returns false after both a successful write and a failed one; errors are only logged.
         return false;
      }   // SaveAsStandard

      protected override void FromStandard()
      {
         FileStream stream = null;
         try
         {
            XmlSerializer ser = new XmlSerializer(typeof(Defaults.LapJointKerfDlg));
            stream = new FileStream(Globals.mStandardPath + @"XmlFiles\LapJointKerfDlg.xml", FileMode.Open);
            mDefaults = (Defaults.LapJointKerfDlg)ser.Deserialize(stream);

            mKerfParam.mSupportingDis = doubleBoxSupporting.dValue = mDefaults.mSupportingDis;
            mKerfParam.mBorderDis1 = doubleBoxFront.dValue = mDefaults.mBorderDis1;
            mKerfParam.mBorderDis2 = doubleBoxFront2.dValue = mDefaults.mBorderDis2;

            mKerfParam.mAusrissFrei = mDefaults.mAusrissFrei;
            checkBoxAusrissfrei.Checked = mDefaults.mAusrissFrei != 0;

            mKerfParam.mFreistich = mDefaults.mFreistich;
            checkBoxFreistich.Checked = mDefaults.mFreistich != 0;

            mKerfParam.mPurlinWidthUnlimited = mDefaults.mLapJointCompleteAcross;
            mKerfParam.mWithBoring = mDefaults.mWithBoring;

            mKerfParam.mbPlaceMarking = mDefaults.mbMarking;
            checkBoxMarking.Checked = mDefaults.mbMarking;

            chbConvertToPocket.Checked = mDefaults.mbConvertToPocket;
            chbPocket.Checked = mDefaults.mbLimitToPocket;

            // On the first call the caller runs DoInBuffer and the preview itself, so the buffer
            // is not invalidated here.
            if (!mbFirstCall)
               InvalidateBuffer();
         }
         catch (Exception e1)
         {
            Globals.AddError(e1);
         }
         finally
         {
            if (stream != null)
               stream.Close();
         }
      }   // FromStandard

      #endregion m_Standard

      #region m_Private

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = 
            new System.ComponentModel.ComponentResourceManager(typeof(LapJointKerfDlg));
         fXYZ fXYZ1 = new fXYZ();
         VisualAngles visualAngles1 = new VisualAngles();
         this.labelFront = new System.Windows.Forms.Label();
         this.labelSupporting = new System.Windows.Forms.Label();
         this.doubleBoxSupporting = new DoubleEdit.DoubleBox();
         this.doubleBoxFront = new DoubleEdit.DoubleBox();
         this.doubleBoxFront2 = new DoubleEdit.DoubleBox();
         this.labelFront2 = new System.Windows.Forms.Label();
         this.labelWidth = new System.Windows.Forms.Label();
         this.doubleBoxWidth = new DoubleEdit.DoubleBox();
         this.labelLen = new System.Windows.Forms.Label();
         this.doubleBoxLen = new DoubleEdit.DoubleBox();
         this.groupBoxMachine = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.chbConvertToPocket = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.checkBoxFreistich = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.checkBoxAusrissfrei = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.groupBoxSpace = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.groupBoxKerfsize = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.chbPocket = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.checkBoxMarking = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.chbRefSideManual = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.groupBoxMachine.SuspendLayout();
         this.groupBoxSpace.SuspendLayout();
         this.groupBoxKerfsize.SuspendLayout();
         this.SuspendLayout();
         // 
         // beaverView3DControl1
         // 
         resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
         this.beaverView3DControl1.objectOrigin = fXYZ1;
         this.beaverView3DControl1.visualDirection = visualAngles1;
         // 
         // labelFront
         // 
         this.labelFront.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.labelFront, "labelFront");
         this.labelFront.Name = "labelFront";
         // 
         // labelSupporting
         // 
         this.labelSupporting.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.labelSupporting, "labelSupporting");
         this.labelSupporting.Name = "labelSupporting";
         // 
         // doubleBoxSupporting
         // 
         this.doubleBoxSupporting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.doubleBoxSupporting.decimalPlaces = 0;
         this.doubleBoxSupporting.dValue = 0;
         resources.ApplyResources(this.doubleBoxSupporting, "doubleBoxSupporting");
         this.doubleBoxSupporting.MeasureTyp = DoubleEdit.eMeasureTyp.IntMeasure;
         this.doubleBoxSupporting.Name = "doubleBoxSupporting";
         this.doubleBoxSupporting.Leave += new System.EventHandler(this.doubleBoxSupporting_Leave);
         // 
         // doubleBoxFront
         // 
         this.doubleBoxFront.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.doubleBoxFront.decimalPlaces = 0;
         this.doubleBoxFront.dValue = 0;
         resources.ApplyResources(this.doubleBoxFront, "doubleBoxFront");
         this.doubleBoxFront.MeasureTyp = DoubleEdit.eMeasureTyp.IntMeasure;
         this.doubleBoxFront.Name = "doubleBoxFront";
         this.doubleBoxFront.Leave += new System.EventHandler(this.doubleBoxFront_Leave);
         // 
         // doubleBoxFront2
         // 
         this.doubleBoxFront2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.doubleBoxFront2.decimalPlaces = 0;
         this.doubleBoxFront2.dValue = 0;
         resources.ApplyResources(this.doubleBoxFront2, "doubleBoxFront2");
         this.doubleBoxFront2.MeasureTyp = DoubleEdit.eMeasureTyp.IntMeasure;
         this.doubleBoxFront2.Name = "doubleBoxFront2";
         this.doubleBoxFront2.Leave += new System.EventHandler(this.doubleBoxFront2_Leave);
         // 
         // labelFront2
         // 
         this.labelFront2.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.labelFront2, "labelFront2");
         this.labelFront2.Name = "labelFront2";
         // 
         // labelWidth
         // 
         this.labelWidth.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.labelWidth, "labelWidth");
         this.labelWidth.Name = "labelWidth";
         // 
         // doubleBoxWidth
         // 
         this.doubleBoxWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.doubleBoxWidth.decimalPlaces = 0;
         this.doubleBoxWidth.dValue = 0;
         resources.ApplyResources(this.doubleBoxWidth, "doubleBoxWidth");
         this.doubleBoxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.IntMeasure;
         this.doubleBoxWidth.Name = "doubleBoxWidth";
         this.doubleBoxWidth.Leave += new System.EventHandler(this.doubleBoxWidth_Leave);
         // 
         // labelLen
         // 
         this.labelLen.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.labelLen, "labelLen");
         this.labelLen.Name = "labelLen";
         // 
         // doubleBoxLen
         // 
         this.doubleBoxLen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.doubleBoxLen.decimalPlaces = 0;
         this.doubleBoxLen.dValue = 0;
         resources.ApplyResources(this.doubleBoxLen, "doubleBoxLen");
         this.doubleBoxLen.MeasureTyp = DoubleEdit.eMeasureTyp.IntMeasure;
         this.doubleBoxLen.Name = "doubleBoxLen";
         this.doubleBoxLen.Leave += new System.EventHandler(this.doubleBoxLen_Leave);
         // 
         // groupBoxMachine
         // 
         this.groupBoxMachine.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupBoxMachine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
         this.groupBoxMachine.Controls.Add(this.chbConvertToPocket);
         this.groupBoxMachine.Controls.Add(this.checkBoxFreistich);
         this.groupBoxMachine.Controls.Add(this.checkBoxAusrissfrei);
         resources.ApplyResources(this.groupBoxMachine, "groupBoxMachine");
         this.groupBoxMachine.Name = "groupBoxMachine";
         // 
         // 
         // 
         this.groupBoxMachine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.groupBoxMachine.Style.BackColorGradientAngle = 90;
         this.groupBoxMachine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.groupBoxMachine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxMachine.Style.BorderBottomWidth = 1;
         this.groupBoxMachine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.groupBoxMachine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxMachine.Style.BorderLeftWidth = 1;
         this.groupBoxMachine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxMachine.Style.BorderRightWidth = 1;
         this.groupBoxMachine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxMachine.Style.BorderTopWidth = 1;
         this.groupBoxMachine.Style.CornerDiameter = 4;
         this.groupBoxMachine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.groupBoxMachine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.groupBoxMachine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.groupBoxMachine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.groupBoxMachine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // chbConvertToPocket
         // 
         this.chbConvertToPocket.BackColor = System.Drawing.Color.Transparent;
         // 
         // 
         // 
         this.chbConvertToPocket.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.chbConvertToPocket, "chbConvertToPocket");
         this.chbConvertToPocket.Name = "chbConvertToPocket";
         this.chbConvertToPocket.TabStop = false;
         this.chbConvertToPocket.CheckedChanged += new System.EventHandler(this.CheckboxConvertToPocket_CheckedChanged);
         // 
         // checkBoxFreistich
         // 
         this.checkBoxFreistich.BackColor = System.Drawing.Color.Transparent;
         // 
         // 
         // 
         this.checkBoxFreistich.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.checkBoxFreistich, "checkBoxFreistich");
         this.checkBoxFreistich.Name = "checkBoxFreistich";
         this.checkBoxFreistich.TabStop = false;
         this.checkBoxFreistich.CheckedChanged += new System.EventHandler(this.CheckBoxFreistich_CheckedChanged);
         // 
         // checkBoxAusrissfrei
         // 
         this.checkBoxAusrissfrei.BackColor = System.Drawing.Color.Transparent;
         // 
         // 
         // 
         this.checkBoxAusrissfrei.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.checkBoxAusrissfrei, "checkBoxAusrissfrei");
         this.checkBoxAusrissfrei.Name = "checkBoxAusrissfrei";
         this.checkBoxAusrissfrei.TabStop = false;
         this.checkBoxAusrissfrei.CheckedChanged += new System.EventHandler(this.CheckBoxAusrissfrei_CheckedChanged);
         // 
         // groupBoxSpace
         // 
         this.groupBoxSpace.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupBoxSpace.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
         this.groupBoxSpace.Controls.Add(this.labelFront);
         this.groupBoxSpace.Controls.Add(this.labelSupporting);
         this.groupBoxSpace.Controls.Add(this.labelFront2);
         this.groupBoxSpace.Controls.Add(this.doubleBoxSupporting);
         this.groupBoxSpace.Controls.Add(this.doubleBoxFront2);
         this.groupBoxSpace.Controls.Add(this.doubleBoxFront);
         resources.ApplyResources(this.groupBoxSpace, "groupBoxSpace");
         this.groupBoxSpace.Name = "groupBoxSpace";
         // 
         // 
         // 
         this.groupBoxSpace.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.groupBoxSpace.Style.BackColorGradientAngle = 90;
         this.groupBoxSpace.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.groupBoxSpace.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxSpace.Style.BorderBottomWidth = 1;
         this.groupBoxSpace.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.groupBoxSpace.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxSpace.Style.BorderLeftWidth = 1;
         this.groupBoxSpace.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxSpace.Style.BorderRightWidth = 1;
         this.groupBoxSpace.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxSpace.Style.BorderTopWidth = 1;
         this.groupBoxSpace.Style.CornerDiameter = 4;
         this.groupBoxSpace.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.groupBoxSpace.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.groupBoxSpace.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.groupBoxSpace.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.groupBoxSpace.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // groupBoxKerfsize
         // 
         this.groupBoxKerfsize.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupBoxKerfsize.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
         this.groupBoxKerfsize.Controls.Add(this.labelWidth);
         this.groupBoxKerfsize.Controls.Add(this.doubleBoxWidth);
         this.groupBoxKerfsize.Controls.Add(this.chbPocket);
         this.groupBoxKerfsize.Controls.Add(this.doubleBoxLen);
         this.groupBoxKerfsize.Controls.Add(this.labelLen);
         resources.ApplyResources(this.groupBoxKerfsize, "groupBoxKerfsize");
         this.groupBoxKerfsize.Name = "groupBoxKerfsize";
         // 
         // 
         // 
         this.groupBoxKerfsize.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.groupBoxKerfsize.Style.BackColorGradientAngle = 90;
         this.groupBoxKerfsize.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.groupBoxKerfsize.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxKerfsize.Style.BorderBottomWidth = 1;
         this.groupBoxKerfsize.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.groupBoxKerfsize.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxKerfsize.Style.BorderLeftWidth = 1;
         this.groupBoxKerfsize.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxKerfsize.Style.BorderRightWidth = 1;
         this.groupBoxKerfsize.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.groupBoxKerfsize.Style.BorderTopWidth = 1;
         this.groupBoxKerfsize.Style.CornerDiameter = 4;
         this.groupBoxKerfsize.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.groupBoxKerfsize.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.groupBoxKerfsize.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.groupBoxKerfsize.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.groupBoxKerfsize.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // chbPocket
         // 
         this.chbPocket.BackColor = System.Drawing.Color.Transparent;
         // 
         // 
         // 
         this.chbPocket.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.chbPocket, "chbPocket");
         this.chbPocket.Name = "chbPocket";
         this.chbPocket.TabStop = false;
         this.chbPocket.CheckedChanged += new System.EventHandler(this.chbPocket_CheckedChanged);
         // 
         // checkBoxMarking
         // 
         this.checkBoxMarking.BackColor = System.Drawing.Color.Transparent;
         // 
         // 
         // 
         this.checkBoxMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.checkBoxMarking, "checkBoxMarking");
         this.checkBoxMarking.Name = "checkBoxMarking";
         this.checkBoxMarking.TabStop = false;
         this.checkBoxMarking.CheckedChanged += new System.EventHandler(this.checkBoxMarking_CheckedChanged);
         // 
         // chbRefSideManual
         // 
         this.chbRefSideManual.BackColor = System.Drawing.Color.Transparent;
         // 
         // 
         // 
         this.chbRefSideManual.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         resources.ApplyResources(this.chbRefSideManual, "chbRefSideManual");
         this.chbRefSideManual.Name = "chbRefSideManual";
         this.chbRefSideManual.TabStop = false;
         this.chbRefSideManual.CheckedChanged += new System.EventHandler(this.CheckboxConvertToPocket_CheckedChanged);
         // 
         // LapJointKerfDlg
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.groupBoxKerfsize);
         this.Controls.Add(this.groupBoxSpace);
         this.Controls.Add(this.chbRefSideManual);
         this.Controls.Add(this.checkBoxMarking);
         this.Controls.Add(this.groupBoxMachine);
         this.Name = "LapJointKerfDlg";
         this.Load += new System.EventHandler(this.LapJointKerfDlg_Load);
         this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
         this.Controls.SetChildIndex(this.groupBoxMachine, 0);
         this.Controls.SetChildIndex(this.checkBoxMarking, 0);
         this.Controls.SetChildIndex(this.chbRefSideManual, 0);
         this.Controls.SetChildIndex(this.groupBoxSpace, 0);
         this.Controls.SetChildIndex(this.groupBoxKerfsize, 0);
         this.groupBoxMachine.ResumeLayout(false);
         this.groupBoxSpace.ResumeLayout(false);
         this.groupBoxSpace.PerformLayout();
         this.groupBoxKerfsize.ResumeLayout(false);
         this.groupBoxKerfsize.PerformLayout();
         this.ResumeLayout(false);

      }


      private void ComputeRefSides()
      {
         try
         {
            MBaseObj box1;
 
            int cs = mCntSelected1;
            int cs1 = 0;
            while (cs != mCntCompo)
            {
               box1 = mSolidModel.boxCollection[cs];
               mRefSides[cs1] = NcCollisionCollectionW.GetRefSide(TBuffer(), box1.mTreeID, 
                  new XYZW(box1.mIdentPoint.N.X, box1.mIdentPoint.N.Y, box1.mIdentPoint.N.Z));
               cs++;
               cs1++;
            }
         }
         catch (Exception e1)
         {
            Globals.AddError(e1);
         }
      }   // ComputeRefSides

      private void LapJointKerfDlg_Load(object sender, System.EventArgs e)
      {
         groupBoxKerfsize.Enabled = false;

         // mKerfParam has to exist before FromStandard and any handler writes to it.
         mKerfParam = new FreeKerfParam(eFreeKerfPlacingTyp.automatic_multy);
         mKerfParam.mPlaceParam = new PlaceParamW();
         CreateNcTreeBuffer();
         // One entry per supporting member. If mCntSelected1 > mCntCompo, the size would be
         // negative and this throws.
         mRefSides = new int[(mCntCompo - mCntSelected1)]; 
         if (mSolidModel.boxCollection[mCntSelected1].mBoxTyp == eBoxTypes.box_surface)
         {
            checkBoxMarking.Enabled = false;
            mKerfParam.mbPlaceMarking = false;
         }
         else
         {
            FromStandard();
            ComputeRefSides();
         }
         DoInBuffer();
         GeneratePreview(true);
         // Kerf-size editing is enabled only for a single pair whose returned machine number is
         // 301, 305, 306 or 308.
         if (mCntCompo == 2)
         {
            int mid = mKerfParam.mReturnMachineNumber;
            if (mid == 301 || (mid >= 305 && mid <= 306) || mid == 308)
               groupBoxKerfsize.Enabled = true;
         }

         doubleBoxWidth.dValue = mKerfParam.mPlaceParam.dPageWidth = mKerfParam.mReturnLapjointWidth;
         doubleBoxLen.dValue = mKerfParam.mPlaceParam.dLapJointLen = mKerfParam.mReturnLapjointLen;
         // Until this point the marking handler ignores changes, so loading defaults does not
         // trigger a rebuild.
         mbFirstCall = false;
      }   // LapJointKerfDlg_Load

      private void doubleBoxWidth_Leave(object sender, System.EventArgs e)
      {
         if (doubleBoxWidth.bValueOK && Math.Abs(mKerfParam.mPlaceParam.dPageWidth - doubleBoxWidth.dValue) > 0.01)
         {
            mKerfParam.mPlaceParam.dPageWidth = doubleBoxWidth.dValue;
            InvalidateBuffer();
         }
      }   // doubleBoxWidth_Leave

      private void doubleBoxLen_Leave(object sender, System.EventArgs e)
      {
         if (doubleBoxLen.bValueOK && Math.Abs(mKerfParam.mPlaceParam.dLapJointLen - doubleBoxLen.dValue) > 0.01)
         {
            mKerfParam.mPlaceParam.dLapJointLen = doubleBoxLen.dValue;
            InvalidateBuffer();
         }
      }   // doubleBoxLen_Leave

      private void checkBoxMarking_CheckedChanged(object sender, System.EventArgs e)
      {
         if (mbFirstCall)
            return;
         mKerfParam.mbPlaceMarking = checkBoxMarking.Checked;
         InvalidateBuffer();
      }   // checkBoxMarking_CheckedChanged

      private void doubleBoxSupporting_Leave(object sender, System.EventArgs e)
      {
         if (doubleBoxSupporting.bValueOK && Math.Abs(doubleBoxSupporting.dValue - mKerfParam.mSupportingDis) > 0.01)
         {
            mKerfParam.mSupportingDis = doubleBoxSupporting.dValue;
            InvalidateBuffer();
         }
      }   // doubleBoxSupporting_Leave

      private void doubleBoxFront_Leave(object sender, System.EventArgs e)
      {
         if (doubleBoxFront.bValueOK && Math.Abs(doubleBoxFront.dValue - mKerfParam.mBorderDis1) > 0.01)
         {
            mKerfParam.mBorderDis1 = doubleBoxFront.dValue;
            InvalidateBuffer();
         }
      }   // doubleBoxFront_Leave

      private void doubleBoxFront2_Leave(object sender, System.EventArgs e)
      {
         if (doubleBoxFront2.bValueOK && Math.Abs(doubleBoxFront2.dValue - mKerfParam.mBorderDis2) > 0.01)
         {
            mKerfParam.mBorderDis2 = doubleBoxFront2.dValue;
            InvalidateBuffer();
         }
      }   // doubleBoxFront2_Leave

      private void CheckBoxAusrissfrei_CheckedChanged(object sender, System.EventArgs e)
      {
         // Toggles based on the stored flag rather than the checkbox. When FromStandard sets the
         // box to match the stored value, nothing is rebuilt.
         bool bCheck = (mKerfParam.mAusrissFrei != 0);
         if (bCheck != checkBoxAusrissfrei.Checked)
         {
            if (bCheck)
               mKerfParam.mAusrissFrei = 0;
            else
               mKerfParam.mAusrissFrei = 1;
            InvalidateBuffer();
         }
      }   // CheckBoxAusrissfrei_CheckedChanged

      private void CheckBoxFreistich_CheckedChanged(object sender, System.EventArgs e)
      {
         bool bCheck = (mKerfParam.mFreistich != 0);
         if (bCheck != checkBoxFreistich.Checked)
         {
            if (bCheck)
               mKerfParam.mFreistich = 0;
            else
               mKerfParam.mFreistich = 1;
            InvalidateBuffer();
         }
      }   // CheckBoxFreistich_CheckedChanged

      private void CheckboxConvertToPocket_CheckedChanged(object sender, EventArgs e)
      {
         // chbRefSideManual shares this handler. Resetting the length to 0 makes the rebuild
         // recompute it, and the recomputed width and length are then copied back into the boxes.
         if (sender == chbRefSideManual)
         {
            mKerfParam.mPlaceParam.dLapJointLen = 0;
            InvalidateBuffer();
            doubleBoxLen.dValue = mKerfParam.mPlaceParam.dLapJointLen = mKerfParam.mReturnLapjointLen;
            doubleBoxWidth.dValue = mKerfParam.mPlaceParam.dPageWidth = mKerfParam.mReturnLapjointWidth;
            return;
         }
         else
         InvalidateBuffer();
      }

      private void chbPocket_CheckedChanged(object sender, EventArgs e)
      {
         if (chbPocket.Checked)
            mKerfParam.mPurlinWidthUnlimited = 0;
         else
            mKerfParam.mPurlinWidthUnlimited = 1;
         // reset values to compute the standard values again
         mKerfParam.mPlaceParam.dLapJointLen = 0;
         mKerfParam.mPlaceParam.dPageWidth = 0;
         InvalidateBuffer();
         doubleBoxWidth.dValue = mKerfParam.mPlaceParam.dPageWidth = mKerfParam.mReturnLapjointWidth;
         doubleBoxLen.dValue = mKerfParam.mPlaceParam.dLapJointLen = mKerfParam.mReturnLapjointLen;
         // Values of 0.05 or less mean this mode yields no editable size, so those boxes are
         // disabled.
         doubleBoxWidth.Enabled = mKerfParam.mReturnLapjointWidth > 0.05;
         doubleBoxLen.Enabled = mKerfParam.mReturnLapjointLen > 0.05;
      }

      #endregion m_Private
   }   //LapJointKerfDlg
}
