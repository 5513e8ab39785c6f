/*
 * Builds Timbers data tables from the project's part tree. FillHrbCompsTable87 walks a filtered
 * set of part ids directly. CompononentsFromBuildSecs and ComponentsFromLayer first collect node
 * ids, by build section or by layer, and hand each one to CreateTimbersRow. CreateTimbersRow reads
 * a node's dimensions, applies the length addition and tolerance, optionally draws a side-view
 * bitmap, and calls FindExistValsInTimberRows so that identical parts share one position number.
 * Every tree read depends on NODE_SetAsCurrent having selected the node first, and the running
 * position number is threaded through the calls by ref. FillWinDoorTable fills window and door
 * rows with sill sums and outline pictures.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

using BeaverLists.CommonList;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverLists.Starting;
using MCppLink;
using VelveRix.IHrbWall;
using static BeaverLists.DataSets.Timbers;
using System.Drawing;
using VelveRix;
namespace BeaverLists.DataSets
{
	/// <summary>
	/// tm ist eine Helferklasse, welche hilft, die neuen Part-Datasets und die alten sich so ähnlich wie möglich zu gestalten
	/// auf diese Weise ist die Datensortierung inkl. Summen angelegt und die Filter für die buildSec und Ids klappen
	/// </summary>
	public partial class TableManager
	{
		/// <summary>
		/// Returns null when the tree manager, the tree or the part filter is missing or empty, or
		/// after a logged exception. Position numbers start at 1, and curPos advances only for rows
		/// that matched no earlier row. Example: parts A, B, A get Pos 1, 2, 1, and curPos ends at
		/// 3.
		/// </summary>
		public Timbers.TimberDataTable FillHrbCompsTable87(bool isLayer, int layerNum)
		{
			try
			{
				// mTreeMan supplies every dimension and material read below, so nothing can be
				// listed without it.
				if(mTreeMan == null)
					return null;

				NCTreeStructW tree = mProject.TheTree;
				if(tree == null)
					return null;
				TreeHelper treeHelp = new TreeHelper(tree);

				//alle Teile sollen beruecksichtigt werden
				longArrayW filter = treeHelp.PartIDs_ByUserSelection(mProject.ProjectInfo.UserSel_BuildIDs, 
					ListDefaults.MachNosHRB_Solid_Coms());
				
				// No part id matched the user's build selection and the machine numbers, so there
				// is nothing to list.
				if(filter == null || filter.Count<1)
					return null;

				Timbers.TimberDataTable tzTable
					= new Timbers.TimberDataTable();

				//und nun abarbeiten
				int curID = -1;
				int curBSecId = -1;
				int curStoreyId = -1;
				long curPos = 1;
				int curMachine = -1;
				double curWidth = 0, curHeight = 0, curLength = 0;
				string curBuildSec = "", curStorey = "",curMat = "";
				for(int i=0;i<filter.Count;i++)
				{
					curID = filter.ItemVal(i);

					// With view visibility switched on, parts that are not active in the view are
					// left out.
					if(mProject.ProjectInfo.mbVisibleFromView && !mProject.mHIsActiv(curID))
						continue;

					// The ancestor with machine number 80002 gives the build section id, and its
					// name comes back through the ref argument. The ancestor with 80001 gives the
					// storey in the same way.
					curBSecId = treeHelp.GetParentByMachine(curID, ref curBuildSec, 80002);
					curStoreyId = treeHelp.GetParentByMachine(curID, ref curStorey, 80001);

					// A part is listed only when both ancestors were found; a negative id means
					// the lookup failed.
					if(curStoreyId < 0 || curBSecId < 0)
						continue;

					// NODE_GetMachineNumber, NODE_GetName and NODE_GetWallLayerNumber all read the
					// current node, so a part that cannot be selected is skipped.
					if(!tree.NODE_SetAsCurrent(curID))
						continue;

					curMachine = tree.NODE_GetMachineNumber();
					string nam = tree.NODE_GetName();

					curWidth = mTreeMan.GetNodeWidth(curID);
					curHeight = mTreeMan.GetNodeHeight(curID);
					curLength = mTreeMan.GetNodeLength(curID);
					curMat =  mTreeMan.GetNodeMaterial(curID);

					// Parts shorter than 0.01 or with a negative cross-section are dropped.
					if(curLength < 0.01 || curWidth <0 || curHeight <0)
						continue;

					double vol = 0;
					bool isFB = false;
					// Parts with machine numbers 10127, 10128, 10129 and 10506 are flagged isFB.
					// Below wall layer 11, their height and width are swapped first. Their Qm is
					// length × width × 0.0001; for example, 300 × 50 gives 1.5.
					if(curMachine == 10127 || curMachine == 10128 || curMachine == 10129 ||
						curMachine==10506)
					{
						isFB =true;
						if(tree.NODE_GetWallLayerNumber() <11)
						{
							double tmp = curHeight;
							curHeight = curWidth;
							curWidth = tmp;
						}
						vol = curLength * curWidth * 0.0001;
					}
					else
					{
						//Part-Len from Add and Tol
						double newLen = treeHelp.LengthFromAddAndTol(curLength, 
							mProject.ProjectInfo.mdCalcAddLen, mProject.ProjectInfo.mdCalcTol);
						if(newLen - curLength >= 0)
							curLength = newLen;

						vol=  treeHelp.ComputePartArea87(curLength,curWidth,curHeight);
					}
					// With mMinIsWidth set, width becomes the smaller of the two sides. isFB parts
					// are excluded because their orientation was already fixed above.
					if(mProject.ProjectInfo.mMinIsWidth
						 && !isFB && (curWidth > curHeight))
					{
						double tmp = curWidth;
						curWidth = curHeight;
						curHeight = tmp;
					}
					// Dimensions are scaled by 0.01 (250 becomes 2.5), while Qm stores vol exactly
					// as computed.
					Timbers.TimberRow newRow = tzTable.NewTimberRow();
					newRow.BeginEdit();
					newRow.Pos = curPos;
					newRow.StryID = curStoreyId;
					newRow.BSecID = curBSecId;
					newRow.Storey = curStorey;
					newRow.BuildSec = curBuildSec;
					newRow.Material = curMat;
					newRow.MachNo = curMachine;
					newRow.BtName = nam;
					newRow.Length = curLength * 0.01;
					newRow.Height = curHeight * 0.01;
					newRow.Width = curWidth * 0.01;
					newRow.Qm = vol;
					newRow.TreeID = curID;

					//isne gleiche vorhanden
					bool existST = false;
					// Overwrites newRow.Pos with the Pos of a matching earlier row. This must run
					// before Rows.Add, or the row would be compared with itself.
					FindExistValsInTimberRows(tzTable, newRow, ref existST);
					if(!existST)
						curPos++;

					// Duplicates are still added as separate rows; they only share the earlier
					// Pos.
					newRow.EndEdit();
					tzTable.Rows.Add(newRow);
				}
				return tzTable;
			}
			catch(System.Exception exp) 
			{
				ListError.AddErrorToList(exp);
				return null;
			}
		}


	
		#region private Timbers Functions

        /// <summary>
        /// Returns an empty table, never null, when the tree or any input is missing. After an
        /// exception it logs it and returns the rows collected so far. posNum is carried in and out
        /// so that numbering continues across calls.
        /// </summary>
        private Timbers.TimberDataTable CompononentsFromBuildSecs(ref long posNum, BeaverDll.Common.intCollection userBldSecs, MCppLink.longArrayW filter,
                                                                  bool withPicture, int picW, int picH)
        {
            NCTreeStructW tree = mProject.TheTree;

            Timbers.TimberDataTable tzTable = new Timbers.TimberDataTable();
            if (tree == null) return tzTable;

            try
            {
                // alle oder alle sichtbaren Bauabschnitt einzeln abarbeiten
                if (userBldSecs == null || userBldSecs.Count < 1 || filter == null || filter.Count < 1)
                    return tzTable;

                TreeHelper treeHelp = new TreeHelper(tree);

                //und nun abarbeiten und einzeln holen

                foreach (intObj valB in userBldSecs)
                {
                    // Collects the filtered node ids that belong to this build section value; a
                    // null result skips the section.
                    longArrayW curIDs = treeHelp.treeIDsByMachine(valB.mVal, filter);
                    if (curIDs == null) continue;

                    for (int i = 0; i < curIDs.Count; i++)
                    {
                        if (mProject.ProjectInfo.mbVisibleFromView && !mProject.mHIsActiv(curIDs.ItemVal(i))) continue;

                        // The bool result is ignored; parts that CreateTimbersRow rejects simply
                        // produce no row.
                        CreateTimbersRow(tzTable, treeHelp, ref posNum, curIDs.ItemVal(i),
                                         withPicture, picW, picH);
                    }
                }

                return tzTable;
            }
            catch (System.Exception e)
            {
                ListError.AddErrorToList(e);
                return tzTable;
            }
        }
        /// <summary>
        /// Rows are ordered first by the order of layerNums and then by tree order. A node is
        /// tested once per requested layer, so a layer listed twice adds its nodes twice, with the
        /// same Pos.
        /// </summary>
        private Timbers.TimberDataTable ComponentsFromLayer(ref long posNum, BeaverDll.Common.intCollection layerNums, MCppLink.longArrayW machineFilter,
                                                        bool withPicture, int picW, int picH)
        {
            //das Verzeichnis der Komponenten wird tiefensortiert nach Schichten abgearbeitet,
            //nicht wie das io-Verzeichnis nach Bauabschnitten. Die Teiledurchsuchung beschleunigt sich trotzdem
            //gewaltig, weil nur syslayer=0-types gesucht werden muessen.
            NCTreeStructW tree = mProject.TheTree;

            Timbers.TimberDataTable tzTable = new Timbers.TimberDataTable();
            if (tree == null) return tzTable;

            try
            {
                // alle, einzeln filtern
                if (machineFilter == null || machineFilter.Count < 1)
                    return tzTable;

                TreeHelper treeHelp = new TreeHelper(tree);

                // Bsecs holen
                if (!tree.NODE_SetAsCurrent(0)) return tzTable;
                longArrayW BsecIDs = tree.BOUGH_GetTreeIDArray(0, machineFilter);
                if (BsecIDs == null || BsecIDs.Count < 1) return tzTable;

                //und nun abarbeiten
                foreach (intObj valL in layerNums)
                {
                    for (int bs = 0; bs < BsecIDs.Count; bs++)
                    {
                        int curBS = BsecIDs.ItemVal(bs);
                        // Selecting the node is what lets NODE_GetLayerNumber below read this
                        // node's layer.
                        if (!tree.NODE_SetAsCurrent(curBS)) continue;

                        if (mProject.ProjectInfo.mbVisibleFromView && !mProject.mHIsActiv(curBS)) continue;

                        //layer
                        if (valL.mVal != tree.NODE_GetLayerNumber()) continue;

                        CreateTimbersRow(tzTable, treeHelp, ref posNum, curBS,
                                         withPicture, picW, picH);
                    }
                }

                return tzTable;
            }
            catch (System.Exception e)
            {
                ListError.AddErrorToList(e);
                return tzTable;
            }

        }

		/// <summary>
		/// Builds one row and returns true only when the row was added to tab. It returns false for
		/// missing ancestors, an unselectable node, bad dimensions, a failed position lookup or a
		/// material outside the user's selection. After an exception it returns the value of
		/// AddErrorToList.
		/// </summary>
		private bool CreateTimbersRow(Timbers.TimberDataTable tab, BeaverLists.CommonList.TreeHelper help, 
			ref long posNum, int nodeID, bool withPicture, int picWidth, int picHeight)
		{
			try
			{
				NCTreeStructW tree = mProject.TheTree;
				if(tree == null || help == null) return false;

				double length = 0, width = 0, height = 0;
				string build="", storey="";

				int bsecID = help.GetParentByMachine(nodeID, ref build, 80002);
				int stryID = help.GetParentByMachine(nodeID, ref storey, 80001);

				if(stryID < 0 || bsecID < 0) return false;

				if(!tree.NODE_SetAsCurrent(nodeID)) return false;

				int aMachine = tree.NODE_GetMachineNumber();

				// The row is created from the table but stays detached until Rows.Add at the end,
				// so an early return leaves tab unchanged.
				Timbers.TimberRow newrow = tab.NewTimberRow();
				newrow.BeginEdit();

				newrow.BtName = tree.NODE_GetName();
				newrow.StryID =  stryID;
				newrow.BSecID = bsecID;
				newrow.Storey = storey;
				newrow.BuildSec = build;
				newrow.MachNo = aMachine;
				newrow.TreeID = nodeID;

				newrow.Layer = tree.NODE_GetLayerNumber();
				newrow.LayerName = mTreeMan.GetLayerName(newrow.Layer);
				
				length	= mTreeMan.GetNodeLength(nodeID);
				width	= mTreeMan.GetNodeWidth(nodeID);
				height	= mTreeMan.GetNodeHeight(nodeID);

				// Invalid dimensions close the edit and reject the row before any position number
				// is used.
				if(length < 0.01 || width < 0 || height < 0)
				{
					newrow.EndEdit();
					return false;
				}

				//Part-Len from Add and Tol
				//wenn bei der "verlängerung der längen-maximallänge max ueberschriten wird, nehm ich die ursprung laenge
				double newLen = help.LengthFromAddAndTol(length, mProject.ProjectInfo.mdCalcAddLen, 
														mProject.ProjectInfo.mdCalcTol);
				if(newLen - length >= 0)
					length = newLen;

				//und jetzt VollzeitSortierungBreite Dicke//Minustoleranz-breite
				if(mProject.ProjectInfo.mMinIsWidth && width > height)
				{
					double tmp = width;
					width = height;
					height = tmp;
				}

				newrow.Length = length *0.01;
				newrow.Width = width *0.01;
				newrow.Height = height *0.01;
				newrow.Lfm = 0;

				// Machine number 10201 reads its CNC number from the key "CNC_Pos_S"; all others
				// use "CNC_Pos".
				string key = "CNC_Pos";
				if(aMachine == 10201)
					key += "_S";

				newrow._CNC_Nr = mTreeMan.GetPosNum(nodeID, key);
				// SLI_POS is read here, before that attribute is deleted from mRaltaLiaTree
				// further down.
				newrow.TreePosNum = mTreeMan.GetPosNum(nodeID, "SLI_POS");

				string mat = mTreeMan.GetNodeMaterial(nodeID);
				// An empty material becomes "???". That value takes part in the material filter
				// and in the duplicate check like any other name.
				if(mat.Length <1)
					mat = "???";

				newrow.Material = mat;
				newrow.Qm = help.ComputePartArea87(length, width, height);
				newrow.Vol = help.ComputePartVolume87(length, width, height);
				newrow.Cnt = 1;
				// Pos is only tentative here; FindExistValsInTimberRows replaces it with an
				// existing row's Pos when an identical part is found.
				newrow.Pos = posNum + 1;

				//and now Picture
				if(withPicture && mProject.ProjectInfo.showImageCarpenter)
				{
					// The solid and its collection are built before CreateFromSolid reads geometry
					// from the tree.
					tree.SOLID_Compute(nodeID);
					tree.SOLID_CollectionCreate(nodeID);

					SolidTesselObj solid = (SolidTesselObj)MBaseObj.CreateFromSolid(
						tree,0);

					// Each edge is a pair of end points. A null list leaves Picture unset.
					List<KeyValue<VecXYZ, VecXYZ>> tessels = solid.GetSolidEdges();

					if(tessels != null)
					{
						Bitmap bmpTester = null;

						Pen p = new Pen(Brushes.Black, 1f);

						VecXYZ min = new VecXYZ(), max = new VecXYZ();
						solid.GetBox(ref min, ref max, true);
						// The inverse matrix from FormularCut maps the edges into the part's own
						// frame. Only its translation part is scaled by 0.01.
						Matrix43 matInv = new Matrix43((new FormularCut(tree, nodeID, BeaverDll.Common.ePageTypes.DoubleOnly)).matrixInvers.
							ConvertW());
						matInv.M41 *= 0.01;
						matInv.M42 *= 0.01;
						matInv.M43 *= 0.01;
						double shiftW = 0; //just X
						// shiftW becomes the smallest transformed X over all edge ends, clamped to
						// at least 0, so the drawing starts near the left border.
						for(int iTess=0;iTess<tessels.Count;iTess++)
						{
							VecXYZ p1 = matInv.MultPoint(tessels[iTess].mKey);
							VecXYZ p2 = matInv.MultPoint(tessels[iTess].mValue);
							if(iTess == 0)
								shiftW = tessels[iTess].mKey.X;
							shiftW = Math.Min(shiftW, p1.X);
							shiftW = Math.Min(shiftW, p2.X);
						}
						if(shiftW <0)
							shiftW = 0;
						// Vertical mapping is y = (verH − Z)·scale + 2. So Z = verH lands on row
						// 2, and Z = −verH lands on row 2 + height·0.01·scale.
						double verH = height * 0.5 *0.01;

						double scaleW = length *0.01;
						double scaleH = height *0.01;
						
						// minScale fits the length into picWidth and maxScale fits the height into
						// picHeight; the smaller one is used so both fit. Example: length 500 with
						// picWidth 200 gives 40; height 20 with picHeight 50 gives 250; 40 is
						// used.
						double minScale = (double)picWidth / scaleW;
						double maxScale = (double)picHeight / scaleH;
					
						for(int iTess=0;iTess<tessels.Count;iTess++)
						{
							// The bitmap is created at the first edge, so an empty edge list
							// leaves Picture null.
							if(bmpTester == null)
								bmpTester = new Bitmap(picWidth, picHeight);

							KeyValue<VecXYZ,VecXYZ> kv = tessels[iTess];
							VecXYZ p1 = kv.mKey;
							VecXYZ p2 = kv.mValue;
							using(Graphics g1 = Graphics.FromImage(bmpTester))
							{
								p1 = matInv.MultPoint(p1);
								p2 = matInv.MultPoint(p2);
								Point po1=new Point();
								Point po2 = new Point();
								if(minScale < maxScale)
								{
									// Horizontal mapping is x = (X − shiftW)·scale + 2, which
									// leaves a 2-pixel margin.
									po1 = new Point((int)Math.Round(p1.X * minScale 
										- shiftW* minScale) + 2, -(int)Math.Round(p1.Z * minScale 
										- verH* minScale ) + 2);
									po2 = new Point((int)Math.Round(p2.X * minScale 
										- shiftW* minScale) + 2, -(int)Math.Round(p2.Z * minScale 
										- verH* minScale ) + 2);
								}
								else
								{
									po1 = new Point((int)Math.Round(p1.X * maxScale 
										- shiftW* maxScale) + 2, -(int)Math.Round(p1.Z * maxScale 
										- verH* maxScale ) + 2);
									po2 = new Point((int)Math.Round(p2.X * maxScale 
										- shiftW* maxScale) + 2, -(int)Math.Round(p2.Z * maxScale 
										- verH* maxScale ) + 2);
								}

								g1.DrawLine(p, po1, po2);

								// Each drawn edge is also stored in the bitmap's Tag as its own
								// one-element list. The stored points are shifted by shiftW and
								// verH, and Z is lowered by a further 0.01.
								List<object> ap = new List<object> { new KeyValue<VecXYZ,VecXYZ>(
									new VecXYZ(p1.X - shiftW, p1.Y, p1.Z - verH - 0.01), 
									new VecXYZ(p2.X - shiftW, p2.Y, p2.Z - verH - 0.01)) };
								if(bmpTester.Tag == null)
									bmpTester.Tag = new List<List<object>> { ap };
								else
								{
									List<List<object>> tmp = bmpTester.Tag as List<List<object>>;
									tmp.Add(ap);
									bmpTester.Tag = tmp;
								}
							}
						}
						newrow.Picture = bmpTester;
						// Only the pen is released; the bitmap is handed to the row.
						p.Dispose();
					}
				}

				// NODE_AttribDelete acts on the current node of mRaltaLiaTree, so that node is
				// selected first.
				if(mProject.mRaltaLiaTree.NODE_AttribGet("SLI_POS", nodeID) != null)
				{
					mProject.mRaltaLiaTree.NODE_SetAsCurrent(nodeID);
					mProject.mRaltaLiaTree.NODE_AttribDelete("SLI_POS");
				}
				AddMissingValsToTimbersRow(newrow, false, true);

				// The length pair is recorded before the position and material checks, so rejected
				// parts also appear in ID_And_Length_Pairs, with the length rounded to
				// DecimalPoints.
				mProject.ID_And_Length_Pairs.Add(new KeyValue<int, double>(nodeID, 
					System.Math.Round(newrow.Length,mProject.ProjDefaults.DecimalPoints)));

				bool isSame=true;
				// tmpPos is either the Pos of a matching row or the tentative posNum + 1. A value
				// of −1 signals a failed lookup.
				long tmpPos = FindExistValsInTimberRows(tab, newrow, ref isSame);
				if(tmpPos < 0)
					return false;

				bool aa = true;

				// When a material selection exists, the row is kept only if its material equals
				// one entry exactly; the == comparison is case-sensitive.
				BeaverDll.Common.stringCollection userIDs = mProject.ProjectInfo.SelectedMaterials;
				if(userIDs != null && userIDs.Count > 0)
				{
					aa = false;
					foreach(string ss in userIDs)
					{
						if(ss == (newrow.Material))
						{
							aa = true;
							break;
						}
					}
				}

				newrow.EndEdit();

				if(aa)
				{
					// posNum moves forward only when a new number was issued. Example: with posNum
					// 4, a new part gets 5 and posNum becomes 5, while a duplicate of Pos 2 leaves
					// posNum at 4.
					if(tmpPos > posNum)
						posNum = tmpPos;

					// The SLI position pair is recorded unless layer mode is on or the machine
					// number is 10206.
					if(!mProject.ProjectInfo.mbLayer && aMachine != 10206)
						mProject.ID_And_SLI_Pos_Pairs.Add(new 
							BeaverDll.Common.KeyValuePair_(nodeID, tmpPos));
					tab.Rows.Add(newrow);
					return true;
				}
				else
					return false;
			}
			catch (Exception exp)
			{
				return ListError.AddErrorToList(exp);
			}
		}

		/// <summary>
		/// Same steps as the overload above, without a picture and without deleting SLI_POS. Each
		/// part's CNC number is appended to listCNC once its dimensions pass, including parts that
		/// are later rejected by the position lookup or the material filter.
		/// </summary>
		private bool CreateTimbersRow(Timbers.TimberDataTable tab, BeaverLists.CommonList.TreeHelper help, 
			ref long posNum, int nodeID, ref List<int> listCNC)
		{
			try
			{
				NCTreeStructW tree = mProject.TheTree;
				if(tree == null || help == null) return false;

				double length = 0, width = 0, height = 0;
				string build="", storey="";

				int bsecID = help.GetParentByMachine(nodeID, ref build, 80002);
				int stryID = help.GetParentByMachine(nodeID, ref storey, 80001);

				if(stryID < 0 || bsecID < 0) return false;

				if(!tree.NODE_SetAsCurrent(nodeID)) return false;

				int aMachine = tree.NODE_GetMachineNumber();

				Timbers.TimberRow newrow = tab.NewTimberRow();
				newrow.BeginEdit();

				newrow.BtName = tree.NODE_GetName();
				newrow.StryID =  stryID;
				newrow.BSecID = bsecID;
				newrow.Storey = storey;
				newrow.BuildSec = build;
				newrow.MachNo = aMachine;
				newrow.TreeID = nodeID;

				newrow.Layer = tree.NODE_GetLayerNumber();
				newrow.LayerName = mTreeMan.GetLayerName(newrow.Layer);
				
				length	= mTreeMan.GetNodeLength(nodeID);
				width	= mTreeMan.GetNodeWidth(nodeID);
				height	= mTreeMan.GetNodeHeight(nodeID);

				if(length < 0.01 || width < 0 || height < 0)
				{
					newrow.EndEdit();
					return false;
				}

				//Part-Len from Add and Tol
				//wenn bei der "verlängerung der längen-maximallänge max ueberschriten wird, nehm ich die ursprung laenge
				double newLen = help.LengthFromAddAndTol(length, mProject.ProjectInfo.mdCalcAddLen, 
														mProject.ProjectInfo.mdCalcTol);
				if(newLen - length >= 0)
					length = newLen;

				//und jetzt VollzeitSortierungBreite Dicke//Minustoleranz-breite
				if(mProject.ProjectInfo.mMinIsWidth && width > height)
				{
					double tmp = width;
					width = height;
					height = tmp;
				}

				newrow.Length = length *0.01;
				newrow.Width = width *0.01;
				newrow.Height = height *0.01;
				newrow.Lfm = 0;

				string key = "CNC_Pos";
				if(aMachine == 10201)
					key += "_S";

				newrow._CNC_Nr = mTreeMan.GetPosNum(nodeID, key);
				// The CNC number is appended here, before the duplicate and material checks.
				listCNC.Add(newrow._CNC_Nr);
				newrow.TreePosNum = mTreeMan.GetPosNum(nodeID, "SLI_POS");

				string mat = mTreeMan.GetNodeMaterial(nodeID);
				if(mat.Length <1)
					mat = "???";

				newrow.Material = mat;
				newrow.Qm = help.ComputePartArea87(length, width, height);
				newrow.Vol = help.ComputePartVolume87(length, width, height);
				newrow.Cnt = 1;
				newrow.Pos = posNum + 1;

				AddMissingValsToTimbersRow(newrow, false, true);

				mProject.ID_And_Length_Pairs.Add(new KeyValue<int, double>(nodeID, 
					System.Math.Round(newrow.Length,mProject.ProjDefaults.DecimalPoints)));

				//Check, if value also exist --> 
				bool isSame=true;
				long tmpPos = FindExistValsInTimberRows(tab, newrow, ref isSame);
				if(tmpPos < 0)
					return false;

				bool aa = true;

				//only equal Materials, also put in
				BeaverDll.Common.stringCollection userIDs = mProject.ProjectInfo.SelectedMaterials;
				if(userIDs != null && userIDs.Count > 0)
				{
					aa = false;
					foreach(string ss in userIDs)
					{
						if(ss == (newrow.Material))
						{
							aa = true;
							break;
						}
					}
				}

				newrow.EndEdit();

				if(aa)
				{
					if(tmpPos > posNum)
						posNum = tmpPos;

					if(!mProject.ProjectInfo.mbLayer && aMachine != 10206)
						mProject.ID_And_SLI_Pos_Pairs.Add(new 
							BeaverDll.Common.KeyValuePair_(nodeID, tmpPos));
					tab.Rows.Add(newrow);
					return true;
				}
				else
					return false;
			}
			catch (Exception exp)
			{
				return ListError.AddErrorToList(exp);
			}
		}


        /// <summary>
        /// Searches tab in row order, and the first match wins. A match needs the same BtName,
        /// CompareLenght and CompareHeightAndWidth to agree, and, when mbListByMats is set, the
        /// same material. On a match, row.Pos takes that row's Pos. Returns row.Pos in both cases,
        /// or −1 after a logged exception.
        /// </summary>
        private long FindExistValsInTimberRows(Timbers.TimberDataTable tab, Timbers.TimberRow row, ref bool Same)
		{
			try
			{
				bool found=false;
				foreach(Timbers.TimberRow inRow in tab.Rows)
				{
					if(inRow.BtName == row.BtName)
					{
						if(CompareLenght(inRow.Length, row.Length))
						{
							if(CompareHeightAndWidth(inRow, row))
								found = true;
						}
					}
					// Listing by material separates otherwise identical parts; a match of a
					// different material is discarded and the search goes on.
					if(found && mProject.ProjectInfo.mbListByMats && inRow.Material != row.Material)
						found = false;

					if(found)
					{
						row.Pos = inRow.Pos;
						break;
					}
				}
				Same = found;
				return row.Pos;
			}
			catch (Exception exp)
			{
				ListError.AddErrorToList(exp);
				return -1;
			}
		}
		#endregion private Functions

		#region W & D - Tables
        /// <summary>
        /// Each ids entry pairs a tree id (key) with an outside flag (value). Returns false when
        /// the tree manager, the tree or ids is missing or empty, and true after the loop. Every
        /// row gets Cnt 0.
        /// </summary>
        private bool FillWinDoorTable(WinDoorElemDataTable elems, BeaverDll.Common.TwoObjsCollection ids)
        {
            try
            {
                if (mTreeMan == null)
                    return false;

                if (ids == null || ids.Count < 1)
                    return false;

                NCTreeStructW tree = mProject.TheTree;
                if (tree == null)
                    return false;
                TreeHelper treeHelp = new TreeHelper(tree);

                double Length = 0, Height = 0;
                int curID = -1;
                int curBsecId = -1;
                int curStoreyId = -1;
                int curMachine = -1;
                double sil = 0;
                string curBuildSec = "", curStorey = "";
                string name = "", curTyp="";
          
                for (int i = 0; i < ids.Count; i++)
                {
                    curID = (int)ids[i].mKeyObj;
                    if (!tree.NODE_SetAsCurrent(curID))
                        continue;

                    sil =0;
                    curTyp = "";
                    // The optional TypName attribute of the current node gives the type; without
                    // it, the type stays empty.
                    AttributeW aw = tree.NODE_AttribGet("TypName");

                    if (aw != null)
                        curTyp = aw.cVal;

                    curBsecId = treeHelp.GetParentByMachine(curID, ref curBuildSec, 80002);
                    curStoreyId = treeHelp.GetParentByMachine(curID, ref curStorey, 80001);

                    if (curStoreyId < 0 || curBsecId < 0)
                        continue;

                    // The original tree must have this node current before NODE_ClientFind looks
                    // for the "wb" client.
                    mTreeMan.NC_OriginalTree.NODE_SetAsCurrent(curID);
                        
                    // The sill value is the sum of LX over all clients of "wb", scaled by 0.01.
                    // For example, LX values of 100 and 120 give 2.2.
                    int wbid = mTreeMan.NC_OriginalTree.NODE_ClientFind("wb");
                    if (wbid > 0)
                    {
                        longArrayW allGuids = mTreeMan.NC_OriginalTree.BOUGH_GetClientIDs(wbid);
                        for (int iGuid = 0; iGuid < allGuids.Count; iGuid++)
                        {
                            double order = mTreeMan.GetNodeParaDbl(allGuids.ItemVal(iGuid), "LX");
                            sil += order;
                        }

                    }
                    Timbers.WinDoorElemRow newrow = elems.NewWinDoorElemRow();
                    newrow.BeginEdit();
                    newrow.Sil = sil * 0.01;
                    newrow.OutSide = (bool)ids[i].mValueObj;
                        

                    newrow.StryID = curStoreyId;
                    newrow.BSecID = curBsecId;
                    newrow.TreeID = curID;
                    newrow.Storey = curStorey;
                    newrow.BuildSec = curBuildSec;
                    newrow.Cnt = 0;
                    newrow.Typ = curTyp;

                    // With aperture info, name, size and picture come from the aperture. Without
                    // it, the node's name, its WY and LX parameters and its machine number are
                    // used instead.
                    IAperture openInfo = mProject.mGetAperture(curID);
                    if (openInfo != null)
                    {
                        newrow.Name = openInfo.Name;
                        newrow.Height = openInfo.Height * 0.01;
                        newrow.Width = openInfo.Width * 0.01;
                        // Each entry holds a PolygonW or a LineXY at index 0; for a polygon, index
                        // 1 carries a fill flag.
                        List<List<object>> tmp = openInfo.GetPolygons(mProject.ProjDefaults.WindowOrDoorViewInside);

                        if(tmp != null && mProject.ProjectInfo.showImageWinDoor)
                        {
                            double ScaleX = 1;
                            double ScaleY = 1;
	
                            Bitmap bmpTester = null;
                            Pen p = new Pen(Brushes.Black, 1);
                            Brush brush = new SolidBrush(Color.White);
                            Brush brush1 = new SolidBrush(Color.FromArgb(202,225,225));

                            double minX = 0, minZ = 0;
							// The first polygon fixes the scales (400 over its width, 80 over its
							// height), and the smaller scale is used for every shape. Example: a
							// 200 × 100 outline gives 2 and 0.8, so 0.8 is used and the bitmap is
							// 164 × 84.
							for(int iPoly=0;iPoly<tmp.Count;iPoly++)
							{
								PolygonW polyW = tmp[iPoly][0] as PolygonW;
								if(polyW == null)
								{
									// Lines are drawn only once the bitmap exists, so lines listed
									// before the first polygon are skipped. They are scaled and
									// offset by 2 pixels without any mirroring.
									if(tmp[iPoly][0] is LineXY && bmpTester != null)
									{
										LineXY l = tmp[iPoly][0] as LineXY;
										//draw the pictures
										using(Graphics g = Graphics.FromImage(bmpTester))
										{
											if(ScaleX < ScaleY)
											{
												g.DrawLine(p, 
													new Point((int)Math.Round(l.mP1.X * ScaleX) +2, 
													(int)Math.Round(l.mP1.Y * ScaleX )+ 2), 
													new Point((int)Math.Round(l.mP2.X * ScaleX) +2, 
													(int)Math.Round(l.mP2.Y * ScaleX) + 2));
											}
											else
											{
												g.DrawLine(p, 
													new Point((int)Math.Round( l.mP1.X * ScaleY) + 2, 
													(int)Math.Round(l.mP1.Y  * ScaleY)+ 2), 
													new Point((int)Math.Round(l.mP2.X * ScaleY) + 2, 
													(int)Math.Round(l.mP2.Y * ScaleY)+ 2));
											}
											List<object> ap = new List<object> { l };
											if(bmpTester.Tag == null)
												bmpTester.Tag = new List<List<object>> { ap };
											else
											{
												List<List<object>> tmp1 = bmpTester.Tag as List<List<object>>;
												tmp1.Add(ap);
												bmpTester.Tag = tmp1;
											}
										}
										
									}
								}
								else
								{
									double maxX = polyW.Get_Xmax() - polyW.Get_Xmin();
									double maxY = polyW.Get_Ymax() - polyW.Get_Ymin();

									// Only the first polygon is mirrored in Y and moved so that
									// its minimum corner sits at the origin.
									if(iPoly == 0)
									{
										ScaleX = 400 / maxX;
										ScaleY = 80 / maxY;
										//new
										PolygonW polyTmp3 = new PolygonW();
										for(int k=0;k<polyW.Count;k++)
										{
											PolyPointW pointTmp3 = polyW.Item(k);
											polyTmp3.Add(new PolyPointW (pointTmp3.X, -pointTmp3.Y, pointTmp3.Z));
										}
										if(iPoly == 0)
										{
											if(polyTmp3.Get_Xmin() < 0 || polyTmp3.Get_Xmin() >0)
												minX = polyTmp3.Get_Xmin();
											if(polyTmp3.Get_Ymin() < 0 || polyTmp3.Get_Ymin() >0)
												minZ = polyTmp3.Get_Ymin();
										}
										polyTmp3.Translate(-minX, -minZ);
										polyW = polyTmp3;
									}
									// The 2-unit shift is applied in polygon coordinates, before
									// scaling.
									polyW.Translate(2, 2);
									if(bmpTester == null)
									{
										if(ScaleX < ScaleY)
											bmpTester = new Bitmap((int)(maxX * ScaleX) + 2+2, (int)(maxY * ScaleX ) + 2+2);
										else
											bmpTester = new Bitmap((int)(maxX * ScaleY) + 2+2, (int)(maxY * ScaleY) + 2+2);
									}

									using(Graphics g = Graphics.FromImage(bmpTester))
									{
										PointF[] points = new PointF[polyW.Count];
										for(int i1=0;i1<polyW.Count;i1++)
										{
											PolyPointW curPoint = polyW.Item(i1);
											if(ScaleX < ScaleY)
												points[i1] = new PointF((float)(curPoint.X *ScaleX), (float)(curPoint.Y *ScaleX));
											else
												points[i1] = new PointF((float)(curPoint.X *ScaleY), (float)(curPoint.Y *ScaleY));
										}

										// A flag of "1" fills with the light tint; anything else
										// fills white.
										if(tmp[iPoly][1].ToString() == "1")
											g.FillPolygon(brush1, points);
										else
											g.FillPolygon(brush, points);
										// Shapes with fewer than three points are filled but get
										// no outline and no Tag entry.
										if(points.Count() <3)
											continue;
										
										g.DrawPolygon(p, points);
										List<object> ap = new List<object> { polyW, tmp[iPoly][1] };
										if(bmpTester.Tag == null)
											bmpTester.Tag = new List<List<object>> { ap };
										else
										{
											List<List<object>> tmp1 = bmpTester.Tag as List<List<object>>;
											tmp1.Add(ap);
											bmpTester.Tag = tmp1;
										}
									}
								}
							}

                            // Only the pixels are flipped for the inside view; the Tag geometry
                            // stays as it was drawn.
                            if(mProject.ProjDefaults.WindowOrDoorViewInside && bmpTester != null)
                            {
                                bmpTester.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            }

                            newrow.Picture = bmpTester;
                            p.Dispose();
                            brush1.Dispose();
                            brush.Dispose();
                        }
                    }
                    else
                    {
                        name = tree.NODE_GetName();
                        curMachine = tree.NODE_GetMachineNumber();

                        Height = mTreeMan.GetNodeParaDbl(curID, "WY");
                        Length = mTreeMan.GetNodeParaDbl(curID, "LX");
                        AttributeW attrib = tree.NODE_AttribGet("Name");
                        if (attrib != null)
                            curTyp = attrib.cVal;

                        newrow.Name = name;
                        newrow.Height = Height * 0.01;
                        newrow.Width = Length * 0.01;

                        // Machine number 30001 is a door when its name equals the localized "Door"
                        // string and a window otherwise. 30003 is a door and 30002 a window. Any
                        // other number leaves isWin untouched.
                        switch (curMachine)
                        {
                            case 30001:
                                if (tree.NODE_GetName() == mProject.StringMan.FindStringByKey("Door"))
                                    newrow.isWin = false;
                                else
                                    newrow.isWin = true;
                                break;
                            case 30003:
                                newrow.isWin = false;
                                break;
                            case 30002:
                                newrow.isWin = true;
                                break;
                        }
                    }

                    newrow.EndEdit();
                    // The row is added whether or not a picture was produced.
                    elems.AddWinDoorElemRow(newrow);
                }
                return true;
            }
            catch (Exception exp)
            {
                ListError.AddErrorToList(exp);
                return false;
            }
        }
		#endregion W & D 
	}
}
