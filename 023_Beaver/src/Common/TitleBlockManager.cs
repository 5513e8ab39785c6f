/*
 * Builds the title block of a 2D drawing sheet as one Obj2DTitleBlock group of rectangles, texts
 * and images. GetStandardTitleBlock loads localized marker names into static fields, reads a
 * layout template from XML, measures the printable page, and walks the template's cells in list
 * order, handing each cell to DrawAktMyContainer with its computed position. DrawAktMyContainer
 * draws the cell frame, the template text (after InsertDataStrings turns markers into "$" variable
 * names), any stored free text and any picture. When no template can be read, a fixed layout is
 * drawn instead. Last, the group's "$" variables are replaced with values from the project and the
 * view.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll;
using BeaverRes;
using Beaver.Forms.Elements2D;
using System.Collections.Specialized;
using System.Drawing.Imaging;

namespace Beaver.Common
{
    /// <summary>
    /// Erzeugt die StandardTitleBlock
    /// </summary>
    public class TitleBlockManager
    {
        /// <summary>
        /// Loader for the localized marker names below; a new instance is made on each
        /// GetStandardTitleBlock call.
        /// </summary>
        public static StringManager mStrMan = null;
        /// <summary>
        /// Localized words from which InsertDataStrings builds markers of the form
        /// "&lt;group_field&gt;" or "&lt;field&gt;". They are static and stay empty until
        /// GetStandardTitleBlock fills them, so InsertDataStrings only matches real markers after
        /// such a call.
        /// </summary>
        private static string mProjekt = "";
        private static string mBauherr = "";
        private static string mPlaner = "";
        private static string mBauteil = "";
        private static string mPlanName = "";
        private static string mPlanNr = "";
        private static string mAktDatum = "";
        private static string mDataName = "";
        private static string mDataPath = "";
        private static string mName = "";
        private static string mAnrede = "";
        private static string mVorName = "";
        private static string mNachName = "";
        private static string mZusatz = "";
        private static string mStrasse = "";
        private static string mHNr = "";
        private static string mPLZ = "";
        private static string mOrt = "";
        private static string mTel = "";
        private static string mFax = "";
        private static string mMail = "";
        private static string mLand = "";
        private static string mBemerkung = "";
        private static string mStockwerk = "";
        private static string mBauabschnitt = "";

        /// <summary>
        /// Lower-left anchor of the title block in device meters. Set in GetStandardTitleBlock and
        /// added by DrawAktMyContainer to every frame, text and image position, so cell coordinates
        /// are relative to it.
        /// </summary>
        private static double mStartPosLeft = 0;
        private static double mStartPosBottom = 0;

        /// <summary>
        /// Holds no instance state; all work is done by the static members.
        /// </summary>
        public TitleBlockManager()
        {}
        /// <summary>
        /// Returns a new title-block group for the given view; on any exception the error is logged
        /// and an empty Obj2DTitleBlock is returned, so callers never receive null.
        /// </summary>
        public static Obj2D GetStandardTitleBlock(ProjectData theProject, ChildViewBase2D child)
        {
            try
            {
                // Marker names come from the string manager, so template markers must be written
                // in the words it returns; for example, if "Projekt" and "Name" resolve to
                // themselves, the marker is "<Projekt_Name>".
                mStrMan = new StringManager();
                mProjekt = mStrMan.GetString("Projekt");
                mBauherr = mStrMan.GetString("Bauherr");
                mPlaner = mStrMan.GetString("Planer");
                mBauteil = mStrMan.GetString("Bauteil");
                mPlanNr = mStrMan.GetString("PlanNr");
                mPlanName = mStrMan.GetString("PlanName");
                mAktDatum = mStrMan.GetString("Datum");
                mDataName = mStrMan.GetString("DataName");
                mDataPath = mStrMan.GetString("DataPath");
                mName = mStrMan.GetString("Name");
                mAnrede = mStrMan.GetString("Salutation");
                mVorName = mStrMan.GetString("FirstName");
                mNachName = mStrMan.GetString("LastName");
                mZusatz = mStrMan.GetString("Additive");
                mStrasse = mStrMan.GetString("Road");
                mHNr = mStrMan.GetString("HNr");
                mPLZ = mStrMan.GetString("PLZ");
                mOrt = mStrMan.GetString("Place");
                mTel = mStrMan.GetString("Telephone");
                mFax = mStrMan.GetString("Fax");
                mMail = mStrMan.GetString("Mail");
                mLand = mStrMan.GetString("Country");
                mBemerkung = mStrMan.GetString("Remark");
                mStockwerk = mStrMan.GetString("Stockwerk");
                mBauabschnitt = mStrMan.GetString("Bauabschnitt");
                
                // Defaults for the fallback layout: an 8 cm by 3.5 cm block, a 0.5 mm offset used
                // for shadows and edge adjustments, 3.5 mm text line spacing and a 3 mm text
                // inset.
                Rect2D aRect = null;                
                double aBreite = 0.08;
                double aHoehe = 0.035;
                double Dif = 0.0005;
                double d = 0.0035;
                double e = 0.003;

                // Passed as the second argument of Obj2DTextMM in the fallback layout, the same
                // slot DrawAktMyContainer fills with the cell's mTextInd.
                int aLeft = 0;
                Obj2DTitleBlock group;
                group = new Obj2DTitleBlock();
                // The group is tied to the view's first partial graphics.
                group.mPartialRef = child.mGraphics[0];
                group.mFilterNumber = 0;

                #region root parameters
                double factorWidth = 1.0;                
                // Printable width is page width minus both side margins; for a 0.21 m page with
                // 0.02 m and 0.01 m margins it is 0.18 m.
                double printWidth = child.printManager.pageDimension.widthMeter - child.printManager.pageDimension.marginLeftMeter - child.printManager.pageDimension.marginRightMeter;
                // Scale applied to docked cell widths so the template, laid out for 0.201 m of
                // printable width, stretches to this page; 0.18 / 0.201 gives about 0.896.
                factorWidth = printWidth / 0.201;
                // Default anchor 1.3 mm left of the printable area's right edge, shifted into
                // device coordinates; with the numbers above it is 0.18 + 0.02 - 0.0013 = 0.1987 m
                // minus the device offset.
                mStartPosLeft = printWidth + child.printManager.pageDimension.marginLeftMeter - 0.0013 - child.mGraphics.theDevice.Offset.X;
                // Default bottom anchor is 1 mm above the bottom margin, also corrected by the
                // device offset.
                mStartPosBottom = child.printManager.pageDimension.marginBottomMeter + 0.001 - child.mGraphics.theDevice.Offset.Y;
                #endregion

                myTitleBlock mStandardTBlock;
                // An orthographic xz multiview uses the plan-specific template file; every other
                // view uses the default template. A null result selects the fixed fallback layout
                // below.
                if (child is MultiView2D && child.mVisualAngles.viewTyp == eViewTypes.ekwsB_ortho_xz)
                {
                    mStandardTBlock = myTitleBlock.DeserializeObjekt(Globals.mStandardPath + "XmlFiles\\StandardTitleBlockPlan.xml");
                }
                else
                {
                    mStandardTBlock = myTitleBlock.DeserializeObjekt();
                }
                if (mStandardTBlock != null)
                {
                    // Template cells get no extra text inset; e is passed as textStart to every
                    // DrawAktMyContainer call in this branch.
                    e = 0;
                    #region if we have a new title-block
                    // Template sizes are in centimeters, so dividing by 100 gives meters, e.g. a
                    // Width of 18 becomes 0.18 m.
                    if (mStandardTBlock.isDock)
                    {                        
                        aBreite = mStandardTBlock.Width / 100.0;
                        aHoehe = mStandardTBlock.Height / 100.0;
                        // A docked block is anchored at the left margin and spans the page, so the
                        // right-edge anchor computed above is replaced; the bottom drops by 0.5
                        // mm.
                        mStartPosLeft = child.printManager.pageDimension.marginLeftMeter + Dif;
                        mStartPosBottom = mStartPosBottom - Dif;
                    }
                    else
                    {
                        // A free-standing block is shrunk by 0.5 mm and moved left so that its
                        // right edge sits 0.5 mm right of the default anchor; a Width of 20 gives
                        // aBreite 0.1995 and a shift of 0.199.
                        aBreite = (mStandardTBlock.Width / 100.0) - Dif;
                        aHoehe = (mStandardTBlock.Height / 100.0) - Dif; ;
                        mStartPosLeft = mStartPosLeft - (aBreite - Dif);
                        // The shadow is two black (or template-coloured) strips: one 0.5 mm tall
                        // under the block, starting 0.75 mm in from its left edge and reaching 0.5
                        // mm past its right edge, and one 0.75 mm wide along the right side, from
                        // 0.5 mm below the bottom to 0.5 mm below the top.
                        if (mStandardTBlock.ShowShadow)
                        {
                            aRect = new Rect2D((Dif * 1.5 + mStartPosLeft), (-Dif + mStartPosBottom), aBreite + Dif + mStartPosLeft, (0) + mStartPosBottom);
                            // A template colour of 0 means no colour was chosen and black is used.
                            if (mStandardTBlock.mArgb == 0)
                            {
                                aRect.mFillColor = Color.Black;
                                aRect.mEdgeColor = Color.Black;
                            }
                            else
                            {
                                aRect.mFillColor = Color.FromArgb(mStandardTBlock.mArgb);
                                aRect.mEdgeColor = Color.FromArgb(mStandardTBlock.mArgb);
                            }
                            aRect.mPenIndex = 1;
                            group.Add(aRect);
                            aRect = new Rect2D(aBreite + mStartPosLeft, (-Dif + mStartPosBottom), (aBreite + (Dif * 1.5)) + mStartPosLeft, (aHoehe - Dif) + mStartPosBottom);
                            if (mStandardTBlock.mArgb == 0)
                            {
                                aRect.mFillColor = Color.Black;
                                aRect.mEdgeColor = Color.Black;
                            }
                            else
                            {
                                aRect.mFillColor = Color.FromArgb(mStandardTBlock.mArgb);
                                aRect.mEdgeColor = Color.FromArgb(mStandardTBlock.mArgb);
                            }
                            aRect.mPenIndex = 2;
                            group.Add(aRect);
                        }
                    }
                    // Running layout state for the cell walk: aRowLeftHoriz remembers the right
                    // edge of the leading cell at row 0, column 0, so every row starting at column
                    // 1 begins beside it.
                    double aRowBottom = 0;
                    double aRowTop = 0;
                    double aRowLeft = 0;
                    double aRowLeftHoriz = 0;
                    double aRowHeight = 0;
                    MyContainer aExpContainer = null;
                    bool hasExpContainer = false;
                    // Cells are read in list order and must be stored row by row, each row
                    // starting at column 1; one iteration may consume two entries when the leading
                    // cell is drawn together with the next one.
                    for (int i = 0; i < mStandardTBlock.ListData.Count; i++)
                    {
                        MyContainer aktContainer = mStandardTBlock.ListData[i];
                        // The cell at row 0, column 1 is held back as the expansion cell and
                        // skipped here; it is drawn after the loop to fill the width that remains.
                        if (aktContainer.Zeile == 0 && aktContainer.Spalte == 1) { aExpContainer = aktContainer; i++; }
                        try
                        {
                            //if we are dock-title-block we could drawn more horizontal, else only agains
                            //the right border
                            #region if Dock-Title-Block
                            if (mStandardTBlock.isDock)
                            {
                                //if title-block is landscape size
                                if (child.printManager.pageDimension.widthMeter < child.printManager.pageDimension.heightMeter)
                                {
                                    #region if landscape
                                    // Taken when the page is taller than it is wide; the portrait
                                    // branch below repeats the same steps with slightly different
                                    // scale constants.
                                    aktContainer = mStandardTBlock.ListData[i];
                                    // The leading cell spans the full block height plus a tiny
                                    // pad; its width is cWidth scaled by 0.97 (0.955 when an
                                    // expansion cell exists) times 0.0003 and the page factor, so
                                    // a cWidth of 200 gives 0.0582 m before scaling.
                                    if (aktContainer.Zeile == 0 && aktContainer.Spalte == 0)
                                    {
                                        aRowTop = aHoehe;
                                        if (aExpContainer != null)
                                        {
                                            aBreite = ((aktContainer.cWidth * 0.955) / 1000) * 0.1 * 3;
                                            aRowHeight = aHoehe + 0.0001;
                                            hasExpContainer = true;
                                        }
                                        else
                                        {
                                            aBreite = ((aktContainer.cWidth * 0.97) / 1000) * 0.1 * 3;
                                            aRowHeight = aHoehe + 0.00021;
                                        }
                                        // Scaling to the page width here keeps the leading cell's
                                        // share of the block the same on any printable width.
                                        aBreite = (aBreite * factorWidth);
                                        aRowBottom = aRowTop - aRowHeight;
                                        #region drawContainer
                                        DrawAktMyContainer(aRect, aRowBottom, aktContainer, aRowHeight, aRowTop, e, aRowLeft, group, aBreite, aHoehe, mStandardTBlock, child);
                                        aRowLeft += aBreite;
                                        aRowLeftHoriz = aRowLeft;
                                        // Advances past the leading cell so the following
                                        // statements place the next list entry in the same
                                        // iteration.
                                        i++;
                                        #endregion
                                    }
                                    // A row's first cell starts at the block top for row 1, or
                                    // directly under the previous row's bottom for later rows;
                                    // later cells in a row keep the current top.
                                    aktContainer = mStandardTBlock.ListData[i];
                                    if (aktContainer.Zeile == 1 && aktContainer.Spalte == 1)
                                    {
                                        aRowTop = aHoehe;
                                    }
                                    else if (aktContainer.Zeile != 1 && aktContainer.Spalte == 1)
                                    {
                                        aRowTop = aRowBottom;
                                    }
                                    // Height and width add one unit to the stored size, convert at
                                    // the same 0.0003 per unit, and the width is also scaled to
                                    // the page.
                                    aRowHeight = ((aktContainer.cHeight + 1) / 1000) * 0.1 * 3;
                                    aBreite = ((aktContainer.cWidth + 1) / 1000) * 0.1 * 3 * 0.953;
                                    aBreite = (aBreite * factorWidth);
                                    aRowBottom = aRowTop - aRowHeight;
                                    // Column 1 starts a new row, so the x position resets to the
                                    // leading cell's right edge, or to 0 when no leading cell was
                                    // drawn.
                                    if (aktContainer.Spalte == 1 && aRowLeftHoriz != 0)
                                    {
                                        aRowLeft = aRowLeftHoriz;
                                    }
                                    if (aktContainer.Spalte == 1 && aRowLeftHoriz == 0)
                                    {
                                        aRowLeft = 0;
                                    }
                                    // Each drawn cell advances aRowLeft by its own width, placing
                                    // the next cell of the row directly to its right.
                                    DrawAktMyContainer(aRect, aRowBottom, aktContainer, aRowHeight, aRowTop, e, aRowLeft, group, aBreite, aHoehe, mStandardTBlock, child);
                                    aRowLeft += aBreite;
                                    #endregion
                                }
                                else
                                {
                                    #region if portrait
                                    // Same walk as the branch above with the portrait constants
                                    // 0.945/0.97, a 0.0002 pad and a 0.954 width factor.
                                    aktContainer = mStandardTBlock.ListData[i];
                                    if (aktContainer.Zeile == 0 && aktContainer.Spalte == 0)
                                    {
                                        aRowTop = aHoehe;
                                        if (aExpContainer != null)
                                        {
                                            aBreite = ((aktContainer.cWidth * 0.945) / 1000) * 0.1 * 3;
                                            aRowHeight = aHoehe + 0.0001;
                                            hasExpContainer = true;
                                        }
                                        else
                                        {
                                            aBreite = ((aktContainer.cWidth * 0.97) / 1000) * 0.1 * 3;
                                            aRowHeight = aHoehe + 0.0002;
                                        }
                                        aBreite = (aBreite * factorWidth);
                                        aRowBottom = aRowTop - aRowHeight;
                                        #region drawContainer
                                        DrawAktMyContainer(aRect, aRowBottom, aktContainer, aRowHeight, aRowTop, e, aRowLeft, group, aBreite, aHoehe, mStandardTBlock, child);
                                        aRowLeft += aBreite;
                                        aRowLeftHoriz = aRowLeft;
                                        i++;
                                        #endregion
                                    }
                                    aktContainer = mStandardTBlock.ListData[i];
                                    if (aktContainer.Zeile == 1 && aktContainer.Spalte == 1)
                                    {
                                        aRowTop = aHoehe;
                                    }
                                    else if (aktContainer.Zeile != 1 && aktContainer.Spalte == 1)
                                    {
                                        aRowTop = aRowBottom;
                                    }
                                    aRowHeight = ((aktContainer.cHeight + 1) / 1000) * 0.1 * 3;
                                    aBreite = ((aktContainer.cWidth + 1) / 1000) * 0.1 * 3 * 0.954;
                                    aBreite = (aBreite * factorWidth);
                                    aRowBottom = aRowTop - aRowHeight;
                                    if (aktContainer.Spalte == 1 && aRowLeftHoriz != 0)
                                    {
                                        aRowLeft = aRowLeftHoriz;
                                    }
                                    if (aktContainer.Spalte == 1 && aRowLeftHoriz == 0)
                                    {
                                        aRowLeft = 0;
                                    }
                                    DrawAktMyContainer(aRect, aRowBottom, aktContainer, aRowHeight, aRowTop, e, aRowLeft, group, aBreite, aHoehe, mStandardTBlock, child);
                                    aRowLeft += aBreite;
                                    #endregion
                                }
                            #endregion
                            }
                            else
                            {
                                #region if Non-Dock-Title-Block
                                // A free-standing block is not scaled to the page: sizes convert
                                // at 0.0001 per unit, and the leading cell is 4 units shorter than
                                // its stored height.
                                aktContainer = mStandardTBlock.ListData[i];
                                if (aktContainer.Zeile == 0 && aktContainer.Spalte == 0)
                                {
                                    if (aExpContainer != null)
                                    {
                                        hasExpContainer = true;
                                    }
                                    aRowTop = aHoehe;
                                    aRowHeight = ((aktContainer.cHeight - 4) / 1000) * 0.1;
                                    aBreite = ((aktContainer.cWidth) / 1000) * 0.1;
                                    aRowBottom = aRowTop - aRowHeight;
                                    #region drawContainer
                                    DrawAktMyContainer(aRect, aRowBottom, aktContainer, aRowHeight, aRowTop, e, aRowLeft, group, aBreite, aHoehe, mStandardTBlock, child);
                                    aRowLeft += aBreite;
                                    aRowLeftHoriz = aRowLeft;
                                    // As in the docked branches, the entry after the leading cell
                                    // is placed in the same iteration.
                                    i++;
                                    #endregion
                                }
                                aktContainer = mStandardTBlock.ListData[i];
                                if (aktContainer.Zeile == 1 && aktContainer.Spalte == 1)
                                {
                                    aRowTop = aHoehe;
                                }
                                else if (aktContainer.Zeile != 1 && aktContainer.Spalte == 1)
                                {
                                    aRowTop = aRowBottom;
                                }
                                // The last column of the template gets one extra unit of width so
                                // the row reaches the block's right edge.
                                if (aktContainer.Spalte == mStandardTBlock.anzSpalten)
                                {
                                    aBreite = ((aktContainer.cWidth + 1) / 1000) * 0.1;
                                }
                                else
                                {
                                    aBreite = ((aktContainer.cWidth) / 1000) * 0.1;
                                }
                                aRowHeight = ((aktContainer.cHeight) / 1000) * 0.1;
                                aRowBottom = aRowTop - aRowHeight;
                                if (aktContainer.Spalte == 1 && aRowLeftHoriz != 0)
                                {
                                    aRowLeft = aRowLeftHoriz;
                                }
                                if (aktContainer.Spalte == 1 && aRowLeftHoriz == 0)
                                {
                                    aRowLeft = 0;
                                }
                                DrawAktMyContainer(aRect, aRowBottom, aktContainer, aRowHeight, aRowTop, e, aRowLeft, group, aBreite, aHoehe, mStandardTBlock, child); 
                                aRowLeft += aBreite;
                                #endregion
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing cell is logged and the walk continues with the next entry,
                            // so one bad cell does not drop the whole block.
                            Globals.AddError(ex);
                        }
                    }
                    // The expansion cell is drawn last so it can use the final x position of the
                    // cell walk as its left edge.
                    if (aExpContainer != null)
                    {
                        // The height is read again from the template because the free-standing
                        // branch above reduced it.
                        aHoehe = mStandardTBlock.Height / 100.0;
                        try
                        {
                            if (mStandardTBlock.isDock)
                            {
                                aRowTop = aHoehe;
                                // The pad matches the one given to the leading cell, so the
                                // expansion cell lines up with it.
                                if (hasExpContainer)
                                {
                                    aHoehe += 0.0001;
                                }
                                else
                                {
                                    aHoehe += 0.0002;
                                }                                
                                if (child.printManager.pageDimension.widthMeter < child.printManager.pageDimension.heightMeter)
                                {
                                    // The width is the rest of the printable width; together with
                                    // the 0.5 mm shift left and the docked anchor of left margin
                                    // plus 0.5 mm, the right edge lands exactly at page width
                                    // minus right margin.
                                    aBreite = printWidth - aRowLeft;
                                    aRowLeft -= 0.0005;
                                    aRowBottom = aRowTop - aHoehe;
                                    DrawAktMyContainer(aRect, aRowBottom, aExpContainer, aBreite, aRowTop, e, aRowLeft, group, aBreite, aHoehe, mStandardTBlock, child);
                                }
                                else
                                {
                                    aBreite = printWidth - aRowLeft;
                                    aRowLeft -= 0.0005;
                                    aRowBottom = aRowTop - aHoehe;
                                    DrawAktMyContainer(aRect, aRowBottom, aExpContainer, aBreite, aRowTop, e, aRowLeft, group, aBreite, aHoehe * 0, mStandardTBlock, child);                                    
                                }
                            }
                            else 
                            {
                                // In a free-standing block the expansion cell runs from 0 up to
                                // the block height less 0.5 mm, with its width taken from the
                                // template at 0.0001 per unit.
                                aHoehe = aHoehe - Dif;
                                aRowTop = aHoehe;
                                aBreite = ((aExpContainer.cWidth + 1) / 1000) * 0.1;                                
                                aRowBottom = aRowTop - aHoehe;
                                DrawAktMyContainer(aRect, aRowBottom , aExpContainer, aBreite , aRowTop, e, aRowLeft, group, aBreite, aHoehe, mStandardTBlock, child);                            
                            }                                                        
                        }
                        catch (Exception ex)
                        {
                            Globals.AddError(ex);
                        }
                    }
                    #endregion
                }
                else
                {
                    #region if there is no title-block
                    // The fallback layout is drawn at fixed coordinates starting at 0, not shifted
                    // by mStartPosLeft or mStartPosBottom; these two black strips form its shadow
                    // below and to the right.
                    aRect = new Rect2D(Dif * 2, -Dif, aBreite + Dif, (0));
                    aRect.mFillColor = Color.Black;
                    aRect.mPenIndex = 1;
                    group.Add(aRect);
                    aRect = new Rect2D(aBreite, -Dif, (aBreite + Dif), (aHoehe - Dif));
                    aRect.mFillColor = Color.Black;
                    aRect.mPenIndex = 1;
                    group.Add(aRect);

                    #region big rectangle on left side
                    // Project, client and planner rows are each two text lines tall, 2 × 3.5 mm +
                    // 1.5 mm = 8.5 mm; the component row is 5 mm, so the four rows take 30.5 mm of
                    // 35 mm, leaving 4.5 mm for the bottom row.
                    double top = aHoehe;
                    double bottom = aHoehe - ((d * 2) + 0.0015);
                    // Values start one sixth of the width in from the left (about 13.3 mm at 8
                    // cm), labels at the 3 mm inset.
                    double leftSmallText = aBreite / 6;
                    aRect = new Rect2D(0, bottom, aBreite, top);
                    aRect.mFillColor = Color.White;
                    aRect.mPenIndex = 0;
                    group.Add(aRect);
                    //Projekt
                    Obj2DTextMM tm;
                    // Labels use the project's string manager; values are "$"-prefixed names that
                    // the variable replacement at the end fills in, the same form
                    // InsertDataStrings produces for templates.
                    tm = new Obj2DTextMM(theProject.MDI.StrMan.FindStringByKey("Projekt") + ": ", aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ(e, top - d, 0), 0, Brushes.Black);
                    group.Add(tm);
                    //Projektname
                    tm = new Obj2DTextMM("$" + ProjectInfoData.mprojectname, aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ((leftSmallText), top - d, 0), 0, Brushes.Black);
                    group.Add(tm);
                    //Projektstr+Hnr
                    tm = new Obj2DTextMM("$" + ProjectInfoData.mprojectstrasse + " $" + ProjectInfoData.mprojecthnr, aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ((leftSmallText), top - d * 2, 0), 0, Brushes.Black);
                    group.Add(tm);
                    //Bauherr
                    top = bottom;
                    // Each row's top is the previous row's bottom, so the rows stack downwards
                    // without gaps.
                    bottom = top - ((d * 2) + 0.0015);
                    aRect = new Rect2D(0, bottom, aBreite, top);
                    aRect.mFillColor = Color.White;
                    aRect.mPenIndex = 1;
                    group.Add(aRect);
                    tm = new Obj2DTextMM(theProject.MDI.StrMan.FindStringByKey("Bauherr") + ": ", aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ(e, top - d, 0), 0, Brushes.Black);
                    group.Add(tm);
                    tm = new Obj2DTextMM("$" + ProjectInfoData.mbldadresses + " $" + ProjectInfoData.mbldname + " $" + ProjectInfoData.mbldnname, aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ((leftSmallText), top - d, 0), 0, Brushes.Black);
                    group.Add(tm);
                    tm = new Obj2DTextMM("$" + ProjectInfoData.mbldstrasse +" $" + ProjectInfoData.mbldhnr, aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ((leftSmallText), top - d * 2, 0), 0, Brushes.Black);
                    group.Add(tm);
                    //planer
                    top = bottom;
                    bottom = top - ((d * 2) + 0.0015);
                    aRect = new Rect2D(0, bottom, aBreite, top);
                    aRect.mFillColor = Color.White;
                    aRect.mPenIndex = 1;
                    group.Add(aRect);
                    tm = new Obj2DTextMM(theProject.MDI.StrMan.FindStringByKey("Planer") + ": ", aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ(e, top - d, 0), 0, Brushes.Black);
                    group.Add(tm);
                    tm = new Obj2DTextMM("$" + ProjectInfoData.mfltadresses + " $" + ProjectInfoData.mfltname + " $" + ProjectInfoData.mfltnname, aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ((leftSmallText), top - d, 0), 0, Brushes.Black);
                    group.Add(tm);
                    tm = new Obj2DTextMM("$" + ProjectInfoData.mfltstrasse + " $" + ProjectInfoData.mflthnr, aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ((leftSmallText), top - d * 2, 0), 0, Brushes.Black);
                    group.Add(tm);
                    //Bauteil
                    top = bottom;
                    bottom = top - (d + 0.0015);
                    aRect = new Rect2D(0, bottom, aBreite, top);
                    aRect.mFillColor = Color.White;
                    aRect.mPenIndex = 0;
                    group.Add(aRect);
                    //Bauteil+Name
                    tm = new Obj2DTextMM(theProject.MDI.StrMan.FindStringByKey("Bauteil") + ": ", aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ(e, top - d, 0), 0, Brushes.Black);
                    group.Add(tm);
                    tm = new Obj2DTextMM("$component", aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ((leftSmallText), top - d, 0), 0, Brushes.Black);
                    group.Add(tm);
                    //nachster block
                    top = bottom;
                    // The bottom row reaches down to 0 and is split at quarter widths into a scale
                    // cell, a date cell and a file-name cell taking the remaining half.
                    bottom = 0;
                    double midSmallL = aBreite / 4;
                    aRect = new Rect2D(0, bottom, midSmallL, top);
                    aRect.mFillColor = Color.White;
                    aRect.mPenIndex = 0;
                    group.Add(aRect);
                    //M $measure
                    tm = new Obj2DTextMM("M $measure", aLeft, eTextPlacePoint.eTPP_LB, new VecXYZ(e, top - d, 0), 0, Brushes.Black);
                    // The scale cell is one quarter wide; its text uses the $measure variable.
                    group.Add(tm);
                    aRect = new Rect2D(midSmallL, bottom, midSmallL * 2, top);
                    aRect.mFillColor = Color.White;
                    aRect.mPenIndex = 1;
                    group.Add(aRect);
                    //Datum+aktDatum
                    tm = new Obj2DTextMM(theProject.MDI.StrMan.FindStringByKey("Datum") + ": $date", aLeft, eTextPlacePoint.eTPP_CT, new VecXYZ(midSmallL + midSmallL / 2, top - d, 0), 0, Brushes.Black);
                    group.Add(tm);
                    // The date text is centred in the second quarter and the file text at three
                    // quarters, the centre of the last half.
                    aRect = new Rect2D(midSmallL * 2, bottom, aBreite, top);
                    aRect.mFillColor = Color.White;
                    aRect.mPenIndex = 1;
                    group.Add(aRect);
                    //Datei+dateiname
                    tm = new Obj2DTextMM(theProject.MDI.StrMan.FindStringByKey("Datei") + ": $filename", aLeft, eTextPlacePoint.eTPP_CT, new VecXYZ(midSmallL * 2 + midSmallL, top - d, 0), 0, Brushes.Black);
                    group.Add(tm);

                    #endregion
                    #endregion
                }
                //last thing to do is to insert the data and fill the free text items
                StringCollection t1 = new StringCollection();
                // Names and values of the title-block variables are gathered first from the
                // project and then from the view, as two parallel lists.
                StringCollection t2 = new StringCollection();
                theProject.GetStandardTitleBlockVariables(child, ref t1, ref t2);
                child.GetTitleBlockVariables(ref t1, ref t2);
                // Replacement needs a device context, so one is created from the view when none is
                // set; the device's graphics is cleared afterwards whether or not it was created
                // here.
                if (child.mGraphics.theDevice.graph == null)
                {
                    child.mGraphics.theDevice.graph = child.CreateGraphics();
                }
               // Swaps the "$" variables in every text of the group for the gathered values,
               // measured on the view's device.
               group.ReplaceVariables(t1, t2, child.mGraphics.theDevice);
               child.mGraphics.theDevice.graph = null;

                return group;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return new Obj2DTitleBlock();
            }

        }
        /// <summary>
        /// Adds one template cell to the group: a frame at the anchored position, then template
        /// text, then free text stored for this cell, then its picture. Errors are logged and leave
        /// whatever was already added in place.
        /// </summary>
        private static void DrawAktMyContainer(Rect2D newRect, double Bottom, MyContainer aktContainer, double RowH, double Top, double textStart, double Abstand, Obj2DTitleBlock group, double Width, double Height, myTitleBlock mStandardTBlock, ChildViewBase2D child)
        {
            try
            {
                // Cell coordinates are relative to the block anchor; Abstand is the cell's x
                // offset within the block.
                newRect = new Rect2D((mStartPosLeft + Abstand), (Bottom + mStartPosBottom), (mStartPosLeft + Abstand) + Width, Top + mStartPosBottom);
                // An isTransparent value of 0 gives a transparent fill; any other value fills
                // white.
                if (aktContainer.isTransparent == 0)
                {
                    newRect.mFillColor = Color.Transparent;
                }
                else
                {
                    newRect.mFillColor = Color.White;
                }                
                newRect.mPenIndex = 0;
                if (mStandardTBlock.mArgb == 0)
                {
                    newRect.mEdgeColor = Color.Black;
                }
                else
                {
                    newRect.mEdgeColor = Color.FromArgb(mStandardTBlock.mArgb);
                }
                // The tag "row;column", e.g. "2;3", is the key used below to look up free text
                // stored for this cell.
                newRect.mTag = aktContainer.Zeile.ToString() + ";" + aktContainer.Spalte.ToString();
                group.Add(newRect);
                
                double Offset = 0;
                double textDif = 0;
                if (aktContainer.Text != "")
                {
                    // Template text stores line breaks as the XML entity "&#xA;", so it is turned
                    // back into newlines before splitting into lines.
                    string[] s = InsertDataStrings(aktContainer.Text).Replace("&#xA;", "\n").Split('\n');
                    RowH = child.beaverMDI.comData.mNormStyles.mFontList[aktContainer.mTextInd].mHeightM;
                    textDif = RowH * 0.35;                    
                    // The x position starts at the text inset plus the cell offset.
                    double left = textStart + Abstand;
                    for (int i = 0; i < s.Length; i++)
                    {
                        // Only the first line is placed from the cell top and indented by one gap,
                        // plus 0.2 mm more for italic fonts; later lines move down from the
                        // previous one.
                        if (Offset == 0)
                        {                            
                            Offset = Top - textDif;
                            left = left + textDif;
                            if (child.beaverMDI.comData.mNormStyles.mFontList[aktContainer.mTextInd].mFont.Italic)
                            { left += 0.0002; }
                        }
                        else
                        {
                            Offset = Offset - (RowH + textDif);
                        }
                        // The indented x is saved so the alignment shift below applies to this
                        // line only and is undone after the text is added.
                        double var = left;
                        // Left-aligned text hangs from its top-left point, right-aligned text from
                        // the top-right at the cell's right edge, and anything else is
                        // centre-bottom at the cell's horizontal middle.
                        eTextPlacePoint aligment = eTextPlacePoint.eTPP_CB;
                        if (aktContainer.TextAligment == "Left")
                        { aligment = eTextPlacePoint.eTPP_LT; }
                        else if (aktContainer.TextAligment == "Right")
                        { aligment = eTextPlacePoint.eTPP_RT; 
                          left = textStart + Abstand + Width;}
                        else
                        {
                            left = left + Width / 2;
                        }
                        // The text colour is the cell's stored ARGB font colour.
                        Obj2DTextMM t = new Obj2DTextMM(s[i], aktContainer.mTextInd, aligment, new VecXYZ(mStartPosLeft + left, Offset + mStartPosBottom, 0), 0 , new SolidBrush(Color.FromArgb(aktContainer.intFontColor)));
                        t.mTag = s[i];
                        t.filterNumber = 81041;
                        t.partialGraphics = child.mGraphics.mPartials[0];
                        group.Add(t);
                        left = var;
                    }
                }

                // Free text stored on the view for this cell's tag is drawn under the template
                // text; -1 means the cell has none.
                int ind = child.mGraphics.findTextInTitleBlock(newRect.mTag.ToString());
                if (ind > -1)
                {
                    string aTexte = child.mGraphics.TitleBlockFreeText[ind][1];
                    // Alignment for free text is chosen once, before the lines are placed, using
                    // the same rules as the template text.
                    double left = textStart + Abstand;
                    eTextPlacePoint aligment = eTextPlacePoint.eTPP_CB;
                    if (aktContainer.TextAligment == "Left")
                    { aligment = eTextPlacePoint.eTPP_LT; }
                    else if (aktContainer.TextAligment == "Right")
                    {
                        aligment = eTextPlacePoint.eTPP_RT;
                        left = textStart + Abstand + Width; 
                    }
                    else
                    {
                        left = left + Width / 2;
                    }                    
                    if (aTexte != "")
                    {
                        // Free text separates lines with CR or CRLF; CRLF is reduced to CR first
                        // so it yields one break, not an empty extra line.
                        string[] s = aTexte.Replace("\r\n", "\r").Split('\r');
                        for (int i = 0; i < s.Length; i++)
                        {
                            // With no template text, the first free line starts at the cell top
                            // like template text; otherwise free lines continue below the last
                            // template line.
                            if (aktContainer.Text == "" && i == 0)
                            {                            
                                RowH = child.beaverMDI.comData.mNormStyles.mFontList[aktContainer.mTextInd].mHeightM;
                                textDif = RowH * 0.35;     
                                Offset = Top - textDif;
                                left = left + textDif;
                                if (child.beaverMDI.comData.mNormStyles.mFontList[aktContainer.mTextInd].mFont.Italic)
                                { left += 0.0002; }
                            }
                            else if (aktContainer.Text == "")
                            {
                                Offset = Offset - (RowH + textDif);
                            }
                            else
                            {
                                Offset = Offset - (RowH + textDif);
                                // The indent is added on the first free line only because left was
                                // reset above without it.
                                if (i == 0)
                                {
                                    left = left + textDif;
                                }
                            }
                            Obj2DTextMM t = new Obj2DTextMM(s[i], aktContainer.mTextInd, aligment, new VecXYZ(mStartPosLeft + left, Offset + mStartPosBottom, 0), 0, new SolidBrush(Color.FromArgb(aktContainer.intFontColor)));
                            t.filterNumber = 81041;
                            group.Add(t);
                        }
                    }
                }

                // Pic holds encoded image bytes that are decoded into a bitmap.
                if (aktContainer.Pic != null)
                {
                    MemoryStream ms = new MemoryStream(aktContainer.Pic);
                    Image img = new Bitmap(ms);
                    ms.Close();
                    // The image is fitted to the cell by the smaller of the width and height
                    // ratios, then reduced by 0.64 × 0.9 = 0.576; a 0.05 × 0.02 m cell with a 0.1
                    // × 0.02 m image gives min(0.5, 1) × 0.576 = 0.288.
                    double BackRatio = (double)newRect.mWidth / child.graphics2D.XToMeter(img.Width);
                    double HighRatio = (double)newRect.mHeight / child.graphics2D.YToMeter(img.Height);
                    double ZoomRatio = Math.Min(BackRatio, HighRatio);
                    ZoomRatio = ZoomRatio * 0.64;
                    ZoomRatio = ZoomRatio * 0.9;
                    // The image is centred on the cell rectangle.
                    Image2D ga = new Image2D(child.graphics2D.mPartials[0], img, newRect.mCenter, null, ZoomRatio);
                    img.Dispose();
                    group.Add(ga);
                    
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Replaces each localized template marker with a "$" variable name: project, client and
        /// planner fields map to ProjectInfoData names, and component, storey, build section, plan
        /// name, plan number, date, file name and path map to fixed names. Markers not listed stay
        /// unchanged.
        /// </summary>
        private static string InsertDataStrings(string s)
        {
            // Replacements run in this order, so any text inserted by an earlier replacement is
            // still checked by the later ones.
            if (s.Contains("<" + mProjekt + "_" + mName + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mName + ">", "$" + ProjectInfoData.mprojectname); }
            if (s.Contains("<" + mProjekt + "_" + mZusatz + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mZusatz + ">", "$" + ProjectInfoData.mprojectzusatz); }
            if (s.Contains("<" + mProjekt + "_" + mStrasse + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mStrasse + ">", "$" + ProjectInfoData.mprojectstrasse); }
            if (s.Contains("<" + mProjekt + "_" + mHNr + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mHNr + ">", "$" + ProjectInfoData.mprojecthnr); }
            if (s.Contains("<" + mProjekt + "_" + mPLZ + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mPLZ + ">", "$" + ProjectInfoData.mprojectplz); }
            if (s.Contains("<" + mProjekt + "_" + mOrt + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mOrt + ">", "$" + ProjectInfoData.mprojectort); }
            if (s.Contains("<" + mProjekt + "_" + mTel + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mTel + ">", "$" + ProjectInfoData.mprojecttel); }
            if (s.Contains("<" + mProjekt + "_" + mFax + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mFax + ">", "$" + ProjectInfoData.mprojectfax); }
            if (s.Contains("<" + mProjekt + "_" + mMail + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mMail + ">", "$" + ProjectInfoData.mprojectmail); }
            if (s.Contains("<" + mProjekt + "_" + mLand + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mLand + ">", "$" + ProjectInfoData.mprojectland); }
            if (s.Contains("<" + mProjekt + "_" + mBemerkung + ">"))
            { s = s.Replace("<" + mProjekt + "_" + mBemerkung + ">", "$" + ProjectInfoData.mprojectremark); }

            // Client and planner fields use salutation, first and last name, where the project
            // fields use a single name.
            if (s.Contains("<" + mBauherr + "_" + mAnrede + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mAnrede + ">", "$" + ProjectInfoData.mbldadresses); }
            if (s.Contains("<" + mBauherr + "_" + mVorName + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mVorName + ">", "$" + ProjectInfoData.mbldname); }
            if (s.Contains("<" + mBauherr + "_" + mNachName + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mNachName + ">", "$" + ProjectInfoData.mbldnname); }
            if (s.Contains("<" + mBauherr + "_" + mZusatz + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mZusatz + ">", "$" + ProjectInfoData.mbldzusatz); }
            if (s.Contains("<" + mBauherr + "_" + mStrasse + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mStrasse + ">", "$" + ProjectInfoData.mbldstrasse); }
            if (s.Contains("<" + mBauherr + "_" + mHNr + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mHNr + ">", "$" + ProjectInfoData.mbldhnr); }
            if (s.Contains("<" + mBauherr + "_" + mPLZ + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mPLZ + ">", "$" + ProjectInfoData.mbldplz); }
            if (s.Contains("<" + mBauherr + "_" + mOrt + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mOrt + ">", "$" + ProjectInfoData.mbldort); }
            if (s.Contains("<" + mBauherr + "_" + mTel + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mTel + ">", "$" + ProjectInfoData.mbldtel); }
            if (s.Contains("<" + mBauherr + "_" + mFax + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mFax + ">", "$" + ProjectInfoData.mbldfax); }
            if (s.Contains("<" + mBauherr + "_" + mMail + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mMail + ">", "$" + ProjectInfoData.mbldmail); }
            if (s.Contains("<" + mBauherr + "_" + mLand + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mLand + ">", "$" + ProjectInfoData.mbldland); }
            if (s.Contains("<" + mBauherr + "_" + mBemerkung + ">"))
            { s = s.Replace("<" + mBauherr + "_" + mBemerkung + ">", "$" + ProjectInfoData.mbldremark); }

            if (s.Contains("<" + mPlaner + "_" + mAnrede + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mAnrede + ">", "$" + ProjectInfoData.mfltadresses); }
            if (s.Contains("<" + mPlaner + "_" + mVorName + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mVorName + ">", "$" + ProjectInfoData.mfltname); }
            if (s.Contains("<" + mPlaner + "_" + mNachName + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mNachName + ">", "$" + ProjectInfoData.mfltnname); }
            if (s.Contains("<" + mPlaner + "_" + mZusatz + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mZusatz + ">", "$" + ProjectInfoData.mfltzusatz); }
            if (s.Contains("<" + mPlaner + "_" + mStrasse + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mStrasse + ">", "$" + ProjectInfoData.mfltstrasse); }
            if (s.Contains("<" + mPlaner + "_" + mHNr + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mHNr + ">", "$" + ProjectInfoData.mflthnr); }
            if (s.Contains("<" + mPlaner + "_" + mPLZ + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mPLZ + ">", "$" + ProjectInfoData.mfltplz); }
            if (s.Contains("<" + mPlaner + "_" + mOrt + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mOrt + ">", "$" + ProjectInfoData.mfltort); }
            if (s.Contains("<" + mPlaner + "_" + mTel + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mTel + ">", "$" + ProjectInfoData.mflttel); }
            if (s.Contains("<" + mPlaner + "_" + mFax + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mFax + ">", "$" + ProjectInfoData.mfltfax); }
            if (s.Contains("<" + mPlaner + "_" + mMail + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mMail + ">", "$" + ProjectInfoData.mfltmail); }
            if (s.Contains("<" + mPlaner + "_" + mLand + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mLand + ">", "$" + ProjectInfoData.mfltland); }
            if (s.Contains("<" + mPlaner + "_" + mBemerkung + ">"))
            { s = s.Replace("<" + mPlaner + "_" + mBemerkung + ">", "$" + ProjectInfoData.mfltremark); }
            
            // These markers do not depend on project data; they become fixed variable names that
            // are filled in by the final variable replacement.
            if (s.Contains("<" + mBauteil + "_" + mName + ">"))
            { s = s.Replace("<" + mBauteil + "_" + mName + ">", "$component"); }
            if (s.Contains("<" + mStockwerk + ">"))
            { s = s.Replace("<" + mStockwerk + ">", "$storey"); }
            if (s.Contains("<" + mBauabschnitt + ">"))
            { s = s.Replace("<" + mBauabschnitt + ">", "$buildsection"); }
            if (s.Contains("<" + mPlanName + ">"))
            { s = s.Replace("<" + mPlanName + ">", "$name"); }
            if (s.Contains("<" + mPlanNr + ">"))
            { s = s.Replace("<" + mPlanNr + ">", "$number"); }
            // This exact literal scale text in a template becomes the measure variable, so the
            // printed scale follows the view.
            if (s.Contains("M 1:55   [cm]"))
            { s = s.Replace("M 1:55   [cm]", "M$measure"); }
            if (s.Contains("<" + mAktDatum + ">"))
            { s = s.Replace("<" + mAktDatum + ">", "$date"); }
            if (s.Contains("<" + mDataName + ">"))
            { s = s.Replace("<" + mDataName + ">", "$filename"); }
            if (s.Contains("<" + mDataPath + ">"))
            { s = s.Replace("<" + mDataPath + ">", "$pathandfile"); }
            // The input is returned unchanged when it contains none of the markers.
            return s;
        }
        #region resize image
        /// <summary>
        /// Returns a copy of the bitmap scaled uniformly to fit inside the given box; a 400 × 200
        /// image into 100 × 100 uses min(0.25, 0.5) = 0.25 and gives 100 × 50.
        /// </summary>
        private static Bitmap ResizeMe(Bitmap srcImg, double maxWidth, double maxHeight)
        {
            double RatioWidth = (double)maxWidth / srcImg.Width;
            double RatioHeight = (double)maxHeight / srcImg.Height;
            double ratio = Math.Min(RatioWidth, RatioHeight);
            // The cast to int truncates, so the result can be up to one pixel smaller than the
            // exact scaled size.
            int newWidth = (int)(srcImg.Width * ratio);
            int newHeight = (int)(srcImg.Height * ratio);
            return new Bitmap(srcImg, newWidth, newHeight);
        }

        #endregion
    }
}
