/*
 * Runs a two-step interactive command that places automatic measurement chains along a picked
 * element in a 2D view. In step 1, mouse moves highlight the element under the cursor and a left
 * click picks it. SetStep2 then captures the view transform, loads the chain configuration for
 * mType from XML and calls the subclass hooks for base points and per-component measure points,
 * giving one sorted point list per enabled row. Each mouse move in step 2 rebuilds preview chains
 * at the cursor's distance from the base line. A second left click places them with one undo step;
 * a right click steps back or ends the command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;
using MCppLink;
using System.Drawing;
using Beaver.Forms.Generell;
using Beaver.Undo;

namespace Beaver.Commands.Measure
{
    public class CmdAutoMeasureBase : Beaver.Commands.CmdMdiBase
    {
        #region - Felder

        //------------------------------------------------------
        // Basis für die xml Konfiguration
        public MeasureChainData mMeasureChainData;
        //------------------------------------------------------
        // Liste der Messketten
        private List<Obj2DMeasurementChain> mMeasureChains;
        //------------------------------------------------------
        // Liste der Messkettenpunkte
        private List<List<VecXY>> mListPoints;
        //------------------------------------------------------
        // Messpunkte im Teilribosystem
        protected List<VecXY> mPoints;
        //------------------------------------------------------
        // Refrent auf den Baum
        protected NCTreeStructW mRefTree;
        //------------------------------------------------------
        // Matrix
        protected Matrix43 mMatrix;
        //------------------------------------------------------
        // Grumdpunkte
        protected VecXY mP1, mP2, mNP;
        //------------------------------------------------------
        // ID des ausgewaehlten Elements
        protected Int32 mPickedID;
        //------------------------------------------------------
        // Typ
        public Int32 mType;

        #endregion

        #region - Konstruktor

        //Konstruktor
        public CmdAutoMeasureBase(MDIParent parent) : base(parent)
        {
            // Starts with no boxes and no preview, so step 1 shows only what the mouse is over.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mTextStep2 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
            mRefTree = mMdiParent.NcTree;
        }

        #endregion

        #region - Methoden

        //------------------------------------------------------
        // Gehe Schritt 1
        protected virtual void SetStep1()
        {
            // Resets to picking: clears the preview and installs a new empty pick filter, which
            // CmdAutoMeasure_Purlin refills after calling this.
            try
            {
                mStep = 1;
                ShowCurrendStatus();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshRunnings();
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        //------------------------------------------------------
        // Gehe Schritt 2
        private void SetStep2()
        {
            // Auto measuring needs the 2D partial transform, so a click in a 3D view just restarts
            // step 1.
            if (mChildView is ChildView3D)
            {
                SetStep1();
                return;
            }
            try
            {
                mStep = 2;
                // Captured once per pick; point transforms and every preview reuse it until the
                // next pick.
                mMatrix = mChildView.GetVisualAngles().GetViewMatrix() * mChildView.graphics2D.mPartials[mChildView.PartialItem].mTransMatrix;
                // The first highlighted box from step 1 is the picked element.
                mPickedID = mMdiParent.view.GetBoxTreeID(0);
                // The node must become current because GetMeasurePoints reads its matrix and axis
                // from the current node; if that fails, nothing is measured and picking restarts.
                if (mRefTree.NODE_SetAsCurrent(mPickedID))
                {
                    GetMeasurePoints(true);
                    mMdiParent.view.ClearBoxes();
                    mChildView.RefreshBoxes();
                    ShowCurrendStatus();
                }
                else SetStep1();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        //------------------------------------------------------
        // Hole Messpunkt
        public virtual void GetMeasurePoints(bool initData)
        {

        }
        //------------------------------------------------------
        // Berechne die Grundmesspunkt
        protected virtual void ComputeMeasureBasicPoints(Matrix43 mat)
        {

        }
        //------------------------------------------------------
        // Hinzufuege weitere Messpunkte
        protected virtual void AddMeasurePoints(int sourceID, int comType, Matrix43 mat, bool isLeft, 
                                                                           bool isMiddle, bool isRight)
        {

        }
        //------------------------------------------------------
        // Hole Messpunkt
        // sourceID  - ID der Ausgewält Element
        // cntCom    - Anzahl der Komponentstyp
        // initData  - übertrage von MeasureChainData
        protected void GetMeasurePoints(Int32 sourceID, Int32 cntCom, bool initData)
        {
            // Any failure here, including a missing or unreadable XML file, ends the whole command
            // through CommandsClear; the finally block still closes the stream.
            FileStream fs = null;
            try
            {
                // Inverse of the current node's matrix, so the picked node must be current when
                // this runs; it is handed to both hooks and is the frame the points are sorted in.
                Matrix43 transMat = Matrix43.Invert(new Matrix43(mRefTree.NODE_GetCurrentMatrix()));

                // With initData false, the configuration and base points from the last load are
                // reused and only the measure points are rebuilt.
                if(initData)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(MeasureChainData));
                    fs = new FileStream(MeasureChainData.GetXmlFilePath(mType), FileMode.Open);
                    mMeasureChainData = (MeasureChainData)serializer.Deserialize(fs);
                    ComputeMeasureBasicPoints(transMat);
                }

                AddMeasurePoints(transMat, sourceID, cntCom);
            }
            catch
            {
                mMdiParent.CommandsClear();
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }
        //------------------------------------------------------
        // Hinzufuege weitere Messpunkte
        // transMat  - Transformationsmatrix von WKS to PRJ
        // sourceID  - ID des ausgewählten Elements
        // cntCom    - Anzahl der Komponentstyp
        private void AddMeasurePoints(Matrix43 mat, Int32 sourceID, Int32 cntCom)
        {
            // For each row enabled by flag 1, component type j reads four flags: j*4+2 to use the
            // type, then j*4+3, +4 and +5 for left, middle and right. With cntCom 2, type 0 uses
            // flags 2 to 5 and type 1 flags 6 to 9. An exception is logged and leaves only the
            // rows done so far.
            try
            {
                mListPoints = new List<List<VecXY>>();
                for(Int32 i = 0; i != mMeasureChainData.mMeasureDataList.Count; i++)
                {
                    // kein Messpunkt
                    if(!mMeasureChainData[i, 1])
                    {
                        // The null keeps row indices aligned with mMeasureChainData for
                        // GenerateMeasureChains.
                        mListPoints.Add(null);
                        continue;
                    }

                    // Fresh for each row, because the hook appends to mPoints and
                    // GetTransformedAndSortedPoints reads it afterwards.
                    mPoints = new List<VecXY>();
                    // hole alle Messpunkte
                    for(Int32 j = 0; j != cntCom; j++)
                    {
                        if(mMeasureChainData[i, j * 4 + 2])
                        {
                            AddMeasurePoints(sourceID, j, mat,
                                             mMeasureChainData[i, j * 4 + 3],
                                             mMeasureChainData[i, j * 4 + 4],
                                             mMeasureChainData[i, j * 4 + 5]);
                        }
                    }

                    // sortiere sie nach x-koordinate
                    mListPoints.Add(GetTransformedAndSortedPoints(mat));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        //------------------------------------------------------
        // Transformiere und sortiere Messungpunkte
        // Beginne immer von links nach rechts
        // mat    - Transformationsmatrix von WKS to PRJ
        private List<VecXY> GetTransformedAndSortedPoints(Matrix43 mat)
        {
            // Scales each point by 0.01, maps it with mMatrix and brackets the list with mP1 and
            // mP2. It then insertion-sorts by the X value each point gets under mat, dropping any
            // point whose X lies within epsi of a kept point. On an exception it logs and returns
            // null, which GenerateMeasureChains skips like a disabled row.
            try
            {
                List<VecXY> points = new List<VecXY>();
                foreach (VecXY pt in mPoints)
                {
                    points.Add(mMatrix.MultPoint2(pt * 0.01));
                }

                points.Insert(0, mMatrix.MultPoint2(mP1 * 0.01));
                points.Add(mMatrix.MultPoint2(mP2 * 0.01));
                // The tolerance shrinks as the partial's masure value grows; with masure 0.01 it
                // is 0.1.
                Double epsi = 0.001 / mChildView.graphics2D[mChildView.PartialItem].masure;
                // Example with X keys 0, 5, 3: at i 2, key 3 lies below 5, the scan stops at 5 (j
                // 1) and moves 3 there, giving 0, 3, 5. A key within epsi of its predecessor, or
                // of an earlier point reached before a larger one, is removed, and i steps back so
                // the next point is checked at that index.
                for (Int32 i = 1; i < points.Count; i++)
                {
                    Double l1 = mat.MultPoint(points[i - 1]).X;
                    Double l2 = mat.MultPoint(points[i]).X;

                    if (l2 - l1 < -epsi)
                    {
                        for (Int32 j = 0; j < i; j++)
                        {
                            Double l = mat.MultPoint(points[j]).X;
                            if (l2 - l < -epsi)
                            {
                                // Insert shifts the current point to i+1, so that slot is removed
                                // to avoid keeping it twice.
                                points.Insert(j, points[i]);
                                points.RemoveAt(i + 1);
                                break;
                            }
                            else if (l2 - l < epsi)
                            {
                                points.RemoveAt(i);
                                i--;
                                break;
                            }
                        }
                    }
                    else if (l2 - l1 < epsi)
                    {
                        points.RemoveAt(i);
                        i--;
                    }
                }
                return points;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        //------------------------------------------------------
        // Erstelle die Messkette
        private void GenerateMeasureChains(double refDist)
        {
            // Builds one preview chain per non-null row, all on the base line mP1 to mP2, with the
            // pen, text and colour of the free measure settings. j counts only the chains built,
            // so each further chain sits mDistance*0.01 nearer than refDist: refDist 2.0 and
            // mDistance 50 give offsets 2.0, 1.5 and 1.0.
            try
            {
                MeasureFormatPara format = new MeasureFormatPara();
                Color color = Color.FromArgb(mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.miColor);
                format.mMeasureUnit = mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit;
                format.mDecimalPlaces = ProjectData.mDecimals;
                mMeasureChains = new List<Obj2DMeasurementChain>();
                int cntPoints;

                for (Int32 i = 0, j = 0; i != mListPoints.Count; i++)
                {
                    if (mListPoints[i] != null)
                    {
                        // legen Sie die Abstandsketten-Typ
                        format.mMeasureChainType = mMeasureChainData[i, 0] ? eMeasureTypes.VERTICAL : eMeasureTypes.PARALLEL;
                        Obj2DMeasurementChain measureChain = new Obj2DMeasurementChain(mChildView.graphics2D[mChildView.PartialItem],
                                                                                   mMatrix.MultPoint2(mP1 * 0.01),
                                                                                   mMatrix.MultPoint2(mP2 * 0.01), 
                                                                                   refDist - mMeasureChainData.mDistance * 0.01 * j++,
                                                                                   format,
                                                                                   81003,
                                                                                   false);
                        measureChain.mPenIndex = mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mPenItem;
                        measureChain.mTextIndex = mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mTextItem;
                        measureChain.mEdgeColor = measureChain.mFillColor = color;
                        cntPoints = mListPoints[i].Count;
                        // Vertical chains take every point, plus the zero point from mNP, and the
                        // chain then arranges them itself.
                        if (mMeasureChainData[i, 0])
                        {
                            for (Int32 k = 0; k != cntPoints; k++)
                            {
                                measureChain.mPoints.Add(new MeasurePointVertical(measureChain, mListPoints[i][k]));
                            }
                            measureChain.AddMeasurePointNullExt(new MeasurePointVertical(measureChain, mMatrix.MultPoint2(mNP * 0.01)));
                            measureChain.ArrangeMeasurePoints();
                        }
                        else
                        {
                            // Parallel chains get one chaining point per consecutive pair, holding
                            // the distance to the next point, so n points give n-1 entries.
                            for (Int32 k = 1; k != cntPoints; k++)
                            {
                                measureChain.mPoints.Add(new MeasurePointChaining(measureChain, mListPoints[i][k-1], 
                                                                              mListPoints[i][k-1].GetDistanceTo(mListPoints[i][k])));
                            }
                        }
                        measureChain.CreateMeasureText();
                        mMeasureChains.Add(measureChain);
                        // Only added to the running objects, so the chain stays a preview until a
                        // click places it.
                        mChildView.graphics2D.theRunningObjs.Add(measureChain);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        //------------------------------------------------------

        #endregion

        #region - Override

        //------------------------------------------------------
        // Methode im Klick event
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView.IsBeingDragged) return;
                // A right click in step 2 returns to step 1; in step 1 the step drops to 0 and the
                // command ends.
                if (isMouseButtonRigth)
                {
                    if (--mStep == 0)
                        mMdiParent.CommandsClear(true);
                    else SetStep1();
                }
                else
                {
                    if (mStep == 1)
                        SetStep2();
                    else
                    {
                        // Every chain goes into the external objects, and each gets a Place entry
                        // in a single undo group.
                        UndoBaseObj objUndo = new UndoBaseObj();
                        foreach (var obj in mMeasureChains)
                        {
                            mChildView.graphics2D.theExtObjs.Add(obj);
                            var undObj2D = new UndoObj2D(obj, eUndoTyp.Place, obj, mChildView.graphics2D.theExtObjs);
                            objUndo.AddPartial(undObj2D);
                        }
                        // The group is registered only if it has not been disposed.
                        if (!objUndo.disposed)
                            mMdiParent.AddUndo(objUndo);
                        mChildView.RefreshAll(false);
                        SetStep1();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        //------------------------------------------------------
        // Methode im Mousebewegung event
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                if (mChildView.IsBeingDragged || mMouseButtonRigth) return;
                // In step 1, only the element under the cursor is highlighted, using the tree ID
                // and object that the base move handler tracks.
                if (mStep == 1)
                {
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.SetBoxElement(eBoxTypes.MOUSE_ON, null, mCurrentTreeID, mCurrentObj2D);
                    mChildView.RefreshBoxes();
                }
                else
                {
                    mChildView.ClearRunningObjs();
                    VecXY pt = (VecXY)mChildView.GetViewPoint();
                    // The preview offset is the cursor's distance from the base line in view
                    // coordinates, so the chains follow the mouse.
                    GenerateMeasureChains(VecXY.GetDistanePointLine(mMatrix.MultPoint2(mP1 * 0.01), mMatrix.MultPoint2(mP2 * 0.01), pt));
                    AddRuningCursorObj2D(pt, Color.Red);
                    mChildView.RefreshRunnings();
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        //------------------------------------------------------

        #endregion
    }
}
