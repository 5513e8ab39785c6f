/*
 * Keeps plug-and-socket definitions in an XML file under the standard path: a list of entries plus
 * one current entry in mPlug. Loading happens only through the bool constructor. SerializeMe
 * writes the whole object back. Both steps report exceptions through Globals.AddError instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverDll.Common;
using BeaverView3DCrtl;
using System.IO;
using System.Xml.Serialization;

namespace SeldeNia.HRBForms.Edit
{
    [Serializable()]
    public class InserPlugSocketListDef
    {
        public List<InserPlugSocketDef> mPlugList = new List<InserPlugSocketDef>();
        public InserPlugSocketDef mPlug = new InserPlugSocketDef();

        /// <summary>
        /// XmlSerializer builds instances through this constructor, so it must not read the file
        /// itself, or deserialization would start over again.
        /// </summary>
        public InserPlugSocketListDef()
        {

        }

        public InserPlugSocketListDef(bool deserialize)
        {
            if (deserialize)
                DeseriallizeMe();
        }

        private void DeseriallizeMe()
        {
            FileStream fileStream = null;
            try
            {
                // A missing file is not an error: the object keeps its default mPlug and an empty
                // list.
                if (!File.Exists(Globals.mStandardPath + @"XmlFiles\InserPlugSocketDef.xml"))
                    return;
                XmlSerializer mySerializer = new XmlSerializer(typeof(InserPlugSocketListDef));
                fileStream = new FileStream(Globals.mStandardPath + @"XmlFiles\InserPlugSocketDef.xml", FileMode.Open);
                InserPlugSocketListDef defs = (InserPlugSocketListDef)mySerializer.Deserialize(fileStream);
                mPlug = defs.mPlug;
                // Entries are appended to this instance's existing list rather than replacing the
                // list object.
                defs.mPlugList.ForEach(x => mPlugList.Add(x));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        public void SerializeMe()
        {
            StreamWriter writer = null;
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(InserPlugSocketListDef));
                // The file is overwritten; the finally block closes the writer even when Serialize
                // throws.
                writer = new StreamWriter(Globals.mStandardPath + @"XmlFiles\InserPlugSocketDef.xml");
                mySerializer.Serialize(writer, this);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }
    }

    [Serializable()]
    public class InserPlugSocketDef
    {
        /// <summary>
        /// These initial values apply to a new entry and remain for any field whose element the XML
        /// file lacks.
        /// </summary>
        public string mName = "Dose";
        public double mPlugWidth = 6.0;
        public double mPlugDepth = 7.0;
        public double mPlugDis = 0.0;

        public double mPipeWidth = 2.0;
        public double mPipeDepth = 3.0;
        public double mStegWidth = 0.0;
        public int mPlugCnt = 1;

        public double mPsfWidth = 20.0;
        public double mLapJointDepth = 3.0;
        public InserPlugSocketDef()
        {

        }

        /// <summary>
        /// Anything that shows an entry as text, such as a list control, displays mName.
        /// </summary>
        public override string ToString()
        {
            return mName;
        }
    }
}
