/*
 * Builds the framed page layout of a single-component 2D drawing: six panels each get a
 * transparent border rectangle and a headline, and some panels get extra text. DrawPageBorders
 * drives DrawFieldLabeling, which sends the partial graphics at index 4 to DisplayMachineData and
 * the one at index 5 to DisplayComponentData. Those methods write their lines through the
 * GenTextMM overloads, which share a height cursor passed by ref, so each visible line moves the
 * next one down. For hip and valley rafters the shown angles come from RealHipValley and
 * GetHalfAngles, which move the current node of mProjectTree. AutoMeasure bundles state for
 * automatic dimensioning, and MachineValue carries one displayable value.
 */
using System;
using System.Linq;
using System.Drawing;

using BeaverDll.View2D;
using Beaver.Common;
using Beaver.Forms;
using BeaverDll.Common;
using Beaver.Forms.Defaults;
using MCppRoof;
using System.Xml.Serialization;

namespace Beaver
{
    /// <summary>
    /// Zeichenfentster zeigt für ein Bauteil Seiten- und Dachansicht, sowie eine 
    /// kleine Gesamtübersicht.
    /// </summary>
    public partial class ChildSingleCompDrawing2D : ChildView2D
    {
        /// <summary>
        /// Frames six panels in order: side, top and cross-section view, then the three partial
        /// graphics that follow mCrossViewItem. Each panel gets a transparent rectangle in
        /// thePageLayoutObjs, so only its outline shows, and a headline from DrawFieldLabeling. The
        /// parameter p is only used as a working variable; every section reassigns it from
        /// mGraphics before use.
        /// </summary>
        void DrawPageBorders(D2DPartialGraphics p)
        {
            // Reused for each panel; every section creates a new rectangle from that panel's
            // origin and size in meters.
            Obj2DRectangle rect = null;

            // border around side view
            p = mGraphics[mSideViewItem];
            rect = new Obj2DRectangle(p.screenOriginXMeter, p.screenOriginYMeter,
                p.WidthMeter, p.HeightMeter);
            rect.mFillColor = Color.Transparent;
            mGraphics.thePageLayoutObjs.Add(rect);
            // Scale suffix appended to the first three headlines only; it stays empty when
            // beaverMDI is null.
            string units = "";
            if (beaverMDI != null)
            {
                // The scale is written with 0 decimals, so mMeasure 20 gives " 1 : 20" followed by
                // the measure unit.
                units = " 1 : " + doubleObj.ConvertToText(mMeasure, 0) + GetMeasureUnit();
            }
            string sideView = mStringMan.FindStringByKey("Seitenansicht");
            DrawFieldLabeling(p, sideView + units);

            // border around top view
            p = mGraphics[mTopViewItem];
            rect = new Obj2DRectangle(p.screenOriginXMeter, p.screenOriginYMeter,
                p.WidthMeter, p.HeightMeter);
            rect.mFillColor = Color.Transparent;
            mGraphics.thePageLayoutObjs.Add(rect);
            if (beaverMDI != null)
            {
                units = " 1 : " + doubleObj.ConvertToText(mMeasure, 0) + GetMeasureUnit();
            }
            string topView = mStringMan.genRL.Draufsicht;
            DrawFieldLabeling(p, topView + units);

            // border around cross section view
            p = mGraphics[mCrossViewItem];
            rect = new Obj2DRectangle(p.screenOriginXMeter, p.screenOriginYMeter,
                p.WidthMeter, p.HeightMeter);
            rect.mFillColor = Color.Transparent;
            mGraphics.thePageLayoutObjs.Add(rect);
            if (beaverMDI != null)
            {
                // The cross-section view has its own scale, mMeasureCrossView, so it can differ
                // from the side and top views.
                units = " 1 : " + doubleObj.ConvertToText(mMeasureCrossView, 0) + GetMeasureUnit();
            }
            string crossView = mStringMan.FindStringByKey("Querschnitt");
            DrawFieldLabeling(p, crossView + units);

            // border around overview
            p = mGraphics[mCrossViewItem + 1];
            rect = new Obj2DRectangle(p.screenOriginXMeter, p.screenOriginYMeter,
                p.WidthMeter, p.HeightMeter);
            rect.mFillColor = Color.Transparent;
            mGraphics.thePageLayoutObjs.Add(rect);
            // The overview and the two panels below carry no scale suffix; they pass only the
            // looked-up caption.
            string overView = mStringMan.FindStringByKey("Uebersicht");
            DrawFieldLabeling(p, overView);

            // border around display of machine values
            p = mGraphics[mCrossViewItem + 2];
            rect = new Obj2DRectangle(p.screenOriginXMeter, p.screenOriginYMeter,
                p.WidthMeter, p.HeightMeter);
            rect.mFillColor = Color.Transparent;
            mGraphics.thePageLayoutObjs.Add(rect);
            string machineValues = mStringMan.FindStringByKey("Masch-Werte");
            DrawFieldLabeling(p, machineValues);

            p = mGraphics[mCrossViewItem + 3];
            rect = new Obj2DRectangle(p.screenOriginXMeter, p.screenOriginYMeter,
                p.WidthMeter, p.HeightMeter);
            rect.mFillColor = Color.Transparent;
            mGraphics.thePageLayoutObjs.Add(rect);
            string docu = mStringMan.FindStringByKey("Einz-Hlz-Zeichn");
            DrawFieldLabeling(p, docu);
        }

