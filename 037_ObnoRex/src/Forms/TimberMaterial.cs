/*
 * Holds, under one material name, the summed attributes and the timbers that use that material.
 * mTimberNames and mTimberTreeIDs are parallel lists, and PreviewDlg relies on that when tagging
 * rows.
 */
namespace ObnoRex.Forms
{
    using System;
    using System.Collections.Generic;

    using BeaverDll.Common;

    internal class TimberMaterial
    {
        internal List<TheAttribute> mAtts = new List<TheAttribute>();

        internal string Name = "";

        internal string LongName = "";

        internal List<string> mTimberNames = new List<String>();

        internal List<List<int>> mTimberTreeIDs = new List<List<int>>();

        internal TimberMaterial(string name, string longName)
        {
            this.Name = name;
            this.LongName = longName;
        }

        /// <summary>
        /// Keeps names unique, and IDs unique within each name. For example, adding (A,5), (A,7)
        /// and (A,5) leaves one name A with the IDs 5 and 7.
        /// </summary>
        internal void AddTimberName(string name, int treeID)
        {
            if (!this.mTimberNames.Contains(name))
            {
                this.mTimberNames.Add(name);
                this.mTimberTreeIDs.Add(new List<int> { treeID });
            }
            else
            {
                int ind = this.mTimberNames.IndexOf(name);
                if (!this.mTimberTreeIDs[ind].Contains(treeID))
                {
                    this.mTimberTreeIDs[ind].Add(treeID);
                }
            }
        }

        /// <summary>
        /// Returns the first attribute with an equal name, or null when there is none or mAtts is
        /// null.
        /// </summary>
        internal TheAttribute GetAttribute(string name)
        {
            try
            {
                if (this.mAtts == null)
                {
                    return null;
                }
                foreach (TheAttribute at in this.mAtts)
                {
                    if (at.Name == name)
                    {
                        return at;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
    }
}
