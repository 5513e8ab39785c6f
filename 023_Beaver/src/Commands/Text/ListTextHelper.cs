/*
 * Builds tab-separated text listings of the timber parts shown in the active 2D view or found
 * below a project-tree node. A second path places the same columns as positioned text objects.
 * CreateListText picks one of three builders by the list type set in the constructor. Each builder
 * collects tree IDs, reads attributes and bounding boxes from the project tree, groups equal
 * parts, and fills one string list per column with the header at index 0. It then pads the columns
 * to equal rendered width, joins each row with tabs into mTexte and reverses mTexte. Unit names
 * come from ListDefaults.xml, and measures pass through scaling, rounding and truncating helpers.
 * Most steps move the tree's current node, so every attribute read depends on the NODE_SetCurrent
 * or NODE_SetAsCurrent call just before it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View2D;
using DevComponents.DotNetBar;

namespace Beaver.Commands.Text
{
	/// <summary>
	/// ListTextHelper
	/// </summary>
	internal class ListTextHelper
	{
		//Zugriff auf das Hauptfenster
		private MDIParent mMdiParent;
		//Zugriff auf die Ausgabestrings
		internal BeaverDll.Common.stringCollection mTexte;
		//*** Variablen ****************************************

		//String Manager
		private BeaverRes.StringManager mStrMan;
		//Projekttree
		private NCTreeStructW mProjectTree;

		/// <summary>
		/// Only a default; the constructor always overwrites it, and CreateListText dispatches on
		/// it.
		/// </summary>
		private eListType mType = eListType.listText;
		/// <summary>
		/// Column switches (name, count, width, height, length, material). They change only when
		/// CreateListFromChildView shows its dialog; every other builder reads them as they stand,
		/// so a later call can reuse a selection made by an earlier one.
		/// </summary>
		private ListOpt mListOpt = new ListOpt(true);

		//********************************************************
		//********************************************************
		//*************  Methoden ********************************
		//********************************************************
		//********************************************************

		internal ListTextHelper(MDIParent parent, eListType type)
		{
			// mProjectTree takes the parent's NcTree at construction; other methods reach the tree
			// again through mMdiParent.NcTree.
			mMdiParent = parent;
			mStrMan = mMdiParent.StrMan;
			mProjectTree = mMdiParent.NcTree;
			mType = type;
		}

		/// <summary>
		/// Returns mTexte after the matching builder has run. If the builder leaves early (no 2D
		/// child, nothing to list, dialog canceled), mTexte keeps its previous value, which is null
		/// on a new helper. A type other than the three handled ones also returns mTexte unchanged.
		/// </summary>
		internal stringCollection CreateListText(bool withDlg)
		{
			try
			{
				if (mType == eListType.listText)
				{
					CreateListFromChildView(withDlg);
				}
				else if (mType == eListType.claddingText)
				{
					CreateListFromCladding();
				}
                else if (mType == eListType.curveSheetText)
                {
                    CreateCurvedSheetsListFromChild();
                }
				// The builders catch their own exceptions, so this return is reached even when a
				// builder failed part way; the result can then be stale or null.
				return mTexte;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			// Reached only when an exception escapes the dispatch itself; it has already been
			// logged.
			return null;
		}

		/// <summary>
		/// Erzeugt die Stringsammlung eines Textes im aktuellen Child
		/// Die Inhalte des String sind: Bezeichnung, Position, Länge, Höhe, Breite
		/// Teilung, Anzahl, CNC
		/// </summary>
		private void CreateListFromChildView(bool withDlg)
		{
			try
			{
				// Without an active child, or when that child is not a 2D view, nothing is built
				// and mTexte is left as it was.
				if (mMdiParent.ActiveChild == null)
					return;

				//castet activ child inChild 2D
				ChildViewBase2D activeChild2D = mMdiParent.ActiveChild as ChildViewBase2D;
				if (activeChild2D == null)
					return;

				int partialItem = 0;

				// Single-component and roof-section drawings get an information message instead of
				// a list.
				if (activeChild2D is ChildSingleCompDrawing2D ||
					activeChild2D is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D)
				{
					DevComponents.DotNetBar.MessageBoxEx.Show(mStrMan.FindStringByKey("NoListTextValid"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// PartialItem selects which partial of a wall view supplies the objects.
				partialItem = activeChild2D.PartialItem;

				//Tree_ID's
				System.Collections.Generic.List<int> tIDs = new System.Collections.Generic.List<int>();
				//Schnitt-Positionen
				System.Collections.Generic.List<int> sliPos = new System.Collections.Generic.List<int>();
				//CNC-Positionen
				System.Collections.Generic.List<int> cncPos = new System.Collections.Generic.List<int>(); ;

				// For wall views only the objects of the selected partial are listed; every other
				// view uses its whole object list.
				Obj2DList objs = activeChild2D.graphics2D.theObjs;
				if (activeChild2D is ChildWallView2D)
					objs = activeChild2D.graphics2D.mPartials[partialItem].Objs2D;

				//******************************************
				foreach (Obj2D obj in objs)
				{
					//Balken speichern zu dem der Text gehört
					if (!tIDs.Contains(obj.mTreeID))
					{
						// Each tree ID is handled once. Its node is made current before SLI_POS
						// and CNC_Pos are read, so tIDs, sliPos and cncPos stay index-aligned.
						tIDs.Add(obj.mTreeID);
						mMdiParent.NcTree.NODE_SetCurrent(obj.mTreeID);
						sliPos.Add(Beaver.Common.TreeCNC.GetAttibuteLong(mMdiParent.NcTree, "SLI_POS"));
						cncPos.Add(Beaver.Common.TreeCNC.GetAttibuteLong(mMdiParent.NcTree, "CNC_Pos"));
					}
				}

				// No objects means no list and no message.
				if (tIDs.Count < 1)
					return;
				//*****Sortierte Liste erstellen*************************************
				System.Collections.Generic.List<KeyValue<int, System.Collections.Generic.List<int>>> sortList = new List<KeyValue<int, System.Collections.Generic.List<int>>>();
				// Becomes the header of the first column; it switches to "SLI" when the fallback
				// grouping below is used.
				string sortType = "CNC";
				// Groups tree IDs by CNC position and skips negative values. Example: tIDs [5,7,9]
				// with cncPos [2,2,-1] gives one group with key 2 holding [5,7]; ID 9 does not
				// appear.
				for (int i = 0; i < tIDs.Count; i++)
				{
					if (cncPos[i] >= 0)
					{
						bool found = false;
						foreach (KeyValue<int, List<int>> val in sortList)
						{
							if (val.mKey == cncPos[i])
							{
								val.mValue.Add(tIDs[i]);
								found = true;
								break;
							}
						}
						if (!found)
						{
							KeyValue<int, List<int>> newVal = new KeyValue<int, List<int>>(cncPos[i], new List<int>());
							newVal.mValue.Add(tIDs[i]);
							sortList.Add(newVal);
						}
					}
				}
				// The SLI positions are used only when no tree ID had a non-negative CNC position.
				// The two schemes are never mixed in one list.
				if (sortList.Count < 1)
				{
					sortType = "SLI";
					for (int i = 0; i < tIDs.Count; i++)
					{
                        if (sliPos[i] >= 0)
						{
							bool found = false;
							foreach (KeyValue<int, List<int>> val in sortList)
							{
                                if (val.mKey == sliPos[i])
								{
									val.mValue.Add(tIDs[i]);
									found = true;
									break;
								}
							}
							if (!found)
							{
                                KeyValue<int, List<int>> newVal = new KeyValue<int, List<int>>(sliPos[i], new List<int>());
								newVal.mValue.Add(tIDs[i]);
								sortList.Add(newVal);
							}
						}
					}
				}
				// Neither position scheme produced a group, so the user is told to create SLI or
				// CNC positions first.
				if (sortList.Count < 1)
				{
					DevComponents.DotNetBar.MessageBoxEx.Show(mStrMan.FindStringByKey("CreateSLIOrCNC"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				//*****Fordert den User auf die zu erstellenden Spalten auszuwählen*************************
				using (Beaver.Forms.SelectColumnForListTextDlg selectColumnDlg = new Beaver.Forms.SelectColumnForListTextDlg())
				{
                    // Without the dialog the previous mListOpt switches apply. The header texts
                    // are still read from the dialog object, which exists even when it is not
                    // shown.
                    if (withDlg)
                    {
                        selectColumnDlg.ShowDialog();
                        if (selectColumnDlg.canceled)
                            return;
                        mListOpt.Name = selectColumnDlg.bName;
                        mListOpt.Cnt = selectColumnDlg.bCnt;
                        mListOpt.Height = selectColumnDlg.bHeight;
                        mListOpt.Width = selectColumnDlg.bWidth;
                        mListOpt.Length = selectColumnDlg.bLength;
                        mListOpt.Material = selectColumnDlg.bMaterial;
                    }

					//*******Kopf erstellen**************************************
					//*********Sortierten Liste sortieren*******************************
					BubbleSort.Sort(ref sortList);

					// A fresh collection replaces any earlier result, including results from other
					// builders.
					mTexte = new BeaverDll.Common.stringCollection();
					string tabString = "\t";

					string widthUnit;
					string hightUnit;
					string lengthUnit;
					// Yields display unit names ("mm", "cm" or "m") that drive scaling, rounding
					// and truncation below.
					LoadListStandards(out widthUnit, out hightUnit, out lengthUnit);

					// Every column list starts with its header. Row index 0 is therefore the
					// header in every list, and each group adds at most one entry per enabled
					// column, so the lists stay aligned by row.
					System.Collections.Generic.List<string> sCount = new System.Collections.Generic.List<string>();
					sCount.Add(sortType);
					System.Collections.Generic.List<string> sName = new System.Collections.Generic.List<string>();
					sName.Add(selectColumnDlg.sName);
					System.Collections.Generic.List<string> sCnt = new System.Collections.Generic.List<string>();
					sCnt.Add(selectColumnDlg.sCnt);
					System.Collections.Generic.List<string> sWidth = new System.Collections.Generic.List<string>();
					sWidth.Add(selectColumnDlg.sWidth + "[" + widthUnit + "]");
					System.Collections.Generic.List<string> sHeight = new System.Collections.Generic.List<string>();
					sHeight.Add(selectColumnDlg.sHeight + "[" + hightUnit + "]");
					System.Collections.Generic.List<string> sLength = new System.Collections.Generic.List<string>();
					sLength.Add(selectColumnDlg.sLength + "[" + lengthUnit + "]");
					System.Collections.Generic.List<string> sMaterial = new System.Collections.Generic.List<string>();
					sMaterial.Add(selectColumnDlg.sMaterial);
					//**************************************************************
					//*******Verabeiteten Timbervalues erstellen**********************
					foreach (KeyValue<int, List<int>> val in sortList)
					{
						// The first tree ID of a group stands for the whole group; its
						// cross-section, name, material and length fill the row.
						mMdiParent.NcTree.NODE_SetAsCurrent(val.mValue[0]);
						//Querschnitt des Balkens aus Beaver Struktur
						double width = Beaver.Common.TreeCNC.GetParameter(mMdiParent.NcTree, "WY") *
							GetScalFactor(widthUnit);
						double hight = Beaver.Common.TreeCNC.GetParameter(mMdiParent.NcTree, "HZ") *
							GetScalFactor(hightUnit);
						string name = mMdiParent.NcTree.NODE_GetName();
						string material = Beaver.Common.TreeCNC.GetAttibuteString(mMdiParent.NcTree, "Material");

						//Länge der Box benutzen
						XYZW boxMin = new XYZW(0, 0, 0);
						XYZW boxMax = new XYZW(0, 0, 0);
						// Stays -999 when the box cannot be read. It is scaled like a real length,
						// so in "m" the row shows -9.99.
						double length = -999;
						if (mMdiParent.NcTree.NODE_GetBox(true, boxMin, boxMax, false))
						{
							// The length is the X extent of the node's box.
							length = boxMax.GetX() - boxMin.GetX();
						}
						length *= GetScalFactor(lengthUnit);
						// Example: an X extent of 123.456 with unit "m" scales to 1.23456, rounds
						// to 1.235, and GetMeasureString returns "1.235".
						length = Math.Round(length, GetCountDecimals(lengthUnit));
						string roundet = GetMeasureString(length.ToString(), lengthUnit);

						// The position column shows the group key, which is the CNC or SLI
						// position chosen above.
						sCount.Add(val.mKey.ToString());
						if (mListOpt.Name)
							sName.Add(name);
						if (mListOpt.Cnt)
							sCnt.Add(val.mValue.Count.ToString());
						if (mListOpt.Width)
							sWidth.Add(GetMeasureString(width.ToString(), widthUnit));
						if (mListOpt.Height)
							sHeight.Add(GetMeasureString(hight.ToString(), hightUnit));
						if (mListOpt.Length)
							sLength.Add(roundet);
						if (mListOpt.Material)
							sMaterial.Add(material);
					}
					//*******Kopf und Inhalt auf gleiche Länge bringen*************************
					//Tab String unterhalb
					Device2D dev = activeChild2D.graphics2D.theDevice;
					// Each enabled column is padded so that its entries share one rendered width;
					// this keeps the tab-joined rows aligned.
					CheckAndSetStringLength(dev, sCount);
					if (mListOpt.Name)
						CheckAndSetStringLength(dev, sName);
					if (mListOpt.Cnt)
						CheckAndSetStringLength(dev, sCnt);
					if (mListOpt.Width)
						CheckAndSetStringLength(dev, sWidth);
					if (mListOpt.Height)
						CheckAndSetStringLength(dev, sHeight);
					if (mListOpt.Length)
						CheckAndSetStringLength(dev, sLength);
					if (mListOpt.Material)
						CheckAndSetStringLength(dev, sMaterial);

					for (int line = 0; line < sCount.Count; line++)
					{
						//StringBuilder zum zusammenbauen benutzen, sQty: mehr gleiche Stringadditionen
						StringBuilder texte = new StringBuilder();
						texte.Append(sCount[line]);
						texte.Append(tabString);
						//Tab Zugabe
						if (mListOpt.Name)
						{
							texte.Append(sName[line]);
							texte.Append(tabString);
						}

						if (mListOpt.Cnt)
						{
							texte.Append(sCnt[line]);
							texte.Append(tabString);
						}

						if (mListOpt.Width)
						{
							texte.Append(sWidth[line]);
							texte.Append(tabString);
						}

						if (mListOpt.Height)
						{
							texte.Append(sHeight[line]);
							texte.Append(tabString);
						}

						if (mListOpt.Length)
						{
							texte.Append(sLength[line]);
							texte.Append(tabString);
						}

						if (mListOpt.Material)
						{
							texte.Append(sMaterial[line]);
						}
						mTexte.Add(texte.ToString());
					}
					//***Strings umdrehen, dann sind sie in richtiger Reihenfolge
					mTexte.Reverse();
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
        /// <summary>
        /// Erzeugt Stringsammlung für gekrümmte Schalung
        /// </summary>
        private void CreateCurvedSheetsListFromChild()
        {
            // Lists curved sheathing parts of the active 2D view. Equal parts are grouped, their
            // group number is written back to the tree as CNC_POS_S, and totals for area, running
            // length, pieces, hafters and nails are added.
            try
            {
                if (mMdiParent.ActiveChild == null)
                    return;

                //castet activ child inChild 2D
                ChildViewBase2D activeChild2D = mMdiParent.ActiveChild as ChildViewBase2D;
                if (activeChild2D == null)
                    return;

                int partialItem = 0;

                // The same view restrictions as the plain list apply, with the same message.
                if (activeChild2D is ChildSingleCompDrawing2D ||
                    activeChild2D is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D)
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(mStrMan.FindStringByKey("NoListTextValid"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                partialItem = activeChild2D.PartialItem;

                //Tree_ID's
                System.Collections.Generic.List<int> tIDs = new System.Collections.Generic.List<int>();

                Obj2DList objs = activeChild2D.graphics2D.theObjs;
                // Wall views again use only the selected partial's objects.
                if (activeChild2D is ChildWallView2D)
                    objs = activeChild2D.graphics2D.mPartials[partialItem].Objs2D;

                //******************************************
                foreach (Obj2D obj in objs)
                {
                    //Balken speichern zu dem der Text gehört fliesengebander 10 05 filternumber
                    if (!tIDs.Contains(obj.mTreeID) && obj.filterNumber == 10505)
                    {
                        // Only objects whose filterNumber equals 10505 are collected, each tree ID
                        // once.
                        tIDs.Add(obj.mTreeID);
                    }
                }

                // With no matching objects the method leaves without a message, and mTexte keeps
                // its old value.
                if (tIDs.Count < 1)
                    return;
                //*****Sortierte Liste erstellen*************************************

                List<KeyValue<List<int>, CurvedValues>> sortList = new List<KeyValue<List<int>, CurvedValues>>();
                //Curved Stirnschalung hat:
                //1.Radius Außenseite
                //2.Radius Innenseite
                //3.Bandbreite
                //4.länge des Abschnitts
                foreach (int id in tIDs)
                {
                    // The box extents of the part give the border dimensions. The current node
                    // then moves to the parent, whose "bw" and "hd" attributes are read for the
                    // same CurvedValues entry.
                    mProjectTree.NODE_SetAsCurrent(id);
                    string material = Beaver.Common.TreeCNC.GetAttibuteString(mProjectTree, "Material");
                    XYZW boxMin = new XYZW();
                    XYZW boxMax = new XYZW();
                    mProjectTree.NODE_GetBox(true, boxMin, boxMax);
                    double borderWidth = Math.Abs(boxMax.GetX() - boxMin.GetX());
                    double borderHeight = Math.Abs(boxMax.GetY() - boxMin.GetY());

                    mProjectTree.NODE_SetCurrent(mProjectTree.NODE_GetParentID());
                    double width = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, "bw");
                    double height = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, "hd");

                    CurvedValues tv = new CurvedValues(borderHeight, borderWidth, 
                        width, height, material);
                    // Linear search: a part joins the first group whose values IsEqual accepts;
                    // otherwise it opens a new group. Groups keep their first-seen order.
                    KeyValue<List<int>, CurvedValues> kv = sortList.Find(xCV => xCV.mValue.IsEqual(tv));
                    if (kv != null)
                        kv.mKey.Add(id);
                    else
                        sortList.Add(new KeyValue<List<int>, CurvedValues>(new List<int> { id }, tv));
                }

                string sortType = "Pos";

                // Writes the 1-based group number into CNC_POS_S of every member node, so the tree
                // numbering matches the position column printed below.
                for (int i = 0; i < sortList.Count; ++i)
                {
                    foreach (int id in sortList[i].mKey)
                    {
                        mProjectTree.NODE_SetCurrent(id);
                        mProjectTree.NODE_AttribSet("CNC_POS_S", (i + 1).ToString(), false);
                    }
                }
                
                // The dialog is never shown here; it only supplies the header texts.
                using (Beaver.Forms.SelectColumnForListTextDlg selectColumnDlg = new Beaver.Forms.SelectColumnForListTextDlg())
                {
                    //*******Kopf erstellen**************************************

                    mTexte = new BeaverDll.Common.stringCollection();
                    string tabString = "\t";

                    string widthUnit;
                    string hightUnit;
                    string lengthUnit;
                    LoadListStandards(out widthUnit, out hightUnit, out lengthUnit);

                    List<string> sCount = new List<string>();
                    sCount.Add(sortType);
                    List<string> sCnt = new List<string>();
                    sCnt.Add(selectColumnDlg.sCnt);
                    List<string> sWidth = new List<string>();
                    sWidth.Add(selectColumnDlg.sWidth + "[" + widthUnit + "]");
                    List<string> sLength = new List<string>();
                    sLength.Add(selectColumnDlg.sLength + "[" + lengthUnit + "]");
                    //*******Verabeiteten Timbervalues erstellen**********************
                    
                    double snsum = 0.0;
                    double msum = 0.0;

                    int pcSum = 0;
                    int stSum = 0;

                    for (int i = 0; i < sortList.Count; ++i)
                    {
                        // The position is the 1-based group index, the same value written to
                        // CNC_POS_S above.
                        sCount.Add((i + 1).ToString());
                        if (mListOpt.Cnt)
                            sCnt.Add(sortList[i].mKey.Count.ToString());
                        if (mListOpt.Width)
                            sWidth.Add(GetMeasureString(sortList[i].mValue.mWidth.ToString(), widthUnit));

                        // Example: a group of 4 parts with mLenght 250 and mBandWidth 20 adds 4 to
                        // pcSum, 1000 to msum, and 1000 * 20 * 0.0001 = 2.0 to snsum. The totals
                        // line then shows 2 m² and 10 m.
                        pcSum +=  sortList[i].mKey.Count;
                        stSum += sortList[i].mKey.Count * sortList[i].mValue.GetHafterCnt();

                        double length = sortList[i].mValue.mLenght * sortList[i].mKey.Count;
                        msum += length;

                        length *= sortList[i].mValue.mBandWidth * 0.0001;
                        snsum += length;

                        if (mListOpt.Length)
                        {
                            //Länge der Box benutzen
                            double tempLength = sortList[i].mValue.mLenght * GetScalFactor(lengthUnit);
                            // Only the displayed single length is scaled and rounded; the totals
                            // use the unscaled mLenght.
                            tempLength = Math.Round(tempLength, GetCountDecimals(lengthUnit));
                            string roundet = GetMeasureString(tempLength.ToString(), lengthUnit);
                            sLength.Add(roundet);
                        }
                    }
                    //*******Kopf und Inhalt auf gleiche Länge bringen*************************
                    //Tab String unterhalb
                    Device2D dev = activeChild2D.graphics2D.theDevice;
                    // Only the row columns are padded; the two total lines added later are not
                    // aligned to them.
                    CheckAndSetStringLength(dev, sCount);
                    if (mListOpt.Cnt)
                        CheckAndSetStringLength(dev, sCnt);
                    if (mListOpt.Width)
                        CheckAndSetStringLength(dev, sWidth);
                    if (mListOpt.Length)
                        CheckAndSetStringLength(dev, sLength);

                    // No material or name columns exist in this listing; each row holds the
                    // position plus the enabled count, width and length columns.
                    for (int line = 0; line < sCount.Count; line++)
                    {
                        //StringBuilder zum zusammenbauen benutzen, sQty: mehr gleiche Stringadditionen
                        StringBuilder texte = new StringBuilder();
                        texte.Append(sCount[line]);
                        texte.Append(tabString);
                        //Tab Zugabe
                        if (mListOpt.Cnt)
                        {
                            texte.Append(sCnt[line]);
                            texte.Append(tabString);
                        }

                        if (mListOpt.Width)
                        {
                            texte.Append(sWidth[line]);
                            texte.Append(tabString);
                        }

                        if (mListOpt.Length)
                        {
                            texte.Append(sLength[line]);
                            texte.Append(tabString);
                        }

                        mTexte.Add(texte.ToString());
                    }

                    // The totals are added after the header and rows. After the Reverse they
                    // become the first two lines, with the counts line on top and the header last.
                    mTexte.Add(mMdiParent.StrMan.FindStringByKey("Whole") + ": "
                        + GetMeasureString(snsum.ToString(), "m")+ "m²" +"  "
                        + GetMeasureString((msum * 0.01).ToString(),"m")+"m");

                    // The nail count is three times the hafter total.
                    mTexte.Add(mMdiParent.StrMan.FindStringByKey("CntLaps") + ": " + pcSum.ToString() + "  "
                        + mMdiParent.StrMan.FindStringByKey("Hafter") + ": " + stSum.ToString() + "  "
                        + mMdiParent.StrMan.FindStringByKey("Nails") + ": " + (stSum * 3).ToString());

                    //***Strings umdrehen, dann sind sie in richtiger Reihenfolge
                    mTexte.Reverse();
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

		/// <summary>
		/// zusätzliche Methode zur pos. Ausgabe der Child´s 
		/// </summary>
        internal bool CreateListFromChilds(int parentID)
		{
			// Builds the position list for all nodes below parentID. Parts with equal values get
			// one number, written to CNC_POS_S, and each group becomes one row. Returns true only
			// when the list was completed.
			try
			{
				// This variant accepts any active child view, not just 2D children, because it
				// reads the project tree instead of the view's objects.
				if (mMdiParent.ActiveChildViewBase == null)
					return false;

				ChildViewBase activeChild2D = mMdiParent.ActiveChildViewBase;

				//Nodes unterhalb vom gewählten Parentnode holen
				longArrayW nodes = mProjectTree.BOUGH_GetTreeIDArray(parentID, 10000, 10240);

				//******************************************
				List<KeyValue<List<int>, TimberValues>> sortList = new List<KeyValue<List<int>, TimberValues>>();
				for (int i = 0; i < nodes.Count; ++i)
				{
					// Each node is made current before its material, name and box are read.
					int id = nodes.ItemVal(i);
					mProjectTree.NODE_SetAsCurrent(id);
					string material = Beaver.Common.TreeCNC.GetAttibuteString(mProjectTree, "Material");
					string name = mProjectTree.NODE_GetName();
					XYZW boxMin = new XYZW();
					XYZW boxMax = new XYZW();
					mProjectTree.NODE_GetBox(true, boxMin, boxMax);
					// Width, height and length are the absolute X, Y and Z extents of the box.
					// Only the length is later scaled into the configured unit.
					double width = Math.Abs(boxMax.GetX() - boxMin.GetX());
					double height = Math.Abs(boxMax.GetY() - boxMin.GetY());
					double length = Math.Abs(boxMax.GetZ() - boxMin.GetZ());

					mProjectTree.NODE_SetCurrent(mProjectTree.NODE_GetParentID());

					// Passes -1 for both position values, so the positions already stored on the
					// nodes play no part in the grouping here.
					TimberValues tv = new TimberValues(height, width, length, name, material, -1, -1);
					// A node joins the first group whose values IsEqual accepts; the group keeps
					// the node's tree ID.
					KeyValue<List<int>, TimberValues> kv = sortList.Find(xTV => xTV.mValue.IsEqual(tv));
					if (kv != null)
						kv.mKey.Add(id);
					else
						sortList.Add(new KeyValue<List<int>, TimberValues>(new List<int> { id }, tv));
				}

				string sortType = "Pos";

				// Numbers the groups from 1 in the order they were first met and stores that
				// number on every member node as CNC_POS_S.
				for (int i = 0; i < sortList.Count; ++i)
				{
					foreach (int id in sortList[i].mKey)
					{
						mProjectTree.NODE_SetCurrent(id);
						mProjectTree.NODE_AttribSet("CNC_POS_S", (i + 1).ToString(), false);
					}
				}

				// The dialog is not shown; its properties provide the column headers.
				using (Beaver.Forms.SelectColumnForListTextDlg selectColumnDlg = new Beaver.Forms.SelectColumnForListTextDlg())
				{
					//*******Kopf erstellen**************************************

					mTexte = new BeaverDll.Common.stringCollection();
					string tabString = "\t";

					string widthUnit;
					string hightUnit;
					string lengthUnit;

					//Einheiten holen
					LoadListStandards(out widthUnit, out hightUnit, out lengthUnit);

					List<string> sPos = new List<string>();
					sPos.Add(sortType);
					List<string> sName = new List<string>();
					sName.Add(selectColumnDlg.sName);
					List<string> sCnt = new List<string>();
					sCnt.Add(selectColumnDlg.sCnt);
					List<string> sWidth = new List<string>();
					sWidth.Add(selectColumnDlg.sWidth + "[" + widthUnit + "]");
					List<string> sHeight = new List<string>();
					sHeight.Add(selectColumnDlg.sHeight + "[" + hightUnit + "]");
					List<string> sLength = new List<string>();
					sLength.Add(selectColumnDlg.sLength + "[" + lengthUnit + "]");
					List<string> sMaterial = new List<string>();
					sMaterial.Add(selectColumnDlg.sMaterial);
					//**************************************************************
					//*******Verabeiteten Timbervalues erstellen**********************

					for (int i = 0; i < sortList.Count; ++i)
					{
						// The position column shows the same 1-based number that was just written
						// to CNC_POS_S.
						sPos.Add((i + 1).ToString());
						if (mListOpt.Cnt)
							sCnt.Add(sortList[i].mKey.Count.ToString());//Anzahl
						if (mListOpt.Name)
							sName.Add(sortList[i].mValue.mName);//Name/Beschriftung
						if (mListOpt.Width)
							sWidth.Add(GetMeasureString(sortList[i].mValue.mWidth.ToString(), widthUnit));//breite
						if (mListOpt.Height)
							sHeight.Add(GetMeasureString(sortList[i].mValue.mHeight.ToString(), hightUnit));//höhe
						if (mListOpt.Length)
						{
							// Example: a Z extent of 412.0 cm with unit "mm" becomes 4120.0;
							// rounding to 0 decimals and truncating gives "4120".
							double tempLength = sortList[i].mValue.mLength * GetScalFactor(lengthUnit);
							tempLength = Math.Round(tempLength, GetCountDecimals(lengthUnit));
							sLength.Add(GetMeasureString(tempLength.ToString(), lengthUnit));//länge
						}
						if (mListOpt.Material)
							sMaterial.Add(sortList[i].mValue.mMaterial);//Material
					}
					//*******Kopf und Inhalt auf gleiche Länge bringen*************************
					//Tab String unterhalb
					Device2D dev = activeChild2D.graphics2D.theDevice;
					// All enabled columns are padded to equal rendered width so the tab-joined
					// rows line up.
					CheckAndSetStringLength(dev, sPos);
					if (mListOpt.Name)
						CheckAndSetStringLength(dev, sName);
					if (mListOpt.Cnt)
						CheckAndSetStringLength(dev, sCnt);
					if (mListOpt.Width)
						CheckAndSetStringLength(dev, sWidth);
					if (mListOpt.Height)
						CheckAndSetStringLength(dev, sHeight);
					if (mListOpt.Length)
						CheckAndSetStringLength(dev, sLength);
					if (mListOpt.Material)
						CheckAndSetStringLength(dev, sMaterial);


					for (int line = 0; line < sPos.Count; line++)
					{
						//StringBuilder zum zusammenbauen benutzen, sQty: mehr gleiche Stringadditionen
						StringBuilder texte = new StringBuilder();
						texte.Append(sPos[line]);
						texte.Append(tabString);
						//Tab Zugabe
						texte.Append(sName[line]);
						texte.Append(tabString);

						if (mListOpt.Cnt)
						{
							texte.Append(sCnt[line]);
							texte.Append(tabString);
						}

						if (mListOpt.Width)
						{
							texte.Append(sWidth[line]);
							texte.Append(tabString);
						}

						if (mListOpt.Height)
						{
							texte.Append(sHeight[line]);
							texte.Append(tabString);
						}

						if (mListOpt.Length)
						{
							texte.Append(sLength[line]);
							texte.Append(tabString);
						}

						if (mListOpt.Material)
						{
							texte.Append(sMaterial[line]);
						}
						mTexte.Add(texte.ToString());
					}
					//***Strings umdrehen, dann sind sie in richtiger Reihenfolge
					mTexte.Reverse();
					// Reached only after every row was added; any exception instead ends in the
					// false below.
					return true;
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
            return false;
		}
		/// <summary>
		/// erzeuge obj2d der tabelle
		/// </summary>
		/// <param name="parentID"></param>
		/// <returns></returns>
		internal Obj2DList CreateObj2dGroup(int parentID)
		{
			// Builds the same grouped part table as CreateListFromChilds, but returns it as an
			// Obj2DList of text objects laid out in columns instead of tab-joined lines. The
			// position column prefers CNC, then SLI, then running numbers.
			try
			{
				// Returns null when no child view is active or on any exception.
				if (mMdiParent.ActiveChildViewBase == null)
					return null;

				ChildViewBase activeChild2D = mMdiParent.ActiveChildViewBase;

				//Nodes unterhalb vom gewählten Parentnode holen
				longArrayW nodes = mProjectTree.BOUGH_GetTreeIDArray(parentID, 10000, 10240);

				//******************************************
				List<KeyValue<List<int>, TimberValues>> sortList = new List<KeyValue<List<int>, TimberValues>>();
				for (int i = 0; i < nodes.Count; ++i)
				{
					int id = nodes.ItemVal(i);
					mProjectTree.NODE_SetAsCurrent(id);
					
					string material = Beaver.Common.TreeCNC.GetAttibuteString(mProjectTree, "Material");
					string name = mProjectTree.NODE_GetName();
                    // These reads go through mMdiParent.NcTree right after mProjectTree made the
                    // node current; the constructor took mProjectTree from that same property.
                    int sli = Beaver.Common.TreeCNC.GetAttibuteLong(mMdiParent.NcTree, "SLI_POS");
                    int cnc = Beaver.Common.TreeCNC.GetAttibuteLong(mMdiParent.NcTree, "CNC_Pos");
					XYZW boxMin = new XYZW();
					XYZW boxMax = new XYZW();
					mProjectTree.NODE_GetBox(true, boxMin, boxMax);
					double width = Math.Abs(boxMax.GetX() - boxMin.GetX());
					double height = Math.Abs(boxMax.GetY() - boxMin.GetY());
					double length = Math.Abs(boxMax.GetZ() - boxMin.GetZ());

					mProjectTree.NODE_SetCurrent(mProjectTree.NODE_GetParentID());
                    // Unlike CreateListFromChilds, the part's CNC and SLI positions go into the
                    // values that are compared for grouping.
                    TimberValues tv = new TimberValues(height, width, length, name, material, cnc, sli);
					KeyValue<List<int>, TimberValues> kv = sortList.Find(xTV => xTV.mValue.IsEqual(tv));
					if (kv != null)
						kv.mKey.Add(id);
					else
						sortList.Add(new KeyValue<List<int>, TimberValues>(new List<int> { id }, tv));
				}

				string sortType = "Pos";
                // CNC positions are used only if every group has one other than -1. Failing that,
                // SLI positions are used only if every group has one. Example: CNC values [3,-1]
                // and SLI values [1,2] print 1 and 2. An empty sortList leaves cnums true, but
                // there are no rows.
                bool cnums = true;
                foreach (KeyValue<List<int>, TimberValues> kvp in sortList)
                {
                    if (kvp.mValue.mCNC == -1)
                    { cnums = false; break; }
                }
                bool snums = false;
                if (!cnums)
                {
                    snums = true;
                    foreach (KeyValue<List<int>, TimberValues> kvp in sortList)
                    {
                        if (kvp.mValue.mSLI == -1)
                        { snums = false; break; }
                    }
                }
				// The dialog only supplies header texts. mTexte is reset but receives no lines in
				// this method.
				using (Beaver.Forms.SelectColumnForListTextDlg selectColumnDlg = new Beaver.Forms.SelectColumnForListTextDlg())
				{
					//*******Kopf erstellen**************************************

					mTexte = new BeaverDll.Common.stringCollection();

					string widthUnit;
					string hightUnit;
					string lengthUnit;

					//Einheiten holen
					LoadListStandards(out widthUnit, out hightUnit, out lengthUnit);

					List<string> sPos = new List<string>();
					sPos.Add(sortType);
					List<string> sName = new List<string>();
					sName.Add(selectColumnDlg.sName);
					List<string> sCnt = new List<string>();
					sCnt.Add(selectColumnDlg.sCnt);
					List<string> sWidth = new List<string>();
					sWidth.Add(selectColumnDlg.sWidth + "[" + widthUnit + "]");
					List<string> sHeight = new List<string>();
					sHeight.Add(selectColumnDlg.sHeight + "[" + hightUnit + "]");
					List<string> sLength = new List<string>();
					sLength.Add(selectColumnDlg.sLength + "[" + lengthUnit + "]");
					List<string> sMaterial = new List<string>();
					sMaterial.Add(selectColumnDlg.sMaterial);
					//**************************************************************
					//*******Verabeiteten Timbervalues erstellen**********************

					for (int i = 0; i < sortList.Count; ++i)
					{
                        // Falls back to the 1-based group index when neither position scheme
                        // covers every group.
                        int setVal = i + 1;
                        if (cnums)
                            setVal = sortList[i].mValue.mCNC;
                        else if (snums)
                            setVal = sortList[i].mValue.mSLI;

						sPos.Add(setVal.ToString());
						if (mListOpt.Cnt)
							sCnt.Add(sortList[i].mKey.Count.ToString());//Anzahl
						if (mListOpt.Name)
							sName.Add(sortList[i].mValue.mName);//Name/Beschriftung
						if (mListOpt.Width)
							sWidth.Add(GetMeasureString(sortList[i].mValue.mWidth.ToString(), widthUnit));//breite
						if (mListOpt.Height)
							sHeight.Add(GetMeasureString(sortList[i].mValue.mHeight.ToString(), hightUnit));//höhe
						if (mListOpt.Length)
						{
							double tempLength = sortList[i].mValue.mLength * GetScalFactor(lengthUnit);
							tempLength = Math.Round(tempLength, GetCountDecimals(lengthUnit));
							string roundet = GetMeasureString(tempLength.ToString(), lengthUnit);
							sLength.Add(roundet);
						}
						if (mListOpt.Material)
							sMaterial.Add(sortList[i].mValue.mMaterial);//Material
					}

					Device2D dev = activeChild2D.graphics2D.theDevice;
					//Werte sind in Centimeter
					double textSize = mMdiParent.comData.mNormStyles.mFontList[(int)activeChild2D.CaptionSettings.Index_TXT_DEFAULT].mHeightM;

					// Columns are placed left to right. lenX carries the x position from one call
					// to the next, and every column starts at y = 0.
					Obj2DList objTable = new Obj2DList();
					double lenX = 0;//Speichern der Länge (x) der Spalte
					// The position and name columns are always placed; the other columns depend on
					// the mListOpt switches.
					AddTexteColumnToGroup(dev, sPos, objTable, textSize, ref lenX, 0);
					AddTexteColumnToGroup(dev, sName, objTable, textSize, ref lenX, 0);
					if (mListOpt.Cnt)
						AddTexteColumnToGroup(dev, sCnt, objTable, textSize, ref lenX, 0);
					if (mListOpt.Width)
						AddTexteColumnToGroup(dev, sWidth, objTable, textSize, ref lenX, 0);
					if (mListOpt.Height)
						AddTexteColumnToGroup(dev, sHeight, objTable, textSize, ref lenX, 0);
					if (mListOpt.Length)
						AddTexteColumnToGroup(dev, sLength, objTable, textSize, ref lenX, 0);
					if (mListOpt.Material)
						AddTexteColumnToGroup(dev, sMaterial, objTable, textSize, ref lenX, 0);
                    // The caller receives the text objects of all columns in one list, header rows
                    // included.
                    return objTable;
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return null;
		}
		/// <summary>
		/// Places one text object per string, anchored at its left-top corner. The first sits at
		/// (startX, startY), and each next one moves down by textHeight plus 0.001. Example: with a
		/// height of 0.35 the rows sit at y 0, -0.351 and -0.702. Afterwards startX advances by the
		/// widest rendered string, so the next column starts right after this one.
		/// </summary>
		private void AddTexteColumnToGroup(Device2D dev,
			List<string> texte,
			Obj2DList table,
			double textHeight,
			ref double startX,
			double startY)
		{
			try
			{
				double textLength = GetTextLength(dev, texte);
				foreach (string s in texte)
				{
					Obj2DTextMM t = new Obj2DTextMM(s, (int)mMdiParent.ActiveChildViewBase.CaptionSettings.Index_TXT_DEFAULT,
						eTextPlacePoint.LeftTop, new VecXYZ(startX, startY, 0), 0, null);
					// Edge and fill take the same default caption color, so the text is drawn in
					// one color.
					t.mEdgeColor = t.mFillColor = System.Drawing.Color.FromArgb(mMdiParent.ActiveChildViewBase.CaptionSettings.Color_TXT_DEFAULT);
                    t.mFilterNumber = 81041; // Nummer für Beschriftung Stückliste
					table.Add(t);
					startY -= (textHeight + 0.001);
				}
				startX = startX + textLength;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Lists the cladding parts of the active 2D view in four sections, one per filter number.
		/// Each row holds piece count, length, raw-board count and raw length, and each section
		/// ends with total lines per raw length.
		/// </summary>
		private void CreateListFromCladding()
		{
			try
			{
				if (mMdiParent.ActiveChild == null)
					return;

				//castet activ child inChild 2D
				ChildViewBase2D activeChild2D = mMdiParent.ActiveChild as ChildViewBase2D;
				if (activeChild2D == null)
					return;

				int partialItem = 0;

				// Single-component and roof-section drawings are rejected with the "KeineSchalung"
				// message.
				if (activeChild2D is ChildSingleCompDrawing2D ||
					activeChild2D is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D)
				{
					DevComponents.DotNetBar.MessageBoxEx.Show(mStrMan.FindStringByKey("KeineSchalung"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				partialItem = activeChild2D.PartialItem;

				//erzeuge sortierte Liste
				List<CladdingOpt> clad200 = GetSortetList(10204, activeChild2D, partialItem);
				List<CladdingOpt> drabetro205 = GetSortetList(10205, activeChild2D, partialItem);
				List<CladdingOpt> freeCladd = GetSortetList(10209, activeChild2D, partialItem);
				List<CladdingOpt> rafter = GetSortetList(10203, activeChild2D, partialItem);

				//****erzeuge Listing*************************************************
				if (clad200.Count < 1 &&
					drabetro205.Count < 1 &&
					freeCladd != null && freeCladd.Count < 1 &&
					rafter.Count < 1)
				{
					DevComponents.DotNetBar.MessageBoxEx.Show(mStrMan.FindStringByKey("KeineSchalung"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				//inhalt von Listing sind 4 Stngsammlungen
				mTexte = new BeaverDll.Common.stringCollection();
				string tabString = "\t";

				string widthUnit;
				string hightUnit;
				string lengthUnit;

				//Einheiten holen
				LoadListStandards(out widthUnit, out hightUnit, out lengthUnit);

				// Four columns, each starting with a localized header. The header row is index 0,
				// so the first category's rows start at index 1.
				List<string> sCount = new List<string>();
				sCount.Add(mStrMan.FindStringByKey("piece"));
				List<string> sLen = new List<string>();
				sLen.Add(mStrMan.FindStringByKey("LengthM"));
				List<string> sCountRaw = new List<string>();
				sCountRaw.Add(mStrMan.FindStringByKey("piece"));
				List<string> sRawLen = new List<string>();
				sRawLen.Add(mStrMan.FindStringByKey("Rohlaenge"));
				//**************************************************************
				//*******Verabeiteten Timbervalues erstellen**********************

				AddListToLists(clad200, sCount, sLen, sRawLen, sCountRaw);
				// Each pos value is the row index where the next category's rows begin. It is used
				// below to insert a section heading before that row.
				int posDRABETRO205 = sCount.Count;
				AddListToLists(drabetro205, sCount, sLen, sRawLen, sCountRaw);
				int posFree = sCount.Count;
				AddListToLists(freeCladd, sCount, sLen, sRawLen, sCountRaw);
				int posRafter = sCount.Count;
				AddListToLists(rafter, sCount, sLen, sRawLen, sCountRaw);

				//*******Kopf und Inhalt auf gleiche Länge bringen*************************
				Device2D dev = activeChild2D.graphics2D.theDevice;
				// Only three of the four columns are padded; the raw-count column is not.
				CheckAndSetStringLength(dev, sCount);
				CheckAndSetStringLength(dev, sLen);
				CheckAndSetStringLength(dev, sRawLen);

				// A category's heading is inserted just before its first row and only when the
				// category has entries. The header row itself (i == 0) gets no heading.
				for (int i = 0; i < sCount.Count; i++)
				{
					//Zwischentext als Überschrift, nur beim ersten steht der Text bis zum Ende
					if (i == 1 && clad200.Count > 0)
						mTexte.Add(mStrMan.FindStringByKey("Vordachschalung"));
					if (drabetro205.Count > 0 && i == posDRABETRO205)
						mTexte.Add(mStrMan.FindStringByKey("Sichtdachstuhlschalung"));
					if (freeCladd.Count > 0 && i == posFree)
						mTexte.Add(mStrMan.FindStringByKey("freeClad"));
					if (rafter.Count > 0 && i == posRafter)
						mTexte.Add(mStrMan.FindStringByKey("Dachlattung"));

					StringBuilder texte = new StringBuilder();
					texte.Append(sCount[i]);
					texte.Append(tabString);
					texte.Append(sLen[i]);
					texte.Append(tabString);
					texte.Append(sCountRaw[i]);
					texte.Append(tabString);
					texte.Append(sRawLen[i]);
					mTexte.Add(texte.ToString());
				}
				//***Strings umdrehen, dann sind sie in richtiger Reihenfolge
				mTexte.Reverse();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Adds the rows of one category to the four column lists, then one total line per distinct
		/// raw length. For groups of combined lengths it empties co.mLens, so the same CladdingOpt
		/// cannot be listed twice.
		/// </summary>
		private void AddListToLists(List<CladdingOpt> claddList, List<string> count, List<string> len,
			List<string> rawLen, List<string> rawCount)
		{
			try
			{
				// A null category adds nothing.
				if (claddList == null)
					return;

				//Listing + Gesamtwerte für einfache sätze
				List<KeyValue<double, int>> sums = new List<KeyValue<double, int>>();

				foreach (CladdingOpt co in claddList)
				{
					// Groups of one shared length produce one row: the piece count and the length
					// in metres (0.01 times the stored value).
					if (!co.mMoreLength)
					{
						count.Add(co.mIds.Count.ToString());
						len.Add(GetMeasureString((co.mLen * 0.01).ToString(), "m"));

						// When the raw length or piece length is below 0.1, the raw columns stay
						// blank and nothing is added to the totals.
						if (co.mRawLen < 0.1 || co.mLen < 0.1)
						{
							rawLen.Add("");
							rawCount.Add("");
						}
						else
						{
							rawLen.Add(GetMeasureString((co.mRawLen * 0.01).ToString(), "m"));
							//wieviele assen aus den co.Len passen rein
							int res = (int)((double)co.mRawLen / co.mLen);
                            if (res > 0)
                            {
                                int raws = res;
                                res = co.mIds.Count / raws;
                                if (res * raws < co.mIds.Count)
                                    ++res;
                            }
							rawCount.Add(res.ToString());
							// Boards of equal raw length from several rows are added into one
							// total.
							AddToList(sums, co.mRawLen, res);
						}
					}
					else
					{
                        // Greedy packing of single pieces onto raw boards. It takes the longest
                        // remaining length (the last one, since mLens is sorted ascending), then
                        // walks down the rest and adds every length that still fits into mRawLen.
                        // Example: raw 500 and lengths [100,150,200,300] give boards [200,300] and
                        // [100,150], so mergedCount is 2.
                        List<KeyValue<List<double>, int>> mergedList = new List<KeyValue<List<double>, int>>();
						int mergedCount = 0;
						while (co.mLens.Count != 0)
						{
							List<double> merged = new List<double>();
							merged.Add(co.mLens[co.mLens.Count - 1]);
                            co.mLens.RemoveAt(co.mLens.Count - 1);
                            double mergedLen = merged[0];
                            List<int> remove = new List<int>();
							for (int j = co.mLens.Count - 1; j >= 0; --j)
							{
								if ((co.mRawLen - mergedLen - co.mLens[j]) >= 0)
								{
                                    remove.Add(j);
                                    merged.Add(co.mLens[j]);
                                    mergedLen += co.mLens[j];
								}
							}
							++mergedCount;
                            // Indices are deleted from the highest down, so each RemoveAt leaves
                            // the indices still to be removed valid.
                            remove.Sort();
                            for (int i = remove.Count - 1; i >= 0; --i)
                                co.mLens.RemoveAt(remove[i]);
							// Sorting each board's pieces lets consecutive boards be compared
							// element by element.
							merged.Sort();
							if (mergedList.Count == 0)
							{
								mergedList.Add(new KeyValue<List<double>, int>(merged, 1));
							}
							else
							{
								bool bNew = true;
								//prüfen ob die vorherige merged combi der aktuellen entspricht
                                if (mergedList[mergedList.Count - 1].mKey.Count == merged.Count)
								{
									bNew = false;
									for (int i = 0; i < merged.Count; ++i)
									{
                                        if (Math.Abs(merged[i] - mergedList[mergedList.Count - 1].mKey[i]) > 1.0)
										{
											bNew = true;
											break;
										}
									}
								}
								if (bNew)
								{
									mergedList.Add(new KeyValue<List<double>, int>(merged, 1));
								}
								else
								{
									mergedList[mergedList.Count - 1].mValue += 1;
								}
							}
						}
						foreach (KeyValue<List<double>, int> merge in mergedList)
						{
							// For combined boards the piece-count and raw-count columns both hold
							// the number of identical boards; the length column joins the piece
							// lengths in metres with "/".
							count.Add(merge.mValue.ToString());
							StringBuilder sb = new StringBuilder();
							sb.Append(GetMeasureString((merge.mKey[0] * 0.01).ToString(), "m"));
							for (int i = 1; i < merge.mKey.Count; ++i)
							{
								sb.Append("/");
								sb.Append(GetMeasureString((merge.mKey[i] * 0.01).ToString(), "m"));
							}
							len.Add(sb.ToString());
							rawCount.Add(merge.mValue.ToString());
							rawLen.Add(GetMeasureString((co.mRawLen * 0.01).ToString(), "m"));
						}
                        // Every board packed in the loop counts toward the total for this raw
                        // length, whether or not its row was merged.
                        AddToList(sums, co.mRawLen, mergedCount);
					}
				}
				// One total line per distinct raw length: blank count, the "insgesamt" label, the
				// board count and the raw length in metres.
				foreach (KeyValue<double, int> kv in sums)
				{
					count.Add("");
					len.Add(mMdiParent.StrMan.FindStringByKey("insgesamt") + ":");
					rawCount.Add(kv.mValue.ToString());
					rawLen.Add(GetMeasureString((kv.mKey * 0.01).ToString(), "m"));
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		//suche in der Gesamtsummenliste nach den Längenangaben
		//wenn nicht vorhanden füge sie hinzu.
		private void AddToList(List<KeyValue<double, int>> sums, double len, int cnt)
		{
			try
			{
				if (sums == null)
					return;
				foreach (KeyValue<double, int> kv in sums)
				{
					if (Math.Abs(kv.mKey - len) < 0.0001)
					{
						kv.mValue += cnt;
						return;
					}
				}
				sums.Add(new KeyValue<double, int>(len, cnt));
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Collects the visible objects whose filterNumber equals the machine argument, reading
		/// each part's "cladLen" and its box X length. Parts with the same raw length and nearly
		/// the same length are grouped. Parts left alone, with a non-zero raw length, are gathered
		/// per raw length into combined entries for packing. The grouped entries come first in the
		/// result, followed by the combined ones.
		/// </summary>
		private List<CladdingOpt> GetSortetList(int machine,
			ChildViewBase2D child, int partialItem)
		{
			try
			{
				List<int> timberIds = new List<int>();
				List<double> fullrawLens = new List<double>();
				List<double> lens = new List<double>();

                Obj2DList objs = child.graphics2D.theObjs;
                if (child is ChildWallView2D)
                    objs = child.graphics2D.mPartials[partialItem].Objs2D;

				foreach (Obj2D obj in objs)
				{
					if (obj.mbShow &&
						obj.filterNumber == machine && !timberIds.Contains(obj.mTreeID))
					{
						// The node is made current before "cladLen" is read; GetLengthFromBox sets
						// it again for the box.
						timberIds.Add(obj.mTreeID);
						mMdiParent.NcTree.NODE_SetAsCurrent(obj.mTreeID);
						fullrawLens.Add(Beaver.Common.TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, "cladLen"));
						lens.Add(GetLengthFromBox(mMdiParent.NcTree, obj.mTreeID));
					}
				}
				if (timberIds.Count < 1)
					return new List<CladdingOpt>();

				//liste mit den zugehörigen Balken-Ids
				List<CladdingOpt> sumLens = new List<CladdingOpt>();
				for (int i = 0; i < timberIds.Count; ++i)
				{
					bool exist = false;
					foreach (CladdingOpt co in sumLens)
					{
                        // A part joins a group only when its raw length matches exactly, its
                        // length is within 0.1, and its offcut (raw minus length) is under 30.
                        // Example: raw 400 and length 380 can join; raw 400 and length 200 always
                        // start a new group, even next to an identical part.
                        if (co.mRawLen == fullrawLens[i] && Math.Abs(co.mLen - lens[i]) < 0.1 && fullrawLens[i] - lens[i] < 30)
						{
							co.mIds.Add(timberIds[i]);
							exist = true;
							break;
						}
					}
					if (!exist)
					{
						CladdingOpt co = new CladdingOpt(fullrawLens[i], lens[i]);
						co.mIds.Add(timberIds[i]);
						sumLens.Add(co);
					}
				}
				//*************************************************************
				List<CladdingOpt> singles = new List<CladdingOpt>();
				for (int i = 0; i < sumLens.Count; ++i)
				{
					// Single-member groups with a raw length are moved out for packing; a zero raw
					// length keeps the single entry in the normal list.
					if (sumLens[i].mIds.Count == 1 && sumLens[i].mRawLen != 0)
					{
						singles.Add(sumLens[i]);
						sumLens.RemoveAt(i);
						// Stepping back after RemoveAt makes the loop check the item that shifted
						// into index i.
						--i;
					}
				}
				//*******erzeuge Liste mit den kombinierten Längenangaben*******
				List<CladdingOpt> mergeLens = new List<CladdingOpt>();
				for (int i = 0; i < singles.Count; ++i)
				{
					bool bAdded = false;
					foreach (CladdingOpt merge in mergeLens)
					{
						// Combined entries are keyed by exact raw length, and each keeps its
						// pieces' IDs and lengths.
						if (merge.mRawLen == singles[i].mRawLen)
						{
							merge.mIds.Add(singles[i].mIds[0]);
							merge.mLens.Add(singles[i].mLen);
							bAdded = true;
							break;
						}
					}
					if (!bAdded)
					{
						CladdingOpt merge = new CladdingOpt(singles[i].mRawLen, singles[i].mLen);
						merge.mIds.Add(singles[i].mIds[0]);
						merge.mLens.Add(singles[i].mLen);
						// Marks the entry for the packing branch of AddListToLists.
						merge.mMoreLength = true;
						mergeLens.Add(merge);
					}
				}

				//Liste der kombinierten Längen sortieren
				foreach (CladdingOpt merge in mergeLens)
				{
					// The ascending order is required by the greedy packing in AddListToLists,
					// which starts from the end of mLens.
					merge.mLens.Sort();
				}
				//kombinierte Längen in normalliste kopieren
				singles.Clear();
				for (int i = 0; i < mergeLens.Count; ++i)
				{
					sumLens.Add(mergeLens[i]);
				}

				// Combined entries sit after the ordinary groups, so their rows follow them within
				// the category.
				return sumLens;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return new List<CladdingOpt>();
		}
		//Länge aus der BoundingBox
		private double GetLengthFromBox(MCppLink.NCTreeStructW tree, int id)
		{
			try
			{
				// Moves the tree's current node to id as a side effect; returns the X extent, or 0
				// when the box cannot be read or an exception occurs.
				tree.NODE_SetAsCurrent(id);
				XYZW boxMin = new XYZW(0, 0, 0);
				XYZW boxMax = new XYZW(0, 0, 0);
				if (tree.NODE_GetBox(true, boxMin, boxMax, false))
				{
					return boxMax.GetX() - boxMin.GetX();
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return 0;
		}

		//************Hilfsfunktionen*********************************************************
		//********************************************************************************	

		private void CheckAndSetStringLength(Device2D dev, List<string> strings)
		{
			//bestimme das längste string von der Kopfliste, einfügen der Leerzeichen
			double maxLength = 0.0;
			// Finds the widest rendered string of the column. Width is the renderer's text length,
			// taken as an absolute value, times the constant, divided by the view's horizontal
			// dpi.
			foreach (string s in strings)
			{
				double sLength = Math.Abs(dev.GetTextLengthRenderer(s, Forms.CaptionDlg.mTextIndex)) *
                    0.02541044913232327 / mMdiParent.ActiveChildViewBase.graphics2D.dpiX;
                maxLength = Math.Max(maxLength, sLength);
			}
			// Every entry gets at least one trailing space and then more spaces until its rendered
			// width reaches the maximum. The widest entry ends with exactly one space, so the tab
			// that follows starts at about the same place for every row.
			for (int i = 0; i < strings.Count; i++)
			{
				string s = strings[i];
				s += " ";
                double sLength = Math.Abs(dev.GetTextLengthRenderer(s, Forms.CaptionDlg.mTextIndex)) *
                    0.02541044913232327 / mMdiParent.ActiveChildViewBase.graphics2D.dpiX;
				while (sLength < maxLength)
				{
					s += " ";
					sLength = Math.Abs(dev.GetTextLengthRenderer(s, Forms.CaptionDlg.mTextIndex)) *
                        0.02541044913232327 / mMdiParent.ActiveChildViewBase.graphics2D.dpiX;
				}
				strings[i] = s;
			}
		}
		/// <summary>
		/// Uses the same width measure as the padding but leaves the strings unchanged;
		/// AddTexteColumnToGroup uses the result as the column's width.
		/// </summary>
		private double GetTextLength(Device2D dev, List<string> strings)
		{
			double maxLength = 0.0;
			foreach (string s in strings)
			{
				double sLength = Math.Abs(dev.GetTextLengthRenderer(s, Forms.CaptionDlg.mTextIndex)) *
                    0.02541044913232327 / mMdiParent.ActiveChildViewBase.graphics2D.dpiX;
				maxLength = Math.Max(maxLength, sLength);
			}
			return maxLength;
		}

		/// <summary>
		/// Lade Angaben aus der ListDefaults.xml, Einstellungen der Listenausgabe
		/// wenn keine Datei besteht Voreinstellung cm
		/// </summary>
		private void LoadListStandards(out string width, out string hight,
			out string length)
		{
			//Voreinstellung
			width = hight = "cm";
			// Defaults when the file, a node or an attribute is missing: "cm" for width and
			// height, "mtr" for length.
			length = "mtr";
            System.IO.StreamReader beaverXML = null;
			try
			{
				XmlDocument xDoc = new XmlDocument();
				// No resolver is set, so the document loads without resolving external resources.
				xDoc.XmlResolver = null;
				// The file is read as UTF-16 (Encoding.Unicode) from the XmlFiles folder below the
				// standard path.
				beaverXML = new System.IO.StreamReader(BeaverDll.Common.Globals.standardPath + "XmlFiles\\ListDefaults.xml", Encoding.Unicode);
				xDoc.Load(beaverXML);

				//suchen und zuweisen
				if (xDoc != null)
				{
					// Follows root/defaults/lists/carpenter/units. A missing level returns early,
					// but the finally block still converts the defaults.
					XmlNode root = xDoc.SelectSingleNode("root");
					if (root == null)
						return;
					XmlNode defaults = root.SelectSingleNode("defaults");
					if (defaults == null)
						return;
					XmlNode lists = defaults.SelectSingleNode("lists");
					if (lists == null)
						return;
					XmlNode carpenter = lists.SelectSingleNode("carpenter");
					if (carpenter == null)
						return;
					XmlNode unit = carpenter.SelectSingleNode("units");
					if (unit == null)
						return;

					XmlNode attrib = null;
					// Each attribute overrides only its own unit, so a partial "units" node keeps
					// the defaults for the others.
					attrib = unit.Attributes.GetNamedItem("Hight");
					if (attrib != null)
						hight = attrib.InnerText;
					attrib = unit.Attributes.GetNamedItem("Width");
					if (attrib != null)
						width = attrib.InnerText;
					attrib = unit.Attributes.GetNamedItem("LengthM");
					if (attrib != null)
						length = attrib.InnerText;
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				// The finally block runs on every path, including early returns and errors. It
				// closes the reader and maps the raw values to display names, so callers always
				// get "mm", "cm" or "m".
				if (beaverXML != null)
					beaverXML.Close();
				width = GetUnitText(width);
				hight = GetUnitText(hight);
				length = GetUnitText(length);
			}
		}

		/// <summary>
		/// Wert für den Faktor, für die Umrechnung der Längenangaben in die vorgegebene Einheit
		/// Angabe in der Tabelle erfolgt aus der CAD-Datenbank, daman cm
		/// </summary>
		/// <returns></returns>
		private double GetScalFactor(string unit)
		{
            // Scales stored values to the display unit. Example: 250 becomes 2500 for "mm" and 2.5
            // for "m"; "cm" and any other value keep 250.
            switch (unit)
            {
                case "mm":
                    return 10;
                case "m":
                    return 0.01;
                default:
                    return 1;
            }
		}

		/// <summary>
		/// Erzeugt aus den Werten die Nachkommastellen, 
		/// die benötigt werden, vorgabe bis 3 Stellen für Meter
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		private int GetCountDecimals(string unit)
		{
            // Used both for Math.Round and for the truncation in GetMeasureString: 0 decimals for
            // "mm", 3 for "m", 1 otherwise.
            switch (unit)
            {
                case "mm":
                    return 0;
                case "m":
                    return 3;
                default:
                    return 1;
            }
		}

		/// <summary>
		/// Erzeugt aus den Werten den Einheitstext für die Ausgabe
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		private string GetUnitText(string unit)
		{
            // Only "mm" and "mtr" are recognized; every other value, including "m", becomes "cm".
            switch (unit)
            {
                case "mm":
                    return "mm";
                case "mtr":
                    return "m";
                default:
                    return "cm";
            }
		}
		/// <summary>
		/// erzeugt einen formatierten String
		/// </summary>
		/// <param name="text"></param>
		/// <param name="unit"></param>
		/// <returns></returns>
		private string GetMeasureString(string text, string unit)
		{
			// The number text comes from ToString, so the decimal separator is taken as '.' or,
			// failing that, ','.
			int pos = text.IndexOf('.');
			if (pos < 0)
				pos = text.IndexOf(',');
			//es kommt zu 1.0 0000000010, bei voreinstellung 3, deswegen hier
			if (pos > 0)
			{
				// Truncates (it does not round) to the unit's decimals and then strips trailing
				// zeros and the separator. Example: "12.3450001" with "m" becomes "12.345",
				// "2.500" becomes "2.5", and "100.0" with "cm" becomes "100". Text without a
				// separator is returned unchanged, zeros included.
				if (text.Length > pos + GetCountDecimals(unit) + 1)
				{
					text = text.Substring(0, pos + GetCountDecimals(unit) + 1);
				}
				text = text.TrimEnd(new char[] { '0' });
				text = text.TrimEnd(new char[] { '.' });
				text = text.TrimEnd(new char[] { ',' });
			}
			return text;
		}
	}
}
