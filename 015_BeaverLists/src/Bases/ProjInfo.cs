/*
 * Carries the settings for one list run: the selected storey, building section and layer, the list
 * type, the add-length and tolerance, and the view flags. Both constructors call
 * ExtendConstruction, which builds the ProjectData and loads add-length and tolerance from the
 * project's optsDlg XML node; the second constructor sets the selection fields first. The tree of
 * checked storeys and building sections is turned lazily into build IDs or into storey-and-section
 * pairs, and each result is cached on first read. SetValues later overwrites the numeric settings,
 * keeping each user value equal to its calc copy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.Starting;

namespace BeaverLists.Bases
{
	public class ProjInfo
	{
		#region Felder
		/// <summary>
		/// Lazy caches for the two selection views. Once filled they are not rebuilt, even if
		/// SelectedStoreys is replaced.
		/// </summary>
		private intCollection selectedBuildingSections;
        private List<StoreyWithBuildSections> selectedStoreysAndBuildingSections;

		/// <summary>
		/// These default to -1 until the second constructor or the long SetValues overload assigns
		/// them.
		/// </summary>
		public int mCurrStorey = -1;
		public int mCurrBuildSec = -1;
		public int mCurrLayerNum = -1;
		public bool mbFittingWith = true;
		public bool mbListByMats{ get; set; }
		public bool mbCreateSums = false;
		public bool mbLayer = false;
		public eListTypes mListType;
		public double mdAddLen = 0.0;
		public double mdTol = 0.0;
		/// <summary>
		/// Wherever the shown code assigns mdAddLen and mdTol, it sets these calc copies to the
		/// same value, so each pair starts out equal.
		/// </summary>
		public double mdCalcAddLen = 0.0;
		public double mdCalcTol = 0.0;
		public double mdMinusOpenAreaHRB = 0.0;
		public double mdMinusOpen3DArea = 0.0;
		public bool mWasTreeDArea = false;
		public bool mbVisibleFromView = false;
		public bool mbLayerInRemark = false;
        public bool windowOrDoorViewFromInside { get; set; }
        public bool showImageCarpenter;
        public bool showImageWinDoor;
        public bool showImageTreeDArea;
        public bool showImageWallList;
        public bool showImageCoverList;
        public bool showImageAreaList;
        public bool showImageRoofArea;
        public string mRaltaLiaFile = "";
		public bool mMinIsWidth = true;
		public bool mbCreateSilentCNC = true;
		private ProjectData mData;
		private stringCollection mMaterials;
		private TreeNodeCollection mStoreysAndBuilds;
        #endregion

        #region Konstruktor
        public ProjInfo(ListProjekt proj)
        {
			ExtendConstruction(proj);
        }
        		        
        /// <summary>
        /// The selection fields are stored before ExtendConstruction runs. That call can then
        /// overwrite mdAddLen and mdTol from XML, but it leaves these fields untouched.
        /// </summary>
        public ProjInfo(ListProjekt proj, eListTypes list, int storey, int build, int layer, TreeNodeCollection userSel, 
						stringCollection matSel, bool mat)
        {
			mCurrStorey = storey;
            mCurrBuildSec = build;
            mCurrLayerNum = layer;
			mListType = list;
			mStoreysAndBuilds = userSel;
			mMaterials = matSel;
			mbListByMats = mat;

			ExtendConstruction(proj);
        }      
        
        /// <summary>
        /// Sets the output file and, like the other overload, writes the same cutoff and tolerance
        /// into both the user fields and the calc fields.
        /// </summary>
        public void SetValues(string pathAndFile, double cutOff, double tol)
		{
			mRaltaLiaFile = pathAndFile;
			mdTol = mdCalcTol = tol;
            mdAddLen = mdCalcAddLen = cutOff;
		}

		public void SetValues(double cutOff, double tol, double dMinusHrbOpen, double dMinus3dOpenArea, 
								int currSty, int currBuild, int currLay, bool isLayer, bool compareByMats, 
								eListTypes listTyp, bool visibleFromView)
        {
            mdTol = mdCalcTol = tol;
            mdAddLen = mdCalcAddLen = cutOff;
			mdMinusOpenAreaHRB = dMinusHrbOpen;
			mdMinusOpen3DArea = dMinus3dOpenArea;
			mCurrStorey = currSty;
            mCurrBuildSec = currBuild;
            mCurrLayerNum = currLay;
			mbLayer = isLayer;
			mbListByMats = compareByMats;
			mListType = listTyp;
			mbVisibleFromView = visibleFromView;
        }
		#endregion

		#region Functions
		public intCollection UserSel_BuildIDs
		{
			get 
			{
				// The list is built only once. With no tree set it returns an empty list without
				// caching it, so a later SelectedStoreys assignment is still used.
				if(selectedBuildingSections == null)
				{
					intCollection buildIDs = new intCollection();
					if(mStoreysAndBuilds == null)
						return buildIDs;
					foreach(TreeNode t in mStoreysAndBuilds)
					{
						if(t.Checked && t.Nodes != null)
						{
							// In layer mode the checked top-level node's own Tag is the ID and its
							// children are ignored. Otherwise only checked children with a Tag
							// count; for example, a checked storey with children tagged 3
							// (checked) and 4 (unchecked) yields [3].
							if(mbLayer)
							{
								if(t.Tag != null)																		
									buildIDs.Add((int)t.Tag);							
							}
							else
							{
								foreach(TreeNode subT in t.Nodes)
								{
									if(subT.Checked && subT.Tag != null)
										buildIDs.Add((int)subT.Tag);								
								}
							}
						}
					}
					selectedBuildingSections = buildIDs;
				}
				return selectedBuildingSections;
			}		
		}

        public List<StoreyWithBuildSections> SelectedStoreysAndBuildingSections
        {
            get
            {
                if (selectedStoreysAndBuildingSections == null)
                {
                    selectedStoreysAndBuildingSections = new List<StoreyWithBuildSections>();

                    // Unlike UserSel_BuildIDs, the empty list is cached here even when no tree is
                    // set, and layer mode always gives an empty result.
                    if (mStoreysAndBuilds == null || mbLayer)
                        return selectedStoreysAndBuildingSections;

                    foreach (TreeNode t in mStoreysAndBuilds)
                    {
                        if (t.Checked && t.Nodes != null)
                        {
                            // Every checked storey becomes an entry, even one with no checked
                            // sections. Its Tag must hold an int because it is cast directly.
                            StoreyWithBuildSections selectedStoreyAndBuildingSections =
                                new StoreyWithBuildSections()
                                {
                                    BuildingSections = new List<StringIntPair>(),
                                    StoreyNumberName = new StringIntPair()
                                    {
                                        Name = t.Text,
                                        Number = (int)t.Tag
                                    }
                                };

                            List<StringIntPair> buildingSections = selectedStoreyAndBuildingSections.BuildingSections;
                            foreach (TreeNode subT in t.Nodes)
                            {
                                if (subT.Checked && subT.Tag != null)
                                {
                                    buildingSections.Add(new StringIntPair()
                                    {
                                        Name = subT.Text,
                                        Number = (int)subT.Tag
                                    });
                                }
                            }
                            selectedStoreysAndBuildingSections.Add(selectedStoreyAndBuildingSections);
                        }
                    }
                }
                return selectedStoreysAndBuildingSections;
            }
        }

		public TreeNodeCollection SelectedStoreys
		{
			get { return mStoreysAndBuilds; }
            set { mStoreysAndBuilds = value; }
		}

        public int StoryCount
        {
            // Reading this builds and caches SelectedStoreysAndBuildingSections if needed, so in
            // layer mode it is 0.
            get { return SelectedStoreysAndBuildingSections.Count; }
        }

		public stringCollection SelectedMaterials
		{
			get { return mMaterials; }
            set { mMaterials = value; }
		}

		public ProjectData ProjData
		{
			get { return mData; }
		}

		// ---------------------------------------------------------------
		private bool ExtendConstruction(ListProjekt proj)
		{
			try
			{
				// Without project defaults and an XML manager nothing is created, ProjData stays
				// null and false is returned.
				if(proj != null && proj.ProjDefaults != null && proj.ProjDefaults.XmlMan != null)
				{
					mData = new ProjectData(proj);

					XmlManager xm = proj.ProjDefaults.XmlMan;
					XmlNode node = xm.GetNamedNode("optsDlg");
					// ProjData already exists at this point, so a missing optsDlg node returns
					// false but keeps the created data and the previous lengths.
					if(node == null)
						return false;
					mdAddLen = mdCalcAddLen = xm.GetNamedDoubleFromAttributes(node, "addLen");				
					mdTol = mdCalcTol = xm.GetNamedDoubleFromAttributes(node, "tol");
					return true;
				}
				else
					return false;
				
			}
			catch(Exception ex) {return ListError.AddErrorToList(ex);}
		}
		#endregion
	}
}
