/*
 * BuildInfo and LayerInfo each pair an integer id with a visibility flag for XML storage; the
 * public parameterless constructors, which leave id 0 and visibility false, let a serializer
 * create instances before setting the fields.
 */
using System;

namespace BeaverDll.Common
{
    /// <summary>
    /// Da diese Klassen in der XML Datei gespeichert
    /// wird Serailize hinzugefügt.
    /// </summary>
    [Serializable]
	public class BuildInfo
	{
		public int BuildID;
		public bool BuildVis;

        public BuildInfo() { }

        public BuildInfo(int BuildID, bool BuildVis)
		{
			this.BuildID = BuildID;
			this.BuildVis = BuildVis;
		}

        /// <summary>
        /// Copies both fields into a new object; a null info throws NullReferenceException.
        /// </summary>
        public BuildInfo(BuildInfo info)
        {
            this.BuildID = info.BuildID;
            this.BuildVis = info.BuildVis;
        }
    }

    [Serializable]
    public class LayerInfo
    {
        public int LayerID;
        public bool LayerVis;

        public LayerInfo() { }

        public LayerInfo(int layerID, bool layerVis)
        {
            this.LayerID = layerID;
            this.LayerVis = layerVis;
        }

        public LayerInfo(LayerInfo info)
        {
            this.LayerID = info.LayerID;
            this.LayerVis = info.LayerVis;
        }

    }
}
