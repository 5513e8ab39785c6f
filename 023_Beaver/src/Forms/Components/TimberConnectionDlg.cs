/*
 * A dialog for choosing a timber connector from a tree, previewing it placed on the selected
 * components, and then writing the result into the project. The tree is filled from a standard
 * text file and from files in a user folder. Selecting a leaf stores its name and file path in
 * static fields, which keep the choice for the next dialog instance. It then calls ShowTheModel.
 * That method places the connector in a scratch tree and copies it into TBuffer(), where it also
 * trims the components and adds borings, lap joints or notches. Every option control reruns
 * ShowTheModel. ReplaceComponents copies the changed components and the connector parts back into
 * ProjectTree() under one undo entry.
 */
namespace Beaver.Forms.Components
{
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using Common;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using MCppLink;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Undo;

    /// <summary>
    /// Verwaltung der Bauteilzwischenverbindung, die in einen Binder gesetzt werden kann.
    /// </summary>
    public class TimberConnectionDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Text of the last selected leaf. It is static, so the next dialog instance reselects it
        /// in TimberConnectionDlg_Load. It is cleared when the standard library can no longer
        /// select that name.
        /// </summary>
        private static string mConnectionName = "";
        /// <summary>
        /// Empty for a library connection. Otherwise it holds the path of a user connection file,
        /// and that choice decides between the library and file branches throughout placement.
        /// </summary>
        private static string mConnectionFileName = "";
        /// <summary>
        /// Target plane in view units, taken from the view for the component count passed in. It is
        /// multiplied by 100 before use, because tree coordinates are 100 times the view units
        /// (RefreshPreview scales back by 0.01).
        /// </summary>
        private EqPlane mTargetPlane;
        /// <summary>
        /// Number of components the connector joins, and also the index of one further entry in
        /// mBufferIDs and boxCollection that serves as main timber or reference. A value of -1
        /// means edit mode: ShowTheModel then only previews the bare connector.
        /// </summary>
        private int mCntComp1 = -1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// rbBoth, rbMain, rbBeside and rbBackCut form one radio group. It decides how far the
        /// connector reaches into each timber and which enlargement group stays enabled.
        /// </summary>
        private CheckBoxX rbBoth;
        private CheckBoxX rbMain;
        private CheckBoxX rbBeside;
        private AdvTree advTree;
        private Node AdvRootNode;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private GroupPanel gpPlaceType;
        private CheckBoxX rbBackCut;
        private GroupPanel gpEnlarge;
        private GroupPanel gpEnlargeBeside;
        /// <summary>
        /// Enlargement of the joint on the beside timber, used by PlaceLapJointFront: above and
        /// bottom widen the cut, and side is added on both sides of its height.
        /// </summary>
        private DoubleEdit.DoubleBox dbAboveBeside;
        private DoubleEdit.DoubleBox dbBottomBeside;
        private DoubleEdit.DoubleBox dbSideBeside;
        private LabelX labelX4;
        private LabelX labelX5;
        private LabelX labelX6;
        private GroupPanel gpEnlargeMain;
        /// <summary>
        /// Enlargement of the joint on the main timber, used by PlaceLapJoint and SetNotch, and by
        /// SetLapJoin for the bag size.
        /// </summary>
        private DoubleEdit.DoubleBox dbAboveMain;
        private DoubleEdit.DoubleBox dbBottomMain;
        private DoubleEdit.DoubleBox dbSideMain;
        private LabelX labelX3;
        private LabelX labelX2;
        private LabelX labelX1;
        /// <summary>
        /// Offsets of the placement point: sideways along the line where side plane and end plane
        /// meet, and in height toward or away from the timber surface.
        /// </summary>
        private DoubleEdit.DoubleBox dbSidePos;
        private DoubleEdit.DoubleBox dbHeightPos;
        private LabelX labelX7;
        private LabelX labelX8;
        private GroupPanel gpPage;
        /// <summary>
        /// Reference side of the timber. When none of sides 1 to 3 is checked, every consumer falls
        /// back to side 4.
        /// </summary>
        private CheckBoxX rdbSide4;
        private CheckBoxX rdBSide3;
        private CheckBoxX rdBSide2;
        private CheckBoxX rdBSide1;
        private CheckBoxX chbTrimCut;
        private CheckBoxX chbBesideAsBag;
        private CheckBoxX chbMainAsBag;
        private GroupPanel gpBoring;
        /// <summary>
        /// Enlargement and deepening for borings. Set 1 applies to the first matching boring of
        /// each connector client and set 2 to all later ones. The group is enabled only while
        /// SetBoring finds such borings.
        /// </summary>
        private DoubleEdit.DoubleBox dbDeepening2;
        private LabelX labelX12;
        private DoubleEdit.DoubleBox dbEnlarge2;
        private DoubleEdit.DoubleBox dbDeepening1;
        private DoubleEdit.DoubleBox dbEnlarge1;
        private LabelX labelX9;
        private LabelX labelX10;
        private LabelX labelX11;
        private GroupPanel groupPanel2;
        private CheckBoxX chbMirrorX;
        /// <summary>
        /// Offset along the end-plane normal. The library branch of ShowTheModel may overwrite it
        /// with a computed distance, so the field then shows that value.
        /// </summary>
        private DoubleEdit.DoubleBox dbLengthPos;
        private LabelX labelX13;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private TabControlPanel tabControlPanel1;
        private TabItem tabItem1;
        private TabControlPanel tabControlPanel2;
        private TabItem tabItem2;
        /// <summary>
        /// When checked, ShowTheModel hands over to PlaceAlongConnection, which lays the connector
        /// flat on the chosen side instead of at the timber end.
        /// </summary>
        private CheckBoxX chBPlaceAlong;
        private GroupPanel gpAlong;
        private GroupPanel gpAlongAngle;
        /// <summary>
        /// Extra rotation for placing along the timber, added to the angle computed in
        /// PlaceAlongConnection. When all three other options are off (rbAlong_0), nothing is
        /// added.
        /// </summary>
        private CheckBoxX rbAlong_270;
        private CheckBoxX rbAlong_180;
        private CheckBoxX rbAlong_90;
        private CheckBoxX rbAlong_0;
        private CheckBoxX chBRotateAlongCon;
        /// <summary>
        /// Adds a half turn to the rotation in the end-placement branch. chbMirrorX instead negates
        /// the rotation, and it also swaps notch and cut dimensions.
        /// </summary>
        private CheckBoxX chBMirrorY;

        /// <summary>
        /// Used when components are selected. The target plane is read once here, so later preview
        /// runs all measure against the same plane.
        /// </summary>
        public TimberConnectionDlg(MDIParent parent, ChildViewBase ChildView, string sCaption, int cntComp)
             : base(parent, ChildView)
        {
            this.InitializeComponent();
            this.mCntComp1 = cntComp;
            this.mTargetPlane = this.mMdiParent.view.GetBoxIndentPoint(cntComp);
            buttonAsStandard.Visible = false;
            buttonFromStandard.Visible = false;
        }

        /// <summary>
        /// Aufruf nur aus editMode (von timber selbst)
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="ChildView"></param>
        internal TimberConnectionDlg(MDIParent parent, ChildViewBase ChildView)
        {
            this.InitializeComponent();
            // -1 routes TimberConnectionDlg_Load and ShowTheModel into edit mode. In that mode no
            // reference side is read and the connector is shown alone at the origin.
            this.mCntComp1 = -1;
        }

