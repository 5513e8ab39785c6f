/*
 * Typed wrapper over CollectionBase that stores EqRay items and casts them back on read; Insert
 * takes the item first and then the position, the reverse of IList.Insert.
 */
using System.Collections;

namespace BeaverDll.Common {
	public class EqRayCollection : System.Collections.CollectionBase {
		public int Add(EqRay ray) {
			return base.List.Add(ray);
		}
		public int IndexOf(EqRay ray) {
			return base.List.IndexOf(ray);
		}
		public void Remove(EqRay ray) {
			base.List.Remove(ray);
		}
		public void Insert(EqRay ray, int iPos) {
			base.List.Insert(iPos, ray);
		}

		public EqRay this[int i] {
			get {
				return (EqRay)(base.List[i]);
			}
			set {
				base.List[i] = value;
			}
		}
	}
}
