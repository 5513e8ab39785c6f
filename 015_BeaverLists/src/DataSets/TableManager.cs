/*
 * Builds the fittings list as a FittingsDataTable from the project's NC tree, and passes the steel
 * and timber saw-list requests on to ComponentsFromLayer or CompononentsFromBuildSecs.
 * FillFittingsParts87 takes the user's selection, collects the tree IDs that carry a fixed set of
 * machine numbers, and turns each into a row. It then adds rows summed from list attributes of
 * component nodes. Plain rows are merged through FindSameFittingsRow, while socket and pipe rows
 * are first grouped in a local list and moved into the table after the attribute rows of their
 * section and storey. The tree has a current node, set with NODE_SetAsCurrent, which the calls
 * without a node argument read, so the order of those calls matters. The constructor has to
 * initialise through InitTableMan: while mTreeMan is null every Fill method returns an empty
 * table, and any exception is passed to ListError and also gives an empty table.
 */
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.Starting;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static BeaverLists.DataSets.Timbers;

namespace BeaverLists.DataSets
{
//[A] Handelt die versch. up und downloads in die TimberDataTable. 
//Jede Kompononte SawList(); FittingsList usw besitzt denn die jew Funktionen
//um die Daten in der Tabelle zu parken.
    public partial class TableManager
    {
        /// <summary>
        /// Created only when InitTableMan succeeded, so the Fill methods use a null here as the
        /// sign of a failed initialisation and return empty tables.
        /// </summary>
        TreeManager mTreeMan;
        ListProjekt mProject; //< this list project

        //keywords for definitions
        ListDefaults mDefs;
        /// <summary>
        /// Taken from the project; supplies the localized texts (keys such as Pieces, CentiMtr,
        /// SqMtr, Socket) that go into row names and units.
        /// </summary>
        ListsStringManager mStrMan;


        //------------------------------------------------------------------------------------------------ [A] START
        #region Init

        public TableManager(ListProjekt proj)
        {
            // The TreeManager is built from mProject, which InitTableMan sets only on success; on
            // failure mTreeMan stays null.
            if (InitTableMan(proj))
            {
                //Init TreeManager.
                mTreeMan = new TreeManager(mProject);
            }
        }