        /// <summary>
        /// Fills the tree below the first root node. Each entry's manufacturer text is split at '/'
        /// into a group path, and the entry becomes a leaf under the deepest group. Library entries
        /// come first, then user files. Any exception is logged and leaves the tree partly filled.
        /// </summary>
        private void BuildTreeView()
        {
            try
            {
                // Without the standard file the method returns at once, so user connections are
                // not listed either.
                if(!System.IO.File.Exists(Globals.standardPath + "Deu_Verbinder.wbt"))
                    return;

                System.Collections.Generic.List<FreeTimber> freeTimbers = new System.Collections.Generic.List<FreeTimber>();
                using(System.IO.StreamReader ReadStandardFile = new System.IO.StreamReader(Globals.mStandardPath + "Deu_Verbinder.wbt", System.Text.Encoding.Unicode))
                {
                    FreeTimber timber = null;
                    while(!ReadStandardFile.EndOfStream)
                    {
                        string sReadLines = ReadStandardFile.ReadLine();
                        // A "[Bauteiltyp]" line closes the previous record and starts a new one.
                        // The line that follows holds the name from its sixth character on.
                        if(sReadLines == "[Bauteiltyp]")
                        {
                            if(timber == null)
                                timber = new FreeTimber("", "");
                            else
                            {
                                // Records without a manufacturer text are dropped, so only entries
                                // that can be sorted into a group appear.
                                if(timber.mManu.Length > 0)
                                    freeTimbers.Add(timber);
                                timber = new FreeTimber("", "");
                            }
                            // This reads one line ahead. The check below is then run on that name
                            // line, not on the marker line.
                            sReadLines = ReadStandardFile.ReadLine();
                            timber.mName = sReadLines.Substring(5);
                        }
                        // The manufacturer path is the text after the last comma. For a line
                        // ending in ",A/B/C" it becomes "A/B/C".
                        if(sReadLines.Contains("Attribute") && sReadLines.Contains("Fa"))
                            timber.mManu = sReadLines.Substring(sReadLines.LastIndexOf(',') + 1);
                    }
                    // The last record has no following marker, so it is added here under the same
                    // rule.
                    if(timber != null && timber.mManu.Length > 0)
                        freeTimbers.Add(timber);
                }
                #region look in user connection
                // Every file in this folder becomes a user connection named after its file name
                // without extension.
                if(System.IO.Directory.Exists(Globals.standardPath + "TimConSys"))
                {
                    string[] fileNames = System.IO.Directory.GetFiles(Globals.standardPath + "TimConSys");
                    if(fileNames != null && fileNames.Length > 0)
                    {
                        foreach(string fileName in fileNames)
                        {
                            string sNodeName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                            // "test" is the fallback group when no manufacturer attribute line is
                            // found or it has too few quoted parts.
                            string sManu = "test";
                            using(System.IO.StreamReader reader = new System.IO.StreamReader(fileName))
                            {
                                while(!reader.EndOfStream)
                                {
                                    string line = reader.ReadLine();
                                    line = line.TrimStart(' ');
                                    // Splitting at quote marks puts the value in element 3. For
                                    // example, `<Att n="Fa" v="X/Y"/>` gives [`<Att n=`, `Fa`, `
                                    // v=`, `X/Y`, `/>`], so the group path is "X/Y". Only the
                                    // first such line is read.
                                    if(line.StartsWith("<Att n=\"Fa\""))
                                    {
                                        string[] attValues = line.Split('"');
                                        if(attValues.Length <= 3) break;
                                        sManu = attValues[3];
                                        break;
                                    }
                                }
                            }
                            // The file path goes into the node Tag later. That marks the leaf as a
                            // user connection for loading and deleting.
                            FreeTimber timb = new FreeTimber(sNodeName, sManu);
                            timb.mFileName = fileName;
                            freeTimbers.Add(timb);
                        }
                    }
                }
                #endregion
                if(freeTimbers.Count != 0)
                {
                    // Groups hang below the first root node, which is created in
                    // InitializeComponent.
                    Node BaseNode = this.advTree.Nodes[0];
                    for(int i = 0; i < freeTimbers.Count; i++)
                    {
                        // Example: "A/B/C" yields three group levels A, B and C.
                        string[] arSplit = freeTimbers[i].mManu.Split('/');
                        Node pNode = null;
                        Node[] pFind = BaseNode.Nodes.Find(arSplit[0], false);
                        int pos = 0;
                        // Nodes.Find matches on Name, so new group nodes copy their text into Name
                        // for later lookups to succeed.
                        if(pFind == null || pFind.Length < 1)
                        {
                            pNode = new Node(arSplit[0]);
                            pNode.Name = pNode.Text;
                            BaseNode.Nodes.Add(pNode);
                            this.AddNewBough(ref pNode, arSplit, 1);
                        }
                        else
                        {
                            pNode = pFind[0];
                            pos = 1;
                            // Walks down existing groups level by level. At the first missing
                            // level the rest of the path is created, and pNode follows by ref to
                            // the new deepest node. For "A/B/C" with A and A/B present, only C is
                            // added and the leaf goes under C.
                            for(; pos < arSplit.Length; pos++)
                            {
                                pFind = pNode.Nodes.Find(arSplit[pos], false);
                                if(pFind == null || pFind.Length < 1)
                                {
                                    this.AddNewBough(ref pNode, arSplit, pos);
                                    break;
                                }
                                pNode = pFind[0];
                            }
                        }
                        // Library entries carry their FreeTimber file name as Tag, user files
                        // their full path.
                        Node TimNode = new Node(freeTimbers[i].mName);
                        TimNode.Tag = freeTimbers[i].mFileName;
                        pNode.Nodes.Add(TimNode);
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Appends groups[idx..] as a chain of nested nodes. Because parent is passed by ref, the
        /// caller's node ends on the last one created. With idx equal to groups.Length, nothing is
        /// added and parent stays as it was.
        /// </summary>
        private void AddNewBough(ref Node parent, string[] groups, int idx)
        {
            try
            {
                for(int i = idx; i < groups.Length; i++)
                {
                    Node pAdd = new Node(groups[i]);
                    pAdd.Name = pAdd.Text;
                    parent.Nodes.Add(pAdd);
                    // Moving the ref parameter is what lets the caller attach the leaf at the
                    // deepest level.
                    parent = pAdd;
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The tree must be built before the stored connection can be found by text. The reference
        /// side is set only when components were given.
        /// </summary>
        private void TimberConnectionDlg_Load(object sender, EventArgs e)
        {
            try
            {
                this.BuildTreeView();
                this.beaverView3DControl1.displayMode = eDisplayModes.Wireframe;
                // Checking a side radio raises rdbSide_CheckedChanged, which already runs
                // ShowTheModel with the connection stored from earlier.
                if(this.mCntComp1 != -1)
                    this.SetTimberRefPage();
                // Reselects the connection chosen in an earlier dialog. The first node with that
                // text is used, and it is previewed at once.
                if(TimberConnectionDlg.mConnectionName != null && TimberConnectionDlg.mConnectionName.Length > 0)
                {
                    Node selectNode = this.advTree.FindNodeByText(TimberConnectionDlg.mConnectionName);
                    if(selectNode != null)
                    {
                        this.advTree.SelectedNode = selectNode;
                        this.ShowTheModel();
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Presets the side radios from the reference page found at the first box's identification
        /// point, scaled by 100 to tree units with tolerance 0.01.
        /// </summary>
        private void SetTimberRefPage()
        {
            try
            {
                TreeCNC tc = new Beaver.Common.TreeCNC(this.mMdiParent.NcTree);
                double dPos = 0.0;
                int nRefPage = tc.GetRefPage(this.mMdiParent.D3DModelCache.boxCollection[0].mTreeID, this.mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint * 100, 0.01, ref dPos);
                // Pages 1 to 3 map to their radio. Any other result, including 4, checks side 4.
                if(nRefPage == 1)
                    this.rdBSide1.Checked = true;
                else if(nRefPage == 2)
                    this.rdBSide2.Checked = true;
                else if(nRefPage == 3)
                    this.rdBSide3.Checked = true;
                else
                    this.rdbSide4.Checked = true;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Only leaves count as connections. Clicking a group node changes nothing, so the previous
        /// choice and preview stay.
        /// </summary>
        private void advTree_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            try
            {
                if(e.Node == null)
                    return;
                // Group nodes have children, leaves have none.
                if(e.Node.Nodes.Count != 0)
                    return;
                TimberConnectionDlg.mConnectionName = e.Node.Text;
                // Cleared first so that a library leaf does not keep the path of an earlier user
                // file.
                TimberConnectionDlg.mConnectionFileName = "";
                if(e.Node.Tag != null)
                    TimberConnectionDlg.mConnectionFileName = e.Node.Tag.ToString();
                this.ShowTheModel();
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Edit-mode preview. The selected library connection is placed alone at the origin,
        /// pointing along X with no rotation, in a fresh tree and shown without any timber.
        /// </summary>
        private void ShowTheModelToCreateIntern()
        {
            try
            {
                if(mConnectionName == null || mConnectionName.Length == 0)
                    return;
                MCppLink.NCTreeStructW TBufConnect = new MCppLink.NCTreeStructW(true);
                // Names the standard library cannot select are ignored and nothing is shown.
                if(!TBufConnect.NODE_SelectTimberConnection(mConnectionName))
                    return;
                // im Bezug
                TBufConnect.NODE_PlaceComponent(TimberConnectionDlg.mConnectionName, new XYZW(), new XYZW(1, 0, 0), 0, 0, 0);

                // On the first preview the camera takes the control's current origin, direction
                // and zoom. Later calls pass null so the user's view is kept.
                if(mbFirstCall)
                {
                    beaverView3DControl1.ShowNcTree(TBufConnect, beaverView3DControl1.objectOrigin,
                                                    beaverView3DControl1.visualDirection,
                                                    beaverView3DControl1.zoomFactor);
                    beaverView3DControl1.Refresh3DOrbit(null, true);
                    beaverView3DControl1.Render();
                    mbFirstCall = false;
                }
                else
                    beaverView3DControl1.ShowNcTree(TBufConnect, null, null, 1f);
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Rebuilds the whole preview from the stored connection and all dialog options. The
        /// connector is loaded into TBufConnect and then placed for each of the first mCntComp1
        /// components. Each placement gets a trim and machining in TBuffer(), and the preview is
        /// centred on the last position. There are two geometric paths: a logical library
        /// connection is placed across the target plane, anything else at the nearer timber end.
        /// </summary>
        private void ShowTheModel()
        {
            try
            {
                // Edit mode has no components to cut, so only the connector itself is shown.
                if(this.mCntComp1 == -1)
                {
                    this.ShowTheModelToCreateIntern();
                    return;
                }
                // Disabled before each run. SetBoring enables it again only if the current
                // connector carries borings it can enlarge.
                this.gpBoring.Enabled = false;
                if(TimberConnectionDlg.mConnectionName == null || TimberConnectionDlg.mConnectionName.Length == 0)
                    return;
                MCppLink.NCTreeStructW TBufConnect = new MCppLink.NCTreeStructW(false);
                // Library connections are selected by name. Failure also clears the stored name,
                // so the next dialog does not try it again.
                if(mConnectionFileName == string.Empty)
                {
                    if(!TBufConnect.NODE_SelectTimberConnection(TimberConnectionDlg.mConnectionName))
                    {
                        // The stored name is cleared here so TimberConnectionDlg_Load will not
                        // retry this entry.
                        TimberConnectionDlg.mConnectionName = "";
                        return;
                    }
                }
                else
                {
                    if(!File.Exists(mConnectionFileName)) return;
                    if(!TBufConnect.LoadFromXML(mConnectionFileName)) return;

                }
                // create buffer of brushed components
                this.CreateNcTreeBuffer();

                // CreateNcTreeBuffer has run just before, because every trim and placement below
                // works on TBuffer() and mBufferIDs.
                if(this.chBPlaceAlong.Checked)
                {
                    this.PlaceAlongConnection(TBufConnect);
                    return;
                }

                TreeCNC tc = new TreeCNC(this.TBuffer());
                int nDeleted;
                // Scaled from view units to tree units. In the end-placement branch it is replaced
                // for each component by that component's end plane.
                EqPlane traceTheatPlane = this.mTargetPlane * 100;
                int connectionId;
                // A library connection is placed at the origin to get its node ID. For a loaded
                // file the connection is taken as node 2, the same ID copied from below.
                if(mConnectionFileName == string.Empty)
                {
                    connectionId = TBufConnect.NODE_PlaceComponent(TimberConnectionDlg.mConnectionName, new XYZW(), new XYZW(1, 0, 0), 0, 0, 0);
                }
                else
                {
                    connectionId = 2;
                }

                if(!TBufConnect.NODE_SetAsCurrent(connectionId))
                    return;
                // Both attributes are read from the connector. SetToSide equal to 1 later adds a
                // surface offset and keeps the reference intersection. cornerWidth widens the
                // trim.
                double cornerWidth = TreeCNC.GetAttibuteDouble(TBufConnect, connectionId, "bc");
                int setToSide = TreeCNC.GetAttibuteLong(TBufConnect, connectionId, "SetToSide");
                double len, sizeY, sizeZ;
                double minMove = 0;
                // len, sizeY and sizeZ are the connector's bounding-box extents in X, Y and Z.
                // minMove is its smallest X.
                this.GetConnectionDimension(TBufConnect, connectionId, out len, out sizeY, out sizeZ, ref minMove);
                // Subtracted from every placement Z and added back in RefreshPreview. The logical
                // client created next carries the build-section matrix, so that height would
                // otherwise count twice.
                double buildSectionZ = this.ProjectTree().NODE_GetMatrix(this.mMdiParent.project.CurrentBuildSectionID).Get43();
                // Each placed copy goes below this logical node. The whole node is then copied
                // into TBuffer() and the copy deleted from TBufConnect, so every copy holds only
                // the current placement.
                int ndHNLogical = TBufConnect.NODE_CreateLogicalClient(0, "hn", this.ProjectTree().NODE_GetMatrix(this.mMdiParent.project.CurrentBuildSectionID));
                // Same mapping as the radios: side 4 unless sides 1 to 3 are checked.
                ePageTypes sidePage = ePageTypes.Page4;
                if(this.rdBSide1.Checked)
                    sidePage = ePageTypes.Page1;
                else if(this.rdBSide2.Checked)
                    sidePage = ePageTypes.Page2;
                else if(this.rdBSide3.Checked)
                    sidePage = ePageTypes.Page3;
                VecXYZ pos = null;
                // Logical library connections are set across the end plane between each component
                // and the main timber at mBufferIDs[mCntComp1]. They get lap joints instead of
                // borings.
                if(TBufConnect.NODE_IsLogical(connectionId) && mConnectionFileName == string.Empty)
                {
                    // The main timber is the extra entry after the joined components, and it
                    // receives the lap joint from PlaceLapJoint.
                    FormularCut fcMainTimber = new FormularCut(TBuffer(), this.mBufferIDs[this.mCntComp1], ePageTypes.Project);
                    for(int i = 0; i < this.mCntComp1; i++)
                    {
                        FormularCut fc = new FormularCut(this.TBuffer(), this.mBufferIDs[i], ePageTypes.Project);
                        EqRay origAxis = fc.GetAxis();

                        FormularCut fc2 = new FormularCut(this.TBuffer(), this.mBufferIDs[i], sidePage);
                        VecXYZ rotation = null;
                        EqPlane sidePlane = fc2.GetPlaneXY();

                        TreeCNC.GetAxisAndRotations(this.TBuffer(), this.mBufferIDs[i], sidePlane, ref origAxis, ref rotation);

                        // Line where the chosen side face meets the target plane. The connector is
                        // centred on this line.
                        var rayOnPurlinXY = EqPlane.GetInterRay(sidePlane, traceTheatPlane);

                        // The axis is moved sideways by dbSidePos before meeting the target plane,
                        // so the side offset shifts the reference point.
                        origAxis = fc.GetAxis(this.dbSidePos.dValue, 0);
                        VecXYZ purlinIntern = origAxis.InterSection(traceTheatPlane);
                        // pt2 is the foot of the perpendicular from the axis point onto the side
                        // line. pos lies back from it toward the axis by half the connector height
                        // plus dbHeightPos. Example: sizeZ 120 and height 10 give 70 units.
                        var pt2 = EqRay.SounderPoint(rayOnPurlinXY, purlinIntern);

                        var dir = pt2 - purlinIntern;
                        dir.Normalize();

                        dir *= (sizeZ * 0.5) + this.dbHeightPos.dValue;
                        pos = pt2 - dir;

                        // Mirroring is a sign change of the rotation about the connector's length
                        // axis.
                        if(this.chbMirrorX.Checked)
                            rotation.X = -rotation.X;
                        // Back cut: the component is trimmed at the plane with offset -len. The
                        // connector is then moved half its length along the normal, e.g. 100 for
                        // len 200, so it sits in the cut-away space.
                        if(this.rbBackCut.Checked)
                        {
                            origAxis = fc.GetAxis();
                            purlinIntern = origAxis.InterSection(traceTheatPlane);
                            tc.TrimComponent(this.mBufferIDs[i], this.mMdiParent.D3DModelCache.boxCollection[i].mIdentPoint * 100, traceTheatPlane, null, false, -len, out nDeleted);
                            VecXYZ move = traceTheatPlane.N * (-len * 0.5);
                            pos -= move;
                            pos.Z -= buildSectionZ;
                            // Placement must happen below the logical node so the build-section
                            // matrix applies. The temporary copy is deleted after being copied
                            // into TBuffer().
                            TBufConnect.NODE_SetAsCurrent(ndHNLogical);
                            int TesTreeID = TBufConnect.NODE_PlaceComponent(mConnectionName, pos.convertW(), (pos + traceTheatPlane.N).convertW(), rotation.X, 0, 0);
                            connectionId = this.TBuffer().BOUGH_InsertNode(0, false, TBufConnect, ndHNLogical);
                            TBufConnect.BOUGH_Delete(TesTreeID);
                        }
                        else
                        {// cut at boring point
                            // Trimmed exactly at the plane. The FormularCut is rebuilt afterwards
                            // because the trim changed the component, and the lap-joint reference
                            // point must come from the trimmed axis.
                            tc.TrimComponent(this.mBufferIDs[i], this.mMdiParent.D3DModelCache.boxCollection[i].mIdentPoint * 100, traceTheatPlane, null, false, 0, out nDeleted);
                            fc = new FormularCut(this.TBuffer(), this.mBufferIDs[i], ePageTypes.Project);
                            origAxis = fc.GetAxis();
                            purlinIntern = origAxis.InterSection(traceTheatPlane);
                            // dbLengthPos moves the connector along the normal. Beside shifts it
                            // by +len/2 into one timber, Main by -len/2 into the other, and Both
                            // leaves it centred on the plane.
                            var move = traceTheatPlane.N * this.dbLengthPos.dValue;
                            pos += move;
                            move = traceTheatPlane.N * (-len * 0.5);
                            if(this.rbBeside.Checked)
                                pos -= move;
                            else if(this.rbMain.Checked)
                                pos += move;
                            pos.Z -= buildSectionZ;
                            TBufConnect.NODE_SetAsCurrent(ndHNLogical);
                            int TesTreeID = TBufConnect.NODE_PlaceComponent(mConnectionName, pos.convertW(), (pos + traceTheatPlane.N).convertW(), rotation.X, 0, 0);
                            connectionId = this.TBuffer().BOUGH_InsertNode(0, false, TBufConnect, ndHNLogical);
                            TBufConnect.BOUGH_Delete(TesTreeID);
                            // The first client of the copied connection is the part whose section
                            // the two lap joints are cut for.
                            int Nd_tong = this.TBuffer().NODE_ClientGetID(connectionId, 0);
                            FormularCut fcConn = new FormularCut(this.TBuffer(), Nd_tong, ePageTypes.Project);
                            // The front joint goes into the joined component and the inclined
                            // joint into the main timber. Each method returns early if the chosen
                            // reach leaves nothing on its side.
                            this.PlaceLapJointFront(fc, Nd_tong, traceTheatPlane, purlinIntern, fcConn, rotation.X);
                            this.PlaceLapJoint(fcMainTimber, Nd_tong, traceTheatPlane, purlinIntern, sidePlane, fcConn, rotation.X);
                        }
                    }
                }
                else
                {
                    // End placement. For each component the end nearer its identification point is
                    // chosen, and the connector is set on that end face.
                    for(int compoCnt = 0; compoCnt < this.mCntComp1; compoCnt++)
                    {
                        FormularCut fc = new FormularCut(this.TBuffer(), this.mBufferIDs[compoCnt], ePageTypes.Project);
                        EqRay zAchse = fc.GetAxis();
                        // The identification point scaled to tree units. Comparing its distance to
                        // both axis ends picks the end the user clicked.
                        VecXYZ matchPosition = this.mMdiParent.D3DModelCache.boxCollection[compoCnt].mIdentPoint.P * 100;
                        // Point where the scaled identification entry at index mCntComp1 meets the
                        // component axis. It sets the length offset below, unless SetToSide is not
                        // 1.
                        var intersectionPositionZ = (this.mMdiParent.D3DModelCache.boxCollection[this.mCntComp1].mIdentPoint * 100).Intersection(zAchse.Org, zAchse.NewP2);
                        bool bPositionInvert = false;
                        bool box2 = false;
                        // At the start end the plane normal follows the axis direction, and box2
                        // tells SetBoringFromFile to cut at the start. At the far end the normal
                        // is reversed so it points out of the timber.
                        if(zAchse.Org.GetDistanceTo(matchPosition) < zAchse.NewP2.GetDistanceTo(matchPosition))
                        {
                            traceTheatPlane = new EqPlane(zAchse.Org, VecXYZ.Normalize(zAchse.Dir));
                            box2 = true;
                        }
                        else
                        {
                            traceTheatPlane = new EqPlane(zAchse.NewP2, VecXYZ.Normalize(zAchse.Dir) * -1);
                            bPositionInvert = true;
                        }
                        FormularCut fc2 = new FormularCut(this.TBuffer(), this.mBufferIDs[compoCnt], sidePage);
                        VecXYZ rotation = null;

                        EqPlane sidePlane = fc2.GetPlaneXY();

                        TreeCNC.GetAxisAndRotations(this.TBuffer(), this.mBufferIDs[compoCnt], sidePlane, ref zAchse, ref rotation);

                        // The rotation sign depends on both end and side: at the far end sides 3
                        // and 4 are negated, at the start sides 1 and 2. This keeps the connector
                        // turned the same way relative to the face.
                        if(bPositionInvert)
                        {
                            if(sidePage == ePageTypes.Page3 || sidePage == ePageTypes.Page4)
                                rotation.X = -rotation.X;
                        }
                        else
                        {
                            if(sidePage == ePageTypes.Page1 || sidePage == ePageTypes.Page2)
                                rotation.X = -rotation.X;
                        }

                        if(this.chbMirrorX.Checked)
                            rotation.X = -rotation.X;

                        // Side line on the end plane, used both for the height direction and for
                        // the sideways offset.
                        var rayOnPurlinXY = EqPlane.GetInterRay(sidePlane, traceTheatPlane);
                        zAchse = fc.GetAxis();
                        var purlinIntern = zAchse.InterSection(traceTheatPlane);
                        var dir = EqRay.SounderPoint(rayOnPurlinXY, purlinIntern) - purlinIntern;
                        dir.Normalize();
                        double externOffset = 0;
                        // With SetToSide 1, the connector is moved out to the chosen surface. The
                        // offset is half the timber size across that side: sizeZ for sides 2 and
                        // 4, sizeY for 1 and 3. Example: side 2 with sizeZ 200 gives 100.
                        if(setToSide == 1)
                        {
                            if(sidePage == ePageTypes.Page2 || sidePage == ePageTypes.Page4)
                                externOffset = fc.sizeZ * 0.5;
                            else
                                externOffset = fc.sizeY * 0.5;
                            // das Bauteil muss zusätzlich mit eingerechnet werden
                            if(mConnectionFileName != string.Empty)
                                externOffset += sizeZ * 0.5;  // half height of connection
                        }
                        else
                            intersectionPositionZ = null;
                        // dir points from the axis toward the side line. pos = axis point - dir *
                        // (height - offset). For height 0 and offset 100, the connector lands 100
                        // units toward the chosen face.
                        dir *= this.dbHeightPos.dValue - externOffset;
                        pos = purlinIntern - dir;
                        rayOnPurlinXY.Dir.Normalize();
                        rayOnPurlinXY.Dir *= this.dbSidePos.dValue;
                        pos += rayOnPurlinXY.Dir;
                        zAchse = fc.GetAxis();
                        // When the reference intersection exists, the length offset is taken from
                        // the geometry and written back into the field. The user's entry is
                        // replaced for this and later runs.
                        if(intersectionPositionZ != null)
                        {
                            this.dbLengthPos.dValue = intersectionPositionZ.GetDistanceTo(traceTheatPlane.P);
                        }
                        var move = traceTheatPlane.N * this.dbLengthPos.dValue;
                        pos += move;

                        // Trimming happens only when no reference intersection exists. The cut
                        // lies behind the plane by cornerWidth plus the length offset.
                        if(this.chbTrimCut.Checked && intersectionPositionZ == null)
                            tc.TrimComponent(this.mBufferIDs[compoCnt], this.mMdiParent.D3DModelCache.boxCollection[compoCnt].mIdentPoint * 100, traceTheatPlane, null, false, -(cornerWidth + this.dbLengthPos.dValue), out nDeleted);

                        pos.Z -= buildSectionZ;
                        TBufConnect.NODE_SetAsCurrent(ndHNLogical);
                        // Mirror Y turns the connector half a turn about its length axis.
                        if(this.chBMirrorY.Checked)
                            rotation.X += Math.PI;
                        // A library connector is placed by name and then gets borings and lap
                        // joints from its machine units. A file connector is copied from node 2
                        // and transformed by a matrix instead.
                        if(mConnectionFileName == string.Empty)
                        {
                            int TesTreeID = TBufConnect.NODE_PlaceComponent(mConnectionName, pos.convertW(), (pos + traceTheatPlane.N).convertW(), rotation.X, 0, 0);
                            connectionId = this.TBuffer().BOUGH_InsertNode(0, false, TBufConnect, ndHNLogical);
                            TBufConnect.BOUGH_Delete(TesTreeID);
                            this.SetBoring(connectionId, this.mBufferIDs[compoCnt]);
                            this.SetLapJoin(connectionId, this.mBufferIDs[compoCnt]);
                        }
                        else
                        {
                            // File connectors need an extra half turn to face the same way as
                            // library placements.
                            rotation.X += Math.PI;
                            // read the connection out of xml file
                            Matrix43 m = Matrix43.FromTwoPoints(pos, pos + traceTheatPlane.N);
                            // The frame has its origin at pos and X along the end-plane normal,
                            // turned by the timber rotation. The copy of node 2 is moved by it.
                            m = Matrix43.RotationX(-rotation.X) * m; // set to timber fit rotation
                            // Node 2 of the loaded file is copied below the logical node, so the
                            // transform and the build-section matrix both apply.
                            int treeid = TBufConnect.BOUGH_InsertNode(ndHNLogical, false, TBufConnect, 2);
                            TBufConnect.BOUGH_TranslationCoordinates(treeid, m.ConvertW());
                            connectionId = this.TBuffer().BOUGH_InsertNode(0, false, TBufConnect, ndHNLogical);
                            // The temporary copy is removed from TBufConnect so the next component
                            // starts from the file as loaded.
                            TBufConnect.BOUGH_Delete(treeid);
                            // box2 passes which timber end was used, so borings are cut back to
                            // that end face.
                            this.SetBoringFromFile(connectionId, this.mBufferIDs[compoCnt], box2);
                            this.SetLapJoinFromFile(connectionId, this.mBufferIDs[compoCnt]);
                        }
                    }
                }

                // pos holds the position from the last component processed and centres the view on
                // the first preview.
                this.RefreshPreview(pos, buildSectionZ);
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Shows TBuffer() in the preview. Only the first call moves the camera, to the placement
        /// point. Later calls keep the user's view.
        /// </summary>
        private void RefreshPreview(VecXYZ placePt, double buildSecZ)
        {
            try
            {
                if(mbFirstCall)
                {
                    // Back to view units. The build-section height, removed from Z before
                    // placement, is added again. Example: point (1000, 500, 300) with section Z
                    // 250 becomes (10, 5, 5.5).
                    placePt *= 0.01;
                    this.beaverView3DControl1.ShowNcTree(this.TBuffer(), new fXYZ(placePt.fX, placePt.fY, (float) (placePt.fZ + (buildSecZ * 0.01))), beaverView3DControl1.visualDirection, beaverView3DControl1.zoomFactor);
                    this.beaverView3DControl1.Render();
                    mbFirstCall = false;
                }
                else
                    this.beaverView3DControl1.ShowNcTree(this.TBuffer(), null, null, 1);
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Places the connector lying on the chosen side face near the timber end, turned to follow
        /// the timber direction in that face. The library variant also gets a notch. The end plane,
        /// side offset and height offset work as in ShowTheModel, but height is measured along the
        /// side-face normal.
        /// </summary>
        private void PlaceAlongConnection(MCppLink.NCTreeStructW treeTC)
        {
            try
            {
                TreeCNC tc = new Beaver.Common.TreeCNC(this.TBuffer());
                EqPlane traceTheatPlane = this.mTargetPlane * 100;
                int connectionId;
                // Same ID rule as ShowTheModel: a library connector is placed at the origin, a
                // file connector is node 2.
                if(mConnectionFileName == string.Empty)
                {
                    connectionId = treeTC.NODE_PlaceComponent(
                        TimberConnectionDlg.mConnectionName, new XYZW(), new XYZW(1, 0, 0), 0, 0, 0);
                }
                else
                {
                    connectionId = 2;
                }
                if(!treeTC.NODE_SetAsCurrent(connectionId))
                    return;
                double cornerWidth = TreeCNC.GetAttibuteDouble(treeTC, connectionId, "bc");
                int setToSide = TreeCNC.GetAttibuteLong(treeTC, connectionId, "SetToSide");
                double len, sizeY, sizeZ;
                double minMove = 0;
                this.GetConnectionDimension(treeTC, connectionId, out len, out sizeY, out sizeZ, ref minMove);
                double buildSectionZ = this.ProjectTree().NODE_GetMatrix(this.mMdiParent.project.CurrentBuildSectionID).Get43();
                int ndHNLogical = treeTC.NODE_CreateLogicalClient(0, "hn", this.ProjectTree().NODE_GetMatrix(this.mMdiParent.project.CurrentBuildSectionID));
                ePageTypes sidePage = ePageTypes.Page4;
                if(this.rdBSide1.Checked)
                    sidePage = ePageTypes.Page1;
                else if(this.rdBSide2.Checked)
                    sidePage = ePageTypes.Page2;
                else if(this.rdBSide3.Checked)
                    sidePage = ePageTypes.Page3;
                VecXYZ pos = null;

                // Each joined component gets its own copy, placed at the end nearer its
                // identification point.
                for(int i = 0; i < this.mCntComp1; i++)
                {
                    FormularCut fc = new FormularCut(this.TBuffer(), this.mBufferIDs[i], ePageTypes.Project);
                    EqRay axis = fc.GetAxis();
                    VecXYZ boxIntern = this.mMdiParent.D3DModelCache.boxCollection[i].mIdentPoint.P * 100;
                    // The end plane's normal points out of the timber at whichever end is chosen.
                    if(axis.Org.GetDistanceTo(boxIntern) < axis.NewP2.GetDistanceTo(boxIntern))
                        traceTheatPlane = new EqPlane(axis.Org, VecXYZ.Normalize(axis.Dir));
                    else
                        traceTheatPlane = new EqPlane(axis.NewP2, VecXYZ.Normalize(axis.Dir) * -1);

                    FormularCut fc2 = new FormularCut(this.TBuffer(), this.mBufferIDs[i], sidePage);
                    EqPlane sidePlane = fc2.GetPlaneXY();
                    // invert
                    if(this.chBRotateAlongCon.Checked)
                        sidePlane.N *= -1;
                    // The axis is mapped into the side face's local frame, so its direction
                    // becomes a 2D angle in that face. chBRotateAlongCon flips the face normal
                    // beforehand, which mirrors that frame.
                    var matrix = EqPlane.GetMatrixInvers(sidePlane);
                    var p0 = matrix.MultPoint(axis.Org);
                    var axisDir = matrix.MultPoint(axis.NewP2) - p0;
                    axisDir.Normalize();
                    double angle;
                    // atan2 of the local direction. For example, a local direction (0, 1) gives
                    // pi/2, so the connector length follows the timber axis.
                    angle = Math.Atan2(axisDir.Y, axisDir.X);
                    // The angle radios add a quarter, half or minus a quarter turn to that
                    // alignment.
                    if(this.rbAlong_90.Checked)
                        angle += Math.PI / 2;           // 90°
                    else if(this.rbAlong_180.Checked)
                        angle += Math.PI;               // 180°
                    else if(this.rbAlong_270.Checked)
                        angle -= Math.PI / 2;           // 270°

                    // The end plane is moved by the length offset before the axis meets it. The
                    // reference point slides along the timber.
                    traceTheatPlane = EqPlane.CloneParallel(traceTheatPlane, this.dbLengthPos.dValue);
                    var purlinIntern = axis.InterSection(traceTheatPlane);
                    // Projected onto the side face, so the connector starts on the surface rather
                    // than on the axis.
                    purlinIntern = EqPlane.GetPointProjection(sidePlane, purlinIntern);

                    EqRay rayOnPurlinXY = EqPlane.GetInterRay(sidePlane, traceTheatPlane);
                    rayOnPurlinXY.Dir.Normalize();
                    rayOnPurlinXY.Dir *= this.dbSidePos.dValue;
                    // Height is measured along the side-face normal. The side offset runs along
                    // the face/end-plane line. Build-section Z is removed for the logical node.
                    VecXYZ dir = sidePlane.N * this.dbHeightPos.dValue;
                    pos = new VecXYZ(purlinIntern);
                    pos.Z -= buildSectionZ;
                    pos += rayOnPurlinXY.Dir;
                    pos += dir;
                    treeTC.NODE_SetAsCurrent(ndHNLogical);
                    // Moves the connector half its length into the face unless its box minimum X
                    // equals ±len. A box from -100 to 100 (minMove -100, len 200) is moved by 100.
                    // A box from -200 to 0 is not moved.
                    if(Math.Abs(Math.Abs(minMove) - len) > 0.01)
                    {
                        dir = sidePlane.N * (-(len * 0.5));
                        pos += dir;
                    }

                    // Library connectors are placed with the face normal as direction and the
                    // computed angle. The notch needs the connector's first client in TBuffer(),
                    // so it is selected as current first.
                    if(mConnectionFileName == string.Empty)
                    {
                        int TesTreeID = treeTC.NODE_PlaceComponent(mConnectionName, pos.convertW(),
                                                               (pos + sidePlane.N).convertW(), angle, 0, 0);
                        EqRay axisCon = new FormularCut(treeTC, TesTreeID, ePageTypes.Project).GetAxis();
                        connectionId = this.TBuffer().BOUGH_InsertNode(0, false, treeTC, ndHNLogical);
                        treeTC.BOUGH_Delete(TesTreeID);
                        this.TBuffer().NODE_SetCurrent(connectionId);
                        // The connector's first client is the part the notch is sized for.
                        this.SetNotch(this.TBuffer().NODE_ClientGetID(0), this.mBufferIDs[i], sidePlane, len, sizeY, sizeZ);
                    }
                    else
                    {
                        // File connectors get the same half turn and node-2 copy as in
                        // ShowTheModel, but no notch.
                        angle += Math.PI;
                        // read the connection out of xml file
                        Matrix43 m = Matrix43.FromTwoPoints(pos, pos + traceTheatPlane.N);
                        m = Matrix43.RotationX(-angle) * m; // set to timber fit rotation
                        int treeid = treeTC.BOUGH_InsertNode(ndHNLogical, false, treeTC, 2);
                        treeTC.BOUGH_TranslationCoordinates(treeid, m.ConvertW());
                        connectionId = this.TBuffer().BOUGH_InsertNode(0, false, treeTC, ndHNLogical);
                        treeTC.BOUGH_Delete(treeid);
                    }
                }

                this.RefreshPreview(pos, buildSectionZ);
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Cuts a slot into the timber on the chosen side, sized to the connector section plus the
        /// main enlargement. Its centre is where two offset connector axes meet the face. Its depth
        /// comes from the connector length and height offset. Depths below 0.01 produce no slot.
        /// </summary>
        private void SetNotch(int connID, int destID, EqPlane destPlane, double conLen, double conWidth,
                              double conHeight)
        {
            try
            {
                if(this.TBuffer() == null)
                    return;
                // Solids must be current before FormularCut reads sizes and axes of the newly
                // inserted connector.
                this.TBuffer().SOLID_Compute(0);

                double height = conHeight;
                double width = conWidth;
                // At 90 or 270 degrees the connector lies crosswise, so width and height of the
                // section swap. Mirror X swaps them once more, so 90 with mirror keeps the
                // original order.
                if(this.rbAlong_90.Checked || this.rbAlong_270.Checked)
                {
                    height = conWidth;
                    width = conHeight;
                }
                if(this.chbMirrorX.Checked)
                {
                    var d = height;
                    height = width;
                    width = d;
                }
                FormularCut fcTimber = new FormularCut(this.TBuffer(), destID, ePageTypes.Project);
                FormularCut fcConn = new FormularCut(this.TBuffer(), connID, ePageTypes.Project);
                // The two axes sit half the width plus the above or bottom enlargement to each
                // side. Their midpoint on the face is the slot centre. Example: width 60 with 5
                // each side puts the axes at -35 and +35.
                EqRay axis = fcConn.GetAxis(0, -0.5 * width - this.dbAboveMain.dValue);
                EqRay axis2 = fcConn.GetAxis(0, 0.5 * width + this.dbBottomMain.dValue);
                VecXYZ pt0 = axis.InterSection(destPlane);
                VecXYZ pt1 = axis2.InterSection(destPlane);
                var interPt = pt1 - ((pt1 - pt0) * 0.5);

                // Slot size including enlargement: height grows by twice the side value, width by
                // above plus bottom.
                height += 2 * this.dbSideMain.dValue;
                width += this.dbBottomMain.dValue + this.dbAboveMain.dValue;
                int page = 4;
                if(this.rdBSide1.Checked)
                    page = 1;
                else if(this.rdBSide2.Checked)
                    page = 2;
                else if(this.rdBSide3.Checked)
                    page = 3;
                // um die nutrichtige tiefe festzustellen, muss die Z-Richtung des Timber mit förderlich sein.
                var fcTim = new FormularCut(this.TBuffer(), fcTimber.id, FormularCut.Page(page));
                EqPlane planeOfBag = fcTim.GetPlaneXY();
                // If the connector points along the face normal, only the height offset is cut.
                // Otherwise the depth is the connector length minus that offset.
                if(VecXYZ.Normalize(axis.Dir).CompareDirection(planeOfBag.N))
                {
                    conLen = 0;
                    conLen += this.dbHeightPos.dValue;
                }
                else
                    conLen -= this.dbHeightPos.dValue;
                // Depths below 0.01, e.g. length 100 with height offset 100, leave the timber
                // without a slot.
                if(conLen < 0.01)
                    return;
                if(this.TBuffer().CNC_SelectMachineUnit("CNC_Nuten"))
                {
                    this.TBuffer().CNC_UnitSetParameter("L", width);
                    this.TBuffer().CNC_UnitSetParameter("B", height);
                    this.TBuffer().CNC_UnitSetParameter("T", conLen);
                    //will postprocessor versteht nur ganze Zahlen
                    this.TBuffer().CNC_UnitSetParameter("RL", 1);
                    this.TBuffer().CNC_SetReferencePage(page);

                    // The centre is converted into the side's local frame. X is moved back by half
                    // the width, so the slot is set from its starting edge.
                    VecXYZ pos = fcTim.matrixInvers.MultPoint(interPt);
                    if(!this.TBuffer().NODE_SetAsCurrent(fcTimber.id))
                        return;
                    this.TBuffer().CNC_PlaceMachineUnit(new XYZW(pos.X - (0.5 * width), pos.Y, 0));
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Adds borings into the destination timber for every machine-400 node below the
        /// connector's clients that has a MaEinheit attribute. Diameter and depth are enlarged by
        /// the dialog values.
        /// </summary>
        private void SetBoring(int connID, int destID)
        {
            try
            {
                this.TBuffer().NODE_SetAsCurrent(connID);
                int connectCntClients = this.TBuffer().NODE_ClientGetCnt();

                FormularCut fc = new FormularCut(this.TBuffer(), destID, ePageTypes.Project);
                EqRay axis = fc.GetAxis();
                // Current-node state is shared. ClientGetID reads the current node, so the parent
                // is made current again before every lookup after visiting a child.
                for(int connIdx = 0; connIdx < connectCntClients; connIdx++)
                {
                    this.TBuffer().NODE_SetAsCurrent(connID);
                    int connClientID = this.TBuffer().NODE_ClientGetID(connIdx);
                    this.TBuffer().NODE_SetAsCurrent(connClientID);
                    int connectClientCnt = this.TBuffer().NODE_ClientGetCnt();
                    // Setzen um nicht das erste Loch für die Vergrößerung zu holen
                    int idxBor = -1;
                    // idxBor counts matching borings per connector client. Only the first gets set
                    // 1 of the enlargement fields, all later ones set 2.
                    for(int borIdx = 0; borIdx < connectClientCnt; borIdx++)
                    {
                        this.TBuffer().NODE_SetAsCurrent(connClientID);
                        int borID = this.TBuffer().NODE_ClientGetID(borIdx);
                        if(borID != -1)
                        {
                            this.TBuffer().NODE_SetAsCurrent(borID);
                            // Finding one matching boring is what enables the boring group in the
                            // dialog again.
                            if(this.TBuffer().NODE_GetMachineNumber() == 400 && this.TBuffer().NODE_AttribCnt() != 0 && this.TBuffer().NODE_AttribGet("MaEinheit") != null)
                            {
                                this.gpBoring.Enabled = true;
                                double en = 0.0;
                                double de = 0.0;
                                idxBor++;
                                if(idxBor == 0)
                                {
                                    en = this.dbEnlarge1.dValue;
                                    de = this.dbDeepening1.dValue;
                                }
                                else
                                {   // weitere Löcher werden nicht bearbeitet und sind immer gleich
                                    en = this.dbEnlarge2.dValue;
                                    de = this.dbDeepening2.dValue;
                                }

                                FormularCut fcBor = new FormularCut(this.TBuffer(), borID, ePageTypes.Project);
                                EqRay borAchse = fcBor.GetAxis();
                                int boringDir, lastBoringPosition;
                                // The pair 6/5 or 5/6 is chosen by which end of the timber axis
                                // the boring origin lies nearer to, so the boring runs in from
                                // that end.
                                if(borAchse.Org.GetDistanceTo(axis.Org) > borAchse.Org.GetDistanceTo(axis.NewP2))
                                {
                                    boringDir = 6;
                                    lastBoringPosition = 5;
                                }
                                else
                                {
                                    boringDir = 5;
                                    lastBoringPosition = 6;
                                }

                                var tcf = new TreeCNCFreeBorings(this.mMdiParent, this.TBuffer());
                                FreeBoringsParam freeBoringsParam = new FreeBoringsParam();
                                // Enlargement is added on both sides of the diameter, deepening
                                // once to the depth. Example: sizeY 12 with enlarge 1 gives
                                // diameter 14.
                                freeBoringsParam.BoringDiameter = fcBor.sizeY + (en * 2);
                                freeBoringsParam.WithDepthLimited = true;
                                freeBoringsParam.BoringDepth = fcBor.sizeX + de;
                                // in die Schnittmenge übertragen
                                tcf.PlaceBoringAlongAxis(freeBoringsParam, new BoringDeepParams(), axis, destID,
                                                         boringDir, borAchse.Org, lastBoringPosition, borAchse.Org,
                                                         new intCollection());
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// For every machine-60005 node with a MaEinheit attribute below the connector's clients, a
        /// temporary beam is built in the node's frame and used to cut a kerf into the destination
        /// timber. The temporary beam is removed again.
        /// </summary>
        private void SetLapJoin(int connID, int destID)
        {
            try
            {
                this.TBuffer().NODE_SetAsCurrent(connID);
                int connectCntClients = this.TBuffer().NODE_ClientGetCnt();
                FormularCut fc = new FormularCut(this.TBuffer(), destID, ePageTypes.Project);
                EqRay axis = fc.GetAxis();
                for(int connIdx = 0; connIdx < connectCntClients; connIdx++)
                {
                    this.TBuffer().NODE_SetAsCurrent(connID);
                    int connClientID = this.TBuffer().NODE_ClientGetID(connIdx);
                    this.TBuffer().NODE_SetAsCurrent(connClientID);
                    int connectClientCnt = this.TBuffer().NODE_ClientGetCnt();
                    for(int borIdx = 0; borIdx < connectClientCnt; borIdx++)
                    {
                        this.TBuffer().NODE_SetAsCurrent(connClientID);
                        int borID = this.TBuffer().NODE_ClientGetID(borIdx);
                        if(borID != -1)
                        {
                            this.TBuffer().NODE_SetAsCurrent(borID);
                            // Only these nodes describe pockets that are cut into the timber.
                            if(this.TBuffer().NODE_GetMachineNumber() == 60005 && this.TBuffer().NODE_AttribCnt() != 0 && this.TBuffer().NODE_AttribGet("MaEinheit") != null)
                            {   // eine Bag erzeugen
                                FormularCut fcBag = new FormularCut(this.TBuffer(), borID, ePageTypes.Project);

                                this.TBuffer().NODE_SetAsCurrent(0);
                                // The logical node carries the pocket's own matrix, so the beam
                                // can be placed at local coordinates starting at the origin.
                                int pos = this.TBuffer().NODE_CreateLogicalClient(0, "hn", fcBag.matrix.ConvertW());
                                this.TBuffer().NODE_SetAsCurrent(pos);
                                this.TBuffer().NODE_SelectComponent("BEAM");
                                // The beam has the pocket's length, with twice the main bottom
                                // enlargement added to its Y size and twice the main side
                                // enlargement to its Z size.
                                int treeid = this.TBuffer().NODE_PlaceComponent("b", new XYZW(0, 0, 0),
                                                                      new XYZW(fcBag.sizeX, 0, 0), 0,
                                                                      fcBag.sizeY + (this.dbBottomMain.dValue * 2),
                                                                      fcBag.sizeZ + (this.dbSideMain.dValue * 2));
                                this.TBuffer().SOLID_Compute(treeid);

                                TreeCNCKerfs tcTimberKerfs = new TreeCNCKerfs(this.TBuffer());
                                // The kerf is taken automatically from the temporary beam as the
                                // supporting part and cut into destID.
                                FreeKerfParam pcp = new FreeKerfParam(eFreeKerfPlacingTyp.automatic_multy)
                                {
                                    mPlaceParam = new MCppLink.PlaceParamW(),
                                    mbPlaceMarking = false,
                                    mSupportingCompoID = treeid,
                                    mCompoID1 = destID,
                                    mTyp = 2
                                };
                                pcp.mPlaceParam.lPage2 = 5;
                                tcTimberKerfs.PlaceKerfAuto(pcp, false, 0);
                                // Deleting the logical node removes the temporary beam and leaves
                                // only the kerf in the timber.
                                this.TBuffer().BOUGH_Delete(pos);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Places borings into the destination timber for every machine-60003 node in a file
        /// connector. Borings that reach the timber end face are cut from that face with limited
        /// depth, all others through the timber. The dialog's boring enlargement does not apply
        /// here.
        /// </summary>
        private void SetBoringFromFile(int connID, int destID, bool atTimberStart)
        {
            try
            {
                this.TBuffer().NODE_SetAsCurrent(connID);
                int connectCntClients = this.TBuffer().NODE_ClientGetCnt();
                this.TBuffer().SOLID_Compute(destID);
                FormularCut fc = new FormularCut(this.TBuffer(), destID, ePageTypes.Project);
                EqRay axis = fc.GetAxis();
                // End face at the timber start or end, chosen by the caller. Both use the axis
                // direction as normal.
                EqPlane pl = atTimberStart ? new EqPlane(axis.Org, VecXYZ.Normalize(axis.Dir)) : new EqPlane(axis.NewP2, VecXYZ.Normalize(axis.Dir));
                // File connectors never use the enlargement fields, so the group stays disabled.
                this.gpBoring.Enabled = false;
                // Collects every node with machine number 60003 anywhere below the connection.
                longArrayW ndIDs = this.TBuffer().BOUGH_GetTreeIDArray(connID, 60003, 60003);
                for(int k = 0; k < ndIDs.Count; k++)
                {
                    int borID = ndIDs.ItemVal(k);
                    FormularCut fcBor = new FormularCut(this.TBuffer(), borID, ePageTypes.Project);
                    EqRay borAchse = fcBor.GetAxis();
                    TreeCNCFreeBorings tcfb = new TreeCNCFreeBorings(this.mMdiParent, this.TBuffer());
                    FreeBoringsParam freeBoringsParam = new FreeBoringsParam();
                    VecXYZ interPt = borAchse.InterSection(pl);
                    freeBoringsParam.BoringDiameter = fcBor.sizeY;
                    freeBoringsParam.BoringDepth = fcBor.sizeX;
                    // A boring that meets the end face starts at that face and runs to its own end
                    // point with limited depth.
                    if(interPt != null)
                    {
                        VecXYZ p1 = borAchse.NewP2;
                        borAchse = new EqRay(interPt, p1);
                        freeBoringsParam.WithDepthLimited = true;
                        FreeBoringIntersection fbiResultAxisIntersection = new FreeBoringIntersection();
                        FreeBoringIntersection fbiIntersectionBottom = new FreeBoringIntersection();
                        tcfb.PlaceBoringAlongAxis(new int[] { destID }, freeBoringsParam, borAchse, ref fbiResultAxisIntersection, ref fbiIntersectionBottom);
                    }
                    else
                    {
                        // Otherwise the ray starts two direction lengths back and spans four,
                        // reaching two lengths forward, and the depth is unlimited. Example:
                        // origin 0 and direction 50 become origin -100 and direction 200.
                        borAchse.Org -= borAchse.Dir * 2;
                        borAchse.Dir *= 4;
                        freeBoringsParam.WithDepthLimited = false;
                        FreeBoringIntersection fbiResultAxisIntersection = new FreeBoringIntersection();
                        FreeBoringIntersection fbiIntersectionBottom = new FreeBoringIntersection();
                        tcfb.PlaceBoringAlongAxis(new int[] { destID }, freeBoringsParam, borAchse, ref fbiResultAxisIntersection, ref fbiIntersectionBottom);
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Cuts kerfs into the destination timber directly from every machine-60005 node of a file
        /// connector, using the node itself as the supporting part. No enlargement or temporary
        /// beam is used.
        /// </summary>
        private void SetLapJoinFromFile(int connID, int destID)
        {
            try
            {
                this.TBuffer().NODE_SetAsCurrent(connID);
                int connectCntClients = this.TBuffer().NODE_ClientGetCnt();
                this.TBuffer().SOLID_Compute(destID);
                FormularCut fc = new FormularCut(this.TBuffer(), destID, ePageTypes.Project);
                EqRay axis = fc.GetAxis();
                this.gpBoring.Enabled = false;
                longArrayW ndIDs = this.TBuffer().BOUGH_GetTreeIDArray(connID, 60005, 60005);
                for(int k = 0; k < ndIDs.Count; k++)
                {
                    int borID = ndIDs.ItemVal(k);
                    TreeCNCKerfs tcTimberKerfs = new TreeCNCKerfs(this.TBuffer());
                    // Same kerf settings as SetLapJoin, but the supporting part is the connector's
                    // own pocket node.
                    FreeKerfParam pcp = new FreeKerfParam(eFreeKerfPlacingTyp.automatic_multy)
                    {
                        mPlaceParam = new MCppLink.PlaceParamW(),
                        mbPlaceMarking = false,
                        mSupportingCompoID = borID,
                        mCompoID1 = destID,
                        mTyp = 2
                    };
                    pcp.mPlaceParam.lPage2 = 5;
                    tcTimberKerfs.PlaceKerfAuto(pcp, false, 0);
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the preview result into the project. Changed components are replaced from
        /// TBuffer() by their IDs. Each connector part in TBuffer() beyond the copied components is
        /// inserted under the current build section. All changes are collected into one undo entry.
        /// </summary>
        protected override void ReplaceComponents()
        {
            try
            {
                Beaver.Undo.UndoBaseObj undoPlace = new Beaver.Undo.UndoBaseObj();
                undoPlace.text = this.Text;
                Beaver.Undo.UndoNcTreeObj undoMainReplace = new Beaver.Undo.UndoNcTreeObj(this.ProjectTree(), Beaver.Undo.eUndoTyp.Replace);
                Beaver.Undo.UndoNcTreeObj undoAdd = new Beaver.Undo.UndoNcTreeObj(this.ProjectTree(), Beaver.Undo.eUndoTyp.Place);
                for(int i = 0; i < this.mCompoIDs.Length; i++)
                {
                    int compoID = this.mCompoIDs[i];

                    // Negative IDs are empty slots and are skipped.
                    if(compoID >= 0)
                    {
                        // Bauteil, whose Bohrungen frei placed wurden sind, werden nicht ersetzt
                        if(i >= this.mCntComp1)
                        {
                            // IDs after the joined components that repeat one of them are skipped,
                            // so a component is replaced only once.
                            bool bFind = false;
                            for(int j = 0; j < this.mCntComp1; j++)
                                if(this.mCompoIDs[j] == compoID)
                                {
                                    bFind = true;
                                    break;
                                }
                            if(bFind)
                                continue;
                        }
                        // A copy of the untouched component is kept first, so undo can restore it
                        // after the replace.
                        MCppLink.NCTreeStructW nCTreeUndo = new MCppLink.NCTreeStructW(false);
                        nCTreeUndo.BOUGH_InsertNode(0, true, this.ProjectTree(), compoID);
                        // Replaced by the buffer node with the same ID. On failure no undo data is
                        // recorded for it.
                        if(this.ProjectTree().BOUGH_Replace(compoID, this.TBuffer(), compoID))
                        {
                            if(this.ProjectTree().SOLID_Compute(compoID))
                            {
                                int nd_Pos = this.ProjectTree().SOLID_CollectionCreate(compoID);
                                for(int j = 0; j < nd_Pos; j++)
                                {
                                    // The first solid is always added as a replacement object.
                                    // Later solids are added only when the model cache does not
                                    // already have an object for their tree ID.
                                    if(j == 0)
                                    {
                                        BeaverDll.View3D.XModel.MBaseObj so = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(this.ProjectTree(), j);
                                        this.mMdiParent.D3DModelCache.replaceObjCollection.Add(so);
                                    }
                                    else
                                    {
                                        BeaverDll.View3D.XModel.MBaseObj so = this.mMdiParent.D3DModelCache.objCollection.FindAboutTreeID(this.ProjectTree().SOLID_GetTreeID(j));
                                        if(so == null)
                                        {
                                            so = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(this.ProjectTree(), j);
                                            this.mMdiParent.D3DModelCache.replaceObjCollection.Add(so);
                                        }
                                    }
                                }
                            }
                            // Undo is recorded only after a successful replace.
                            undoMainReplace.AddPartialTree(nCTreeUndo, compoID, compoID);
                        }
                    }
                }

                // Runs for every non-negative ID, including the skipped duplicates.
                foreach(int compoID in this.mCompoIDs)
                {
                    if(compoID >= 0)
                        this.mMdiParent.mProject.RoofNumbersAutoCut(compoID);
                }

                // Model von neuem erstellen
                this.mMdiParent.view.RefreshSolidModel(true);
                // Root clients after the copied components are the connections that ShowTheModel
                // inserted at node 0.
                this.TBuffer().NODE_SetAsCurrent(0);
                {
                    int nCmt = this.TBuffer().NODE_ClientGetCnt();  // Parts + Connection
                    for(int i = this.mBufferIDs.Length; i < nCmt; i++)
                    {
                        this.TBuffer().NODE_SetAsCurrent(0);
                        int IDConnection = this.TBuffer().NODE_ClientGetID(i);
                        this.TBuffer().NODE_SetAsCurrent(IDConnection);
                        int nClients = this.TBuffer().NODE_ClientGetCnt();
                        for(int j = 0; j < nClients; j++)
                        {
                            this.TBuffer().NODE_SetAsCurrent(IDConnection);
                            MCppLink.NCTreeStructW nCm1 = new MCppLink.NCTreeStructW(false);
                            // Each client of a connection becomes its own node under the current
                            // build section, recorded for undo and tessellated into the view.
                            int id1 = this.ProjectTree().BOUGH_InsertNode(this.mMdiParent.project.CurrentBuildSectionID, false, this.TBuffer(), this.TBuffer().NODE_ClientGetID(j));
                            nCm1.BOUGH_InsertNode(0, true, this.ProjectTree(), id1);
                            undoAdd.AddPartialTree(nCm1, id1, id1);
                            this.ProjectTree().SOLID_Compute(id1);
                            int nd_Pos = this.ProjectTree().SOLID_CollectionCreate(id1);
                            for(int k = 0; k < nd_Pos; k++)
                            {
                                var mo = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(this.ProjectTree(), k);
                                this.mMdiParent.view.AddTesselObj(mo);
                            }
                        }
                    }
                }
                // The model is refreshed twice: once after replacing, once after adding the
                // connector parts.
                this.mMdiParent.view.RefreshSolidModel(false);

                // Only undo objects still alive are added, and the whole entry is registered only
                // if it is still alive.
                if(!undoAdd.disposed) undoPlace.AddPartial(undoAdd);
                if(!undoMainReplace.disposed) undoPlace.AddPartial(undoMainReplace);
                if(!undoPlace.disposed) this.mMdiParent.AddUndo(undoPlace);

            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Cuts the front lap joint into the joined timber at the target plane. It either uses a
        /// temporary beam as a kerf (bag) or the front-side unit. The cut angle depends on the
        /// angle between timber axis and plane, on which end is cut, and on side 4 with mirroring.
        /// </summary>
        private void PlaceLapJointFront(FormularCut fcTim, int connectionID, EqPlane target, VecXYZ interPt, FormularCut fcConn, double rotX)
        {
            try
            {
                if(this.TBuffer() == null || fcTim == null)
                    return;
                // With Main reach and no positive length offset, the connector does not enter this
                // timber, so nothing is cut.
                if(this.rbMain.Checked && this.dbLengthPos.dValue < 0.001)
                    return; // bei 0 existiert nichts

                double isPositiv = 1;
                double conLen, conHeight, connectionLen;
                var minMove = 0.0;
                // The outputs are length, Y extent and Z extent. In this method conHeight holds
                // the Y extent and connectionLen the Z extent.
                this.GetConnectionDimension(this.TBuffer(), connectionID, out conLen, out conHeight, out connectionLen, ref minMove);
                // ist das Blatt am Anfang des Holzes, muss von von der negativen Y-Richtung her geschnitten werden
                int page = 1;
                // Page defaults to 1 here when no other side radio is checked, unlike the side 4
                // default elsewhere.
                if(this.rdBSide2.Checked)
                    page = 2;
                else if(this.rdBSide3.Checked)
                    page = 3;
                else if(this.rdbSide4.Checked)
                    page = 4;

                EqRay axis = fcTim.GetAxis();
                // Foot point on the axis of the timber edge line at -sizeY/2. It is compared with
                // both axis ends to tell which end was clicked.
                VecXYZ begPt0 = fcTim.GetAxis(-fcTim.sizeY * 0.5, 0).InterSection(target);
                begPt0 = EqRay.SounderPoint(axis, begPt0);
                // The connector is widened by the beside above and bottom enlargement. The
                // midpoint of the two plane hits becomes the new reference point below.
                EqRay axis2 = fcConn.GetAxis(0, -0.5 * connectionLen - this.dbAboveBeside.dValue);
                EqRay axis1 = fcConn.GetAxis(0, 0.5 * connectionLen + this.dbBottomBeside.dValue);
                VecXYZ pt0 = axis2.InterSection(target);
                VecXYZ pt1 = axis1.InterSection(target);
                // Winkel zwischen Achse des Holzes und der Normalen d. Schneidebene
                var tmpW = VecXYZ.SchnitwinkelEE(axis.Dir, target.N) * 180 / Math.PI;
                // tmpW, computed just above, is the angle between timber axis and plane normal in
                // degrees. 0 means the plane is square to the timber.
                var lenBegToInter = axis.Org.GetDistanceTo(interPt);
                var extra = 0.0;
                bool turnicken = false;
                // On side 4 an inclined plane is expressed from the side face instead: 90 + tmpW
                // with mirror, otherwise |tmpW| - 90.
                if(page == 4 && tmpW > 0.001)
                {
                    turnicken = true;
                    if(this.chbMirrorX.Checked)
                        tmpW = 90 + tmpW;
                    else
                        tmpW = -90 + Math.Abs(tmpW);
                }
                // For an inclined cut near the axis end, the angle gains 180 and RL becomes 0. The
                // sign of tmpW is flipped depending on whether the edge foot point sits at the
                // clicked end.
                if(tmpW > 0.01)
                {   // nicht parallel
                    if(axis.NewP2.GetDistanceTo(interPt) < lenBegToInter)
                    {
                        extra = 180;
                        isPositiv = 0;  // Schnittwinkel für die Maschine filschrum
                        // ist der angeklickte Hölzer am Ende des Purlin, muss man tmpW richtig stellen
                        if(axis.NewP2.GetDistanceTo(begPt0) < 0.1)
                        {
                            tmpW = -tmpW;
                        }
                    }
                    else
                    {
                        // Near the start, the sign is flipped unless the edge foot point sits at
                        // the start.
                        if(axis.Org.GetDistanceTo(begPt0) > 0.1)
                            tmpW = -tmpW;
                    }
                }

                // Reach into this timber: half the length for Both, none for Main, full length for
                // Beside, plus the length offset. Example: length 200 with Both and offset 20
                // gives 120.
                var connecitionSize = conLen;
                if(this.rbBoth.Checked)
                    connecitionSize *= 0.5;
                else if(this.rbMain.Checked)
                    connecitionSize = 0;
                connecitionSize += this.dbLengthPos.dValue;

                // Enlargement: the side value on both sides of conHeight, above plus bottom on
                // connectionLen.
                conHeight += this.dbSideBeside.dValue * 2;
                connectionLen += this.dbBottomBeside.dValue + this.dbAboveBeside.dValue;
                interPt = (pt0 + ((pt1 - pt0) * 0.5));
                // Bag mode: a temporary beam spans the reach on both sides of the reference point.
                // The kerf is computed against the timber with a plane at p1 facing opposite to
                // the normal, and the beam is deleted after use.
                if(this.chbBesideAsBag.Checked)
                {
                    fcConn.GetAxis();

                    this.TBuffer().NODE_SelectComponent("BEAM");
                    this.TBuffer().NODE_SetAsCurrent(0);
                    var p1 = interPt + (VecXYZ.Normalize(target.N) * connecitionSize);
                    var p0 = interPt - (VecXYZ.Normalize(target.N) * connecitionSize);
                    int treeid = this.TBuffer().NODE_PlaceComponent("dummy", p1.convertW(), p0.convertW(), rotX, conHeight, connectionLen);
                    var pt = new PlaceParamW();
                    var ptMain = new PlaceParamW { lTyp = 0 };
                    if(this.TBuffer().CNC_ComputeKerfParameter(treeid, -1, fcTim.id, 0, 2, new EqPlaneW(p1.X, p1.Y, p1.Z, -target.N.X, -target.N.Y, -target.N.Z), new EqPlaneW(), new EqPlaneW(), pt, ptMain))
                    {
                        var m = new MachineParamW { mPurlinWidthUnlimited = false, mWithBoring = false };
                        this.TBuffer().CNC_PlaceKerf(fcTim.id, m, pt);
                    }
                    this.TBuffer().BOUGH_Delete(treeid);
                }
                else
                {
                    var horizBore = fcTim.sizeY;
                    var z = fcTim.sizeZ;
                    // On sides 2 and 4 the step depth is half the connector height plus the height
                    // offset. Sides 1 and 3 are turned into 2 and 4, with the section swapped and
                    // the depth set to half the timber height.
                    var connStepDeepening = connectionLen * 0.5 + this.dbHeightPos.dValue;
                    if(page == 1 || page == 3)
                    {
                        page++;
                        var d = conHeight;
                        conHeight = connectionLen;
                        connectionLen = d;
                        connStepDeepening = z * 0.5;
                    }
                    // The unit is set at the far end of the reach, measured along the plane
                    // normal.
                    var normal = VecXYZ.Normalize(target.N) * connecitionSize;
                    VecXYZ p0 = interPt + normal;
                    if(this.TBuffer().CNC_SelectMachineUnit("CNC_Blatt_stirnseitig"))
                    {
                        // The angle becomes |tmpW| + extra for side 4. Otherwise it is 90 - tmpW +
                        // extra, so a square plane gives 90.
                        this.TBuffer().CNC_UnitSetParameter("Qm2", connStepDeepening);
                        this.TBuffer().CNC_UnitSetParameter("L", conHeight);
                        this.TBuffer().CNC_UnitSetParameter("B", connectionLen);
                        this.TBuffer().CNC_UnitSetParameter("T", 0);
                        if(turnicken)
                            this.TBuffer().CNC_UnitSetParameter("Wi", Math.Abs(tmpW) + extra);
                        else
                            this.TBuffer().CNC_UnitSetParameter("Wi", 90 - tmpW + extra);
                        this.TBuffer().CNC_UnitSetParameter("ARF", 0);
                        this.TBuffer().CNC_UnitSetParameter("RL", isPositiv);
                        this.TBuffer().CNC_SetReferencePage((int) page);
                        if(!this.TBuffer().NODE_SetAsCurrent(fcTim.id))
                            return;
                        FormularCut fcPurlin = new FormularCut(this.TBuffer(), fcTim.id, FormularCut.Page((int) page));
                        // The unit position is given in the chosen side's local frame, with Z 0.
                        var pos = fcPurlin.matrixInvers.MultPoint(p0);
                        this.TBuffer().CNC_PlaceMachineUnit(new XYZW(pos.X, pos.Y, 0));
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Cuts the lap joint into the main timber on the side nearest the reference point. It uses
        /// a temporary beam as a kerf (bag) or the inclined lap-joint unit, with the main
        /// enlargement.
        /// </summary>
        private void PlaceLapJoint(FormularCut fcTarget, int connectionID, EqPlane target, VecXYZ interPt, EqPlane sidePlane, FormularCut fcConn, double rotX)
        {
            try
            {
                if(this.TBuffer() == null || fcTarget == null)
                    return;
                // With Beside reach and no negative length offset, the connector does not enter
                // the main timber, so nothing is cut.
                if(this.rbBeside.Checked && this.dbLengthPos.dValue > -0.001)
                    return; // bei 0 existiert nichts

                double conLen, conHeight, connectionLen;
                var minMove = 0.0;
                this.GetConnectionDimension(this.TBuffer(), connectionID, out conLen, out conHeight, out connectionLen, ref minMove);
                // The side is not taken from the radios but from the reference page nearest the
                // reference point on the main timber.
                int page = Beaver.Common.TreeCNC.GetNearestRefPage(this.TBuffer(), fcTarget.id, interPt, 0.01);

                EqRay axis2 = fcConn.GetAxis(0, -0.5 * connectionLen - this.dbAboveMain.dValue);
                EqRay axis1 = fcConn.GetAxis(0, 0.5 * connectionLen + this.dbBottomMain.dValue);
                VecXYZ pt0 = axis2.InterSection(target);
                VecXYZ pt1 = axis1.InterSection(target);
                // The reference point is recomputed as the midpoint between the two enlarged
                // connector edges on the plane.
                interPt = (pt1 - ((pt1 - pt0) * 0.5));
                conHeight += this.dbSideMain.dValue * 2;
                connectionLen += this.dbBottomMain.dValue + this.dbAboveMain.dValue;

                // If the target plane and side face are parallel, there is no line between them
                // and no joint is cut.
                EqRay rayOnPurlinXY = EqPlane.GetInterRay(target, sidePlane);
                if(rayOnPurlinXY == null)
                    return;
                EqRay axis = fcTarget.GetAxis();
                // Reach into the main timber: half for Both, none for Beside, full for Main, minus
                // the length offset. Example: length 200 with Main and offset -20 gives 220.
                double connecitionSize = conLen;
                if(this.rbBoth.Checked)
                    connecitionSize *= 0.5;
                else if(this.rbBeside.Checked)
                    connecitionSize = 0;
                connecitionSize -= this.dbLengthPos.dValue;
                // Bag mode ends here. The temporary beam spans in the opposite order to the front
                // joint, and the kerf is computed without limiting planes.
                if(this.chbMainAsBag.Checked)
                {
                    fcConn.GetAxis();

                    this.TBuffer().NODE_SelectComponent("BEAM");
                    this.TBuffer().NODE_SetAsCurrent(0);
                    var p1 = interPt + (VecXYZ.Normalize(target.N) * connecitionSize);
                    var p0 = interPt - (VecXYZ.Normalize(target.N) * connecitionSize);
                    int treeid = this.TBuffer().NODE_PlaceComponent("dummy", p0.convertW(), p1.convertW(), rotX, conHeight, connectionLen);
                    var pt = new PlaceParamW();
                    var ptMain = new PlaceParamW { lTyp = 0 };
                    if(this.TBuffer().CNC_ComputeKerfParameter(treeid, -1, fcTarget.id, 0, 2, new EqPlaneW(), new EqPlaneW(), new EqPlaneW(), pt, ptMain))
                    {
                        var m = new MachineParamW { mPurlinWidthUnlimited = false, mWithBoring = false };
                        this.TBuffer().CNC_PlaceKerf(fcTarget.id, m, pt);
                    }
                    this.TBuffer().BOUGH_Delete(treeid);
                    return;
                }
                // When the timber axis is not parallel to the side line, or the cross product is
                // missing, the section dimensions swap to match the timber's orientation.
                var dir1 = VecXYZ.Cross(VecXYZ.Normalize(axis.Dir), VecXYZ.Normalize(rayOnPurlinXY.Dir));
                if(dir1 == null || dir1.Length() > 0.001)
                {
                    var d = conHeight;
                    conHeight = connectionLen;
                    connectionLen = d;
                }

                // Square, uninclined joint with depth equal to the reach.
                if(this.TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt"))
                {
                    this.TBuffer().CNC_UnitSetParameter("L", conHeight);
                    this.TBuffer().CNC_UnitSetParameter("B", connectionLen);
                    this.TBuffer().CNC_UnitSetParameter("T", connecitionSize);
                    this.TBuffer().CNC_UnitSetParameter("Wi", 90);
                    this.TBuffer().CNC_UnitSetParameter("Nei", 0);
                    this.TBuffer().CNC_UnitSetParameter("ARF", 0);
                    this.TBuffer().CNC_UnitSetParameter("RL", 1);
                    this.TBuffer().CNC_SetReferencePage(page);
                    VecXYZ pos = new FormularCut(this.TBuffer(), fcTarget.id, FormularCut.Page(page)).matrixInvers.MultPoint(interPt);
                    if(!this.TBuffer().NODE_SetAsCurrent(fcTarget.id))
                        return;
                    // X is moved back by half the joint width, so the unit is set from its edge.
                    this.TBuffer().CNC_PlaceMachineUnit(new XYZW(pos.X - (0.5 * conHeight), pos.Y, 0));
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Reads the bounding box of a node as absolute extents. minMoveX receives the box minimum
        /// X, which PlaceAlongConnection uses to decide on a half-length shift.
        /// </summary>
        private void GetConnectionDimension(MCppLink.NCTreeStructW tree, int id, out double len, out double width, out double height, ref double minMoveX)
        {
            // All outputs start at 0. If the node cannot be made current, callers get zero sizes
            // and minMoveX keeps its incoming value.
            len = width = height = 0;
            try
            {
                if(!tree.NODE_SetAsCurrent(id))
                    return;
                XYZW pt0 = new XYZW();
                XYZW pt1 = new XYZW();
                tree.NODE_GetBox(true, pt0, pt1, false);
                // Extents are absolute, so corner order does not matter. Example: X from -100 to
                // 100 gives len 200 and minMoveX -100.
                minMoveX = pt0.GetX();
                len = Math.Abs(pt1.GetX() - pt0.GetX());
                width = Math.Abs(pt1.GetY() - pt0.GetY());
                height = Math.Abs(pt1.GetZ() - pt0.GetZ());
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #region Events
        /// <summary>
        /// Shared by the four reach radios. Unchecking events are ignored, so one switch rebuilds
        /// the preview once.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBoxX;
            if(!checkbox.Checked) return;
            // All enlargement groups are enabled first, then the one the reach cannot use is
            // disabled. Back cut disables all, Main disables beside, Beside disables main, and
            // Both keeps all.
            this.gpEnlarge.Enabled = true;
            this.gpEnlargeBeside.Enabled = true;
            this.gpEnlargeMain.Enabled = true;
            if(checkbox == this.rbBackCut)
                this.gpEnlarge.Enabled = false;
            else if(checkbox == this.rbMain)
                this.gpEnlargeBeside.Enabled = false;
            else if(checkbox == this.rbBeside)
                this.gpEnlargeMain.Enabled = false;

            this.ShowTheModel();
        }
        /// <summary>
        /// Every length field uses this on Leave, so the preview is rebuilt only when focus leaves
        /// the field, not on each keystroke.
        /// </summary>
        private void dbEnlarge_Leave(object sender, EventArgs e)
        {
            this.ShowTheModel();
        }
        private void chbMainAsBag_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowTheModel();
        }
        private void chbBesideAsBag_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowTheModel();
        }
        private void rdbSide_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowTheModel();
        }
        private void chbTrimCut_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowTheModel();
        }
        private void chbMirror_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowTheModel();
        }
        /// <summary>
        /// Delete removes a user connection: only leaves with a Tag qualify. Its file is deleted
        /// from disk and the node removed from the tree. Group nodes and library leaves are left
        /// untouched.
        /// </summary>
        private void advTree_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if(e.KeyCode == Keys.Delete)
                {
                    Node nodeToDelete = this.advTree.SelectedNode;
                    if(nodeToDelete == null)
                        return;
                    if(nodeToDelete.Nodes.Count != 0)
                        return;
                    // Library leaves from the standard file have no Tag here, so they cannot be
                    // deleted.
                    if(nodeToDelete.Tag == null) // only user connection could be deleted
                        return;
                    mConnectionFileName = nodeToDelete.Tag.ToString();
                    if(File.Exists(mConnectionFileName))
                    {
                        // The file is deleted only if it still exists, but the node is removed
                        // either way.
                        File.Delete(mConnectionFileName);
                    }
                    nodeToDelete.Remove();
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
        /// <summary>
        /// Shared by the place-along option, the rotate option and all four angle radios, each of
        /// which rebuilds the preview.
        /// </summary>
        private void chBPlaceAlong_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowTheModel();
        }
        /// <summary>
        /// Disposes the designer container along with the base dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Defaults: both-sides reach, 0° along angle and trim cut are checked,
        /// and all length fields start at 0. All change handlers are wired here, so the defaults
        /// take effect without starting a preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimberConnectionDlg));
            BeaverDll.Common.fXYZ objectOrigin = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualDirection = new BeaverDll.Common.VisualAngles();
            this.rbBoth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbMain = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbBeside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.advTree = new DevComponents.AdvTree.AdvTree();
            this.AdvRootNode = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.gpPlaceType = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chBMirrorY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpAlong = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chBRotateAlongCon = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBPlaceAlong = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpAlongAngle = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbAlong_270 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbAlong_180 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbAlong_90 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbAlong_0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbLengthPos = new DoubleEdit.DoubleBox();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.chbMirrorX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpPage = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbSide4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdBSide3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdBSide2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdBSide1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbSidePos = new DoubleEdit.DoubleBox();
            this.dbHeightPos = new DoubleEdit.DoubleBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.rbBackCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpEnlarge = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpEnlargeBeside = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbAboveBeside = new DoubleEdit.DoubleBox();
            this.dbBottomBeside = new DoubleEdit.DoubleBox();
            this.dbSideBeside = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.gpEnlargeMain = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbAboveMain = new DoubleEdit.DoubleBox();
            this.dbBottomMain = new DoubleEdit.DoubleBox();
            this.dbSideMain = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chbTrimCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbBesideAsBag = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMainAsBag = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpBoring = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbDeepening2 = new DoubleEdit.DoubleBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.dbEnlarge2 = new DoubleEdit.DoubleBox();
            this.dbDeepening1 = new DoubleEdit.DoubleBox();
            this.dbEnlarge1 = new DoubleEdit.DoubleBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.advTree)).BeginInit();
            this.gpPlaceType.SuspendLayout();
            this.gpAlong.SuspendLayout();
            this.gpAlongAngle.SuspendLayout();
            this.gpPage.SuspendLayout();
            this.gpEnlarge.SuspendLayout();
            this.gpEnlargeBeside.SuspendLayout();
            this.gpEnlargeMain.SuspendLayout();
            this.gpBoring.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = objectOrigin;
            this.beaverView3DControl1.visualDirection = visualDirection;
            // 
            // rbBoth
            // 
            this.rbBoth.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbBoth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBoth.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbBoth.Checked = true;
            this.rbBoth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbBoth.CheckValue = "Y";
            resources.ApplyResources(this.rbBoth, "rbBoth");
            this.rbBoth.Name = "rbBoth";
            this.rbBoth.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rbBoth.TabStop = false;
            this.rbBoth.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbMain
            // 
            this.rbMain.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbMain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbMain.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbMain, "rbMain");
            this.rbMain.Name = "rbMain";
            this.rbMain.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rbMain.TabStop = false;
            this.rbMain.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbBeside
            // 
            this.rbBeside.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbBeside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBeside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbBeside, "rbBeside");
            this.rbBeside.Name = "rbBeside";
            this.rbBeside.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rbBeside.TabStop = false;
            this.rbBeside.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // advTree
            // 
            this.advTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree.AllowDrop = true;
            resources.ApplyResources(this.advTree, "advTree");
            this.advTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree.DragDropEnabled = false;
            this.advTree.DragDropNodeCopyEnabled = false;
            this.advTree.LicenseKey = "<LICENSE-KEY>";
            this.advTree.Name = "advTree";
            this.advTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] { this.AdvRootNode });
            this.advTree.NodesConnector = this.nodeConnector1;
            this.advTree.NodeStyle = this.elementStyle1;
            this.advTree.PathSeparator = ";";
            this.advTree.Styles.Add(this.elementStyle1);
            this.advTree.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree_AfterNodeSelect);
            this.advTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.advTree_KeyUp);
            // 
            // AdvRootNode
            // 
            this.AdvRootNode.DragDropEnabled = false;
            this.AdvRootNode.Editable = false;
            this.AdvRootNode.Name = "AdvRootNode";
            resources.ApplyResources(this.AdvRootNode, "AdvRootNode");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // gpPlaceType
            // 
            this.gpPlaceType.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpPlaceType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.gpPlaceType.Style.BackColorGradientAngle = 90;
            this.gpPlaceType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gpPlaceType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlaceType.Style.BorderBottomWidth = 1;
            this.gpPlaceType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.gpPlaceType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlaceType.Style.BorderLeftWidth = 1;
            this.gpPlaceType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlaceType.Style.BorderRightWidth = 1;
            this.gpPlaceType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlaceType.Style.BorderTopWidth = 1;
            this.gpPlaceType.Style.CornerDiameter = 4;
            this.gpPlaceType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPlaceType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpPlaceType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPlaceType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPlaceType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPlaceType.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPlaceType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.gpPlaceType.Controls.Add(this.chBMirrorY);
            this.gpPlaceType.Controls.Add(this.gpAlong);
            this.gpPlaceType.Controls.Add(this.dbLengthPos);
            this.gpPlaceType.Controls.Add(this.labelX13);
            this.gpPlaceType.Controls.Add(this.chbMirrorX);
            this.gpPlaceType.Controls.Add(this.gpPage);
            this.gpPlaceType.Controls.Add(this.dbSidePos);
            this.gpPlaceType.Controls.Add(this.dbHeightPos);
            this.gpPlaceType.Controls.Add(this.labelX7);
            this.gpPlaceType.Controls.Add(this.labelX8);
            this.gpPlaceType.Controls.Add(this.rbBackCut);
            this.gpPlaceType.Controls.Add(this.rbBoth);
            this.gpPlaceType.Controls.Add(this.rbMain);
            this.gpPlaceType.Controls.Add(this.rbBeside);
            resources.ApplyResources(this.gpPlaceType, "gpPlaceType");
            this.gpPlaceType.Name = "gpPlaceType";
            // 
            // chBMirrorY
            // 
            this.chBMirrorY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBMirrorY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBMirrorY, "chBMirrorY");
            this.chBMirrorY.Name = "chBMirrorY";
            this.chBMirrorY.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chBMirrorY.CheckedChanged += new System.EventHandler(this.chbMirror_CheckedChanged);
            // 
            // gpAlong
            // 
            // 
            // 
            // 
            this.gpAlong.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.gpAlong.Style.BackColorGradientAngle = 90;
            this.gpAlong.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gpAlong.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAlong.Style.BorderBottomWidth = 1;
            this.gpAlong.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.gpAlong.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAlong.Style.BorderLeftWidth = 1;
            this.gpAlong.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAlong.Style.BorderRightWidth = 1;
            this.gpAlong.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAlong.Style.BorderTopWidth = 1;
            this.gpAlong.Style.CornerDiameter = 4;
            this.gpAlong.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpAlong.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpAlong.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpAlong.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAlong.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAlong.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpAlong.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpAlong.Controls.Add(this.chBRotateAlongCon);
            this.gpAlong.Controls.Add(this.chBPlaceAlong);
            this.gpAlong.Controls.Add(this.gpAlongAngle);
            resources.ApplyResources(this.gpAlong, "gpAlong");
            this.gpAlong.Name = "gpAlong";
            // 
            // chBRotateAlongCon
            // 
            // 
            // 
            // 
            this.chBRotateAlongCon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBRotateAlongCon, "chBRotateAlongCon");
            this.chBRotateAlongCon.Name = "chBRotateAlongCon";
            this.chBRotateAlongCon.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chBRotateAlongCon.CheckedChanged += new System.EventHandler(this.chBPlaceAlong_CheckedChanged);
            // 
            // chBPlaceAlong
            // 
            this.chBPlaceAlong.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBPlaceAlong.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBPlaceAlong, "chBPlaceAlong");
            this.chBPlaceAlong.Name = "chBPlaceAlong";
            this.chBPlaceAlong.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chBPlaceAlong.CheckedChanged += new System.EventHandler(this.chBPlaceAlong_CheckedChanged);
            // 
            // gpAlongAngle
            // 
            this.gpAlongAngle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpAlongAngle.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.gpAlongAngle.Style.BackColorGradientAngle = 90;
            this.gpAlongAngle.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gpAlongAngle.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAlongAngle.Style.BorderBottomWidth = 1;
            this.gpAlongAngle.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.gpAlongAngle.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAlongAngle.Style.BorderLeftWidth = 1;
            this.gpAlongAngle.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAlongAngle.Style.BorderRightWidth = 1;
            this.gpAlongAngle.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAlongAngle.Style.BorderTopWidth = 1;
            this.gpAlongAngle.Style.CornerDiameter = 4;
            this.gpAlongAngle.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpAlongAngle.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpAlongAngle.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpAlongAngle.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAlongAngle.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAlongAngle.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpAlongAngle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpAlongAngle.Controls.Add(this.rbAlong_270);
            this.gpAlongAngle.Controls.Add(this.rbAlong_180);
            this.gpAlongAngle.Controls.Add(this.rbAlong_90);
            this.gpAlongAngle.Controls.Add(this.rbAlong_0);
            resources.ApplyResources(this.gpAlongAngle, "gpAlongAngle");
            this.gpAlongAngle.Name = "gpAlongAngle";
            // 
            // rbAlong_270
            // 
            this.rbAlong_270.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbAlong_270.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbAlong_270.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbAlong_270, "rbAlong_270");
            this.rbAlong_270.Name = "rbAlong_270";
            this.rbAlong_270.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rbAlong_270.TabStop = false;
            this.rbAlong_270.CheckedChanged += new System.EventHandler(this.chBPlaceAlong_CheckedChanged);
            // 
            // rbAlong_180
            // 
            this.rbAlong_180.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbAlong_180.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbAlong_180.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbAlong_180, "rbAlong_180");
            this.rbAlong_180.Name = "rbAlong_180";
            this.rbAlong_180.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rbAlong_180.TabStop = false;
            this.rbAlong_180.CheckedChanged += new System.EventHandler(this.chBPlaceAlong_CheckedChanged);
            // 
            // rbAlong_90
            // 
            this.rbAlong_90.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbAlong_90.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbAlong_90.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbAlong_90, "rbAlong_90");
            this.rbAlong_90.Name = "rbAlong_90";
            this.rbAlong_90.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rbAlong_90.TabStop = false;
            this.rbAlong_90.CheckedChanged += new System.EventHandler(this.chBPlaceAlong_CheckedChanged);
            // 
            // rbAlong_0
            // 
            this.rbAlong_0.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbAlong_0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbAlong_0.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbAlong_0.Checked = true;
            this.rbAlong_0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbAlong_0.CheckValue = "Y";
            resources.ApplyResources(this.rbAlong_0, "rbAlong_0");
            this.rbAlong_0.Name = "rbAlong_0";
            this.rbAlong_0.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rbAlong_0.CheckedChanged += new System.EventHandler(this.chBPlaceAlong_CheckedChanged);
            // 
            // dbLengthPos
            // 
            this.dbLengthPos.CreateMeasureText = true;
            this.dbLengthPos.decimalPlaces = 0;
            this.dbLengthPos.dValue = 0D;
            resources.ApplyResources(this.dbLengthPos, "dbLengthPos");
            this.dbLengthPos.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLengthPos.Name = "dbLengthPos";
            this.dbLengthPos.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.Name = "labelX13";
            // 
            // chbMirrorX
            // 
            this.chbMirrorX.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMirrorX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMirrorX, "chbMirrorX");
            this.chbMirrorX.Name = "chbMirrorX";
            this.chbMirrorX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbMirrorX.CheckedChanged += new System.EventHandler(this.chbMirror_CheckedChanged);
            // 
            // gpPage
            // 
            this.gpPage.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpPage.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.gpPage.Style.BackColorGradientAngle = 90;
            this.gpPage.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gpPage.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPage.Style.BorderBottomWidth = 1;
            this.gpPage.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.gpPage.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPage.Style.BorderLeftWidth = 1;
            this.gpPage.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPage.Style.BorderRightWidth = 1;
            this.gpPage.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPage.Style.BorderTopWidth = 1;
            this.gpPage.Style.CornerDiameter = 4;
            this.gpPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPage.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpPage.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPage.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPage.Controls.Add(this.rdbSide4);
            this.gpPage.Controls.Add(this.rdBSide3);
            this.gpPage.Controls.Add(this.rdBSide2);
            this.gpPage.Controls.Add(this.rdBSide1);
            resources.ApplyResources(this.gpPage, "gpPage");
            this.gpPage.Name = "gpPage";
            // 
            // rdbSide4
            // 
            this.rdbSide4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbSide4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbSide4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbSide4, "rdbSide4");
            this.rdbSide4.Name = "rdbSide4";
            this.rdbSide4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rdbSide4.TabStop = false;
            this.rdbSide4.CheckedChanged += new System.EventHandler(this.rdbSide_CheckedChanged);
            // 
            // rdBSide3
            // 
            this.rdBSide3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdBSide3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdBSide3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdBSide3, "rdBSide3");
            this.rdBSide3.Name = "rdBSide3";
            this.rdBSide3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rdBSide3.TabStop = false;
            this.rdBSide3.CheckedChanged += new System.EventHandler(this.rdbSide_CheckedChanged);
            // 
            // rdBSide2
            // 
            this.rdBSide2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdBSide2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdBSide2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdBSide2, "rdBSide2");
            this.rdBSide2.Name = "rdBSide2";
            this.rdBSide2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rdBSide2.TabStop = false;
            this.rdBSide2.CheckedChanged += new System.EventHandler(this.rdbSide_CheckedChanged);
            // 
            // rdBSide1
            // 
            this.rdBSide1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdBSide1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdBSide1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdBSide1, "rdBSide1");
            this.rdBSide1.Name = "rdBSide1";
            this.rdBSide1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rdBSide1.TabStop = false;
            this.rdBSide1.CheckedChanged += new System.EventHandler(this.rdbSide_CheckedChanged);
            // 
            // dbSidePos
            // 
            this.dbSidePos.CreateMeasureText = true;
            this.dbSidePos.decimalPlaces = 0;
            this.dbSidePos.dValue = 0D;
            resources.ApplyResources(this.dbSidePos, "dbSidePos");
            this.dbSidePos.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbSidePos.Name = "dbSidePos";
            this.dbSidePos.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // dbHeightPos
            // 
            this.dbHeightPos.CreateMeasureText = true;
            this.dbHeightPos.decimalPlaces = 0;
            this.dbHeightPos.dValue = 0D;
            resources.ApplyResources(this.dbHeightPos, "dbHeightPos");
            this.dbHeightPos.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHeightPos.Name = "dbHeightPos";
            this.dbHeightPos.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // rbBackCut
            // 
            this.rbBackCut.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbBackCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBackCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbBackCut, "rbBackCut");
            this.rbBackCut.Name = "rbBackCut";
            this.rbBackCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rbBackCut.TabStop = false;
            this.rbBackCut.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // gpEnlarge
            // 
            this.gpEnlarge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpEnlarge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.gpEnlarge.Style.BackColorGradientAngle = 90;
            this.gpEnlarge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gpEnlarge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlarge.Style.BorderBottomWidth = 1;
            this.gpEnlarge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.gpEnlarge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlarge.Style.BorderLeftWidth = 1;
            this.gpEnlarge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlarge.Style.BorderRightWidth = 1;
            this.gpEnlarge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlarge.Style.BorderTopWidth = 1;
            this.gpEnlarge.Style.CornerDiameter = 4;
            this.gpEnlarge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEnlarge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpEnlarge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpEnlarge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEnlarge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEnlarge.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpEnlarge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.gpEnlarge.Controls.Add(this.gpEnlargeBeside);
            this.gpEnlarge.Controls.Add(this.gpEnlargeMain);
            resources.ApplyResources(this.gpEnlarge, "gpEnlarge");
            this.gpEnlarge.Name = "gpEnlarge";
            // 
            // gpEnlargeBeside
            // 
            this.gpEnlargeBeside.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpEnlargeBeside.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.gpEnlargeBeside.Style.BackColorGradientAngle = 90;
            this.gpEnlargeBeside.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gpEnlargeBeside.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlargeBeside.Style.BorderBottomWidth = 1;
            this.gpEnlargeBeside.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.gpEnlargeBeside.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlargeBeside.Style.BorderLeftWidth = 1;
            this.gpEnlargeBeside.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlargeBeside.Style.BorderRightWidth = 1;
            this.gpEnlargeBeside.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlargeBeside.Style.BorderTopWidth = 1;
            this.gpEnlargeBeside.Style.CornerDiameter = 4;
            this.gpEnlargeBeside.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEnlargeBeside.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpEnlargeBeside.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpEnlargeBeside.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpEnlargeBeside.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEnlargeBeside.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEnlargeBeside.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpEnlargeBeside.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.gpEnlargeBeside.Controls.Add(this.dbAboveBeside);
            this.gpEnlargeBeside.Controls.Add(this.dbBottomBeside);
            this.gpEnlargeBeside.Controls.Add(this.dbSideBeside);
            this.gpEnlargeBeside.Controls.Add(this.labelX4);
            this.gpEnlargeBeside.Controls.Add(this.labelX5);
            this.gpEnlargeBeside.Controls.Add(this.labelX6);
            resources.ApplyResources(this.gpEnlargeBeside, "gpEnlargeBeside");
            this.gpEnlargeBeside.Name = "gpEnlargeBeside";
            // 
            // dbAboveBeside
            // 
            this.dbAboveBeside.CreateMeasureText = true;
            this.dbAboveBeside.decimalPlaces = 0;
            this.dbAboveBeside.dValue = 0D;
            resources.ApplyResources(this.dbAboveBeside, "dbAboveBeside");
            this.dbAboveBeside.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbAboveBeside.Name = "dbAboveBeside";
            this.dbAboveBeside.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // dbBottomBeside
            // 
            this.dbBottomBeside.CreateMeasureText = true;
            this.dbBottomBeside.decimalPlaces = 0;
            this.dbBottomBeside.dValue = 0D;
            resources.ApplyResources(this.dbBottomBeside, "dbBottomBeside");
            this.dbBottomBeside.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbBottomBeside.Name = "dbBottomBeside";
            this.dbBottomBeside.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // dbSideBeside
            // 
            this.dbSideBeside.CreateMeasureText = true;
            this.dbSideBeside.decimalPlaces = 0;
            this.dbSideBeside.dValue = 0D;
            resources.ApplyResources(this.dbSideBeside, "dbSideBeside");
            this.dbSideBeside.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbSideBeside.Name = "dbSideBeside";
            this.dbSideBeside.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // gpEnlargeMain
            // 
            this.gpEnlargeMain.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpEnlargeMain.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.gpEnlargeMain.Style.BackColorGradientAngle = 90;
            this.gpEnlargeMain.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gpEnlargeMain.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlargeMain.Style.BorderBottomWidth = 1;
            this.gpEnlargeMain.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.gpEnlargeMain.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlargeMain.Style.BorderLeftWidth = 1;
            this.gpEnlargeMain.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlargeMain.Style.BorderRightWidth = 1;
            this.gpEnlargeMain.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEnlargeMain.Style.BorderTopWidth = 1;
            this.gpEnlargeMain.Style.CornerDiameter = 4;
            this.gpEnlargeMain.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEnlargeMain.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpEnlargeMain.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpEnlargeMain.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpEnlargeMain.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEnlargeMain.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEnlargeMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpEnlargeMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.gpEnlargeMain.Controls.Add(this.dbAboveMain);
            this.gpEnlargeMain.Controls.Add(this.dbBottomMain);
            this.gpEnlargeMain.Controls.Add(this.dbSideMain);
            this.gpEnlargeMain.Controls.Add(this.labelX3);
            this.gpEnlargeMain.Controls.Add(this.labelX2);
            this.gpEnlargeMain.Controls.Add(this.labelX1);
            resources.ApplyResources(this.gpEnlargeMain, "gpEnlargeMain");
            this.gpEnlargeMain.Name = "gpEnlargeMain";
            // 
            // dbAboveMain
            // 
            this.dbAboveMain.CreateMeasureText = true;
            this.dbAboveMain.decimalPlaces = 0;
            this.dbAboveMain.dValue = 0D;
            resources.ApplyResources(this.dbAboveMain, "dbAboveMain");
            this.dbAboveMain.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbAboveMain.Name = "dbAboveMain";
            this.dbAboveMain.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // dbBottomMain
            // 
            this.dbBottomMain.CreateMeasureText = true;
            this.dbBottomMain.decimalPlaces = 0;
            this.dbBottomMain.dValue = 0D;
            resources.ApplyResources(this.dbBottomMain, "dbBottomMain");
            this.dbBottomMain.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbBottomMain.Name = "dbBottomMain";
            this.dbBottomMain.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // dbSideMain
            // 
            this.dbSideMain.CreateMeasureText = true;
            this.dbSideMain.decimalPlaces = 0;
            this.dbSideMain.dValue = 0D;
            resources.ApplyResources(this.dbSideMain, "dbSideMain");
            this.dbSideMain.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbSideMain.Name = "dbSideMain";
            this.dbSideMain.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // chbTrimCut
            // 
            this.chbTrimCut.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTrimCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTrimCut.Checked = true;
            this.chbTrimCut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbTrimCut.CheckValue = "Y";
            resources.ApplyResources(this.chbTrimCut, "chbTrimCut");
            this.chbTrimCut.Name = "chbTrimCut";
            this.chbTrimCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbTrimCut.CheckedChanged += new System.EventHandler(this.chbTrimCut_CheckedChanged);
            // 
            // chbBesideAsBag
            // 
            // 
            // 
            // 
            this.chbBesideAsBag.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbBesideAsBag, "chbBesideAsBag");
            this.chbBesideAsBag.Name = "chbBesideAsBag";
            this.chbBesideAsBag.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbBesideAsBag.TabStop = false;
            this.chbBesideAsBag.CheckedChanged += new System.EventHandler(this.chbBesideAsBag_CheckedChanged);
            // 
            // chbMainAsBag
            // 
            // 
            // 
            // 
            this.chbMainAsBag.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMainAsBag, "chbMainAsBag");
            this.chbMainAsBag.Name = "chbMainAsBag";
            this.chbMainAsBag.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbMainAsBag.TabStop = false;
            this.chbMainAsBag.CheckedChanged += new System.EventHandler(this.chbMainAsBag_CheckedChanged);
            // 
            // gpBoring
            // 
            this.gpBoring.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpBoring.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.gpBoring.Style.BackColorGradientAngle = 90;
            this.gpBoring.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gpBoring.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBoring.Style.BorderBottomWidth = 1;
            this.gpBoring.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.gpBoring.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBoring.Style.BorderLeftWidth = 1;
            this.gpBoring.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBoring.Style.BorderRightWidth = 1;
            this.gpBoring.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBoring.Style.BorderTopWidth = 1;
            this.gpBoring.Style.CornerDiameter = 4;
            this.gpBoring.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBoring.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpBoring.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpBoring.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBoring.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBoring.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpBoring.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.gpBoring.Controls.Add(this.dbDeepening2);
            this.gpBoring.Controls.Add(this.labelX12);
            this.gpBoring.Controls.Add(this.dbEnlarge2);
            this.gpBoring.Controls.Add(this.dbDeepening1);
            this.gpBoring.Controls.Add(this.dbEnlarge1);
            this.gpBoring.Controls.Add(this.labelX9);
            this.gpBoring.Controls.Add(this.labelX10);
            this.gpBoring.Controls.Add(this.labelX11);
            resources.ApplyResources(this.gpBoring, "gpBoring");
            this.gpBoring.Name = "gpBoring";
            // 
            // dbDeepening2
            // 
            this.dbDeepening2.CreateMeasureText = true;
            this.dbDeepening2.decimalPlaces = 0;
            this.dbDeepening2.dValue = 0D;
            resources.ApplyResources(this.dbDeepening2, "dbDeepening2");
            this.dbDeepening2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDeepening2.Name = "dbDeepening2";
            this.dbDeepening2.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // labelX12
            // 
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.Name = "labelX12";
            // 
            // dbEnlarge2
            // 
            this.dbEnlarge2.CreateMeasureText = true;
            this.dbEnlarge2.decimalPlaces = 0;
            this.dbEnlarge2.dValue = 0D;
            resources.ApplyResources(this.dbEnlarge2, "dbEnlarge2");
            this.dbEnlarge2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEnlarge2.Name = "dbEnlarge2";
            this.dbEnlarge2.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // dbDeepening1
            // 
            this.dbDeepening1.CreateMeasureText = true;
            this.dbDeepening1.decimalPlaces = 0;
            this.dbDeepening1.dValue = 0D;
            resources.ApplyResources(this.dbDeepening1, "dbDeepening1");
            this.dbDeepening1.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDeepening1.Name = "dbDeepening1";
            this.dbDeepening1.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // dbEnlarge1
            // 
            this.dbEnlarge1.CreateMeasureText = true;
            this.dbEnlarge1.decimalPlaces = 0;
            this.dbEnlarge1.dValue = 0D;
            resources.ApplyResources(this.dbEnlarge1, "dbEnlarge1");
            this.dbEnlarge1.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEnlarge1.Name = "dbEnlarge1";
            this.dbEnlarge1.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // labelX9
            // 
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            // 
            // labelX10
            // 
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.Name = "labelX10";
            // 
            // labelX11
            // 
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupPanel2.Controls.Add(this.chbMainAsBag);
            this.groupPanel2.Controls.Add(this.chbBesideAsBag);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem2);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.tabControlPanel1.Controls.Add(this.gpPlaceType);
            this.tabControlPanel1.Controls.Add(this.chbTrimCut);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int) (((byte) (127)))), ((int) (((byte) (157)))), ((int) (((byte) (185)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide) (((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = -90;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.BackColor = System.Drawing.Color.Transparent;
            this.tabItem1.BackColor2 = System.Drawing.Color.Transparent;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.tabControlPanel2.Controls.Add(this.groupPanel2);
            this.tabControlPanel2.Controls.Add(this.gpBoring);
            this.tabControlPanel2.Controls.Add(this.gpEnlarge);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int) (((byte) (127)))), ((int) (((byte) (157)))), ((int) (((byte) (185)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide) (((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = -90;
            this.tabControlPanel2.TabItem = this.tabItem2;
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.BackColor = System.Drawing.Color.Transparent;
            this.tabItem2.BackColor2 = System.Drawing.Color.Transparent;
            this.tabItem2.Name = "tabItem2";
            resources.ApplyResources(this.tabItem2, "tabItem2");
            // 
            // TimberConnectionDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.advTree);
            this.Name = "TimberConnectionDlg";
            this.Load += new System.EventHandler(this.TimberConnectionDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.advTree, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.advTree)).EndInit();
            this.gpPlaceType.ResumeLayout(false);
            this.gpPlaceType.PerformLayout();
            this.gpAlong.ResumeLayout(false);
            this.gpAlongAngle.ResumeLayout(false);
            this.gpPage.ResumeLayout(false);
            this.gpEnlarge.ResumeLayout(false);
            this.gpEnlargeBeside.ResumeLayout(false);
            this.gpEnlargeBeside.PerformLayout();
            this.gpEnlargeMain.ResumeLayout(false);
            this.gpEnlargeMain.PerformLayout();
            this.gpBoring.ResumeLayout(false);
            this.gpBoring.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
