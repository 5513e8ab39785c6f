/*
 * Base for list classes that holds a shared ProjInfo and exposes its list type. ProjectListType
 * reads and writes through mProjInfo, so after the parameterless constructor ProjectInfo must be
 * set before that property is used.
 */
using System;
using BeaverLists.Starting;
using BeaverLists.CommonList;
using BeaverDll.Common;

namespace BeaverLists.Bases
{
	public class ListBase
	{
		#region Felder
		protected ProjInfo mProjInfo;
		#endregion

		#region Konstruktor
		public ListBase() : base()
		{}

		public ListBase(ProjInfo proInf)
		{
			try
			{
				mProjInfo = proInf;
			}
			catch (Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}
		#endregion

		public eListTypes ProjectListType
		{
			get { return mProjInfo.mListType; }
			set { mProjInfo.mListType = value; }
		}

		public ProjInfo ProjectInfo
		{
			get { return mProjInfo; }
			set { mProjInfo = value; }
		}
	}
}
