/*
 * Holds button-name and shortcut-key pairs, and reads or writes them as XML with XmlSerializer in
 * ShortCuts.xml under Globals.mStandardPath. LoadShortCuts and SaveShortCuts are the entry points;
 * each of them and both constructors recompute the static path.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace Beaver
{
    [Serializable]
  public class MyShortCut
    {
        public string ButtonName = "";
        public string ShortCut = "";
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create entries while reading.
        /// </summary>
        public MyShortCut()
        {

        }
        public MyShortCut(string bName, string sCut)
        {
            ButtonName = bName;
            ShortCut = sCut;
        }
    }
    [Serializable]
  public class MyListShortCuts
    {
        /// <summary>
        /// Startup-folder default, replaced by the mStandardPath location as soon as any
        /// constructor, LoadShortCuts or SaveShortCuts runs.
        /// </summary>
        public static string path = Application.StartupPath+ @"\Standard\XmlFiles\ShortCuts.xml";
        public List<MyShortCut> List = new List<MyShortCut>();

        public MyListShortCuts()
        {
            path = Globals.mStandardPath + @"XmlFiles\ShortCuts.xml";
            this.List = new List<MyShortCut>();
        }
        public MyListShortCuts(List<MyShortCut> list)
        {
            path = Globals.mStandardPath + @"XmlFiles\ShortCuts.xml";
            this.List = new List<MyShortCut>();
            // Copies the references into a new list, so later adds or removals do not touch the
            // caller's list; the entries themselves are shared.
            foreach (MyShortCut myShortCut in list)
            {
                this.List.Add(myShortCut);
            }
        }

        public int isShortCutInList(string shortCut)
        {
            // Returns the index of the first entry whose ShortCut matches exactly, case included,
            // or -1 when none does.
            for (int i = 0; i < List.Count; i++)
            {
                if (this.List[i].ShortCut == shortCut)
                {
                    return i;
                }
            }
            return -1;
        }

        public static MyListShortCuts LoadShortCuts()
        {
            path = Globals.mStandardPath + @"XmlFiles\ShortCuts.xml";
            FileStream fullStream = null;
            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(MyListShortCuts));
                // A missing file gives an empty list, and a read or parse error is logged and also
                // gives an empty list rather than an exception.
                if (File.Exists(path))
                {
                    fullStream = new FileStream(path, FileMode.Open);
                    return (MyListShortCuts)deserializer.Deserialize(fullStream);
                }
                return new MyListShortCuts();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (fullStream != null)
                    fullStream.Close();
            }
            return new MyListShortCuts();
        }
        public static void SaveShortCuts(MyListShortCuts obj)
        {
            path = Globals.mStandardPath + @"XmlFiles\ShortCuts.xml";
            TextWriter textWriter = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MyListShortCuts));
                // append false overwrites any existing file; on failure the error is only logged.
                textWriter = new StreamWriter(path, false);
                serializer.Serialize(textWriter, obj);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                if (textWriter != null)
                    textWriter.Close();
            }
        }

    }
}
