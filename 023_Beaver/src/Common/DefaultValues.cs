using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DevComponents.DotNetBar;
using MCppRoof;
using Newtonsoft.Json;
using System.Drawing;
using Beaver.Common.Roof;
using Beaver.Common;
using BeaverDll.Common;
using static BeaverDll.Common.Globals;

namespace Beaver.Common {
    /// <summary>
    /// Holds the user's default settings. It builds the standard roof templates and saves and
    /// restores dialog defaults, recent paths, display options, colours, machining parameters and
    /// project address data in an XML file next to the executable.
    /// </summary>
    public class DefaultValues
    {
        #region public members
        
        // last used Values
        public string mRaltaLiaOpenPath = "";
        public string mRaltaLiaSavePath = "";
        public string mRaltaLiaSaveAsPath = "";
        public string mRaltaLiaImpAbbPath = "";
        public string mRaltaLiaImpHrbPath = "";
        public string mMachineProgrammPath = "";
        public string mWupProgramPath = "";
        public string mMachineSavePath = "";
        public string mRaltaLiaExportMB = "";
        public string mRaltaLiaExportEMF = "";
        public string mPlaningProgPath = "";

        //Roof Partials
        public MCppRoof.RoofStyleW mRoofPartialMain;
        public MCppRoof.RoofStyleW mRoofPartialHip;
        public MCppRoof.RoofStyleW mRoofPartialEx;
        public MCppRoof.RoofStyleW mRoofPartialVerge;

        //Start dialog
        public bool mStartDlg = true;
        public bool mUseNewExplorer = true;
        public string mCultureName = "de";
        public string mSetMessage = "";
        public bool mShowInnovations = true;

        // letzte Werkzeug-Bar Position
        public System.Drawing.Point mHowToolBarPos;

        // Wenn Objekt eingefuegt wird, Dialog direkt ueber Selektieren einschalten
        public bool mStartRoofAs;
        public bool mStartStoreyAs;
        public bool mCreateBasePlate;
        public bool mCreateGroundPlate;

        public string mStandardPdfPrinter = "";
        #endregion
        #region private/internal members
        public DisplayFilter mMeasureFilter = new DisplayFilter();
        public bool mWallApertures = true;
        public bool mWallViewInside;
        public bool mAlwaysComputeRoofDetails;
        public bool mUseCNC_DoubleCut;
        public bool mSeparateCNC_ScarfJoint;
        public bool mBlockCncRenumeration;
        public bool mShowRoofSurfaceVolume;
        public bool mChimneyVisible = true;
        public bool mbDoAsync = true;

        public double mdTolCollision;
        public double mdAdditionPurlin;
        public BeaverDll.eBorderThickness mBorderThickness;
        public BeaverDll.eButtonSize mButtonSize;
        public BeaverDll.eButtonSize mComboBoxSize;
        public bool mStartMaximides;
        public BeaverDll.eFontSize mFontSize;
        internal bool mShowGroupMessage = true;
        public Beaver.Forms.Generell.eMetroColors mMetroColor;
        public bool mPageBorder = true;
        public bool mTitleBlock = true;
        public bool mLayoutView = true;
        public BeaverDll.ePosMarkPosition mPosMarkPosition = BeaverDll.ePosMarkPosition.center;
        public double mPosMarkOffset;
        public eStyle mFormStyle = eStyle.Office2007Black;

        // AutoSave
        public bool mShowQuerySaveDlg = true;
        public bool mAutoSave = true;
        public int mTimeInterval = 5;
        public int mMaxFiles = 5;

        public double mdSheetingOverhang = 10;
        public int mSegmentsCross = -6;
        public int mSegmentsRArch = 6;
        #endregion
        #region properties
        /// <summary>
        /// Readers never get less than 0.001, even when the stored depth is zero or negative.
        /// SaveXmlIni writes the raw field, so a stored 0 is saved again as 0.
        /// </summary>
        public double PlaningDepth {
            get {
                // Example: a raw value of 0 or -2 returns 0.001, and 0.5 is returned unchanged.
                if (mPlaningDepth < 0.001) {
                    return 0.001;
                } else {
                    return mPlaningDepth;
                }
            }
            set {
                mPlaningDepth = value;
            }
        }
        private double mPlaningDepth = 0;
        public bool mDontShowWinTitle;

        public double mdOffsetSupportHightRafter;
        public Beaver.Forms.Roof.eOffsetSupportHight meOffsetSupportHightRafter;

        public bool mbViewArrangingObjs2d;
        public bool mUseRoofTileEdges = true;
        public bool mUseColorFromMat;
        #endregion

        #region Window Form objects
        // Parameter
        public MCppLink.NcCalmevexMasterParamW mMasterParam = new MCppLink.NcCalmevexMasterParamW();
        public Beaver.Commands.Roofs.Rafter.AngleRafterParam mThroatDlg = new Beaver.Commands.Roofs.Rafter.AngleRafterParam();
        public Beaver.Commands.Roofs.Rafter.AngleRafterParam mBurrDlg = new Beaver.Commands.Roofs.Rafter.AngleRafterParam();
        public Beaver.Commands.Roofs.Rafter.ValleyBoardParam mPlankDlg = new Beaver.Commands.Roofs.Rafter.ValleyBoardParam();

        // Dialoge
        public Beaver.Forms.Defaults.TrimComponentDlg mTrimComponentDlg = new Beaver.Forms.Defaults.TrimComponentDlg();
        public Beaver.Forms.Defaults.defKerfFreeDlg mKerfFreeDlg = new Beaver.Forms.Defaults.defKerfFreeDlg();
        public Beaver.Forms.Defaults.CatchSettingsDlg mCatchSettingsDlg = new Beaver.Forms.Defaults.CatchSettingsDlg();
        public Beaver.Forms.Defaults.InsertGroupDlg mInsertGroupDlg = new Beaver.Forms.Defaults.InsertGroupDlg();
        public Beaver.Forms.Defaults.BlockedCommandHintDlg mBlockedCommandHintDlg = new Beaver.Forms.Defaults.BlockedCommandHintDlg();
        public Beaver.Forms.Defaults.AutoMeasureSettingsDlg mAutoMeasureSettingsDlg = new Beaver.Forms.Defaults.AutoMeasureSettingsDlg();
        public Beaver.Forms.Defaults.InsertSteelCompDlg mInsertSteelCompDlg = new Beaver.Forms.Defaults.InsertSteelCompDlg();
        public Beaver.Forms.Defaults.FreeMeasureSettingsDlg mFreeMeasureSettingsDlg = new Beaver.Forms.Defaults.FreeMeasureSettingsDlg();
        public Beaver.Forms.Defaults.AuxLineDefaults mAuxLineDefaultDlg = new Beaver.Forms.Defaults.AuxLineDefaults();
        public Beaver.Forms.Defaults.ProjectOptionsDlg mProjOptDlg = new Beaver.Forms.Defaults.ProjectOptionsDlg();
        public Beaver.Forms.Defaults.RoofProperties mRoofPropertiesDlg = new Beaver.Forms.Defaults.RoofProperties();
        public Beaver.Forms.Defaults.WallPropertiesDlg mWallPropertiesDlg = new Beaver.Forms.Defaults.WallPropertiesDlg();
        public Beaver.Forms.Defaults.AskForSaveViewDlg mAskForSaveViewDlg = new Beaver.Forms.Defaults.AskForSaveViewDlg();
        public Beaver.Forms.Defaults.SectionalDrawingDlg mSectionalDrawingDlg = new Beaver.Forms.Defaults.SectionalDrawingDlg();
        public Beaver.Forms.Defaults.CreateGridDlg mCreateGridDlg = new Beaver.Forms.Defaults.CreateGridDlg();
        public Beaver.Forms.Defaults.ProgSettingsColorDlg mProgSettingsColorDlg = new Beaver.Forms.Defaults.ProgSettingsColorDlg();
        public Beaver.Forms.Defaults.TrimToSteelCompDlg mTrimToSteelCompDlg = new Beaver.Forms.Defaults.TrimToSteelCompDlg();
        public Beaver.Forms.Defaults.ApertureParam mEditApertureDlg = new Beaver.Forms.Defaults.ApertureParam();
        public Beaver.Forms.Defaults.ProjectDataDlgParam mProjectDataDlg = new Beaver.Forms.Defaults.ProjectDataDlgParam();
        public Beaver.Forms.Defaults.RoofAreaComputeDlg mRoofAreaComputeDlg = new Beaver.Forms.Defaults.RoofAreaComputeDlg();
        public Beaver.Forms.Defaults.SelectMeasureUnitDlg mSelectLengthUnitDlg = new Beaver.Forms.Defaults.SelectMeasureUnitDlg();
        public Beaver.Forms.Defaults.GridTileSpacingParam mGridTileSpacingDlg = new Beaver.Forms.Defaults.GridTileSpacingParam();
        #endregion

        #region constructors/destructors
        //**********************************************************************
        public DefaultValues(ProjectData theOnlyExistingProject)
        {
            try
            {
                mProjDataParent = theOnlyExistingProject;
                // The standard path has to be set on RoofAssW before any template is built or any
                // ini file is read.
                string sRoofAssPath = RoofPartialBase.SetStandardPathForPartialRoof();
                RoofAssW.SetStandardPath(sRoofAssPath);

                //RoofPartial Main
                mRoofPartialMain = new RoofStyleW();
                // Main and Ex use the same two rays and get a crease on both sections. Hip and
                // Verge use a single ray.
                EqRay ray = new EqRay(true, 0, 100, 0, 0, 0, 0);

                EqRay ray2 = new EqRay(true, 1000, 0, 0, 1000, 100, 0);

                RoofPartialBaseW roofPartialMain = mRoofPartialMain.NewPartialRoofMain(EqRay.Convert(ray), EqRay.Convert(ray2));
                // These creases are only the built-in shape. CreateFromIni can replace them when
                // the ini section exists.
                roofPartialMain.GetRoofSectionLeft().NewCrease();
                roofPartialMain.GetRoofSectionRight().NewCrease();

                // If the ini file or section cannot be read, the template keeps the built-in
                // geometry above.
                bool bOk = mRoofPartialMain.ReadIniFromFile(sRoofAssPath + "\\RoofAss\\RoofPartials.ini", "Main");
                if (bOk) mRoofPartialMain.CreateFromIni();

                //RoofPartial Ex
                mRoofPartialEx = new RoofStyleW();
                ray = new EqRay(true, 0, 100, 0, 0, 0, 0);

                ray2 = new EqRay(true, 1000, 0, 0, 1000, 100, 0);

                RoofPartialBaseW roofPartialEx = mRoofPartialEx.NewPartialRoofEx(EqRay.Convert(ray), EqRay.Convert(ray2));
                roofPartialEx.GetRoofSectionLeft().NewCrease();
                roofPartialEx.GetRoofSectionRight().NewCrease();

                bOk = mRoofPartialEx.ReadIniFromFile(sRoofAssPath + "\\RoofAss\\RoofPartials.ini", "Ex");
                if (bOk) mRoofPartialEx.CreateFromIni();
                //RoofPartial Hip
                mRoofPartialHip = new RoofStyleW();
                ray = new EqRay(true, 0, 500, 0, 0, 0, 0);
                RoofPartialBaseW roofPartialHip = mRoofPartialHip.NewPartialRoofHip(EqRay.Convert(ray));
                roofPartialHip.GetRoofSectionLeft().NewCrease();

                bOk = mRoofPartialHip.ReadIniFromFile(sRoofAssPath + "\\RoofAss\\RoofPartials.ini", "Hip");
                if (bOk) mRoofPartialHip.CreateFromIni();

                //RoofPartial Verge
                mRoofPartialVerge = new RoofStyleW();
                ray = new EqRay(true, 0, 500, 0, 0, 0, 0);
                mRoofPartialVerge.NewPartialRoofVerge(EqRay.Convert(ray), 50, 10, -1);

                bOk = mRoofPartialVerge.ReadIniFromFile(sRoofAssPath + "\\RoofAss\\RoofPartials.ini", "Verge");
                if (bOk) mRoofPartialVerge.CreateFromIni();

            }
            catch (Exception ex)
            {
                AddError(ex);
            }

        }
        #endregion

        //**********************************************************************
        public static bool SetCurrentUICulture(string info)
        {
            try
            {
                // set language to current thread
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.
                    CreateSpecificCulture(info);

                return true;
            }
            catch (Exception ex)
            {
                AddError(ex);
                return false;
            }
        }

        //**********************************************************************
        public string iniFilePath
        {
            get
            {
                string tempPath = System.Windows.Forms.Application.ExecutablePath;
                int i = tempPath.Length;
                if (i > 4)
                {
                    // This assumes the executable path ends in a four-character extension such as
                    // ".exe".
                    tempPath = tempPath.Remove((i - 4), 4);
                    tempPath += ".xml";
                    return tempPath;
                }
                else
                {
                    return "";
                }
            }
        }
        //**********************************************************************
        public bool SaveXmlIni( MDIData mdiData )

