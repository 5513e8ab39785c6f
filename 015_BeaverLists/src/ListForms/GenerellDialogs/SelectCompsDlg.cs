/*
 * Shows a checkable list of component kinds, each identified by an integer machine number, and
 * keeps the user's choice in the project's XmlMan defaults. The mode is fixed at construction and
 * is one of three: timber (mIsArea false), area (mIsArea true, no filter lists), or area list
 * (filter ID lists supplied, which also forces mIsArea true). The constructor fills the tree, the
 * Load handler then ticks the nodes whose numbers are in the stored defaults, and OK writes the
 * ticked numbers back into the XmlMan property for that mode. FromStandard and AsStandard move
 * those same properties to and from named XML nodes, so all these paths must agree on the mode
 * test and on the shape of the node tags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;


namespace BeaverLists.ListForms.GenerellDialogs
{
    /// <summary>
    /// Summary description for SelectCompsDlg.
    /// </summary>
    public class SelectCompsDlg : BeaverLists.ListForms.GenerellDialogs.ListsBaseDlg
    {
        /// <summary>
        /// Flat tree of checkbox nodes. Each node's Tag is a boxed int machine number in timber and
        /// area mode, or a List&lt;object&gt; of {group index, id} in area-list mode, and every
        /// read of the selection depends on that shape.
        /// </summary>
        private ElreRel.CalmevexSelectionTreeView SelectComps;
        private System.Windows.Forms.CheckBox checkBoxAll_Nothing;
        private System.Windows.Forms.Label lblDebug;
        /// <summary>
        /// Chooses between the timber and area node sets and defaults. When mFilterIDs is non-null
        /// this is also true, so the area branch in each method leads on to the area-list code.
        /// </summary>
        private bool mIsArea = false;
        /// <summary>
        /// Non-null only when the area-list constructor received lists. Holds one ID array per
        /// group, and the array's position is the group index stored in each node's tag.
        /// </summary>
        List<longArrayW> mFilterIDs = null;
        /// <summary>
        /// Display-string keys in the same shape as mFilterIDs: mFilterNames[i][j] names
        /// mFilterIDs[i].mArray[j], so each inner list needs at least as many entries as its
        /// matching ID array.
        /// </summary>
        List<List<string>> mFilterNames = null;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls only and leaves the tree empty, so Load has nothing to tick and OK
        /// in timber mode stores an empty selection.
        /// </summary>
        public SelectCompsDlg() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Timber mode: fills the tree from the MachineNumbers constants plus a fixed set of extra
        /// entries.
        /// </summary>
        public SelectCompsDlg(BeaverLists.Starting.ListProjekt pro) : base(pro)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //Fill Dialog with Data
            DoConstruction();
        }

        /// <summary>
        /// isArea picks timber or area mode. The field has to be set before DoConstruction because
        /// FillTreeView branches on it.
        /// </summary>
        public SelectCompsDlg(BeaverLists.Starting.ListProjekt pro, bool isArea) : base(pro)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            mIsArea = isArea;

            //Fill Dialog with Data
            DoConstruction();
        }

        /// <summary>
        /// Area-list mode. The lists are stored before DoConstruction so FillTreeView can build one
        /// node per ID. mIsArea is forced true because most methods reach the area-list branch only
        /// through the area branch. If filterIDs is null, the dialog behaves as plain area mode.
        /// </summary>
        public SelectCompsDlg(BeaverLists.Starting.ListProjekt pro, List<longArrayW> filterIDs, List<List<string>> filterNames) : base(pro)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mFilterIDs = filterIDs;
            mFilterNames = filterNames;
            mIsArea = true;
            //Fill Dialog with Data
            DoConstruction();
        }

        /// <summary>
        /// Must run after InitializeComponent, which creates lblDebug and SelectComps. An exception
        /// while filling is logged and leaves a partly filled tree instead of failing construction.
        /// </summary>
        private void DoConstruction()
        {
            try
            {
                // The label is hidden, so the node count that FillTreeView writes into it at the
                // end is not shown.
                lblDebug.Visible = false;
                FillTreeView();//dieses Mal bitte als erstes in der DoConstruction() aufrufen
            }
            catch (System.Exception Exc)
            {
                // ListError collects the exception instead of rethrowing it, so construction
                // carries on.
                BeaverLists.CommonList.ListError.AddErrorToList(Exc);
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is false when called from a finalizer; in that case only the base class
			// releases its resources.
			if( disposing )
			{
				if (components != null)  components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCompsDlg));
            this.SelectComps = new ElreRel.CalmevexSelectionTreeView();
            this.checkBoxAll_Nothing = new System.Windows.Forms.CheckBox();
            this.lblDebug = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SelectComps
            // 
            this.SelectComps.AllowCollapsing = false;
            resources.ApplyResources(this.SelectComps, "SelectComps");
            this.SelectComps.CheckBoxes = true;
            this.SelectComps.ItemHeight = 16;
            this.SelectComps.Name = "SelectComps";
            this.SelectComps.ShowLines = false;
            this.SelectComps.ShowPlusMinus = false;
            this.SelectComps.ShowRootLines = false;
            this.SelectComps.MouseHover += new System.EventHandler(this.SelectComps_MouseHover);
            // 
            // checkBoxAll_Nothing
            // 
            resources.ApplyResources(this.checkBoxAll_Nothing, "checkBoxAll_Nothing");
            this.checkBoxAll_Nothing.Name = "checkBoxAll_Nothing";
            this.checkBoxAll_Nothing.Click += new System.EventHandler(this.checkBoxAll_Nothing_Click);
            // 
            // lblDebug
            // 
            resources.ApplyResources(this.lblDebug, "lblDebug");
            this.lblDebug.Name = "lblDebug";
            // 
            // SelectCompsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblDebug);
            this.Controls.Add(this.checkBoxAll_Nothing);
            this.Controls.Add(this.SelectComps);
            this.MaximizeBox = false;
            this.Name = "SelectCompsDlg";
            this.Load += new System.EventHandler(this.SelectCompsDlg_Load);
            this.Controls.SetChildIndex(this.SelectComps, 0);
            this.Controls.SetChildIndex(this.checkBoxAll_Nothing, 0);
            this.Controls.SetChildIndex(this.lblDebug, 0);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Replaces the current ticks with the defaults stored on disk for the active mode, each
        /// mode reading its own named node: selectComps, selectArea or selectAreaList. Only
        /// attribute values are used, in document order, each converted by StringToInt; attribute
        /// names play no part. A missing node or filter returns before any tick is touched, so the
        /// dialog keeps its current state.
        /// </summary>
        override protected void FromStandard()
        {
            try
            {
                if (!mIsArea)
                {
                    BeaverLists.CommonList.XmlManager documentr = null;
                    System.Xml.XmlNode value = mProj.ProjDefaults.XmlMan.GetNamedNodeFromHardDrive("selectComps", ref documentr);

                    if (value == null)
                        return;

                    System.Xml.XmlNode filter = value.SelectSingleNode("filter");

                    if (filter == null)
                        return;


                    intCollection machNumbers = new intCollection();

                    foreach (System.Xml.XmlAttribute att in filter.Attributes)
                    {
                        machNumbers.Add(mProj.ProjDefaults.XmlMan.StringToInt(att.InnerText));

                    }
                    // The parsed numbers replace the timber defaults on XmlMan, which
                    // CheckNodesForSelection reads below.
                    mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers = machNumbers;
                }
                else
                {
                    if (mFilterIDs != null)
                    {
                        BeaverLists.CommonList.XmlManager documentr = null;
                        System.Xml.XmlNode value = mProj.ProjDefaults.XmlMan.GetNamedNodeFromHardDrive("selectAreaList", ref documentr);

                        if (value == null)
                            return;

                        // Groups are numbered from 1 in the XML but from 0 in the node tags, so
                        // filter1 becomes list entry 0, filter2 entry 1, and so on. Reading stops
                        // at the first missing number: with filter1, filter2 and filter4 present,
                        // only two groups are loaded.
                        int i = 1;
                        System.Xml.XmlNode filter  =  value.SelectSingleNode("filter"+ i.ToString());
                        List<intCollection> machNumbers = new List<intCollection>();
                        while (filter != null)
                        {

                            intCollection machNumbers_i = new intCollection();
                            

                            foreach (System.Xml.XmlAttribute att in filter.Attributes)
                            {
                                machNumbers_i.Add(mProj.ProjDefaults.XmlMan.StringToInt(att.InnerText));

                            }
                            machNumbers.Add(machNumbers_i);
                            i++;
                            filter =  value.SelectSingleNode("filter" + i.ToString());
                        }
                        // If filter1 is absent the list stays empty. All nodes are then cleared
                        // below and CheckNodesForSelection ticks nothing.
                        mProj.ProjDefaults.XmlMan.StandardMachineNumbersAreaList = machNumbers;

                    }
                    else
                    {
                            BeaverLists.CommonList.XmlManager documentr = null;
                        System.Xml.XmlNode value = mProj.ProjDefaults.XmlMan.GetNamedNodeFromHardDrive("selectArea", ref documentr);

                        if (value == null)
                            return;

                        System.Xml.XmlNode filter = value.SelectSingleNode("filter");

                        if (filter == null)
                            return;


                        intCollection machNumbers = new intCollection();

                        foreach (System.Xml.XmlAttribute att in filter.Attributes)
                        {
                            machNumbers.Add(mProj.ProjDefaults.XmlMan.StringToInt(att.InnerText));

                        }
                        mProj.ProjDefaults.XmlMan.StandardMachineNumbersArea = machNumbers;
                    }
                }
                // Clearing first matters because CheckNodesForSelection only ever sets Checked to
                // true. Without it, ticks from before the reload would survive.
                CheckAllNodes(false);
                CheckNodesForSelection();
            }
            catch (System.Exception Exc)
            {
                BeaverLists.CommonList.ListError.AddErrorToList(Exc);
            }
        }

        /// <summary>
        /// Saves the current ticks as the defaults for the active mode. The selection is first
        /// assigned to the matching XmlMan property. GetMyStandardNode is then asked for the named
        /// node, and its filter child or children are passed to SaveIndividualNodeToXmlDocument
        /// with false. A missing node or filter ends the method after the property has already been
        /// updated.
        /// </summary>
        override protected void AsStandard()
        {
            try
            {
                if (!mIsArea)
                {
                    mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers = currentSelection();

                    System.Xml.XmlNode node = GetMyStandardNode("selectComps");

                    if (node == null)
                        return;

                    System.Xml.XmlNode filter = node.SelectSingleNode("filter");

                    if (filter == null)
                        return;

                    // Only the filter child is handed on for saving, not the whole selectComps
                    // node.
                    mProj.ProjDefaults.XmlMan.SaveIndividualNodeToXmlDocument(filter, false);
                }
                else
                {
                    if (mFilterIDs != null)
                    {
                        mProj.ProjDefaults.XmlMan.StandardMachineNumbersAreaList = currentSelectionAreaList();
                        System.Xml.XmlNode node = GetMyStandardNode("selectAreaList");

                        if (node == null)
                            return;

                        // Saves filter1, filter2 and onward until the first number with no child
                        // node. The count comes from the XML node, not from the number of groups
                        // in the selection.
                        int k = 1;
                        System.Xml.XmlNode filter = node.SelectSingleNode("filter" + k.ToString());
                        while (filter != null)
                        {

                            mProj.ProjDefaults.XmlMan.SaveIndividualNodeToXmlDocument(filter, false);
                            k++;
                            filter = node.SelectSingleNode("filter" + k.ToString());
                        }

                    }
                    else
                    {
                        mProj.ProjDefaults.XmlMan.StandardMachineNumbersArea = currentSelection();

                        System.Xml.XmlNode node = GetMyStandardNode("selectArea");

                        if (node == null)
                            return;

                        System.Xml.XmlNode filter = node.SelectSingleNode("filter");

                        if (filter == null)
                            return;

                        mProj.ProjDefaults.XmlMan.SaveIndividualNodeToXmlDocument(filter, false);
                    }
                }

            }
            catch (System.Exception Exc)
            {
                BeaverLists.CommonList.ListError.AddErrorToList(Exc);
            }

        }

        #region EventHandler
        /// <summary>
        /// Stores the ticked numbers in the XmlMan property for the current mode and writes nothing
        /// to disk. DialogResult is set outside the try, so the dialog closes with OK even when
        /// reading the selection threw and the error was only logged.
        /// </summary>
        override protected void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!mIsArea)
                {
                    mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers = currentSelection();
                }
                else
                {
                    if (mFilterIDs != null)
                    {
                        mProj.ProjDefaults.XmlMan.StandardMachineNumbersAreaList = currentSelectionAreaList();
                    }
                    else
                    {
                        mProj.ProjDefaults.XmlMan.StandardMachineNumbersArea = currentSelection();
                    }
                }
            }
            catch (System.Exception Exc)
            {
                BeaverLists.CommonList.ListError.AddErrorToList(Exc);
            }
			DialogResult = DialogResult.OK;
        }
        #endregion EventHandler

        #region methods
        /// <summary>
        /// Builds the nodes for the active mode. Each node's text comes from StringMan by key, and
        /// its Tag carries the number that the selection methods read back.
        /// </summary>
        void FillTreeView()
        {
            try
            {
                // In timber mode the entries come from reflection over the public static fields of
                // MachineNumbers. A constant in that class appears here if it falls in the
                // accepted range and has a text.
                Type type = typeof(BeaverDll.MachineNumbers);
                
                if (!mIsArea)
                {
                    foreach (FieldInfo info in type.GetFields(BindingFlags.Static | BindingFlags.Public))
                    {    // sucht nach den statischen Variablen der Klasse MachineNumbers heraus.
                        // For a static field the object passed to GetValue is ignored, so this
                        // returns the field's own value.
                        object val = info.GetValue(info);
                        if (val != null)
                        {
                            try
                            {
                                // A value that Convert.ToInt32 cannot turn into an int throws, and
                                // the empty catch below skips that field.
                                int machno = Convert.ToInt32(val);
                                // Only 10001 through 10150 pass this test, and
                                // FilterCertainMachineNumbers then removes three of them. For
                                // example, 10120 is dropped while 10121 is kept, and 10150 never
                                // appears.
                                if (machno > 10000 && machno < 10151)
                                {

                                    if (!FilterCertainMachineNumbers(machno))
                                    {
                                        continue;
                                    }
                                    string desc = mProj.StringMan.FindStringByKey(info.Name);
                                    if (desc != info.Name)  // if string is available in text database
                                    {
                                        System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(desc);
                                        node.Tag = machno;
                                        SelectComps.Nodes.Add(node);
                                    }

                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    //insert some unofficial types
                    TreeNode tNode = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_ALL_OTHER"));
                    // Unlike the reflected entries, these fixed nodes are added even when
                    // StringMan has no text for the key, and their numbers lie outside the
                    // reflected range.
                    tNode.Tag = 10198;
                    SelectComps.Nodes.Add(tNode);

                    tNode = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_ROUNDARCH"));
                    tNode.Tag = 10207;
                    SelectComps.Nodes.Add(tNode);

                    tNode = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_BATTEN"));//SOLID_COM_TIMBER_BATTEN
                    tNode.Tag = 10203;
                    SelectComps.Nodes.Add(tNode);

                    tNode = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_SUBBATTEN"));//SOLID_COM_TIMBER_SUBBATTEN
                    tNode.Tag = 10208;
                    SelectComps.Nodes.Add(tNode);

                    tNode = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_ROOFCLADDING"));
                    tNode.Tag = 10204;
                    SelectComps.Nodes.Add(tNode);

                    tNode = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_SIGHT_ROOFCLADDING"));
                    tNode.Tag = 10205;
                    SelectComps.Nodes.Add(tNode);

                    tNode = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_FREE_CLADDING"));//SOLID_COM_TIMBER_FREE_CLADDING
                    tNode.Tag = 10209;
                    SelectComps.Nodes.Add(tNode);


                    tNode = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_JOISTGIRDER"));
                    tNode.Tag = 10212;
                    SelectComps.Nodes.Add(tNode);

                    tNode = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_WOODPLATE"));
                    tNode.Tag = 10506;
                    SelectComps.Nodes.Add(tNode);
                }
                else
                {
                    if (mFilterIDs != null)
                    {
                        // Adds one node per ID in every group, in group order. The tag pairs group
                        // index i with the ID, so the same ID in two groups becomes two separate
                        // nodes.
                        for (int i = 0; i < mFilterIDs.Count; i++)
                        {
                            longArrayW idlist = mFilterIDs[i];
                            for (int j = 0; j < idlist.mArray.Count; j++)
                            {
                                TreeNode tNode = new TreeNode(mProj.StringMan.FindStringByKey(mFilterNames[i][j]));
                                // tag[1] is whatever mArray holds; the selection methods accept it
                                // only when it is a boxed int.
                                tNode.Tag = new List<object>() { i, idlist.mArray[j] };
                                SelectComps.Nodes.Add(tNode);

                            }
                        }
                    }
                    else
                    {

                        // Area mode uses a fixed list of 24 nodes. 10506 also appears in timber
                        // mode, so the same number can be ticked in both stored defaults.
                        System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("FLAECHE_3D"));
                        node.Tag = 83010;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_PLATE"));
                        node.Tag = 10502;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("ROOF_SURFACE"));
                        node.Tag = 80400;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("ROOF_QUANTITY_SURFACE_UNPLANED"));
                        node.Tag = 80460;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("ROOF_QUANTITY_SURFACE_ISOLATION"));
                        node.Tag = 80462;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("ROOF_QUANTITY_SURFACE_TILE"));
                        node.Tag = 80461;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("ROOF_QUANTITY_SURFACE_VISIBLE"));
                        node.Tag = 80463;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("ROOF_SURFACE_SIGHT_ROOF"));
                        node.Tag = 80469;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_FREE_PLATE"));
                        node.Tag = 10503;
                        SelectComps.Nodes.Add(node);

                        node = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_LAYER_PILLAR"));
                        node.Tag = 40001;
                        SelectComps.Nodes.Add(node);

                        node = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_LAYER_PLATE"));
                        node.Tag = 40002;
                        SelectComps.Nodes.Add(node);

                        node = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_LAYER_LOGCABIN"));
                        node.Tag =  40003;
                        SelectComps.Nodes.Add(node);

                        node = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_LAYER_BOARDS"));
                        node.Tag = 40004;
                        SelectComps.Nodes.Add(node);

                        node = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_LAYER_BATTENS"));
                        node.Tag = 40006;
                        SelectComps.Nodes.Add(node);

                        node = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_LAYER_UNIVERSPLATE"));
                        node.Tag = 40007;
                        SelectComps.Nodes.Add(node); 
                        
                        node = new TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_LAYER_WOODPLATE"));
                        node.Tag = 40008;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_WOODPLATE"));
                        node.Tag = 10506;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_STAIR_STRING"));
                        node.Tag = 10511;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_STAIR_STEP"));
                        node.Tag = 10512;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_STAIR_SETSTEP"));
                        node.Tag = 10513;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_TIMBER_STAIR_HANDRAIL"));
                        node.Tag = 10514;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("FACE_CORNICE"));
                        node.Tag = 83012;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_PLATE_ROOM"));//SOLID_COM_PLATE_ROOM
                        node.Tag = 10504;
                        SelectComps.Nodes.Add(node);

                        node = new System.Windows.Forms.TreeNode(mProj.StringMan.FindStringByKey("SOLID_COM_CURVED_SHEET"));//SOLID_COM_CURVED_SHEET
                        node.Tag = 10505;
                        SelectComps.Nodes.Add(node);

                    }
                }
                // Records the number of nodes added, for example 24 in area mode when no exception
                // interrupts the fill.
                lblDebug.Text = SelectComps.Nodes.Count.ToString();
            }
            catch (System.Exception Exc)
            {
                BeaverLists.CommonList.ListError.AddErrorToList(Exc);
            }
        }
        /// <summary>
        /// Returns false for the three numbers to leave out of the timber list and true for every
        /// other number, so true means keep.
        /// </summary>
        bool FilterCertainMachineNumbers(int machno)
        {
            switch (machno)
            {
                case 10011:
                case 10120:
                case 10150:
                   return false;
                default:
                   return true;
            }

        }

        /// <summary>
        /// Passes the request to the tree view's own CheckAllNodes; a failure there is only logged.
        /// </summary>
        void CheckAllNodes(bool check)
        {
            try
            {
                SelectComps.CheckAllNodes(check);
            }
            catch (System.Exception Exc)
            {
                BeaverLists.CommonList.ListError.AddErrorToList(Exc);
            }

        }

        /// <summary>
        /// Ticks every node whose number is in the stored defaults for the active mode. It never
        /// unticks, so on an already ticked tree the result is the union with the existing ticks. A
        /// null or empty default leaves every node as it is.
        /// </summary>
        void CheckNodesForSelection()
        {
            try
            {
                
                if (mFilterIDs != null)
                {
                    List<intCollection> machnumbers = mProj.ProjDefaults.XmlMan.StandardMachineNumbersAreaList;

                    if (machnumbers == null || machnumbers.Count == 0)
                        return;

                    foreach (TreeNode node in SelectComps.Nodes)
                    {
                        if (node.Tag == null) continue;

                        List<object> tag = node.Tag as List<object>;
                        // Nodes without a List tag, or whose ID is not a boxed int, are passed
                        // over.
                        if (tag == null || tag[1].GetType() != typeof(int)) continue;


                        // Matching ignores the group index: a node is ticked if its ID occurs in
                        // any stored group. With stored groups [{5}, {}] and nodes (0,5) and
                        // (1,5), both nodes are ticked.
                        foreach (intCollection machnumbers_i in machnumbers)
                        {
                            if (machnumbers_i.FindVal((int)tag[1]) > -1)
                            {
                                node.Checked = true;
                                break;
                            }
                        }
                    }

                }
                else
                {
                    intCollection machnumbers;
                    if (!mIsArea)
                    {
                        machnumbers = mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers;
                    }
                    else
                    {

                        machnumbers = mProj.ProjDefaults.XmlMan.StandardMachineNumbersArea;
                    }
                    if (machnumbers == null || machnumbers.Count == 0) //Wenn kein Element vorhanden erst mal nichts auswählen
                        return;

                    foreach (TreeNode node in SelectComps.Nodes)
                    {
                        // Nodes with a List tag or no tag are passed over in these two modes.
                        if (node.Tag != null && node.Tag.GetType() == typeof(int))
                            if (machnumbers.FindVal((int)node.Tag) > -1)
                            {
                                node.Checked = true;
                            }
                    }

                }
            }
            catch (Exception Exc)
            {
                BeaverLists.CommonList.ListError.AddErrorToList(Exc);
            }

        }

        /// <summary>
        /// Collects the int tags of ticked nodes in tree order and ignores nodes whose tag is not
        /// an int. If the walk throws, it logs the error and returns null, and callers assign that
        /// null directly to the XmlMan property.
        /// </summary>
        private intCollection currentSelection()
        {
            try
            {
                intCollection currentSelection = new intCollection();

                foreach (TreeNode node in SelectComps.Nodes)
                {
                    if (node.Tag != null && node.Tag.GetType() == typeof(int))
                    {
                        if (node.Checked == true)
                        {
                            currentSelection.Add((int)node.Tag);
                        }
                    }

                }

                return currentSelection;
            }
            catch (System.Exception Exc)
            {
                BeaverLists.CommonList.ListError.AddErrorToList(Exc);
                return null;
            }

        }

        /// <summary>
        /// Builds one collection per group index seen on any node, ticked or not. Groups with
        /// nothing ticked still produce an empty entry, so a list position always equals its group
        /// index. For nodes (0,7 ticked), (0,8) and (1,9), the result is [{7}, {}].
        /// </summary>
        List<intCollection> currentSelectionAreaList()
        {
            try
            {

                List<intCollection> currentSelection = new List<intCollection>();

                foreach (System.Windows.Forms.TreeNode node in SelectComps.Nodes)
                {
                    List<object> tag = node.Tag as List<object>;
                    
                    // Pads the list up to this node's group index before any tick test. For
                    // example, if the first node is in group 2, three empty collections are added.
                    while (currentSelection.Count < (int)tag[0] + 1)
                    {
                        currentSelection.Add(new intCollection());
                    }
                    if (node.Tag != null && node.Checked == true)
                    {
                        if (tag == null || tag[1].GetType() != typeof(int)) continue;
                        

                        // The ID is added to the collection at the node's group index, which the
                        // padding above has already created.
                        currentSelection[(int)tag[0]].Add((int)tag[1]);
                    }

                }

                return currentSelection;
            }
            catch (System.Exception Exc)
            {
                BeaverLists.CommonList.ListError.AddErrorToList(Exc);
                return null;
            }

        }
        #endregion methods

        /// <summary>
        /// Sets every node to the checkbox's state after the click, overriding any individual ticks
        /// made before.
        /// </summary>
        private void checkBoxAll_Nothing_Click(object sender, System.EventArgs e)
        {
            //yes checking all/nothing as default in all/nothing checkbox!!!!!!!!!!!!
            CheckAllNodes(checkBoxAll_Nothing.Checked);
        }

        /// <summary>
        /// Runs after the constructor has filled the tree and applies the defaults currently held
        /// on XmlMan. FromStandard repeats this step after reloading them.
        /// </summary>
        private void SelectCompsDlg_Load(object sender, EventArgs e)
        {
            CheckNodesForSelection();

        }

        /// <summary>
        /// Moves keyboard focus to the tree whenever the pointer rests over it.
        /// </summary>
        private void SelectComps_MouseHover(object sender, EventArgs e)
        {

            SelectComps.Focus();

        }

        
    }
}
