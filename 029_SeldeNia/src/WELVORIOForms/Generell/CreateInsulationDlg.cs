/*
 * Builds insulation plates for wall layers or for a picked polygon outline. It shows them first as
 * preview boxes in the 3D view, and on OK writes them into the main tree as one undo step. The
 * constructors choose the mode: a single wall outline (SetPlatePolygon fills mSelPoints), a tree
 * of layer rows for one wall or for all walls of the current storey, or a free polygon handed in
 * by the caller. CoordinateCreateInsulation is the single entry point. It runs with forPreview
 * true from the constructors, checkbox changes and thickness edits, and with false from EndOK.
 * Each run builds a temporary tree with a base plate and hole solids, subtracts the holes and
 * tessellates the result, then turns every face pointing in the chosen direction into a plate in
 * the main tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using DevComponents.AdvTree;
using SeldeNia.Properties;
using MaterialDlg;
using MCppLink;
using VelveRix;
using SeldeNia.HRBDefaults;

namespace SeldeNia.HRBForms.Generell
{
    public partial class CreateInsulationDlg : HrbBaseForm
    {
        #region Definitions
        /// <summary>
        /// -1 means no wall was passed in; together with a null mSelPoints it makes
        /// CoordinateCreateInsulation loop over the grouped storey walls instead of one wall.
        /// </summary>
        int mWallID = -1;
        /// <summary>
        /// Parent used for the opening queries and for the polygon insulation client. The
        /// constructors take it from the current build section; SetPlatePolygon replaces it with
        /// the wall's ancestor of machine number 80002.
        /// </summary>
        int mBuildSecID = -1;
        /// <summary>
        /// Scratch solid model that is cleared and refilled from the temporary tree on every pass;
        /// the preview box for the base plate is looked up in it by tree ID.
        /// </summary>
        D3DSolidModel mModel;
        /// <summary>
        /// World-space outline corners of the insulation. When this is non-null,
        /// CoordinateCreateInsulation takes the polygon path, and CreateInsulationForPoly needs at
        /// least three corners to build its frame.
        /// </summary>
        List<VecXYZ> mSelPoints;
        /// <summary>
        /// Unit normal of the outline. It offsets the local frame and selects which tessellated
        /// faces become plates.
        /// </summary>
        VecXYZ mPolyDirection;
        /// <summary>
        /// Set only by the polygon constructor. In CreateInsulationForPoly it chooses the full
        /// opening range under the build section instead of the fixed machine-number list plus the
        /// wall's client outlines.
        /// </summary>
        bool mFreePoly = false;
        /// <summary>
        /// Static, so the last material picked in either material dialog becomes the default button
        /// text for every later row and dialog instance in the process.
        /// </summary>
        private static string mStandardMat = "NH II";
        #endregion

        #region Constructor
        /// <summary>
        /// This constructor is used to create an insulation for a wall
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="wallID"></param>
        public CreateInsulationDlg(Plugin parent, int wallID) : base(parent)
        {
            InitializeComponent();
            // These lines run after InitializeComponent, so they override the designer, which
            // makes both standard buttons visible.
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;

            this.mWallID = wallID;
            mModel = new D3DSolidModel();
            mBuildSecID = mPlugInHRB.Raltalia.getCurrentBulidSection.Id;
            // A given wall whose machine number is not 41010 is handled as one polygon: mSelPoints
            // gets filled, so the preview goes through CreateInsulationForPoly. With no wall, or
            // with a 41010 wall, the layer tree is filled and the preview goes through
            // CreateInsulationForWall instead.
            if (mWallID != -1 && mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMachineNumber(wallID) != 41010)
            {
                SetPlatePolygon();
                CoordinateCreateInsulation(true);
                // A compact fixed size, because only the name, thickness and material rows are
                // shown in place of the tree.
                Size = new System.Drawing.Size(280, 170);
                FormBorderStyle = FormBorderStyle.Fixed3D;
            }
            else
            {
                // Must run before the preview, because CreateInsulationForWall reads the check
                // state, name and material of the rows built here.
                CoordinateTreeViewCreating();
                CoordinateCreateInsulation(true);
            }
        }


        /// <summary>
        /// This constructor is used to create an insulation for arbitrary polygon outlines
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="selPoints"></param>
        public CreateInsulationDlg(Plugin parent, List<VecXYZ> selPoints, VecXYZ polyDir) : base(parent)
        {
            InitializeComponent();
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;

            mModel = new D3DSolidModel();
            mFreePoly = true;
            mPolyDirection = polyDir;
            // Normalised because CreateInsulationForPoly scales it by half the thickness. With a
            // unit normal and thickness 10 the frame moves back by exactly 5.
            mPolyDirection.Normalize();
            mSelPoints = selPoints;

            advTree1.Visible = false;
            lblName.Visible = lblThick.Visible = true;
            txtName.Visible = dbThick.Visible = true;
            // Starting thickness for a free polygon. The field stays enabled here, so leaving it
            // rebuilds the preview with the typed value.
            dbThick.dValue = 10.0;
            lblMaterial.Visible = btnMaterial.Visible = true;
            btnMaterial.Text = mStandardMat;
            Size = new System.Drawing.Size(280, 170);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            mBuildSecID = mPlugInHRB.Raltalia.getCurrentBulidSection.Id;
            CoordinateCreateInsulation(true);
        }
        #endregion

        #region Get polygon of wall unit for creating insulation
        /// <summary>
        /// Retrieve the polygon of the wall element
        /// </summary>
        private void SetPlatePolygon()
        {
            // Failures are handed to Globals.AddError, and the constructor carries on with
            // whatever state was reached before the exception.
            try
            {
                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                // Replaces the build section from the constructor, so CreateInsulationForPoly
                // searches for openings beneath this ancestor of the wall.
                mBuildSecID = tree.NODE_FindParent(mWallID, 80002);
                // The wall is made current because the machine-number, polygon and thickness calls
                // that follow pass no ID or -1.
                tree.NODE_SetAsCurrent(mWallID);
                int magNr = tree.NODE_GetMachineNumber();
                PolygonW polygon = tree.PLATE_GetPolygon(-1);
                double thick = tree.PLATE_GetThickness(-1);
                // Moves the outline into world coordinates with the wall's matrix, so the plane,
                // mSelPoints and mPolyDirection are all world-space.
                polygon.Trans(tree.NODE_GetCurrentMatrix());
                EqPlane pl;
                // The plane comes from three consecutive corners: corners 0 to 2 normally, or
                // corners 1 to 3 when corner 1 is concave. The second case reads a fourth point,
                // so the outline needs at least four corners there.
                if (!polygon.IsPointConcave(1))
                    pl = new EqPlane(new VecXYZ(polygon.Item(0)),
                                     new VecXYZ(polygon.Item(1)),
                                     new VecXYZ(polygon.Item(2)));
                else
                    pl = new EqPlane(new VecXYZ(polygon.Item(1)),
                                     new VecXYZ(polygon.Item(2)),
                                     new VecXYZ(polygon.Item(3)));
                // The plane normal becomes the insulation direction, used both for the offset
                // below and for face selection in CreateInsulationForPoly.
                mPolyDirection = pl.N;
                mPolyDirection.Normalize();
                mSelPoints = new List<VecXYZ>();
                // Half the wall thickness along the normal; a thickness of 0.2 gives an offset of
                // 0.1. It is added to every corner unless the wall's machine number is 80462.
                VecXYZ extend = mPolyDirection * (thick * 0.5);
                for (int i = 0; i < polygon.Count; ++i)
                {
                    if (magNr == 80462)  //They are on the wall center
                        mSelPoints.Add(new VecXYZ(polygon.Item(i)));
                    else   //Walls are calculated from the base of the wall, so shift by the half of the thickness in the normal direction
                        mSelPoints.Add(new VecXYZ(polygon.Item(i)) + extend);
                }
                advTree1.Visible = false;
                lblName.Visible = lblThick.Visible = true;
                txtName.Visible = dbThick.Visible = true;
                // The insulation thickness is fixed to the wall thickness and the field is
                // disabled, so dbThick_Leave cannot change it in this mode.
                dbThick.dValue = thick;
                dbThick.Enabled = false;
                lblMaterial.Visible = btnMaterial.Visible = true;
                btnMaterial.Text = mStandardMat;
            }
            catch (Exception exc)
            { Globals.AddError(exc); }
        }
        #endregion

        #region Creating Insulations
        /// <summary>
        /// Creates the insulations for the walls
        /// </summary>
        void CoordinateCreateInsulation(bool forPreview)
        {
            try
            {
                // Old preview boxes are removed on every call, preview or final, so repeated
                // previews do not pile up in the view.
                mPlugInHRB.Raltalia.ViewModell.ClearBoxes();
                IUndoRedo undo = null;
                // An undo object exists only for the final run. In preview mode undo stays null,
                // and both creation methods touch it only inside their non-preview branches.
                if (!forPreview)
                {
                    undo = mPlugInHRB.Raltalia.newUndoObj;
                    undo.CreateUndoObject(mPlugInHRB.Raltalia.getNCTreeStruct, eInterfaceUndoTyp.Replace);
                }

                // A polygon outline takes priority over a wall ID, which is why a wall set up by
                // SetPlatePolygon never reaches CreateInsulationForWall.
                if (mSelPoints != null)
                {
                    CreateInsulationForPoly(forPreview, undo);
                }
                else
                {
                    if (mWallID != -1)
                    {
                        CreateInsulationForWall(forPreview, mWallID, advTree1.Nodes, undo);
                    }
                    else
                    {
                        // In storey mode each top-level node's Tag holds the wall IDs gathered in
                        // CoordinateTreeViewCreating. All of them share that node's layer rows, so
                        // one set of check marks, names and materials applies to every wall with
                        // the same base name.
                        foreach (Node node in advTree1.Nodes)
                        {
                            List<int> storeyID = node.Tag as List<int>;
                            foreach (int storeyNr in storeyID)                       
                            {
                                CreateInsulationForWall(forPreview, storeyNr, node.Nodes, undo);
                            }
                        }
                    }
                }
                // Pushes the boxes added during this pass to the view; after a final run this
                // shows only what the new plates produce.
                mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
                // The whole creation is registered as one undo step labelled with the dialog's
                // title.
                if (undo != null)
                    undo.AddUndoToBaseObj(Text);
            }
            catch (Exception exc) { Globals.AddError(exc); }
        } //CoordinateCreateInsulation


        /// <summary>
        /// Create treeview nodes for each layer element found
        /// </summary>
        void CoordinateTreeViewCreating()
        {
            try
            {
                // Clearing also drops the designer's placeholder node, so the collection holds
                // only rows built below and row indices match layer order.
                advTree1.Nodes.Clear();
                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                if (mWallID == -1)
                {
                    int StoreyID = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
                    // Walls under the current storey whose machine number lies in the range 41010
                    // to 41010.
                    longArrayW walls     = tree.BOUGH_GetTreeIDArray(StoreyID, 41010, 41010);
                    longArrayW conditions = new longArrayW();
                    conditions.Add(40006);
                    conditions.Add(40001);
                    for (int i = 0; i < walls.Count; ++i)
                    {
                        // The parameterless NODE_GetName and NODE_AttribGet calls below follow
                        // this, which makes the wall current.
                        tree.NODE_SetCurrent(walls.ItemVal(i));
                        // Only walls with at least one child of machine number 40006 or 40001 get
                        // an entry.
                        longArrayW foamLayers = tree.BOUGH_GetTreeIDArray(walls.ItemVal(i), conditions);
                        if (foamLayers == null || foamLayers.Count == 0)
                            //Don't create anything if a wall does not have foamable plates
                            continue;
                        string name = tree.NODE_GetName();
                        string wandnr = tree.NODE_AttribGet("WandNr").cVal;
                        // The wall name is expected to end in a separator plus the WandNr value,
                        // so Length+1 characters are cut off. For "Aussen 12" with WandNr "12"
                        // this gives "Aussen". A name shorter than that is kept as it is.
                        if (name.Length >= wandnr.Length + 1)
                            name = name.Substring(0, name.Length - (wandnr.Length+1)); //remove wall number from wall name
                        Node treenode;
                        // Walls whose shortened names are equal share one group node. For example,
                        // "Aussen 12" and "Aussen 13" both end up under "Aussen".
                        treenode = advTree1.FindNodeByText(name);
                        List<int> wallNumbers;
                        if (treenode == null) //build node if it does not yet exist
                        {
                            treenode = new Node(name);
                            wallNumbers = new List<int>();
                            treenode.Tag = wallNumbers;
                            advTree1.Nodes.Add(treenode);
                            // Layer rows come only from the first wall of a group; later walls are
                            // just appended to the Tag list and reuse these rows, so row positions
                            // line up only if those walls list their layers in the same order and
                            // number.
                            CreateTreeNodesForLayer(tree, walls.ItemVal(i), treenode.Nodes);
                        }
                        else //retrieve the wall number list
                            wallNumbers = treenode.Tag as List<int>;
                        //and add the wall
                        wallNumbers.Add(walls.ItemVal(i));
                    }
                }
                else
                    CreateTreeNodesForLayer(tree, mWallID, advTree1.Nodes);

                advTree1.ExpandAll();
            }
            catch (Exception exc) { Globals.AddError(exc); }
        }


        /// <summary>
        /// Create actual node and set their properties
        /// </summary>
        /// <param name="tree">Tree with data</param>
        /// <param name="wallID">Given wall</param>
        /// <param name="parentNodes">The parent node for positioning</param>
        void CreateTreeNodesForLayer(NCTreeStructW tree, int wallID, NodeCollection parentNodes)
        {
            try
            {
                // Uses the same query and the same 40006/40001 filter as CreateInsulationForWall,
                // so the rows are created in the order in which that method advances locIndex.
                longArrayW wallChildren = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);
                {
                    for (int i = 0; i < wallChildren.Count; ++i)
                    {
                        tree.NODE_SetCurrent(wallChildren.ItemVal(i));
                        int magNr = tree.NODE_GetMachineNumber();
                        if (magNr == 40006 || magNr == 40001)
                        {
                            // Cell layout that other methods rely on: 0 is the create check box, 1
                            // is the read-only layer name, 2 is the editable insulation name and 3
                            // is the hosted material button.
                            Node node = new Node();
                            node.Cells.Add(new Cell());
                            node.Cells[0].CheckBoxVisible = true;
                            node.Cells[0].Checked = true;
                            node.Cells.Add(new Cell());
                            node.Cells[1].Text = tree.NODE_GetName();
                            node.Cells[1].Editable = false;
                            node.Cells[1].Selectable = false;
                            node.Cells.Add(new Cell()); //Insulation name cell
                            // The default plate name comes from the resource key "Insul";
                            // CreateInsulationForWall uses this cell's text as the name of each
                            // created plate.
                            node.Cells[2].Text = mPlugInHRB.GetStringFromResMan("Insul");
                            node.Cells.Add(new Cell()); //Material Cell
                            node.Cells[3].HostedItem = new DevComponents.DotNetBar.ButtonItem();
                            node.Cells[3].HostedItem.Text = mStandardMat;
                            // A click changes only this row's button text and the shared default
                            // material.
                            node.Cells[3].HostedItem.Click += MaterialButton_Click;
                            parentNodes.Add(node);
                            advTree1.AfterCheck += AdvTree1_AfterCheck; //attach events
                            advTree1.CellSelected += InsulName_CellSelected;
                        }
                    }
                }
            }
            catch (Exception exc) { Globals.AddError(exc); }
        }

        /// <summary>
        /// called when the user clicks the Insulation Name cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void InsulName_CellSelected(object sender, AdvTreeCellEventArgs e)
        {
            try
            {
                if (e.Cell == null)
                    return;
                // Only the insulation name column, index 2, goes into edit mode; selecting any
                // other cell does nothing.
                if (e.Cell.Parent.Cells.IndexOf(e.Cell) != 2)
                    return;
                e.Cell.Parent.BeginEdit(2);
            }
            catch (Exception exc) { Globals.AddError(exc); }
        }

        /// <summary>
        /// The user selected a material for one of the children
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaterialButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                    return;
                DevComponents.DotNetBar.ButtonItem item;
                item = sender as DevComponents.DotNetBar.ButtonItem;
                if (item == null)
                    return;
                try
                {
                    // The dialog becomes fully transparent while the material dialog is open. The
                    // outer finally resets Opacity on every exit, including the early returns.
                    Opacity = 0.0;
                    ShowMaterialDlg dlg = new ShowMaterialDlg();
                    dlg.materialName = item.Text;
                    dlg.ShowDialog();
                    // Cancelling leaves this row's material unchanged.
                    if (dlg.DialogResult != DialogResult.OK)
                        return;
                    DataSetMat set = dlg.mData;
                    // CreateInsulationForWall later reads this text through
                    // StandardMaterialCreateFrom. The preview is not rebuilt here; the new
                    // material only takes effect when the plates are created.
                    mStandardMat = item.Text = set.MaterialKurz;
                    advTree1.Invalidate();
                }
                catch (Exception exc) { Globals.AddError(exc); }
            }
            finally
            {
                Opacity = 100.0;
            }
        }

        /// <summary>
        /// The user clicked one of the checkboxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdvTree1_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            try
            {
                if (e.Cell == null)
                    return;

                // Any check change rebuilds the whole preview, so an unchecked layer drops out of
                // the view at once.
                CoordinateCreateInsulation(true);
            }
            catch (Exception exc) { Globals.AddError(exc); }
        }

        /// <summary>
        /// Do the actual job
        /// </summary>
        /// <param name="forPreview">Show as preview</param>
        /// <param name="wallID">The wall from which to create</param>
        void CreateInsulationForWall(bool forPreview, int wallID, NodeCollection nodes, IUndoRedo undo)
        {
            try
            {
                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                tree.SetPlacingTyp(true);
                // Supplies the wall axis that sets the face-selection direction below.
                FormularCut cut = new FormularCut(tree, wallID, ePageTypes.PRINT_FORMAT);
                EqRay axis = cut.GetAxis();
                // For an axis direction of (1, 0, 0) this gives (0, -1, 0); only tessellated faces
                // whose normal matches it become plates.
                VecXYZ cuttingDir = new VecXYZ(axis.Dir.Y, -axis.Dir.X, 0.0); //Vector normal to wall normal pointing to top of wall
                cuttingDir.Normalize();
                longArrayW wallChildren = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);

                // Counts only layer children, checked or not, so it stays aligned with the rows
                // made by CreateTreeNodesForLayer, which apply the same filter in the same order.
                int locIndex = 0;
                List<int> insulPlates = new List<int>();
                List<int> insulLogClients = new List<int>();
                for (int i = 0; i < wallChildren.Count; ++i)
                {
                    int magNr = tree.NODE_GetMachineNumber(wallChildren.ItemVal(i));
                    if (magNr != 40001 && magNr != 40006)
                        continue;

                    // Unchecked layers still advance the index, so the next layer reads the next
                    // row.
                    if (!nodes[locIndex].Cells[0].Checked) //this plate is not checked to create an insulation
                    {
                        locIndex++;
                        continue;
                    }                    

                    // Each layer gets its own temporary tree, so the holes and Boolean operations
                    // never touch the main tree.
                    NCTreeStructW newTree = new NCTreeStructW();
                    int logClient = newTree.NODE_CreateLogicalClient("hn");
                    newTree.NODE_SetAsCurrent(logClient);

                    //retrieving the standard material
                    SolidObjMaterialW mat = tree.StandardMaterialCreateFrom(nodes[locIndex].Cells[3].HostedItem.Text, "Standard");

                    double thick = tree.PLATE_GetThickness(wallChildren.ItemVal(i));
                    tree.NODE_SetAsCurrent(wallChildren.ItemVal(i));
                    // The inverse layer matrix maps the world-space tessellation points back into
                    // the layer's local plane for the final plates.
                    Matrix43 matInv = new Matrix43(tree.NODE_GetCurrentMatrixInv());

                    //Create the base plate polygon
                    int basePlate = newTree.PLATE_Create("ts", tree.PLATE_GetPolygon(wallChildren.ItemVal(i)),
                                                         83010, thick, tree.NODE_GetMatrix(wallChildren.ItemVal(i)));
                    newTree.NODE_SetAsCurrent(basePlate);

                    //Add the openings
                    longArrayW foundWallOpenings = tree.BOUGH_GetTreeIDArray(wallChildren.ItemVal(i), 
                                                                             10000, 10151);
                    List<int> holeID = new List<int>();

                    for (int j = 0; j < foundWallOpenings.Count; ++j)
                    {
                        // Openings under this layer, in the range 10000 to 10151, are copied under
                        // the base plate to act as hole solids.
                        holeID.Add(newTree.BOUGH_InsertNode(basePlate, false, tree, foundWallOpenings.ItemVal(j)));
                    }

                    //Add the additional polygons
                    foundWallOpenings = tree.BOUGH_GetTreeIDArray(wallID, 30002, 30003);
                    for (int j = 0; j < foundWallOpenings.Count; ++j)
                    {
                        // Openings of the whole wall in the range 30002 to 30003 are widened
                        // through ApertureEnlargement and added as separate hole plates named
                        // "oe".
                        List<ApertureEnlargement> aeList = ApertureEnlargement.GetApertureEnlargementsFromTree(tree, foundWallOpenings.ItemVal(j));
                        newTree.NODE_SetAsCurrent(logClient);
                        PolygonW originalPolygon = tree.PLATE_GetPolygon(foundWallOpenings.ItemVal(j));
                        double rad1 = 0.0, rad2 = 0.0, thicht = 0.0, castDepth = 0.0;
                        PolygonW ply = aeList[i].GetEnlargedPolygon(originalPolygon, ref rad1, ref rad2, ref thicht, ref castDepth);
                        holeID.Add(newTree.PLATE_Create("oe", ply, 83010, tree.PLATE_GetThickness(foundWallOpenings.ItemVal(j)), tree.NODE_GetMatrix(foundWallOpenings.ItemVal(j))));
                    }

                    //Create the solid, and cut out all openings
                    newTree.SOLID_Compute(logClient);
                    mModel.Clear(true);
                    mModel.CreateFromNCTreeStruct(newTree, false);
                    foreach (int hole in holeID)
                    {
                        // Every hole is subtracted, with no collision test, unlike the polygon
                        // path.
                        newTree.SOLID_DoBooelean(basePlate, hole, 1); //1 = FIRST_WITH_SECOND_SUBTRACTED_KEEPSECOND
                    }

                    //get the tesselation for that insulation plate
                    mModel.DeleteTesselObj(basePlate);
                    // The tessellation collection is scanned for the object built from the base
                    // plate. If none matches, newObj stays null and no plates are created for this
                    // layer.
                    int counter = newTree.SOLID_CollectionCreate(basePlate);
                    MBaseObj newObj = null;
                    for (int n = 0; n < counter; n++)
                    {
                        newObj = MBaseObj.CreateFromSolid(newTree, n);
                        if (newObj != null && newObj.mTreeID == basePlate)
                        {
                            break;
                        }
                        newObj = null;
                    }

                    //From now-on take the tesselation as a base

                    if (newObj != null)
                    {
                        if (forPreview)
                            mModel.objCollection.Add(newObj);
                        else
                        {
                            //create a logical client for foam insulation in the main tree and get the tesselation for that area
                            tree.NODE_SetAsCurrent(wallChildren.ItemVal(i));
                            // A logical client under the layer, with machine number 20001, holds
                            // this layer's insulation plates; it is created only in the final run.
                            int foamLogClient = tree.NODE_CreateLogicalClient("Dämmung");
                            tree.NODE_SetMachineNumber(foamLogClient, 20001);
                            insulLogClients.Add(foamLogClient);

                            //This loop extracts all faces pointing towards the wall normal
                            for (int j = 0; j < newObj.mSurfaces.Count; ++j)
                            {
                                SolidTesselSurface sTs = newObj.mSurfaces[j];
                                // Each matching face gives one plate, so a layer split by openings
                                // into several faces gives several plates.
                                if (sTs.mNormalVector.CompareDirection(cuttingDir))
                                {
                                    //retrieve the polygonal outline of that face
                                    var plyPoints = sTs.GetSurfacePolygon(false);
                                    if (plyPoints == null || plyPoints.Count <= 2)
                                        continue;               //Sometimes this happens?!
                                    PolygonW ply = new PolygonW();
                                    //transform the points back into the coordinate system of the wall and create the polygon for the actual plate
                                    foreach (VecXYZ v in plyPoints)
                                    {                                        
                                        //Apply back transformation
                                        VecXYZ vx = v * 100.0; //back to m
                                        // After the inverse matrix the points are in layer
                                        // coordinates. Z is then dropped, so the outline lies in
                                        // the layer's base plane and the plate is created with a
                                        // default matrix under the client.
                                        vx = matInv.MultPoint(vx);
                                        ply.Add(new PolyPointW(vx.X, vx.Y, 0.0));
                                    }
                                    tree.NODE_SetAsCurrent(foamLogClient);
                                    int plateID = tree.PLATE_Create(nodes[locIndex].Cells[2].Text, ply,
                                                                    83010, thick, new MCppLink.Matrix43W());
                                    tree.NODE_SetCurrent(plateID);
                                    tree.NODE_SetMaterial(mat);
                                    // i counts every child from the query, including skipped
                                    // non-layer children, so the third child gets layer number 3.
                                    tree.NODE_SetWallLayerNumber(i + 1);
                                    insulPlates.Add(plateID);
                                }
                            }                                  

                        }
                        
                    }
                    if (forPreview)
                        mPlugInHRB.Raltalia.ViewModell.boxCollection.Add(mModel.FindTesselObj(basePlate).Clone());
                    locIndex++;
                }

                //Add all created insulation plates to the undo all at once (iteration of the main tree or the undo function is too slow)
                if (!forPreview)
                {
                    // Each plate is copied into a fresh tree of its own and registered as a
                    // separate partial undo entry.
                    foreach (int dataRow in insulPlates)
                    {
                        NCTreeStructW foamTree = new NCTreeStructW(false);
                        foamTree.BOUGH_InsertNode(0, true, tree, dataRow);

                        undo.AddUndoPartialObj(foamTree, eInterfaceUndoTyp.UNDO_INDIVIDUALTREE, dataRow, dataRow);
                    }

                    foreach (int plates in insulPlates)
                    {
                        // Each new plate's tessellation is queued for replacement and rebuilt, so
                        // the view shows the final plates.
                        mPlugInHRB.Raltalia.ViewModell.AddTesselObjToReplaceList(new MBaseObj(plates));
                        mPlugInHRB.Raltalia.CreateTesselObjForTree(plates);
                    }
                }                
            }
            catch (Exception exc) { Globals.AddError(exc); }
        }


        /// <summary>
        /// Do the actual job for polygons
        /// </summary>
        /// <param name="forPreview">Show as preview</param>
        void CreateInsulationForPoly(bool forPreview, IUndoRedo undo)
        {
            try
            {
                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                tree.SetPlacingTyp(true);

                List<int> insulPlates = new List<int>();
                // Stays -1 unless the final branch creates the insulation client; the undo step
                // below checks this.
                int foamLogClient = -1;
                NCTreeStructW newTree = new NCTreeStructW();

                //A place is already selected, so we can retrieve the matrix
                VecXYZ extend = mPolyDirection * (dbThick.dValue * 0.5);
                Matrix43 poly = Matrix43.ComputeMatrix(mSelPoints[0]  - extend,
                                                       mSelPoints[1]  - extend,
                                                       mSelPoints[2]  - extend);
                Matrix43 polyInv = poly.Invert();

                PolygonW ply = new PolygonW();
                //transform the points back into the coordinate system of the wall and create the polygon for the actual plate
                foreach (VecXYZ v in mSelPoints)
                {
                    //We've got the inverted transformation already
                    VecXYZ vx = polyInv.MultPoint(v);
                    // Dropping Z puts the local outline flat on the frame's base plane.
                    ply.Add(new PolyPointW(vx.X, vx.Y, 0.0));
                }
                // Plane through the first three corners, used later to keep only faces that lie in
                // the picked plane.
                var plane =new EqPlane(mSelPoints[0], mSelPoints[1], mSelPoints[2]);

                //retrieving the standard material
                SolidObjMaterialW mat = tree.StandardMaterialCreateFrom(btnMaterial.Text, "Standard");

                // The logical client carries the frame matrix, so the base plate under it can use
                // a default matrix and the local outline.
                int logClient = newTree.NODE_CreateLogicalClient(0, "log", poly.ConvertW());
                newTree.NODE_SetAsCurrent(logClient);

                //Create the base plate polygon
                int basePlate = newTree.PLATE_Create("ts", ply,
                                                     83010, dbThick.dValue, new Matrix43W());
                newTree.NODE_SetAsCurrent(basePlate);

                longArrayW foundWallOpenings;
                if (mFreePoly) 
                    foundWallOpenings = tree.BOUGH_GetTreeIDArray(mBuildSecID,
                                                              10000, 10151);
                else
                {
                    longArrayW ids = new longArrayW();
                    ids.Add(10006);
                    ids.Add(10007);
                    ids.Add(10026);
                    ids.Add(10027);
                    ids.Add(10006);
                    ids.Add(10020);
                    ids.Add(10019);
                    ids.Add(10010);
                    ids.Add(10024);
                    ids.Add(10025);
                    foundWallOpenings = tree.BOUGH_GetTreeIDArray(mBuildSecID, ids);
                    //add the second kartusche
                    longArrayW kartusches = tree.BOUGH_GetClientIDs(mWallID);
                    if (kartusches != null)
                    {
                        for (int k = 0; k < kartusches.Count; ++k)
                        {
                            PolygonW kartoutLine = tree.PLATE_GetPolygon(kartusches.ItemVal(k));
                            if (kartoutLine == null || kartoutLine.Count < 2)
                                continue;
                            Matrix43W kartoutLineMatrix = tree.PLATE_GetMatrix(kartusches.ItemVal(k));
                            kartoutLine.Trans(kartoutLineMatrix);
                            kartoutLine.Trans(polyInv.ConvertW());
                            kartoutLine.SetPointZToZero();
                            newTree.NODE_SetAsCurrent(basePlate);
                            if (newTree.CNC_SelectMachineUnit("CNC_Loch_Polygonal"))
                            {
                                var cutout = newTree.CNC_PlaceMachineUnit(new XYZW(0.0, 0.0, 0.0), kartoutLine);
                            }
                        }
                    }
                }

                newTree.NODE_SetAsCurrent(basePlate);
                List<int> holeID = new List<int>();
                for (int j = 0; j < foundWallOpenings.Count; ++j)
                {
                    // Each opening is copied under a temporary client that carries the matrix of
                    // the opening's parent one level up, so the copy keeps its world placement.
                    int tmpLogClient = newTree.NODE_CreateLogicalClient(0, "hn", tree.NODE_GetMatrix(tree.NODE_GetParentID(foundWallOpenings.ItemVal(j), 1)));
                    holeID.Add(newTree.BOUGH_InsertNode(tmpLogClient, false, tree, foundWallOpenings.ItemVal(j)));
                    newTree.NODE_SetCurrent(holeID[holeID.Count - 1]);
                    int child = newTree.NODE_ClientGetCnt();

                    //Hack: Remove everything out of the logical client that is not a fal kartusch
                    for (int p = child - 1; p >= 0; --p)
                    {
                        // The current node is set again on every pass so that NODE_ClientGetID(p)
                        // always refers to the clients of the inserted copy.
                        newTree.NODE_SetCurrent(holeID[holeID.Count - 1]);
                        int magNr = newTree.NODE_GetMachineNumber(newTree.NODE_ClientGetID(p));

                        if (magNr != 100 &&
                            magNr != 103 &&
                            magNr != 1701 &&
                            magNr != 500 &&
                            magNr != 501 &&
                            magNr != 1001 &&
                            magNr != 1700)
                            newTree.BOUGH_Delete(newTree.NODE_ClientGetID(p));
                    }
                }
                newTree.SOLID_Compute(0);
                // Default solid is created for preview or wall unit
                mModel.Clear(true);
                mModel.CreateFromNCTreeStruct(newTree, false);
                foreach (int hole in holeID)
                {
                    // Only holes that collide with the base plate within a tolerance of 0.1 are
                    // subtracted; openings elsewhere in the build section are ignored.
                    if (newTree.NODE_IsCollision(basePlate, hole, 0.1)) 
                        newTree.SOLID_DoBooelean(basePlate, hole, 1); //1 = FIRST_WITH_SECOND_SUBTRACTED_KEEPSECOND
                }

                mModel.DeleteTesselObj(basePlate);
                int counter = newTree.SOLID_CollectionCreate(basePlate);
                MBaseObj newObj = null;

                for (int n = 0; n < counter; n++)
                {
                    newObj = MBaseObj.CreateFromSolid(newTree, n);
                    if (newObj != null && newObj.mTreeID == basePlate)
                    {
                        break;
                    }
                    newObj = null;
                }

                //From now-on take the tesselation as a base

                if (newObj != null)
                {
                    if (forPreview)
                        mModel.objCollection.Add(newObj);
                    else
                    {
                        //create a logical client for foam insulation in the main tree and get the tesselation for that area
                        tree.NODE_SetAsCurrent(mBuildSecID);
                        foamLogClient = tree.NODE_CreateLogicalClient("Dämmung");
                        tree.NODE_SetMachineNumber(foamLogClient, 20001);
                        // The placing type stays off while the final plates are created and is
                        // switched back on once the face loop ends.
                        tree.SetPlacingTyp(false);

                        //This loop extracts all faces pointing towards the wall normal
                        for (int j = 0; j < newObj.mSurfaces.Count; ++j)
                        {
                            SolidTesselSurface sTs = newObj.mSurfaces[j];
                            if (sTs.mNormalVector.CompareDirection(mPolyDirection))
                            {
                                //The user can also select vertical or diagonal faces of the box
                                if (plane.DistanceToPointAbs(sTs.mArray[0].v1*100.0) > 0.01) 
                                    continue;
                                //retrieve the polygonal outline of that face
                                var plyPoints = sTs.GetSurfacePolygon(true);
                                if (plyPoints == null || plyPoints.Count <= 2)
                                    continue;               //Sometimes this happens?!
                                ply = new PolygonW();
                                //transform the points back into the coordinate system of the wall and create the polygon for the actual plate
                                foreach (VecXYZ v in plyPoints)
                                {
                                    //Apply back transformation
                                    VecXYZ vx = v *  100.0; //back to m
                                    // polyInv brings each point into the frame. The plate then
                                    // gets poly as its matrix, which puts it back at the picked
                                    // place.
                                    vx = polyInv.MultPoint(vx);
                                    ply.Add(new PolyPointW(vx.X, vx.Y, 0.0));
                                }
                                tree.SetPlacingTyp(false);
                                tree.NODE_SetAsCurrent(foamLogClient);
                                int plateID = tree.PLATE_Create(txtName.Text, ply,
                                                                83010, dbThick.dValue, poly.ConvertW());
                                tree.NODE_SetCurrent(plateID);
                                tree.NODE_SetMaterial(mat);
                                insulPlates.Add(plateID);
                            }
                        }
                        tree.SetPlacingTyp(true);
                    }

                }
                if (forPreview)
                {
                    MBaseObj newPrevObj = mModel.FindTesselObj(basePlate);
                    // The preview box gets material item 1 before it is shown.
                    newPrevObj.mMaterialItem = 1;
                    mPlugInHRB.Raltalia.ViewModell.boxCollection.Add(newPrevObj);
                }

                //Add all created insulation plates to the undo all at once (iteration of the main tree or the undo function is too slow)
                if (!forPreview)
                {
                    if (foamLogClient != -1)
                    {
                        NCTreeStructW foamTree = new NCTreeStructW(false);
                        // The whole insulation client, with all its plates, is copied once into a
                        // fresh tree and stored as a single partial undo entry.
                        foamTree.BOUGH_InsertNode(0, true, tree, foamLogClient);

                        undo.AddUndoPartialObj(foamTree, eInterfaceUndoTyp.UNDO_INDIVIDUALTREE, foamLogClient, foamLogClient);
                    }
                    foreach (int plates in insulPlates)
                    {
                        mPlugInHRB.Raltalia.ViewModell.AddTesselObjToReplaceList(new MBaseObj(plates));
                        mPlugInHRB.Raltalia.CreateTesselObjForTree(plates);
                    }
                }

            }
            catch (Exception exc) { Globals.AddError(exc); }
        }
        #endregion

        #region Events
        /// <summary>
        /// Do the actual work
        /// </summary>
        /// <returns></returns>
        protected override bool EndOK()
        {
            // Final creation. It returns true even when creation logged an error, because the
            // creation methods catch their own exceptions.
            CoordinateCreateInsulation(false);
            return true;
        }

        /// <summary>
        /// Don't do the work
        /// </summary>
        /// <returns></returns>
        protected override bool EndCancel()
        {
            // Removes the preview boxes so nothing remains in the view after cancelling.
            mPlugInHRB.Raltalia.ViewModell.ClearBoxes();            
            mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
            return base.EndCancel();
        }

        private void dbThick_Leave(object sender, EventArgs e)
        {
            // Rebuilds the preview with the edited thickness; in the wall polygon mode the field
            // is disabled, so this path is not reached there.
            CoordinateCreateInsulation(true);
        }

        private void btnMaterial_Click(object sender, EventArgs e)
        {
            try
            {
                ShowMaterialDlg dlg = new ShowMaterialDlg();
                dlg.materialName = btnMaterial.Text;
                dlg.ShowDialog();
                if (dlg.DialogResult != DialogResult.OK)
                    return;
                DataSetMat set = dlg.mData;
                // The preview is not rebuilt here; CreateInsulationForPoly reads the button text
                // when it creates the plates.
                btnMaterial.Text = mStandardMat = set.MaterialKurz;
            }
            catch (Exception exc) { Globals.AddError(exc); }
        }
        #endregion
    } //CreateInsulationDlg
}
