/*
 * Keeps groups of part IDs in two parallel lists, each group stored with the offset array it was
 * registered with, so index i of Offsets belongs to index i of PartIDs. Update moves cube IDs into
 * a new group, and CheckID drops a whole group. Both methods remove entries from the two lists
 * together, which keeps them aligned.
 */
using System;
using System.Collections.Generic;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;

namespace Beaver.Common
{
    public class PartOffsetAdmin
    {
        List<double[]> Offsets;
        List<List<int>> PartIDs;

        public PartOffsetAdmin()
        {
            Offsets = new List<double[]>();
            PartIDs = new List<List<int>>();
        }

        /// <summary>
        /// Return true if already available
        /// </summary>
        /// <param name="PartId"></param>
        /// <returns></returns>
        public bool CheckID(int PartId)
        {
            // Finding the ID removes its entire group and offset, not only that ID. Each loop is
            // left right after the removal, before its enumerator could fail on the changed list.
            bool found = false;
            foreach (List<int> l in PartIDs)
            {
                foreach (int i in l)
                {
                    if (i == PartId)
                    {
                        l.Remove(i);
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    Offsets.RemoveAt(PartIDs.IndexOf(l));
                    PartIDs.Remove(l);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// returns a list of tree id
        /// </summary>
        /// <param name="cubeObjs"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<int> Update(List<MultiCubeObj> cubeObjs, double[] offset)
        {
            // Example: groups {1,2} and {3} with cubes 2 and 3 leave {1}, drop {3} and its offset,
            // and return [2,3].
            List<int>  treeIDs = new List<int>();
            foreach (MultiCubeObj cubeObj in cubeObjs)
            {
                foreach (List<int> l in PartIDs)
                {
                    if (l.Contains(cubeObj.mId))
                    {
                        l.Remove(cubeObj.mId);
                        treeIDs.Add(cubeObj.mId);
                        if (l.Count == 0)
                        {
                            Offsets.RemoveAt(PartIDs.IndexOf(l));
                            PartIDs.Remove(l);
                            break;
                        }
                    }
                }
            }

            // A null offset only detaches the cubes; otherwise their IDs form a new group,
            // appended alongside the offset.
            if (offset != null)
            {
                List<int> partIDs = new List<int>(cubeObjs.Count);
                foreach (MultiCubeObj cubeObj in cubeObjs)
                {
                    partIDs.Add(cubeObj.mId);
                }
                PartIDs.Add(partIDs);
                Offsets.Add(offset);
            }
            return treeIDs;
        }

        public bool HasOffsets
        {
            get { return Offsets.Count != 0; }
        }


    }
}
