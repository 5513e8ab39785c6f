/*
 * Interactive 2D command that places a text caption rotated to a direction. It has three modes
 * chosen by the constructor flags. In two-point mode, two picked points give the angle. Otherwise
 * a model edge gives it, and the caption is placed either directly or after a start point for its
 * connection line. Clicks advance mStep and a right click steps back. Mouse moves draw rubber-band
 * previews, and the last step opens the caption dialog and adds a clone of the label with an undo
 * entry. For solids, parts and some tree nodes, the caption text is prefilled from the tree node's
 * name and sizes or from the component tooltip text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BeaverRes;
using BeaverDll;
using BeaverDll.View2D;
using BeaverDll.Common;
using MCppLink;
using Beaver.Common;
using Beaver.Forms;
using Beaver.Undo;

namespace Beaver.Commands
{
    class CmdCreateAlignedText : CmdCreateObj2D
    {
        /// <summary>
        /// One preview caption is reused for every placement; only clones of it are added to the
        /// drawing.
        /// </summary>
        Obj2DCaption mLabel;
        /// <summary>
        /// The picked edge's direction mapped through mMatrix into view coordinates.
        /// </summary>
        VecXY mVec;
        bool mTwoPoints, mDrawLine;
        /// <summary>
        /// Null until LookForSolidAttributes first runs, which ShowCaptionDlg checks before asking
        /// for the solid text.
        /// </summary>
        string mSolidName;
        double mSolidWidht;
        double mSolidHeight;
        
        /// <summary>
        /// Step prompts per mode. Two points: point 1, point 2, placement. Edge with line: edge,
        /// start point, placement. Edge without line: edge, placement. The Space hint matches the
        /// toggle in OnContainerKeyUp.
        /// </summary>
        public CmdCreateAlignedText(MDIParent parent, bool twoPoints, bool drawLine):base(parent)
        {
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Beschrift-Texteing");
            if (twoPoints)
            {
                mTextStep1 = mMdiParent.StrMan.genRL.Erst_Pt;
                mTextStep2 = mMdiParent.StrMan.genRL.Zweit_Pt;
                mTextStep3 = mMdiParent.StrMan.com.Absetz_Pt_Klick + " ( " + mMdiParent.StrMan.FindStringByKey("Space_Textline") + " )";
            }
            else
            {
                if (drawLine)
                {
                    mTextStep2 = mMdiParent.StrMan.com.Start_Pt_Set;
                    mTextStep3 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
                }
                else
                {
                    mTextStep2 = mMdiParent.StrMan.com.Absetz_Pt_Klick + " ( " + mMdiParent.StrMan.FindStringByKey("Space_Textline") + " )";
                }
                mTextStep1 = mMdiParent.StrMan.sel.Kante_Sel;
                // In edge modes the first click must hit a line, so picking is switched to edges.
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Line;
            }
            SetStep1();
            mLabel = new Obj2DCaption(null, null, mMdiParent.StrMan.FindStringByKey("Mustertext"), 81011);
            mLabel.mShowConnectionLine = drawLine;
            // Text index and colour come from the static values held on CaptionDlg, so a new
            // caption starts with those settings.
            mLabel.mTextInd = CaptionDlg.mTextIndex;
            mLabel.mEdgeColor = mLabel.mFillColor = CaptionDlg.mForeColor;
            mTwoPoints = twoPoints;
            mDrawLine = drawLine;
        }
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mMouseButtonMiddle) return;
                // A right click moves one step back. Reaching step 0 ends the command, and
                // returning to step 1 in edge mode restores edge picking.
                if (mMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        case 0:
                            ResetCommand();
                            break;
                        case 1:
                            if (!mTwoPoints) mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Line;
                            ShowCurrendStatus();
                            break;
                        case 2:
                            ShowCurrendStatus();
                            break;
                    }
                    return;
                }
                // Step numbers reached by this click. In edge mode without a line, step 3 already
                // opens the dialog; the other modes open it at step 4.
                switch (++mStep)
                {
                    case 2:
                        if (mTwoPoints) ShowCurrendStatus();
                        else if (mCurrentModelEdge != null)
                        {
                            // Without a connection line, the text is prefilled here. With a line,
                            // it is prefilled at step 3 instead.
                            if(!mDrawLine)
                            {
                                LookForSolidAttributes();
                                if (mSolidName.Length > 0)
                                    mLabel.mTexte = new stringCollection(solidString87());
                            }
                            // mP1 and mP2 come from the step-1 edge preview drawn in
                            // OnContainerMouseMove.
                            mLabel.mTextAng = VecXY.ComputeLineAngle(mP1, mP2, true);
                            // Keeps text readable left to right: an angle of 200 becomes 20.
                            // Angles of exactly 90 or 270 lie outside the tolerance band and stay
                            // unchanged.
                            if (mLabel.mTextAng > 90.01 && mLabel.mTextAng < 269.99)
                                mLabel.mTextAng -= 180.0;
                            // After the edge, the next clicks place points, so picking is switched
                            // to points.
                            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
                            ShowCurrendStatus();
                        }
                        else mStep = 1;
                        break;
                    case 3:
                        if (mTwoPoints || mDrawLine)
                        {
                            ShowCurrendStatus();
                            // In two-point mode the angle comes from the two clicked points.
                            if (mTwoPoints)
                                mLabel.mTextAng = VecXY.ComputeLineAngle(mP1, mP2, true);
                            else
                            {
                                LookForSolidAttributes();
                                if (mSolidName.Length > 0)
                                    mLabel.mTexte = new stringCollection(solidString87());
                            }
                        }
                        else ShowCaptionDlg();
                        break;
                    case 4:
                        ShowCaptionDlg();
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                    base.OnContainerMouseMove(sender, e);
                    // Previews are skipped while dragging and while the right button is held.
                    if (mChildView.IsBeingDragged || mMouseButtonRigth) return;
                    // Cleared on every move so that only the current preview is shown.
                    mChildView.ClearRunningObjs();
                    switch (mStep)
                    {
                        case 1:     /* ------- Punkt 1  ---------------- */
                            if (mTwoPoints) GetRunningPoint1();
                            else
                            {
                                if (mCurrentModelEdge != null)
                                {
                                    GetRunningPoint1();
                                    // The preview line is centred on mP1 and has the edge
                                    // direction's length. For mP1 = (10,0) and mVec = (4,0), mP2
                                    // becomes (12,0) and the line runs from (8,0) to (12,0).
                                    mVec = mMatrix.MultVec2(mCurrentModelEdge.Dir);
                                    if (mP1 != null)
                                    {
                                        mP2 = new VecXY(mP1.X + mVec.X * 0.5, mP1.Y + mVec.Y * 0.5);
                                        mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP2 - mVec, mP2));
                                    }
                                }
                            }
                            break;
                        case 2:     /* ------- Punkt 2 ----------------- */
                            if (mDrawLine)
                            {
                                // With a connection line, step 2 sets where the line starts, the
                                // caption's origin point.
                                GetRunningPoint1();
                                if (mP1 != null)
                                    mLabel.mOriginPoint = mP1;
                            }
                            else
                            {
                                GetRunningPoint2();
                                if (mP2 != null)
                                {
                                    if (mTwoPoints)
                                    {
                                        mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP1, mP2));
                                    }
                                    else
                                    {
                                        mLabel.mPlacePoint = mP2;
                                        // Reset on every move before the caption is added as a
                                        // preview, in the same way as in step 3.
                                        mLabel.DrawLines = null;
                                        mChildView.graphics2D.theRunningObjs.Add(mLabel);
                                    }
                                }
                            }
                            break;
                        case 3:     /* ------- Punkt 3 ----------------- */
                            GetRunningPoint2();
                            if (mP2 != null)
                            {
                                mLabel.mPlacePoint = mP2;
                                mLabel.DrawLines = null;
                                mChildView.graphics2D.theRunningObjs.Add(mLabel);
                            }
                            break;
                    }
                mChildView.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Space toggles the connection line on the preview caption. The preview is then redrawn by
        /// calling the move handler with null arguments.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Space)
            {
                mLabel.mShowConnectionLine = !mLabel.mShowConnectionLine;
                OnContainerMouseMove(null, null);
            }
        }
        
        void ShowCaptionDlg()
        {
            CaptionDlg BeschriftDlg = new CaptionDlg(mMdiParent, mLabel);
            // The dialog is offered the solid text only if attributes were looked up for this
            // placement cycle.
            if (mSolidName != null) BeschriftDlg.solidString = solidString87();
            BeschriftDlg.ShowDialog();
            if (BeschriftDlg.isOK)
            {
                mLabel.mTexte = BeschriftDlg.mTexte;
                mLabel.mEdgeColor = CaptionDlg.mForeColor;
                mLabel.partialGraphics = mGraphic;
                // A clone is stored so that further edits of mLabel do not alter the placed
                // caption. The undo entry refers to that clone and its collection.
                Obj2D Label = mLabel.Clone();
                mChildView.graphics2D.theExtObjs.Add(Label);
                mMdiParent.AddUndo(new UndoObj2D(null, eUndoTyp.Place, Label, mChildView.graphics2D.theExtObjs));
                mChildView.RefreshAll(false);
            }
            // Whether the dialog was confirmed or cancelled, the command returns to step 1 for the
            // next caption, with edge picking again in edge modes.
            if (!mTwoPoints) mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Line;
            mStep = 1;
            ShowCurrendStatus();
        }
        
        /// <summary>
        /// Builds the prefill text. If the component tooltip is enabled and yields three parts with
        /// a non-empty first part, the result is "first (second) third". Otherwise it is the node
        /// name, followed by " (width/height)" when both sizes are positive, or by " (Ø width)" for
        /// machine number 60003 when only the width is positive. It returns an empty string for an
        /// empty name and null after a logged exception.
        /// </summary>
        private string solidString87()
        {
            try
            {
                string sSolid = string.Empty;
                if (mSolidName.Length != 0)
                {
                    if (mMdiParent.compTooltipSettings.showCompTooltip)
                    {
                        List<string> tipoolTipString = NcTreeUtils.GetToolTipInfoText(
                            mMdiParent.NcTree, mMdiParent.StrMan, mCurrentTreeID, 
                            mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit,
                            mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot,
                            mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces, 
                            mMdiParent.compTooltipSettings.showMat, mMdiParent.compTooltipSettings.showAttr,
                            mMdiParent.compTooltipSettings.showCnc, mMdiParent.compTooltipSettings.showGroup,
                            mMdiParent.compTooltipSettings.showSnr, mMdiParent.compTooltipSettings.showStorey,
                            mMdiParent.compTooltipSettings.showBuildSec, mMdiParent.mProject.mLegendSettingsTextArea.bName,
                            mMdiParent.mProject.mLegendSettingsTextArea.bArea, mMdiParent.mProject.mLegendSettingsTextArea.bScope,
                            false);
                        // Only exactly three tooltip parts are used; any other count falls back to
                        // the name-based text.
                        if (tipoolTipString != null && tipoolTipString.Count == 3 && tipoolTipString[0].Length > 0)
                        {
                            sSolid = tipoolTipString[0];
                            sSolid += " (";
                            sSolid += tipoolTipString[1];
                            sSolid += ") ";
                            sSolid += tipoolTipString[2];
                        }
                    }

                    if (sSolid == string.Empty)
                    {
                        sSolid = mSolidName;
                        if (mSolidWidht > 0.0 && mSolidHeight > 0.0)
                        {
                            // Both sizes are formatted by doubleObj.ConvertToText with 1 as the
                            // second argument.
                            sSolid += " (" + doubleObj.ConvertToText(mSolidWidht, 1) + "/";
                            sSolid += doubleObj.ConvertToText(mSolidHeight, 1) + ")";
                        }
                        else
                        {
                            if (mSolidWidht > 0.0 && mMdiParent.NcTree.NODE_GetMachineNumber(mCurrentTreeID) == 60003)
                            {
                                sSolid += " (" + "Ø" + doubleObj.ConvertToText(mSolidWidht, 1) + ")";
                            }
                        }
                    }
                }
                return sSolid;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }
        
        /// <summary>
        /// Fills mSolidName and the sizes from the tree node behind the current 2D object. Each
        /// getter reads whichever node NODE_SetAsCurrent selected, so that call must come first.
        /// </summary>
        private void LookForSolidAttributes()
        {
            try
            {
                // Reset first so that values from a previous edge never carry over. Without a
                // current object the name stays empty and no prefill happens.
                mSolidName = "";
                mSolidWidht = 0;
                mSolidHeight = 0;
                if (mCurrentObj2D == null)
                    return;
                int treeID = mCurrentObj2D.treeID;
                int filter = mCurrentObj2D.filterNumber;
                // Filters 10000–10151 count as solids, which carry WY/HZ sizes; 10201 is a part
                // that keeps only its name, and its width and height stay zero.
                bool bSolid = (filter >= 10000 && filter <= 10151);
                bool bPart = (filter == 10201);
                if ((treeID >= 0) && (bSolid || bPart))
                {
                    if (mMdiParent.NcTree.NODE_SetAsCurrent(treeID))
                    {
                        mSolidName = mMdiParent.NcTree.NODE_GetName();
                        if (bSolid )
                        {
                            mSolidWidht = TreeCNC.GetParameter(mMdiParent.NcTree, "WY");
                            mSolidHeight = TreeCNC.GetParameter(mMdiParent.NcTree, "HZ");
                        }
                    }
                }
                else if ((treeID >= 0) && (filter == 60003))
                {
                    // Filter 60003 keeps only the width, which solidString87 shows in the Ø form.
                    if (mMdiParent.NcTree.NODE_SetAsCurrent(treeID))
                    {
                        mSolidName = mMdiParent.NcTree.NODE_GetName();
                        mSolidWidht = TreeCNC.GetParameter(mMdiParent.NcTree, "WY");
                        mSolidHeight = 0;
                    }
                }
                else
                {
                    // Other nodes get a name only when the component tooltip is enabled and the
                    // node returns a plate polygon. Otherwise the name stays empty.
                    if (mMdiParent.compTooltipSettings.showCompTooltip)
                    {
                        if (mMdiParent.NcTree.NODE_SetAsCurrent(treeID))
                        {
                            if (mMdiParent.NcTree.PLATE_GetPolygon(-1) == null)
                                return;
                            mSolidName = mMdiParent.NcTree.NODE_GetName();
                        }
                    }
                }
                
            }
            catch (System.Exception e)
            {
                // Exceptions are logged and any fields set so far are kept.
                Globals.AddError(e);
            }
        }
    }
}
