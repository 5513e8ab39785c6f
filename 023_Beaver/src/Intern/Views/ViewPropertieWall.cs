/*
 * Keeps one set of display options for a view: which views, dimensions, measure chains, section
 * cuts and layer details to show, plus layer colours and measure values. It stores them in an XML
 * settings file as the Base64 text of a BinaryFormatter stream, in a child of the "root" element
 * named after mNodeName. SaveMeToFile writes SerializeMe's string into that element. The
 * file-loading constructor finds the element with GetMyDataNode and hands its text to SetMyValues,
 * which deserializes it through DeSerializeMe into a temporary instance and copies its fields
 * over. The node name "ViewPropertieCeiling" marks a ceiling variant: constructors, Clone and
 * SetMyValues switch a group of flags off for it, and for any other name they clear mRotateView.
 * Errors are logged through Globals.AddError and replaced by default instances, empty strings or a
 * new PrintManager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml;

using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Cad.Model.Objects;
using WW.Drawing;
using WW.Math;

using MCppLink;
using Beaver.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Beaver.Forms.Defaults;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Intern.Plugin;
using Microsoft.Win32;

namespace Beaver.Intern.Views
{
    /// <summary>
    /// SerializeMe writes every field of the instance through BinaryFormatter, so field names and
    /// types are part of the strings kept in the settings file. A stored string that no longer
    /// deserializes makes DeSerializeMe return a default instance.
    /// </summary>
    [Serializable]
    public class ViewPropertieWall : ViewPropertieBase

    {
        /// <summary>
        /// Clone and SetMyValues hand this list over by reference, so the source and the copy share
        /// one list object.
        /// </summary>
        public List<int> mEntrys;

        /// <summary>
        /// Starts at 1 for new instances and is copied unchanged by Clone and SetMyValues.
        /// </summary>
        public decimal mCurrentLayerNum = 1;
        /// <summary>
        /// Every constructor resets this to 0 for the ceiling node, even after the file-loading
        /// constructor has read a stored value.
        /// </summary>
        public decimal mCurrentAddLayerNum = 0;
        public bool showHeadline = true;
        public bool showDim = true;
        public bool showLength = true;
        public bool showMeasureChainWindow = true;
        public bool showMeasureChainSocket = true;
        public bool setBaseOnWall = false;
        public int socketColor = -1;

        public bool showLayerArea = true;

        public bool mSetMeasure = false;
        public bool mShowConnectedWalls = true;

        public bool mRotateMeasure = false;


        public bool showSideCutView = false;
        public bool showTopCutView = false;
        public bool showFrontCutView = false;
        /// <summary>
        /// The cut distances and depths start at 0 and are copied one to one by Clone and
        /// SetMyValues, with no range check here.
        /// </summary>
        public double distTopCut = 0;
        public double distSideCut = 0;
        public double depthTopCut = 0;
        public double depthSideCut = 0;
        public double depthFrontCut = 0;

        public bool showDaemAreaVol = true;
        public bool setBaseOnLayer = true;
        public bool showPos = true;
        public bool showProfil = true;
        public bool showLogLength = true;
        public bool showTopView = true;
        public bool showSideView = true;
        public bool showGroundView = true;
        public double mValMeasure = 50;
        public bool mShowCrosses = true;
        public bool mShowFFB = true;
        public bool mShowTextWinDoor = false;
        public bool mShowMeasureInViews = true;
        public bool mShowLayerInfo = true;
        public bool mShowFiberDirection = true;
        public bool mShowCNCNumbers = true;
        public bool mShowDiagonalWallDim = true;
        public bool mShowTilt = true;
        /// <summary>
        /// Properties zu den Möglichenlayerfarben in gvc-Listen...
        /// </summary>
        public List<int> mLayerCol = new List<int>() { -4144960, -4144960, -4144960, -4144960, -4144960, -4144960, -4144960, -4144960, -4144960, -4144960 };
        /// <summary>
        /// The colour list above starts with ten equal entries. Like mEntrys, it is passed on by
        /// reference in Clone and SetMyValues, so changing an entry in a copy also changes the
        /// source.
        /// </summary>
        public bool mUseLayerColor = true;
        public bool mShowAllLayerSA = true;
        public bool mShowAllLayerDA = true;
        public bool mShowAllLayerDim = true;

        public bool mMoreSheets = false;
        /// <summary>
        /// It can stay true only for the ceiling node, because every constructor, Clone and
        /// SetMyValues set it back to false for any other node name.
        /// </summary>
        public bool mRotateView = false;
        /// <summary>
        /// Only the two public constructors set this, and Clone passes it on. In the file-loading
        /// constructor the same argument stops SetMyValues from replacing the print data with the
        /// stored one.
        /// </summary>
        private bool mIsCalledFromNemetschek = false;




        /// <summary>
        /// Builds default options with a new PrintManager and does not read the file. DeSerializeMe
        /// falls back to this when no stored element exists or deserialization fails. For the
        /// ceiling node it switches off the floor, connected-wall, ground-view, cross, side-view,
        /// layer-SA and diagonal-dimension display.
        /// </summary>
        internal ViewPropertieWall(string nodeName)
        {
            this.mPrintData = new PrintManager();

            this.mNodeName = nodeName;
            switch (this.mNodeName)
            {
                case "ViewPropertieCeiling":
                    this.mShowFFB = false;
                    this.mShowConnectedWalls = false;
                    this.showGroundView = false;
                    this.mShowCrosses = false;
                    this.showSideView = false;
                    this.mShowAllLayerSA = false;
                    this.mShowDiagonalWallDim = false;
                    this.mCurrentAddLayerNum = 0;
                    break;
                default:
                    this.mRotateView = false;
                    break;
            }
        }

        /// <summary>
        /// Works like the constructor above but uses the given print manager instead of creating
        /// one, and also switches tilt off for the ceiling node.
        /// </summary>
        internal ViewPropertieWall(PrintManager pm, string nodeName)
        {
            this.mPrintData = pm;

            this.mNodeName = nodeName;
            switch (this.mNodeName)
            {
                case "ViewPropertieCeiling":
                    this.mShowFFB = false;
                    this.mShowConnectedWalls = false;
                    this.showGroundView = false;
                    this.mShowCrosses = false;
                    this.showSideView = false;
                    this.mShowAllLayerSA = false;
                    this.mShowDiagonalWallDim = false;
                    this.mShowTilt = false;
                    this.mCurrentAddLayerNum = 0;
                    break;
                default:
                    this.mRotateView = false;
                    break;
            }
        }


        /// <summary>
        /// When loadFromFile is false it returns at once, so neither mNodeName nor the node
        /// overrides are set and only the field defaults hold. Clone relies on this and sets the
        /// node name itself. Otherwise the stored values are loaded first and the overrides are
        /// applied after them, so for the ceiling node the loaded flags and mCurrentAddLayerNum are
        /// overwritten.
        /// </summary>
        public ViewPropertieWall(bool loadFromFile, bool isCalledFromNemetschek, string nodeName)
        {
            mIsCalledFromNemetschek = isCalledFromNemetschek;

            if (loadFromFile == false) return;

            this.mNodeName = nodeName;
            XmlNode node = GetMyDataNode(this.mNodeName);
            // A missing file, root or element leaves the field defaults in place.
            if (node != null)
            {
                this.SetMyValues(node.InnerText, isCalledFromNemetschek);
            }

            switch (this.mNodeName)
            {
                case "ViewPropertieCeiling":
                    this.mShowFFB = false;
                    this.mShowConnectedWalls = false;
                    this.showGroundView = false;
                    this.mShowCrosses = false;
                    this.showSideView = false;
                    this.mShowAllLayerSA = false;
                    this.mShowDiagonalWallDim = false;
                    this.mShowTilt = false;
                    this.mCurrentAddLayerNum = 0;
                    break;
                default:
                    this.mRotateView = false;
                    break;
            }


        }

        /// <summary>
        /// Sets the node name and applies the node overrides without reading the file and without
        /// assigning print data.
        /// </summary>
        public ViewPropertieWall(bool isCalledFromNemetschek, int i, string nodeName)
        {
            mIsCalledFromNemetschek = isCalledFromNemetschek;

            this.mNodeName = nodeName;

            switch (this.mNodeName)
            {
                case "ViewPropertieCeiling":
                    this.mShowFFB = false;
                    this.mShowConnectedWalls = false;
                    this.showGroundView = false;
                    this.mShowCrosses = false;
                    this.showSideView = false;
                    this.mShowAllLayerSA = false;
                    this.mShowDiagonalWallDim = false;
                    this.mShowTilt = false;
                    this.mCurrentAddLayerNum = 0;
                    break;
                default:
                    this.mRotateView = false;
                    break;
            }
        }


        /// <summary>
        /// Copies each option by assignment instead of serializing the instance, so any new field
        /// has to be added here, in SetMyValues and in the override switches.
        /// </summary>
        internal ViewPropertieWall Clone()
        {
            try
            {
                // Passing false skips the file read, so the copy starts from field defaults before
                // the assignments below overwrite them.
                ViewPropertieWall viewProperties = new ViewPropertieWall(false, this.mIsCalledFromNemetschek, this.mNodeName);

                viewProperties.showHeadline = this.showHeadline;
                viewProperties.showDim = this.showDim;

                viewProperties.showLength = this.showLength;
                viewProperties.showMeasureChainWindow = this.showMeasureChainWindow;
                viewProperties.showMeasureChainSocket = this.showMeasureChainSocket;
                viewProperties.socketColor = this.socketColor;

                viewProperties.showLayerArea = this.showLayerArea;
                viewProperties.setBaseOnWall = this.setBaseOnWall;
                viewProperties.setBaseOnLayer = this.setBaseOnLayer;
                viewProperties.showPos = this.showPos;
                viewProperties.showProfil = this.showProfil;
                viewProperties.showLogLength = this.showLogLength;
                viewProperties.showTopView = this.showTopView;
                viewProperties.showSideView = this.showSideView;
                viewProperties.showGroundView = this.showGroundView;
                viewProperties.mEntrys = this.mEntrys;

                // The print manager is taken over through the PrintMan property.
                viewProperties.PrintMan = this.PrintMan;

                viewProperties.mCurrentLayerNum = this.mCurrentLayerNum;
                viewProperties.mCurrentAddLayerNum = this.mCurrentAddLayerNum;

                viewProperties.mSetMeasure = this.mSetMeasure;
                viewProperties.mValMeasure = this.mValMeasure;
                viewProperties.mShowCrosses = this.mShowCrosses;

                viewProperties.mShowConnectedWalls = this.mShowConnectedWalls;

                viewProperties.mShowFFB = this.mShowFFB;
                viewProperties.mShowLayerInfo = this.mShowLayerInfo;
                viewProperties.mShowFiberDirection = this.mShowFiberDirection;
                viewProperties.mShowMeasureInViews = this.mShowMeasureInViews;
                viewProperties.mShowCNCNumbers = this.mShowCNCNumbers;
                viewProperties.mShowDiagonalWallDim = this.mShowDiagonalWallDim;
                viewProperties.mShowTilt = this.mShowTilt;


                viewProperties.showDaemAreaVol = this.showDaemAreaVol;

                viewProperties.mRotateMeasure = this.mRotateMeasure;

                viewProperties.showTopCutView = this.showTopCutView;
                viewProperties.showSideCutView = this.showSideCutView;
                viewProperties.showFrontCutView = this.showFrontCutView;
                viewProperties.distTopCut = this.distTopCut;
                viewProperties.distSideCut = this.distSideCut;
                viewProperties.depthTopCut = this.depthTopCut;
                viewProperties.depthSideCut = this.depthSideCut;
                viewProperties.depthFrontCut = this.depthFrontCut;

                viewProperties.mLayerCol = this.mLayerCol;
                viewProperties.mUseLayerColor = this.mUseLayerColor;
                viewProperties.mShowAllLayerSA = this.mShowAllLayerSA;
                viewProperties.mShowAllLayerDA = this.mShowAllLayerDA;
                viewProperties.mShowAllLayerDim = this.mShowAllLayerDim;

                viewProperties.mShowTextWinDoor = this.mShowTextWinDoor;
                viewProperties.mMoreSheets = this.mMoreSheets;
                viewProperties.mRotateView = this.mRotateView;

                // The node name is assigned here because the constructor returned before setting
                // it. For the ceiling node the switch forces six flags false. For any other node
                // it clears mRotateView again, even though it was copied above.
                viewProperties.mNodeName = this.mNodeName;
                switch (this.mNodeName)
                {
                    case "ViewPropertieCeiling":
                        viewProperties.mShowFFB = false;
                        viewProperties.mShowConnectedWalls = false;
                        viewProperties.showGroundView = false;
                        viewProperties.mShowCrosses = false;
                        viewProperties.showSideView = false;
                        viewProperties.mShowAllLayerSA = false;
                        break;
                    default:
                        viewProperties.mRotateView = false;
                        break;
                }
                return viewProperties;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                // On failure the result is read from the settings file for the same node instead
                // of being a half-filled copy.
                return new ViewPropertieWall(true, this.mIsCalledFromNemetschek, this.mNodeName);
            }
        }


        /// <summary>
        /// Turns a Base64 string into an instance and never returns null. An empty string means
        /// that the stored text of nodeName's element is used instead, and a missing element gives
        /// a default instance. Bad Base64, a stream that is not a ViewPropertieWall, or a formatter
        /// error is logged and also gives a default instance.
        /// </summary>
        public static ViewPropertieWall DeSerializeMe(string attString, string nodeName)
        {
            try
            {
                MemoryStream dataStream;
                if (attString == "")
                {
                    XmlNode dataNode = GetMyDataNode(nodeName);
                    if (dataNode != null)
                    {
                        attString = dataNode.InnerText;
                    }
                    else
                    {
                        // Decide viewwall or ceiling
                        return new ViewPropertieWall(nodeName);
                    }
                }
                dataStream = new MemoryStream(Convert.FromBase64String(attString));

                BinaryFormatter bfs = new BinaryFormatter();
                // Type resolution during deserialization goes through this SerializationBinder.
                bfs.Binder = new ViewPropertieBinder();
                ViewPropertieWall viewWallProps = (ViewPropertieWall)bfs.Deserialize(dataStream);
                // The node name kept in the stream is replaced by the argument, so the instance
                // always answers to the element it was requested for.
                viewWallProps.mNodeName = nodeName;
                dataStream.Close();
                return viewWallProps;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return new ViewPropertieWall(nodeName);
            }
        }

        /// <summary>
        /// Serializes the whole instance into memory and returns the Base64 text of its bytes. On
        /// failure it logs the error and returns "", which SetMyValues treats as nothing to load
        /// and DeSerializeMe as a request to read the file.
        /// </summary>
        public override string SerializeMe()
        {
            try
            {
                BinaryFormatter bfs = new BinaryFormatter();
                MemoryStream dataStream = new MemoryStream();
                bfs.Serialize(dataStream, this);
                // After Serialize the position is at the end of the stream, so without this rewind
                // Read would return no bytes.
                dataStream.Seek(0, SeekOrigin.Begin);
                byte[] bArr = new byte[dataStream.Length];
                dataStream.Read(bArr, 0, bArr.Length);
                dataStream.Close();
                return Convert.ToBase64String(bArr, 0, bArr.Length);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return "";
            }
        }

        /// <summary>
        /// Loads the settings file again on every call and returns the child of "root" selected by
        /// nodeName, or null if loading fails or either node is missing. The node belongs to that
        /// newly loaded XmlDocument, which SaveMeToFile saves through OwnerDocument.
        /// </summary>
        static private XmlNode GetMyDataNode(string nodeName)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(Globals.mStandardPath + mAdditionalPath);
                XmlNode dataOwnerNode = document.SelectSingleNode("root");

                return dataOwnerNode != null ? dataOwnerNode.SelectSingleNode(nodeName) : null;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Passes false for the flag, so the print data is always taken from the string.
        /// </summary>
        protected override void SetMyValues(string dataString)
        {
            try
            {
                SetMyValues(dataString, false);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                this.mPrintData = new PrintManager();
            }
        }

        /// <summary>
        /// Deserializes dataString into a temporary instance and copies its options into this one,
        /// while an empty string leaves everything unchanged. DeSerializeMe returns defaults on bad
        /// input instead of throwing, so a corrupt string resets the options to defaults rather
        /// than keeping the old values.
        /// </summary>
        private void SetMyValues(string dataString, bool isCalledFromNemetschek)
        {
            try
            {
                if (dataString == "") return;
                ViewPropertieWall vp = ViewPropertieWall.DeSerializeMe(dataString, this.mNodeName);

                this.showHeadline = vp.showHeadline;
                this.showDim = vp.showDim;
                this.showLength = vp.showLength;
                this.showMeasureChainWindow = vp.showMeasureChainWindow;
                this.showMeasureChainSocket = vp.showMeasureChainSocket;
                this.socketColor = vp.socketColor;

                this.showLayerArea = vp.showLayerArea;
                this.setBaseOnWall = vp.setBaseOnWall;
                this.setBaseOnLayer = vp.setBaseOnLayer;
                this.showPos = vp.showPos;
                this.showProfil = vp.showProfil;
                this.showLogLength = vp.showLogLength;
                this.showTopView = vp.showTopView;
                this.showSideView = vp.showSideView;
                this.showGroundView = vp.showGroundView;
                this.mEntrys = vp.mEntrys;


                this.mCurrentLayerNum = vp.mCurrentLayerNum;
                this.mCurrentAddLayerNum = vp.mCurrentAddLayerNum;

                this.mSetMeasure = vp.mSetMeasure;
                this.mValMeasure = vp.mValMeasure;
                this.mShowCrosses = vp.mShowCrosses;

                this.mShowConnectedWalls = vp.mShowConnectedWalls;

                this.mShowFFB = vp.mShowFFB;
                this.mShowLayerInfo = vp.mShowLayerInfo;
                this.mShowFiberDirection = vp.mShowFiberDirection;
                this.mShowMeasureInViews = vp.mShowMeasureInViews;
                this.mShowCNCNumbers = vp.mShowCNCNumbers;
                this.mShowDiagonalWallDim = vp.mShowDiagonalWallDim;
                this.mShowTilt = vp.mShowTilt;

                this.showDaemAreaVol = vp.showDaemAreaVol;

                this.mRotateMeasure = vp.mRotateMeasure;

                this.showTopCutView = vp.showTopCutView;
                this.showSideCutView = vp.showSideCutView;
                this.showFrontCutView = vp.showFrontCutView;
                this.distTopCut = vp.distTopCut;
                this.distSideCut = vp.distSideCut;
                this.depthTopCut = vp.depthTopCut;
                this.depthSideCut = vp.depthSideCut;
                this.depthFrontCut = vp.depthFrontCut;
                this.mLayerCol = vp.mLayerCol;
                this.mUseLayerColor = vp.mUseLayerColor;
                this.mShowAllLayerSA = vp.mShowAllLayerSA;
                this.mShowAllLayerDA = vp.mShowAllLayerDA;
                this.mShowAllLayerDim = vp.mShowAllLayerDim;

                this.mShowTextWinDoor = vp.mShowTextWinDoor;
                this.mMoreSheets = vp.mMoreSheets;
                this.mRotateView = vp.mRotateView;

                // Only six flags are forced false here for the ceiling node. mShowDiagonalWallDim,
                // mShowTilt and mCurrentAddLayerNum keep the values just loaded.
                switch (this.mNodeName)
                {
                    case "ViewPropertieCeiling":
                        this.mShowFFB = false;
                        this.mShowConnectedWalls = false;
                        this.showGroundView = false;
                        this.mShowCrosses = false;
                        this.showSideView = false;
                        this.mShowAllLayerSA = false;
                        break;
                    default:
                        this.mRotateView = false;
                        break;
                }

                // The print data comes from deserializing the same string a second time through
                // the base class and taking its PrintMan. When the flag is true, mPrintData is
                // left as it was.
                if (isCalledFromNemetschek == false)
                {
                    this.mPrintData = ViewPropertieBase.DeSerializeMe(dataString).PrintMan;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                // Option fields copied before the error keep their new values. Only the print data
                // is replaced by a new PrintManager.
                this.mPrintData = new PrintManager();
            }
        }

        /// <summary>
        /// Writes SerializeMe's string into the node's element. If the element exists, its text is
        /// replaced and its owner document is saved to the same path. Otherwise the file is loaded
        /// again and a new element is created. InsertAfter with a null reference node puts it first
        /// among root's children. A missing file or a missing root raises an exception, which is
        /// logged, and nothing is saved.
        /// </summary>
        public override void SaveMeToFile()
        {
            try
            {
                XmlNode saveNode = GetMyDataNode(this.mNodeName);
                if (saveNode != null)
                {
                    saveNode.InnerText = this.SerializeMe();
                    saveNode.OwnerDocument.Save(Globals.mStandardPath + ViewPropertieBase.mAdditionalPath);
                }
                else
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Globals.mStandardPath + ViewPropertieBase.mAdditionalPath);
                    saveNode = doc.CreateNode(XmlNodeType.Element, this.mNodeName, "");
                    saveNode.InnerText = this.SerializeMe();
                    XmlNode dataOwnerNodeTemp = doc.SelectSingleNode("root");
                    dataOwnerNodeTemp.InsertAfter(saveNode, null);

                    doc.Save(Globals.mStandardPath + ViewPropertieBase.mAdditionalPath);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
    }
}
