/*
 * Derives cut parameters for one roof part from its node in an NC tree: pitch, original length,
 * ground-plan offsets and machine and sketch angles for up to two end cuts, the lengths of the two
 * top edges, and the layer name. CalculateParamValuesFromPart drives the work: it reads node data
 * through the tree manager, CalculateOffSetAndScetch walks the part's section branches, and only
 * then GetXModelObj prunes branches and builds a tessellated solid that GetEdgeFromModel probes
 * with rays along the top edges. The pruning changes the tree passed to the constructor, and the
 * tree's current node moves throughout, so each step selects the node it needs before reading.
 */
using System;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
namespace BeaverLists.CommonList
{
	class ShifterParam
	{
		/// <summary>
		/// Tree of the single part; pruned and recomputed by GetXModelObj.
		/// </summary>
		NCTreeStructW mTree;
		Starting.TreeManager mTreeMan;
		int mPartID;
		public string msNodeName;
		public double mdPartPitch; //Dachneigung.
		public double mdPartLenTopR; //Verstich der Dparenneigung im Grundriss für Dachseite
		public double mdPartLenTopL; //Verstich der Dparenneigung im Grundriss für Dachseite
		public bool mbCutAtRidge; //True, if first Cut is at Ridge
		public bool mbCutAtEave; //True if los Cut id at Eave
		/// <summary>
		/// Both offsets hold dXt in X and dYi in Y from CalculateOffSetAndScetch, scaled by 0.01.
		/// </summary>
		public VecXY mOffSetRidge; //Der Verstich im Grundriss für die erste Schnittkante.
		public VecXY mOffSetEave; //Der Verstich im Grundriss für die zweite Schnittkante.
		public VecXY mMachAngleRidge; //Maschinenanschlag für die erste Schnittkante.
		public VecXY mMachAngleEave; //Maschinenanschlag für die zweite Schnittkante.
		public VecXY mScetchAngleRidge; //Skizzenwerte für die erste Schnittkante.
		public VecXY mScetchAngleEave; //Skizzenwerte für die zweite Schnittkante.
		public double mdOrignlLen; //Originallänge der Spalke.
		public string mLayer;//The Layer the part comes from.
		/// <summary>
		/// Only stores the references and resets outputs; nothing is computed until
		/// CalculateParamValuesFromPart is called.
		/// </summary>
		internal ShifterParam( NCTreeStructW singlePartTree, Starting.TreeManager treeMan, int partID)
		{
			mTree = singlePartTree;
			mTreeMan = treeMan;
			mPartID = partID;
			msNodeName = "";
			mOffSetEave = new VecXY();
			mOffSetRidge = new VecXY();
			mMachAngleEave = new VecXY();
			mMachAngleRidge = new VecXY();
			mScetchAngleEave = new VecXY();
			mScetchAngleRidge = new VecXY();
			mdPartLenTopL = mdPartLenTopR = 0;
			mLayer = "";
        }

