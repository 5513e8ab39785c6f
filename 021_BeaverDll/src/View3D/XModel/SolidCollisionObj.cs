namespace BeaverDll.View3D.XModel
{
	using BeaverDll.Common;
	using BeaverDll.View3D.XDevice;
	using BeaverDll.View2D;

	using System.Drawing;
	/// <summary>
	/// Point marker for a collision between two nodes.
	/// </summary>
	public class SolidCollisionObj : PointObj
	{
		public int mNodeID1 = -1;
		public int mNodeID2 = -1;

		/// <summary>
		/// Drawn exactly like a PointObj; the two node IDs are only stored for callers to identify
		/// the pair.
		/// </summary>
		public SolidCollisionObj(BeaverDll.Common.VecXYZ point, int node1, int node2) : base(point)
		{
			 mNodeID1 = node1;
			 mNodeID2 = node2; 
        }
	}

}