        /// <summary>
        /// Adds the headline text of one panel to theBattenInfoObjs and, depending on which partial
        /// graphics p is, extra labels or a whole data block. All offsets are in meters, so 0.003
        /// is a 3 mm inset from the panel edge.
        /// </summary>
        void DrawFieldLabeling(D2DPartialGraphics p, string str)
        {
            // A locked collection accepts no new texts, so nothing is labeled at all, including
            // the machine and component data.
            if (mGraphics.theBattenInfoObjs.Locked)
            {
                return;
            }

            // The next index in theBattenInfoObjs; after each Add the new text is reached through
            // this index to tie it to its panel through partialGraphics.
            int tIndex = mGraphics.theBattenInfoObjs.Count;
            // Headline baseline 3 mm below the panel top; the data blocks start from this same
            // height and step downward. With HeightMeter 0.12 it is 0.117.
            double yPos = p.HeightMeter - 0.003;

            // Only the partial graphics at index 0 and 1 take this branch; index 1 can also get
            // orientation labels.
            if (p == mGraphics[0] || p == mGraphics[1])
            {
                // text: Side view/top view
                mGraphics.theBattenInfoObjs.Add(new Obj2DTextMM(str,
                mCaptionSettings.Index_TXT_HEADLINE, eTextPlacePoint.BottomLeft,
                new VecXYZ(p.screenOriginXMeter + 0.003, p.screenOriginYMeter + yPos, 0), 0, null));
                mGraphics.theBattenInfoObjs[tIndex++].partialGraphics = p;
                if (p == mGraphics[1])
                {
                    // For the listed machine numbers the panel at index 1 gets orientation labels
                    // around its edges.
                    if (mMachineNumber == 10019 || mMachineNumber == 10020 || mMachineNumber == 10112 || // interior jointer
                        mMachineNumber == 10006 || mMachineNumber == 10026 || mMachineNumber == 10007)
                    {
                        // Half width and half height place labels on the panel's middle lines: one
                        // near the top at the horizontal center, one at the bottom center, and two
                        // rotated by 90 degrees at the left and right edges, vertically centered.
                        double xCenter = p.WidthMeter * 0.5;
                        double yCenter = p.HeightMeter * 0.5;

                        // text: left
                        mGraphics.theBattenInfoObjs.Add(new Obj2DTextMM(
                            mStringMan.FindStringByKey("links"),
                        mCaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.BottomLeft,
                        new VecXYZ(p.screenOriginXMeter + xCenter, p.screenOriginYMeter + yPos, 0), 0, null));
                        mGraphics.theBattenInfoObjs[tIndex++].partialGraphics = p;
                        // text: first
                        mGraphics.theBattenInfoObjs.Add(new Obj2DTextMM(
                            mStringMan.FindStringByKey("First"),
                        mCaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.BottomLeft,
                        new VecXYZ(p.screenOriginXMeter + p.WidthMeter - 0.005, p.screenOriginYMeter + yCenter, 0), 90, null));
                        mGraphics.theBattenInfoObjs[tIndex++].partialGraphics = p;
                        // text: right
                        mGraphics.theBattenInfoObjs.Add(new Obj2DTextMM(
                            mStringMan.FindStringByKey("rechts"),
                        mCaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.BottomLeft,
                        new VecXYZ(p.screenOriginXMeter + xCenter, p.screenOriginYMeter + 0.005, 0), 0, null));
                        mGraphics.theBattenInfoObjs[tIndex++].partialGraphics = p;
                        // text: eave
                        mGraphics.theBattenInfoObjs.Add(new Obj2DTextMM(
                            mStringMan.FindStringByKey("Traufe"),
                        mCaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.BottomLeft,
                        new VecXYZ(p.screenOriginXMeter + 0.003, p.screenOriginYMeter + yCenter, 0), 90, null));
                        mGraphics.theBattenInfoObjs[tIndex++].partialGraphics = p;

                        // An extra red note at the bottom-left corner, shown only when
                        // mSettings.mShowSenkelriss is set.
                        if (mSettings.mShowSenkelriss)
                        {
                            mGraphics.theBattenInfoObjs.Add(new Obj2DTextMM(
                                mStringMan.FindStringByKey("SekRissVerw"),
                                mCaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.BottomLeft,
                                new VecXYZ(p.screenOriginXMeter + 0.005, p.screenOriginYMeter + 0.005, 0), 0, Brushes.Red));
                            mGraphics.theBattenInfoObjs[tIndex++].partialGraphics = p;
                        }
                    }
                }
            }
            else
            {
                // All other panels get only the headline here. tIndex is not advanced after this
                // Add, because the data methods below add their own texts and set partialGraphics
                // themselves.
                mGraphics.theBattenInfoObjs.Add(new Obj2DTextMM(str,
                mCaptionSettings.Index_TXT_HEADLINE, eTextPlacePoint.BottomLeft,
                new VecXYZ(p.screenOriginXMeter + 0.003, p.screenOriginYMeter + yPos, 0), 0, null));
                mGraphics.theBattenInfoObjs[tIndex].partialGraphics = p;
                // Index 4 receives the machine data block and index 5 the component data block;
                // both start from the headline height yPos.
                if (p == mGraphics[4])
                {
                    DisplayMachineData(yPos, p);
                }
                else if (p == mGraphics[5])
                {
                    DisplayComponentData(yPos, p);
                }
            }
        }

