namespace BeaverDll.Common {
	[System.Serializable]
	public class StoreyInfo {
		public int StoreyID;
		public bool ProjVis;
		public bool StoreyVis;
		public BuildSecCollection BuildCol;
		/// <summary>
		/// Each constructor gives BuildCol a new collection, so it is not null right after
		/// construction.
		/// </summary>
		public StoreyInfo() {
			BuildCol = new BuildSecCollection();
		}

		public StoreyInfo(int storeyID, bool visible) {
			StoreyID = storeyID;
			// ProjVis keeps its default of false here.
			StoreyVis = visible;
			BuildCol = new BuildSecCollection();
		}
		public StoreyInfo(StoreyInfo info, bool withBuildSecs) {
			StoreyID = info.StoreyID;
			ProjVis = info.ProjVis;
			StoreyVis = info.StoreyVis;
			// When withBuildSecs is false, the copy gets an empty collection instead of the
			// source's sections.
			if (withBuildSecs) {
				BuildCol = new BuildSecCollection(info.BuildCol);
			}
			else {
				BuildCol = new BuildSecCollection();
			}
		}

	}
}
