/*
 * Edits and previews a console made of a vertical and a horizontal timber for the crease of the
 * picked roof surface. Settings come first from an 80142 node under the crease template, or else
 * from the stored standard through LoadStandard. While mIsOnload is true, CreateBufferRoofTree
 * does nothing, so filling the controls does not rebuild the preview. After that, every edit calls
 * CreateBufferRoofTree. It builds a throwaway tree from the partial template and runs
 * CreateTimbers for up to two rafters, placing beams and saws and showing the result in the 3D
 * view. ReplaceComponents writes the settings into each crease template's 80142 node and then
 * recomputes the roof structure.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;

namespace Beaver
{
	namespace Forms
	{
		namespace Roof
		{
			/// <summary>
			/// Dialog für das Erstellen von Windbalken / Konsolartigen Balkenfußpfetten.
			/// </summary>
			public partial class CreateInfConsoleDlg : ComponentPreviewBaseDlg
			{
            /// <summary>
            /// Starts true so that CreateBufferRoofTree returns at once while the constructor,
            /// ReadSettingsFromTemplate and LoadStandard assign control values. The Load handler
            /// clears it, and LoadStandard raises it only for as long as it fills the controls.
            /// </summary>
            private bool mIsOnload = true;
				/// <summary>
				/// Surface ID given to the constructor. Every NODE_FindParent lookup for the crease
				/// and template nodes starts from it.
				/// </summary>
				private int mPickedSurID;
				/// <summary>
				/// Value a height box held when it gained focus, recorded by db_Enter. db_Leave
				/// compares against it to decide whether mOption changes.
				/// </summary>
				private double mRefVal;
				/// <summary>
				/// Selects which of the three height boxes is the input. CreateTimbers computes the
				/// other two from that one.
				/// </summary>
				private eComputeOption mOption;
				private eCutOption mHoriCut;
				private eCutOption mVertCut;

				/// <summary>
				/// These enums are persisted as ints ("ComputeType", "vCutRaf", "hCutRaf" and
				/// ConsoleDef), so the member order fixes the stored numbers: ground/bottom = 0,
				/// bottom/top = 1, top/refline = 2. Reordering them would misread saved settings.
				/// </summary>
				enum eComputeOption { ground, bottom, top }
				enum eCutOption { bottom, top, refline }

				//Konstruktor
				//		#############################################
				public CreateInfConsoleDlg(MDIParent parent, int surfaceID)
					: base(parent, null)
				{
					mPickedSurID = surfaceID;

					InitializeComponent();

					//3D Darstellung anzeigen
					beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.Orbit;

               // These defaults apply only until the Load handler replaces them with template or
               // standard values. They do not rebuild the preview, because mIsOnload is still true
               // and the boxes only react to Leave.
               dbGroundMeasure.dValue = 50;
               dbHeightHori.dValue = 16;
               dbWidthHori.dValue = 10;
               dbHeightVert.dValue = 18;
               dbWidthVert.dValue = 12;
               dbStartHigh.dValue = 0;
				}

            /// <summary>
            /// Settings are read while mIsOnload is still true, so the CheckedChanged handlers
            /// fired by the assignments only update the cut fields. The preview is then built once.
            /// Any exception is reported through Globals.AddError and the dialog still opens.
            /// </summary>
            private void CreateInfConsoleDlg_Load(object sender, EventArgs e)
            {
               try
               {
                  ReadSettingsFromTemplate();
                  mIsOnload = false;
                  CreateBufferRoofTree();
               }
               catch (Exception ex)
               {
                  BeaverDll.Common.Globals.AddError(ex);
               }
            }

				/// <summary>
				/// Baue erstmal nur den Fake Tree zusammen, um diesen anzuzeigen
				/// </summary>
				private void CreateBufferRoofTree()
				{
					try
               {
                  // Skipped while controls are being filled, so that one final rebuild replaces
                  // many partial ones.
                  if (mIsOnload)
                     return;

						// Looks for a parent of the picked surface with a machine number between
						// 80110 and 80119. If none exists (-1), no preview is drawn.
						int creaseID = ProjectTree().NODE_FindParent(mPickedSurID, 80110, 80119);
						if (creaseID == -1)
							return;

						Common.Roof.RoofPartialTemplate singlePartial = new Common.Roof.RoofPartialTemplate(ProjectTree(), creaseID, false);
						MCppLink.NCTreeStructW fakeTree = singlePartial.CreateTreeFromPartial87(false);

						// Collects every node with machine number 10006 in the preview tree. The
						// parent two levels above the first one serves as a group key.
						MCppLink.longArrayW rafterData1 = fakeTree.BOUGH_GetTreeIDArray(0, 10006, 10006);
						int rafCounter = fakeTree.NODE_GetParentID(rafterData1.ItemVal(0), 2);
						int raftPartner1 = rafterData1.ItemVal(0);

						int rafCounter2 = -1;
						int raftPartner2 = -1;
						// Takes the first node whose level-2 parent differs from the first node's,
						// giving at most one second rafter. If every node shares the key,
						// rafCounter2 stays -1 and only one console is built.
						for (int i = 1; i < rafterData1.Count; i++)
						{
							int rafTwin = fakeTree.NODE_GetParentID(rafterData1.ItemVal(i), 2);
							if (rafTwin != rafCounter)
							{
								rafCounter2 = rafTwin;
								raftPartner2 = rafterData1.ItemVal(i);
								break;
							}
						}

						// The level-2 parent was used only for grouping. CreateTimbers receives
						// the direct parent, whose matrix defines the local frame.
						rafCounter = fakeTree.NODE_GetParentID(raftPartner1, 1);
                  //falls Windbalken erstellt werden soll
						CreateTimbers(fakeTree, rafCounter, raftPartner1);
						if (rafCounter2 != -1)
						{
							rafCounter2 = fakeTree.NODE_GetParentID(raftPartner2, 1);
							CreateTimbers(fakeTree, rafCounter2, raftPartner2);
						}

						// Passes the view's current origin, direction and zoom back in, so the
						// rebuilt tree appears with the same camera.
						beaverView3DControl1.ShowNcTree(fakeTree, beaverView3DControl1.objectOrigin, beaverView3DControl1.visualDirection, beaverView3DControl1.zoomFactor);
						beaverView3DControl1.Refresh3DOrbit(null, true);
					}
					catch (Exception ex)
					{
						BeaverDll.Common.Globals.AddError(ex);
					}
				}

				private void CreateTimbers(MCppLink.NCTreeStructW tree, int creaseID, int rafterID)
				{
					try
					{
                  // With cbCreate unchecked, no timbers are added, but the caller still shows the
                  // bare preview tree.
                  if (!cbCreate.Checked)
                     return;

						tree.NODE_SetAsCurrent(creaseID);
						// creMat places the frame at the crease origin. creInvMat later maps the
						// computed points back into placement coordinates.
						BeaverDll.Common.Matrix43 creMat = new BeaverDll.Common.Matrix43(tree.NODE_GetCurrentMatrix());
						BeaverDll.Common.Matrix43 creInvMat = new BeaverDll.Common.Matrix43(tree.NODE_GetCurrentMatrixInv());

						BeaverDll.Common.FormularCut cutter =
							new BeaverDll.Common.FormularCut(tree, rafterID, BeaverDll.Common.ePageTypes.ptRoofTrimmingPlans);

						//Ebenen am Rand
						BeaverDll.Common.EqPlane upPlane = cutter.GetPlaneXY(cutter.sizeZ * 0.5);
						BeaverDll.Common.EqPlane lowPlane = cutter.GetPlaneXY(-cutter.sizeZ * 0.5);

                  //Ebenen um die Abmaße zu bestimmen
                  BeaverDll.Common.EqPlane groundPlane = new BeaverDll.Common.EqPlane(creMat.NewOrigin, creMat.GetXAxis(1.0).Dir);
                  BeaverDll.Common.EqPlane zPlane = new BeaverDll.Common.EqPlane(creMat.NewOrigin, new BeaverDll.Common.VecXYZ(0, 0, 1));

						//abstand für die Höhe des FallTimbers detremineiren
						BeaverDll.Common.EqPlane transPlane;
                  BeaverDll.Common.EqRay tmpRay;
						// Ground mode shifts groundPlane by the ground measure, giving transPlane.
						// Each face is intersected with transPlane, and the vertical distance from
						// zPlane fills dbHeightUK (lower face) and dbHeightOK (upper face).
						if (mOption == eComputeOption.ground)
						{
							transPlane = BeaverDll.Common.EqPlane.CloneParallel(groundPlane, dbGroundMeasure.dValue);
							tmpRay = BeaverDll.Common.EqPlane.GetInterRay(lowPlane, transPlane);
							dbHeightUK.dValue = zPlane.DistanceToPoint(tmpRay.Org);
							tmpRay = BeaverDll.Common.EqPlane.GetInterRay(upPlane, transPlane);
							dbHeightOK.dValue = zPlane.DistanceToPoint(tmpRay.Org);
						}
						else if (mOption == eComputeOption.bottom)
						{
                     //Parallelebene zu der Z-Ebene um den Messwert verchieben
                     BeaverDll.Common.EqPlane tmpPlane = new BeaverDll.Common.EqPlane(creMat.NewOrigin, new BeaverDll.Common.VecXYZ(0, 0, 1));
                     // Bottom mode raises a horizontal plane by dbHeightUK, e.g. 30 above the
                     // crease origin. It meets the lower face, and that point's distance from
                     // groundPlane becomes the ground measure. From there the calculation
                     // continues as in ground mode.
                     tmpPlane.P.Z += dbHeightUK.dValue;

                     tmpRay = BeaverDll.Common.EqPlane.GetInterRay(lowPlane, tmpPlane);

                     dbGroundMeasure.dValue = groundPlane.DistanceToPoint(tmpRay.Org);
                     transPlane = BeaverDll.Common.EqPlane.CloneParallel(groundPlane, dbGroundMeasure.dValue);

                     tmpRay = BeaverDll.Common.EqPlane.GetInterRay(upPlane, transPlane);
							dbHeightOK.dValue = zPlane.DistanceToPoint(tmpRay.Org);
						}
						else
						{
                     //Parallelebene zu der Z-Ebene um den Messwert verchieben
                     BeaverDll.Common.EqPlane tmpPlane = new BeaverDll.Common.EqPlane(creMat.NewOrigin, new BeaverDll.Common.VecXYZ(0, 0, 1));
                     // Top mode mirrors bottom mode. dbHeightOK fixes the point on the upper face,
                     // and dbHeightUK is derived from the lower face.
                     tmpPlane.P.Z += dbHeightOK.dValue;

                     tmpRay = BeaverDll.Common.EqPlane.GetInterRay(upPlane, tmpPlane);

                     dbGroundMeasure.dValue = groundPlane.DistanceToPoint(tmpRay.Org);
                     transPlane = BeaverDll.Common.EqPlane.CloneParallel(groundPlane, dbGroundMeasure.dValue);

                     tmpRay = BeaverDll.Common.EqPlane.GetInterRay(lowPlane, transPlane);
							dbHeightUK.dValue = zPlane.DistanceToPoint(tmpRay.Org);
						}

                  //Schnittstrecken in der Horizontalebene und vertikalen Ebene die ist
                  BeaverDll.Common.EqRay groundRay = BeaverDll.Common.EqPlane.GetInterRay(transPlane, zPlane);

                  //in echte Koordinaten zurückwandeln
						MCppLink.XYZW horiPoint = creInvMat.MultPoint(groundRay.Org).convertW();
						// vertPoint uses whatever tmpRay last held: the upper-face intersection in
						// ground and bottom modes, the lower-face one in top mode. horiPoint lies
						// on the line where transPlane meets zPlane.
						MCppLink.XYZW vertPoint = creInvMat.MultPoint(tmpRay.Org).convertW();


						//falls Fall-Bohle erstellt werden soll
						tree.NODE_SelectComponent("BEAM");
						// The vertical timber runs from horiPoint to vertPoint, both shifted in X
						// by half its height. With the default height of 18, the shift is 9.
						int vertID = tree.NODE_PlaceComponent("Balken",
							new MCppLink.XYZW((horiPoint.GetX() - (dbHeightVert.dValue * 0.5)), horiPoint.GetY(), horiPoint.GetZ()),
							new MCppLink.XYZW((vertPoint.GetX() - (dbHeightVert.dValue * 0.5)), vertPoint.GetY(), vertPoint.GetZ()),
							0, dbWidthVert.dValue, dbHeightVert.dValue);
						// The horizontal timber runs along X from 0 to vertPoint's X. Its axis
						// sits at half its height plus dbStartHigh, e.g. 16 * 0.5 + 0 = 8 with the
						// defaults.
						int hoPiID = tree.NODE_PlaceComponent("Balken",
							new MCppLink.XYZW(0, 0, dbHeightHori.dValue * 0.5 + dbStartHigh.dValue),
							new MCppLink.XYZW(vertPoint.GetX(), 0, dbHeightHori.dValue * 0.5 + dbStartHigh.dValue),
							0, dbWidthHori.dValue, dbHeightHori.dValue);

                  //beide Sägen kommen als Eingabebuffer mit einem Abstand von 0
                  double deltaHori = 0;
                  double deltaVert = 0;
                  //abhängig von dem Schnitt auf dem Querbalken
                  if (cbCutOnHori.Checked)
                  {
                     // Checked means the vertical timber is cut short by the horizontal timber's
                     // height (offset -16 with the defaults). Otherwise the horizontal timber
                     // loses the vertical timber's height.
                     deltaHori = -dbHeightHori.dValue;
                  }
                  else
                  {
                     deltaVert = -dbHeightVert.dValue;
                  }

                  //die Schnitte, an der die Kappung @ëndert wird
                  BeaverDll.Common.EqPlane sawPlane = lowPlane;
						// For the vertical timber, only bottom or top can be chosen, because its
						// radio handler never sets refline.
						if (mVertCut == eCutOption.top)
							sawPlane = upPlane;
						// Cuts the vertical timber at crease level, offset by deltaHori minus
						// dbStartHigh. For example, with cutting on the horizontal timber, height
						// 16 and start 0, the offset is -16.
						tree.CNC_PlaceSaw(vertID,
							new MCppLink.EqRayW(horiPoint.GetX(), horiPoint.GetY(), horiPoint.GetZ(), 0, 0, 0),
							BeaverDll.Common.EqPlane.Convert(zPlane), new MCppLink.EqPlaneW(), deltaHori - dbStartHigh.dValue, false);
						// Cuts the vertical timber's rafter end against the chosen rafter face,
						// set back by dbVertBackCut.
						tree.CNC_PlaceSaw(vertID,
							new MCppLink.EqRayW(vertPoint.GetX(), vertPoint.GetY(), vertPoint.GetZ(), 0, 0, 0),
							BeaverDll.Common.EqPlane.Convert(sawPlane), new MCppLink.EqPlaneW(), -dbVertBackCut.dValue, false);

						sawPlane = lowPlane;
						if (mHoriCut == eCutOption.top)
							sawPlane = upPlane;
						else if (mHoriCut == eCutOption.refline)
							sawPlane = groundPlane;
						// The horizontal timber is cut against the chosen plane at groundPlane's
						// point, set back by dbHoriBackCut. It is also cut at transPlane with
						// deltaVert.
						if (hoPiID != -1 || sawPlane.DistanceToPoint(transPlane.P) > 0.010)
						{
							tree.CNC_PlaceSaw(hoPiID,
								new MCppLink.EqRayW(groundPlane.P.X, groundPlane.P.Y, groundPlane.P.Z, 0, 0, 0),
								BeaverDll.Common.EqPlane.Convert(sawPlane), new MCppLink.EqPlaneW(), -dbHoriBackCut.dValue, false);
							tree.CNC_PlaceSaw(hoPiID,
								new MCppLink.EqRayW(transPlane.P.X, transPlane.P.Y, transPlane.P.Z, 0, 0, 0),
								BeaverDll.Common.EqPlane.Convert(transPlane), new MCppLink.EqPlaneW(), deltaVert, false);
						}

						//falls Material veränderbar wäre
						MCppLink.SolidObjMaterialW stdMat =
							tree.StandardMaterialCreateFrom(
								mMdiParent.mProject.mMatDefs.GetMatStringByMachine(10006),
								"Standard");
						// The material comes from the definition for machine number 10006. If none
						// can be created, both timbers keep what they were placed with.
						if (stdMat != null)
						{
							tree.NODE_SetCurrent(vertID);
							tree.NODE_SetMaterial(stdMat);
							tree.NODE_SetCurrent(hoPiID);
							tree.NODE_SetMaterial(stdMat);
						}
					}
					catch (Exception ex)
					{
						BeaverDll.Common.Globals.AddError(ex);
					}
				}

				//private: Ereignisbehandlung
				//		#############################################
				private void db_Leave(object sender, EventArgs e)
				{
					// Leaving any box rebuilds the preview. For the three height boxes, mOption
					// also switches to that box's mode when the comparison with mRefVal reports a
					// change.
					if (sender != null)
					{
						DoubleEdit.DoubleBox localeDB = sender as DoubleEdit.DoubleBox;
						if (localeDB == dbGroundMeasure)
						{
							if (dbGroundMeasure.IsNotEqual(mRefVal))
								mOption = eComputeOption.ground;
						}
						else if (localeDB == dbHeightOK)
						{
							if (dbGroundMeasure.IsNotEqual(mRefVal))
								mOption = eComputeOption.top;
						}
						else if (localeDB == dbHeightUK)
						{
							if (dbGroundMeasure.IsNotEqual(mRefVal))
								mOption = eComputeOption.bottom;
						}
					}

					CreateBufferRoofTree();
				}

				private void db_Enter(object sender, EventArgs e)
				{
					if (sender != null)
					{
						DoubleEdit.DoubleBox localeDB = sender as DoubleEdit.DoubleBox;
						// Only the three height boxes are wired to this handler, so mRefVal always
						// comes from one of them.
						mRefVal = localeDB.dValue;
					}
				}

				private void cbCutOnHori_CheckedChanged(object sender, EventArgs e)
				{
					CreateBufferRoofTree();
				}

				private void rbCutVert_CheckedChanged(object sender, EventArgs e)
				{
					if (sender != null)
					{
						DevComponents.DotNetBar.Controls.CheckBoxX localBtn = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
						// Switching radios also fires for the button being unchecked. Only the
						// newly checked one is handled, so the preview is rebuilt once. Any button
						// other than bottom means top.
						if (!localBtn.Checked)
							return;

						if (localBtn == rbCutVertBottom)
							mVertCut = eCutOption.bottom;
						else
							mVertCut = eCutOption.top;

						CreateBufferRoofTree();
					}
				}

				private void rbCutHori_CheckedChanged(object sender, EventArgs e)
				{
					if (sender != null)
					{
						DevComponents.DotNetBar.Controls.CheckBoxX localBtn = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
						// Same pattern as the vertical group, with three choices: bottom, top, and
						// otherwise refline.
						if (!localBtn.Checked)
							return;

						if (localBtn == rbCutHoriBottom)
							mHoriCut = eCutOption.bottom;
						else if (localBtn == rbCutHoriTop)
							mHoriCut = eCutOption.top;
						else
							mHoriCut = eCutOption.refline;

						CreateBufferRoofTree();
					}
				}

            override protected bool EndOK()
            {
               return base.EndOK();
            }

            private void WriteSettingsInTemplateNode()
            {
               try
               {
                  // Walks every client of the template above the 80121 crease. For each client it
                  // finds the first 80004 node, then its first 80130 node, and writes the settings
                  // there.
                  int creaseID = ProjectTree().NODE_FindParent(mPickedSurID, 80121);
                  int templateID = ProjectTree().NODE_GetParentID(creaseID, 1);
                  ProjectTree().NODE_SetCurrent(templateID);
                  int cnt = ProjectTree().NODE_ClientGetCnt();
                  for (int i = 0; i < cnt; i++)
                  {
                     // The current node is set again on each pass because the per-node overload
                     // moves the current node. Without this, NODE_ClientGetID would read from the
                     // wrong node.
                     ProjectTree().NODE_SetCurrent(templateID);
                     MCppLink.longArrayW lstID = ProjectTree().BOUGH_GetTreeIDArray(ProjectTree().NODE_ClientGetID(i), 80004, 80004);
                     lstID = ProjectTree().BOUGH_GetTreeIDArray(lstID.ItemVal(0), 80130, 80130);

                     WriteSettingsInTemplateNode( lstID.ItemVal(0) );
                  }
               }
               catch (Exception ex)
               {
                  BeaverDll.Common.Globals.AddError(ex);
               }
            }

            private void WriteSettingsInTemplateNode(int creaseTemplateID)
				{
					try
					{
						// Reuses an existing 80142 child or creates a "Console" client tagged
						// 80142. ReadSettingsFromTemplate searches for the same number, which
						// makes the round trip work.
						MCppLink.longArrayW idPar = ProjectTree().BOUGH_GetTreeIDArray(creaseTemplateID,
							80142, 80142);
						int consoleID;
						if (idPar != null && idPar.Count != 0)
						{
							consoleID = idPar.ItemVal(0);
						}
						else
						{
							consoleID = ProjectTree().NODE_CreateLogicalClient(creaseTemplateID, "Console", new MCppLink.Matrix43W());
							ProjectTree().NODE_SetCurrent(consoleID);
							ProjectTree().NODE_SetMachineNumber(80142);
						}

						ProjectTree().NODE_SetCurrent(consoleID);

                  // The attribute names must match those read in ReadSettingsFromTemplate. Doubles
                  // and bools are stored as ToString text.
                  ProjectTree().NODE_AttribSet("create", cbCreate.Checked.ToString(), false);
                  ProjectTree().NODE_AttribSet("start", dbStartHigh.dValue.ToString(), false);
						ProjectTree().NODE_AttribSet("vWidth", dbWidthVert.dValue.ToString(), false);
						ProjectTree().NODE_AttribSet("vHeight", dbHeightVert.dValue.ToString(), false);
						ProjectTree().NODE_AttribSet("hWidth", dbWidthHori.dValue.ToString(), false);
						ProjectTree().NODE_AttribSet("hHeight", dbHeightHori.dValue.ToString(), false);
						ProjectTree().NODE_AttribSet("vCutRaf", ((int)mVertCut).ToString(), false);
						ProjectTree().NODE_AttribSet("hCutRaf", ((int)mHoriCut).ToString(), false);
						ProjectTree().NODE_AttribSet("vBackCut", dbVertBackCut.dValue.ToString(), false);
						ProjectTree().NODE_AttribSet("hBackCut", dbHoriBackCut.dValue.ToString(), false);
						ProjectTree().NODE_AttribSet("CutOnHori", cbCutOnHori.Checked.ToString(), false);
						ProjectTree().NODE_AttribSet("ComputeType", ((int)mOption).ToString(), false);
						// Only the value of the box selected by mOption is stored. The other two
						// heights are recomputed from it in CreateTimbers.
						double computeVal = dbGroundMeasure.dValue;
						if (mOption == eComputeOption.bottom)
							computeVal = dbHeightUK.dValue;
						else if (mOption == eComputeOption.top)
							computeVal = dbHeightOK.dValue;
                  ProjectTree().NODE_AttribSet("ComputeVal", computeVal.ToString(), false);
						ProjectTree().NODE_AttribSet("Material", "NH II", false);
					}
					catch (Exception ex)
					{
						BeaverDll.Common.Globals.AddError(ex);
					}
				}

            override protected void ReplaceComponents()
            {
               try
               {
                  // The settings are written before the recompute so that it reads the new values.
                  WriteSettingsInTemplateNode();

                  // The recompute starts from the 80103 parent if one exists. Otherwise it uses
                  // the 80101–80102 parent.
                  int templateID = ProjectTree().NODE_FindParent(mPickedSurID, 80103);
                  if (templateID < 0)
                  {
                     templateID = ProjectTree().NODE_FindParent(mPickedSurID, 80101, 80102);
                     int pickedRafterId2 = ProjectTree().NODE_FindParent(mPickedSurID, 80101, 80102);
                     if (pickedRafterId2 != -1)
                        templateID = pickedRafterId2;
                  }

                  mMdiParent.project.RoofStructureCompute(templateID, true);
               }
               catch (Exception ex)
               {
                  BeaverDll.Common.Globals.AddError(ex);
               }
            }

            private void ReadSettingsFromTemplate()
				{
					try
					{
						int creaseTemplateID = ProjectTree().NODE_FindParent(mPickedSurID, 80004);

						MCppLink.longArrayW idPar = ProjectTree().BOUGH_GetTreeIDArray(creaseTemplateID,
							80142, 80142);
						// With no stored console node, the dialog falls back to the saved
						// standard.
						if (idPar == null || idPar.Count == 0)
						{
							LoadStandard();
							return;
						}

						ProjectTree().NODE_SetCurrent(idPar.ItemVal(0));

                  // Setting the radio buttons' Checked relies on their CheckedChanged handlers to
                  // update mVertCut and mHoriCut. mOption, by contrast, is assigned directly.
                  cbCreate.Checked = Common.TreeCNC.GetAttributeBool(ProjectTree(), "create");
                  dbStartHigh.dValue = Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "start");
						dbWidthVert.dValue = Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "vWidth");
						dbHeightVert.dValue = Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "vHeight");
						dbWidthHori.dValue = Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "hWidth");
						dbHeightHori.dValue = Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "hHeight");
						int tmpVal = Common.TreeCNC.GetAttibuteLong(ProjectTree(), "vCutRaf");
						// A stored 0 selects bottom; any other value selects top.
						if (tmpVal == 0)
							rbCutVertBottom.Checked = true;
						else
							rbCutVertTop.Checked = true;

						tmpVal = Common.TreeCNC.GetAttibuteLong(ProjectTree(), "hCutRaf");
						if (tmpVal == 0)
							rbCutHoriBottom.Checked = true;
						else if (tmpVal == 1)
							rbCutHoriTop.Checked = true;
						else
							rbCutHoriRefline.Checked = true;

						dbVertBackCut.dValue = Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "vBackCut");
						dbHoriBackCut.dValue = Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "hBackCut");
						cbCutOnHori.Checked = Common.TreeCNC.GetAttributeBool(ProjectTree(), "CutOnHori");
						tmpVal = Common.TreeCNC.GetAttibuteLong(ProjectTree(), "ComputeType");
						if (tmpVal == 0)
							mOption = eComputeOption.ground;
						else if (tmpVal == 1)
							mOption = eComputeOption.bottom;
						else
							mOption = eComputeOption.top;
						// ComputeVal goes back into the box that mOption names. The other two
						// boxes keep their current values until the preview recomputes them.
						double tmpVal2 = Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "ComputeVal");
						if (mOption == eComputeOption.bottom)
							dbHeightUK.dValue = tmpVal2;
						else if (mOption == eComputeOption.top)
							dbHeightOK.dValue = tmpVal2;
						else
							dbGroundMeasure.dValue = tmpVal2;

						string mat = Common.TreeCNC.GetAttibuteString(ProjectTree(), "Material");
					}
					catch (Exception ex)
					{
						BeaverDll.Common.Globals.AddError(ex);
					}
				}

				private void dbCreate_CheckedChanged(object sender, EventArgs e)
				{
					CreateBufferRoofTree();
				}

            private void cbCreate_CheckedChanged(object sender, EventArgs e)
            {
               CreateBufferRoofTree();
            }

        override protected bool SaveAsStandard()
        {
            // Copies the current choices and sizes into ConsoleDef, with the enums cast to int,
            // and serializes it. The input height is chosen by mOption, as in
            // WriteSettingsInTemplateNode.
            Beaver.Forms.Defaults.ConsoleDef console = new Beaver.Forms.Defaults.ConsoleDef();
            console.mComputeOption = (int)mOption;
            console.mHoriCut = (int)mHoriCut;
            console.mVertCut = (int)mVertCut;
            console.mCreate = cbCreate.Checked;
            console.mCutOnHori = cbCutOnHori.Checked;
            console.mStartHigh = dbStartHigh.dValue;
            console.mHoriHeight = dbHeightHori.dValue;
            console.mHoriWidth = dbWidthHori.dValue;
            console.mVertHeight = dbHeightVert.dValue;
            console.mVertWidth = dbWidthVert.dValue;
            console.mHoriBackCut = dbHoriBackCut.dValue;
            console.mVertBackCut = dbVertBackCut.dValue;
            if (mOption == eComputeOption.ground)
                console.mComputeVal = dbGroundMeasure.dValue;
            else if( mOption == eComputeOption.bottom)
                console.mComputeVal = dbHeightUK.dValue;
            else
                console.mComputeVal = dbHeightOK.dValue;
            console.SerializeMe();
            return true;
        }

        override protected void FromStandard()
        {
            LoadStandard();
        }

        private void LoadStandard()
        {
            Beaver.Forms.Defaults.ConsoleDef console = new Beaver.Forms.Defaults.ConsoleDef(true);

            // Remembers whether loading was already in progress. When called from
            // ReadSettingsFromTemplate, the flag is already set and the Load handler builds the
            // preview afterwards.
            bool wasOnLoad = true;
            if (!mIsOnload)
            {
                wasOnLoad = false;
                mIsOnload = true;
            }

            mOption = (eComputeOption)console.mComputeOption;
            // The same value goes into all three boxes. Only the one named by mOption is treated
            // as input, and the next CreateTimbers run overwrites the other two.
            dbGroundMeasure.dValue = dbHeightOK.dValue = dbHeightUK.dValue = console.mComputeVal;
            if (console.mHoriCut == 0)
                rbCutHoriBottom.Checked = true;
            else if (console.mHoriCut == 1)
                rbCutHoriTop.Checked = true;
            else
                rbCutHoriRefline.Checked = true;
            // Values other than 0 and 1 leave the vertical radios as they are.
            if (console.mVertCut == 0)
                rbCutVertBottom.Checked = true;
            else if (console.mVertCut == 1)
                rbCutVertTop.Checked = true;
            dbStartHigh.dValue = console.mStartHigh;
            dbHeightHori.dValue = console.mHoriHeight;
            dbWidthHori.dValue = console.mHoriWidth;
            dbHeightVert.dValue = console.mVertHeight;
            dbWidthVert.dValue = console.mVertWidth;
            dbHoriBackCut.dValue = console.mHoriBackCut;
            dbVertBackCut.dValue = console.mVertBackCut;
            cbCreate.Checked = console.mCreate;
            cbCutOnHori.Checked = console.mCutOnHori;

            // Called outside loading, the flag is restored and the preview is rebuilt once with
            // all the new values.
            if (!wasOnLoad)
            {
                mIsOnload = false;
                CreateBufferRoofTree();
            }
        }
            }
		}
	}
}

#pragma warning restore 1591
