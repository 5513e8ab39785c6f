/*
 * Holds the main profile list mRoof and the hip profile list mWalm and stores both in one UTF-16
 * XML file under the standard path. Under a RoofProfiles root, RoofList holds main entries and
 * WalmList holds hip entries, and each Roof reads and writes its own element. ReadFromXml appends
 * to the lists, so it belongs on a freshly constructed instance. The two name checks compare names
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BeaverDll.Common;
using System.IO;
using System.Xml;
using MCppRoof;

namespace Beaver.Forms.Roof
{
    public class RoofProfiles
    {
        BeaverRes.StringManager mStrMan;

        /// <summary>
        /// Fixed file location shared by reading and writing.
        /// </summary>
        private string mFilePath = Globals.mStandardPath + @"XmlFiles\RoofProfiles.xml";
        public List<Roof> mRoof = new List<Roof>();
        public List<Roof> mWalm = new List<Roof>();
        public RoofProfiles(BeaverRes.StringManager strMan)
        {
            this.mRoof = new List<Roof>();
            this.mWalm = new List<Roof>();
            this.mStrMan = strMan;
        }

        /// <summary>
        /// Builds a new document from both lists and overwrites the file. It returns true on
        /// success, and on any exception logs it and returns false.
        /// </summary>
        public bool WriteXml()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                XmlNode rootNode = xmlDoc.CreateElement("RoofProfiles");
                xmlDoc.AppendChild(rootNode);
                XmlNode roofNode = xmlDoc.CreateElement("RoofList");
                rootNode.AppendChild(roofNode);
                for (int i = 0; i < this.mRoof.Count; i++)
                {
                    this.mRoof[i].WriteXml(xmlDoc, roofNode);
                }
                XmlNode WalmNode = xmlDoc.CreateElement("WalmList");
                rootNode.AppendChild(WalmNode);
                for (int i = 0; i < this.mWalm.Count; i++)
                {
                    this.mWalm[i].WriteXml(xmlDoc, WalmNode);

                }
                // Overwrites rather than appends, writing UTF-16 as ReadFromXml expects.
                using (TextWriter textWriter = new StreamWriter(this.mFilePath, false, System.Text.Encoding.Unicode))
                {
                    xmlDoc.Save(textWriter);
                }
                return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            return false;
        }

        /// <summary>
        /// A missing file leaves both lists empty. Main entries are read with argument 0 and hip
        /// entries with 2. An exception is logged, and any entries read before it stay in the
        /// lists.
        /// </summary>
        public bool ReadFromXml()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (File.Exists(this.mFilePath))
                {

                    using (TextReader reader = new StreamReader(this.mFilePath, System.Text.Encoding.Unicode))
                    {
                        xmlDoc.Load(reader);
                    }
                    XmlNode rootNode = (XmlNode)xmlDoc.SelectSingleNode("RoofProfiles");
                    XmlNode roofNode = rootNode.SelectSingleNode("RoofList");
                    for (int i = 0; i < roofNode.ChildNodes.Count; i++)
                    {
                        var temp = new Roof(this.mStrMan);
                        temp.ReadFromXml(roofNode.ChildNodes[i], 0);
                        this.mRoof.Add(temp);
                    }
                    XmlNode walmNode = rootNode.SelectSingleNode("WalmList");
                    for (int i = 0; i < walmNode.ChildNodes.Count; i++)
                    {
                        var temp = new Roof(this.mStrMan);
                        temp.ReadFromXml(walmNode.ChildNodes[i], 2);
                        this.mWalm.Add(temp);
                    }
                }

                return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            return true;
        }

        /// <summary>
        /// Exact, case-sensitive match over the main list: "Profil" does not match "profil". Empty
        /// list gives false.
        /// </summary>
        public bool ListContainRoof(string name)
        {
            try
            {
                foreach (Roof rooftemp in this.mRoof)
                {
                    if (rooftemp.Name == name)
                    {
                        return true;
                    }
                }

            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            return false;
        }

        public bool ListContainWalm(string name)
        {
            try
            {
                foreach (Roof rooftemp in this.mWalm)
                {
                    if (rooftemp.Name == name)
                    {
                        return true;
                    }
                }

            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            return false;
        }
    }
}
