/*
 * A typed list of VecXYZ points built on CollectionBase, with indexed access and an in-place sort
 * that orders the points by planar distance from a given start point.
 */
using System.Collections;

namespace BeaverDll.Common {
	public class VecXYZCollection : System.Collections.CollectionBase {
		public int Add(VecXYZ xyz) {
			return base.List.Add(xyz);
		}
		public int IndexOf(VecXYZ xyz) {
			return base.List.IndexOf(xyz);
		}
		public void Remove(VecXYZ xyz) {
			base.List.Remove(xyz);
		}
		public void Insert(VecXYZ xyz, int iPos) {
			base.List.Insert(iPos, xyz);
		}

		public VecXYZ this[int i] {
			get {
				return (VecXYZ)(base.List[i]);
			}
			set {
				base.List[i] = value;
			}
		}

		/// <summary>
		/// An O(n²) exchange sort: any later point strictly closer than slot i swaps into it, so
		/// slot i ends with the nearest remaining point, and ties keep their order.
		/// </summary>
		public void SortOnDistanceXY(VecXYZ StartPoint) {
			for(int i = 0; i < Count; i++) {
				for(int j = i + 1; j < Count; j++) {
					VecXYZ vec1 = new VecXYZ(this[i]);
					VecXYZ vec2 = new VecXYZ(this[j]);

					double d0 = VecXYZ.GetDistanceXY(StartPoint, vec1);
					double d1 = VecXYZ.GetDistanceXY(StartPoint, vec2);
					if(d1 < d0) {
						this[i] = vec2;
						this[j] = vec1;
					}
				}
			}
		}
	}
}
