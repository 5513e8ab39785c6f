using BeaverDll;
using BeaverDll.Common;

using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;

using MCppLink;

using System;
using System.Collections.Generic;
using System.IO;

using System.Xml.Serialization;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Класс для сериализации стен
    /// </summary>
    [Serializable]
    public class ListWELVORIOWall
    {
        /// <summary> Список стен </summary>
        public List<HRBWall> wdList = new List<HRBWall>();

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ListWELVORIOWall() { }

        /// <summary>
        /// Десериализация из файла
        /// </summary>
        /// <param name="path"> Путь к файлу </param>
        /// <param name="plug"> Плагин </param>
        /// <returns></returns>
        public static ListWELVORIOWall DeserializeObjekt(string path, Plugin plug)
        {
            FileStream sw=null;
            try
            {
                XmlSerializer formatter = new XmlSerializer(typeof(ListWELVORIOWall));

                // A missing file is not an error: control falls through to the empty list without
                // logging.
                if (File.Exists(path))
                    using (sw = new FileStream(path, FileMode.Open))
                    {
                        // Returning inside the using still disposes the stream, so the file is
                        // closed on success and on a read failure.
                        return (ListWELVORIOWall)formatter.Deserialize(sw);
                    }
            }
            catch (Exception e)
            {
                // Errors are logged rather than thrown; the caller always gets a list, never null
                // from this path.
                Globals.AddError(e);
            }

            return new ListWELVORIOWall();
        }
        /// <summary>
        /// Восстановление стен через XMLManager
        /// </summary>
        /// <param name="walls"> Стены </param>
        /// <param name="plug"> Плагин </param>
        /// <returns> Востановленные стены </returns>
        private static List<HRBWall> SetWallsWithXMLManager(ListWELVORIOWall walls, Plugin plug)
        {
            try
            {
                XMLMan xml = new XMLMan(plug.HRBDefaultVals);
                List<HRBWall> list = new List<HRBWall>();
                for (int i = 0; i < walls.wdList.Count; i++)
                {
                    // Only WallName and OutsideWall are taken from each stored wall; every other
                    // field comes from the default templates, and the order of walls is kept.
                    list.Add(xml.LoadWallFromXml(walls.wdList[i].WallName, walls.wdList[i].OutsideWall));
                }
                return list;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

            // If any template load throws, the stored list is returned unchanged, so a partial
            // rebuild is never returned.
            return walls.wdList;
        }

        /// <summary>
        /// Сериализация в файл
        /// </summary>
        /// <param name="path"> Путь к файлу </param>
        public void SerializeObjekt(string path)
        {
            StreamWriter sw = null;
            try
            {
                XmlSerializer formatter = new XmlSerializer(typeof(ListWELVORIOWall));


                // Passing false overwrites any existing file rather than appending to it.
                using (sw = new StreamWriter(path, false))
                {
                    formatter.Serialize(sw, this);
                }
            }
            catch (Exception e)
            {
                // A failed write leaves no exception for the caller, and the file may be left
                // partly written.
                Globals.AddError(e);
            }
        }
    }
}