        #region Display of machine values for different machines

        #region Jackrafter
        /// <summary>
        /// Picks the Z machining angle for a jack rafter from one angle list. An empty list gives
        /// 0, which the caller treats as no value. One entry is returned whatever its pitch. With
        /// several entries, the first one whose mPitch is complementary to the part pitch wins.
        /// Example: part pitch 35 degrees matches an entry with mPitch 55, since 90 - 55 - 35 = 0
        /// &lt; 0.01. If no entry matches, the first entry is used.
        /// </summary>
        double JackRafterGetMachine(MachineAngleCollection angles)
        {
            // mPartPitchRad is in radians and the list pitches in degrees, so the part pitch is
            // converted first.
            double dPitch = mPartPitchRad * 180.0 / Math.PI;

            if (angles.Count == 1)
            {
                return angles[0].mAngleZ;
            }
            else if (angles.Count > 1)
            {
                foreach (MachineAngle ag in angles)
                {
                    if (Math.Abs(90.0 - ag.mPitch - dPitch) < 0.01)
                    {
                        return ag.mAngleZ;
                    }
                }
                // return the first value
                return angles[0].mAngleZ;
            }
            return 0;
        }

        /// <summary>
        /// Writes the ridge and eave machining angles of a jack rafter, each as a heading followed
        /// by a left line and a right line. height is a copy of the caller's cursor, so the
        /// caller's position does not change.
        /// </summary>
        void DrawMachineDataJackRafter(double height, D2DPartialGraphics p)
        {
            double val1_1 = 0;       // machining angle on ridge, first
            double val1_2 = 0;       // machining angle on ridge, second
            double val2_1 = 0;       // machining angles on eave, first
            double val2_2 = 0;       // machining angles on eave, second

            // Ridge angles come from the left and right ridge lists, eave angles from the eave
            // lists, each reduced to one value by JackRafterGetMachine.
            val1_1 = JackRafterGetMachine(mMachAnglesOnRidgeL);
            val1_2 = JackRafterGetMachine(mMachAnglesOnRidgeR);
            val2_1 = JackRafterGetMachine(mMachAnglesOnEavesL);
            val2_2 = JackRafterGetMachine(mMachAnglesOnEavesR);

            string mash = mStringMan.FindStringByKey("Mash-Win") + " ";
            string first = "(" + mStringMan.FindStringByKey("First") + ")";
            string eave = "(" + mStringMan.FindStringByKey("Traufe") + ")";
            string left = mStringMan.FindStringByKey("links") + ": ";
            string right = mStringMan.FindStringByKey("rechts") + ": ";
            string degSymbol = "°";
            // Headings are indented 2 mm and drop 6 mm; value lines are indented 3 mm and drop 3
            // mm, so each group reads as a heading with its entries below.
            double dHeightStep = 0.006;

            GenTextMM(mash + first, 0.002, ref height, dHeightStep, p);
            dHeightStep = 0.003;
            // A value within 0.001 of zero is taken as absent, and its line is skipped without
            // using up vertical space.
            if (Math.Abs(val1_1) > 0.001)
            {
                // mDrawPC switches between the formatting of ProjectData.ConvertAngelToPCString
                // and a plain two-decimal number with a degree sign.
                if (mDrawPC)
                {
                    GenTextMM(left + ProjectData.ConvertAngelToPCString(val1_1, true), 0.003, ref height, dHeightStep, p);
                }
                else
                {
                    GenTextMM(left + doubleObj.ConvertToText(val1_1, 2) + degSymbol, 0.003, ref height, dHeightStep, p);
                }
            }
            if (Math.Abs(val1_2) > 0.001)
            {
                if (mDrawPC)
                {
                    GenTextMM(right + ProjectData.ConvertAngelToPCString(val1_2, true), 0.003, ref height, dHeightStep, p);
                }
                else
                {
                    GenTextMM(right + doubleObj.ConvertToText(val1_2, 2) + degSymbol, 0.003, ref height, dHeightStep, p);
                }
            }

            dHeightStep = 0.006;
            GenTextMM(mash + eave, 0.002, ref height, dHeightStep, p);
            dHeightStep = 0.003;
            if (Math.Abs(val2_1) > 0.001)
            {
                if (mDrawPC)
                {
                    GenTextMM(left + ProjectData.ConvertAngelToPCString(val2_1, true), 0.003, ref height, dHeightStep, p);
                }
                else
                {
                    GenTextMM(left + doubleObj.ConvertToText(val2_1, 2) + degSymbol, 0.003, ref height, dHeightStep, p);
                }
            }
            if (Math.Abs(val2_2) > 0.001)
            {
                if (mDrawPC)
                {
                    GenTextMM(right + ProjectData.ConvertAngelToPCString(val2_2, true), 0.003, ref height, dHeightStep, p);
                }
                else
                {
                    GenTextMM(right + doubleObj.ConvertToText(val2_2, 2) + degSymbol, 0.003, ref height, dHeightStep, p);
                }
            }
            return;
        }
        #endregion

