/*
 * Lets the user edit a building's storeys on a wizard page through two linked views: a scaled
 * cross-section picture with input boxes and buttons placed over it, and a tree listing each
 * storey's values. PageStoreys_AfterPageDisplayed clears those overlay controls, redraws the
 * picture (which recreates the controls in a fixed order) and then rebuilds the tree, whose value
 * nodes are tagged with the controls by walking them in reverse. Edits from boxes, buttons or tree
 * double-clicks are written into the WizardStorey structs in mBuilding.mStoreys by copy-and-assign
 * and then trigger that full redraw. Storey names are edited in the tree and copied back into the
 * list before each rebuild, and they are checked for duplicates within the wizard and against
 * names already in mMdi.NcTree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BeaverDll.Common;
using Beaver.Common;

using VelveRix.IHrbWall;
using MCppLink;
using DoubleEdit;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;

namespace Beaver.Forms.Generell
{
    public partial class BuildingWizardDlg : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Reports whether any node in the id array returned by mMdi.NcTree.BOUGH_GetTreeIDArray
        /// for these arguments has exactly this name, using ordinal, case-sensitive string
        /// equality. Each id is made the tree's current node before its name is read, so the call
        /// leaves the current node on the last id it checked. An exception is logged and reported
        /// as false.
        /// </summary>
        private bool IsStoreyNameExistingInNCTree(string storeyName)
        {
            try
            {
                longArrayW ids = mMdi.NcTree.BOUGH_GetTreeIDArray(0, 80001, 80001);
                for (int k = 0; k < ids.Count; k++)
                {
                    mMdi.NcTree.NODE_SetCurrent(ids.ItemVal(k));
                    if (mMdi.NcTree.NODE_GetName() == storeyName) return true;
                }
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
            return false;
        }

        /// <summary>
        /// Returns false if two wizard storeys share a name or if any storey name already exists in
        /// the NC tree, and true otherwise. When cbIntegrateRoof is checked, both checks are
        /// skipped. An exception is logged, and the method then returns true.
        /// </summary>
        private bool StoreyNamesInWizardOK()
        {
            try
            {
                if (cbIntegrateRoof.Checked) return true;
                // Each i is compared only with the later j values, so every pair is tested once;
                // for 3 storeys the pairs are (0,1), (0,2) and (1,2). With zero or one storey the
                // loop does nothing.
                for (int i = 0; i < (mBuilding.mStoreys.Count - 1); i++)
                {
                    for (int j = (i + 1); j < mBuilding.mStoreys.Count; j++)
                    {
                        if (mBuilding.mStoreys[i].mStoreyName == mBuilding.mStoreys[j].mStoreyName) return false;
                    }
                }
                // Each storey makes its own full pass over the NC tree ids, and that pass moves
                // the tree's current node.
                for (int i=0; i<mBuilding.mStoreys.Count; i++)
                {
                    if (IsStoreyNameExistingInNCTree(mBuilding.mStoreys[i].mStoreyName)) return false;
                }
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
            return true;
        }

        /// <summary>
        /// Full refresh of the page. The overlay controls must be cleared first because
        /// InitStoreyTreeImage adds a new set on every call. The tree must be rebuilt afterwards
        /// because RebuildStoreyTree tags nodes with those new controls by position. Other handlers
        /// call this with null arguments, which are not read. If drawing fails, the image becomes
        /// null.
        /// </summary>
        private void PageStoreys_AfterPageDisplayed(object sender, WizardPageChangeEventArgs e)
        {
            ClearControls(pbStoreys.Controls);
            List<DoubleBox> boxes = new List<DoubleBox>();
            Bitmap pic = InitStoreyTreeImage(pbStoreys.Size.Width, pbStoreys.Size.Height, boxes);
            pbStoreys.Image = pic;

            // Passing true copies names typed into the tree back into mBuilding.mStoreys before
            // the tree is cleared, so name edits survive the rebuild.
            RebuildStoreyTree(true);
        }

        /// <summary>
        /// Copies the text of each storey node under the building root into the storey at the same
        /// index. It does nothing when there is no tree yet, or when the node count differs from
        /// the storey count, because positions would then not match.
        /// </summary>
        private void SetStoreyNamesFromTreeToList()
        {
            if (advTree1.Nodes.Count == 0) return;
            if (mBuilding.mStoreys.Count != advTree1.Nodes[0].Nodes.Count) return;
            for (int i = 0; i < advTree1.Nodes[0].Nodes.Count; i++)
            {
                WizardStorey s = mBuilding.mStoreys[i];         // Structs can not be handed over to a reference
                                                                // so we have to copy it and assign it back.
                s.mStoreyName = advTree1.Nodes[0].Nodes[i].Text;
                mBuilding.mStoreys[i] = s;
            }
        }

        #region Wizard929
        /// <summary>
        /// Rebuilds the tree as a root node for the building with one blue child per storey in list
        /// order, each holding dark-blue value nodes. Value nodes are tagged with overlay controls
        /// taken backwards from the end of pbStoreys.Controls. This only lines up because
        /// InitStoreyTreeImage adds storey 0's controls last, and within a storey adds them in the
        /// exact reverse of the node order below. Any control added to or removed from one method
        /// must be mirrored in the other.
        /// </summary>
        private void RebuildStoreyTree(bool setStoreyNamesFromTree)
        {
            try
            {
                // With no building yet, an empty one is created, so the tree gets just the root
                // node.
                if (mBuilding == null) mBuilding = new WizardBuilding();
                if (setStoreyNamesFromTree) SetStoreyNamesFromTreeToList();

                advTree1.Nodes.Clear();
                Node building = new Node(mMdi.StrMan.FindStringByKey("Building"), new ElementStyle(Color.Black));
                advTree1.Nodes.Add(building);
                // Starts at the last added control, which is storey 0's level box. For storey 0
                // with mStartPageIndex 0 and no wall type, walking backwards gives: level box,
                // wall-choice button, wall thickness box, floor plate thickness box, back cut box,
                // FFB box.
                int conIdx = pbStoreys.Controls.Count - 1;
                // Storey 0 gets no wall height node, matching the picture, which adds no wall
                // height box for index 0.
                bool firstStorey = true;

                foreach (WizardStorey storey in mBuilding.mStoreys)
                {
                    Node tmpNode;
                    Node sNodes;
                    // Storey name node; double-clicking it starts label editing.
                    sNodes = new Node(storey.mStoreyName, new ElementStyle(Color.Blue));
                    sNodes.NodeDoubleClick += new EventHandler(SNode_NodeDoubleClick);

                    tmpNode = new Node(mMdi.StrMan.FindStringByKey("storeyNiveau") + ": " + mBuilding.GetStoreyNiveau(storey).ToString(), new ElementStyle(Color.DarkBlue));
                    tmpNode.Tag = pbStoreys.Controls[conIdx--];
                    sNodes.Nodes.Add(tmpNode);

                    // Skips the Reset button, which InitStoreyTreeImage adds only for storeys with
                    // a wall type, right after the wall-choice button, so it is met first when
                    // walking backwards.
                    if (storey.mWall != null) conIdx--;

                    tmpNode = new Node(mMdi.StrMan.FindStringByKey("WallType") + ": " + storey.WallName, new ElementStyle(Color.DarkBlue));
                    // The control tagged here is the wall-choice button. The node opens the wall
                    // dialog on double-click only when that button is visible, which needs
                    // mStartPageIndex 0 and a passing sounder check.
                    if (pbStoreys.Controls[conIdx].Visible) tmpNode.NodeDoubleClick += new EventHandler(WNameNode_NodeDoubleClick);
                    tmpNode.Tag = pbStoreys.Controls[conIdx--];
                    sNodes.Nodes.Add(tmpNode);

                    // Wall thickness, ceiling thickness and back cut boxes exist only when
                    // mStartPageIndex is 0, so their nodes and their conIdx steps are tied to the
                    // same condition.
                    if (mStartPageIndex == 0)
                    {
                        tmpNode = new Node(mMdi.StrMan.FindStringByKey("WallThick") + ": " + storey.WallThick.ToString(), new ElementStyle(Color.DarkBlue));
                        tmpNode.Tag = pbStoreys.Controls[conIdx--];
                        sNodes.Nodes.Add(tmpNode);
                    }

                    if (firstStorey == false)
                    {
                        tmpNode = new Node(mMdi.StrMan.FindStringByKey("WallHeight") + ": " + storey.mWallHeight.ToString(), new ElementStyle(Color.DarkBlue));
                        tmpNode.Tag = pbStoreys.Controls[conIdx--];
                        sNodes.Nodes.Add(tmpNode);
                    }
                    else
                        firstStorey = false;

                    if (mStartPageIndex == 0)
                    {
                        tmpNode = new Node(mMdi.StrMan.FindStringByKey("CeilingThick") + ": " + storey.mFloorplateThick.ToString(), new ElementStyle(Color.DarkBlue));
                        tmpNode.Tag = pbStoreys.Controls[conIdx--];
                        sNodes.Nodes.Add(tmpNode);

                        tmpNode = new Node(mMdi.StrMan.FindStringByKey("CeilingBackcut") + ": " + storey.mFloorPlateBackCut.ToString(), new ElementStyle(Color.DarkBlue));
                        tmpNode.Tag = pbStoreys.Controls[conIdx--];
                        sNodes.Nodes.Add(tmpNode);
                    }

                    // The FFB box is the first control added for each storey, so it is taken last;
                    // after it, conIdx points at the level box of the next storey in the list.
                    tmpNode = new Node(mMdi.StrMan.FindStringByKey("ffbThick") + ": " + storey.mFFBThick.ToString(), new ElementStyle(Color.DarkBlue));
                    tmpNode.Tag = pbStoreys.Controls[conIdx--];
                    sNodes.Nodes.Add(tmpNode);

                    building.Nodes.Add(sNodes);
                }
                building.Expand();
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Puts the double-clicked storey name node into edit mode. SetStoreyNamesFromTreeToList
        /// reads the edited text back into the list on the next rebuild.
        /// </summary>
        private void SNode_NodeDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;
                Node aNode = sender as Node;
                if (aNode == null) return;
                aNode.BeginEdit();
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Opens the plug-in's wall definition dialog for the storey that owns the double-clicked
        /// wall-type node, and stores the result as that storey's wall type. A null result leaves
        /// everything unchanged.
        /// </summary>
        private void WNameNode_NodeDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;

                IHrbWall w = mMdi.PlugInMan.CallWallDefinitionDlg();
                if (w == null) return;
                if (w.layers.GetCount() == 1 && w.layers.GetItem(0).LayerTyp == eILayerTypes.HI_LAYER_CLEAR) w = null;        // kleine Korrektur - wenn nur eine unbedeutende Schicht drin ist, dann soll es ganz weg
                Node aNode = sender as Node;
                // The storey index is the position of the node's parent under the building root;
                // it matches mStoreys because RebuildStoreyTree adds storey nodes in list order.
                int idx = advTree1.Nodes[0].Nodes.IndexOf(aNode.Parent);
                WizardStorey s = mBuilding.mStoreys[idx];
                // If w was reset to null above, the storey loses its wall type, and the texts
                // below fall back to the storey's own WallName and WallThick.
                s.mWall = w;
                mBuilding.mStoreys[idx] = s;

                if (w != null)
                {
                    aNode.Text = mMdi.StrMan.FindStringByKey("WallType") + ": " + w.WallName;
                    // Nodes[2] is the wall thickness node here. This handler is attached only when
                    // the wall-choice button is visible, which needs mStartPageIndex 0, and then
                    // the children are level, wall type, wall thickness and so on.
                    aNode = aNode.Parent.Nodes[2];
                    aNode.Text = mMdi.StrMan.FindStringByKey("WallThick") + ": " + w.WallWidth.ToString();
                }
                else
                {
                    aNode.Text = mMdi.StrMan.FindStringByKey("WallType") + ": " + s.WallName;
                    aNode = aNode.Parent.Nodes[2];
                    aNode.Text = mMdi.StrMan.FindStringByKey("WallThick") + ": " + s.WallThick.ToString();
                }

                // Redraws the picture and rebuilds every node text from mStoreys, so the wall fill
                // and the presence of the Reset button follow the new wall type.
                PageStoreys_AfterPageDisplayed(null, null);
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Draws a scaled vertical section of all storeys into a new sizeX by sizeY bitmap. As a
        /// side effect it adds the input boxes and buttons for each storey to pbStoreys.Controls,
        /// tags each with its storey index, and also appends each DoubleBox to boxes. The last list
        /// entry is drawn lowest and each earlier one higher by the wall height of the storey
        /// below, so entry 0 sits at the top under the roof shapes. Returns null after logging if
        /// anything throws, including when mStoreys is empty.
        /// </summary>
        private Bitmap InitStoreyTreeImage(int sizeX, int sizeY, List<DoubleBox> boxes)
        {
            try
            {
                Pen wallP = new Pen(Brushes.Brown);
                HatchBrush wallB = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal, Color.Brown, Color.PeachPuff);

                Pen cP = new Pen(Brushes.OliveDrab);
                HatchBrush cB = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, Color.DarkKhaki, Color.DarkKhaki);

                Pen wPNew = new Pen(Brushes.Gray);
                HatchBrush wBNew = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, Color.Gray, Color.LightGray);

                HatchBrush wTypeB = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.Wave, Color.Green, Color.LightGreen);

                Pen ffbP = new Pen(Brushes.Peru);
                HatchBrush ffbB = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, Color.Wheat, Color.Wheat);

                Pen textP = new Pen(Brushes.Blue);

                // Height to fit in model units: it starts at 250, adds the wall heights of storeys
                // 1 onward (not storey 0), and then adds the floor plate of the last storey, which
                // is drawn below the starting line.
                double totalHeight = 250;
                double maxWallThick = mBuilding.mStoreys[0].WallThick;
                for (int i = 1; i < mBuilding.mStoreys.Count; i++)
                {
                    totalHeight += mBuilding.mStoreys[i].mWallHeight;
                    maxWallThick = Math.Max(maxWallThick, mBuilding.mStoreys[i].WallThick);
                }
                totalHeight += mBuilding.mStoreys[mBuilding.mStoreys.Count - 1].mFloorplateThick;

                // Floor plates and FFB layers all end at this x, 50 units past the thickest wall.
                maxWallThick += 50;
                int effWidth = sizeX - 50;
                int effHeight = sizeY - 50;

                // Example: a 400 x 300 picture, wall heights 280 and 260 for storeys 1 and 2, a
                // last floor plate of 20 and a widest wall of 36 give totalHeight 810 and
                // maxWallThick 86. Then factorX is 350/86 ≈ 4.07 and factorY is 250/810 ≈ 0.309,
                // and the smaller factor scales both axes so the shape keeps its proportions.
                double factorX = (double)effWidth / (double)maxWallThick;
                double factorY = (double)effHeight / totalHeight;
                double factor = factorY;
                if (factorX < factorY) factor = factorX;

                // Starting level line: the vertically centred drawing's lower edge raised by the
                // last floor plate. In the example this is 150 + 125.0 − 6.2, which truncates to
                // 268, and curWidth is 200 − 13.3, giving 186.
                int curHeight = (int)(sizeY * 0.5 + (totalHeight * factor * 0.5 - mBuilding.mStoreys[mBuilding.mStoreys.Count - 1].mFloorplateThick * factor));
                int curWidth = (int)(sizeX * 0.5 - maxWallThick * factor * 0.5);

                Bitmap b = new Bitmap(sizeX, sizeY);
                Graphics g = Graphics.FromImage(b);
                g.Clear(Color.White);

                // Inside the loop, curHeight is storey i's level line; the floor plate is drawn
                // below it, and the FFB layer and wall above it.
                for (int i = mBuilding.mStoreys.Count - 1; i >= 0; i--)
                {
                    WizardStorey tmpSt = mBuilding.mStoreys[i];

                    // Geschossdecke
                    List<Point> pc = new List<Point>(4);
                    // The floor plate runs from the back cut to the right edge, so a larger back
                    // cut leaves more of the wall's outer side without a plate under it.
                    pc.Add(new Point(curWidth + (int)(tmpSt.mFloorPlateBackCut * factor), curHeight));
                    pc.Add(new Point(curWidth + (int)(maxWallThick * factor), curHeight));
                    pc.Add(new Point(curWidth + (int)(maxWallThick * factor), curHeight + (int)(tmpSt.mFloorplateThick * factor)));
                    pc.Add(new Point(curWidth + (int)(tmpSt.mFloorPlateBackCut * factor), curHeight + (int)(tmpSt.mFloorplateThick * factor)));

                    g.FillPolygon(wallB, pc.ToArray());
                    g.DrawPolygon(wallP, pc.ToArray());

                    // FFB
                    pc = new List<Point>(4);
                    // The FFB layer sits on the floor plate between the inner wall face and the
                    // right edge, and its height mark is drawn at maxWallThick + 30.
                    pc.Add(new Point(curWidth + (int)(tmpSt.WallThick * factor), curHeight));
                    pc.Add(new Point(curWidth + (int)(maxWallThick * factor), curHeight));
                    pc.Add(new Point(curWidth + (int)(maxWallThick * factor), curHeight - (int)(tmpSt.mFFBThick * factor)));
                    pc.Add(new Point(curWidth + (int)(tmpSt.WallThick * factor), curHeight - (int)(tmpSt.mFFBThick * factor)));

                    g.FillPolygon(cB, pc.ToArray());
                    g.DrawPolygon(cP, pc.ToArray());
                    g.DrawLine(textP, new Point(curWidth + (int)((maxWallThick + 30) * factor), curHeight), new Point(curWidth + (int)((maxWallThick + 30) * factor), curHeight - (int)(tmpSt.mFFBThick * factor)));
                    g.DrawLine(textP, new Point(curWidth + (int)((maxWallThick + 20) * factor), curHeight - (int)(tmpSt.mFFBThick * factor)), new Point(curWidth + (int)((maxWallThick + 40) * factor), curHeight - (int)(tmpSt.mFFBThick * factor)));
                    g.DrawLine(textP, new Point(curWidth + (int)((maxWallThick + 20) * factor), curHeight), new Point(curWidth + (int)((maxWallThick + 40) * factor), curHeight));

                    // Wand
                    pc = new List<Point>(4);
                    pc.Add(new Point(curWidth, curHeight));
                    pc.Add(new Point(curWidth + (int)(tmpSt.WallThick * factor), curHeight));
                    pc.Add(new Point(curWidth + (int)(tmpSt.WallThick * factor), curHeight - (int)(tmpSt.mWallHeight * factor)));
                    pc.Add(new Point(curWidth, curHeight - (int)(tmpSt.mWallHeight * factor)));

                    // A storey with a chosen wall type is filled with the green wave hatch; one
                    // without a wall type is filled with gray.
                    if (tmpSt.mWall == null)
                    {
                        g.FillPolygon(wBNew, pc.ToArray());
                    }
                    else
                    {
                        g.FillPolygon(wTypeB, pc.ToArray());
                    }
                    g.DrawPolygon(wPNew, pc.ToArray());

                    // Marks for floor plate thickness, back cut and wall thickness are drawn only
                    // with mStartPageIndex 0, matching the boxes created for them further down.
                    if (mStartPageIndex == 0)
                    {
                        g.DrawLine(textP, new Point(curWidth + (int)((maxWallThick + 30) * factor), curHeight), new Point(curWidth + (int)((maxWallThick + 30) * factor), curHeight + (int)(tmpSt.mFloorplateThick * factor)));
                        g.DrawLine(textP, new Point(curWidth + (int)((maxWallThick + 20) * factor), curHeight + (int)(tmpSt.mFloorplateThick * factor)), new Point(curWidth + (int)((maxWallThick + 40) * factor), curHeight + (int)(tmpSt.mFloorplateThick * factor)));
                        g.DrawLine(textP, new Point(curWidth, curHeight - (int)(10 * factor)), new Point(curWidth, curHeight - (int)(30 * factor)));
                        g.DrawLine(textP, new Point(curWidth + (int)(tmpSt.mFloorPlateBackCut * factor), curHeight - (int)(10 * factor)), new Point(curWidth + (int)(tmpSt.mFloorPlateBackCut * factor), curHeight - (int)(30 * factor)));
                        g.DrawLine(textP, new Point(curWidth + (int)(tmpSt.mFloorPlateBackCut * factor), curHeight - (int)(20 * factor)), new Point(curWidth, curHeight - (int)(20 * factor)));
                        g.DrawLine(textP, new Point(curWidth, curHeight - (int)((0.5 * tmpSt.mWallHeight + 10) * factor)), new Point(curWidth, curHeight - (int)((0.5 * tmpSt.mWallHeight - 10) * factor)));
                        g.DrawLine(textP, new Point(curWidth + (int)(tmpSt.WallThick * factor), curHeight - (int)((0.5 * tmpSt.mWallHeight - 10) * factor)), new Point(curWidth + (int)(tmpSt.WallThick * factor), curHeight - (int)((0.5 * tmpSt.mWallHeight + 10) * factor)));
                        g.DrawLine(textP, new Point(curWidth + (int)(tmpSt.WallThick * factor), curHeight - (int)(0.5 * tmpSt.mWallHeight * factor)), new Point(curWidth, curHeight - (int)(0.5 * tmpSt.mWallHeight * factor)));
                    }

                    // Level marker: a line from the wall's lower outer corner 100 units to the
                    // left, ending in a filled triangle whose tip touches the level line; the
                    // level box is placed next to it.
                    Point arrowTip = new Point(curWidth - (int)(100 * factor), curHeight);
                    g.DrawLine(textP, pc[0], arrowTip);
                    pc = new List<Point>(3);
                    pc.Add(arrowTip);
                    pc.Add(new Point(arrowTip.X + (int)(5 * factor), arrowTip.Y - (int)(10 * factor)));
                    pc.Add(new Point(arrowTip.X - (int)(5 * factor), arrowTip.Y - (int)(10 * factor)));
                    g.FillPolygon(Brushes.Blue, pc.ToArray());
                    g.DrawPolygon(textP, pc.ToArray());

                    // Every DoubleBox gets Tag = i so its Leave handler can find the storey in
                    // mBuilding.mStoreys. Its 40 x 18 pixel size is fixed, and only its location
                    // follows the scale.
                    DoubleBox db;
                    // FFB Höhe
                    db = new DoubleBox();
                    db.MeasureTyp = eMeasureTyp.MASS;
                    db.CreateMeasureText = false;
                    db.Size = new System.Drawing.Size(40, 18);
                    db.Location = new Point(curWidth + (int)((maxWallThick + 40) * factor) + 20, curHeight - (int)(tmpSt.mFFBThick * factor) - 18);
                    boxes.Add(db);
                    db.BorderStyle = BorderStyle.FixedSingle;
                    db.BackColor = Color.Azure;
                    db.dValue = tmpSt.mFFBThick;
                    db.Tag = i;
                    db.Leave += new EventHandler(db_FFBThickLeave);
                    // Within a storey, controls are added in this order: FFB, back cut, floor
                    // plate, wall height, wall thickness, wall choice, Reset, level.
                    // RebuildStoreyTree walks this order in reverse, so the two must stay in step.
                    pbStoreys.Controls.Add(db);

                    if (mStartPageIndex == 0)
                    {
                        // Geschossrückschnitt
                        db = new DoubleBox();
                        db.MeasureTyp = eMeasureTyp.MASS;
                        db.CreateMeasureText = false;
                        db.Size = new System.Drawing.Size(40, 18);
                        db.Location = new Point(curWidth + (int)(tmpSt.mFloorPlateBackCut * 0.5 * factor) - 20, curHeight - (int)(35 * factor) - 20);
                        boxes.Add(db);
                        db.BorderStyle = BorderStyle.FixedSingle;
                        db.BackColor = Color.Azure;
                        db.dValue = tmpSt.mFloorPlateBackCut;
                        db.Tag = i;
                        db.Leave += new EventHandler(db_FloorPlateBackCutLeave);
                        pbStoreys.Controls.Add(db);
                        // Geschossdeckendicke
                        db = new DoubleBox();
                        db.MeasureTyp = eMeasureTyp.MASS;
                        db.CreateMeasureText = false;
                        db.Size = new System.Drawing.Size(40, 18);
                        db.Location = new Point(curWidth + (int)((maxWallThick + 40) * factor) + 20, curHeight + (int)(tmpSt.mFloorplateThick * factor) - 9);
                        boxes.Add(db);
                        db.BorderStyle = BorderStyle.FixedSingle;
                        db.BackColor = Color.Azure;
                        db.dValue = tmpSt.mFloorplateThick;
                        db.Tag = i;
                        db.Leave += new EventHandler(Db_FloorPlateThickLeave);
                        pbStoreys.Controls.Add(db);
                    }
                    // Storey 0 gets no wall height line and no wall height box.
                    if (i != 0)
                    {
                        // Wandhöhe
                        g.DrawLine(textP, new Point(curWidth - (int)(60 * factor), curHeight), new Point(curWidth - (int)(60 * factor), curHeight - (int)(tmpSt.mWallHeight * factor)));
                        db = new DoubleBox();
                        db.MeasureTyp = eMeasureTyp.MASS;
                        db.CreateMeasureText = false;
                        db.Size = new System.Drawing.Size(40, 18);
                        db.Location = new Point(curWidth - (int)(60 * factor) - 20, curHeight - (int)(0.5 * tmpSt.mWallHeight * factor) - 9);
                        boxes.Add(db);
                        db.BorderStyle = BorderStyle.FixedSingle;
                        db.BackColor = Color.Azure;
                        db.dValue = tmpSt.mWallHeight;
                        db.Tag = i;
                        db.Leave += new EventHandler(db_WallHeightLeave);
                        pbStoreys.Controls.Add(db);
                    }
                    if (mStartPageIndex == 0)
                    {
                        // Wanddicke
                        db = new DoubleBox();
                        db.MeasureTyp = eMeasureTyp.MASS;
                        db.CreateMeasureText = false;
                        db.Size = new System.Drawing.Size(40, 18);
                        db.Location = new Point(curWidth + (int)(tmpSt.WallThick * 0.5 * factor) - 20, curHeight - (int)((0.5 * tmpSt.mWallHeight + 10) * factor) - 18);
                        boxes.Add(db);
                        db.BorderStyle = BorderStyle.FixedSingle;
                        db.BackColor = Color.Azure;
                        db.dValue = tmpSt.WallThick;
                        db.Tag = i;
                        db.Leave += new EventHandler(db_WallThickLeave);
                        pbStoreys.Controls.Add(db);
                    }
                    // Wandauswahl
                    ButtonX b1 = new ButtonX();
                    b1.Text = mMdi.StrMan.FindStringByKey("WallChoosing");
                    b1.Size = new System.Drawing.Size(100, 18);
                    b1.Location = new Point(curWidth + (int)(maxWallThick * factor), curHeight - (int)(0.5 * tmpSt.mWallHeight * factor) - 9);
                    b1.Click += new EventHandler(this.BtnWallType_Click);
                    b1.Style = eDotNetBarStyle.StyleManagerControlled;
                    b1.ColorTable = eButtonColor.BlueWithBackground;
                    b1.Tag = i;
                    // The wall-choice button is always added, even when hidden, so the control
                    // count and order do not change. It is hidden unless mStartPageIndex is 0 and
                    // mMdi.mSounder.IsSoundAvailable(7000) returns true.
                    if (mStartPageIndex != 0 || mMdi.mSounder.IsSoundAvailable(7000) == false) b1.Visible = false;

                    pbStoreys.Controls.Add(b1);

                    // Reset Wandtyp
                    if (tmpSt.mWall != null)
                    {
                        b1 = new ButtonX();
                        b1.Text = mMdi.StrMan.FindStringByKey("Reset");
                        b1.Size = new System.Drawing.Size(100, 18);
                        b1.Location = new Point(curWidth + (int)(maxWallThick * factor), curHeight - (int)(0.5 * tmpSt.mWallHeight * factor) + 9);
                        b1.Click += new EventHandler(this.BtnResetWallType_Click);
                        b1.Style = eDotNetBarStyle.StyleManagerControlled;
                        b1.ColorTable = eButtonColor.BlueWithBackground;
                        b1.Tag = i;
                        pbStoreys.Controls.Add(b1);
                    }
                    // Geschossniveau
                    db = new DoubleBox();
                    db.MeasureTyp = eMeasureTyp.MASS;
                    db.CreateMeasureText = false;
                    db.Size = new System.Drawing.Size(40, 18);
                    db.Location = new Point(curWidth - (int)(100 * factor) + (int)(5 * factor) - 20, curHeight - (int)(10 * factor) - 25);
                    boxes.Add(db);
                    db.BorderStyle = BorderStyle.FixedSingle;
                    db.BackColor = Color.Azure;
                    db.dValue = mBuilding.GetStoreyNiveau(tmpSt);
                    db.Tag = i;
                    db.Leave += new EventHandler(db_NiveauLeave);
                    pbStoreys.Controls.Add(db);

                    // Moves up by this storey's wall height, so the next, lower-index storey is
                    // drawn on top of it.
                    curHeight -= (int)(tmpSt.mWallHeight * factor);
                }

                // Dachschräge
                List<Point> p = new List<Point>(4);
                p.Add(new Point(curWidth - (int)(50 * factor), curHeight + (int)(17 * factor)));
                p.Add(new Point(curWidth - (int)(35 * factor), curHeight + (int)(32 * factor)));
                p.Add(new Point(curWidth + (int)(maxWallThick * factor), curHeight - (int)((maxWallThick + 3) * factor)));
                p.Add(new Point(curWidth + (int)((maxWallThick - 15) * factor), curHeight - (int)((maxWallThick + 18) * factor)));
                g.FillPolygon(ffbB, p.ToArray());
                g.DrawPolygon(ffbP, p.ToArray());

                // Ortgang
                p = new List<Point>(4);
                p.Add(new Point(curWidth + (int)(10 * factor), curHeight));
                p.Add(new Point(curWidth + (int)(24 * factor), curHeight));
                p.Add(new Point(curWidth + (int)(24 * factor), curHeight - (int)(18 * factor)));
                p.Add(new Point(curWidth + (int)(10 * factor), curHeight - (int)(18 * factor)));
                g.FillPolygon(ffbB, p.ToArray());
                g.DrawPolygon(ffbP, p.ToArray());

                // The Graphics is released before the bitmap is returned for display.
                g.Dispose();

                cP.Dispose();
                ffbP.Dispose();
                wallP.Dispose();
                wPNew.Dispose();
                wBNew.Dispose();
                ffbB.Dispose();
                cB.Dispose();
                wallB.Dispose();

                return b;
            }
            catch (System.Exception exc)
            {

                Globals.AddError(exc);

            }
            return null;
        }

        /// <summary>
        /// Removes the wall type of the storey named in the button's Tag while keeping the
        /// thickness it showed: WallThick is read while mWall is still set and written back after
        /// it is cleared. The storey's second and third value nodes are rewritten, and then the
        /// whole page is redrawn.
        /// </summary>
        private void BtnResetWallType_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;
                int idx = (int)(sender as ButtonX).Tag;
                WizardStorey s = mBuilding.mStoreys[idx];
                double oldWallThick = s.WallThick;
                s.mWall = null;
                s.WallThick = oldWallThick;
                mBuilding.mStoreys[idx] = s;

                Node aNode = advTree1.Nodes[0].Nodes[idx];
                aNode.Nodes[1].Text = mMdi.StrMan.FindStringByKey("WallType") + ": " + s.WallName;
                aNode.Nodes[2].Text = mMdi.StrMan.FindStringByKey("WallThick") + ": " + s.WallThick.ToString();

                PageStoreys_AfterPageDisplayed(null, null);
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Same flow as WNameNode_NodeDoubleClick, but the storey index comes from the button's
        /// Tag, which InitStoreyTreeImage set to the position in mBuilding.mStoreys. The button is
        /// visible only with mStartPageIndex 0, so child 2 is the wall thickness node.
        /// </summary>
        private void BtnWallType_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;

                IHrbWall w = mMdi.PlugInMan.CallWallDefinitionDlg();
                if (w == null) return;
                if (w.layers.GetCount() == 1 && w.layers.GetItem(0).LayerTyp == eILayerTypes.HI_LAYER_CLEAR) w = null;        // kleine Korrektur - wenn nur eine unbedeutende Schicht drin ist, dann soll es ganz weg
                int idx = (int)(sender as ButtonX).Tag;
                WizardStorey s = mBuilding.mStoreys[idx];
                s.mWall = w;
                mBuilding.mStoreys[idx] = s;

                Node aNode = advTree1.Nodes[0].Nodes[idx];
                if (w != null)
                {
                    aNode.Nodes[1].Text = mMdi.StrMan.FindStringByKey("WallType") + ": " + w.WallName;
                    aNode.Nodes[2].Text = mMdi.StrMan.FindStringByKey("WallThick") + ": " + w.WallWidth.ToString();
                }
                else
                {
                    aNode.Nodes[1].Text = mMdi.StrMan.FindStringByKey("WallType") + ": " + s.WallName;
                    aNode.Nodes[2].Text = mMdi.StrMan.FindStringByKey("WallThick") + ": " + s.WallThick.ToString();
                }

                PageStoreys_AfterPageDisplayed(null, null);
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Commits a changed wall thickness when its box loses focus. An unchanged value returns
        /// early so the page is not rebuilt, because a rebuild replaces every overlay control.
        /// </summary>
        private void db_WallThickLeave(object sender, EventArgs e)
        {
            try
            {
                DoubleBox db = sender as DoubleBox;
                if (db == null) return;
                int idx = (int)db.Tag;
                WizardStorey s = mBuilding.mStoreys[idx];
                if (db.IsEqual(s.WallThick)) return;

                // The box's position is taken before the rebuild. A thickness change adds or
                // removes no controls, so the same position then holds the new box for this field,
                // and focus is handed to it; a position of -1 throws and is logged.
                int controlIdx = GetStoreyControlIdx((Control)sender);

                s.WallThick = db.dValue;
                mBuilding.mStoreys[idx] = s;

                PageStoreys_AfterPageDisplayed(null, null);

                SetFocusToControl(pbStoreys.Controls[controlIdx]);

            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Finds a control's position in pbStoreys.Controls by reference comparison, returning -1
        /// when c is not one of its children.
        /// </summary>
        private int GetStoreyControlIdx(Control c)
        {
            for (int i = 0; i < pbStoreys.Controls.Count; i++)
            {
                if (c == pbStoreys.Controls[i]) return i;
            }
            return -1;
        }

        #endregion
    }
}
