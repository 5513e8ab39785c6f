/*
 * Appends one transformed cube copy per non-null matrix to a flat vertex array, scaling each cube
 * point's Y and Z per entry before mapping it through t * A.
 */
namespace BeaverDll.View3D.XModel
{
	using BeaverDll.Common;
	using SharpDX;
	/// <summary>
	/// Vertices of several transformed and scaled cubes.
	/// </summary> 
	public class MultiCubeObj
	{
		public Vector3[] mVertices;
		public int mId;

		public MultiCubeObj(int Id,Matrix43 A,VecXYZ[] cube,BeaverDll.Common.Matrix43[] matrices, double[] s_y, double[] s_z, int cnt)
		{
			mId = Id;

			mVertices=new Vector3[8 * cnt];
			BeaverDll.Common.Matrix43 trdf;
			int inx=-1;
			int ptoff = 0;
			foreach (BeaverDll.Common.Matrix43 t in matrices)
			{
				// Advances for null matrices too, so s_y and s_z stay aligned with matrices.
				inx++;
				if (t != null)
				{
					trdf = t * A;

					{
						foreach (VecXYZ x in cube)  
						{
							mVertices[ptoff++] = trdf.MultPointF3(x.X, x.Y * s_y[inx], x.Z * s_z[inx]);
						}
					}
				}
			}
		}
	}
}