        #region Hip Valley
        /// <summary>
        /// Returns the Z angle of the first entry whose mPitch is within 0.01 degrees of
        /// dTestPitch. If none matches, the first entry is returned; an empty list gives 0.
        /// Example: test pitch 42.5 and entries with pitch 30 and 42.505 return the second entry's
        /// mAngleZ.
        /// </summary>
        double HipValleyRafterGetMachine(double dTestPitch, MachineAngleCollection angles)
        {
            if (angles.Count > 0)
            {
                foreach (MachineAngle ag in angles)
                {
                    if (Math.Abs(ag.mPitch - dTestPitch) < 0.01)
                    {
                        return ag.mAngleZ;
                    }
                }
                // no pitch found, return the first one....
                return angles[0].mAngleZ;
            }
            return 0;
        }

        /// <summary>
        /// Writes ridge and eave machining angles for hip and valley rafters, using RealHipValley's
        /// angles to choose entries from the four angle lists. If RealHipValley fails, for example
        /// for a machine number it does not handle, nothing is written. Any exception is logged
        /// through Globals.AddError instead of interrupting drawing.
        /// </summary>
        void DrawMachineDataHipValleyRafter(double height, D2DPartialGraphics p)
        {
            try
            {
                double cutAn1_1, cutAn1_2, cutAn2_1, cutAn2_2;

                // The four out variables receive, in order, RealHipValley's cutAn1, cutAn2,
                // groundAn1 and groundAn2.
                if (!RealHipValley(mTreeID, out cutAn1_1, out cutAn1_2, out cutAn2_1, out cutAn2_2))
                {
                    return;
                }

                double val1_1 = 0;       // machining angle on ridge, first
                double val1_2 = 0;       // machining angle on ridge, second
                double val2_1 = 0;       // machining angles on eave, first
                double val2_2 = 0;       // machining angles on eave, second

                // Asc rafter (links) at ridge / eave
                val2_1 = HipValleyRafterGetMachine(cutAn1_1, mMachAnglesOnEavesL);
                // The eave lists are matched against the two cut angles, and the ridge lists
                // against the two ground angles.
                val2_2 = HipValleyRafterGetMachine(cutAn1_2, mMachAnglesOnEavesR);
                // Des rafter (rechts) at ridge / eave
                val1_1 = HipValleyRafterGetMachine(cutAn2_1, mMachAnglesOnRidgeL);
                val1_2 = HipValleyRafterGetMachine(cutAn2_2, mMachAnglesOnRidgeR);

                string mash = mStringMan.FindStringByKey("Mash-Win") + " ";
                string first = "(" + mStringMan.FindStringByKey("First") + ")";
                string eave = "(" + mStringMan.FindStringByKey("Traufe") + ")";
                string left = mStringMan.FindStringByKey("links") + ": ";
                string right = mStringMan.FindStringByKey("rechts") + ": ";
                string degSymbol = "°";
                double dHeightStep = 0.006;

                GenTextMM(mash + first, 0.002, ref height, dHeightStep, p);
                dHeightStep = 0.003;
                if (Math.Abs(val1_1) > 0.001)
                {
                    // An angle of exactly plus or minus 90 is shown as 0. The test uses exact
                    // equality, so 89.999 is shown unchanged.
                    if (Math.Abs(val1_1) == 90.0)
                    {
                        val1_1 = 0.0;
                    }
                    if (mDrawPC)
                    {
                        GenTextMM(left + ProjectData.ConvertAngelToPCString(val1_1, true), 0.003, ref height, dHeightStep, p);
                    }
                    else
                    {
                        GenTextMM(left + doubleObj.ConvertToText(val1_1, 2) + degSymbol, 0.003, ref height, dHeightStep, p);
                    }
                }
                if (Math.Abs(val1_2) > 0.001)
                {
                    if (Math.Abs(val1_2) == 90.0)
                    {
                        val1_2 = 0.0;
                    }
                    if (mDrawPC)
                    {
                        GenTextMM(right + ProjectData.ConvertAngelToPCString(val1_2, true), 0.003, ref height, dHeightStep, p);
                    }
                    else
                    {
                        GenTextMM(right + doubleObj.ConvertToText(val1_2, 2) + degSymbol, 0.003, ref height, dHeightStep, p);
                    }
                }

                dHeightStep = 0.006;
                GenTextMM(mash + eave, 0.002, ref height, dHeightStep, p);
                dHeightStep = 0.003;
                if (Math.Abs(val2_1) > 0.001)
                {
                    if (Math.Abs(val2_1) == 90.0)
                    {
                        val2_1 = 0.0;
                    }
                    if (mDrawPC)
                    {
                        GenTextMM(left + ProjectData.ConvertAngelToPCString(val2_1, true), 0.003, ref height, dHeightStep, p);
                    }
                    else
                    {
                        GenTextMM(left + doubleObj.ConvertToText(val2_1, 2) + degSymbol, 0.003, ref height, dHeightStep, p);
                    }
                }
                if (Math.Abs(val2_2) > 0.001)
                {
                    if (Math.Abs(val2_2) == 90.0)
                    {
                        val2_2 = 0.0;
                    }
                    if (mDrawPC)
                    {
                        GenTextMM(right + ProjectData.ConvertAngelToPCString(val2_2, true), 0.003, ref height, dHeightStep, p);
                    }
                    else
                    {
                        GenTextMM(right + doubleObj.ConvertToText(val2_2, 2) + degSymbol, 0.003, ref height, dHeightStep, p);
                    }
                }

                return;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region displayMachineData
        /// <summary>
        /// Displays machine data in corresponding partial graphics
        /// </summary>
        void DisplayMachineData(double height, D2DPartialGraphics p)
        {
            // Writes the general part pitch and the left and right machining angles with 4 mm line
            // spacing. An invalid MachineValue produces no line and does not move the cursor down.
            double dHeightStep = 0.004;

            // machine angles general
            GenTextMM(mMachineData.mPartPitch, 2, ref height, dHeightStep, p);
            GenTextMM(mMachineData.mMashAngleL, 2, ref height, dHeightStep, p);
            GenTextMM(mMachineData.mMashAngleR, 2, ref height, dHeightStep, p);

            dHeightStep = 0.003;
            // Machine numbers 10007 and 10006 get the jack rafter block, 10019 and 10020 the
            // hip/valley block; other numbers show only the three general lines.
            if (mMachineNumber == 10007 || mMachineNumber == 10006)
            {
                DrawMachineDataJackRafter(height, p);
            }
            else if (mMachineNumber == 10019 || mMachineNumber == 10020)
            {
                DrawMachineDataHipValleyRafter(height, p);
            }
        }
        #endregion

        #region displayComponentData
        /// <summary>
        /// Writes the documentation block: project, build section, component with ID, saw-list and
        /// CNC numbers, material and creation date. The first line drops 6 mm below the headline
        /// and the rest drop 4 mm each.
        /// </summary>
        void DisplayComponentData(double height, D2DPartialGraphics p)
        {
            double dHeightStep = 0.006;

            // component name
            string s = mStringMan.FindStringByKey("Projekt") + ": ";
            // The project name is read from node 0 of the project tree.
            s += mProjectTree.NODE_AttribGet("ProjectName", 0);
            GenTextMM(s, 0.002, ref height, dHeightStep, p);

            // build section
            dHeightStep = 0.004;
            string buildSection = "";
            if (beaverMDI != null)
            {
                // Makes node 2 current and takes its name as the default build section; a positive
                // CurrentBuildSectionID replaces it with that node's name. This changes the tree's
                // current node as a side effect.
                mProjectTree.NODE_SetCurrent(2);
                buildSection = mProjectTree.NODE_GetName();
                if (beaverMDI.project.CurrentBuildSectionID > 0)
                {
                    // there may be several than select next, default is first
                    mProjectTree.NODE_SetCurrent(beaverMDI.project.CurrentBuildSectionID);
                    buildSection = mProjectTree.NODE_GetName();
                }

            }
            buildSection = mStringMan.FindStringByKey("Bauabschnitt") + ": " +
                buildSection;
            GenTextMM(buildSection, 0.003, ref height, dHeightStep, p);

            int id = mTreeID;
            string idTxt = "";
            if (beaverMDI != null)
            {
                // The tree ID is appended only with an MDI parent; without one the component line
                // ends in a trailing space.
                idTxt = "(ID: " + id.ToString() + ")";
            }
            string s2 = mStringMan.FindStringByKey("Bauteil") + ": " + mCompoName + " " + idTxt;
            GenTextMM(s2, 0.003, ref height, dHeightStep, p);
            // production numbers
            if (mSliPos >= 0)
            {
                string s3 = mStringMan.FindStringByKey("Saeglist-Nr") + ".: " + mSliPos.ToString();
                GenTextMM(s3, 0.003, ref height, dHeightStep, p);
            }

            if (mCncPos >= 0)
            {
                string s3 = mStringMan.FindStringByKey("CNC-Nr") + ".: " + mCncPos.ToString();
                // The piece count is added only for more than one piece, for example "  " plus the
                // looked-up label and ": 3".
                if (mCntPieces > 1)
                {
                    s3 += "  " + mStringMan.FindStringByKey("Bauteile") + ": " + mCntPieces.ToString();
                }
                GenTextMM(s3, 0.003, ref height, dHeightStep, p);
            }

            string strMat = mProjectTree.NODE_AttribGet("Material", mTreeID);
            // The material line appears only when the part node has a non-empty Material
            // attribute.
            if (!string.IsNullOrEmpty(strMat))
            {
                strMat = mStringMan.FindStringByKey("Material") + " : " + strMat;
                GenTextMM(strMat, 0.003, ref height, dHeightStep, p);
            }

            string author;
            // standard creation date
            author = mStringMan.FindStringByKey("Erstlt-Am") + ": " +
                DateTime.Now.ToShortDateString();
            GenTextMM(author, 0.003, ref height, dHeightStep, p);
        }
        #endregion

        #region getHalfAngles

        /// <summary>
        /// Gets the angle which is necessary for shortening the rafter end
        /// </summary>
        bool GetHalfAngles(Matrix43 mat, Matrix43 matInv, Matrix43 creaseMat, int creaseID,
            out double cutAn, out double groundAn)
        {
            // Both outputs are 0 on every failure path. groundAn is set nowhere except in the vert
            // case, where it is set to 0 again, so it leaves this method as 0.0.
            cutAn = groundAn = 0.0;
            if (!mProjectTree.NODE_SetAsCurrent(creaseID))
            {
                return false;
            }

            // Head type, cut angle and pitch are read from the crease node, which must be current;
            // NODE_SetAsCurrent above ensures this.
            int head = TreeCNC.GetAttibuteLong(mProjectTree, RoofCreaseW.SRafterHeadTyp());
            cutAn = TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SRafterCutAngle());
            double pitch = TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SPitch());

            // vert forces a 90 degree cut, perp uses 90 plus the pitch, plumb uses the pitch, and
            // stand and unknown types keep the cut angle read from the attribute. Example: perp
            // with pitch 30 gives 120.
            switch (head)
            {
                case (int)RoofCreaseW.eRafterHeadTyp.vert:
                    cutAn = 90.0;
                    groundAn = 0;
                    break;
                case (int)RoofCreaseW.eRafterHeadTyp.perp:
                    cutAn = 90.0 + pitch;
                    break;
                case (int)RoofCreaseW.eRafterHeadTyp.plumb:
                    cutAn = pitch;
                    break;
                case (int)RoofCreaseW.eRafterHeadTyp.stand:
                    break;
                default:
                    break;
            }


            // The cut plane passes through the crease origin with normal (0, cos(cut+90),
            // -sin(cut+90)), which equals (0, -sin cut, -cos cut). For a 90 degree cut this is (0,
            // -1, 0), the crease's X-Z plane.
            double wAngle = (cutAn + 90.0) * Math.PI / 180.0;
            double heigt = Math.Cos(wAngle);
            double depth = Math.Sin(wAngle);
            EqPlane pl1 = new EqPlane(new VecXYZ(), new VecXYZ(0, heigt, -depth));

            // The plane is moved from crease coordinates into the coordinates in which the part
            // matrix maps its points, so it can be intersected with rays along the part.
            pl1 = EqPlane.Trans(pl1, creaseMat);

            // Two parallel rays along the part's X axis, one through the part origin and one
            // shifted by -10 in part Z. Their hits on the plane give two points of the cut line.
            EqRay r1 = new EqRay(true, mat.MultPointX(0.0), mat.MultPointX(10));
            EqRay r2 = new EqRay(true, mat.MultPoint(new VecXYZ(0.0, 0.0, -10)),
                mat.MultPoint(new VecXYZ(10.0, 0.0, -10.0)));
            VecXYZ p1 = r1.InterSection(pl1);
            VecXYZ p2 = r2.InterSection(pl1);
            // The hit points are mapped back into part coordinates, so the cut direction is
            // measured relative to the part's own axes.
            p1 = matInv.MultPoint(p1);
            p2 = matInv.MultPoint(p2);
            VecXYZ dir = p2 - p1;
            // Angle in degrees of the reversed direction in the part's X-Z plane. Example: dir
            // (-10, 0, -10) gives atan2(10, 10) = 45; dir (0, 0, -10) gives 90.
            cutAn = Math.Atan2(-dir.Z, -dir.X) * 180.0 / Math.PI;
            // Moves the tree's current node to the crease's parent; a failure here returns false
            // even though cutAn is already computed.
            int parent = mProjectTree.NODE_GetParentID();
            if (!mProjectTree.NODE_SetAsCurrent(parent))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region RealHipValley
        /// <summary>
        /// Calculates the real machining angles of a hip or valley end.
        /// </summary>
        /// <param name="partID">		id of a part			</param>
        /// <param name="cutAn1">		first cutting angle		</param>
        /// <param name="cutAn2">		second cutting angle	</param>
        /// <param name="groundAn1">	first ground angle		</param>
        /// <param name="groundAn2">	second ground angle		</param>
        /// <returns></returns>
        bool RealHipValley(int partID, out double cutAn1, out double cutAn2, out double groundAn1, out double groundAn2)
        {
            // All four outputs stay 0.0 whenever false is returned.
            cutAn1 = cutAn2 = groundAn1 = groundAn2 = 0.0;
            if (!mProjectTree.NODE_SetAsCurrent(partID))
            {
                return false;
            }
            // The part matrix and its inverse are used by GetHalfAngles to move between part and
            // world coordinates.
            Matrix43 matPart = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());
            Matrix43 matInv = Matrix43.Invert(matPart);
            //	get parent (should be a crease)
            int parent = mProjectTree.NODE_GetParentID();
            // The parent's joint links it to the adjacent member; the loop keeps the last node of
            // that joint other than the parent. A joint with only the parent yields false.
            int jointID = mProjectTree.NODE_GetJointID(parent);
            //	find the adjacent			
            if (!mProjectTree.JOINT_SetAsCurrent(jointID))
            {
                return false;
            }
            int child = -1;
            int cntNodes = mProjectTree.JOINT_GetCntNodes();
            for (int i = 0; i < cntNodes; i++)
            {
                int force = mProjectTree.JOINT_GetNodeID(i);
                if (force != parent)
                {
                    child = force;
                }
            }
            if (child < 0)
            {
                return false;
            }
            // Walks up from the parent and from the adjacent node to the ancestor with type 80004
            // and takes their matrices. The Z axes of these matrices act as the two crease
            // normals.
            int crease1 = mProjectTree.NODE_FindParent(parent, 80004);
            int crease2 = mProjectTree.NODE_FindParent(child, 80004);
            Matrix43 cr1Mat = new Matrix43(mProjectTree.NODE_GetMatrix(crease1));
            Matrix43 cr2Mat = new Matrix43(mProjectTree.NODE_GetMatrix(crease2));
            VecXYZ pNormal = cr1Mat.MultNormalNotNormalize(new VecXYZ(0, 0, 1));
            VecXYZ cNormal = cr2Mat.MultNormalNotNormalize(new VecXYZ(0, 0, 1));
            matInv.MultNormalNotNormalize(pNormal);
            matInv.MultNormalNotNormalize(cNormal);
            // for comparison of valleys with angles < 180.0
            if (mMachineNumber == 10019) // scm3000
            {
                // The sign of the Y component of the parent crease normal decides which crease is
                // processed first. Both creases are processed in either case, and their results
                // always go to the same outputs. Only the order changes, which matters because
                // GetHalfAngles moves the tree's current node.
                if (pNormal.Y > 0)
                {
                    GetHalfAngles(matPart, matInv, cr1Mat, crease1, out cutAn1, out groundAn1);
                    GetHalfAngles(matPart, matInv, cr2Mat, crease2, out cutAn2, out groundAn2);
                }
                else
                {
                    GetHalfAngles(matPart, matInv, cr2Mat, crease2, out cutAn2, out groundAn2);
                    GetHalfAngles(matPart, matInv, cr1Mat, crease1, out cutAn1, out groundAn1);
                }
            }
            else if (mMachineNumber == 10020)        // scm3200
            {
                // Machine 10020 uses the opposite sign test from machine 10019.
                if (pNormal.Y < 0)
                {
                    GetHalfAngles(matPart, matInv, cr1Mat, crease1, out cutAn1, out groundAn1);
                    GetHalfAngles(matPart, matInv, cr2Mat, crease2, out cutAn2, out groundAn2);
                }
                else
                {
                    GetHalfAngles(matPart, matInv, cr2Mat, crease2, out cutAn2, out groundAn2);
                    GetHalfAngles(matPart, matInv, cr1Mat, crease1, out cutAn1, out groundAn1);
                }
            }
            else
            {
                // Machine numbers other than 10019 and 10020 have no hip/valley handling, so false
                // is returned with zeroed outputs.
                return false;
            }
            return true;
        }
        #endregion