        /// <summary>
        /// Stores the project, its defaults and its string manager in fields, and returns false
        /// without assigning anything when any of the three is null.
        /// </summary>
        private bool InitTableMan(ListProjekt proj)
        {
            try
            {
                if (proj == null || proj.ProjDefaults == null || proj.StringMan == null)
                {
                    return false;
                }

                // Assignment happens only after all three null checks passed, so a failed init
                // leaves every field null.
                mProject = proj;
                mDefs = mProject.ProjDefaults;
                mStrMan = mProject.StringMan;

                return true;
            }
            catch (Exception e)
            {
                // Whatever AddErrorToList returns becomes the result, and the constructor uses it
                // to decide whether to build the TreeManager.
                return ListError.AddErrorToList(e);
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------ [A] START
        #region Download- and Up-Load Tables

        public FittingsDataTable FillFittingsParts87()
        {
            // mTreeMan is needed below for treeIDsFromLayers, GetAttString and GetNodeMaterial, so
            // without it only an empty table is returned.
            if (mTreeMan == null)
            {
                return new FittingsDataTable();
            }

            try
            {
                // Works on mProject.TheTree; FillHardwareParts87 reads mTreeMan.NC_OriginalTree
                // instead.
                NCTreeStructW tree = mProject.TheTree;

                //------------------------------------------------------------------------------  ID-Liste der gültigen Maschinennummern
                longArrayW intArrayMasNo = new longArrayW();
                // Machine numbers searched: 80600 through 80697 (upper bound exclusive, 98
                // numbers) plus four single numbers. The same list filters both the layer search
                // and the building-section search.
                for (int i = 80600; i < 80698; i++)
                {
                    intArrayMasNo.Add(i);
                }
                intArrayMasNo.Add(70005);
                intArrayMasNo.Add(20001);
                intArrayMasNo.Add(80260);
                intArrayMasNo.Add(80232);

                //------------------------------------------------------------------------------  collect all Building Sections
                intCollection buidCol = new intCollection();

                // The user's selection holds layer IDs when mbLayer is set and building-section
                // IDs otherwise; the row grouping below takes each item under its layer or its
                // building section accordingly.
                intCollection UserID_BuildIDs = mProject.ProjectInfo.UserSel_BuildIDs;

                //------------------------------------------------------------------------------  nach hinzuzufuegenden Baugruppenposition-ID suchen, die ihre Details (attribs) nicht selbst besitzt
                if (mProject.ProjectInfo.mbLayer)
                {
                    // Layer mode: the tree IDs with one of the listed machine numbers found under
                    // the selected layers; a null result ends the method with an empty table.
                    intCollection oBGids = mTreeMan.treeIDsFromLayers(mProject.ProjectInfo.UserSel_BuildIDs, intArrayMasNo);
                    if (oBGids == null)
                    {
                        return new FittingsDataTable();
                    }
                    else
                    {
                        foreach (intObj val in oBGids)
                        {
                            buidCol.Add(val.mVal);
                        }
                    }
                }
                else
                {
                    // Building-section mode: each selected ID is searched on its own and the hits
                    // of all selections are appended in order; null results are skipped.
                    longArrayW foundids = null;
                    foreach (intObj baugrp in UserID_BuildIDs)
                    {
                        foundids = tree.BOUGH_GetTreeIDArray(baugrp.mVal, intArrayMasNo);
                        if (foundids != null)
                        {
                            for (int j = 0; j < foundids.Count; j++)
                            {
                                buidCol.Add(foundids.ItemVal(j));
                            }
                        }
                    }
                }

                //------------------------------------------------------------------------------  Hardware-DataTable
                FittingsDataTable tabFittings = new FittingsDataTable();

                // Resolves ancestors of a given machine number; used below to find the building
                // section and the storey of each item.
                TreeHelper oTreeHelper = new TreeHelper(tree);

                // With at least one found item, rows are built per selection; otherwise the else
                // branch lists only attribute sums of component nodes.
                if (buidCol != null && buidCol.Count > 0)
                {
                    //----------------------------------------------- Durchläufe
                    List<FittingsRow> rowList = new List<FittingsRow>();
                    // Outer loop over the selected groups, inner loop over every found item; an
                    // item gets past the group check only in the pass whose selection equals its
                    // own group ID, so the selection order sets the row order.
                    foreach(intObj bgroup in UserID_BuildIDs)
                    {
                        foreach (intObj oBGid in buidCol)
                        {
                            // When mbVisibleFromView is set only items reported active by
                            // mHIsActiv are listed; otherwise visibility is not checked.
                            if (!mProject.ProjectInfo.mbVisibleFromView || mProject.mHIsActiv(oBGid.mVal))
                            {
                                // Set for 20001 items; it later lets the material search go on
                                // past the first material child.
                                bool nonConst = false; // for const layer access

                                string parentID = "", StoryID = "";

                                // The ref string receives the ancestor's name and the return value
                                // its ID; the check below skips items for which either lookup
                                // returns -1.
                                int lBSecID = oTreeHelper.GetParentByMachine(oBGid.mVal, ref parentID, 80002); // building section
                                int lStrayID = oTreeHelper.GetParentByMachine(oBGid.mVal, ref StoryID, 80001); // storey

                                // ... on the same building section (BSec), or in layer mode on the same
                                // layer, read as treeIDsFromLayers reads it (a 70005 item from its wall)
                                int lGroupID = mProject.ProjectInfo.mbLayer ? tree.NODE_GetLayerNumber(tree.NODE_GetMachineNumber(oBGid.mVal) == 70005 ? tree.NODE_GetParentID(oBGid.mVal, 1) : oBGid.mVal) : lBSecID;
                                // Example: with selections 5 and 7, an item whose group is 7 is
                                // skipped in the pass for 5 and handled in the pass for 7.
                                if (lGroupID == bgroup.mVal && lBSecID != -1 && lStrayID != -1)
                                {
                                    // Without mbFittingWith the location texts are blanked and
                                    // both IDs set to 1, so items from different sections and
                                    // storeys carry equal keys and merge in FindSameFittingsRow
                                    // and in the socket search below.
                                    if (!mProject.ProjectInfo.mbFittingWith)
                                    {
                                        parentID = "";
                                        StoryID = "";
                                        lBSecID = 1;
                                        lStrayID = 1;
                                    }

                                    // Makes this item the current node; the NODE_GetMachineNumber,
                                    // NODE_AttribGet, NODE_GetName and NODE_GetParentID calls
                                    // without a node argument below read it, so this call must
                                    // come first.
                                    if (tree.NODE_SetAsCurrent(oBGid.mVal))//nehme eine Position
                                    {
                                        #region HardWare Items with customized machine number 20001

                                        // A 20001 item is listed only when its List attribute is
                                        // "1", it has a 20001 ancestor, it has at least one client
                                        // and one component node, and not all its clients are
                                        // 20001 nodes; otherwise continue moves on to the next
                                        // found item.
                                        if (tree.NODE_GetMachineNumber() == 20001)
                                        {
                                            nonConst = true;

                                            AttributeW oAttList = tree.NODE_AttribGet("List");
                                            if (oAttList == null || oAttList.cVal != "1" || tree.NODE_FindParent(oBGid.mVal, 20001) == -1 || tree.NODE_ClientGetCnt() < 1 || tree.BOUGH_GetComNodeIDs(oBGid.mVal).Count == 0 || tree.NODE_GetClientIDs(oBGid.mVal, 20001, 20001).Count == tree.NODE_ClientGetCnt())
                                            {
                                                continue;
                                            }
                                        }

                                        #endregion

                                        // Location prefix for the name: the Fa attribute of the
                                        // parent, else that of the item itself; a non-empty Fa
                                        // just gets a trailing slash.
                                        string sOrt = tree.NODE_AttribGet("Fa", tree.NODE_GetParentID());

                                        if (sOrt == null || sOrt == "")
                                        {
                                            sOrt = tree.NODE_AttribGet("Fa", oBGid.mVal);
                                        }
                                        if (sOrt == null || sOrt == "")
                                        {
                                            // Without Fa the RLMPath attribute is used, parent
                                            // first, then the item, and it is cut into a folder
                                            // prefix below.
                                            sOrt = tree.NODE_AttribGet("RLMPath", tree.NODE_GetParentID());
                                            if (sOrt == null || sOrt == "")
                                            {
                                                sOrt = tree.NODE_AttribGet("RLMPath", oBGid.mVal);
                                            }

                                            // Trenne Name Platte/Dachplatte/Wandplatte und Ort/Zone
                                            if (sOrt != null)
                                            {
                                                int MaschinNR = tree.NODE_GetMachineNumber(tree.NODE_GetParentID());

                                                // For a parent with machine 44000 the path is first
                                                // cut up to and including the text Makro plus one
                                                // more character, then up to the first backslash,
                                                // then everything after the next backslash.
                                                if (tree.NODE_GetMachineNumber(tree.NODE_GetParentID()) == 44000)
                                                {
                                                    sOrt = sOrt.Replace(sOrt.Substring(0, sOrt.IndexOf("Makro") + 6), "");  // 44000 = Makro_
                                                                                                                            // jetzt fehlt noch der Ordner in dem der Makro_xyz.mcm liegt.
                                                    try
                                                    {
                                                        // Exceptions from either cut are ignored, so sOrt
                                                        // keeps whatever the earlier steps left.
                                                        sOrt = sOrt.Replace(sOrt.Substring(0, sOrt.IndexOf('\\') + 1), ""); // letzten Pfad entfernen.
                                                        int istart = sOrt.IndexOf("\\");
                                                        sOrt = sOrt.Replace(sOrt.Substring(istart + 1, sOrt.Length - istart - 1), ""); // Makroname inkl. Endung entfernen...
                                                    }
                                                    catch (Exception) { }
                                                }

                                                // The last backslash segment is dropped and each
                                                // remaining one is followed by " / ". Example:
                                                // a\b\c.mcm becomes "a / b / ", and a path without a
                                                // backslash gives an empty prefix.
                                                string[] aOrt = sOrt.Split(new char[] { '\\' });

                                                sOrt = "";
                                                for (int i = 0; i < aOrt.Length - 1; i++)
                                                {
                                                    sOrt += aOrt[i] + " / "; //Macht Arser_Ordner / sowiso_Ordner / UgsPlatte_U / Makroname 
                                                }        //Zurück heisst das: Ort besteht aus Arser_Ordner / sowiso_Ordner / UgsPlatte_U

                                            }
                                        }
                                        // add last "/"
                                        else if (sOrt != "")
                                        {
                                            sOrt += "/";
                                        }

                                        // The row stays in edit mode until EndEdit; socket and
                                        // pipe rows never get EndEdit here and go to rowList
                                        // instead of FindSameFittingsRow.
                                        FittingsRow row = tabFittings.NewFittingsRow();
                                            row.BeginEdit();

                                            // Pieces is the unit for every item row; only the pipe
                                            // rows created below use CentiMtr.
                                            row.Unit = mStrMan.FindStringByKey("Pieces");
                                            // These are no attribute rows; a fitting without a
                                            // material child keeps an empty material.
                                            row.IsAttribute = false;
                                            row.Material = "";
                                            // The location fields take the values from above,
                                            // which are blanked to 1 and empty text when
                                            // mbFittingWith is off.
                                            row.StryID = lStrayID;
                                            row.Storey = StoryID;
                                            row.BSecID = lBSecID;
                                            row.BuildSec = parentID;
                                            row.TreeID = oBGid.mVal; // longID setzen

                                            // TagObject holds this tree ID; when later rows are
                                            // merged into this one, their IDs are appended to its
                                            // mIDs list.
                                            row.UserData = new TagObject(-1, -1, oBGid.mVal);// TreeID des gefundenen Teiles

                                            // Sockets: name and count come from the
                                            // semicolon-separated Plug attribute. Field 3 goes
                                            // into the name with the CentiMtr text. When field 9
                                            // parses above zero the name also carries field 1 with
                                            // the SocketFach text and the count is 1; otherwise
                                            // the count is field 1.
                                            if (tree.NODE_GetMachineNumber() == 80232)
                                            {
                                                // Needs at least ten fields. Parse failures or a
                                                // missing Plug attribute end the method through the
                                                // outer catch with an empty table.
                                                string[] plugvals = tree.NODE_AttribGet("Plug").cVal.Split(new char[] { ';' });
                                                string name = mStrMan.FindStringByKey("Socket") + " Ø" + plugvals[3] + " " + mStrMan.FindStringByKey("CentiMtr");
                                                if (double.Parse(plugvals[9]) > 0)
                                                {
                                                    name = mStrMan.FindStringByKey("Socket") + " " + plugvals[1] + mStrMan.FindStringByKey("SocketFach") + " Ø" + plugvals[3] + " " + mStrMan.FindStringByKey("CentiMtr");
                                                }

                                                row.Name = name;
                                                if (double.Parse(plugvals[9]) > 0)
                                                {
                                                    row.Cnt = 1;
                                                }
                                                else
                                                {
                                                    row.Cnt = int.Parse(plugvals[1]);
                                                }
                                                // The node name is kept in OtherSpec and is part of
                                                // the socket merge key below.
                                                row.OtherSpec = tree.NODE_GetName();

                                                // Sockets are merged in rowList by name, section ID,
                                                // storey ID and OtherSpec, with counts added.
                                                // Example: two equal sockets in one storey with Cnt
                                                // 4 and 2 give one row with Cnt 6.
                                                int index = -1;
                                                for (int i = 0; i < rowList.Count; i++)
                                                {
                                                    if (rowList[i].Name == row.Name && rowList[i].BSecID == row.BSecID && rowList[i].StryID == row.StryID && rowList[i].OtherSpec == row.OtherSpec)
                                                    {
                                                        index = i;
                                                        break;
                                                    }
                                                }

                                                if (index > -1)
                                                {
                                                    rowList[index].Cnt += row.Cnt;
                                                    (rowList[index].UserData as TagObject).mIDs.Add(row.TreeID);
                                                }
                                                else rowList.Add(row);

                                                // Children with machine 12001 (pipes, as commented)
                                                // become length rows named with the SocketPipe text
                                                // plus WY and HZ, for example name_5/0.2.
                                                longArrayW tubeIds = tree.BOUGH_GetTreeIDArray(row.TreeID, 12001, 12001); // get all pipes
                                                for (int i = 0; i < tubeIds.Count; i++)
                                                {
                                                    FittingsRow tubeRow = tabFittings.NewFittingsRow();
                                                    tubeRow.BeginEdit();

                                                    tubeRow.Unit = mStrMan.FindStringByKey("CentiMtr");
                                                    tubeRow.IsAttribute = false;
                                                    tubeRow.StryID = lStrayID;
                                                    tubeRow.Storey = StoryID;
                                                    tubeRow.BSecID = lBSecID;
                                                    tubeRow.BuildSec = parentID;

                                                    tubeRow.TreeID = tubeIds.ItemVal(i); // longID setzen
                                                    tubeRow.UserData = new TagObject(-1, -1, tubeIds.ItemVal(i));// TreeID des gefundenen Teiles

                                                    double fValue = tree.NODE_ParameterGet(tubeIds.ItemVal(i), "LX").dVal; // Länge
                                                    double xValue = tree.NODE_ParameterGet(tubeIds.ItemVal(i), "WY").dVal; // Durchmesser
                                                    double yValue = tree.NODE_ParameterGet(tubeIds.ItemVal(i), "HZ").dVal; // Wanstärke
                                                    tubeRow.Name = mStrMan.FindStringByKey("SocketPipe") + "_" + xValue.ToString() + "/" + yValue.ToString();

                                                    // Pipes merge on name, section and storey only, not
                                                    // OtherSpec. Example: two pipes of length 30 and 45
                                                    // with the same WY and HZ give one row with Value 75
                                                    // and Cnt 2.
                                                    int Index = -1;
                                                    for (int ii = 0; ii < rowList.Count; ii++)
                                                    {
                                                        if (rowList[ii].Name == tubeRow.Name && rowList[ii].BSecID == tubeRow.BSecID && rowList[ii].StryID == tubeRow.StryID)
                                                        {
                                                            Index = ii;
                                                            break;
                                                        }
                                                    }

                                                    if (Index > -1)
                                                    {
                                                        rowList[Index].Value += fValue;
                                                        rowList[Index].Cnt += 1;
                                                        (rowList[Index].UserData as TagObject).mIDs.Add(tubeIds.ItemVal(i));
                                                    }
                                                    else
                                                    {
                                                        tubeRow.Cnt = 1;
                                                        tubeRow.Value = fValue;
                                                        rowList.Add(tubeRow);
                                                    }

                                                }
                                            }
                                            else
                                            {
                                                // Items other than sockets: the name is the location
                                                // prefix plus the node name, the count is 1, and the
                                                // Size and Manufacturer attributes fill Size and
                                                // OtherSpec.
                                                row.Name = sOrt + tree.NODE_GetName();
                                                row.Cnt = 1;

                                                row.Size = mTreeMan.GetAttString(oBGid.mVal, "Size");
                                                row.OtherSpec = mTreeMan.GetAttString(oBGid.mVal, "Manufacturer");

                                                #region DIsz Bolzen


                                                longArrayW MachNo = new longArrayW();

                                                // Material children are looked up by machine number:
                                                // 80699 for items 80601 to 80697, 70006 for 70005.
                                                // For 80600, 20001 and 80260 MachNo stays empty.
                                                if (tree.NODE_GetMachineNumber() > 80600 && tree.NODE_GetMachineNumber() < 80698)
                                                {
                                                    MachNo.Add(80699);
                                                }
                                                else if (tree.NODE_GetMachineNumber() == 70005)
                                                {
                                                    MachNo.Add(70006);
                                                }

                                                longArrayW IDArMat = tree.BOUGH_GetTreeIDArray(oBGid.mVal, MachNo);

                                                if (IDArMat != null && IDArMat.Count > 0)
                                                {
                                                    // Material is the Material attribute of the first
                                                    // child; only for 20001 items are further children
                                                    // tried with GetNodeMaterial, until one gives
                                                    // non-empty text.
                                                    row.Material = mTreeMan.GetAttString(IDArMat.ItemVal(0), "Material");

                                                    // Wenn Schraube/Gewindestb/Dübel dann Material von AU/EU/Query holen!
                                                    if (nonConst)
                                                    {
                                                        int ii = 1;
                                                        while (row.Material == "" && ii < IDArMat.Count)
                                                        {
                                                            row.Material = mTreeMan.GetNodeMaterial(IDArMat.ItemVal(ii));
                                                            ii++;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                // Returns false after merging into an existing table
                                                // row, and true when the row is new; only new rows
                                                // are added below.
                                                bool bDo = FindSameFittingsRow(tabFittings, row);

                                                row.EndEdit();

                                                //Add row.
                                                if (bDo)
                                                {
                                                    tabFittings.Rows.Add(row);
                                                }
                                            }
                                    }
                                }
                            }
                        }

                        //... collect ancestors of found items in buildSec...

                        //get all comnodes
                        intCollection oComNodes = new intCollection();

                        // After all items of this selection, the attribute candidates are
                        // gathered: the selection's component nodes, the found items whose 80002
                        // ancestor is this selection, and the IDs with machine numbers 20000 to
                        // 29999 under it.
                        longArrayW components = tree.BOUGH_GetComNodeIDs(bgroup.mVal); // get all comp nodes for building group
                        if (components == null) // can happen on hardware with a single node
                        {
                            components = new longArrayW();
                        }

                        // add optional hardware found
                        for (int j = 0; j < buidCol.Count; j++)
                        {
                            // The Contains checks keep each ID once in components.
                            if (!components.Contains(buidCol[j].mVal))
                                if (tree.NODE_FindParent(buidCol[j].mVal, 80002) == bgroup.mVal)
                                {
                                    components.Add(buidCol[j].mVal);
                                }
                        }

                        // Add BSec-Attribs
                        foreach (int id in tree.BOUGH_GetTreeIDArray(bgroup.mVal, 20000, 29999).mArray)
                        {
                            if (!components.Contains(id))
                            {
                                components.Add(id);
                            }
                        }

                        if (components != null)
                        {
                            // alle attributs in comnodes & points aufsuchen (ex., HardWideObjekt)
                            for (int i = 0; i < components.Count; i++)
                            {
                                // A node is kept only when at least one of its attributes has
                                // bForList set; FindVal keeps each node once in oComNodes.
                                tree.NODE_SetAsCurrent(components.ItemVal(i));

                                for (int j = 0, lAttribCnt = tree.NODE_AttribCnt(); j < lAttribCnt; j++)
                                {
                                    if (tree.NODE_AttribGet(j).bForList)
                                    {
                                        if (oComNodes.FindVal(components.ItemVal(i)) < 0)
                                            oComNodes.Add(components.ItemVal(i));
                                    }
                                }
                            } 

                            // DAS HardWareObjekt Attribute ! 
                            if (oComNodes != null && oComNodes.Count > 0)
                            {
                                foreach (intObj oComNode in oComNodes)
                                {
                                    if (!mProject.ProjectInfo.mbVisibleFromView || mProject.mHIsActiv(oComNode.mVal))//nehme eine Position
                                    {
                                        // One list per summed value: the code reads index 2 as the
                                        // unit kind, index 3 as the number, the second-to-last
                                        // entry as the name and the last entry as the tree ID.
                                        System.Collections.Generic.List<System.Collections.Generic.List<object>> layerValues = NcTreeUtils.GetSummesFromAttributes(tree, oComNode.mVal);

                                        string parentID = "", StoryID = "";

                                        // Unlike the else branch further down, nodes without a
                                        // building section or storey are not skipped here; their
                                        // -1 IDs go into the rows unless mbFittingWith is off.
                                        int lBSecID = oTreeHelper.GetParentByMachine(oComNode.mVal, ref parentID, 80002); // building section
                                        int lStrayID = oTreeHelper.GetParentByMachine(oComNode.mVal, ref StoryID, 80001); // storey

                                        if (!mProject.ProjectInfo.mbFittingWith)
                                        {
                                            parentID = "";
                                            StoryID = "";
                                            lBSecID = 1;
                                            lStrayID = 1;
                                        }

                                        if (tree.NODE_SetAsCurrent(oComNode.mVal))//nehme eine Position
                                        {
                                            for (int index = 0; index < layerValues.Count; index++)
                                            {
                                                // Entries whose index 3 is not a number are skipped;
                                                // the parsed test value is discarded and parsed
                                                // again for the row.
                                                try
                                                {
                                                    double test = double.Parse(layerValues[index][3].ToString());
                                                }
                                                catch (Exception)
                                                {
                                                    continue;
                                                }

                                                FittingsRow row = tabFittings.NewFittingsRow();
                                                row.BeginEdit();

                                                row.StryID = lStrayID;
                                                row.Storey = StoryID;
                                                row.BSecID = lBSecID;
                                                row.BuildSec = parentID;

                                                row.Name = layerValues[index][layerValues[index].Count - 2].ToString();
                                                // int.Parse on the last entry; an ID that is not an
                                                // integer ends the method through the outer catch.
                                                row.TreeID = int.Parse(layerValues[index][layerValues[index].Count - 1].ToString());
                                                row.UserData = new TagObject(-1, -1, row.TreeID);
                                                row.Cnt = 1;
                                                row.Value = double.Parse(layerValues[index][3].ToString());

                                                // The IsAttribute flag makes FindSameFittingsRow use
                                                // the attribute rule: sum the values and keep Cnt at
                                                // 1.
                                                row.IsAttribute = true;

                                                // Unit from the kind text; an unknown kind leaves
                                                // Unit unset. Piece values are rounded with
                                                // Math.Round, which rounds halves to even: 2.5
                                                // becomes 2 and 3.5 becomes 4.
                                                switch (layerValues[index][2].ToString())
                                                {
                                                    case "area":
                                                        row.Unit = mStrMan.FindStringByKey("SqMtr");
                                                        break;
                                                    case "kilo":
                                                        row.Unit = "kg";
                                                        break;
                                                    case "length":
                                                        row.Unit = mStrMan.FindStringByKey("CentiMtr");
                                                        break;
                                                    case "piece":
                                                        row.Unit = mStrMan.FindStringByKey("Pieces");
                                                        row.Value = System.Math.Round(row.Value, 0);
                                                        break;
                                                    case "ton":
                                                        row.Unit = "t";
                                                        break;
                                                    case "volume":
                                                        row.Unit = mStrMan.FindStringByKey("VolMtr");
                                                        break;
                                                }

                                                bool bDo = FindSameFittingsRow(tabFittings, row);

                                                row.EndEdit();

                                                //Add row.
                                                if (bDo)
                                                {
                                                    tabFittings.Rows.Add(row);
                                                }
                                            }

                                            //bottom up
                                            int ii = 0;
                                            // Queued socket and pipe rows with this node's section
                                            // and storey IDs are moved into the table right after
                                            // its attribute rows. Stepping ii back makes up for
                                            // RemoveAt, which shifts the next element into the
                                            // current slot.
                                            while (ii < rowList.Count)
                                            {
                                                if (rowList[ii].BSecID == lBSecID && rowList[ii].StryID == lStrayID)
                                                {
                                                    tabFittings.Rows.Add(rowList[ii]);
                                                    rowList.RemoveAt(ii);
                                                    ii--;
                                                }
                                                ii++;
                                            }
                                        }
                                    }
                                }
                            }

                            // If there is no attribute and the comcomponent has no other parent, then add to Dt: e.g. a new hardware kind
                            while (rowList.Count > 0)
                            {
                                // rowList is emptied at the end of every selection pass, so queued
                                // rows never carry over into the next selection.
                                tabFittings.Rows.Add(rowList[0]);
                                rowList.RemoveAt(0);
                            }
                        }
                    }
                }
                else
                { // no component node: bracket, hanger, ...

                    #region Components without comnodes


                    // No item was found, so only attribute rows are built, in the same way as
                    // above, from each selection's component nodes; here nodes without a building
                    // section or storey ancestor are skipped.
                    foreach (intObj oBGid in UserID_BuildIDs)
                    {
                        longArrayW comp = tree.BOUGH_GetComNodeIDs(oBGid.mVal); // get all comp nodes for building group
                        // A selection without component nodes adds nothing.
                        if (comp == null)
                        {
                            continue;
                        }

                        for (int i = 0; i < comp.Count; i++)
                        {
                            // A new collection for each component node, so it holds at most that
                            // one node.
                            intCollection oComNodes = new intCollection();

                            tree.NODE_SetAsCurrent(comp.ItemVal(i));

                            for (int j = 0, lAttribCnt = tree.NODE_AttribCnt(); j < lAttribCnt; j++)
                            {
                                if (tree.NODE_AttribGet(j).bForList)
                                {
                                    if (oComNodes.FindVal(comp.ItemVal(i)) < 0)
                                        oComNodes.Add(comp.ItemVal(i));
                                }
                            }

                            if (oComNodes != null && oComNodes.Count > 0)
                            {
                                foreach (intObj oComNode in oComNodes)
                                {
                                    if (!mProject.ProjectInfo.mbVisibleFromView || mProject.mHIsActiv(oComNode.mVal))//nehme eine Position
                                    {
                                        string parentID = "", StoryID = "";

                                        int lBSecID = oTreeHelper.GetParentByMachine(oComNode.mVal, ref parentID, 80002); // building section
                                        int lStrayID = oTreeHelper.GetParentByMachine(oComNode.mVal, ref StoryID, 80001); // storey

                                        // Both ancestors must exist before mbFittingWith may blank
                                        // them to 1.
                                        if (lBSecID != -1 && lStrayID != -1)
                                        {
                                            if (!mProject.ProjectInfo.mbFittingWith)
                                            {
                                                parentID = "";
                                                StoryID = "";
                                                lBSecID = 1;
                                                lStrayID = 1;
                                            }

                                            System.Collections.Generic.List<System.Collections.Generic.List<object>> layerValues = NcTreeUtils.GetSummesFromAttributes(tree, oComNode.mVal);

                                            if (tree.NODE_SetAsCurrent(oComNode.mVal))//nehme eine Position
                                            {
                                                for (int ii = 0; ii < layerValues.Count; ii++)
                                                {
                                                    try
                                                    {
                                                        double test = double.Parse(layerValues[ii][3].ToString());
                                                    }
                                                    catch (Exception)
                                                    {
                                                        continue;
                                                    }

                                                    FittingsRow row = tabFittings.NewFittingsRow();
                                                    row.BeginEdit();

                                                    row.StryID = lStrayID;
                                                    row.Storey = StoryID;
                                                    row.BSecID = lBSecID;
                                                    row.BuildSec = parentID;

                                                    row.Name = layerValues[ii][layerValues[ii].Count - 2].ToString();
                                                    row.TreeID = int.Parse(layerValues[ii][layerValues[ii].Count - 1].ToString());
                                                    row.UserData = new TagObject(-1, -1, row.TreeID);
                                                    row.Cnt = 1;
                                                    row.Value = double.Parse(layerValues[ii][3].ToString());

                                                    row.IsAttribute = true;

                                                    switch (layerValues[ii][2].ToString())
                                                    {
                                                        case "area":
                                                            row.Unit = mStrMan.FindStringByKey("SqMtr");
                                                            break;
                                                        case "kilo":
                                                            row.Unit = "kg";
                                                            break;
                                                        case "length":
                                                            row.Unit = mStrMan.FindStringByKey("CentiMtr");
                                                            break;
                                                        case "piece":
                                                            row.Unit = mStrMan.FindStringByKey("Pieces");
                                                            row.Value = System.Math.Round(row.Value, 0);
                                                            break;
                                                        case "ton":
                                                            row.Unit = "t";
                                                            break;
                                                        case "volume":
                                                            row.Unit = mStrMan.FindStringByKey("VolMtr");
                                                            break;
                                                    }

                                                    bool bDo = FindSameFittingsRow(tabFittings, row);

                                                    row.EndEdit();

                                                    //Add row.
                                                    if (bDo)
                                                    {
                                                        tabFittings.Rows.Add(row);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }

                        }
                    }
                    #endregion
                }

                // Holds merged item rows, attribute rows and the socket and pipe rows moved in
                // from rowList.
                return tabFittings;
            }
            catch (Exception e)
            {
                // Any exception discards the partly filled table: the error is logged and an empty
                // table is returned.
                ListError.AddErrorToList(e);
                return new FittingsDataTable();
            }
        }

        public FittingsDataTable FillHardwareParts87()
        {
            // Besides the TreeManager the project is checked too, because its ProjectInfo gives
            // the selection and the flags.
            if (mTreeMan == null || mProject == null)
            {
                return new FittingsDataTable();
            }

            try
            {
                // Reads the TreeManager's NC_OriginalTree, not mProject.TheTree, and returns an
                // empty table when it is null.
                NCTreeStructW tree = mTreeMan.NC_OriginalTree;
                if (tree == null)
                {
                    return new FittingsDataTable();
                }

                // Only machine number 70005 is searched, with the same layer or building-section
                // choice as in FillFittingsParts87.
                longArrayW intArrayMasNo = new longArrayW();
                intArrayMasNo.Add(70005);

                intCollection foundCol = null;

                if (mProject.ProjectInfo.mbLayer)
                {
                    foundCol = mTreeMan.treeIDsFromLayers(mProject.ProjectInfo.UserSel_BuildIDs, intArrayMasNo);
                }
                else
                {
                    foundCol = new intCollection();
                    longArrayW foundids = null;
                    foreach (intObj baugrp in mProject.ProjectInfo.UserSel_BuildIDs)
                    {
                        foundids = tree.BOUGH_GetTreeIDArray(baugrp.mVal, intArrayMasNo);
                        if (foundids != null)
                        {
                            for (int j = 0; j < foundids.Count; j++)
                            {
                                foundCol.Add(foundids.ItemVal(j));
                            }
                        }
                    }
                }

                // A null or empty result gives an empty table before any row is created.
                if (foundCol == null || foundCol.Count < 1)
                {
                    return new FittingsDataTable();
                }

                FittingsDataTable tabHardware = new FittingsDataTable();

                foreach (intObj found in foundCol)
                {
                    int treeID = found.mVal;
                    if (tree.NODE_SetAsCurrent(treeID))
                    {
                        if (!mProject.ProjectInfo.mbVisibleFromView || mProject.mHIsActiv(treeID))
                        {
                            FittingsRow row = tabHardware.NewFittingsRow();
                            row.BeginEdit();

                            int lAttribCnt = tree.NODE_AttribCnt();
                            string attName = "";
                            for (int j = 0; j < lAttribCnt; j++)
                            {
                                AttributeW att = tree.NODE_AttribGet(j);
                                if (att != null)
                                {
                                    attName = att.cName;
                                    if (attName.IndexOf("Extra", 0, attName.Length) >= 0)
                                    {
                                        int valLength = att.cVal.Length;
                                    }
                                }
                            }

                            row.EndEdit();
                        }
                    }
                }

                return tabHardware;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return new FittingsDataTable();
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------ [A] START
        #region Table search

        /// <summary>
        /// Finds a matching FittingsRow in a list <see cref="FittingsDataTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="row"></param>
        /// <returns>Is <c>true</c> if no matching row was found, otherwise <c>false</c>.</returns>
        private bool FindSameFittingsRow(FittingsDataTable table, FittingsRow row)
        {
            // Table rows are compared one after another, and the first match is changed in place.
            try
            {
                // With no table, no rows yet or no row there is nothing to merge, and true lets
                // the caller add the row.
                if (table == null || table.Rows.Count < 1 || row == null)
                {
                return true;
            }

                foreach (FittingsRow tableRow in table.Rows)
                {
                    // The rule is chosen by the table row's IsAttribute, not the new row's.
                    // Attribute rows match on name, storey, both IDs, BuildSec and unit, and add
                    // the Value with Cnt set to 1. Example: 2.0 and 3.5 square metres give Value
                    // 5.5.
                    if (tableRow.IsAttribute)
                    {
                        if (tableRow.Name != row.Name || tableRow.Storey != row.Storey || tableRow.BSecID != row.BSecID || tableRow.BuildSec != row.BuildSec || tableRow.StryID != row.StryID || tableRow.Unit != row.Unit)
                        {
                            continue;
                        }

                        tableRow.Cnt = 1;
                        tableRow.Value += row.Value;

                        (tableRow.UserData as TagObject).mIDs.Add(row.TreeID);

                        return false;
                    }
                else
                {
                        // Plain rows also compare Material and Size, but not OtherSpec or Value,
                        // and add one to Cnt whatever the new row's Cnt is. Example: three equal
                        // brackets give one row with Cnt 3.
                        if (tableRow.Name == row.Name && tableRow.Material == row.Material && tableRow.Size == row.Size && tableRow.Storey == row.Storey && tableRow.BSecID == row.BSecID && tableRow.BuildSec == row.BuildSec && tableRow.StryID == row.StryID && tableRow.Unit == row.Unit)
                        {
                            tableRow.Cnt++;
                            (tableRow.UserData as TagObject).mIDs.Add(row.TreeID);

                        return false;
                    }
                }
            }

                return true;
            }
            catch (Exception e)
            {
                // On an exception, whatever AddErrorToList returns decides whether the caller adds
                // the row.
                return ListError.AddErrorToList(e);
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------ [A] START
        #region Table Function neu

#region Steel

/// <summary>
/// ByLayerSchicht,087
/// </summary>
/// <param name="isLayer"></param>
public TimberDataTable FillSteelParts87(bool isLayer)
{
    // Same guard as the other Fill methods: without the TreeManager an empty table is returned.
    if (mTreeMan == null)
    {
        return new TimberDataTable();
    }

    try
    {
        // Steel parts are taken from machine numbers 10201 and 10206 only.
        longArrayW MachNo_IDs_OnTimber = new longArrayW();
        MachNo_IDs_OnTimber.Add(10201);//    aZEL : Mach_Begin + 201	' Computersteel-Balken
        MachNo_IDs_OnTimber.Add(10206);//    aZEL : Mach_Begin + 206	' CNA-NURBS

        // The position counter is local and starts at 0, so any numbering the collector does is
        // not passed back to the caller.
        long posIndex = 0;

        // isLayer picks the layer collector or the building-section collector; both get the user's
        // selection, no picture and a size of 0 by 0.
        if (isLayer)
        {
            return ComponentsFromLayer(ref posIndex, mProject.ProjectInfo.UserSel_BuildIDs, MachNo_IDs_OnTimber, false, 0, 0);
        }
        else
        {
            return CompononentsFromBuildSecs(ref posIndex, mProject.ProjectInfo.UserSel_BuildIDs, MachNo_IDs_OnTimber, false, 0, 0);
        }
    }
    catch (Exception e)
    {
        ListError.AddErrorToList(e);
        return new TimberDataTable();
    }
}
#endregion

#region Brett

        /// <summary>
        /// Die ComponentsFromBuild- , ComponentsFromLayer-, FillFittingsParts87() kann man zusammen fassen. 
        ///   Einige geringen Unterschiede gibt es die aber vernachlässigbar sind.
        /// Ich habe 1 Reihe für bestimmten Brettstapel mit L 100 x B 200 mm Dim.
        /// 1 Brettstapel L: 100 x B 200 mm = 0,3 m3 Dim.  = Zählt sich in Teile (Tei) 
        /// </summary>
        /// <param name="posNum"></param> ///.. += 10 .. mit 10 aufsteigend
        public TimberDataTable FillTimberSawList87New(ref long posNum, bool isLayer, bool withPicture, int picW, int picH)
        {
            // Same guard as FillSteelParts87.
            if (mTreeMan == null)
            {
                return new TimberDataTable();
            }
            
            try
            {
                if (isLayer)
                {
                    // Machine numbers come from the StandardMachineNumbersTimbers list of the
                    // project's XmlMan. posNum and the picture settings are passed through, so the
                    // caller's counter goes by ref into the collector.
                    return ComponentsFromLayer(ref posNum, mProject.ProjectInfo.UserSel_BuildIDs, Listhelper.IntCollectionToArrayW(mProject.ProjDefaults.XmlMan.StandardMachineNumbersTimbers), withPicture, picW, picH);
                }
                else
                {
                    return CompononentsFromBuildSecs(ref posNum, mProject.ProjectInfo.UserSel_BuildIDs, Listhelper.IntCollectionToArrayW(mProject.ProjDefaults.XmlMan.StandardMachineNumbersTimbers), withPicture, picW, picH);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and give an empty table, as in the other Fill methods.
                ListError.AddErrorToList(e);
                return new TimberDataTable();
    }
}
#endregion

#endregion
    }
}
