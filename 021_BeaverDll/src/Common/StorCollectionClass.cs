/*
 * Three typed lists built on CollectionBase hold StoreyInfo, BuildInfo and LayerInfo entries, each
 * with Add overloads that return the new entry's index, a casting indexer and IndexOf. The copy
 * constructors create a new info object per source entry, so editing an entry in the copy leaves
 * the source's entry unchanged; a null or empty source yields an empty collection.
 */
using System;
using System.Collections;

namespace BeaverDll.Common
{
    /// <summary>
    /// Da diese Klassen in der XML Datei gespeichert
    /// wird Serailize hinzugefügt.
    /// </summary>
    [Serializable]
    public class StorCollection : CollectionBase
	{
		public StorCollection()
		{
		}

		/// <summary>
		/// Erzeugt eine Kopie der übergebenen Collection mit neuen StoreyInfo Einträgen.
		/// </summary>
        public StorCollection(StorCollection col, bool withBuildSecs)
		{
			if(col != null && col.Count > 0)
			{
				foreach(StoreyInfo info in col)
				{
					// withBuildSecs is handed to every StoreyInfo copy; the source order is kept,
					// so index i in the copy matches index i in the source.
					this.AddInfo(new StoreyInfo(info, withBuildSecs));
				}
			}
		}

		public int AddInfo(StoreyInfo info)
		{
			return List.Add(info);
		}

		/// <summary>
		/// Returns the zero-based position from List.Add, e.g. 0 for the first entry and 2 for the
		/// third.
		/// </summary>
		public int AddInfo(int storeyID, bool visible)
		{
			StoreyInfo info = new StoreyInfo(storeyID, visible);

			return List.Add(info);
		}

		public StoreyInfo this[int i]
		{
			get{return (StoreyInfo)List[i];}
			set{List[i]=value;}
		}

		public int IndexOf(StoreyInfo info)
		{
			return List.IndexOf(info);
		}
	}

    /// <summary>
    /// Collection für BuildSections
    /// </summary>
    [Serializable]
    public class BuildSecCollection : CollectionBase
    {
        public BuildSecCollection()
        {
        }

        public BuildSecCollection(BuildSecCollection col)
        {
            if (col!=null && col.Count>0)
            {
                foreach (BuildInfo info in col)
                {
                    this.AddInfo(new BuildInfo(info));                    
                }
            }

        }        

        public int AddInfo(BuildInfo info)
        {
            return List.Add(info);
        }

        public int AddInfo(int BuildID, bool BuildVis)
        {
            BuildInfo info = new BuildInfo(BuildID, BuildVis);
            return List.Add(info);
        }

        public BuildInfo this[int i]
        {
            get { return (BuildInfo)List[i]; }
            set { List[i] = value; }
        }

        public int IndexOf(BuildInfo info)
        {
            // BuildInfo does not override Equals, so this matches by reference: a copy made by the
            // copy constructor with the same BuildID and BuildVis gives -1.
            return List.IndexOf(info);
        }
    }

    /// <summary>
    /// Collection für Layers
    /// </summary>
    [Serializable]
    public class LayerCollection : CollectionBase
    {
        public LayerCollection()
        {
        }

        public LayerCollection(LayerCollection col)
        {
            if (col != null && col.Count > 0)
            {
                foreach (LayerInfo info in col)
                {
                    this.AddInfo(new LayerInfo(info));
                }
            }

        }

        public int AddInfo(LayerInfo info)
        {
            return List.Add(info);
        }

        public int AddInfo(int LayerID, bool LayerVis)
        {
            LayerInfo info = new LayerInfo(LayerID, LayerVis);

            return List.Add(info);
        }

        public LayerInfo this[int i]
        {
            get { return (LayerInfo)List[i]; }
            set { List[i] = value; }
        }

        public int IndexOf(LayerInfo Linfo)
        {
            // LayerInfo likewise matches by reference, giving -1 for an equal-valued copy.
            return List.IndexOf(Linfo);
        }
    }
}
