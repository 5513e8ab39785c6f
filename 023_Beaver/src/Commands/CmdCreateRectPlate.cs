/*
 * Creates a rectangular plate from two corner points on top of the general CmdCreatePlate flow.
 * While the mouse moves after the first point, mPoly is rebuilt as a four-corner rectangle and
 * previewed as a solid box, and mStep 9 marks that this preview exists. The next left click
 * optionally confirms length and width in a dialog, then creates the plate node. RefreshPreview1
 * and RefreshPreview2 resize the preview from typed distances.
 */
using System;

using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

using BeaverRes;

using DoubleEdit;


using MCppLink;

namespace Beaver.Commands
{
    public class CmdCreateRectPlate : CmdCreatePlate
    {
        #region Constructor

        public CmdCreateRectPlate(MDIParent parent, Object sender, bool bDiff)
            : base(parent, false, bDiff, false, sender)
        {
            
        }

        /// <summary>
        /// Builds the rectangle from two diagonal corners: P1, (P2.X, P1.Y), P2, (P1.X, P2.Y).
        /// Corner 2 lies opposite corner 0, and the added corners get Z 0.
        /// </summary>
        public CmdCreateRectPlate(MDIParent parent, PolyPointW P1, PolyPointW P2)
            :base(parent)
        {
            mPoly.Add(P1);
            mPoly.Add(new PolyPointW(P2.X, P1.Y, 0));
            mPoly.Add(new PolyPointW(P2.X, P2.Y, 0));
            mPoly.Add(new PolyPointW(P1.X, P2.Y, 0));

            
        }

        #endregion
        #region Mouse

        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (mChildView.IsBeingDragged)
            {
                return;
            }
            if (mMouseButtonRigth)
            {
                // A right click during the preview drops from step 9 to 3 before the base class
                // handles it.
                if (mStep == 9)
                    mStep = 3;
                base.OnContainerClick(sender, e);
            }
            else
            {
                
                // A left click creates the plate only while a rectangle preview exists, meaning
                // step 9 with four corners; every other click goes to the base class.
                if ((mStep == 9) && (mPoly.Count == 4))
                {
                    #region Letztes Rechteck zeigen
                    mMdiParent.view.ClearRunningObjs();

                    // If fewer than three corners are left after aligning, the click has no
                    // effect.
                    mPoly.CheckPointAligning(false);
                    if (mPoly.Count < 3)
                    {
                        return;
                    }

                    #region Via Dialog


                    if(mbShowDlg)
                    {
                        // The dialog starts with the rectangle's length and width, the absolute X
                        // and Y extents between corner 0 and corner 2. Cancelling clears the
                        // points and returns to step 2.
                        using (Forms.AuxLineParaDlg aldlg = new Forms.AuxLineParaDlg(this, Math.Abs(mPoly.Item(2).X - mPoly.Item(0).X), Math.Abs(mPoly.Item(2).Y - mPoly.Item(0).Y),
                            mMdiParent.StrMan.FindStringByKey("Laenge"), mMdiParent.StrMan.FindStringByKey("Breite"), eMeasureTyp.Only_Positiv))
                        {
                            aldlg.ShowDialog();
                            if (!aldlg.isOK)
                            {
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.RefreshBoxes();
                                mPoints.Clear();
                                mStep = 2;
                                return;
                            }
                        }
                    }
                    #endregion


                    mP1 = null;
                    mPoly2 = mPoly;
                    CreatePlateNode();
                    #endregion
                }
                else
                {
                    base.OnContainerClick(sender, e);
                }
            }
        }

        #region OnMouseMove

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            if (!mChildView.IsBeingDragged)
            {
                // Beyond step 2, each move rebuilds the rectangle from the first point and the
                // cursor point, which is scaled by 100 and mapped through mMatrixInv. Corners 1
                // and 3 each share one coordinate with corner 0.
                if (mStep > 2)
                {
                    mStep = 9;			// Polygon zeigen
                    PolyPointW P2 = this.mPoints[0];
                    PolyPointW P1 = mMatrixInv.MultPointXY(mSelPoint2.X * 100.0, mSelPoint2.Y * 100.0, mSelPoint2.Z * 100.0);

                    mPoly.Clear();
                    mPoly.Add(P2);
                    mPoly.Add(new PolyPointW(P1.X, P2.Y, 0));
                    mPoly.Add(new PolyPointW(P1.X, P1.Y, 0));
                    mPoly.Add(new PolyPointW(P2.X, P1.Y, 0));
                    
                    ShowPreview(true);
                }
            }
        }

        

        public override void RefreshPreview1(double disInMeter)
        {
            // Sets the X of corners 1 and 2 to the entered distance in meters, times 100, from
            // corner 0 on the side the preview already extends to. Example: X0 = 0, X2 = -250 and
            // 1.5 give -150. With equal X values Math.Sign is 0, so the corners stay at X0.
            mPoly.Item(1).X = mPoly.Item(2).X = mPoly.Item(0).X +disInMeter * 100.0 * Math.Sign(mPoly.Item(2).X - mPoly.Item(0).X);
            ShowPreview(false);
        }

        public override void RefreshPreview2(double disInMeter)
        {
            // Same rule for the Y of corners 2 and 3, measured from corner 0's Y.
            mPoly.Item(2).Y = mPoly.Item(3).Y = mPoly.Item(0).Y + disInMeter * 100.0 * Math.Sign(mPoly.Item(2).Y - mPoly.Item(0).Y);
            ShowPreview(false);
        }

        #endregion
        #endregion
        #region ShowPreview
        /// <summary>
        /// Redraws the preview: clears the boxes and, if asked, adds the two cursor markers and the
        /// arrow between them. It then builds the plate from mPoly, mdThick and mMatrix in a
        /// temporary tree and shows the first object of its top-view solid model as a box.
        /// </summary>
        public void ShowPreview(bool showRunnings)
        {
            mMdiParent.view.ClearBoxes();
            if (showRunnings)
            {
                this.AddRuningCursorObj(this.mSelPoint1, System.Drawing.Color.Blue);
                this.AddRuningCursorObj(this.mSelPoint2, System.Drawing.Color.Red);
                this.AddRunningArrowObj(this.mSelPoint1, this.mSelPoint2);
                mMdiParent.view.RefreshRunnings();  
            }

            #region Box erzeugen
            NCTreeStructW NcTree = new NCTreeStructW(false);
            NcTree.PLATE_Create("", mPoly, 0, mdThick, mMatrix);

            D3DSolidModel NcTreeStruct2Box = new D3DSolidModel();
            NcTreeStruct2Box.CreateFromNCTreeStruct(NcTree, (int)eSideView.eTop, false);

            // Nothing is shown when the plate yields no solid objects.
            if (NcTreeStruct2Box.objCollection.Count != 0)
            {
                MBaseObj obj = (MBaseObj)NcTreeStruct2Box.objCollection[0];
                mMdiParent.D3DModelCache.boxCollection.Add(obj);
                mMdiParent.view.RefreshBoxes();
            }
            #endregion
        }
        #endregion
    }
}
