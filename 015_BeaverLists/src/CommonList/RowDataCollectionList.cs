/*
 * Keeps row-data collections in a typed CollectionBase list and offers in-place sorting by length
 * plus two first-match searches by material and cross section. Cross sections count as equal when
 * width and height each differ by less than 0.000001.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace BeaverLists.CommonList
{
	public class RowDataCollectionList : CollectionBase
	{
		public RowDataCollectionList()
		{
			
		}
		public int Add(RowDataCollection val)
		{
			return List.Add( val);
		}
		/// <summary>
		/// Reads cast to RowDataCollectionEx, so items accessed through the indexer or the Ex-typed
		/// loops must be of that type, even though Add accepts the base RowDataCollection.
		/// </summary>
		public RowDataCollectionEx this[int i]
		{
			get{
				return (RowDataCollectionEx)List[i];
			}
			set{
				List[i] = value;
			}
		}
		public int IndexOf(RowDataCollection val)
		{
			return List.IndexOf(val);
		}
		/// <summary>
		/// Sorts the rows inside each collection; the order of the collections themselves is left
		/// unchanged.
		/// </summary>
		public void sortRowDatasInMyCollectionsByLeng(bool ascend)
		{foreach (RowDataCollection mCol in this)
				mCol.SortByLeng(ascend);
		}
		/// <summary>
		/// Bubble sort of the collections by mdMyLen, swapping only on strict inequality so equal
		/// lengths keep their order; exceptions are handed to ListError.AddErrorToList.
		/// </summary>
		public void sortCollectionsByLen(bool ascend)
		{
			try{
				double neededLenForProfile1 = 0;
				double neededLenProfile2 = 0;
				for (int tem = 0; tem < Count; tem++) 
				{
					for (int j = 0; j < Count - 1 - tem; j++) 
					{
						RowDataCollectionEx profile1Ex = (RowDataCollectionEx)this[j];
						RowDataCollectionEx profile2Ex = (RowDataCollectionEx)this[j + 1];
						RowDataCollectionEx temp = null;
						
						neededLenForProfile1 = profile1Ex.mdMyLen;
						neededLenProfile2 = profile2Ex.mdMyLen;
						if (ascend)
						{
							if (neededLenForProfile1 > neededLenProfile2) 
							{
								temp = (RowDataCollectionEx)this[j];
								this[j] = this[j + 1];
								this[j + 1] = temp;
							}
						}
						else
						{
							if (neededLenForProfile1 < neededLenProfile2) 
							{
								temp = (RowDataCollectionEx)this[j];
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
		/// <summary>
		/// Returns the first collection whose profile name and material match exactly and whose
		/// width and height are each within 0.000001, or null when none does.
		/// </summary>
		public RowDataCollection FindByProfileNameAndCrossSection(string name, string mat, double wid,double hi)
		{
			

			foreach (RowDataCollection mRowData in this)
			{
				if (mRowData.mProfName == name && mRowData.mMaterial == mat && 
						isCrossSectionSame(wid,hi,mRowData))
				{
					return mRowData;
				}

			}
			return null;


		}
		/// <summary>
		/// First-fit search: returns the first collection with this material and cross section
		/// whose mdRemaining is at least singleLen, e.g. 120 remaining fits a 120 piece but not
		/// 120.5; null if none fits.
		/// </summary>
		public RowDataCollectionEx GetSameMatCrossRowCollEx_WhereRemainLenBigger(string mat, double wid, double hi, double singleLen)
		{
			

			foreach (RowDataCollectionEx mRowData in this)
			{
				if (mRowData.mMaterial == mat && 
						isCrossSectionSame(wid,hi,mRowData)
						&& mRowData.mdRemaining>=singleLen)
				{
					return mRowData;
				}

			}
			return null;


		}
		private bool isCrossSectionSame(double wid, double hi, RowDataCollection rwDataCol)
		{
				if (Math.Abs(wid-rwDataCol.mWid)<0.000001&&Math.Abs(hi-rwDataCol.mHi)<0.000001)
					return true;
				return false;

		}


	}
}
