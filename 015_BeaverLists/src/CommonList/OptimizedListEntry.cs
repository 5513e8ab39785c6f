/*
 * Holds one optimized list entry (a cross section of width and height, a length and a material)
 * with the row-data collections grouped under it, plus a typed collection of such entries. An
 * entry's dimensions come either from the constructor or by copying them from a
 * RowDataCollectionEx. OptimizeListEntryCollection finds an entry by exact dimensions and material
 * and sorts entries by length in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BeaverLists.CommonList
{
	public class OptimizedListEntry
	{

		public double mdLen;
		private RowDataCollectionList mRowDataLists;
		/// <summary>
		/// Height and width default to 10 when the parameterless constructor is used; the
		/// four-argument constructor overwrites them.
		/// </summary>
		public double mdHi = 10;
		public double mdWid =10;
		public string mMaterial = "";
		public string mCNC ="";
		public OptimizedListEntry()
		{
			mRowDataLists = new RowDataCollectionList();

		}
		public OptimizedListEntry(double len, double wid, double hi, string mat)
		{
			mRowDataLists = new RowDataCollectionList();
			mdWid = wid;
			mdHi = hi;
			mdLen = len;
			mMaterial = mat;

		}
		public int AddRowDataCollectionToList(RowDataCollectionEx rdEx)
		{
			return mRowDataLists.Add(rdEx); 
		}
		public int CollCount
		{
			get{ return mRowDataLists.Count ;}
		}
		public RowDataCollectionList MyRowDataLists
		{
			get{return mRowDataLists;}
		}
		/// <summary>
		/// Copies width, height, length and material from the collection; any exception is passed
		/// to ListError.AddErrorToList and its result is returned in place of true.
		/// </summary>
		public bool SetValuesFromRowDataColl(RowDataCollectionEx rdColEx)
		{
			try
			{
				mdWid = rdColEx.mWid;
				mdHi = rdColEx.mHi;
				mdLen = rdColEx.mdMyLen;
				mMaterial = rdColEx.mMaterial; 
				return true;
			}
			catch(Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}

		}
	}
	public class OptimizeListEntryCollection : CollectionBase
	{
		public OptimizeListEntryCollection()
		{
			
		}
		public int Add(OptimizedListEntry val)
		{
			return List.Add( val);
		}

		public OptimizedListEntry this[int i]
		{
			get{
				return (OptimizedListEntry)List[i];
			}
			set{
				List[i] = value;
			}
		}
		public int IndexOf(OptimizedListEntry val)
		{
			return List.IndexOf(val);
		}


		/// <summary>
		/// Compares doubles exactly (CompareTo == 0), unlike the tolerance in
		/// RowDataCollectionList, so 2.0 and 2.0000001 count as different. theEntry is reset to
		/// null first and set only on a match, the first one found.
		/// </summary>
		public bool IsEntryInCollection_SameValue(double wid, double hi, double len, string mat, ref OptimizedListEntry theEntry)
		{
			try
			{
				theEntry = null;
				foreach( OptimizedListEntry oEntry in this)
				{
					if ( oEntry.mdWid.CompareTo(wid) ==0 && oEntry.mdHi.CompareTo(hi) == 0  && oEntry.mdLen.CompareTo(len) == 0 && oEntry.mMaterial ==  mat)
					{
						theEntry = oEntry;
						return true;
					}
				}
				return false;

				}
			catch(Exception ex)
			{
				return ListError.AddErrorToList(ex);

			}
		}
		/// <summary>
		/// Bubble sort on mdLen that swaps only on strict inequality, so equal lengths keep their
		/// order. Example ascending [3, 1, 2]: the first pass gives [1, 3, 2] then [1, 2, 3], and
		/// later passes swap nothing.
		/// </summary>
		public void SortByLeng(bool ascend)
		{
			try
			{
				int nrOfListEntries = Count;
				double neededLenForProfile1 = 0;
				double neededLenProfile2 = 0;
				for (int tem = 0; tem < nrOfListEntries; tem++) 
				{
					for (int j = 0; j < nrOfListEntries - 1 - tem; j++) 
					{
						OptimizedListEntry profile1Ex = (OptimizedListEntry)this[j];
						OptimizedListEntry profile2Ex = (OptimizedListEntry)this[j + 1];
						OptimizedListEntry temp = null;
						neededLenForProfile1 = profile1Ex.mdLen;
						neededLenProfile2 = profile2Ex.mdLen;
						if (ascend)
						{
							if (neededLenForProfile1 > neededLenProfile2) 
							{
								temp = this[j];
								this[j] = this[j + 1];
								this[j + 1] = temp;
							}
						}
						else
						{
							if (neededLenForProfile1 < neededLenProfile2) 
							{
								temp = this[j];
								this[j] = this[j + 1];
								this[j + 1] = temp;
							}
						}



					}
				}
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
			
		}

	}

}
