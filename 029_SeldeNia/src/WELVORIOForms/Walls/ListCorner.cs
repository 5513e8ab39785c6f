/*
 * Reads and writes a list of CornerParamObject entries as an XML file using XmlSerializer. Before
 * saving, each entry gets its FillXML calls, and after loading, it gets its Set calls. Failures
 * are passed to Globals.AddError and are not rethrown.
 */
using SeldeNia.CommonHRB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using SeldeNia.CommonHRB;

namespace SeldeNia.HRBForms.Walls
{
    [Serializable]
    public class ListCorner
    {
        /// <summary>
        /// This is a public field so that XmlSerializer includes it, and it starts as an empty
        /// list.
        /// </summary>
        public List<CornerParamObject> mListCorner = new List<CornerParamObject>();

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object when reading.
        /// </summary>
        public ListCorner()
        {
        }

        public ListCorner(List<CornerParamObject> list)
        {

            // This keeps the caller's list reference, so later changes to that list show up here.
            mListCorner = list;
        }

        public static ListCorner DeserializeObjekt(string path)
        {
            FileStream objStreamReader = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ListCorner));
                if (File.Exists(path))
                {
                    using (objStreamReader = new FileStream(path, FileMode.Open))
                    {

                        ListCorner sd = (ListCorner)ser.Deserialize(objStreamReader);

                        // The Set calls run for each entry in the order Add, Number, Consist.
                        for (int i = 0; i < sd.mListCorner.Count; i++)
                        {
                            sd.mListCorner[i].SetMAdd();
                            sd.mListCorner[i].SetMNumber();
                            sd.mListCorner[i].SetMConsist();
                        }
                        return sd;
                    }
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }

            // A missing file or any exception gives back a new empty list, never null.
            return new ListCorner();
        }

        public void SerializeObjekt(string path)
        {
            StreamWriter objStreamWriter = null;
            // These Fill calls run outside the try, so exceptions from them reach the caller.
            for (int i = 0; i < mListCorner.Count; i++)
            {
                mListCorner[i].FillXMLAdd();
                mListCorner[i].FillXMLConsist();
                mListCorner[i].FillXmlNumber();
                
            }
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ListCorner));
                // Passing false overwrites any existing file instead of appending to it.
                using (objStreamWriter = new StreamWriter(path, false))
                {
                    ser.Serialize(objStreamWriter, this);
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }



    }

}
