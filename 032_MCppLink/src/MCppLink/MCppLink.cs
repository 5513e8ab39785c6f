/*
 * Wraps geometry and value data in managed types: a ray stored as an origin plus a direction
 * offset, list-backed arrays of rays, ints and doubles, a collection of ints held in a native
 * memory block, simple holders for attributes, parameters and movements, a string helper that
 * evaluates arithmetic text, and a polyline point. Every IDisposable type here routes Dispose() to
 * Dispose(true) and then suppresses finalization. The list wrappers set their list to null on
 * dispose, after which Count reads 0 and single-value Add calls are ignored. longCollectionW
 * instead allocates and frees its block through Module1 and tracks its byte size itself.
 * EqRayArrayW.Item swaps plain rays for EqRayW copies as they are read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

namespace MCppLink
{
	public class Ray : IDisposable
	{
		public double OrgX;

		public double OrgY;

		public double OrgZ;

		public double DirX;

		public double DirY;

		public double DirZ;

		public int Tag;

		/// <summary>
		/// 2D rays get 0 for both the origin Z and the direction Z.
		/// </summary>
		public Ray(double ox, double oy, double dx, double dy, int tag)
		{
			this.Tag = tag;
			this.Set(ox, oy, 0, dx, dy, 0);
		}

		public Ray(double ox, double oy, double dx, double dy)
		{
			this.Tag = 0;
			this.Set(ox, oy, 0, dx, dy, 0);
		}

		public Ray(double ox, double oy, double oz, double dx, double dy, double dz, int tag)
		{
			this.Set(ox, oy, oz, dx, dy, dz);
			this.Tag = tag;
		}

		public Ray(double ox, double oy, double oz, double dx, double dy, double dz)
		{
			this.Tag = 0;
			this.Set(ox, oy, oz, dx, dy, dz);
		}

		public Ray()
		{
			this.Tag = 0;
			this.OrgZ = 0;
			this.OrgY = 0;
			this.OrgX = 0;
			this.DirZ = 0;
			this.DirY = 0;
			this.DirX = 0;
		}

		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		public void SetPoint(double x, double y, double z)
		{
			this.OrgX = x;
			this.OrgY = y;
			this.OrgZ = z;
		}

		/// <summary>
		/// Only the direction components are stored; nothing normalises them here.
		/// </summary>
		public void SetNorm(double x, double y, double z)
		{
			this.DirX = x;
			this.DirY = y;
			this.DirZ = z;
		}

		public void Set(double ox, double oy, double oz, double dx, double dy, double dz)
		{
			this.OrgX = ox;
			this.OrgY = oy;
			this.OrgZ = oz;
			this.DirX = dx;
			this.DirY = dy;
			this.DirZ = dz;
		}

		public Point3 Start
		{
			get
			{
				return new Point3(this.OrgX, this.OrgY, this.OrgZ);
			}
		}

		public Point3 End
		{
			get
			{
				// End is origin plus direction, so the direction acts as an offset to the far
				// point: origin (1,1,0) with direction (3,4,0) gives End (4,5,0).
				return new Point3(this.DirX + this.OrgX, this.DirY + this.OrgY, this.DirZ + this.OrgZ);
			}
		}

		public double Length
		{
			get
			{
				double dirX = this.DirX;
				double dirY = this.DirY;
				double dirZ = this.DirZ;
				// This is the magnitude of the direction, so the example above gives 5; a zero
				// direction gives 0.
				return Math.Sqrt(dirX * dirX + dirY * dirY + dirZ * dirZ);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Both helpers are empty for Ray, so neither branch frees anything.
			if (disposing)
			{
				this.DisposeManaged();
				return;
			}
			this.DisposeUnmanaged();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class EqRayArrayW : IDisposable
	{
		public EqRayArrayW()
		{
			this.mRays = new List<Ray>();
		}

		public int Count
		{
			get
			{
				List<Ray> list = this.mRays;
				// After Dispose the list is null, so Count reads 0 instead of throwing.
				if (list == null)
				{
					return 0;
				}
				return list.Count;
			}
		}

		public void Add(Ray sur)
		{
			List<Ray> list = this.mRays;
			// Adds after Dispose are silently dropped.
			if (list != null)
			{
				list.Add(sur);
			}
		}

		/// <summary>
		/// A plain Ray in the list is replaced by an EqRayW copy, so later reads return the same
		/// object.
		/// </summary>
		public EqRayW Item(int i)
		{
			// Throws for an index outside 0..Count-1, and after Dispose, because the list is then
			// null.
			Ray ray = this.mRays[i];
			// Null entries come back as null, and entries that are already EqRayW are returned as
			// they are.
			if (ray == null || ray is EqRayW)
			{
				return (EqRayW)ray;
			}
			// The copy carries origin, direction and tag. Storing it in the List<Ray> requires
			// EqRayW to be a Ray subtype, and a caller still holding the old Ray no longer sees
			// that object in the list.
			EqRayW copy = new EqRayW(ray.OrgX, ray.OrgY, ray.OrgZ, ray.DirX, ray.DirY, ray.DirZ, ray.Tag);
			this.mRays[i] = copy;
			return copy;
		}

		public void SetItem(int i, EqRayW r)
		{
			// Replaces the slot directly, without the copy step that Item performs.
			this.mRays[i] = r;
		}

		private void DisposeManaged()
		{
			this.mRays = null;
		}

		private void DisposeUnmanaged()
		{
			this.mRays = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
				return;
			}
			this.DisposeUnmanaged();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private List<Ray> mRays;
	}

	public partial class longArrayW : IDisposable
	{
		public longArrayW(longArrayW theArray)
		{
			List<int> list = new List<int>();
			this.mArray = list;
			// The ints are copied by value, so later changes to either array do not affect the
			// other.
			list.AddRange(theArray.mArray);
		}

		public longArrayW()
		{
			this.mArray = new List<int>();
		}

		public int Count
		{
			get
			{
				List<int> list = this.mArray;
				if (list == null)
				{
					return 0;
				}
				return list.Count;
			}
		}

		public void Add(longArrayW theArray)
		{
			if (theArray != null)
			{
				// Appends every value of theArray and keeps duplicates; Revise() removes them.
				this.mArray.AddRange(theArray.mArray);
			}
		}

		public void Add(int sur)
		{
			List<int> list = this.mArray;
			if (list != null)
			{
				list.Add(sur);
			}
		}

		/// <summary>
		/// Removes every value that occurs anywhere in theArray: [1,2,1,3] revised by [1] becomes
		/// [2,3].
		/// </summary>
		public void Revise(longArrayW theArray)
		{
			if (theArray != null)
			{
				for (int i = 0; i < theArray.Count; i++)
				{
					int itemVal = theArray.ItemVal(i);
					int j = 0;
					while (j < this.mArray.Count)
					{
						if (this.ItemVal(j) == itemVal)
						{
							// j stays put after RemoveAt because the next value has moved into
							// slot j.
							this.mArray.RemoveAt(j);
						}
						else
						{
							j++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Drops later duplicates while keeping the first occurrence and the order: [3,1,3,2,1]
		/// becomes [3,1,2]. The cost grows with the square of Count.
		/// </summary>
		public void Revise()
		{
			for (int i = 0; i < this.mArray.Count; i++)
			{
				int j = i + 1;
				while (j < this.mArray.Count)
				{
					if (this.ItemVal(i) == this.ItemVal(j))
					{
						this.mArray.RemoveAt(j);
					}
					else
					{
						j++;
					}
				}
			}
		}

		public void ClearArrayList()
		{
			this.mArray.Clear();
		}

		/// <summary>
		/// The index of the first val, or -1.
		/// </summary>
		public int IndexOf(int val)
		{
			return this.mArray.IndexOf(val);
		}

		public int ItemVal(int i)
		{
			return this.mArray[i];
		}

		private void DisposeManaged()
		{
			this.mArray = null;
		}

		private void DisposeUnmanaged()
		{
			this.mArray = null;
		}

		public bool Contains(int val)
		{
			// Gives the same result as IndexOf(val) >= 0, found by a linear scan.
			for (int i = 0; i < this.mArray.Count; i++)
			{
				if (this.ItemVal(i) == val)
				{
					return true;
				}
			}
			return false;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
				return;
			}
			this.DisposeUnmanaged();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The list is public, so callers can change it directly; it is null after Dispose.
		/// </summary>
		public List<int> mArray;
	}

	public class DoubleW : IDisposable
	{
		/// <summary>
		/// Same tolerance value as doubleArrayW.GEO_TOL.
		/// </summary>
		public const double GEO_TOL = 1e-06;

		public double dVal;

		public DoubleW(double d)
		{
			this.dVal = d;
		}

		public DoubleW()
		{
			this.dVal = 0;
		}

		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class doubleArrayW : IDisposable
	{
		public const double GEO_TOL = 1e-06;

		public doubleArrayW()
		{
			this.mArray = new List<double>();
		}

		public int Count
		{
			get
			{
				List<double> list = this.mArray;
				if (list == null)
				{
					return 0;
				}
				return list.Count;
			}
		}

		public void Add(double d)
		{
			List<double> list = this.mArray;
			if (list != null)
			{
				list.Add(d);
			}
		}

		/// <summary>
		/// Throws for an index outside the list.
		/// </summary>
		public double ItemVal(int i)
		{
			return this.mArray[i];
		}

		private void DisposeManaged()
		{
			this.mArray = null;
		}

		private void DisposeUnmanaged()
		{
			this.mArray = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
				return;
			}
			this.DisposeUnmanaged();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public List<double> mArray;
	}

	public partial class longCollectionW : IDisposable
	{
		/// <summary>
		/// An empty collection with native room for cnt values.
		/// </summary>
		public unsafe longCollectionW(int cnt)
		{
			// A negative cnt is treated as 0, and a zero capacity allocates nothing, leaving the
			// field null until the first Add.
			this.mcap = System.Math.Max(cnt, 0);
			// Room is counted in 4-byte ints, so cnt 10 asks for 40 bytes.
			this.mfld = (this.mcap > 0) ? (int*)Module1.AllocateMemory((ulong)this.mcap * 4UL) : null;
			this.mcnt = 0;
		}

		/// <summary>
		/// A collection of the values of first, then those of second; either may be null.
		/// </summary>
		public longCollectionW(longCollectionW first, longCollectionW second) : this(0)
		{
			// Starts from the zero-capacity state, so the first appended value allocates 8 slots.
			if (first != null)
				this.Add(first);
			if (second != null)
				this.Add(second);
		}

		/// <summary>
		/// Appends a value; the native field doubles its room when it is full.
		/// </summary>
		public unsafe void Add(int val)
		{
			// Growth doubles the capacity with a floor of 8, so 0 becomes 8 and 8 becomes 16.
			// Existing values are copied over, and the old block is released with its old byte
			// size before the swap.
			if (this.mcnt == this.mcap)
			{
				int cap = System.Math.Max(this.mcap * 2, 8);
				int* fld = (int*)Module1.AllocateMemory((ulong)cap * 4UL);
				for (int i = 0; i < this.mcnt; i++)
				{
					fld[i] = this.mfld[i];
				}
				Module1.delete(this.mfld, (ulong)this.mcap * 4UL);
				this.mfld = fld;
				this.mcap = cap;
			}
			this.mfld[this.mcnt++] = val;
		}

		public unsafe int GetItem(int i)
		{
			// Nothing is checked against GetCount(), so callers keep 0 <= i < GetCount().
			return this.mfld[i];
		}

		/// <summary>
		/// Appends all values of theCollection.
		/// </summary>
		public void Add(longCollectionW theCollection)
		{
			// The count is read once, before the loop starts.
			int cnt = theCollection.GetCount();
			for (int i = 0; i < cnt; i++)
			{
				this.Add(theCollection.GetItem(i));
			}
		}

		public unsafe void SetItem(int i, int val)
		{
			// Only overwrites an existing slot and does not raise the count, so i must be below
			// GetCount().
			this.mfld[i] = val;
		}

		/// <summary>
		/// The index of the first val, or -1.
		/// </summary>
		public unsafe int Find(int val)
		{
			for (int i = 0; i < this.mcnt; i++)
			{
				if (this.mfld[i] == val)
				{
					return i;
				}
			}
			return -1;
		}

		private void DisposeManaged()
		{
			this.Delete();
		}

		private void DisposeUnmanaged()
		{
			this.Delete();
		}

		public int GetCount()
		{
			return this.mcnt;
		}

		/// <summary>
		/// Frees the native field of values and leaves the collection empty.
		/// </summary>
		public unsafe void Delete()
		{
			// The byte size passed here must match the allocation, which is why mcap is updated on
			// every reallocation.
			Module1.delete(this.mfld, (ulong)this.mcap * 4UL);
			this.mfld = null;
			// Resetting count and capacity lets the object be reused: the next Add allocates a
			// fresh 8-slot block.
			this.mcnt = 0;
			this.mcap = 0;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Both branches free the native block, so memory is released for disposing true and
			// false alike.
			if (disposing)
			{
				this.Delete();
				return;
			}
			this.Delete();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Number of values written, kept at or below mcap by Add.
		/// </summary>
		private int mcnt;

		/// <summary>
		/// Native block of mcap ints, or null whenever mcap is 0.
		/// </summary>
		private unsafe int* mfld;

		private int mcap;
	}

	public class AttributeW
	{
		public AttributeW()
		{
			this.cName = "";
			this.cVal = "";
			this.bForCompare = false;
			this.bForList = false;
			this.iUnit = -1;
		}

		public string cName;

		public string cVal;

		public bool bForCompare;

		public bool bForList;

		public int iUnit;
	}

	public class ParameterW
	{
		public ParameterW()
		{
			this.cName = "";
			this.cVal = "";
			this.cText = "";
			this.dVal = 0;
			this.bReadOnly = false;
		}

		public string cName;

		public string cVal;

		public string cText;

		public double dVal;

		public bool bReadOnly;

		/// <summary>
		/// A parameter read by node and name stands for its value (dVal).
		/// </summary>
		public static implicit operator double(ParameterW p)
		{
			// A null parameter converts to 0 rather than throwing.
			return p == null ? 0 : p.dVal;
		}
	}

	public class MovementW
	{
		public MovementW()
		{
			this.lTyp = 0;
			this.cValX = "";
			this.cValY = "";
			this.cValZ = "";
			this.dValX = 0;
			this.dValY = 0;
			this.dValZ = 0;
		}

		/// <summary>
		/// Each axis is held both as text (cVal*) and as a number (dVal*), and nothing here keeps
		/// the two in step.
		/// </summary>
		public int lTyp;

		public string cValX;

		public string cValY;

		public string cValZ;

		public double dValX;

		public double dValY;

		public double dValZ;
	}

	public partial class StringW : IDisposable
	{
		public StringW()
		{
			this.cVal = "";
		}

		/// <summary>
		/// Copies a null-terminated native wide string; null gives an empty string.
		/// </summary>
		public static string GetWindowsDir()
		{
			// The path comes from the runtime's special-folder lookup.
			return Environment.GetFolderPath(Environment.SpecialFolder.Windows);
		}

		public unsafe static string ConvertTCHAR(char* text)
		{
			if (text == null)
			{
				return "";
			}
			// The string constructor reads up to the first '\0' and copies the characters, so the
			// native buffer may be freed afterwards.
			return new string(text);
		}

		/// <summary>
		/// Reads a value as the tree stores it; text that is no number gives 0.0.
		/// </summary>
		public static double ConvertToDouble(string s)
		{
			return NcTreeStore.Parse(s);
		}

		/// <summary>
		/// Reads a typed value into d: a number with ',' or '.' as decimal mark, or a formula of
		/// such numbers with + - * / and brackets (the building wizard writes "M1+M2" with the
		/// measures put in). False, and d unchanged, when the text is no such value.
		/// </summary>
		public bool StringToDouble(string s, DoubleW d)
		{
			// Spaces are dropped and every comma becomes a point, so "1,5 * 2" reads as 1.5*2 = 3.
			// A null s becomes empty text, which fails to parse.
			string t = (s ?? "").Replace(" ", "").Replace(',', '.');
			int pos = 0;
			double v;
			// Unparsed trailing text fails: in "3)" parsing stops at pos 1. A result of infinity
			// or NaN, as from "1/0", is refused as well.
			if (!Sum(t, ref pos, out v) || pos != t.Length || double.IsInfinity(v) || double.IsNaN(v))
				return false;
			d.dVal = v;
			return true;
		}

		/// <summary>
		/// Lowest precedence level: Product terms joined by + and -, folded left to right, so
		/// "8-3-2" is 3 and "2+3*4" is 14.
		/// </summary>
		private static bool Sum(string t, ref int pos, out double v)
		{
			if (!Product(t, ref pos, out v)) return false;
			while (pos < t.Length && (t[pos] == '+' || t[pos] == '-'))
			{
				char op = t[pos++];
				double r;
				if (!Product(t, ref pos, out r)) return false;
				v = op == '+' ? v + r : v - r;
			}
			return true;
		}

		/// <summary>
		/// Middle level: Factor values joined by * and /, folded left to right, so "8/4/2" is 1.
		/// </summary>
		private static bool Product(string t, ref int pos, out double v)
		{
			if (!Factor(t, ref pos, out v)) return false;
			while (pos < t.Length && (t[pos] == '*' || t[pos] == '/'))
			{
				char op = t[pos++];
				double r;
				if (!Factor(t, ref pos, out r)) return false;
				v = op == '*' ? v * r : v / r;
			}
			return true;
		}

		private static bool Factor(string t, ref int pos, out double v)
		{
			v = 0;
			// Unary signs bind tighter than * and / and may repeat, so "--2" is 2 and "-2*3" is
			// -6.
			if (pos < t.Length && (t[pos] == '-' || t[pos] == '+'))
			{
				bool neg = t[pos++] == '-';
				if (!Factor(t, ref pos, out v)) return false;
				if (neg) v = -v;
				return true;
			}
			if (pos < t.Length && t[pos] == '(')
			{
				pos++;
				// A bracket holds a full Sum and must be closed, so "(1+2" fails.
				if (!Sum(t, ref pos, out v) || pos >= t.Length || t[pos] != ')') return false;
				pos++;
				return true;
			}
			int start = pos;
			while (pos < t.Length && (char.IsDigit(t[pos]) || t[pos] == '.')) pos++;
			return double.TryParse(t.Substring(start, pos - start), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out v);
		}

		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
				return;
			}
			this.DisposeUnmanaged();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public string cVal;
	}

	public class PolyPointW : IDisposable
	{
		public double X;

		public double Y;

		public double Z;

		/// <summary>
		/// Typ is stored as a double; iTyp truncates it toward zero, so 2.7 gives 2.
		/// </summary>
		public double Typ;

		public object Tag;

		public PolyPointW(int i)
		{
			this.Typ = i;
			this.Tag = null;
			this.Z = 0;
			this.Y = 0;
			this.X = 0;
		}

		public PolyPointW(PolyPointW P)
		{
			// Copies only the coordinates: Typ resets to -1 and Tag to null, whereas Copy and
			// Clone carry both.
			this.Tag = null;
			this.X = P.X;
			this.Y = P.Y;
			this.Z = P.Z;
			this.Typ = -1;
		}

		public PolyPointW(double x, double y, double z, double typ)
		{
			this.Tag = null;
			this.X = x;
			this.Y = y;
			this.Z = z;
			this.Typ = typ;
		}

		public PolyPointW(double x, double y, double z)
		{
			this.Tag = null;
			this.X = x;
			this.Y = y;
			this.Z = z;
			this.Typ = -1;
		}

		/// <summary>
		/// A point in the XY plane.
		/// </summary>
		public PolyPointW(double x, double y) : this(x, y, 0.0)
		{
		}

		public PolyPointW()
		{
			this.Tag = null;
			this.Z = 0;
			this.Y = 0;
			this.X = 0;
			this.Typ = -1;
		}

		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		public void Copy(PolyPointW p)
		{
			// A reference-type Tag is shared between the points, not duplicated.
			this.Tag = p.Tag;
			this.X = p.X;
			this.Y = p.Y;
			this.Z = p.Z;
			this.Typ = p.Typ;
		}

		public PolyPointW Clone()
		{
			return new PolyPointW
			{
				X = this.X,
				Y = this.Y,
				Z = this.Z,
				Typ = this.Typ,
				Tag = this.Tag
			};
		}

		/// <summary>
		/// The comparison is strict, so points exactly t apart on either axis count as different.
		/// </summary>
		public bool CompareLocation(PolyPointW Q, double t)
		{
			// X and Y are each compared against the tolerance t. Z is not compared.
			return Math.Abs(this.X - Q.X) < t && Math.Abs(this.Y - Q.Y) < t;
		}

		public double GetDistanceTo(PolyPointW Q)
		{
			// Planar distance that ignores Z: (0,0,9) to (3,4,0) gives 5.
			return Math.Sqrt(Math.Pow(Q.Y - this.Y, 2) + Math.Pow(Q.X - this.X, 2));
		}

		public int iTyp
		{
			get
			{
				return (int)this.Typ;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