        #region genTextMM for display of machining values
        /// <summary>
        /// Creates a text object from machine value.
        /// Text will only be displayed if there is a value.
        /// </summary>
        void GenTextMM(MachineValue maValue, int iDecimals, double deltaXMeter,
            ref double dRefHeight, double dHeightStep, D2DPartialGraphics p)
        {
            // An invalid value adds no text and leaves dRefHeight unchanged, so later lines move
            // up into the free space.
            if (!maValue.valid)
            {
                // value is not valid, do nothing here... 
                return;
            }
            // The cursor is lowered before placing the text, so the first line sits one step below
            // the start height. Example: start 0.097 and step 0.004 put the first line at 0.093
            // and the next at 0.089.
            dRefHeight -= dHeightStep;

            // Uses the value's FullString in the default caption style and in black, placed
            // bottom-left at the given horizontal offset from the panel origin.
            Obj2DTextMM o2DTextMM = new Obj2DTextMM(
                maValue.FullString,
                mCaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.BottomLeft,
                new VecXYZ(p.screenOriginXMeter + deltaXMeter,
                p.screenOriginYMeter + dRefHeight, 0), 0,
                Brushes.Black);
            // The text is linked to its panel before it is added to theBattenInfoObjs, unlike
            // DrawFieldLabeling, which links after adding.
            o2DTextMM.partialGraphics = p;
            mGraphics.theBattenInfoObjs.Add(o2DTextMM);
        }

