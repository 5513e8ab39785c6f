/*
 * Serializable machine-export settings: numbers for text height and distance, part offset,
 * nailing, tool diameter, kerf depth and kerf drilling, and an export type that starts as import.
 * Many flags choose which element kinds and labels are exported and how markings are machined. Of
 * these flags, only mWithPillar and mWithLogcabin start true.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Common;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class MachineSelectDlg
	{
        public double mTextHeight;
        public double mPartOffset;
        public double mdCu;
        public double mdCv;
        public double mdMinNailing1;
        public double mdMinNailing2;
        public double mdToolDiameter;
        public double mdDepthKerf = 0.3;
        public double mDrillDiameterKerv=0.8;
        public double mDrillDistKerv=1.0;
        public double mdRidgeBohrDia=0.8;
		public eMachineExportType mMachineExportType = eMachineExportType.import;
        public bool mMarkingsToKerfs;
        public bool mAngleMarkingsToKerfs;
        public bool mAllChipfree;
        public bool mCompleteWork;
        public bool mbBohringRafter;
        public bool mbBohringRidge;
        public bool mWithPillar = true;
        public bool mWithPlate;
        public bool mWithLogcabin = true;
        public bool mWithWallBatten;
        public bool mWithWallBoard;
        public bool mWithBoard_Groove;
        public bool mWithRafterDoubler;
        public bool mWithSolidWoodPlate;
        public bool mUse_K2_Mac_Tirol;
        public bool mNoAngleMarking;
        public bool mLabelPosNumber;
        public bool mLabelPckNumber;
        public bool mMarkNumbering;
        public bool mLabelNote;
        /// <summary>
        /// A byte code that starts at 0, unlike the boolean label flags around it.
        /// </summary>
        public byte mLabelSide;
        public double mTextDistance = 20;
        public bool mSawContour;
        public bool mOutlineMilling;
        public bool mApertureSeparation;
    }
}
