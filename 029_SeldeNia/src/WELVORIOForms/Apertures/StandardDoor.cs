/*
 * Keeps a list of door templates together with the door drawn last, and reads and writes both as
 * XML. The default file is DoorStandards.xml under Globals.standardPath, or a path can be passed
 * in. open does not fill the current instance. It returns a new StandardDoor, or null if the file
 * is missing or reading fails, and the caller must use that result. Errors are passed to
 * Globals.AddError instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using BeaverDll.Common;
using SeldeNia.HrbWalls;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Apertures
{
    /// <summary>
    /// diese Klasse speichert alle Türen in einer Liste und zusätzlich die zuletzt gezeichnete Tür
    /// </summary>
    [Serializable()]
    public class StandardDoor //Hauptklasse
    {
        #region members
        HrbWalls.Door mLastDoor = null;
        List<HrbWalls.Door> mListDoors = null;
        #endregion

        #region properties
        public Door LastDoor
        {
            get { return mLastDoor; }
            set { mLastDoor = value; }
        }
        /// <summary>
        /// There is no setter. XmlSerializer fills a get-only list by adding items to the instance
        /// the constructor created.
        /// </summary>
        public List<Door> ListDoors
        {
            get { return mListDoors; }
        }
        #endregion

		//defines
		string mPath = Globals.standardPath + "XmlFiles\\DoorStandards.xml";

        #region constructor
        public StandardDoor()
        {
            // Both members are created here, because deserialization runs this constructor and
            // then fills ListDoors.
            mLastDoor = new HrbWalls.Door();
            mListDoors = new List<HrbWalls.Door>();
        }
        #endregion

        /// <summary>
        /// Returns a clone of the first door with that name, so edits do not change the stored
        /// template. Returns null if there is no match.
        /// </summary>
        public HrbWalls.Door getDoor(string Name)
        {
            for (int i = 0; i < mListDoors.Count; i++)
            {
                if (mListDoors[i].Name == Name)
                    return mListDoors[i].Clone();
            }

            return null;
        }

        /// <summary>
        /// Returns the index of the first door with that name, or -1 if there is none.
        /// </summary>
        public int getIndex(string Name)
        {
            for (int i = 0; i < mListDoors.Count; i++)
            {
                if (mListDoors[i].Name == Name)
                    return i;
            }

            return -1;
        }
        
        /// <summary>
        /// The finally block closes the stream even after the return inside try.
        /// </summary>
        public StandardDoor open()
        {
            FileStream fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(StandardDoor));

                if (File.Exists(mPath))
                {
                    fs = new FileStream(mPath, FileMode.Open);

                    return (StandardDoor)serializer.Deserialize(fs);
                }

                return null;
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
            finally
            {
                if (fs != null) fs.Close();
            }

            return null;
        }

        public void save()
        {
            StreamWriter fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(StandardDoor));

                // false means an existing file is overwritten, not appended to.
                fs = new StreamWriter(mPath, false);

                serializer.Serialize(fs, this);
            }

            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Works like open(), but reads from the given path.
        /// </summary>
        public StandardDoor open(string p)
        {
            FileStream fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(StandardDoor));

                if (File.Exists(p))
                {
                    fs = new FileStream(p, FileMode.Open);

                    return (StandardDoor)serializer.Deserialize(fs);
                }

                return null;
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
            finally
            {
                if (fs != null) fs.Close();
            }

            return null;
        }

        /// <summary>
        /// Works like save(), but writes to the given path, overwriting any existing file.
        /// </summary>
        public void save(string p)
        {
            StreamWriter fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(StandardDoor));

                fs = new StreamWriter(p, false);

                serializer.Serialize(fs, this);
            }

            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }
    }
}