        /// <summary>
        /// Creates a text object from machine value
        /// Text will only be displayed if there is a value
        /// Uses 3 mm distance from the left
        /// </summary>
        void GenTextMM(MachineValue maValue, int iDecimals, ref double dRefHeight, 
            double dHeightStep, D2DPartialGraphics p)
        {
            // Fixes the horizontal offset at 3 mm and forwards to the full overload.
            GenTextMM(maValue, iDecimals, 0.003, ref dRefHeight, dHeightStep, p);
        }

        /// <summary>
        /// Insert a constant string (caption) not from machine value
        /// </summary>
        void GenTextMM(string sOneLine, double deltaXMeter,
            ref double dRefHeight, double dHeightStep, D2DPartialGraphics p)
        {
            // Wraps the string in a MachineValue, so captions pass the same validity check and
            // height stepping as machine values.
            GenTextMM(new MachineValue(sOneLine), 0, deltaXMeter, ref dRefHeight, dHeightStep, p);
        }
        #endregion

        #endregion

        /// <summary>
        /// Contains everything needed to auto-measure a component
        /// </summary>
        public class AutoMeasure
        {
            /// <summary>
            /// Owning drawing window; penInd_Measure and the part tree used by GetThePlanes are
            /// reached through it.
            /// </summary>
            public ChildSingleCompDrawing2D mParent;
            /// <summary>
            /// The side, top and cross-section panels in which the measurement chains are placed.
            /// </summary>
            public D2DPartialGraphics mPartSide;
            public D2DPartialGraphics mPartTop;
            public D2DPartialGraphics mPartCross;

