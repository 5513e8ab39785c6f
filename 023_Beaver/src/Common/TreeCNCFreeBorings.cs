/*
 * Places free borings along an arbitrary axis in the NC tree, finds and deletes existing ones, and
 * loads default boring parameters from an XML file. The array overload of PlaceBoringAlongAxis
 * intersects the axis with each part's box, picks a start part and an end part, and hands each
 * penetrated part to the per-part overload. The per-part overload uses GetBoringPlaceParameter to
 * turn the global axis into an angle and a pitch in that part's page frame, then places CNC
 * machine units. PlaceBoringComponent builds the visible cylinder, its symbols and an auxiliary
 * line from the chosen start and end. Every method works on mTree's current node, selected
 * component and selected machine unit, so the order of select, set-parameter, set-current and
 * place calls matters. FreeKerfParam is a separate parameter holder with a partial copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.Common;
using Beaver.Common;

namespace Beaver.Common
{

	public class TreeCNCFreeBorings : TreeCNC
	{
		/// <summary>
		/// Used only for the localized component name lookup and for serializing the boring
		/// parameters into a node attribute.
		/// </summary>
		MDIParent mMdiParent;
		public TreeCNCFreeBorings(MDIParent parent , MCppLink.NCTreeStructW tree) : base(tree)
		{
			mMdiParent = parent;
		}
		/// <summary>
		/// Returns the ID of the placed cylinder, or -1 when there is no start point, the symbol
		/// type places no cylinder, the BORING component cannot be selected, or an exception is
		/// logged. axisID is written only when the auxiliary line is placed.
		/// </summary>
		public int PlaceBoringComponent(BeaverDll.Common.EqRay AxisCM, FreeBoringsParam Param, int parentID, FreeBoringIntersection InterStart, FreeBoringIntersection InterEnd, int jointID, ref int axisID)
		{
			try
			{
				// Without a start intersection there is no point to anchor the cylinder, so
				// nothing is placed.
				if (InterStart.mPoint == null)
				{
					return -1;
				}
				bool placeComponent, withSymbol;
				// Only the two cylinder types select the BORING component, and only the first also
				// adds symbols. Every other type leaves placeComponent false, so the method
				// returns -1.
				switch (Param.eSymTyp)
				{
					case eBoringSymbolTyp.cylinder_and_symbols:
						placeComponent = mTree.NODE_SelectComponent("BORING");
						withSymbol = true;
						break;
					case eBoringSymbolTyp.only_cylinder:
						placeComponent = mTree.NODE_SelectComponent("BORING");
						withSymbol = false;
						break;
					default:
						placeComponent = withSymbol = false;
						break;
				}
				if (placeComponent)
				{
					BeaverDll.Common.VecXYZ p1, p2;
					// A unit step along the axis widens the cylinder by one unit at each end.
					// Example: Dir (0,0,200) gives offset (0,0,1), so a start at (10,0,5) yields
					// p1 (10,0,4).
					BeaverDll.Common.VecXYZ offset = BeaverDll.Common.VecXYZ.Normalize(AxisCM.Dir);
					
					p1 = InterStart.mPoint - offset ;
					
					// A missing or depth-limited end has no exit point, so the cylinder stops at
					// the axis end point NewP2 instead.
					if (InterEnd.mPoint == null || InterEnd.mbDepthLimited)
					{
						p2 = AxisCM.NewP2;
					}
					else
					{
						p2 = InterEnd.mPoint + offset ;
					}

					// Climbs the parent chain until a logical node is reached. This assumes such
					// an ancestor exists.
					if( ! mTree.NODE_IsLogical(parentID))
					{
						do
						{
							parentID = mTree.NODE_GetParentID(parentID, 1);
						} while (!mTree.NODE_IsLogical(parentID));
					}
					
					mTree.SetPlacingTyp(false);
					mTree.NODE_SetAsCurrent(parentID);
					// Both diameters are the boring diameter, which gives a straight cylinder from
					// p1 to p2.
					int HauptID = mTree.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Bohr-Frei"), p1.convertW(), p2.convertW(), 0, Param.BoringDiameter, Param.BoringDiameter);
					if (withSymbol)
					{
						BeaverDll.Common.FormularCut cut = new FormularCut(mTree, InterStart.mNodeID, (ePageTypes)InterStart.mBorePage);
						// The page matrix vector is combined with the axis direction. Only when
						// the result has near-zero length does the cylinder get rotated, using
						// angles from the page matrix relative to the current node and converted
						// from radians to degrees.
						if ((AxisCM.Dir * cut.matrix[2, -1]).Length() < 1e-5)
						{
							BeaverDll.Common.Matrix43 m = cut.matrix * new Matrix43(mTree.NODE_GetCurrentMatrixInv());
							BeaverDll.Common.VecXYZ rot = BeaverDll.Common.VecXYZ.ComputeRotations(new BeaverDll.Common.VecXYZ(), new BeaverDll.Common.VecXYZ(m.M31, m.M32, m.M33), new BeaverDll.Common.VecXYZ(m.M11, m.M12, m.M13)) * 180 / Math.PI;
							// HauptID must be current before the movement is applied and before
							// the attribute below is written.
							mTree.NODE_SetAsCurrent(HauptID);
							mTree.NODE_MovementSet(-1, true, false, rot.X, rot.Y, rot.Z);
						}
						else
						{
							mTree.NODE_SetAsCurrent(HauptID);
						}
					}
					else
					{
						mTree.NODE_SetAsCurrent(HauptID);
					}
					
					// Every branch above leaves HauptID current, so the serialized parameters are
					// attached to the cylinder.
					mTree.NODE_AttribSet("DrillParam", mMdiParent.PlugInMan.GetDataStringFromObject(Param));
					if (Param.eSymTyp == eBoringSymbolTyp.only_line)
					{
						if (SetComponentColor(mTree, -1, System.Drawing.Color.Blue, 0))
						{
							mTree.NODE_SetMachineNumber(70013);
							mTree.NODE_SetGenLevel(-1);
						}
					}
					
					if (withSymbol)
					{
						// Symbols are placed in the cylinder's local frame: deltaX is the start
						// point's local X, and each symbol is a short segment from Z 0 to Z 1 at
						// that X.
						if (mTree.NODE_SelectComponent("BORE_SYMBOL"))
						{
							mTree.SetPlacingTyp(true);
							double deltaX = mTree.NODE_GetCurrentMatrixInv().MultPoint(InterStart.mPoint.X, InterStart.mPoint.Y, InterStart.mPoint.Z).GetX();
							int symbol1 = mTree.NODE_PlaceComponent("Bohrungs-Symbol", new MCppLink.XYZW(deltaX, 0, 0), new MCppLink.XYZW(deltaX, 0, 1), 0, 0, 0);
							int symbol2 = -1;
							// A second symbol marks the exit only when there is an unlimited end
							// point. Otherwise symbol2 stays -1 and is not colored below.
							if (InterEnd.mPoint != null && !InterEnd.mbDepthLimited)
							{
								deltaX = mTree.NODE_GetCurrentMatrixInv().MultPoint(InterEnd.mPoint.X, InterEnd.mPoint.Y, InterEnd.mPoint.Z).GetX();
								symbol2 = mTree.NODE_PlaceComponent("Bohrungs-Symbol", new MCppLink.XYZW(deltaX, 0, 0), new MCppLink.XYZW(deltaX, 0, 1), 0, 0, 0);
							}
							// The auxiliary line runs between the exact intersection points
							// without the one-unit offset. It uses the axis origin when the start
							// is depth-limited and NewP2 when the end is missing or limited.
							if (mTree.NODE_SelectComponent("AUXILIARY_LINE"))
							{
								mTree.SetPlacingTyp(false);
								if (InterStart.mbDepthLimited)
								{
									p1 = AxisCM.Org;
								}
								else
								{
									p1 = InterStart.mPoint;
								}
								if (InterEnd.mPoint == null || InterEnd.mbDepthLimited)
								{
									p2 = AxisCM.NewP2;
								}
								else
								{
									p2 = InterEnd.mPoint;
								}
								axisID = mTree.NODE_PlaceComponent("BOHRUNG", p1.convertW(), p2.convertW(), 0, 0, 0);
								if (SetComponentColor(mTree, axisID, System.Drawing.Color.Blue, 0))
								{
									mTree.NODE_SetMachineNumber(70013);
								}
							}
							
							SetComponentColor(mTree, symbol1, System.Drawing.Color.Green, 0);
							if (symbol2 != -1)
							{
								SetComponentColor(mTree, symbol2, System.Drawing.Color.Green, 0);
							}
						}
					}

					// The cylinder joins the joint only if that joint can be made current.
					if (mTree.JOINT_SetAsCurrent(jointID))
					{
						mTree.JOINT_Add(HauptID);
					}
					return HauptID;
				}
				return -1;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return -1;
			}
		}

		/// <summary>
		/// Returns the IDs of child nodes with machine number 400, 401 or 402 whose bore line
		/// matches axisCM within dTol. The result is empty if the parent cannot be made current or
		/// the axis is shorter than 0.01, and null after a logged exception.
		/// </summary>
		public intCollection FindBorings(BeaverDll.Common.EqRay axisCM, int parentNodeID, double dTol)
		{
			try
			{
				intCollection result = new intCollection();

				if (!mTree.NODE_SetAsCurrent(parentNodeID))
				{
					return result;
				}
				double dLen = axisCM.Dir.Length();
				if (dLen < 0.01)
				{
					return result;
				}
				int count = mTree.NODE_ClientGetCnt();
				for (int i = 0; i < count; i++)
				{
					// Making each client current means the machine number, reference page and "LT"
					// reads below all apply to that client.
					int id = mTree.NODE_ClientSetAsCurrent(i);
					switch (mTree.NODE_GetMachineNumber())
					{
						case 400:
						case 402:
						case 401:
							break;
						default:
							continue;
					}

					FormularCut cutFormular = new FormularCut(mTree, id, (ePageTypes)0);
					BeaverDll.Common.EqRay line = new EqRay(true, cutFormular.matrix.MultPointX(0), cutFormular.matrix.MultPointX(cutFormular.sizeZ));

					// The client's reference page selects which page of the parent supplies the
					// two XY planes that clip the bore line.
					int ReferencePage = mTree.NODE_CNC_GetReferencePage();
					
					FormularCut parentCut = new FormularCut(mTree, parentNodeID, FormularCut.Page(ReferencePage));
					
					BeaverDll.Common.EqPlane plane1 = parentCut.GetPlaneXY(0);
					BeaverDll.Common.EqPlane plane2 = parentCut.GetPlaneXY(1);

					double dLT = GetParameter(mTree, "LT");
					// A near-zero "LT" value falls back to the parent page's Z size as the bore
					// length.
					if (dLT < 1e-6)
					{
						dLT = parentCut.sizeZ;
					}
					BeaverDll.Common.VecXYZ inger1, inger2,newDir;
					inger1 = line.InterSection(plane1);
					inger2 = line.InterSection(plane2);

					// If the bore line misses either plane, the client is skipped.
					if (inger1 != null && inger2 != null)
					{
						newDir = BeaverDll.Common.VecXYZ.Normalize(inger2 - inger1);
						// Rebuilds the bore as a ray from the first plane hit, with length dLT.
						// Example: dLT 80 gives a Dir of length 80.
						line = new EqRay(false, inger1, newDir * dLT);
						double dLenLine = line.Dir.Length();
						if (dLenLine < 0.01)
						{
							continue;
						}

						double dl11, dl12, dl21, dl22;
						// Each endpoint of one line is projected onto the other; these values are
						// used as distances along the ray's unit direction.
						dl11 = EqRay.GetLambdaSounder(axisCM, line.Org );
						dl12 = EqRay.GetLambdaSounder(axisCM, line.NewP2 );
						dl21 = EqRay.GetLambdaSounder(line, axisCM.Org);
						dl22 = EqRay.GetLambdaSounder(line, axisCM.NewP2);

						// At least one endpoint must project strictly inside the other line, with
						// a 0.001 margin. Example: for an axis of length 200, dl11 = 50 qualifies
						// but 200 does not.
						if ((dl11 > 0.001 && dl11 < dLen - 0.001) || (dl12 > 0.001 && dl12 < dLen - 0.001) || (dl21 > 0.001 && dl21 < dLenLine - 0.001) || (dl22 > 0.001 && dl22 < dLenLine - 0.001))
						{
							BeaverDll.Common.VecXYZ p11, p12;
							// p11 and p12 are the axis points nearest the bore's two ends.
							p11 = axisCM.Org + BeaverDll.Common.VecXYZ.Normalize(axisCM.Dir) * dl11;
							p12 = axisCM.Org + BeaverDll.Common.VecXYZ.Normalize(axisCM.Dir) * dl12;

							double
								d1 = p11.GetDistanceTo(line.Org),
								d2 = p12.GetDistanceTo(line.NewP2),
								d3 = Math.Abs(d1- d2);
							// The bore start must lie within dTol of the axis, and its end
							// distance may differ from that by less than dTol, so d2 stays below
							// 2*dTol. Example: dTol 0.5, d1 0.2, d2 0.6 gives d3 0.4, which is
							// accepted.
							if (d3 < dTol && Math.Abs(d1) < dTol)
							{
								result.Add(id);
							}
						}
					}
				}

				return result;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return null;
			}
		}

		public void DeleteBorings(BeaverDll.Common.EqRay axis ,int parentID, double dTol)
		{
			try
			{
				// A null result from a failed search throws in the loop, and the exception is
				// caught and logged below.
				intCollection ids = FindBorings(axis, parentID, dTol);

				foreach (intObj o in ids)
				{
					mTree.BOUGH_Delete(o.mVal);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		
		/// <summary>
		/// Returns the IDs of all placed CNC units, or null on any exception. This includes the
		/// case where no part is penetrated, because penrates is then empty and the index below
		/// throws. StartPoint and EndPoint are always replaced with fresh objects.
		/// </summary>
		public intCollection PlaceBoringAlongAxis(int[] partIDs, FreeBoringsParam Params, BeaverDll.Common.EqRay Axis, ref FreeBoringIntersection StartPoint, ref FreeBoringIntersection EndPoint)
		{
			try
			{
				StartPoint = new FreeBoringIntersection();
				EndPoint = new FreeBoringIntersection();
				intCollection CncIDs = new intCollection();
				List<MCppLink.NcCollisionPairW> penrates = new List<MCppLink.NcCollisionPairW>(partIDs.Length);
				MCppLink.EqRayW line = BeaverDll.Common.EqRay.Convert(Axis);
				// The line matrix maps each hit to one scalar, which is used to order the hits
				// along the axis.
				BeaverDll.Common.Matrix43 m = BeaverDll.Common.Matrix43.ComputeLineMatrix(Axis.Org, Axis.Dir, true);

				MCppLink.NcCollisionCollectionW cc;
				MCppLink.NcCollisionPairW pair, pair2;
				List<List<double>> deltas = new List<List<double>>();
				List<double> l;
				double d1, d2;
				int iMinPos, iMaxPos;
				foreach (int id in partIDs)
				{
					cc = new MCppLink.NcCollisionCollectionW();
					if (cc.GetBoxPenetratesWithLine(mTree, id, line, true))
					{
						pair = cc.Item(0);
						// lNodeID2 is overwritten with the part ID, while lNodeID1 is kept and
						// later read as the page that was hit.
						pair.lNodeID2 = id;
						d1 = m.MultPointX(pair.dInterPointX, pair.dInterPointY, pair.dInterPointZ);
						l = new List<double>();
						deltas.Add(l);
						// A single hit stores the same value twice. A two-element list is the
						// marker for a depth-limited part in all later steps.
						if (cc.GetCount() == 1)
						{
							penrates.Add(pair);
							l.Add(d1);
							l.Add(d1);
						}
						else if (cc.GetCount() == 2)
						{
							pair2 = cc.Item(1);
							pair2.lNodeID2 = id;
							d2 = m.MultPointX(pair2.dInterPointX, pair2.dInterPointY, pair2.dInterPointZ);
							// The lower value becomes the entry pair. Elements 2 to 4 of the list
							// hold the exit point's coordinates.
							if (d1 < d2)
							{
								penrates.Add(pair);
								l.Add(d1);
								l.Add(d2);
								l.Add(pair2.dInterPointX);
								l.Add(pair2.dInterPointY);
								l.Add(pair2.dInterPointZ);
							}
							else
							{
								penrates.Add(pair2);
								l.Add(d2);
								l.Add(d1);
								l.Add(pair.dInterPointX);
								l.Add(pair.dInterPointY);
								l.Add(pair.dInterPointZ);
							}
						}
						else
						{
							double dmin, dmax;
							int pos1 = 0, pos2 = 0;
							d2 = d1;
							// With three or more hits, the lowest and highest values are scanned
							// for. Index 0 is the default for both.
							for (int i = 1; i != cc.GetCount() ; i++)
							{
								pair2 = cc.Item(i);
								dmin = m.MultPointX(pair2.dInterPointX, pair2.dInterPointY, pair2.dInterPointZ);
								if (dmin < d1)
								{
									d1 = dmin;
									pos1 = i;
								}
								else if (dmin > d2)
								{
									d2 = dmin;
									pos2 = i;
								}
							}
							pair = cc.Item(pos1);
							pair.lNodeID2 = id;
							penrates.Add(pair);

							pair2 = cc.Item(pos2);
							l.Add(d1);
							l.Add(d2);
							l.Add(pair2.dInterPointX);
							l.Add(pair2.dInterPointY);
							l.Add(pair2.dInterPointZ);
						}
					}
				}

				iMinPos = 0;
				iMaxPos = 0;
				d1 = 1e16;
				d2 = -1e16;
				// Picks the part with the smallest entry as start and the largest exit as end. A
				// single-hit part forces itself as end and sets d2 to 1e16, so no later two-hit
				// part can replace it, but a later single-hit part still can.
				foreach (List<double> d in deltas)
				{
					if (d.Count == 2)
					{
						d2 = 1e16;
						iMaxPos = deltas.IndexOf(d);
					}
					else
					{
						if (d[0] < d1)
						{
							d1 = d[0];
							iMinPos = deltas.IndexOf(d);
						}
						if (d[1] > d2)
						{
							d2 = d[1];
							iMaxPos = deltas.IndexOf(d);
						}
					}
				}

				pair = penrates[iMinPos];
				StartPoint.mNodeID = pair.lNodeID2;
				StartPoint.mBorePage = pair.lNodeID1;
				StartPoint.mbDepthLimited = deltas[iMinPos].Count == 2;
				StartPoint.mPoint = new BeaverDll.Common.VecXYZ(pair.dInterPointX, pair.dInterPointY, pair.dInterPointZ);

				pair = penrates[iMaxPos];
				EndPoint.mNodeID = pair.lNodeID2;
				EndPoint.mBorePage = pair.lNodeID1;
				// A depth-limited start also makes the end depth-limited, and then no exit point
				// is stored.
				EndPoint.mbDepthLimited = deltas[iMaxPos].Count == 2 || StartPoint.mbDepthLimited; 
				if (!EndPoint.mbDepthLimited)
				{
					EndPoint.mPoint = new BeaverDll.Common.VecXYZ(deltas[iMaxPos][2], deltas[iMaxPos][3], deltas[iMaxPos][4]);
				}
				
				// Params is one shared object mutated on each pass, so values set for one part
				// carry into the next call. Depth limiting also applies to parts with machine
				// number 10201. The depth is measured from NewP2 back to that part's entry point.
				foreach (MCppLink.NcCollisionPairW p in penrates)
				{
					if (p.lNodeID2 == StartPoint.mNodeID)
					{
						Params.WithDepthLimited = (StartPoint.mbDepthLimited || mTree.NODE_GetMachineNumber(p.lNodeID2) == 10201);
						if (Params.WithDepthLimited)
						{
							Params.BoringDepth = Axis.NewP2.GetDistanceTo(p.dInterPointX, p.dInterPointY, p.dInterPointZ);
						}
						// DeepParams index 0 is used for the start part, 2 for the end part and 1
						// for parts in between.
						PlaceBoringAlongAxis(Params, Params.DeepParams[0], Axis, p.lNodeID2, p.lNodeID1,  new BeaverDll.Common.VecXYZ(p.dInterPointX, p.dInterPointY, p.dInterPointZ), 0, null, CncIDs);
					}
					else if (p.lNodeID2 == EndPoint.mNodeID)
					{
						Params.WithDepthLimited = (deltas[iMaxPos].Count == 2 || mTree.NODE_GetMachineNumber(p.lNodeID2) == 10201);
						if(Params.WithDepthLimited)
						{
							// d2 is the value left by the selection loop: 1e16 after any
							// single-hit part, otherwise the largest exit coordinate.
							if (d2 < Params.MinPentrateDepth)
							{
								continue;
							}
							Params.BoringDepth = Axis.NewP2.GetDistanceTo(p.dInterPointX, p.dInterPointY, p.dInterPointZ);
						}
						PlaceBoringAlongAxis(Params, Params.DeepParams[2], Axis, p.lNodeID2, p.lNodeID1, new BeaverDll.Common.VecXYZ(p.dInterPointX, p.dInterPointY, p.dInterPointZ), 0, null, CncIDs);
					}
					else
					{
						Params.WithDepthLimited = (mTree.NODE_GetMachineNumber(p.lNodeID2) == 10201);
						PlaceBoringAlongAxis(Params, Params.DeepParams[1], Axis, p.lNodeID2, p.lNodeID1, new BeaverDll.Common.VecXYZ(p.dInterPointX, p.dInterPointY, p.dInterPointZ), 0, null, CncIDs);
					}
				}

				return CncIDs;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Transforms the axis and the point into the part's page frame and returns the angle and
		/// pitch in degrees. It returns false only for a zero-length local direction or after a
		/// logged exception. localPlacePoint is set before any check.
		/// </summary>
		public bool GetBoringPlaceParameter(BeaverDll.Common.EqRay AxisGlobalCM, int NodeID, int placePage, BeaverDll.Common.VecXYZ placePoint, ref BeaverDll.Common.VecXYZ localPlacePoint, ref double dAngle, ref double dPitch)
		{
			try
			{
				dAngle = dPitch = 0;
				BeaverDll.Common.FormularCut part = new FormularCut(mTree, NodeID, FormularCut.Page(placePage));
				BeaverDll.Common.EqRay line = BeaverDll.Common.EqRay.TransCoordinates(AxisGlobalCM, part.matrixInvers);
				localPlacePoint = part.matrixInvers.MultPoint(placePoint);
				double lenXY = new BeaverDll.Common.VecXY(line.Dir.Z, line.Dir.X).Length();
				// The local direction lies along Y, so the angle is 90 and the pitch is +90 or -90
				// depending on the sign of Y.
				if (lenXY < 1e-6)
				{
					if (Math.Abs(line.Dir.Y) < 1e-6)
					{
						return false;
					}
					else
					{
						dAngle = 90;
						dPitch = Math.Atan2(line.Dir.Y, 0) * 180 / Math.PI;
					}
					return true;
				}
				// Flipping the direction toward positive Z keeps dAngle within -90 to 90.
				if (line.Dir.Z < -1e-6)
				{
					line.Dir = line.Dir * -1;
				}
				// Example: local Dir (1,0,1) gives lenXY √2, dAngle -45 and dPitch 0. Dir (0,1,1)
				// gives dAngle 0 and dPitch 45.
				dAngle = -Math.Atan2(line.Dir.X, line.Dir.Z) * 180 / Math.PI;
				dPitch = Math.Atan2(line.Dir.Y, lenXY) * 180 / Math.PI;

				return true;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}
		}

		/// <summary>
		/// Returns false for a nonzero depth below 0.3, for a failed page 1 to 4 transform, or
		/// after a logged exception. Otherwise it returns true, even when no unit was placed.
		/// Placed unit IDs greater than 0 are appended to cncBoreIDs.
		/// </summary>
		public bool PlaceBoringAlongAxis(FreeBoringsParam Para, BoringDeepParams DeepParams, BeaverDll.Common.EqRay AxisGlobalCM, int NodeID, int placePage, BeaverDll.Common.VecXYZ placePoint, int oppoPage, BeaverDll.Common.VecXYZ oppoPoint, intCollection cncBoreIDs)
		{
			try
			{
				if (Para.BoringDepth != 0 && Para.BoringDepth < 0.3)
				{
					return false;
				}
				// A deepening place type of -1 means no deepening.
				Para.WithDeepening = !(DeepParams.mDeepPlaceType == -1);
				BeaverDll.Common.VecXYZ placePoint2 = null;
				double dAngle = 0, dPitch = 0;
				int placeID = -1;
				double dLT = 0;
				// dLT stays 0 unless depth is limited.
				if (Para.WithDepthLimited)
				{
					dLT = Para.BoringDepth;
				}
				double dBoh = Para.BoringDiameter;

				// Pages 5 and 6 use the end-face unit. Without a depth limit, its length is fixed
				// at 100.
				if (placePage == 5 || placePage == 6)
				{
					if (!Para.WithDepthLimited)
					{
						dLT = 100;
					}
					int ReferencePage = -1;
					// Searches pages 1 and 2 for one on which the axis shows an angle of ±90. A
					// negative pitch moves to the page two further on, for example 2 to 4, and
					// recomputes. That change also ends the loop.
					for (int page = 1; page < 3 && ReferencePage < 0; page++)
					{
						if (GetBoringPlaceParameter(AxisGlobalCM, NodeID, page, placePoint, ref placePoint2, ref dAngle, ref dPitch))
						{
							if (Math.Abs(Math.Abs(dAngle) - 90) < 1e-3)
							{
								if (dPitch < 0)
								{
									page += 2;
									if (page > 4)
									{
										page -= 4;
									}
									if(GetBoringPlaceParameter(AxisGlobalCM, NodeID, page, placePoint, ref placePoint2, ref dAngle, ref dPitch))
									{
										ReferencePage = page;
									}
								}
								else
								{
									ReferencePage = page;
								}
							}
						}
					}
					if (ReferencePage < 1)
					{
						// When no reference page fits, the opposite page and point are used
						// instead if given, so the side-page branch below may still place the
						// boring.
						if (oppoPoint != null)
						{
							placePage = oppoPage;
							placePoint = new BeaverDll.Common.VecXYZ(oppoPoint);
						}
					}
					else
					{
						// dPage is 1 for page 5 and 0 for page 6. dWi is 90 plus the pitch, for
						// example a pitch of 20 gives a Wi of 110.
						double dPage = 0;
						double dWi = 90 + dPitch;
						if (placePage == 5)
						{
							dPage = 1;
							dWi = 90 + dPitch;
						}
						// The unit is selected, its parameters and reference page set, the node
						// made current, and the unit placed at the local point, in that order.
						if (mTree.CNC_SelectMachineUnit("CNC_Bohrung_stirnseitig"))
						{
							mTree.CNC_UnitSetParameter("RL", dPage);
							mTree.CNC_UnitSetParameter("Boh", dBoh);
							mTree.CNC_UnitSetParameter("LT", dLT);
							mTree.CNC_UnitSetParameter("Wi", dWi);
							mTree.CNC_SetReferencePage(ReferencePage);
							if (mTree.NODE_SetAsCurrent(NodeID))
							{
								placeID = mTree.CNC_PlaceMachineUnit(new MCppLink.XYZW(placePoint2.X, placePoint2.Y, placePoint2.Z));
								if (placeID > 0)
								{
									cncBoreIDs.Add(new intObj(placeID));
								}
							}
						}

						// A second end-face unit at the same point carries the first deepening
						// diameter and depth.
						if (Para.WithDeepening && DeepParams.mDeepDepth1 > 0.01)
						{
							if (mTree.CNC_SelectMachineUnit("CNC_Bohrung_stirnseitig"))
							{
								mTree.CNC_UnitSetParameter("RL", dPage);
								mTree.CNC_UnitSetParameter("Boh", DeepParams.mDeepDiameter1);
								mTree.CNC_UnitSetParameter("LT", DeepParams.mDeepDepth1);
								mTree.CNC_UnitSetParameter("Wi", dWi);
								mTree.CNC_SetReferencePage(ReferencePage);
								if (mTree.NODE_SetAsCurrent(NodeID))
								{
									placeID = mTree.CNC_PlaceMachineUnit(new MCppLink.XYZW(placePoint2.X, placePoint2.Y, placePoint2.Z));
									if (placeID > 0)
									{
										cncBoreIDs.Add(new intObj(placeID));
									}
								}
							}
						}
					}
				}

				if (placePage >= 1 && placePage <= 4)
				{
					if (!GetBoringPlaceParameter(AxisGlobalCM, NodeID, placePage, placePoint, ref placePoint2, ref dAngle, ref dPitch))
					{
						return false;
					}
					// With no deepening type and an axis square to the page (angle and pitch under
					// 0.0017 degrees), a plain boring is placed at local X,Y with Z 0.
					if (DeepParams.mDeepPlaceType < 0 && Math.Abs(dAngle) < 0.0017 && Math.Abs(dPitch) < 0.0017)
					{
						if (mTree.CNC_SelectMachineUnit("CNC_Bohrung"))
						{
							mTree.CNC_UnitSetParameter("Boh", dBoh);
							mTree.CNC_UnitSetParameter("LT", dLT);
							mTree.CNC_UnitSetParameter("ARF", 0);
							mTree.CNC_SetReferencePage(placePage);
							if (mTree.NODE_SetAsCurrent(NodeID))
							{
								placeID = mTree.CNC_PlaceMachineUnit(new MCppLink.XYZW(placePoint2.X, placePoint2.Y, 0));
								if (placeID > 0)
								{
									cncBoreIDs.Add(new intObj(placeID));
								}
							}
						}
					}
					else
					{
						// Deepening type 0 uses set 1 and type 1 uses set 2. Any other type uses
						// set 2 as type 1 when the two sets differ by more than 0.01, and
						// otherwise uses set 1 and keeps its type.
						Para.DeepPlacingTyp = DeepParams.mDeepPlaceType;
						if (!Para.WithDeepening)
						{
							Para.DeepDiameter = 0;
							Para.DeepDepth = 0;
						}
						else
						{
							if (DeepParams.mDeepPlaceType == 0)
							{
								Para.DeepDepth = DeepParams.mDeepDepth1;
								Para.DeepDiameter = DeepParams.mDeepDiameter1;
							}
							else if (DeepParams.mDeepPlaceType == 1)
							{
								Para.DeepDepth = DeepParams.mDeepDepth2;
								Para.DeepDiameter = DeepParams.mDeepDiameter2;
							}
							else
							{
								if ((Math.Abs(DeepParams.mDeepDepth1 - DeepParams.mDeepDepth2) > 0.01) || (Math.Abs(DeepParams.mDeepDiameter1 - DeepParams.mDeepDiameter2) > 0.01))
								{
									Para.DeepPlacingTyp = 1;
									Para.DeepDepth = DeepParams.mDeepDepth2;
									Para.DeepDiameter = DeepParams.mDeepDiameter2;
								}
								else
								{
									Para.DeepDepth = DeepParams.mDeepDepth1;
									Para.DeepDiameter = DeepParams.mDeepDiameter1;
								}
							}
						}

						if (mTree.CNC_SelectMachineUnit("CNC_Bohrung_geneigt"))
						{
							mTree.CNC_UnitSetParameter("Boh", dBoh);
							mTree.CNC_UnitSetParameter("LT", dLT);
							mTree.CNC_UnitSetParameter("STyp", Para.DeepPlacingTyp);
							mTree.CNC_UnitSetParameter("ST", Para.DeepDepth);
							mTree.CNC_UnitSetParameter("SDu", Para.DeepDiameter);
							mTree.CNC_UnitSetParameter("Wi",dAngle);
							mTree.CNC_UnitSetParameter("Nei", dPitch);
							double dQm2 = 0;
							// The local Z of the point goes into Qm2, while the unit itself is
							// placed at Z 0.
							dQm2 = placePoint2.Z ;
							mTree.CNC_UnitSetParameter("Qm2", dQm2);
							mTree.CNC_SetReferencePage(placePage);

							if (mTree.NODE_SetAsCurrent(NodeID))
							{
								placeID = mTree.CNC_PlaceMachineUnit(new MCppLink.XYZW(placePoint2.X, placePoint2.Y, 0));
								if (placeID > 0)
								{
									cncBoreIDs.Add(new intObj(placeID));
								}
							}

							// This runs only when the differing-sets case replaced the type with
							// 1. It adds a unit for set 1 on the still-current node, switching to
							// the plain unit when the axis is square to the page and otherwise
							// reusing the inclined unit with its deepening zeroed.
							if (Para.DeepPlacingTyp != DeepParams.mDeepPlaceType && DeepParams.mDeepDepth1 > 0.01)
							{
								if (Math.Abs(dAngle) < 0.0017 && Math.Abs(dPitch) < 0.0017)
								{
									mTree.CNC_SelectMachineUnit("CNC_Bohrung");
									mTree.CNC_SetReferencePage(placePage);
								}
								else
								{
									mTree.CNC_UnitSetParameter("SDu", 0);
									mTree.CNC_UnitSetParameter("ST", 0);
								}
								mTree.CNC_UnitSetParameter("Boh", DeepParams.mDeepDiameter1);
								mTree.CNC_UnitSetParameter("LT", DeepParams.mDeepDepth1);
								placeID = mTree.CNC_PlaceMachineUnit(new MCppLink.XYZW(placePoint2.X, placePoint2.Y, 0));
								if (placeID > 0)
								{
									cncBoreIDs.Add(new intObj(placeID));
								}
							}
						}
					}
				}
				return true;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}
		}

		/// <summary>
		/// Returns the deserialized standard parameters, or a default instance when the file is
		/// absent or reading fails. The stream is closed in every case.
		/// </summary>
		public static FreeBoringsParam FromStandard()
		{
			FileStream fs = null;
			try
			{
				if (File.Exists(Globals.standardPath + "XmlFiles\\FreeBoringsParam.xml"))
				{
					XmlSerializer s = new XmlSerializer(typeof(FreeBoringsParam));
					fs = new FileStream(Globals.standardPath + "XmlFiles\\FreeBoringsParam.xml", FileMode.Open);
					return (FreeBoringsParam)s.Deserialize(fs);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
				}
			}
			return new FreeBoringsParam();
		}
	}
	/// <summary>
	/// Holds the settings for a free kerf. mTyp takes one of the three constants.
	/// </summary>
	public class FreeKerfParam
	{
		public const int TYP_JACKRAFTER = 0;
		public const int TYP_VALLEYRAFTER = 1;
		public const int TYP_ALLWAYS_LAPJOINT = 2;
		public int mSupportingCompoID = -1, mSupportingCompoID2 = -1, mCompoID1 = -1;
		public int mTyp;
		public BeaverDll.Common.EqPlane mSupportingArea = new EqPlane();
		public BeaverDll.Common.EqPlane mBorderArea1 = new EqPlane();
		public BeaverDll.Common.EqPlane mBorderArea2 = new EqPlane();
		public double mSupportingDis;
		public double mBorderDis1;
		public double mBorderDis2;
		public MCppLink.PlaceParamW mPlaceParam;
		public BeaverDll.Common.VecXYZ mRefPoint = null;
		public eFreeKerfPlacingTyp mPlacingTyp;
		public int mAusrissFrei = 0;
		public int mFreistich = 0;

		public int mPurlinWidthUnlimited = 1;
		public int mWithBoring = 1;
		public bool mbPlaceMarking = true;

		/// <summary>
		/// These four fields start at zero and are reset to zero by Clone.
		/// </summary>
		public int mReturnMachineNumber = new int();
		public double mReturnLapjointWidth = new double();
		public double mReturnLapjointLen = new double();
		public double mReturnLapjointDepth = new double();
		public FreeKerfParam(eFreeKerfPlacingTyp typ)
		{
			mPlacingTyp = typ;
		}
		/// <summary>
		/// Copies the IDs, flags and distances and clones the three planes. mPlaceParam and
		/// mRefPoint are left null and the four result fields zero in the copy.
		/// </summary>
		public FreeKerfParam Clone()
		{
			FreeKerfParam param = new FreeKerfParam(mPlacingTyp);
			param.mSupportingCompoID = mSupportingCompoID;
			param.mSupportingCompoID2 = mSupportingCompoID2;
			param.mCompoID1 = mCompoID1;
			param.mTyp = mTyp;
			param.mSupportingArea = BeaverDll.Common.EqPlane.Clone(mSupportingArea);
			param.mBorderArea1 = BeaverDll.Common.EqPlane.Clone(mBorderArea1);
			param.mBorderArea2 = BeaverDll.Common.EqPlane.Clone(mBorderArea2);
			param.mSupportingDis = mSupportingDis;
			param.mBorderDis1 = mBorderDis1;
			param.mBorderDis2 = mBorderDis2;
			param.mPlaceParam = null;
			param.mRefPoint = null;
			param.mPlacingTyp = mPlacingTyp;

			param.mPurlinWidthUnlimited = mPurlinWidthUnlimited;
			param.mWithBoring = mWithBoring;

			param.mAusrissFrei = mAusrissFrei;
			param.mFreistich = mFreistich;
			param.mReturnMachineNumber = 0;
			param.mReturnLapjointWidth = 0;
			param.mReturnLapjointLen = 0;
			param.mReturnLapjointDepth = 0;
			param.mbPlaceMarking = mbPlaceMarking;

			return param;
		}
	}
}