        /// <summary>
        /// True only when both a ridge cut and an eave cut were found.
        /// </summary>
        public bool HasTwoCuts { get { return mbCutAtEave && mbCutAtRidge; } }
        private void RemoveExtraMachineUnits()
		{
			try
			{
				if (mTree == null)
					return;
				intCollection selBoughts= new intCollection();
				int machNr =0;
				int nrChild = mTree.NODE_ClientGetCnt();
				
				for(int chil = 0; chil < nrChild ; ++chil) 
				{
					if(mTree.NODE_SetAsCurrent(mPartID)) 
					{
						int childID = mTree.NODE_ClientSetAsCurrent(chil);
						machNr = mTree.NODE_GetMachineNumber();
						if (machNr == 303 || machNr == 400 || machNr == 401 || machNr == 402 || machNr == 1400) 
						{
							selBoughts.Add(childID);
						}
					}
				}
				if (selBoughts.Count > 0)
				{
					foreach(intObj intObject in selBoughts)
					{
						mTree.BOUGH_Delete(intObject.mVal);
					}
				}
				mTree.SOLID_Compute(mPartID);
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}
		/// <summary>
		/// Returns false when the tree or manager is missing, the part node can't be selected, the
		/// pitch is below 0.01, the model can't be built or a top edge can't be found.
		/// </summary>
		public bool CalculateParamValuesFromPart()
		{
			return CalculateParamValuesFromPart(mPartID);

		}
		private bool CalculateParamValuesFromPart(int partID)
		{
			try
			{
				if (mTree == null || mTreeMan == null || !mTree.NODE_SetAsCurrent(mPartID))
					return false;
				msNodeName = mTree.NODE_GetName();

				// Pitch is read before the offsets because CalculateScetchAndMaschineAngles uses
				// mdPartPitch.
				mdPartPitch = mTreeMan.GetPartPitch(partID);
				if (mdPartPitch < 0.01)
					return false;
				mdOrignlLen = mTreeMan.GetNodeLength(partID);
				// Runs before GetXModelObj deletes branches from the tree, so the section
				// parameters are read from the unpruned part.
				CalculateOffSetAndScetch();

				MBaseObj obj = GetXModelObj(mTree,partID);
                if (obj == null)
                {
                    return false;
                }
				int machNr = 4;
				FormularCut cut = new FormularCut(mTree,partID,FormularCut.Page(machNr));
				// The rays start at the cut's axis points at 0 and at sizeY and are scaled by
				// 0.01, the same factor applied to the offsets; GetEdgeFromModel then collects
				// model vertices within 0.0001 of each ray.
				EqRay rayTopL = cut.GetAxis(0,0) * 0.01;
				EqRay rayTopR = cut.GetAxis(cut.sizeY,0) * 0.01;
				//Calculate the values by points on top
				EqRay edgeFromOrgTopL = GetEdgeFromModel(obj, rayTopL, 0.0001);
				EqRay edgeFromOrgTopR = GetEdgeFromModel(obj, rayTopR, 0.0001);
                if (edgeFromOrgTopL == null || edgeFromOrgTopR == null)
                {
                    return false;
                }
				// Each top length is the length of the edge ray spanning the lowest and highest
				// matching vertices.
				mdPartLenTopL = edgeFromOrgTopL.Dir.Length(); 
				mdPartLenTopR = edgeFromOrgTopR.Dir.Length();                 
				// Reselects the part because GetXModelObj leaves a child node current, and the
				// layer number is read from the current node.
				mTree.NODE_SetAsCurrent(partID);
				int layer = mTree.NODE_GetLayerNumber();
				mLayer = mTreeMan.GetLayerName(layer);
				return true;
			}
			catch(Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}
		/// <summary>
		/// Scans the part's section branches for at most one ridge cut and one eave cut and fills
		/// the offsets and angles for each. Branches with a negative Nei or Win, or with either
		/// equal to 90 within 0.001, are skipped; RL above 0 marks the eave cut and RL of 0 or less
		/// the ridge cut, and the first branch found for each side wins. A ground-plan cut whose
		/// sizeZ is below 0.01 returns false and leaves both flags unchanged.
		/// </summary>
		private bool CalculateOffSetAndScetch()
		{
			try
			{
				longArrayW secIDs = mTree.BOUGH_GetTreeIDArray( mPartID, 100, 100);
				if (secIDs == null || secIDs.Count < 1)
					return false;
				FormularCut cut = new FormularCut(mTree, mPartID, ePageTypes.GrundRiss);
				if (cut.sizeZ < 0.01)
				{
					return false;
				}
				int secID = 0;
				bool bHasCut1 = false;// for first point of spalke.
				bool bHasCut2 = false;//For the second point
				double dXt = -1;
				double dYi = -1;
				double dNei = -1;
				double dWin = -1;
				for(int ch = 0; ch < secIDs.Count; ++ch)
				{
					 secID = secIDs.ItemVal(ch);
					if (mTree.NODE_SetAsCurrent(secID))
					{
						dNei  = mTreeMan.GetNodeParaDbl(secID, "Nei");//Bei Hochkant
						dWin  = mTreeMan.GetNodeParaDbl(secID, "Win");//bei Hochkant
						if (dWin < 0 || dNei < 0)
						{
							continue;
						}

						bool neiOk = Math.Abs(90 - dNei) < 0.001;
						bool winOk = Math.Abs(90 - dWin) < 0.001;
						if (neiOk || winOk)
						{//Sectionpart is not valid as SecctionCollection, becaue its no sideside cut. ist only topbottom cut or no cut at all.
							continue;
						}
						else //its horizontal
						{
							// Once both cuts are set the loop stops; the check sits here, so
							// skipped branches don't end it.
							if (bHasCut1 && bHasCut2)
								break;
							int relType = (int)mTreeMan.GetNodeParaDbl(secID, "RL");
							// Worked example with sizeY 23: Nei 45 gives dXt = 23 / tan 45° = 23,
							// and Win 30 gives dYi = 23 / sin 30° = 46, stored as offsets 0.23 and
							// 0.46.
							dXt = Math.Abs( cut.sizeY / Math.Tan(dNei * Math.PI / 180.0));
							dYi = Math.Abs( dXt / Math.Sin(dWin * Math.PI / 180.0));
							if (relType > 0 && !bHasCut2) //Verstich an der Traufe.
							{
								bHasCut2 = true;//second.
								mOffSetEave.X = dXt * 0.01;
								mOffSetEave.Y = dYi * 0.01; 
								CalculateScetchAndMaschineAngles(dYi, dWin, dNei, cut.sizeY,false/*atEave*/);
							}
							else if (relType <= 0 && !bHasCut1)
							{
								bHasCut1 = true;//First Cut
								mOffSetRidge.X = dXt * 0.01;
								mOffSetRidge.Y = dYi * 0.01;
								CalculateScetchAndMaschineAngles(dYi, dWin, dNei, cut.sizeY, true/*atRidge*/);
							}
						}
                    }
				}
				// Flags are written after the loop, so a cut is reported only if its branch was
				// found in this scan.
				mbCutAtEave = bHasCut2;
				mbCutAtRidge = bHasCut1;
				return true;
			}
			catch (Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}
		private bool CalculateScetchAndMaschineAngles(double verstichNei, double  dOnSide, double dOnTop, double partWidth, bool atRidge)
		{//Dparenneigung 22.56 - ProBauWinkel Neigung 90, Fll = 23; verstichNeigung = 23/tan(Neigung)=23.51
			//Dparenneigung 22.56 - ProBauWinkel für Winkel in Grundriss 87; Fll = 23; verstichWinkel = 23/tan(Winkel)=0.95
			//Maschinenanschlagwinkel = verstichWinkel / ll * Dparenhöhe = 0.95/23*3.54 = 0.15; der Choinus von diesem Winkel ergibt 89.1 fr deg.
			//Scetch Winkel ist für deg = 87 und cos() = cos(87) = 0.05; Die neue Breite der Pro Bauwinkel 88.93, cos(88.93) = 0.015; auch passiert der Dparenhöhe fr die neue Dparenneigung von 22.73. 
			try
			{
				// Called with dYi, Win, Nei and the part width sizeY. A top angle above 89.9999 is
				// mirrored to 180 minus it before taking its distance to 90, so Nei 120 and Nei 60
				// both give 30; a side angle above 89.9999 becomes its distance to 90 (120 gives
				// 30), smaller ones are kept. Exactly 90 never arrives, as the caller skips it.
				double winkFurNei = dOnTop;
				if (90 - winkFurNei < 0.0001)
					winkFurNei = 180 - dOnTop;
				winkFurNei = Math.Abs(90 - winkFurNei);
				if ( 90 -  dOnSide < 0.0001)
					dOnSide = Math.Abs(90 - dOnSide);
				// alpha is the angle whose tangent is partWidth / verstichNei; machMin =
				// atan(sin(alpha) · tan(pitch)), since 1 / tan(90° − pitch) = tan(pitch). Example:
				// alpha 90° with pitch 45° gives atan(1) = 45°.
				double alpha = Math.Atan2(partWidth, verstichNei);				
				double alphaInDigree = alpha * 180.0 / Math.PI;
				double nei = mdPartPitch / 180.0 *Math.PI;
                double machMin = Math.Atan(Math.Sin(alpha) / Math.Tan(Math.PI / 2 - nei));
                machMin = machMin * 180 / Math.PI;
				VecXY mach = mMachAngleEave;
				VecXY scetch = mScetchAngleEave;
				// Results go to the ridge vectors when atRidge is true, otherwise to the eave
				// vectors.
				if (atRidge)
				{
					mach = mMachAngleRidge;
					scetch = mScetchAngleRidge;
				}
				mach.X = machMin;
				mach.Y = winkFurNei;

				scetch.X = alphaInDigree;
				scetch.Y = dOnSide;
				return true;
			}
			catch(Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}
		/// <summary>
		/// Builds an edge along rayInLine from the solid's triangle vertices: each vertex whose
		/// SounderPoint on the ray lies closer than |dTol| is collected as that point, and the
		/// collected points with the smallest and largest GetLambdaSounder value become the ends.
		/// Returns null when obj is not a SolidTesselObj, fewer than two points are found, or the
		/// ends lie within 0.00001 of each other.
		/// </summary>
		private EqRay GetEdgeFromModel(MBaseObj obj, EqRay rayInLine, double dTol)
		{
			try
			{
				if (obj == null || rayInLine == null)
					return null;
				
				SolidTesselObj solObj = obj as SolidTesselObj;
				if (solObj == null)
					return null;
				double lambdaEntry = 0.0;
				VecXYZCollection collSounders = new VecXYZCollection();
				foreach(SolidTesselSurface surfa in solObj.mSurfaces)
				{
					for(int t = 0; t < surfa.mCntTriangles; ++t)
					{
						for(int i = 0; i < 3; ++i)
						{
                            BeaverDll.Common.VecXYZ kPt = surfa.mArray[t].getVectorRef(i);
							BeaverDll.Common.VecXYZ sPt = BeaverDll.Common.VecXYZ.SounderPoint(kPt, rayInLine.Org, rayInLine.Dir, ref lambdaEntry);
							if (kPt.GetDistanceTo(sPt) < Math.Abs(dTol))
							{
								collSounders.Add(sPt);
							}
						}
					}
				}
				if (collSounders.Count < 2)
					return null;
				// Sentinels far outside any lambda along the ray, so the first point sets both
				// ends.
				double minVal = 1.0E+016;
				double maxVal = -1.0E+016;//As Max.
				BeaverDll.Common.VecXYZ lowPoint = new BeaverDll.Common.VecXYZ();//The Bottom one.
				BeaverDll.Common.VecXYZ highPoint = new BeaverDll.Common.VecXYZ();//The Top one.
				foreach (BeaverDll.Common.VecXYZ pt in collSounders)
				{
					lambdaEntry = BeaverDll.Common.EqRay.GetLambdaSounder(rayInLine, pt);
					if (lambdaEntry < minVal)
					{
						minVal = lambdaEntry;
						lowPoint = new BeaverDll.Common.VecXYZ(pt);
					}
					if (lambdaEntry > maxVal)
					{
						maxVal = lambdaEntry;
						highPoint = new BeaverDll.Common.VecXYZ(pt);
					}
				}
				if (lowPoint.GetDistanceTo(highPoint) < 0.00001)
				{
                    return null;
				}
				return new BeaverDll.Common.EqRay(true, lowPoint, highPoint);
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
				return null;
			}
		}
		/// <summary>
		/// Keeps branches whose machine number is in the listed set, sets the HGs parameter of 1100
		/// branches to 0 and deletes every other branch from the tree, then recomputes the solid
		/// and creates the model object from it. Errors go to Globals.AddError and null is
		/// returned.
		/// </summary>
		private MBaseObj GetXModelObj(NCTreeStructW tree, int treeID)
		{
			try
			{
				longArrayW secIDs = tree.BOUGH_GetTreeIDArray( treeID, 0, 4999);
				for(int ch = 0; ch != secIDs.Count; ++ch)
				{
					tree.NODE_SetAsCurrent(secIDs.ItemVal(ch));
					int machNr = tree.NODE_GetMachineNumber();
					if (machNr == 100 || machNr == 103 || machNr == 500 || machNr == 501 || machNr == 900 || machNr == 901 || machNr == 1001 || machNr == 1200 || machNr == 1300
						|| machNr == 1700 || machNr == 1701 || machNr == 1704 || machNr == 1705)
					{
						continue;
					}
					if (machNr == 1100)
					{
						tree.NODE_ParameterSet("HGs", 0.0);
						continue;
					}
					tree.BOUGH_Delete(secIDs.ItemVal(ch));//Delete it.
				}
				tree.SOLID_Compute(treeID);

				tree.SOLID_CollectionCreate(treeID);
				MBaseObj obj = MBaseObj.CreateFromSolid( tree,0);
                return obj;
            }
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}

		}
	
    }
}