            /// <summary>
            /// Lines along which the side, top and cross-section views are dimensioned, grouped by
            /// view and edge.
            /// </summary>
            public EqRay mGratlineSideTop;
            public EqRay mGratlineSideBottom;
            public EqRay mGratlineSideLeft;

            public EqRay mGratlineTopLeft;
            public EqRay mGratlineTopRight;
            public EqRay mGratlineTopBottom;

            public EqRay mGratlineCrossTop;
            public EqRay mGratlineCrossRight;
            public EqRay mGratlineCrossLeft;
            public EqRay mGratlineCrossBottom;

            /// <summary>
            /// Measurement chains per view and edge, each paired with a LineXY named Original for
            /// the same edge.
            /// </summary>
            public Obj2DMeasurementChain mMeasureSideTop;
            public Obj2DMeasurementChain mMeasureSideBottom;
            public Obj2DMeasurementChain mMeasureSideFoot;
            public LineXY mSideTopOriginal;
            public LineXY mSideBottomOriginal;
            public LineXY mSideFootOriginal;

            public Obj2DMeasurementChain mMeasureTopLeft;
            public Obj2DMeasurementChain mMeasureTopRight;
            public Obj2DMeasurementChain mMeasureTopFoot;
            public LineXY mTopLeftOriginal;
            public LineXY mTopRightOriginal;
            public LineXY mTopFootOriginal;

