/*
 * Holds the settings for inserting a cornice, with field initializers as defaults, and keeps them
 * in the XML file XmlFiles\InsertCorniceDef.xml under Globals.mStandardPath. The bool constructor
 * loads saved values by deserializing a second instance and copying its fields into this one.
 * SerializeMe writes the current values back over the file. Both directions report exceptions to
 * Globals.AddError instead of throwing, so callers always get an object back.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace Beaver.Forms.Roof
{
    [Serializable]
    public class InsertCorniceDef
    {
        /// <summary>
        /// Fields are public because XmlSerializer reads and writes only public members, and a
        /// field absent from the XML keeps its initializer value.
        /// </summary>
        public double mConstructionWidth = 4.0;
        public double mConstructionHeight = 6.0;
        public bool mWholeEavesLen;
        public double mMoveZ;

        public double mSubBattenWidth = 3.0;
        public double mSubBattenHeight = 5.0;
        public int mSubBattenCnt = 3;
        public bool mCreateSubBatten = true;

        public double mCladdingWidth = 12.0;
        public double mCladdingThick = 2.0;
        public double mFrontCladdingWidth = 14.0;
        public double mFrontCladdingThick = 2.0;
        public bool mCreateFrontCladding = true;
        public double mFrontCladdingMoveZ;

        public double mVergeDoublerWidth = 3.0;
        public double mVergeDoublerHeight = 5.0;
        public bool mCreateVergeDoubler = true;
        public double mVergeCladdingWidth = 12.0;
        public double mVergeCladdingThick = 2.0;
        public double mVergeFrontCladdingWidth = 14.0;
        public double mVergeFrontCladdingThick = 2.0;
        public bool mCreateVergeFrontCladding = true;
        public bool mCreateAddBatten;

        public double mAddBattenWidth = 12.0;
        public double mAddBattenHeight = 4.0;
        public double mAddBattenPartition = 100.0;
        public double mAddBattenStartDis = 30.0;
        public double mAddBattenPlaneDis;
        public double mAddBattenOverhang = 100.0;

        /// <summary>
        /// XmlSerializer builds its instance through this parameterless constructor during
        /// Deserialize, so it must stay free of loading; calling DeseriallizeMe here would recurse
        /// into reading the file again.
        /// </summary>
        public InsertCorniceDef()
        {
        }

        /// <summary>
        /// With false this behaves like the parameterless constructor and keeps every default.
        /// </summary>
        public InsertCorniceDef(bool deserialize)
        {
            if (deserialize)
                DeseriallizeMe();
        }

        private void DeseriallizeMe()
        {
            FileStream aFile = null;
            try
            {
                // A missing file is not an error: the method returns quietly and the defaults
                // stay. The path is built by plain concatenation, so mStandardPath must end with a
                // separator.
                if (!File.Exists(Globals.mStandardPath + @"XmlFiles\InsertCorniceDef.xml"))
                    return;
                var aReader = new XmlSerializer(typeof (InsertCorniceDef));
                aFile = new FileStream(Globals.mStandardPath + @"XmlFiles\InsertCorniceDef.xml",
                                       FileMode.Open);
                // A constructor cannot replace this, so the values are copied over one by one; a
                // new field must also be added to this list, or its saved value is read but then
                // dropped.
                var aItem = (InsertCorniceDef) aReader.Deserialize(aFile);
                mWholeEavesLen = aItem.mWholeEavesLen;
                mConstructionWidth = aItem.mConstructionWidth;
                mConstructionHeight = aItem.mConstructionHeight;
                mMoveZ = aItem.mMoveZ;

                mSubBattenWidth = aItem.mSubBattenWidth;
                mSubBattenHeight = aItem.mSubBattenHeight;
                mSubBattenCnt = aItem.mSubBattenCnt;
                mCreateSubBatten = aItem.mCreateSubBatten;

                mCladdingWidth = aItem.mCladdingWidth;
                mCladdingThick = aItem.mCladdingThick;
                mFrontCladdingWidth = aItem.mFrontCladdingWidth;
                mFrontCladdingThick = aItem.mFrontCladdingThick;
                mCreateFrontCladding = aItem.mCreateFrontCladding;
                mFrontCladdingMoveZ = aItem.mFrontCladdingMoveZ;

                mVergeDoublerWidth = aItem.mVergeDoublerWidth;
                mVergeDoublerHeight = aItem.mVergeDoublerHeight;
                mCreateVergeDoubler = aItem.mCreateVergeDoubler;
                mVergeCladdingWidth = aItem.mVergeCladdingWidth;
                mVergeCladdingThick = aItem.mVergeCladdingThick;
                mVergeFrontCladdingWidth = aItem.mVergeFrontCladdingWidth;
                mVergeFrontCladdingThick = aItem.mVergeFrontCladdingThick;
                mCreateVergeFrontCladding = aItem.mCreateVergeFrontCladding;

                mCreateAddBatten = aItem.mCreateAddBatten;
                mAddBattenWidth = aItem.mAddBattenWidth;
                mAddBattenHeight = aItem.mAddBattenHeight;
                mAddBattenPartition = aItem.mAddBattenPartition;
                mAddBattenStartDis = aItem.mAddBattenStartDis;
                mAddBattenPlaneDis = aItem.mAddBattenPlaneDis;
                mAddBattenOverhang = aItem.mAddBattenOverhang;
            }
            catch (Exception ex)
            {
                // Malformed XML or a failed open lands here, and any field not yet assigned keeps
                // its default.
                Globals.AddError(ex);
            }
            finally
            {
                // The stream is null if the constructor threw, so Close is called only when it
                // opened.
                if (aFile != null)
                    aFile.Close();
            }
        }

        public void SerializeMe()
        {
            StreamWriter aFile = null;
            try
            {
                var aWriter = new XmlSerializer(typeof (InsertCorniceDef));
                // Passing false overwrites the file instead of appending; a missing XmlFiles
                // folder makes this throw, and the error goes to AddError.
                aFile = new StreamWriter(Globals.mStandardPath + @"XmlFiles\InsertCorniceDef.xml",
                                         false);
                aWriter.Serialize(aFile, this);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (aFile != null)
                    aFile.Close();
            }
        }
    }
}