        {
            bool bRet = false;
            System.Xml.XmlTextWriter w = null;
            try {
                // vRoof writes the grid tile spacing section further down.
                Beaver.Common.Roof.DefaultValuesRoof vRoof = new Beaver.Common.Roof.DefaultValuesRoof( this );

                // The writer is closed in the finally block whether or not the write succeeds.
                w = new System.Xml.XmlTextWriter( iniFilePath, System.Text.Encoding.Unicode );
                int iTemp = 0;

                w.WriteStartDocument();
                w.WriteStartElement( "DefaultValues" );

                //Language
                w.WriteElementString( "Language", mCultureName );

                //HowToolBarPos
                w.WriteElementString( "HowToolBarPos", mHowToolBarPos.X.ToString() + ";" + mHowToolBarPos.Y.ToString() );

                //StartRoofAs
                if( mStartRoofAs )
                    w.WriteElementString( "StartRoofAs", "1" );
                else
                    w.WriteElementString( "StartRoofAs", "0" );

                //StartStoreyAs
                if( mStartStoreyAs )
                    w.WriteElementString( "StartStoreyAs", "1" );
                else
                    w.WriteElementString( "StartStoreyAs", "0" );

                //CreateBasePlate
                if( mCreateBasePlate )
                    w.WriteElementString( "CreateBasePlate", "1" );
                else
                    w.WriteElementString( "CreateBasePlate", "0" );

                //CreateGroundPlate
                if( mCreateGroundPlate )
                    w.WriteElementString( "CreGrdPlate", "1" );
                else
                    w.WriteElementString( "CreGrdPlate", "0" );

                //PDF Drucker
                w.WriteElementString( "PdfPrinter", mStandardPdfPrinter );
                // Written as "True"/"False" because it is read back with bool.Parse, which rejects
                // "1"/"0".
                w.WriteElementString( "ShowInnovations", mShowInnovations.ToString() );

                //Saving of last settings of material
                if (mdiData != null && mdiData.mMaterialGroupList != null) {
                    // Comma-joined with no trailing comma. Example: three groups give "a,b,c".
                    string sLastMat = "";
                    for (int i = 0;
                        i < mdiData.mMaterialGroupList.Count;
                        i++) {
                        sLastMat += mdiData.mMaterialGroupList[i].ToString();

                        if (i < mdiData.mMaterialGroupList.Count - 1)
                            sLastMat += ",";
                    }
                    w.WriteElementString("Materials", sLastMat);
                }

                //***************************************************************
                // last used Dialogs
                w.WriteStartElement( "Dialogs" );

                //TrimComponent
                w.WriteStartElement( "TrimComponent" );
                if( mTrimComponentDlg.mbAddCut ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "AddCut", iTemp.ToString() );
                w.WriteElementString( "ExtraLen", mTrimComponentDlg.mdZugabe.ToString() );
                w.WriteEndElement();

                //insert group
                w.WriteStartElement( "LastElement" );
                w.WriteElementString( "Path", mInsertGroupDlg.mElePath.ToString() );
                w.WriteEndElement();

                //last folder to save project
                if( mdiData != null ) {
                    w.WriteStartElement( "LastOpenFiles-List" );
                    int iListNr = 0;
                    foreach( string sName in mdiData.mLOFList ) {
                        w.WriteElementString( "P0" + iListNr.ToString(), sName );
                        iListNr++;
                    }
                    w.WriteEndElement();
                }

                //last settings for print opts
                WritePrintOptsSettings( w );

                w.WriteStartElement( "SavedPath" );
                w.WriteElementString( "RaltaLiaOpenPath", mRaltaLiaOpenPath );
                w.WriteElementString( "RaltaLiaSavePath", mRaltaLiaSavePath );
                w.WriteElementString( "RaltaLiaSaveAsPath", mRaltaLiaSaveAsPath );
                w.WriteElementString( "RaltaLiaImpAbbPath", mRaltaLiaImpAbbPath );
                w.WriteElementString( "RaltaLiaImpHrbPath", mRaltaLiaImpHrbPath );
                w.WriteElementString( "MachineSavePath", mMachineSavePath );
                w.WriteElementString( "MachineProgrammPath", mMachineProgrammPath );
                w.WriteElementString( "WupPath", mWupProgramPath );
                w.WriteElementString( "RaltaLiaExportEMF", mRaltaLiaExportEMF );
                w.WriteElementString( "RaltaLiaExportMB", mRaltaLiaExportMB );
                w.WriteElementString( "PlanProgPath", mPlaningProgPath );
                // Written in bool.ToString form because the reader uses bool.Parse for this entry.
                w.WriteElementString( "UseNewExplorer", mUseNewExplorer.ToString() ?? "" );
                w.WriteEndElement();

                //Select Length Measure Unit
                w.WriteStartElement( "SelectLengthUnitDlg" );
                w.WriteElementString( "LengthUnitIn", ((int)mSelectLengthUnitDlg.mLengthUnitIn).ToString() );
                w.WriteElementString( "DecimalsIn", mSelectLengthUnitDlg.mDecimalsIn.ToString() );
                w.WriteElementString( "AngleUnitIn", ((int)mSelectLengthUnitDlg.mAngleUnitIn).ToString() );
                w.WriteElementString( "DecimalsAngIn", mSelectLengthUnitDlg.mDecimalsAngIn.ToString() );
                w.WriteEndElement();

                //RoofAreaComputeDlg
                w.WriteStartElement("RoofAreaComputeDlg");
                w.WriteElementString( "Unplaned_OverhangEave", mRoofAreaComputeDlg.mUnplaned_OverhangEave.ToString());
                w.WriteElementString("Unplaned_OverhangVerge", mRoofAreaComputeDlg.mUnplaned_OverhangVerge.ToString());
                w.WriteElementString("Tile_OverhangEave", mRoofAreaComputeDlg.mTile_OverhangEave.ToString());
                w.WriteElementString("Tile_OverhangVerge", mRoofAreaComputeDlg.mTile_OverhangVerge.ToString());
                w.WriteElementString("Iso_OverhangEave", mRoofAreaComputeDlg.mIso_OverhangEave.ToString());
                w.WriteElementString("Iso_OverhangVerge", mRoofAreaComputeDlg.mIso_OverhangVerge.ToString());
                w.WriteElementString("EndboardWidth", mRoofAreaComputeDlg.mEndboardWidth.ToString());
                w.WriteElementString("EndboardThick", mRoofAreaComputeDlg.mEndboardThick.ToString());
                w.WriteElementString("CreateEaveboards", mRoofAreaComputeDlg.mCreateEaveBoards.ToString());
                w.WriteEndElement();

                //Free measure settings
                w.WriteStartElement( "FreeMeasureSettingsDlg" );
                w.WriteElementString("TextItem", mFreeMeasureSettingsDlg.mTextItem.ToString());
                w.WriteElementString("PenItem", mFreeMeasureSettingsDlg.mPenItem.ToString());
                w.WriteElementString("Color", mFreeMeasureSettingsDlg.miColor.ToString());
                if (mFreeMeasureSettingsDlg.mPara.mArchitectMeasure) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("ArchitectMeasure", iTemp.ToString());
                iTemp = (int)mFreeMeasureSettingsDlg.mMeasureEdge;
                w.WriteElementString("MeasureEdge", iTemp.ToString());
                iTemp = (int)mFreeMeasureSettingsDlg.mPara.mMeasureChainType;
                w.WriteElementString("MeasureChainType", iTemp.ToString());
                if (mFreeMeasureSettingsDlg.mDottedRelationLine) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("DottedRelationLine", iTemp.ToString());
                w.WriteElementString("LineDistance", mFreeMeasureSettingsDlg.mLineDistance.ToString());
                iTemp = (int)mFreeMeasureSettingsDlg.mPara.mMeasureUnit;
                w.WriteElementString("MeasureUnit", iTemp.ToString());
                iTemp = mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot;
                w.WriteElementString("DecInchFoot", iTemp.ToString());
                if (mFreeMeasureSettingsDlg.mPara.mShowUnit) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("ShowUnit", iTemp.ToString());
                w.WriteElementString("DecimalPlaces", mFreeMeasureSettingsDlg.mPara.mDecimalPlaces.ToString());
                //------------------
                if (mMeasureFilter.Find(0, 10000) == true) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("All", iTemp.ToString());
                if (mMeasureFilter.Find(0, 10006) == true) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("Rafter", iTemp.ToString());
                if (mMeasureFilter.Find(0, 10008) == true) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("Purlin", iTemp.ToString());
                if (mMeasureFilter.Find(0, 10010) == true) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("CollarBeam", iTemp.ToString());
                if (mMeasureFilter.Find(0, 10203) == true) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("Batten", iTemp.ToString());
                if (mMeasureFilter.Find(0, 41000) == true) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("Wall", iTemp.ToString());
                if (mMeasureFilter.Find(0, 10001) == true) { iTemp = 1; } else { iTemp = 0; }
                w.WriteElementString("AllOther", iTemp.ToString());
                // Same "1"/"0" encoding as the flags above, written through the helper.
                WriteElementStringBool( w, mMeasureFilter.Find( 0, 10004 ), "TimberWork" );
                w.WriteEndElement();

                //KerfFree
                w.WriteStartElement( "KerfFree" );
                w.WriteElementString( "SuppDis", mKerfFreeDlg.mdSuppDistance.ToString() );
                w.WriteElementString( "BorderDis", mKerfFreeDlg.mdBorderDistance.ToString() );
                w.WriteElementString( "BorderDis2", mKerfFreeDlg.mdBorderDistance2.ToString() );
                // These KerfFree values are integers written as numbers and read back with ToInt.
                w.WriteElementString( "PurlinWidthUnlimited", mKerfFreeDlg.mPurlinWidthUnlimited.ToString() );
                w.WriteElementString( "WithBoring", mKerfFreeDlg.mWithBoring.ToString() );
                w.WriteElementString( "AusrissFrei", mKerfFreeDlg.mAusrissFrei.ToString() );
                w.WriteElementString( "Freistich", mKerfFreeDlg.mFreistich.ToString() );
                if( mKerfFreeDlg.mbMarking ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "WithMarking", iTemp.ToString() );
                w.WriteEndElement();

                //InsertSteelComponent
                w.WriteStartElement( "InsertSteelComponent" );
                w.WriteElementString( "SteelCompTyp", mInsertSteelCompDlg.miMashineNumber.ToString() );
                w.WriteElementString( "SteelCompWidth", mInsertSteelCompDlg.mdWidth.ToString() );
                w.WriteElementString( "SteelCompHeight", mInsertSteelCompDlg.mdHeight.ToString() );
                w.WriteElementString( "SteelCompTypeName", mInsertSteelCompDlg.msSteelTypeName );
                w.WriteElementString( "SteelCompSizeName", mInsertSteelCompDlg.msSteelSizeName );
                w.WriteElementString( "SteelCompMatName", mInsertSteelCompDlg.msMaterialName );
                w.WriteEndElement();

                //TrimToSteelComp
                w.WriteStartElement( "TrimToSteelComp" );
                w.WriteElementString( "GapBar", mTrimToSteelCompDlg.mdDistToBar.ToString() );
                w.WriteElementString( "GapFlansh", mTrimToSteelCompDlg.mdDistToFlansh.ToString() );
                w.WriteElementString( "GapFlanshTop", mTrimToSteelCompDlg.mdDistToFlaTop.ToString() );
                w.WriteElementString( "GapFlanshBot", mTrimToSteelCompDlg.mdDistToFlaBot.ToString() );
                w.WriteElementString( "GapRadius", mTrimToSteelCompDlg.mdDistToRadius.ToString() );
                w.WriteEndElement();
                //CatchSettings
                w.WriteStartElement( "CatchSetting" );
                w.WriteElementString( "Radius", mCatchSettingsDlg.mRadius.ToString() );
                w.WriteEndElement();
                //Segms
                w.WriteStartElement("Segms");
                w.WriteElementString("AS_CR", mSegmentsCross.ToString());
                w.WriteElementString("AS_RA", mSegmentsRArch.ToString() );
                w.WriteEndElement();
                //AutoSave
                WriteAutoSave( w );

                //SectionalDrawing
                w.WriteStartElement( "SectionalDrawing" );
                if( mSectionalDrawingDlg.mDepthUnlimited ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "DepthUnlimited", iTemp.ToString() );
                w.WriteElementString( "OffsetCM", mSectionalDrawingDlg.mOffsetCM.ToString() );
                w.WriteEndElement();

                //GridTileSpacings
                if (vRoof != null)
                    vRoof.WriteGridTileSpacingToXml( w );

                //CreateGridDlg
                w.WriteStartElement( "CreateGridDlg" );
                w.WriteElementString( "DistanceVertical", mCreateGridDlg.mDisVert.ToString() );
                w.WriteElementString( "CountX", mCreateGridDlg.mCntX.ToString() );
                w.WriteElementString( "DistanceX", mCreateGridDlg.mDisX.ToString() );
                w.WriteElementString( "DistanceX1", mCreateGridDlg.mDisX1.ToString() );
                w.WriteElementString( "DistanceX2", mCreateGridDlg.mDisX2.ToString() );
                w.WriteElementString( "CountY", mCreateGridDlg.mCntY.ToString() );
                w.WriteElementString( "DistanceY", mCreateGridDlg.mDisY.ToString() );
                w.WriteElementString( "DistanceY1", mCreateGridDlg.mDisY1.ToString() );
                w.WriteElementString( "DistanceY2", mCreateGridDlg.mDisY2.ToString() );
                w.WriteElementString( "PlacingTypX", mCreateGridDlg.mPlacingTypX.ToString() );
                w.WriteEndElement();

                //DisplaySelection
                w.WriteStartElement( "DisplaySelection" );
                if( mAlwaysComputeRoofDetails ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "UseF5", iTemp.ToString() );
                if( mUseCNC_DoubleCut ) {
                    w.WriteElementString( "CNC_DoubleCut", "1" );
                }
                else {
                    w.WriteElementString( "CNC_DoubleCut", "0" );
                }
                if( mBlockCncRenumeration ) {
                    w.WriteElementString( "CncNum", "1" );
                }
                else {
                    w.WriteElementString( "CncNum", "0" );
                }
                if( mShowRoofSurfaceVolume ) {
                    w.WriteElementString( "SurVol", "1" );
                }
                else {
                    w.WriteElementString( "SurVol", "0" );
                }
                iTemp = (mbDoAsync ? 1 : 0);
                w.WriteElementString( "DoAsync", iTemp.ToString());
                w.WriteElementString( "TolCollision", mdTolCollision.ToString() );
                w.WriteElementString( "AdditionPurlin", mdAdditionPurlin.ToString() );
                // Written as "True"/"False". ReadXmlDisplay reads it through
                // XmlReadHelper.getBool.
                w.WriteElementString( "CNC_ScarfJoint", mSeparateCNC_ScarfJoint.ToString() );
                // Enum values are stored as fixed numbers rather than casts, so renumbering an
                // enum does not change the file. The numbers in these switches must match the read
                // switches in ReadXmlDisplay.
                int iTemp2 = -1;
                switch (mPosMarkPosition) {
                    case BeaverDll.ePosMarkPosition.left: iTemp2 = 1; break;
                    // Values not listed here fall to default and are saved as 0, meaning center.
                    case BeaverDll.ePosMarkPosition.center: default: iTemp2 = 0; break;
                    case BeaverDll.ePosMarkPosition.right: iTemp2 = 2; break;
                }
                w.WriteElementString( "CNCPos", iTemp2.ToString());

                switch( mBorderThickness ) {
                    case BeaverDll.eBorderThickness.small: default: iTemp2 = 0; break;
                    case BeaverDll.eBorderThickness.middle: iTemp2 = 1; break;
                    case BeaverDll.eBorderThickness.tall: iTemp2 = 2; break;
                }
                w.WriteElementString( "BoardThick", iTemp2.ToString() );
                w.WriteElementString( "OffsetPos", mPosMarkOffset.ToString() );
                // The raw field is saved, not the clamped PlaningDepth property.
                w.WriteElementString("PlaningDepth", mPlaningDepth.ToString());
                w.WriteElementString("UseRoofTileEdge", mUseRoofTileEdges.ToString());

                iTemp2 = -1;
                // Only style numbers 0 to 9 are stored. Any other value is saved as -1, which the
                // reader ignores, so the style already in place is kept.
                int iStyle = (int)mFormStyle;
                if( iStyle >= 0 && iStyle <= 9 ) {
                    iTemp2 = iStyle;
                }
                w.WriteElementString( "FormStyle", iTemp2.ToString() );

                // A colour missing from this switch is saved as -1. ReadXmlDisplay has no case for
                // -1, so the current colour is kept.
                iTemp2 = -1;
                switch (mMetroColor) {
                    case Beaver.Forms.Generell.eMetroColors.Default: iTemp2 = 0; break;
                    case Beaver.Forms.Generell.eMetroColors.Brown: iTemp2 = 1; break;
                    case Beaver.Forms.Generell.eMetroColors.DarkRed: iTemp2 = 2; break;
                    case Beaver.Forms.Generell.eMetroColors.Orange: iTemp2 = 3; break;
                    case Beaver.Forms.Generell.eMetroColors.BlackMaroon: iTemp2 = 4; break;
                    case Beaver.Forms.Generell.eMetroColors.BlackSky: iTemp2 = 5; break;
                    case Beaver.Forms.Generell.eMetroColors.BlackClouds: iTemp2 = 6; break;
                    case Beaver.Forms.Generell.eMetroColors.BlackLilac: iTemp2 = 7; break;
                    case Beaver.Forms.Generell.eMetroColors.Bordeaux: iTemp2 = 8; break;
                    case Beaver.Forms.Generell.eMetroColors.Rust: iTemp2 = 9; break;
                    case Beaver.Forms.Generell.eMetroColors.Espresso: iTemp2 = 10; break;
                    case Beaver.Forms.Generell.eMetroColors.PowderRed: iTemp2 = 11; break;
                    case Beaver.Forms.Generell.eMetroColors.BlueishBrown: iTemp2 = 12; break;
                    case Beaver.Forms.Generell.eMetroColors.SilverGreen: iTemp2 = 13; break;
                    case Beaver.Forms.Generell.eMetroColors.MaroonSilver: iTemp2 = 14; break;
                    case Beaver.Forms.Generell.eMetroColors.SkyGreen: iTemp2 = 15; break;
                    case Beaver.Forms.Generell.eMetroColors.DarkBrown: iTemp2 = 16; break;
                    case Beaver.Forms.Generell.eMetroColors.Latte: iTemp2 = 17; break;
                    case Beaver.Forms.Generell.eMetroColors.GrayOrange: iTemp2 = 18; break;
                    case Beaver.Forms.Generell.eMetroColors.EarlyRed: iTemp2 = 19; break;
                    case Beaver.Forms.Generell.eMetroColors.EarlyMaroon: iTemp2 = 20; break;
                    case Beaver.Forms.Generell.eMetroColors.EarlyOrange: iTemp2 = 21; break;
                    case Beaver.Forms.Generell.eMetroColors.SilverBlues: iTemp2 = 22; break;
                    case Beaver.Forms.Generell.eMetroColors.RetroBlue: iTemp2 = 23; break;
                    case Beaver.Forms.Generell.eMetroColors.LatteRed: iTemp2 = 24; break;
                    case Beaver.Forms.Generell.eMetroColors.LatteDarkSteel: iTemp2 = 25; break;
                    case Beaver.Forms.Generell.eMetroColors.SimplyBlue: iTemp2 = 26; break;
                    case Beaver.Forms.Generell.eMetroColors.WashedBlue: iTemp2 = 27; break;
                    case Beaver.Forms.Generell.eMetroColors.WashedWhite: iTemp2 = 28; break;
                    case Beaver.Forms.Generell.eMetroColors.NapaRed: iTemp2 = 29; break;
                    case Beaver.Forms.Generell.eMetroColors.Blue: iTemp2 = 30; break;
                    case Beaver.Forms.Generell.eMetroColors.Magenta: iTemp2 = 31; break;
                    case Beaver.Forms.Generell.eMetroColors.DarkBlue: iTemp2 = 32; break;
                    case Beaver.Forms.Generell.eMetroColors.Red: iTemp2 = 33; break;
                    case Beaver.Forms.Generell.eMetroColors.Green: iTemp2 = 34; break;
                }
                w.WriteElementString("MetroColor", iTemp2.ToString());

                // Button and combo box sizes share one encoding: 0 allway, 1 small, 2 middle, 3
                // big, 4 very big (buttons only).
                iTemp2 = -1;
                switch( mButtonSize ) {
                    case BeaverDll.eButtonSize.allway: default: iTemp2 = 0; break;
                    case BeaverDll.eButtonSize.small: iTemp2 = 1; break;
                    case BeaverDll.eButtonSize.middle: iTemp2 = 2; break;
                    case BeaverDll.eButtonSize.big: iTemp2 = 3; break;
                    case BeaverDll.eButtonSize.VeryBig: iTemp2 = 4; break;
                }
                w.WriteElementString( "ButtonSize", iTemp2.ToString() );
                iTemp2 = -1;
                switch( mComboBoxSize ) {
                    case BeaverDll.eButtonSize.allway: default: iTemp2 = 0; break;
                    case BeaverDll.eButtonSize.small: iTemp2 = 1; break;
                    case BeaverDll.eButtonSize.middle: iTemp2 = 2; break;
                    case BeaverDll.eButtonSize.big: iTemp2 = 3; break;
                }
                w.WriteElementString( "ComboBoxSize", iTemp2.ToString() );
                iTemp2 = -1;
                // 0 small, 1 big. Anything unknown is saved as 0.
                switch( mFontSize ) {
                    case BeaverDll.eFontSize.small: default: iTemp2 = 0; break;
                    case BeaverDll.eFontSize.big: iTemp2 = 1; break;
                }
                w.WriteElementString( "FontSize", iTemp2.ToString() );
                // Written as "True"/"False" because it is read back with bool.Parse.
                w.WriteElementString( "StartMaximised", mStartMaximides.ToString() );

                if (mPageBorder) {
                    iTemp = 1;
                } else {
                    iTemp = 0;
                }
                w.WriteElementString("PageBorder", iTemp.ToString());

                if (mTitleBlock) {
                    iTemp = 1;
                } else {
                    iTemp = 0;
                }
                w.WriteElementString("TitleBlock", iTemp.ToString());

                if (mLayoutView) {
                    iTemp = 1;
                } else {
                    iTemp = 0;
                }
                w.WriteElementString("Layout", iTemp.ToString());

                if (mWallViewInside) {
                    iTemp = 1;
                } else {
                    iTemp = 0;
                }
                w.WriteElementString("WallViewInside", iTemp.ToString());

                if (mUseColorFromMat) {
                    iTemp = 1;
                } else {
                    iTemp = 0;
                }
                w.WriteElementString("UseMatColor", iTemp.ToString());

                w.WriteElementString("VArranging2d", mbViewArrangingObjs2d.ToString());

                w.WriteEndElement();

                WriteBurrRafterParamXML( w );
                WriteThroatRafterParamXML( w );
                WritePlankParamXML( w );
                WriteApertureParamXML( w );
                WriteAuxLineColor( w );
                WriteColor( w, "BattenGridColor", mRoofPropertiesDlg.mBattenGridColor );
                WriteColor( w, "TileGridColor", mRoofPropertiesDlg.mTileGridColor );
                WriteColor( w, "HalfTileGridColor", mRoofPropertiesDlg.mHalfTileGridColor );
                WriteColor( w, "LineEavesPointColor", mRoofPropertiesDlg.mLineEavesPointColor );
                WriteProgSettingsColor( w );
                WriteProjectDataDlg( w );

                //WallAssistent
                w.WriteStartElement( "WallProperties" );
                w.WriteElementString( "Height", mWallPropertiesDlg.mdHeight.ToString() );
                w.WriteElementString( "Width", mWallPropertiesDlg.mdWidth.ToString() );
                w.WriteElementString( "Thick", mWallPropertiesDlg.mdThick.ToString() );
                w.WriteEndElement();

                //Support Hight Rafter
                w.WriteStartElement( "OffsetSupportHightRafter" );
                // The offset is an attribute and the type is a child element. The reader looks for
                // each one in that same form.
                w.WriteAttributeString( "OffsetSupHight", mdOffsetSupportHightRafter.ToString() );
                int nOffTyp = -1;
                switch (meOffsetSupportHightRafter)
                {
                    // 0 rightangle, 1 lotangle. Values other than lotangle are saved as 0.
                    case Beaver.Forms.Roof.eOffsetSupportHight.rightangle: default: nOffTyp = 0; break;
                    case Beaver.Forms.Roof.eOffsetSupportHight.lotangle: nOffTyp = 1; break;
                }
                w.WriteElementString("OffsetSupHightTyp", nOffTyp.ToString());
                w.WriteEndElement();

                w.WriteEndElement();
                //***************************************************************

                //MasterParam
                w.WriteStartElement( "MasterImport" );
                // iTemp is computed before the CollarRafter element starts and is used for its
                // WithBorings attribute.
                if( mMasterParam.CollarRafterWithBorings ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }

                //CollarRafter
                w.WriteStartElement( "CollarRafter" );
                w.WriteAttributeString( "WithBorings", iTemp.ToString() );
                w.WriteAttributeString( "DiameterBoring", mMasterParam.CollarRafterDiameterBoring.ToString() );
                w.WriteAttributeString( "minWidth", mMasterParam.CollarRafterMinWidth.ToString() );
                w.WriteAttributeString( "minThickness", mMasterParam.CollarRafterMinThickness.ToString() );
                w.WriteEndElement();

                //CollarPurlin
                if( mMasterParam.CollarPurlinWithBorings ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteStartElement( "CollarPurlin" );
                w.WriteAttributeString( "DiameterBoring", mMasterParam.CollarPurlinDiameterBoring.ToString() );
                w.WriteAttributeString( "WithBorings", iTemp.ToString() );
                w.WriteEndElement();

                //RidgeScarph
                if( mMasterParam.RidgeScarphWithBorings ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteStartElement( "RidgeScarph" );
                w.WriteAttributeString( "WithBorings", iTemp.ToString() );
                w.WriteAttributeString( "DiameterBoring", mMasterParam.RidgeScarphDiameterBoring.ToString() );
                w.WriteAttributeString( "LeftRight", mMasterParam.RidgeScarphLeftRight.ToString() );
                w.WriteEndElement();

                //Kerfs
                w.WriteStartElement( "Kerfs" );
                if( mMasterParam.KerfsWithBorings ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteAttributeString( "WithBorings", iTemp.ToString() );
                if( mMasterParam.KerfsAusrissfrei ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteAttributeString( "KerfsARF", iTemp.ToString() );
                w.WriteAttributeString( "UnlimitPurlinWidthKerfs", mMasterParam.UnlimitPurlinWidthForKerfs.ToString() );
                w.WriteAttributeString( "UnlimitPurlinWidthJackRafterKerfs", mMasterParam.UnlimitPurlinWidthJackRafterKerfs.ToString() );
                w.WriteEndElement();

                //Marking
                if( mMasterParam.MarkingAsKerf ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteStartElement( "Marking" );
                w.WriteAttributeString( "MarkingAsKerf", iTemp.ToString() );
                w.WriteEndElement();

                //ProjectingEdge
                w.WriteStartElement( "ProjectingEdge" );
                w.WriteAttributeString( "DiameterBoring", mMasterParam.ProjectingEdgeDiameterBoring.ToString() );
                w.WriteAttributeString( "DistanceBoringBottom", mMasterParam.ProjectingEdgeDistanceBoringBottom.ToString() );
                w.WriteAttributeString( "DistanceBoringTop", mMasterParam.ProjectingEdgeDistanceBoringTop.ToString() );
                w.WriteEndElement();

                //Material
                w.WriteStartElement( "Material" );
                w.WriteAttributeString( "Timber", mMasterParam.MaterialTimber );
                w.WriteEndElement();

                w.WriteEndElement();
                //***************************************************************
                
                w.WriteEndElement();
                // Closes any elements that are still open and ends the document before flushing.
                w.WriteEndDocument();
                w.Flush();
                bRet = true;
            }
            catch( Exception ex ) {
                AddError( ex );
                bRet = false;
            }
            finally {
                // The writer is closed even after a failure. Whatever was already written stays in
                // the file.
                if( w != null ) {
                    w.Close();
                }
            }

            return bRet;
        }
        //**********************************************************************
        public void ReadParaXml( string Path )
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load( Path );
            System.Xml.XmlNode paramNode = doc.SelectSingleNode( "ProjInfoParam" );
            if( paramNode == null ) return;
            System.Xml.XmlNode dataNode = paramNode.SelectSingleNode( "Data" );
            if( dataNode == null ) return;

            System.Xml.XmlAttributeCollection attributes = dataNode.Attributes;
            System.Xml.XmlNode tempNode = attributes.GetNamedItem( "projectname" );
            if( tempNode != null ) {
                mProjectDataDlg.mProName = tempNode.InnerText;
            }
            tempNode = attributes.GetNamedItem( "projectstrasse" );
            if( tempNode != null ) {
                mProjectDataDlg.mProStrasse = tempNode.InnerText;
            }
            tempNode = attributes.GetNamedItem( "projecthnr" );
            if( tempNode != null ) {
                mProjectDataDlg.mProHNr = tempNode.InnerText;
            }
            tempNode = attributes.GetNamedItem( "projectplz" );
            if( tempNode != null ) {
                mProjectDataDlg.mProPLZ = tempNode.InnerText;
            }
            tempNode = attributes.GetNamedItem( "projectort" );
            if( tempNode != null ) {
                mProjectDataDlg.mProOrt = tempNode.InnerText;
            }
            tempNode = attributes.GetNamedItem( "projectland" );
            if( tempNode != null ) {
                mProjectDataDlg.mProLand = tempNode.InnerText;
            }
            tempNode = attributes.GetNamedItem( "projectzusatz" );
            if( tempNode != null ) {
                mProjectDataDlg.mProZusatz = tempNode.InnerText;
            }
            tempNode = attributes.GetNamedItem( "projectremark" );
            if( tempNode != null ) {
                mProjectDataDlg.mProRem = tempNode.InnerText;
            }
        }
        //**********************************************************************
        public bool ReadXmlIni()
        {
            bool bRet = false;
            try {
                // The filter is cleared before loading. If the file lacks a FreeMeasureSettingsDlg
                // node, it stays empty instead of falling back to "All".
                mMeasureFilter.Clear();
                Beaver.Common.Roof.DefaultValuesRoof vRoof = new Beaver.Common.Roof.DefaultValuesRoof( this );

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load( iniFilePath );

                System.Xml.XmlNode rootNode = doc.SelectSingleNode( "DefaultValues" );
                if( rootNode != null ) {
                    //Language
                    System.Xml.XmlNode tempNode = rootNode.SelectSingleNode( "Language" );
                    if( tempNode != null ) {
                        mCultureName = tempNode.InnerText;
                    }

                    //HowToolBarPos
                    tempNode = rootNode.SelectSingleNode( "HowToolBarPos" );
                    // Expects "X;Y". A value without ';' or with non-integer parts throws, and
                    // that ends the whole read here.
                    if( tempNode != null ) {
                        string[] sPos = tempNode.InnerText.Split( ';' );
                        mHowToolBarPos = new System.Drawing.Point( int.Parse( sPos[0] ), int.Parse( sPos[1] ) );
                    }

                    //StartRoofAs
                    tempNode = rootNode.SelectSingleNode( "StartRoofAs" );
                    if( tempNode != null ) {
                        // Any text other than "0" counts as true, including "1", "True" or an
                        // empty element.
                        mStartRoofAs = tempNode.InnerText != "0";
                    }

                    //StartStoreyAs
                    tempNode = rootNode.SelectSingleNode( "StartStoreyAs" );
                    if( tempNode != null ) {
                        mStartStoreyAs = tempNode.InnerText != "0";
                    }

                    //CreateBasePlate
                    tempNode = rootNode.SelectSingleNode( "CreateBasePlate" );
                    if( tempNode != null ) {
                        mCreateBasePlate = tempNode.InnerText != "0";
                    }

                    //CreateGroundPlate
                    tempNode = rootNode.SelectSingleNode( "CreGrdPlate" );
                    if( tempNode != null ) {
                        mCreateGroundPlate = tempNode.InnerText != "0";
                    }

                    //PDF Drucker
                    tempNode = rootNode.SelectSingleNode( "PdfPrinter" );
                    if( tempNode != null ) {
                        mStandardPdfPrinter = tempNode.InnerText;
                    }
                    tempNode = rootNode.SelectSingleNode( "ShowInnovations" );
                    if( tempNode != null ) {
                        // bool.Parse accepts only "True"/"False" in any case. "1" or "0" throw and
                        // abort the read.
                        mShowInnovations = bool.Parse( tempNode.InnerText );
                    }

                    //***************************************************************
                    // last used Dialogs
                    System.Xml.XmlNode nodeDialogs = rootNode.SelectSingleNode( "Dialogs" );
                    if( nodeDialogs != null ) {
                        //TrimComponent
                        System.Xml.XmlNode nodeDlg = nodeDialogs.SelectSingleNode( "TrimComponent" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "AddCut" );
                            if( tempNode != null ) {
                                mTrimComponentDlg.mbAddCut = ToBool( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "ExtraLen" );
                            if( tempNode != null ) {
                                mTrimComponentDlg.mdZugabe = ToDouble( tempNode.InnerText );
                            }
                        }

                        //insert group
                        nodeDlg = nodeDialogs.SelectSingleNode( "LastElement" );
                        // Both the FindNode check and the null check must pass before the path is
                        // taken.
                        if( nodeDlg != null && new XmlReadHelper( nodeDlg ).FindNode( "Path" ) ) {
                            tempNode = nodeDlg.SelectSingleNode( "Path" );
                            if( tempNode != null ) {
                                mInsertGroupDlg.mElePath = tempNode.InnerText;
                            }
                        }

                        //last settings for print opts
                        ReadPrintOptsSettings( nodeDialogs );

                        nodeDlg = nodeDialogs.SelectSingleNode( "SavedPath" );
                        if( nodeDlg != null ) {
                            ReadXMLLineSTRING( nodeDlg, ref mRaltaLiaOpenPath, "RaltaLiaOpenPath" );
                            tempNode = nodeDlg.SelectSingleNode( "UseNewExplorer" );
                            if( tempNode != null ) {
                                // bool.Parse here; see the rule at ShowInnovations.
                                mUseNewExplorer = bool.Parse( tempNode.InnerText );
                            }
                            ReadXMLLineSTRING( nodeDlg, ref mRaltaLiaSavePath, "RaltaLiaSavePath" );
                            ReadXMLLineSTRING( nodeDlg, ref mRaltaLiaSaveAsPath, "RaltaLiaSaveAsPath" );
                            ReadXMLLineSTRING( nodeDlg, ref mRaltaLiaImpAbbPath, "RaltaLiaImpAbbPath" );
                            ReadXMLLineSTRING( nodeDlg, ref mRaltaLiaImpHrbPath, "RaltaLiaImpHrbPath" );
                            ReadXMLLineSTRING( nodeDlg, ref mMachineSavePath, "MachineSavePath" );
                            tempNode = nodeDlg.SelectSingleNode( "MachineProgrammPath" );
                            // WupPath is read only when MachineProgrammPath is present in the same
                            // node.
                            if( tempNode != null ) {
                                mMachineProgrammPath = tempNode.InnerText;
                                ReadXMLLineSTRING( nodeDlg, ref mWupProgramPath, "WupPath" );
                            }
                            ReadXMLLineSTRING( nodeDlg, ref mRaltaLiaExportEMF, "RaltaLiaExportEMF" );
                            ReadXMLLineSTRING( nodeDlg, ref mRaltaLiaExportMB, "RaltaLiaExportMB" );
                            ReadXMLLineSTRING( nodeDlg, ref mPlaningProgPath, "PlanProgPath" );
                        }

                        //Select Length Measure Unit
                        nodeDlg = nodeDialogs.SelectSingleNode( "SelectLengthUnitDlg" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "LengthUnitIn" );
                            if( tempNode != null ) {
                                // These enum values are stored as plain integers. An unparsable
                                // value becomes 0 through ToInt.
                                mSelectLengthUnitDlg.mLengthUnitIn = (DoubleEdit.eLengthUnit)ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DecimalsIn" );
                            if( tempNode != null ) {
                                mSelectLengthUnitDlg.mDecimalsIn = ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "AngleUnitIn" );
                            if( tempNode != null ) {
                                mSelectLengthUnitDlg.mAngleUnitIn = (DoubleEdit.eAngleUnit)ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DecimalsAngIn" );
                            if( tempNode != null ) {
                                mSelectLengthUnitDlg.mDecimalsAngIn = ToInt( tempNode.InnerText );
                            }
                        }

                        //Free measure settings
                        nodeDlg = nodeDialogs.SelectSingleNode( "FreeMeasureSettingsDlg" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "TextItem" );
                            if( tempNode != null ) {
                                // The int is narrowed to a byte, so only 0 to 255 keep their
                                // value.
                                mFreeMeasureSettingsDlg.mTextItem = (byte)ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "PenItem" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mPenItem = (byte)ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "Color" );
                            if( tempNode != null ) {
                                // int.Parse throws on bad text, unlike ToInt which returns 0.
                                mFreeMeasureSettingsDlg.miColor = int.Parse( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "ArchitectMeasure" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mPara.mArchitectMeasure = ToBool( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "MeasureEdge" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mMeasureEdge = (BeaverDll.eMeasureEdges)ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "MeasureChainType" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mPara.mMeasureChainType = (BeaverDll.eMeasureTypes)ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DottedRelationLine" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mDottedRelationLine = ToBool( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "LineDistance" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mLineDistance = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "MeasureUnit" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mPara.mMeasureUnit = (BeaverDll.eMeasureUnit)ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DecInchFoot" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot = ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "ShowUnit" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mPara.mShowUnit = ToBool( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DecimalPlaces" );
                            if( tempNode != null ) {
                                mFreeMeasureSettingsDlg.mPara.mDecimalPlaces = ToInt( tempNode.InnerText );
                            }
                            // Rebuilds the measure filter from the flags in this same node.
                            ReadXmlMeasureFilter( nodeDlg );
                        }

                        //RoofAreaComputeDlg
                        nodeDlg = nodeDialogs.SelectSingleNode( "RoofAreaComputeDlg" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "Unplaned_OverhangEave" );
                            if( tempNode != null ) {
                                mRoofAreaComputeDlg.mUnplaned_OverhangEave = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "Unplaned_OverhangVerge" );
                            if( tempNode != null ) {
                                mRoofAreaComputeDlg.mUnplaned_OverhangVerge = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "Tile_OverhangEave" );
                            if( tempNode != null ) {
                                mRoofAreaComputeDlg.mTile_OverhangEave = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "Tile_OverhangVerge" );
                            if( tempNode != null ) {
                                mRoofAreaComputeDlg.mTile_OverhangVerge = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "Iso_OverhangEave" );
                            if( tempNode != null ) {
                                mRoofAreaComputeDlg.mIso_OverhangEave = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "Iso_OverhangVerge" );
                            if( tempNode != null ) {
                                mRoofAreaComputeDlg.mIso_OverhangVerge = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "EndboardWidth" );
                            if( tempNode != null ) {
                                mRoofAreaComputeDlg.mEndboardWidth = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "EndboardThick" );
                            if( tempNode != null ) {
                                mRoofAreaComputeDlg.mEndboardThick = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "CreateEaveboards" );
                            if( tempNode != null ) {
                                mRoofAreaComputeDlg.mCreateEaveBoards = ToBool( tempNode.InnerText );
                            }
                        }

                        //KerfFree
                        nodeDlg = nodeDialogs.SelectSingleNode( "KerfFree" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "SuppDis" );
                            if( tempNode != null ) {
                                mKerfFreeDlg.mdSuppDistance = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "BorderDis" );
                            if( tempNode != null ) {
                                mKerfFreeDlg.mdBorderDistance = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "BorderDis2" );
                            if( tempNode != null ) {
                                mKerfFreeDlg.mdBorderDistance2 = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "PurlinWidthUnlimited" );
                            if( tempNode != null ) {
                                mKerfFreeDlg.mPurlinWidthUnlimited = ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "WithBoring" );
                            if( tempNode != null ) {
                                mKerfFreeDlg.mWithBoring = ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "AusrissFrei" );
                            if( tempNode != null ) {
                                mKerfFreeDlg.mAusrissFrei = ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "Freistich" );
                            if( tempNode != null ) {
                                mKerfFreeDlg.mFreistich = ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "WithMarking" );
                            if( tempNode != null ) {
                                mKerfFreeDlg.mbMarking = ToBool( tempNode.InnerText );
                            }
                        }

                        //SectionalDrawing
                        nodeDlg = nodeDialogs.SelectSingleNode( "SectionalDrawing" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "DepthUnlimited" );
                            if( tempNode != null ) {
                                mSectionalDrawingDlg.mDepthUnlimited = ToBool( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "OffsetCM" );
                            if( tempNode != null ) {
                                mSectionalDrawingDlg.mOffsetCM = ToDouble( tempNode.InnerText );
                            }
                        }

                        //InsertSteelComponent
                        nodeDlg = nodeDialogs.SelectSingleNode( "InsertSteelComponent" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "SteelCompTyp" );
                            if( tempNode != null ) {
                                mInsertSteelCompDlg.miMashineNumber = ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "SteelCompWidth" );
                            if( tempNode != null ) {
                                mInsertSteelCompDlg.mdWidth = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "SteelCompHeight" );
                            if( tempNode != null ) {
                                mInsertSteelCompDlg.mdHeight = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "SteelCompTypeName" );
                            if( tempNode != null ) {
                                mInsertSteelCompDlg.msSteelTypeName = tempNode.InnerText;
                            }
                            tempNode = nodeDlg.SelectSingleNode( "SteelCompSizeName" );
                            if( tempNode != null ) {
                                mInsertSteelCompDlg.msSteelSizeName = tempNode.InnerText;
                            }
                            tempNode = nodeDlg.SelectSingleNode( "SteelCompMatName" );
                            if( tempNode != null ) {
                                mInsertSteelCompDlg.msMaterialName = tempNode.InnerText;
                            }
                        }

                        //TrimToSteelComp
                        nodeDlg = nodeDialogs.SelectSingleNode( "TrimToSteelComp" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "GapBar" );
                            if( tempNode != null ) {
                                mTrimToSteelCompDlg.mdDistToBar = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "GapFlansh" );
                            if( tempNode != null ) {
                                mTrimToSteelCompDlg.mdDistToFlansh = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "GapFlanshTop" );
                            if( tempNode != null ) {
                                mTrimToSteelCompDlg.mdDistToFlaTop = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "GapFlanshBot" );
                            if( tempNode != null ) {
                                mTrimToSteelCompDlg.mdDistToFlaBot = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "GapRadius" );
                            if( tempNode != null ) {
                                mTrimToSteelCompDlg.mdDistToRadius = ToDouble( tempNode.InnerText );
                            }
                        }

                        //CatchSettings
                        nodeDlg = nodeDialogs.SelectSingleNode( "CatchSetting" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "Radius" );
                            if( tempNode != null ) {
                                mCatchSettingsDlg.mRadius = ToInt( tempNode.InnerText );
                            }
                        }

                        //Segms
                        nodeDlg = nodeDialogs.SelectSingleNode( "Segms" );
                        if( nodeDlg != null ) {
                            // ReadXMLLineINT keeps the current value when the element is missing.
                            ReadXMLLineINT( nodeDlg, ref mSegmentsCross, "AS_CR" );
                            ReadXMLLineINT( nodeDlg, ref mSegmentsRArch, "AS_RA" );
                        }

                        //AutoSave
                        nodeDlg = nodeDialogs.SelectSingleNode( "AutoSave" );
                        if( nodeDlg != null ) {
                            ReadAutoSave( nodeDlg );
                        }

                        //CreateGridDlg
                        nodeDlg = nodeDialogs.SelectSingleNode( "CreateGridDlg" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "DistanceVertical" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mDisVert = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "CountX" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mCntX = ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DistanceX" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mDisX = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DistanceX1" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mDisX1 = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DistanceX2" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mDisX2 = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "CountY" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mCntY = ToInt( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DistanceY" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mDisY = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DistanceY1" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mDisY1 = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "DistanceY2" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mDisY2 = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "PlacingTypX" );
                            if( tempNode != null ) {
                                mCreateGridDlg.mPlacingTypX = ToInt( tempNode.InnerText );
                            }
                        }

                        //GridTileSpacings
                        if( vRoof != null ) {
                            vRoof.ReadGridTileSpacing( nodeDialogs );
                        }

                        //DisplaySelection
                        ReadXmlDisplay( nodeDialogs.SelectSingleNode( "DisplaySelection" ) );
                        ReadXmlAuxLineColor( nodeDialogs.SelectSingleNode( "AuxLineColor" ) );

                        // Reset before each call, so a colour that fails to read does not carry
                        // over to the next one. The target is assigned only when ReadXmlColor
                        // returns true.
                        System.Drawing.Color color = System.Drawing.Color.Empty;
                        if( ReadXmlColor( nodeDialogs.SelectSingleNode( "BattenGridColor" ), ref color ) ) {
                            mRoofPropertiesDlg.mBattenGridColor = color;
                        }
                        color = System.Drawing.Color.Empty;
                        if( ReadXmlColor( nodeDialogs.SelectSingleNode( "TileGridColor" ), ref color ) ) {
                            mRoofPropertiesDlg.mTileGridColor = color;
                        }
                        color = System.Drawing.Color.Empty;
                        if( ReadXmlColor( nodeDialogs.SelectSingleNode( "HalfTileGridColor" ), ref color ) ) {
                            mRoofPropertiesDlg.mHalfTileGridColor = color;
                        }
                        color = System.Drawing.Color.Empty;
                        if( ReadXmlColor( nodeDialogs.SelectSingleNode( "LineEavesPointColor" ), ref color ) ) {
                            mRoofPropertiesDlg.mLineEavesPointColor = color;
                        }

                        //WallAssistent
                        nodeDlg = nodeDialogs.SelectSingleNode( "WallProperties" );
                        if( nodeDlg != null ) {
                            tempNode = nodeDlg.SelectSingleNode( "Height" );
                            if( tempNode != null ) {
                                mWallPropertiesDlg.mdHeight = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "Width" );
                            if( tempNode != null ) {
                                mWallPropertiesDlg.mdWidth = ToDouble( tempNode.InnerText );
                            }
                            tempNode = nodeDlg.SelectSingleNode( "Thick" );
                            if( tempNode != null ) {
                                mWallPropertiesDlg.mdThick = ToDouble( tempNode.InnerText );
                            }
                        }

                        ReadXmlProgSettingsColor( nodeDialogs.SelectSingleNode( "ProgSettingsColor" ) );
                        ReadXmlProjectData( nodeDialogs.SelectSingleNode( "ProjectDataDlg" ) );

                        nodeDlg = nodeDialogs.SelectSingleNode( "Plank" );
                        if( nodeDlg != null ) {
                            ReadPlankParamXml( nodeDlg );
                        }
                        nodeDlg = nodeDialogs.SelectSingleNode( "ThroatRafter" );
                        if( nodeDlg != null ) {
                            ReadThroatParamXml( nodeDlg );
                        }
                        nodeDlg = nodeDialogs.SelectSingleNode( "BurrRafter" );
                        if( nodeDlg != null ) {
                            ReadBurrParamXml( nodeDlg );
                        }
                        nodeDlg = nodeDialogs.SelectSingleNode( "ApertureParam" );
                        if( nodeDlg != null ) {
                            ReadEditApertureParamXml( nodeDlg );
                        }

                        //MasterParam
                        System.Xml.XmlNode nodeMaster = rootNode.SelectSingleNode( "MasterImport" );
                        if( nodeMaster != null ) {
                            System.Xml.XmlAttributeCollection attributes;

                            //CollarRafter
                            nodeDlg = nodeMaster.SelectSingleNode( "CollarRafter" );
                            if( nodeDlg != null ) {
                                attributes = nodeDlg.Attributes;
                                tempNode = attributes.GetNamedItem( "WithBorings" );
                                if( tempNode != null ) {
                                    // These were written as "1"/"0" or "True"/"False", and ToBool
                                    // accepts both.
                                    mMasterParam.CollarRafterWithBorings = ToBool( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "DiameterBoring" );
                                if( tempNode != null ) {
                                    mMasterParam.CollarRafterDiameterBoring = ToDouble( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "minWidth" );
                                if( tempNode != null ) {
                                    mMasterParam.CollarRafterMinWidth = ToDouble( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "minThickness" );
                                if( tempNode != null ) {
                                    mMasterParam.CollarRafterMinThickness = ToDouble( tempNode.InnerText );
                                }
                            }

                            //CollarPurlin
                            nodeDlg = nodeMaster.SelectSingleNode( "CollarPurlin" );
                            if( nodeDlg != null ) {
                                attributes = nodeDlg.Attributes;
                                tempNode = attributes.GetNamedItem( "WithBorings" );
                                if( tempNode != null ) {
                                    mMasterParam.CollarPurlinWithBorings = ToBool( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "DiameterBoring" );
                                if( tempNode != null ) {
                                    mMasterParam.CollarPurlinDiameterBoring = ToDouble( tempNode.InnerText );
                                }
                            }

                            //RidgeScarph
                            nodeDlg = nodeMaster.SelectSingleNode( "RidgeScarph" );
                            if( nodeDlg != null ) {
                                attributes = nodeDlg.Attributes;
                                tempNode = attributes.GetNamedItem( "WithBorings" );
                                if( tempNode != null ) {
                                    mMasterParam.RidgeScarphWithBorings = ToBool( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "DiameterBoring" );
                                if( tempNode != null ) {
                                    mMasterParam.RidgeScarphDiameterBoring = ToDouble( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "LeftRight" );
                                if( tempNode != null ) {
                                    mMasterParam.RidgeScarphLeftRight = ToInt( tempNode.InnerText );
                                }
                            }

                            //Kerfs
                            nodeDlg = nodeMaster.SelectSingleNode( "Kerfs" );
                            if( nodeDlg != null ) {
                                attributes = nodeDlg.Attributes;
                                tempNode = attributes.GetNamedItem( "WithBorings" );
                                if( tempNode != null ) {
                                    mMasterParam.KerfsWithBorings = ToBool( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "KerfsARF" );
                                if( tempNode != null ) {
                                    mMasterParam.KerfsAusrissfrei = ToBool( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "UnlimitPurlinWidthKerfs" );
                                if( tempNode != null ) {
                                    mMasterParam.UnlimitPurlinWidthForKerfs = ToBool( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "UnlimitPurlinWidthJackRafterKerfs" );
                                if( tempNode != null ) {
                                    mMasterParam.UnlimitPurlinWidthJackRafterKerfs = ToBool( tempNode.InnerText );
                                }
                            }

                            //Marking
                            nodeDlg = nodeMaster.SelectSingleNode( "Marking" );
                            if( nodeDlg != null ) {
                                tempNode = nodeDlg.Attributes.GetNamedItem( "MarkingAsKerf" );
                                if( tempNode != null ) {
                                    mMasterParam.MarkingAsKerf = ToBool( tempNode.InnerText );
                                }
                            }

                            //ProjectingEdge
                            nodeDlg = nodeMaster.SelectSingleNode( "ProjectingEdge" );
                            if( nodeDlg != null ) {
                                attributes = nodeDlg.Attributes;
                                tempNode = attributes.GetNamedItem( "DiameterBoring" );
                                if( tempNode != null ) {
                                    mMasterParam.ProjectingEdgeDiameterBoring = ToDouble( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "DistanceBoringBottom" );
                                if( tempNode != null ) {
                                    mMasterParam.ProjectingEdgeDistanceBoringBottom = ToDouble( tempNode.InnerText );
                                }
                                tempNode = attributes.GetNamedItem( "DistanceBoringTop" );
                                if( tempNode != null ) {
                                    mMasterParam.ProjectingEdgeDistanceBoringTop = ToDouble( tempNode.InnerText );
                                }
                            }

                            //Material
                            nodeDlg = nodeMaster.SelectSingleNode( "Material" );
                            if( nodeDlg != null ) {
                                tempNode = nodeDlg.Attributes.GetNamedItem( "Timber" );
                                if( tempNode != null ) {
                                    mMasterParam.MaterialTimber = tempNode.InnerText;
                                }
                            }

                            //Support Hight Rafter
                            nodeDlg = nodeDialogs.SelectSingleNode( "OffsetSupportHightRafter" );
                            if( nodeDlg != null ) {
                                tempNode = nodeDlg.Attributes.GetNamedItem( "OffsetSupHight" );
                                if( tempNode != null ) {
                                    mdOffsetSupportHightRafter = ToDouble( tempNode.InnerText );
                                }
                                tempNode = nodeDlg.SelectSingleNode( "OffsetSupHightTyp" );
                                if( tempNode != null ) {
                                    // 1 is lotangle. Any other number, including a failed parse
                                    // that gives 0, is rightangle.
                                    switch( ToInt( tempNode.InnerText ) ) {
                                        case 1: meOffsetSupportHightRafter = Beaver.Forms.Roof.eOffsetSupportHight.lotangle; break;
                                        default: meOffsetSupportHightRafter = Beaver.Forms.Roof.eOffsetSupportHight.rightangle; break;
                                    }
                                }
                            }
                        }
                    }
                }
                bRet = true;
            }
            catch( Exception ex ) {
                AddError( ex );
                return false;
            }
            return bRet;
        }
        //*********************************************************************
        public System.Drawing.Size ButtonSize {
            get {
                switch( mButtonSize ) {
                    case BeaverDll.eButtonSize.allway:
                        return new System.Drawing.Size( 16, 16 );
                    case BeaverDll.eButtonSize.small:
                        return new System.Drawing.Size( 24, 24 );
                    case BeaverDll.eButtonSize.middle:
                        return new System.Drawing.Size( 32, 32 );
                    case BeaverDll.eButtonSize.big:
                        return new System.Drawing.Size( 48, 48 );
                    case BeaverDll.eButtonSize.VeryBig:
                        return new System.Drawing.Size( 62, 62 );
                    default:
                        return new System.Drawing.Size( 0, 0 );
                }
            }
        }
        /// <summary>
        /// Maps the stored colour choice to the matching DotNetBar Metro colour parameters. Unknown
        /// values give Default.
        /// </summary>
        public DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters MetroColor {
            get {
                switch (mMetroColor) {
                    case Beaver.Forms.Generell.eMetroColors.Default: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Default;
                    case Beaver.Forms.Generell.eMetroColors.Brown: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Brown;
                    case Beaver.Forms.Generell.eMetroColors.DarkRed: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.DarkRed;
                    case Beaver.Forms.Generell.eMetroColors.Orange: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Orange;
                    case Beaver.Forms.Generell.eMetroColors.BlackMaroon: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.BlackMaroon;
                    case Beaver.Forms.Generell.eMetroColors.BlackSky: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.BlackSky;
                    case Beaver.Forms.Generell.eMetroColors.BlackClouds: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.BlackClouds;
                    case Beaver.Forms.Generell.eMetroColors.BlackLilac: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.BlackLilac;
                    case Beaver.Forms.Generell.eMetroColors.Bordeaux: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Bordeaux;
                    case Beaver.Forms.Generell.eMetroColors.Rust: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Rust;
                    case Beaver.Forms.Generell.eMetroColors.Espresso: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Espresso;
                    case Beaver.Forms.Generell.eMetroColors.PowderRed: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.PowderRed;
                    case Beaver.Forms.Generell.eMetroColors.BlueishBrown: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.BlueishBrown;
                    case Beaver.Forms.Generell.eMetroColors.SilverGreen: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.SilverGreen;
                    case Beaver.Forms.Generell.eMetroColors.MaroonSilver: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.MaroonSilver;
                    case Beaver.Forms.Generell.eMetroColors.SkyGreen: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.SkyGreen;
                    case Beaver.Forms.Generell.eMetroColors.DarkBrown: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.DarkBrown;
                    case Beaver.Forms.Generell.eMetroColors.Latte: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Latte;
                    case Beaver.Forms.Generell.eMetroColors.GrayOrange: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.GrayOrange;
                    case Beaver.Forms.Generell.eMetroColors.EarlyRed: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.EarlyRed;
                    case Beaver.Forms.Generell.eMetroColors.EarlyMaroon: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.EarlyMaroon;
                    case Beaver.Forms.Generell.eMetroColors.EarlyOrange: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.EarlyOrange;
                    case Beaver.Forms.Generell.eMetroColors.SilverBlues: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.SilverBlues;
                    case Beaver.Forms.Generell.eMetroColors.RetroBlue: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.RetroBlue;
                    case Beaver.Forms.Generell.eMetroColors.LatteRed: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.LatteRed;
                    case Beaver.Forms.Generell.eMetroColors.LatteDarkSteel: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.LatteDarkSteel;
                    case Beaver.Forms.Generell.eMetroColors.SimplyBlue: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.SimplyBlue;
                    case Beaver.Forms.Generell.eMetroColors.WashedBlue: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.WashedBlue;
                    case Beaver.Forms.Generell.eMetroColors.WashedWhite: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.WashedWhite;
                    case Beaver.Forms.Generell.eMetroColors.NapaRed: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.NapaRed;
                    case Beaver.Forms.Generell.eMetroColors.Blue: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Blue;
                    case Beaver.Forms.Generell.eMetroColors.Magenta: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Magenta;
                    case Beaver.Forms.Generell.eMetroColors.DarkBlue: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.DarkBlue;
                    case Beaver.Forms.Generell.eMetroColors.Red: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Red;
                    case Beaver.Forms.Generell.eMetroColors.Green: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Green;
                    default: return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Default;
                }
            }
        }
        /// <summary>
        /// Each read builds a new Font object, so callers own the returned font.
        /// </summary>
        public System.Drawing.Font Font {
            get {
                switch( mFontSize ) {
                    case BeaverDll.eFontSize.small:
                        // small and big use Document units. The default case uses World units at
                        // size 35.
                        return new System.Drawing.Font( "Microsoft Sans Serif", 35, System.Drawing.GraphicsUnit.Document );
                    case BeaverDll.eFontSize.big:
                        return new System.Drawing.Font( "Microsoft Sans Serif", 50, System.Drawing.GraphicsUnit.Document );
                    default:
                        return new System.Drawing.Font( "Microsoft Sans Serif", 35, System.Drawing.GraphicsUnit.World );
                }

            }
        }

        //***********************************************************************
        public static double ToDouble( string cVal ) {
            try {
                double val = Globals.GetDoubleOfString( cVal );
                return val;
            }
            catch( Exception e ) {
                AddError( e );
            }
            return 0;
        }
        //***********************************************************************
        public static int ToInt( string cVal ) {
            try {
                return Convert.ToInt32( cVal );
            }
            catch( Exception e ) {
                AddError( e );
            }
            return 0;
        }
        //***********************************************************************
        public static bool ToBool( string cVal ) {
            if( String.Compare( cVal, "1", false ) == 0 )
                return true;

            if( String.Compare( cVal, "true", true ) == 0 )
                return true;
            return false;
        }

        //*********************************************************************
        public static bool IntToBool( int num ) {
            if( num == 0 ) {
                return false;
            }
            return true;
        }
        //*********************************************************************
        public static int BoolToInt( bool b ) {
            int i = 0;
            if( b ) {
                i = 1;
            }
            return i;
        }
        #region private methods
        //**********************************************************************
        private void ReadThroatParamXml( System.Xml.XmlNode nodeThroatDlg ) {
            // read Throat Rafter Para
            if( nodeThroatDlg != null ) {
                ReadXMLLineBOOL( nodeThroatDlg, ref mThroatDlg.mGMove, "ThroatBasicShift" );
                ReadXMLLineDOUBLE( nodeThroatDlg, ref mThroatDlg.mSize.Y, "ThroatHeight" );
                ReadXMLLineDOUBLE( nodeThroatDlg, ref mThroatDlg.mSize.X, "ThroatSpread" );
                ReadXMLLineBOOL( nodeThroatDlg, ref mThroatDlg.mBotGroove, "ThroatTrimDown" );
            }

        }
        //**********************************************************************
        private void ReadPlankParamXml( System.Xml.XmlNode nodePlankDlg ) {
            // read Plank Para
            if( nodePlankDlg != null ) {
                // The element name comes from SRoof.CutAlong and must be the same constant the
                // writer uses.
                ReadXMLLineBOOL( nodePlankDlg, ref mPlankDlg.mCutAlong, SRoof.CutAlong );
                ReadXMLLineDOUBLE( nodePlankDlg, ref mPlankDlg.mEditionHeight, "EditionHeight" );
                ReadXMLLineDOUBLE( nodePlankDlg, ref mPlankDlg.mSpread, "Spread" );
                ReadXMLLineDOUBLE( nodePlankDlg, ref mPlankDlg.mThickness, "Thickness" );
            }
        }
        //**********************************************************************
        private void ReadBurrParamXml( System.Xml.XmlNode nodeBurrDlg ) {
            // read Burr Rafter Para
            if( nodeBurrDlg != null ) {
                ReadXMLLineBOOL( nodeBurrDlg, ref mBurrDlg.mGMove, "BurrBasicShift" );
                ReadXMLLineDOUBLE( nodeBurrDlg, ref mBurrDlg.mSize.Y, "BurrHeight" );
                ReadXMLLineDOUBLE( nodeBurrDlg, ref mBurrDlg.mSize.X, "BurrSpread" );
                ReadXMLLineBOOL( nodeBurrDlg, ref mBurrDlg.mBotGroove, "BurrTrimDown" );
            }
        }
        //**********************************************************************
        private void ReadEditApertureParamXml( System.Xml.XmlNode nodeApertureDlg ) {
            // read Aperture Para
            if( nodeApertureDlg != null ) {
                System.Xml.XmlNode tempNode = nodeApertureDlg.SelectSingleNode( "SlideWaySpread" );
                if( tempNode != null ) {
                    mEditApertureDlg.mSlideWayWidth = ToDouble( tempNode.InnerText );
                }
                tempNode = nodeApertureDlg.SelectSingleNode( "SlideWayThick" );
                if( tempNode != null ) {
                    mEditApertureDlg.mSlideWayHeight = ToDouble( tempNode.InnerText );
                }
                tempNode = nodeApertureDlg.SelectSingleNode( "ProjectedAbove" );
                if( tempNode != null ) {
                    mEditApertureDlg.mSlideTopOver = ToDouble( tempNode.InnerText );
                }
                tempNode = nodeApertureDlg.SelectSingleNode( "ProjectedDown" );
                if( tempNode != null ) {
                    mEditApertureDlg.mSlideBottomOver = ToDouble( tempNode.InnerText );
                }
                tempNode = nodeApertureDlg.SelectSingleNode( "SlideWayLeft" );
                if( tempNode != null ) {
                    mEditApertureDlg.mSlideWayLeft = ToBool( tempNode.InnerText );
                }
                tempNode = nodeApertureDlg.SelectSingleNode( "SlideWayRight" );
                if( tempNode != null ) {
                    mEditApertureDlg.mSlideWayRight = ToBool( tempNode.InnerText );
                }
            }
        }
        //**********************************************************************
        private void ReadXmlAuxLineColor( System.Xml.XmlNode nodeAuxLineColor ) {
            int iRed = 0;
            int iGreen = 0;
            int iBlue = 0;
            bool bOkRed = false;
            bool bOkGreen = false;
            bool bOkBlue = false;

            if( nodeAuxLineColor != null ) {
                XmlReadHelper readHelper = new XmlReadHelper( nodeAuxLineColor );
                if( readHelper.FindNode( "Color_R" ) ) {
                    bOkRed = true;
                    iRed = ToInt( nodeAuxLineColor.SelectSingleNode( "Color_R" ).InnerText );
                }
                if( readHelper.FindNode( "Color_G" ) ) {
                    bOkGreen = true;
                    iGreen = ToInt( nodeAuxLineColor.SelectSingleNode( "Color_G" ).InnerText );
                }
                if( readHelper.FindNode( "Color_B" ) ) {
                    bOkBlue = true;
                    iBlue = ToInt( nodeAuxLineColor.SelectSingleNode( "Color_B" ).InnerText );
                }

                if( (bOkRed & bOkGreen & bOkBlue) ) {
                    mAuxLineDefaultDlg.mColor = System.Drawing.Color.FromArgb( iRed, iGreen, iBlue );
                }

            }
        }
        //**********************************************************************
        private void ReadAutoSave( System.Xml.XmlNode nodeAS ) {
            if( nodeAS != null ) {
                System.Xml.XmlNode readNode = nodeAS.SelectSingleNode( "Save" );
                if( readNode != null ) {
                    mAutoSave = ToBool( readNode.InnerText );
                }
                readNode = nodeAS.SelectSingleNode( "SaveDlg" );
                if( readNode != null ) {
                    mShowQuerySaveDlg = ToBool( readNode.InnerText );
                }
                readNode = nodeAS.SelectSingleNode( "Interval" );
                if( readNode != null ) {
                    mTimeInterval = ToInt( readNode.InnerText );
                }
                readNode = nodeAS.SelectSingleNode( "MaxFile" );
                if( readNode != null ) {
                    mMaxFiles = ToInt( readNode.InnerText );
                }
            }
        }
        //**********************************************************************
        private bool ReadXmlColor( System.Xml.XmlNode nodeColor, ref System.Drawing.Color color ) {
            int iRed = 0;
            int iGreen = 0;
            int iBlue = 0;
            bool bOkRed = false;
            bool bOkGreen = false;
            bool bOkBlue = false;

            if( nodeColor != null ) {
                XmlReadHelper readHelper = new XmlReadHelper( nodeColor );
                if (readHelper.FindNode("Color_R")) {
                    bOkRed = true;
                    iRed = ToInt(nodeColor.SelectSingleNode("Color_R").InnerText);
                }
                if (readHelper.FindNode("Color_G")) {
                    bOkGreen = true;
                    iGreen = ToInt(nodeColor.SelectSingleNode("Color_G").InnerText);
                }
                if (readHelper.FindNode("Color_B")) {
                    bOkBlue = true;
                    iBlue = ToInt(nodeColor.SelectSingleNode("Color_B").InnerText);
                }

                if (bOkRed & bOkGreen & bOkBlue) {
                    color = System.Drawing.Color.FromArgb( iRed, iGreen, iBlue );
                    return true;
                }
            }
            return false;
        }
        //**********************************************************************
        private void ReadXmlProgSettingsColor( System.Xml.XmlNode nodeProgSettingsColor ) {
            int iRed = 0;
            int iGreen = 0;
            int iBlue = 0;
            bool bOkRed = false;
            bool bOkGreen = false;
            bool bOkBlue = false;

            if( nodeProgSettingsColor != null ) {
                XmlReadHelper readHelper = new XmlReadHelper( nodeProgSettingsColor );
                if( readHelper.FindNode( "Color_R_3D" ) ) {
                    bOkRed = true;
                    iRed = ToInt( nodeProgSettingsColor.SelectSingleNode( "Color_R_3D" ).InnerText );
                }
                if( readHelper.FindNode( "Color_G_3D" ) ) {
                    bOkGreen = true;
                    iGreen = ToInt( nodeProgSettingsColor.SelectSingleNode( "Color_G_3D" ).InnerText );
                }
                if( readHelper.FindNode( "Color_B_3D" ) ) {
                    bOkBlue = true;
                    iBlue = ToInt( nodeProgSettingsColor.SelectSingleNode( "Color_B_3D" ).InnerText );
                }

                if( (bOkRed & bOkGreen & bOkBlue) ) {
                    mProgSettingsColorDlg.mColor_3D = System.Drawing.Color.FromArgb( iRed, iGreen, iBlue );
                }

                // Edge0;
                System.Xml.XmlNode tempNode = nodeProgSettingsColor.SelectSingleNode("ColE_A");
                System.Xml.XmlNode tempNode2 = nodeProgSettingsColor.SelectSingleNode("ColE_R");
                System.Xml.XmlNode tempNode3 = nodeProgSettingsColor.SelectSingleNode("ColE_G");
                System.Xml.XmlNode tempNode4 = nodeProgSettingsColor.SelectSingleNode("ColE_B");
                // The edge colour is applied only when all four ARGB parts exist. Alpha "0"
                // restores Color.Empty, which is written with A = 0, so an unset edge colour
                // survives a save and load.
                if (tempNode != null && tempNode2 != null && tempNode3 != null && tempNode4 != null) {
                    if (tempNode.InnerText == "0") {
                        mProgSettingsColorDlg.mColor_SolidEdge = System.Drawing.Color.Empty;
                    }
                    else {
                        mProgSettingsColorDlg.mColor_SolidEdge = System.Drawing.Color.FromArgb(int.Parse(tempNode.InnerText), int.Parse(tempNode2.InnerText), int.Parse(tempNode3.InnerText), int.Parse(tempNode4.InnerText));
                    }
                }

                //Img_Path
                tempNode = nodeProgSettingsColor.SelectSingleNode("img");
                if (tempNode != null) {
                    // Values of one character or less are ignored, and an empty path from the
                    // writer keeps the current image.
                    if(tempNode.InnerText.Length > 1)
                        mProgSettingsColorDlg.mBackgroundImage = tempNode.InnerText;
                }

                //Textur
                tempNode = nodeProgSettingsColor.SelectSingleNode("Textur");
                if (tempNode != null) {
                    mProgSettingsColorDlg.mTexturePath = tempNode.InnerText;
                    // Once "Textur" exists, "Transp", "Smooth" and "Visual" are required. If one
                    // is missing or cannot be parsed, this throws and ends ReadXmlIni.
                    mProgSettingsColorDlg.mTransparencyValue = short.Parse(nodeProgSettingsColor.SelectSingleNode("Transp").InnerText);
                    mProgSettingsColorDlg.mSmoothLines = bool.Parse(nodeProgSettingsColor.SelectSingleNode("Smooth").InnerText);
                    mProgSettingsColorDlg.mIncreaseVisualDetermination = bool.Parse(nodeProgSettingsColor.SelectSingleNode("Visual").InnerText);
                }
            }
        }
        //**********************************************************************
        private void ReadXmlProjectData( System.Xml.XmlNode nodeProjectData ) {
            // Project - Address
            if( nodeProjectData == null ) return;
            System.Xml.XmlNode tempNode = nodeProjectData.SelectSingleNode( "ProName" );
            if( tempNode != null ) {
                mProjectDataDlg.mProName = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProStrasse" );
            if( tempNode != null ) {
                mProjectDataDlg.mProStrasse = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProHNr" );
            if( tempNode != null ) {
                mProjectDataDlg.mProHNr = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProPLZ" );
            if( tempNode != null ) {
                mProjectDataDlg.mProPLZ = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProOrt" );
            if( tempNode != null ) {
                mProjectDataDlg.mProOrt = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProTel" );
            if( tempNode != null ) {
                mProjectDataDlg.mProTel = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProFax" );
            if( tempNode != null ) {
                mProjectDataDlg.mProFax = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProMail" );
            if( tempNode != null ) {
                mProjectDataDlg.mProMail = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProLand" );
            if( tempNode != null ) {
                mProjectDataDlg.mProLand = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProZusatz" );
            if( tempNode != null ) {
                mProjectDataDlg.mProZusatz = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "ProRem" );
            if( tempNode != null ) {
                mProjectDataDlg.mProRem = tempNode.InnerText;
            }

            // Project - baues
            tempNode = nodeProjectData.SelectSingleNode( "BauName" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauName = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauNName" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauNName = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauAnr" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauAnr = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauStrasse" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauStrasse = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauHNr" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauHNr = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauPLZ" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauPLZ = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauOrt" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauOrt = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauTel" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauTel = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauFax" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauFax = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauMail" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauMail = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauLand" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauLand = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauZusatz" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauZusatz = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "BauRem" );
            if( tempNode != null ) {
                mProjectDataDlg.mBauRem = tempNode.InnerText;
            }

            //Project - Plan
            tempNode = nodeProjectData.SelectSingleNode( "PlanName" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanName = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanNName" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanNName = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanAnr" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanAnr = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanStrasse" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanStrasse = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanHNr" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanHNr = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanPLZ" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanPLZ = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanOrt" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanOrt = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanTel" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanTel = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanFax" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanFax = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanMail" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanMail = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanLand" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanLand = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanZusatz" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanZusatz = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "PlanRem" );
            if( tempNode != null ) {
                mProjectDataDlg.mPlanRem = tempNode.InnerText;
            }

            //Project - Traeger
            tempNode = nodeProjectData.SelectSingleNode( "TragName" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragName = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragNName" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragNName = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragAnr" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragAnr = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragStrasse" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragStrasse = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragHNr" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragHNr = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragPLZ" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragPLZ = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragOrt" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragOrt = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragTel" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragTel = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragFax" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragFax = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragMail" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragMail = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragLand" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragLand = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragZusatz" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragZusatz = tempNode.InnerText;
            }
            tempNode = nodeProjectData.SelectSingleNode( "TragRem" );
            if( tempNode != null ) {
                mProjectDataDlg.mTragRem = tempNode.InnerText;
            }

            //ShowDialogNextNewProject - Bool
            ReadXMLLineBOOL( nodeProjectData, ref mProjectDataDlg.mbShowNextProject, ProjectInfoData.mstShowDialogNextNewProject );
        }
        //*********************************************************************
        private void ReadXmlMeasureFilter( System.Xml.XmlNode nodeMeasureSetting ) {
            if( nodeMeasureSetting != null ) {
                XmlReadHelper readHelper = new XmlReadHelper( nodeMeasureSetting );

                if( readHelper.getBool( "All" ) ) mMeasureFilter.AddFilter( 0, 10000 );
                if( readHelper.getBool( "Rafter" ) ) { mMeasureFilter.AddFilter( 0, 10006 ); mMeasureFilter.AddFilter( 0, 10007 ); }
                if( readHelper.getBool( "Purlin" ) ) mMeasureFilter.AddFilter( 0, 10008 );
                if( readHelper.getBool( "CollarBeam" ) ) mMeasureFilter.AddFilter( 0, 10010 );
                if( readHelper.getBool( "Batten" ) ) mMeasureFilter.AddFilter( 0, 10203 );
                if( readHelper.getBool( "Wall" ) ) { mMeasureFilter.AddFilter( 0, 41000 ); mMeasureFilter.AddFilter( 0, 41010 ); }
                if( readHelper.getBool( "AllOther" ) ) { mMeasureFilter.AddFilter( 0, 10001 ); mMeasureFilter.AddFilter( 0, 10040 ); }
                if( readHelper.getBool( "TimberWork" ) ) { mMeasureFilter.AddFilter( 0, 10004 ); }
                if( mMeasureFilter.Count <= 0 ) mMeasureFilter.AddFilter( 0, 10000 );
            }
        }
        //*********************************************************************
        private void ReadXmlDisplay( System.Xml.XmlNode nodeDisplaySelection ) {
            if( nodeDisplaySelection != null ) {
                XmlReadHelper readHelper = new XmlReadHelper( nodeDisplaySelection );
                
                mWallViewInside = readHelper.getBool( "WallViewInside" );
                mAlwaysComputeRoofDetails = readHelper.getBool( "UseF5" );
                mUseCNC_DoubleCut = readHelper.getBool( "CNC_DoubleCut" );
                mSeparateCNC_ScarfJoint = readHelper.getBool( "CNC_ScarfJoint" );
                mBlockCncRenumeration = readHelper.getBool( "CncNum" );
                mShowRoofSurfaceVolume = readHelper.getBool( "SurVol" );
                mUseColorFromMat = readHelper.getBool( "UseMatColor" );
                mbViewArrangingObjs2d = readHelper.getBool( "VArranging2d" );
                mbDoAsync = readHelper.getBool( "DoAsync" );

                System.Xml.XmlNode tempNode = nodeDisplaySelection.SelectSingleNode("TolCollision");
                if (tempNode != null) {
                    mdTolCollision = ToDouble(tempNode.InnerText);
                }
                tempNode = nodeDisplaySelection.SelectSingleNode("AdditionPurlin");
                if (tempNode != null) {
                    mdAdditionPurlin = ToDouble(tempNode.InnerText);
                }
                tempNode = nodeDisplaySelection.SelectSingleNode("CNCPos");
                if (tempNode != null) {
                    switch (ToInt(tempNode.InnerText)) {
                        // An unknown or unparsable number resets to center. This differs from
                        // FormStyle, which keeps its current value.
                        case 0: default: mPosMarkPosition = BeaverDll.ePosMarkPosition.center; break;
                        case 1: mPosMarkPosition = BeaverDll.ePosMarkPosition.left; break;
                        case 2: mPosMarkPosition = BeaverDll.ePosMarkPosition.right; break;
                    }
                }
                tempNode = nodeDisplaySelection.SelectSingleNode( "BoardThick" );
                if( tempNode != null ) {
                    switch( ToInt( tempNode.InnerText ) ) {
                        case 0: default: mBorderThickness = BeaverDll.eBorderThickness.small; break;
                        case 1: mBorderThickness = BeaverDll.eBorderThickness.middle; break;
                        case 2: mBorderThickness = BeaverDll.eBorderThickness.tall; break;
                    }
                }
                tempNode = nodeDisplaySelection.SelectSingleNode( "OffsetPos" );
                if( tempNode != null ) {
                    // double.Parse uses the current culture and throws on bad text. Both the
                    // offset and the planing depth are written with the current culture's
                    // ToString.
                    mPosMarkOffset = double.Parse( tempNode.InnerText );
                }
                tempNode = nodeDisplaySelection.SelectSingleNode("PlaningDepth");
                if (tempNode != null) {
                    // This sets the raw field directly. The 0.001 minimum applies only when
                    // PlaningDepth is read.
                    mPlaningDepth = double.Parse(tempNode.InnerText);
                }
                tempNode = nodeDisplaySelection.SelectSingleNode("UseRoofTileEdge");
                if (tempNode != null) {
                    mUseRoofTileEdges = bool.Parse(tempNode.InnerText);
                }
                tempNode = nodeDisplaySelection.SelectSingleNode("FormStyle");
                if (tempNode != null) {
                    int iStyle = ToInt(tempNode.InnerText);
                    // Out-of-range style numbers, including the -1 written for unsupported styles,
                    // leave mFormStyle unchanged.
                    if (iStyle >= 0 && iStyle <= 9) {
                        mFormStyle = (eStyle)iStyle;
                    }
                }

                tempNode = nodeDisplaySelection.SelectSingleNode("MetroColor");
                if (tempNode != null) {
                    // No default case: -1 and unknown numbers keep the current colour. The numbers
                    // must match the switch in SaveXmlIni.
                    switch (ToInt(tempNode.InnerText)) {
                        case  0: mMetroColor = Beaver.Forms.Generell.eMetroColors.Default; break;
                        case  1: mMetroColor = Beaver.Forms.Generell.eMetroColors.Brown; break;
                        case  2: mMetroColor = Beaver.Forms.Generell.eMetroColors.DarkRed; break;
                        case  3: mMetroColor = Beaver.Forms.Generell.eMetroColors.Orange; break;
                        case  4: mMetroColor = Beaver.Forms.Generell.eMetroColors.BlackMaroon; break;
                        case  5: mMetroColor = Beaver.Forms.Generell.eMetroColors.BlackSky; break;
                        case  6: mMetroColor = Beaver.Forms.Generell.eMetroColors.BlackClouds; break;
                        case  7: mMetroColor = Beaver.Forms.Generell.eMetroColors.BlackLilac; break;
                        case  8: mMetroColor = Beaver.Forms.Generell.eMetroColors.Bordeaux; break;
                        case  9: mMetroColor = Beaver.Forms.Generell.eMetroColors.Rust; break;
                        case 10: mMetroColor = Beaver.Forms.Generell.eMetroColors.Espresso; break;
                        case 11: mMetroColor = Beaver.Forms.Generell.eMetroColors.PowderRed; break;
                        case 12: mMetroColor = Beaver.Forms.Generell.eMetroColors.BlueishBrown; break;
                        case 13: mMetroColor = Beaver.Forms.Generell.eMetroColors.SilverGreen; break;
                        case 14: mMetroColor = Beaver.Forms.Generell.eMetroColors.MaroonSilver; break;
                        case 15: mMetroColor = Beaver.Forms.Generell.eMetroColors.SkyGreen; break;
                        case 16: mMetroColor = Beaver.Forms.Generell.eMetroColors.DarkBrown; break;
                        case 17: mMetroColor = Beaver.Forms.Generell.eMetroColors.Latte; break;
                        case 18: mMetroColor = Beaver.Forms.Generell.eMetroColors.GrayOrange; break;
                        case 19: mMetroColor = Beaver.Forms.Generell.eMetroColors.EarlyRed; break;
                        case 20: mMetroColor = Beaver.Forms.Generell.eMetroColors.EarlyMaroon; break;
                        case 21: mMetroColor = Beaver.Forms.Generell.eMetroColors.EarlyOrange; break;
                        case 22: mMetroColor = Beaver.Forms.Generell.eMetroColors.SilverBlues; break;
                        case 23: mMetroColor = Beaver.Forms.Generell.eMetroColors.RetroBlue; break;
                        case 24: mMetroColor = Beaver.Forms.Generell.eMetroColors.LatteRed; break;
                        case 25: mMetroColor = Beaver.Forms.Generell.eMetroColors.LatteDarkSteel; break;
                        case 26: mMetroColor = Beaver.Forms.Generell.eMetroColors.SimplyBlue; break;
                        case 27: mMetroColor = Beaver.Forms.Generell.eMetroColors.WashedBlue; break;
                        case 28: mMetroColor = Beaver.Forms.Generell.eMetroColors.WashedWhite; break;
                        case 29: mMetroColor = Beaver.Forms.Generell.eMetroColors.NapaRed; break;
                        case 30: mMetroColor = Beaver.Forms.Generell.eMetroColors.Blue; break;
                        case 31: mMetroColor = Beaver.Forms.Generell.eMetroColors.Magenta; break;
                        case 32: mMetroColor = Beaver.Forms.Generell.eMetroColors.DarkBlue; break;
                        case 33: mMetroColor = Beaver.Forms.Generell.eMetroColors.Red; break;
                        case 34: mMetroColor = Beaver.Forms.Generell.eMetroColors.Green; break;
                    }
                }

                tempNode = nodeDisplaySelection.SelectSingleNode( "ButtonSize" );
                if( tempNode != null ) {
                    switch( ToInt( tempNode.InnerText ) ) {
                        case 0: default: mButtonSize = BeaverDll.eButtonSize.allway; break;
                        case 1: mButtonSize = BeaverDll.eButtonSize.small; break;
                        case 2: mButtonSize = BeaverDll.eButtonSize.middle; break;
                        case 3: mButtonSize = BeaverDll.eButtonSize.big; break;
                        case 4: mButtonSize = BeaverDll.eButtonSize.VeryBig; break;
                    }
                }
                tempNode = nodeDisplaySelection.SelectSingleNode( "ComboBoxSize" );
                if( tempNode != null ) {
                    switch( ToInt( tempNode.InnerText ) ) {
                        case 0: default: mComboBoxSize = BeaverDll.eButtonSize.allway; break;
                        case 1: mComboBoxSize = BeaverDll.eButtonSize.small; break;
                        case 2: mComboBoxSize = BeaverDll.eButtonSize.middle; break;
                        case 3: mComboBoxSize = BeaverDll.eButtonSize.big; break;
                    }
                }
                tempNode = nodeDisplaySelection.SelectSingleNode( "FontSize" );
                if( tempNode != null ) {
                    switch( ToInt( tempNode.InnerText ) ) {
                        case 0: default: mFontSize = BeaverDll.eFontSize.small; break;
                        case 1: mFontSize = BeaverDll.eFontSize.big; break;
                    }
                }
                tempNode = nodeDisplaySelection.SelectSingleNode( "StartMaximised" );
                if( tempNode != null ) {
                    // bool.Parse: the writer stores "True"/"False" here.
                    mStartMaximides = bool.Parse( tempNode.InnerText );
                }

                //Border
                mPageBorder = readHelper.getBool("PageBorder");
                mTitleBlock = readHelper.getBool("TitleBlock");
                mLayoutView = readHelper.getBool("Layout");
                
            }
        }

        //**********************************************************************
        private void WriteAuxLineColor( System.Xml.XmlTextWriter w ) {
            w.WriteStartElement( "AuxLineColor" );
            w.WriteElementString( "Color_R", mAuxLineDefaultDlg.mColor.R.ToString() );
            w.WriteElementString( "Color_G", mAuxLineDefaultDlg.mColor.G.ToString() );
            w.WriteElementString( "Color_B", mAuxLineDefaultDlg.mColor.B.ToString() );
            w.WriteEndElement();
        }
        //**********************************************************************
        private void WriteAutoSave( System.Xml.XmlTextWriter w ) {
            if( w != null ) {
                w.WriteStartElement( "AutoSave" );
                int iTemp = 0;
                if( mAutoSave ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "Save", iTemp.ToString() );

                if( mShowQuerySaveDlg ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "SaveDlg", iTemp.ToString() );

                w.WriteElementString( "Interval", mTimeInterval.ToString() );
                w.WriteElementString( "MaxFile", mMaxFiles.ToString() );

                w.WriteEndElement();
            }
        }
        //**********************************************************************
        private void WriteColor( System.Xml.XmlTextWriter w, String Text, System.Drawing.Color color ) {
            w.WriteStartElement( Text );
            w.WriteElementString( "Color_R", color.R.ToString() );
            w.WriteElementString( "Color_G", color.G.ToString() );
            w.WriteElementString( "Color_B", color.B.ToString() );
            w.WriteEndElement();
        }
        //*********************************************************************
        private void WriteProgSettingsColor( System.Xml.XmlTextWriter w ) {
            w.WriteStartElement( "ProgSettingsColor" );
            w.WriteElementString( "Color_R_3D", mProgSettingsColorDlg.mColor_3D.R.ToString() );
            w.WriteElementString( "Color_G_3D", mProgSettingsColorDlg.mColor_3D.G.ToString() );
            w.WriteElementString( "Color_B_3D", mProgSettingsColorDlg.mColor_3D.B.ToString() );
            // Alpha is stored so that ReadXmlProgSettingsColor can tell an unset colour (A = 0)
            // from a real one.
            w.WriteElementString("ColE_A", mProgSettingsColorDlg.mColor_SolidEdge.A.ToString());
            w.WriteElementString("ColE_R", mProgSettingsColorDlg.mColor_SolidEdge.R.ToString());
            w.WriteElementString("ColE_G", mProgSettingsColorDlg.mColor_SolidEdge.G.ToString());
            w.WriteElementString("ColE_B", mProgSettingsColorDlg.mColor_SolidEdge.B.ToString());
            w.WriteElementString("img", mProgSettingsColorDlg.mBackgroundImage);
            w.WriteElementString("Textur", mProgSettingsColorDlg.mTexturePath);
            // Transp, Smooth and Visual are always written together with Textur, which the reader
            // relies on.
            w.WriteElementString("Transp", mProgSettingsColorDlg.mTransparencyValue.ToString());
            w.WriteElementString("Smooth", mProgSettingsColorDlg.mSmoothLines.ToString());
            w.WriteElementString("Visual", mProgSettingsColorDlg.mIncreaseVisualDetermination.ToString());
            w.WriteEndElement();
        }
        //**********************************************************************
        private void WriteProjectDataDlg( System.Xml.XmlTextWriter w ) {
            int iTemp = 0;

            w.WriteStartElement( "ProjectDataDlg" );

            //project
            w.WriteElementString( "ProName", mProjectDataDlg.mProName );
            w.WriteElementString( "ProStrasse", mProjectDataDlg.mProStrasse );
            w.WriteElementString( "ProHNr", mProjectDataDlg.mProHNr );
            w.WriteElementString( "ProPLZ", mProjectDataDlg.mProPLZ );
            w.WriteElementString( "ProOrt", mProjectDataDlg.mProOrt );
            w.WriteElementString( "ProTel", mProjectDataDlg.mProTel );
            w.WriteElementString( "ProFax", mProjectDataDlg.mProFax );
            w.WriteElementString( "ProMail", mProjectDataDlg.mProMail );
            w.WriteElementString( "ProLand", mProjectDataDlg.mProLand );
            w.WriteElementString( "ProZusatz", mProjectDataDlg.mProZusatz );
            w.WriteElementString( "ProRem", mProjectDataDlg.mProRem );

            //baues
            w.WriteElementString( "BauName", mProjectDataDlg.mBauName );
            w.WriteElementString( "BauNName", mProjectDataDlg.mBauNName );
            w.WriteElementString( "BauAnr", mProjectDataDlg.mBauAnr );
            w.WriteElementString( "BauStrasse", mProjectDataDlg.mBauStrasse );
            w.WriteElementString( "BauHNr", mProjectDataDlg.mBauHNr );
            w.WriteElementString( "BauPLZ", mProjectDataDlg.mBauPLZ );
            w.WriteElementString( "BauOrt", mProjectDataDlg.mBauOrt );
            w.WriteElementString( "BauTel", mProjectDataDlg.mBauTel );
            w.WriteElementString( "BauFax", mProjectDataDlg.mBauFax );
            w.WriteElementString( "BauMail", mProjectDataDlg.mBauMail );
            w.WriteElementString( "BauLand", mProjectDataDlg.mBauLand );
            w.WriteElementString( "BauZusatz", mProjectDataDlg.mBauZusatz );
            w.WriteElementString( "BauRem", mProjectDataDlg.mBauRem );

            //plan
            w.WriteElementString( "PlanName", mProjectDataDlg.mPlanName );
            w.WriteElementString( "PlanNName", mProjectDataDlg.mPlanNName );
            w.WriteElementString( "PlanAnr", mProjectDataDlg.mPlanAnr );
            w.WriteElementString( "PlanStrasse", mProjectDataDlg.mPlanStrasse );
            w.WriteElementString( "PlanHNr", mProjectDataDlg.mPlanHNr );
            w.WriteElementString( "PlanPLZ", mProjectDataDlg.mPlanPLZ );
            w.WriteElementString( "PlanOrt", mProjectDataDlg.mPlanOrt );
            w.WriteElementString( "PlanTel", mProjectDataDlg.mPlanTel );
            w.WriteElementString( "PlanFax", mProjectDataDlg.mPlanFax );
            w.WriteElementString( "PlanMail", mProjectDataDlg.mPlanMail );
            w.WriteElementString( "PlanLand", mProjectDataDlg.mPlanLand );
            w.WriteElementString( "PlanZusatz", mProjectDataDlg.mPlanZusatz );
            w.WriteElementString( "PlanRem", mProjectDataDlg.mPlanRem );

            //traeger
            w.WriteElementString( "TragName", mProjectDataDlg.mTragName );
            w.WriteElementString( "TragNName", mProjectDataDlg.mTragNName );
            w.WriteElementString( "TragAnr", mProjectDataDlg.mTragAnr );
            w.WriteElementString( "TragStrasse", mProjectDataDlg.mTragStrasse );
            w.WriteElementString( "TragHNr", mProjectDataDlg.mTragHNr );
            w.WriteElementString( "TragPLZ", mProjectDataDlg.mTragPLZ );
            w.WriteElementString( "TragOrt", mProjectDataDlg.mTragOrt );
            w.WriteElementString( "TragTel", mProjectDataDlg.mTragTel );
            w.WriteElementString( "TragFax", mProjectDataDlg.mTragFax );
            w.WriteElementString( "TragMail", mProjectDataDlg.mTragMail );
            w.WriteElementString( "TragLand", mProjectDataDlg.mTragLand );
            w.WriteElementString( "TragZusatz", mProjectDataDlg.mTragZusatz );
            w.WriteElementString( "TragRem", mProjectDataDlg.mTragRem );

            //show Window again
            iTemp = 0;
            if( mProjectDataDlg.mbShowNextProject ) iTemp = 1;
            // The element name is a shared constant, read back under the same name through
            // ReadXMLLineBOOL.
            w.WriteElementString( ProjectInfoData.mstShowDialogNextNewProject, iTemp.ToString() );

            w.WriteEndElement();
        }
        //*********************************************************************
        private void WritePlankParamXML( System.Xml.XmlTextWriter w ) {
            if( w != null ) {
                w.WriteStartElement( "Plank" );
                // The element name comes from SRoof.CutAlong, the same constant ReadPlankParamXml
                // uses.
                w.WriteElementString( SRoof.CutAlong, BoolToInt( mPlankDlg.mCutAlong ).ToString() );
                w.WriteElementString( "EditionHeight", mPlankDlg.mEditionHeight.ToString() );
                w.WriteElementString( "Spread", mPlankDlg.mSpread.ToString() );
                w.WriteElementString( "Thickness", mPlankDlg.mThickness.ToString() );
                w.WriteEndElement();
            }
        }
        //**********************************************************************
        private void WriteThroatRafterParamXML( System.Xml.XmlTextWriter w ) {
            if( w != null ) {
                int iTemp = 0;
                w.WriteStartElement( "ThroatRafter" );
                if( mThroatDlg.mGMove ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "ThroatBasicShift", iTemp.ToString() );
                // Height comes from mSize.Y and spread from mSize.X. The reader assigns them the
                // same way.
                w.WriteElementString( "ThroatHeight", mThroatDlg.mSize.Y.ToString() );
                w.WriteElementString( "ThroatSpread", mThroatDlg.mSize.X.ToString() );
                if( mThroatDlg.mBotGroove ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "ThroatTrimDown", iTemp.ToString() );

                w.WriteEndElement();
            }
        }
        //**********************************************************************
        private void WriteBurrRafterParamXML( System.Xml.XmlTextWriter w ) {
            if( w != null ) {
                int iTemp = 0;
                w.WriteStartElement( "BurrRafter" );
                if( mBurrDlg.mGMove ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "BurrBasicShift", iTemp.ToString() );
                w.WriteElementString( "BurrHeight", mBurrDlg.mSize.Y.ToString() );
                w.WriteElementString( "BurrSpread", mBurrDlg.mSize.X.ToString() );
                if( mBurrDlg.mBotGroove ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "BurrTrimDown", iTemp.ToString() );

                w.WriteEndElement();
            }
        }
        //**********************************************************************
        private void WriteApertureParamXML( System.Xml.XmlTextWriter w ) {
            if( w != null ) {
                int iTemp = 0;
                w.WriteStartElement( "ApertureParam" );
                w.WriteElementString( "SlideWaySpread", mEditApertureDlg.mSlideWayWidth.ToString() );
                w.WriteElementString( "SlideWayThick", mEditApertureDlg.mSlideWayHeight.ToString() );
                w.WriteElementString( "ProjectedAbove", mEditApertureDlg.mSlideTopOver.ToString() );
                w.WriteElementString( "ProjectedDown", mEditApertureDlg.mSlideBottomOver.ToString() );
                if( mEditApertureDlg.mSlideWayLeft ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "SlideWayLeft", iTemp.ToString() );
                if( mEditApertureDlg.mSlideWayRight ) {
                    iTemp = 1;
                }
                else {
                    iTemp = 0;
                }
                w.WriteElementString( "SlideWayRight", iTemp.ToString() );
                w.WriteEndElement();
            }
        }
        //*********************************************************************
        private void WritePrintOptsSettings( System.Xml.XmlTextWriter w ) {
            // Failures are logged without rethrowing. The writer may be left inside an unfinished
            // PrintOpts element for the writes that follow.
            try {
                if( mProjOptDlg != null ) {
                    w.WriteStartElement( "PrintOpts" );
                    w.WriteAttributeString( "PaperHi", mProjOptDlg.mPaperHeight.ToString() );
                    w.WriteAttributeString( "PaperWi", mProjOptDlg.mPaperWidth.ToString() );
                    w.WriteAttributeString( "bTakePrinterSet", DefaultValues.BoolToInt( mProjOptDlg.mbTakePrinterSettings ).ToString() );
                    w.WriteAttributeString( "Printer", mProjOptDlg.msPrinterName );
                    w.WriteEndElement();
                }
            }
            catch( Exception e ) {
                AddError( e );
            }

        }
        //*********************************************************************
        private void ReadPrintOptsSettings( System.Xml.XmlNode rootNode ) {
            try {
                if( rootNode == null ) return;

                System.Xml.XmlNode tNode = rootNode.SelectSingleNode( "PrintOpts" );
                if( tNode != null ) {
                    System.Xml.XmlNode tChilNode = tNode.Attributes.GetNamedItem( "PaperHi" );
                    if( tChilNode != null ) {
                        mProjOptDlg.mPaperHeight = DefaultValues.ToDouble( tChilNode.InnerText );
                    }
                    tChilNode = tNode.Attributes.GetNamedItem( "PaperWi" );
                    if( tChilNode != null ) {
                        mProjOptDlg.mPaperWidth = DefaultValues.ToDouble( tChilNode.InnerText );
                    }
                    tChilNode = tNode.Attributes.GetNamedItem( "bTakePrinterSet" );
                    if( tChilNode != null ) {
                        mProjOptDlg.mbTakePrinterSettings = DefaultValues.IntToBool( DefaultValues.ToInt( tChilNode.InnerText ) );
                    }
                    tChilNode = tNode.Attributes.GetNamedItem( "Printer" );
                    if( tChilNode != null ) {
                        mProjOptDlg.msPrinterName = tChilNode.InnerText;
                    }
                }
            }
            catch( Exception e ) {
                AddError( e );
            }
        }
        //**********************************************************************
        public eBoringGenLevel BoringGenLevel_FromXmlNode( string BGL ) {
            eBoringGenLevel l = eBoringGenLevel.scheme;
            switch( BGL ) {
                case "detailed": l = eBoringGenLevel.detailed; break;
                case "scheme": l = eBoringGenLevel.scheme; break;
            }
            return l;
        }
        #endregion
        //**********************************************************************
        private ProjectData mProjDataParent;

        /// <summary>
        /// Appends ".xml" unless the name already ends with it, ignoring case. Example: "plan"
        /// becomes "plan.xml" and "PLAN.XML" stays the same. A null name is left null.
        /// </summary>
        public static void RepairXmlName( ref string FileName ) {
            if( FileName == null ) { return; }
            if( (!string.Copy( FileName ).ToUpper().EndsWith( ".XML" )) ) {
                FileName += ".xml";
            }
        }
        /// <summary>
        /// These helpers change Wert only when the named child exists. ParentNode must not be null.
        /// </summary>
        public static void ReadXMLLineBOOL( System.Xml.XmlNode ParentNode, ref bool Wert, string Name ) {
            System.Xml.XmlNode tNode = ParentNode.SelectSingleNode( Name );
            if( tNode != null ) {
                Wert = ToBool( tNode.InnerText );
            }
        }
        public static void ReadXMLLineDOUBLE( System.Xml.XmlNode ParentNode, ref double Wert, string Name ) {
            System.Xml.XmlNode tNode = ParentNode.SelectSingleNode( Name );
            if( tNode != null ) {
                Wert = ToDouble( tNode.InnerText );
            }
        }
        public static void ReadXMLLineINT( System.Xml.XmlNode ParentNode, ref int Wert, string Name ) {
            System.Xml.XmlNode tNode = ParentNode.SelectSingleNode( Name );
            if( tNode != null ) {
                Wert = ToInt( tNode.InnerText );
            }
        }
        /// <summary>
        /// The value goes through ToInt, so a stored number outside the int range reads as 0 even
        /// though the target is a long.
        /// </summary>
        public static void ReadXMLLineINT( System.Xml.XmlNode ParentNode, ref long Wert, string Name ) {
            System.Xml.XmlNode tNode = ParentNode.SelectSingleNode( Name );
            if( tNode != null ) {
                Wert = ToInt( tNode.InnerText );
            }
        }
        public static void ReadXMLLineSTRING( System.Xml.XmlNode ParentNode, ref string Wert, string Name ) {
            System.Xml.XmlNode tNode = ParentNode.SelectSingleNode( Name );
            if( tNode != null ) {
                Wert = tNode.InnerText;
            }
        }
        /// <summary>
        /// Writes "1"/"0". Errors are logged and do not stop the caller's write.
        /// </summary>
        public static void WriteElementStringBool( System.Xml.XmlTextWriter w, bool bVal, string name ) {
            try {
                int iTemp = 1;
                if( bVal == false ) iTemp = 0;
                w.WriteElementString( name, iTemp.ToString() );
            }
            catch( Exception e ) {
                AddError( e );
            }
        }
    }
}
