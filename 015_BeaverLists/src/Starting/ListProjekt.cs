/*
 * Holds the state of one list session over a CAD tree: the tree itself, the activity and aperture
 * handlers, the options defaults, a string manager and a print document. The print document is
 * prepared at construction from the saved landscape and margin settings. Two pair collections map
 * part ids to SLI position numbers and to lengths, and each is created on first access if it is
 * absent. The SLI pairs can be looked up one at a time or written back into the tree as the
 * SLI_POS attribute, and the tree can be scanned for the highest SLI_POS already stored. Errors
 * are logged through ListError and turned into -1, 0, null or false.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows;

using FORM = System.Windows.Forms;
using SDC = System.Drawing;
using MCppLink;
using BeaverLists.Bases;
using VelveRix;
using BeaverDll.Common;


namespace BeaverLists.Starting
{
	/// <summary>
	/// ListProjekt is the container class holding all objects for the specified project that has been started from the Raltalia Cad System.
	/// </summary>
	public class ListProjekt : BeaverLists.Bases.ListBase
	{
		private PrintDocument mDefaultPrintDoc;
		public CommonList.eMeasureSystem mMeasureSystem;
		public bool mIsCalledFromNemetschek = false;
		/// <summary>
		/// Attribute name under which SLI position numbers are written to and read from tree nodes.
		/// </summary>
		public const string SLI_POS = "SLI_POS";

		/// <summary>
		/// Die im Raltalia-Cad-System vorhandene Baum-Struktur.
		/// </summary>
		public NCTreeStructW mRaltaLiaTree;
		/// <summary>
		/// A list of the part ids with their corresponding sli-no.
		/// </summary>
		public TwoObjsCollection mPartIDsAndSLINums;
		/// <summary>
		/// Everything the user has set in the options dialog.
		/// </summary>
		private CommonList.ListDefaults mDefaults;
		/// <summary>
		/// A reference to the MdiForm containing the form-elements.
		/// </summary>
		private ListMDI mParentMdi;
		/// <summary>
		/// The string manager of the lists.
		/// </summary>
		private CommonList.ListsStringManager mStrMan;
		/// <summary>
		/// Part id to length pairs; this stays null until ID_And_Length_Pairs is first read, which
		/// creates an empty list.
		/// </summary>
		private List<KeyValue<int, double>> mPartIDsAndLength;

		public bool bUseRoofTileEdges;

		/// <summary>
		/// Interface of a class that holds a function via a delegate handler
		/// to know if the current solid is activ or not.
		/// </summary>
		public ICheckActivHandler mHIsActiv;
		public IGetAperture mGetAperture;
		/// <summary>
		/// ListProjekt Constructor.
		/// </summary>
		/// <param name="origTree"></param>
		/// <param name="isActiv"></param>
		/// <param name="getAperture"></param>
		public ListProjekt(NCTreeStructW origTree, ICheckActivHandler isActiv, IGetAperture getAperture, bool useRoofTileEdges)
		{
			this.mRaltaLiaTree = origTree;
			this.mHIsActiv = isActiv;
			this.mGetAperture = getAperture;
			this.mStrMan = new CommonList.ListsStringManager();
			// The defaults receive this instance and must exist before the print settings below,
			// which read their XmlMan.
			this.mDefaults = new CommonList.ListDefaults(this);
			this.bUseRoofTileEdges = useRoofTileEdges;
			this.mPartIDsAndSLINums =  new TwoObjsCollection();
            this.mDefaultPrintDoc = new PrintDocument();
            this.mDefaultPrintDoc.DefaultPageSettings.Landscape = this.mDefaults.XmlMan.GetSetLandscape;
            Margins pMarg = (Margins)this.mDefaults.XmlMan.UserMargins;
            // When MarginInput is 0, the stored margins pass through ConvertMarginsToInch before
            // they are applied to the default page.
            if (this.mDefaults.XmlMan.MarginInput == 0)
                CommonList.Listhelper.ConvertMarginsToInch(ref pMarg);

            this.mDefaultPrintDoc.DefaultPageSettings.Margins = pMarg;
		}

		public NCTreeStructW TheTree
		{
			get{return this.mRaltaLiaTree;}
		}

		public ListMDI ParentMDI
		{
			get{return this.mParentMdi;}
		}

		public TwoObjsCollection ID_And_SLI_Pos_Pairs
		{
			get 
			{
				if(this.mPartIDsAndSLINums == null)
				{
					this.mPartIDsAndSLINums = new TwoObjsCollection();
				}
				return this.mPartIDsAndSLINums;
			}
		}
		public List<KeyValue<int,double>> ID_And_Length_Pairs
		{
			get 
			{
				if(this.mPartIDsAndLength == null)
				{
					this.mPartIDsAndLength = new List<KeyValue<int, double>>();
				}
				return this.mPartIDsAndLength;
			}
		}
		/// <summary>
		/// Scans the pairs linearly and returns the value of the first pair whose key equals
		/// partID, or -1 when the collection is empty or nothing matches. Keys must be boxed int
		/// and values boxed long; any other type makes the cast throw, which is logged and yields
		/// -1.
		/// </summary>
		public int Get_SLI_POS_FromPartID(int partID)
		{
			try
			{
				long nReturn = -1;
				if(this.mPartIDsAndSLINums == null || this.mPartIDsAndSLINums.Count < 1)
				{
					return -1;
				}
				foreach(KeyValuePair_ v in this.mPartIDsAndSLINums)
				{
					if((int)v.mKeyObj == partID)
					{
						nReturn = (long)v.mValueObj;
						break;
					}
				}
				return (int)nReturn;
			}
			catch(Exception x)
			{
				CommonList.ListError.AddErrorToList(x);
				return -1;
			}
		}

		#region Public Methods
		public bool SetProjInfo(ProjInfo inf)
		{
			try
			{
				if(inf == null)
				{
					return false;
				}
				this.mProjInfo = inf;
				return true;
			}
			catch(Exception x)
			{
				CommonList.ListError.AddErrorToList(x);
				return false;
			}

		}
		#endregion

		#region public Properties
		public CommonList.ListDefaults ProjDefaults
		{
			get{ return this.mDefaults;}
		}
		public PrintDocument PrintDoc
		{
			get { return this.mDefaultPrintDoc; }
		}
		public CommonList.ListsStringManager StringMan 
		{ 
			get { return this.mStrMan;} 
		}

		#endregion

		/// <summary>
		/// Makes node 0 current and deletes SLI_POS there, then for each pair makes the node with
		/// that part id current and stores the position as a decimal string. Pairs whose node
		/// cannot be made current are skipped silently. False is returned only when the collection
		/// is null or node 0 cannot be selected; on an exception the error logger's result is
		/// returned.
		/// </summary>
		public bool WriteSLI_POS_ToTree()
		{
			try
			{
				if(this.mPartIDsAndSLINums == null)
				{
					 return false;
				}
				if(this.mRaltaLiaTree.NODE_SetAsCurrent(0) == false)
				{
					return false;
				}
				this.mRaltaLiaTree.NODE_AttribDelete(SLI_POS);
				foreach(KeyValuePair_ v in this.mPartIDsAndSLINums)
				{
					// jetzt das aktuell einzustellende Bauteil holen.
					if(this.mRaltaLiaTree.NODE_SetAsCurrent((int)v.mKeyObj))
					{
						Int64 thePos = (long)v.mValueObj;
						this.mRaltaLiaTree.NODE_AttribSet(SLI_POS, thePos.ToString(), false);
					}
				}
				return true;
			}
			catch(Exception x)
			{
				return CommonList.ListError.AddErrorToList(x);
			}
		}
		private intCollection FindAll_Solids()
		{
			try
			{
				if(this.mRaltaLiaTree == null || !this.mRaltaLiaTree.NODE_SetAsCurrent(0))
				{
					return null;
				}
				// The array from MachNosTimbers(false, false) filters which ids
				// BOUGH_GetTreeIDArray returns for bough 0; an empty result becomes null rather
				// than an empty collection.
				longArrayW lookFor = CommonList.ListDefaults.MachNosTimbers(false, false);
				longArrayW ret = this.mRaltaLiaTree.BOUGH_GetTreeIDArray(0, lookFor);
				if(ret == null || ret.Count < 1)
				{
					return null;
				}
				return new intCollection(ret);
			}
			catch(Exception x)
			{
				CommonList.ListError.AddErrorToList(x);
				return null;
			}
		}
		private int HighestSLIPosFromTree()
		{
			try
			{
				intCollection all_Trees = this.FindAll_Solids();
				if(all_Trees == null || all_Trees.Count < 1)
				{
					return 0;
				}
				TreeManager miti = new TreeManager(this);
				// Starting below zero lets any stored position win, and nodes that cannot be made
				// current are ignored. For example, positions 3, 7 and 5 give 7, and when no
				// position is found the result falls back to 0.
				int nReturn = -1;
				foreach(intObj o in all_Trees)
				{
					if(this.mRaltaLiaTree.NODE_SetAsCurrent(o.mVal))
					{
						int nSliPos = miti.GetPosNum(o.mVal, SLI_POS);
						if(nSliPos > nReturn)
						{
							nReturn = nSliPos;
						}
					}
				}
				if(nReturn < 0) nReturn = 0;
				return nReturn;
			}
			catch(Exception x)
			{
				CommonList.ListError.AddErrorToList(x);
				return 0;

			}
		}
	}
}