            public Obj2DMeasurementChain mMeasureCrossLeft;
            public Obj2DMeasurementChain mMeasureCrossTop;
            public Obj2DMeasurementChain mMeasureCrossRight;
            public Obj2DMeasurementChain mMeasureCrossBottom;
            public LineXY mCrossTopOriginal;
            public LineXY mCrossLeftOriginal;
            public LineXY mCrossRightOriginal;
            public LineXY mCrossBottomOriginal;

            public byte penInd_Measure { get { return mParent.penInd_Measure; } }
            /// <summary>
            /// Stays -1 until it is assigned; GetThePlanes reads planes of this CNC node, so it
            /// must be set first.
            /// </summary>
            public int mCncID = -1;
            /// <summary>
            /// Flags describing where the ridge line lies relative to the part's edges.
            /// </summary>
            public bool mGratIsOnLeftEdge = false;
            public bool mGratIsOnRightEdge = false;
            public bool mGratIsOnEdge = false;

            /// <summary>
            /// Seven planes of one solid, filled together by GetThePlanes; they stay null until
            /// then.
            /// </summary>
            public EqPlane plane0 = null;
            public EqPlane plane1 = null;
            public EqPlane plane2 = null;
            public EqPlane plane3 = null;
            public EqPlane plane4 = null;
            public EqPlane plane5 = null;
            public EqPlane plane6 = null;
            public VecXYZCollection mSystemLinePoints = new VecXYZCollection();

            public AutoMeasure(ChildSingleCompDrawing2D parent)
            {
                mParent = parent;
            }

            /// <summary>
            /// Gets planes of the given solid in actual part, using unit centimeter
            /// </summary>
            /// <param name="i"> no of solid in part</param>
            /// <returns></returns>
            public bool GetThePlanes(int i)
            {
                // Fetches planes 0 to 6 of solid i from CNC node mCncID, clones each and scales it
                // by 0.01. If plane 0 is null, false is returned before the others are read, so
                // planes 1 to 6 keep their earlier values. Any exception is logged through
                // Globals.AddError and reported as false.
                try
                {
                    plane0 = EqPlane.Clone(mParent.mPartTree.NODE_CNC_GetPlaneFromSolid(mCncID, i, 0)) * 0.01;
                    if (plane0 == null)     // rectangular problems (e.g. insulation rectangle) -> 2D-View is skipped
                    {
                        return false;
                    }
                    plane1 = EqPlane.Clone(mParent.mPartTree.NODE_CNC_GetPlaneFromSolid(mCncID, i, 1)) * 0.01;
                    plane2 = EqPlane.Clone(mParent.mPartTree.NODE_CNC_GetPlaneFromSolid(mCncID, i, 2)) * 0.01;
                    plane3 = EqPlane.Clone(mParent.mPartTree.NODE_CNC_GetPlaneFromSolid(mCncID, i, 3)) * 0.01;
                    plane4 = EqPlane.Clone(mParent.mPartTree.NODE_CNC_GetPlaneFromSolid(mCncID, i, 4)) * 0.01;
                    plane5 = EqPlane.Clone(mParent.mPartTree.NODE_CNC_GetPlaneFromSolid(mCncID, i, 5)) * 0.01;
                    plane6 = EqPlane.Clone(mParent.mPartTree.NODE_CNC_GetPlaneFromSolid(mCncID, i, 6)) * 0.01;
                    return true;
                }
                catch (System.Exception ex)
                {
                    Globals.AddError(ex);
                    return false;
                }
            }
        }

        #region Class MachineValue
        /// <summary>
        /// Helper class for display of machining values in the different 2D-sub-drawings
        /// </summary>
        public partial class MachineValue
        {
            /// <summary>
            /// Holds one value together with its caption, an appendix and flags for whether a value
            /// is present and whether it is valid; GenTextMM reads its valid flag and FullString.
            /// </summary>
            double mValue;
            bool mHasValue;
            bool mValid;
            string mCaption = "";
            string mValueAppendix = "";

            public MachineValue() { }
        }
        #endregion
    }
}
