/*
 * Saves C1FlexGrid contents to an XML list file and rebuilds grids from it, along with four
 * project-information blocks. A file is first created with an empty root element and loaded, or an
 * existing file is loaded through GetRootNodeFromVLF. After that, the read and write methods all
 * work on the shared in-memory root node. Writing adds one element per list, holding one element
 * per grid; each row is an element whose attributes are the cell texts, with images stored as
 * gzip-compressed, length-prefixed Base64 PNG, plus column measure units and row tag objects.
 * Reading finds the list block by the list type's name and the grid by its name, then recreates
 * rows, merged rows, highlighted sum rows, images, fixed counts and units. Public methods catch
 * exceptions and hand them to ListError.AddErrorToList.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using C1.Win.C1FlexGrid;
using BeaverDll.Common;
using System.IO.Compression;
using System.Drawing.Drawing2D;

namespace BeaverLists.CommonList
{
    /// <summary>
    /// Keeps one XML document open through mRootNode, so a file must be created or loaded before
    /// any write or fill call; otherwise the null root throws and the error is routed to ListError.
    /// </summary>
    public class ListSaveAndLoader
    {
        /// <summary>
        /// Path that WriteListToXml saves to; it is set only by CreateNewFileAndOpen and is not
        /// changed by GetRootNodeFromVLF.
        /// </summary>
        private String mFileName = "";
        /// <summary>
        /// The "root" element of the loaded document; its OwnerDocument is used to create every new
        /// node and to save.
        /// </summary>
        private XmlNode mRootNode;
        /// <summary>
        /// Used to look up, by key, the marker texts that identify sum and shift rows when a grid
        /// is filled.
        /// </summary>
        private ListsStringManager mStrMan;

        /// <summary>
        /// Only stores the string manager; no file is touched until CreateNewFileAndOpen or
        /// GetRootNodeFromVLF is called.
        /// </summary>
        public ListSaveAndLoader(ListsStringManager sMan)
        {
            mStrMan = sMan;
        }

        /// <summary>
        /// Creates the file and then loads it back, so mRootNode points at a real document before
        /// anything is written. An empty path returns false at once.
        /// </summary>
        public Boolean CreateNewFileAndOpen(String PathToProjFile)
        {
            try
            {
                if (PathToProjFile == "") return false;
                // The path is stored before creation, so it stays set even if creating or loading
                // fails.
                mFileName = PathToProjFile;
                if (!this.CreateXmlFile()) return false;

                // Loading after CreateXmlFile has closed its writer guarantees the root element is
                // already on disk.
                if (!this.LoadFileIntoDocAndInitRootNode(mFileName)) return false;

                return true;
            }
            catch (Exception e)
            {
                // Returns whatever ListError.AddErrorToList yields for the caught exception.
                return ListError.AddErrorToList(e);
            }
        }

        /// <summary>
        /// Appends a new element named Listname under root, with one child per grid named after the
        /// grid. FillGridFromXml later matches these names against the list type and grid name.
        /// Each call appends a new block and then saves the whole document, including any
        /// project-info block added earlier.
        /// </summary>
        public Boolean WriteListToXml(C1FlexGrid[] grids, String Listname)
        {
            try
            {
                XmlDocument doc = this.mRootNode.OwnerDocument;
                XmlNode node = doc.CreateElement(Listname);
                if (node == null) return false;

                foreach (C1FlexGrid cGrid in grids)
                {
                    XmlElement gridTable = doc.CreateElement(cGrid.Name);
                    // Fixed row and column counts are kept as attributes, so FillGridFromXml can
                    // restore them and use fixedcol as the first data column.
                    gridTable.SetAttribute("fixedrow", cGrid.Rows.Fixed.ToString());
                    gridTable.SetAttribute("fixedcol", cGrid.Cols.Fixed.ToString());

                    // FillNodeWithRows returns null on failure, which aborts the whole write
                    // before anything is saved.
                    gridTable = this.FillNodeWithRows(gridTable, cGrid);

                    if (gridTable == null) return false;

                    // Measure units are added as extra attributes on the same grid element as
                    // fixedrow and fixedcol.
                    this.WriteMasureIntoGridNode(gridTable, cGrid);

                    node.AppendChild(gridTable);
                }

                this.mRootNode.AppendChild(node);
                // The only save in this class. It writes the full in-memory document, including
                // blocks appended by earlier calls, to mFileName.
                doc.Save(this.mFileName);

                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }

        /// <summary>
        /// Loads another file and swaps mRootNode to its root. mFileName is left as it was, so
        /// later saves still go to the file created by CreateNewFileAndOpen. The returned node is
        /// mRootNode as it stands after the load attempt.
        /// </summary>
        public XmlNode GetRootNodeFromVLF(String filename)
        {
            try
            {
                this.LoadFileIntoDocAndInitRootNode(filename);
                return this.mRootNode;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a grid from the block whose name equals type.ToString() and the grid element
        /// whose name equals grid.Name. If several blocks share that name, the rows of each are
        /// appended in document order. Per list type, sum rows get a wheat background, merged text
        /// rows are recreated, and images are decoded.
        /// </summary>
        public Boolean FillGridFromXml(C1FlexGrid grid, eListTypes type, BeaverLists.Starting.ListProjekt proj)
        {
            try
            {
                // The style collection is replaced from a style-definition string; BeginInit and
                // EndInit bracket the change.
                grid.BeginInit();
                grid.Styles = new CellStyleCollection("Fixed{BackColor:Control;ForeColor:ControlText;Border:Flat,1,ControlDark,Both;}\tHighlight{BackColor:Highlight;ForeColor:HighlightText;}\tSearch{BackColor:Highlight;ForeColor:HighlightText;}\tFrozen{BackColor:Beige;}\tEmptyArea{BackColor:AppWorkspace;Border:Flat,1,ControlDarkDark,Both;}\tGrandTotal{BackColor:Black;ForeColor:White;}\tSubtotal0{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal1{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal2{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal3{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal4{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal5{BackColor:ControlDarkDark;ForeColor:White;}\t");
                grid.EndInit();
                // Clearing rows and columns lets a reused grid start empty, before any saved row
                // is added.
                grid.Rows.Count = 0;
                grid.Cols.Count = 0;
                grid.Clear();
                grid.AllowMerging = AllowMergingEnum.Spill;
                grid.AllowFreezing = AllowFreezingEnum.Columns;
                grid.Styles.Normal.WordWrap = true;

                List<int> iSumRowPos = new List<int>();
                List<String> sSumRowValues = new List<string>();

                grid.Styles.Fixed.BackColor = Color.Wheat;
                grid.Styles.Normal.BackColor = Color.OldLace;

                foreach (XmlNode tmpNode in this.mRootNode.ChildNodes)
                {
                    if (tmpNode.Name != type.ToString()) continue; // zum richtigen block springen
                    foreach (XmlElement gridNode in tmpNode.ChildNodes) // im block durch alle grids iterieren
                    {
                        if (gridNode.Name != grid.Name) continue; //zum richtigen grid springen
                        // Index of the first data column. A missing fixedcol attribute makes
                        // Convert throw, and the whole fill ends in the outer catch.
                        int data_colpos = Convert.ToInt32(gridNode.GetAttribute("fixedcol"));
                        int rowPos = 0;
                        int rY = 0;
                        bool firstLine = true;
                        bool inSumRegion = false;
                        foreach (XmlNode rowNode in gridNode.ChildNodes)
                        {
                            int colPos = 0;
                            Row aRow = grid.Rows.Add();
                            // rowPos is reset to the new row's index on every pass, so it equals
                            // the grid row being filled.
                            rY = aRow.Index;
                            rowPos = rY;

                            bool boolEmptyRow = true;
                            XmlElement tmpElement;

                            // A row counts as merged when its first cell is empty and every
                            // attribute from data_colpos onward equals the next one, since a
                            // merged range stores the same text in each cell. Example: fixedcol 1
                            // and values "", "Note", "Note", "Note" compares items 1/2 and 2/3,
                            // finds both equal, and treats the row as merged. With too few
                            // attributes the loop does not run, so the row also counts as merged.
                            if (rowNode.Attributes.Item(0).Value == "")
                            {
                                for (int iii = data_colpos; iii < rowNode.Attributes.Count - 1; iii++)
                                {
                                    if (rowNode.Attributes.Item(iii).Value != rowNode.Attributes.Item(iii + 1).Value)
                                    {
                                        boolEmptyRow = false;
                                        break;
                                    }
                                }
                            }
                            else boolEmptyRow = false;

                            if (!boolEmptyRow)
                            {
                                // Shifter rows are highlighted when column 2 contains the
                                // "CntShift" text.
                                if (type == eListTypes.shifters)
                                {
                                    if (rowNode.Attributes.Item(2).Value.Contains(this.mStrMan.FindStringByKey("CntShift")))
                                    {
                                        aRow.StyleNew.BackColor = Color.Wheat;
                                    }

                                }
                                else if (type == eListTypes.roofArea || type == eListTypes.roofLen)
                                {
                                    String tmpRowValue = rowNode.Attributes.Item(1).Value;
                                    if (tmpRowValue.Contains(this.mStrMan.FindStringByKey("SumTotalWithColon")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("SumWithColon")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("subTotal")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("TotalMat")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("Total")))
                                    {
                                        aRow.StyleNew.BackColor = Color.Wheat;
                                    }
                                }
                                else if (type == eListTypes.sawList)
                                {
                                    // Saw lists look at column 2: a row containing "Total" opens a
                                    // sum region, and following rows with an empty column 2 stay
                                    // highlighted. Any other row closes the region.
                                    String tmpRowValue = rowNode.Attributes.Item(2).Value;
                                    if (!inSumRegion && tmpRowValue.Contains(this.mStrMan.FindStringByKey("Total")))
                                    {
                                        inSumRegion = true;
                                        aRow.StyleNew.BackColor = Color.Wheat;
                                    }
                                    else if (tmpRowValue.Length == 0 && inSumRegion)
                                    {
                                        aRow.StyleNew.BackColor = Color.Wheat;
                                    }
                                    else inSumRegion = false;
                                }
                                else
                                {
                                    // The remaining list types look at column 0. One of five sum
                                    // markers opens a highlighted region. Inside it, rows with an
                                    // empty first cell and further marker rows stay highlighted,
                                    // and any other row closes it. Example: "Total", "", "Item"
                                    // highlights the first two rows only.
                                    String tmpRowValue = rowNode.Attributes.Item(0).Value;
                                    if (!inSumRegion)
                                    {
                                        if (tmpRowValue.Contains(this.mStrMan.FindStringByKey("SumTotalWithColon")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("SumWithColon")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("subTotal")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("TotalMat")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("Total")))
                                        {
                                            inSumRegion = true;
                                            aRow.StyleNew.BackColor = Color.Wheat;
                                        }
                                        else inSumRegion = false;
                                    }
                                    else if (tmpRowValue.Length == 0 && inSumRegion)
                                    {
                                        aRow.StyleNew.BackColor = Color.Wheat;
                                    }
                                    else if (tmpRowValue.Contains(this.mStrMan.FindStringByKey("SumTotalWithColon")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("SumWithColon")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("subTotal")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("TotalMat")) || tmpRowValue.Contains(this.mStrMan.FindStringByKey("Total")))
                                    {
                                        aRow.StyleNew.BackColor = Color.Wheat;
                                    }
                                    else inSumRegion = false;
                                }
                            }
                            else if (boolEmptyRow)
                            {
                                // Merged rows break any sum region and are rebuilt as one merged,
                                // editable range spanning to the last column.
                                inSumRegion = false;
                                aRow.AllowMerging = true;
                                aRow.AllowEditing = true;
                                aRow.Caption = "";
                                CellRange Cr;
                                // The range starts at the first data column when fixed columns
                                // exist. Otherwise it starts at column 1 for saw, wall and cover
                                // lists, at column 0 for fittings, and at column 2 for everything
                                // else.
                                if (type == eListTypes.sawList || type == eListTypes.wallList || type == eListTypes.coverList)
                                {
                                    if (data_colpos > 0)
                                    {
                                        Cr = grid.GetCellRange(aRow.Index, data_colpos, aRow.Index, grid.Cols.Count - 1);
                                    }
                                    else
                                    {
                                        Cr = grid.GetCellRange(aRow.Index, 1, aRow.Index, grid.Cols.Count - 1);
                                    }
                                }
                                else if (type == eListTypes.fittings)
                                {
                                    if (data_colpos > 0)
                                    {
                                        Cr = grid.GetCellRange(aRow.Index, data_colpos, aRow.Index, grid.Cols.Count - 1);
                                    }
                                    else
                                    {
                                        Cr = grid.GetCellRange(aRow.Index, 0, aRow.Index, grid.Cols.Count - 1);
                                    }
                                }
                                else if (data_colpos > 0)
                                {
                                    Cr = grid.GetCellRange(aRow.Index, data_colpos, aRow.Index, grid.Cols.Count - 1);
                                }
                                else
                                {
                                    Cr = grid.GetCellRange(aRow.Index, 2, aRow.Index, grid.Cols.Count - 1);
                                }
                                // The merged text is taken from attribute 2, and continue skips
                                // the normal cell filling and tag-object reading for this row.
                                Cr.Data = rowNode.Attributes.Item(2).Value;
                                continue;
                            }
                            if (firstLine)
                            {
                                // The column count comes from the first non-merged row's attribute
                                // count; later rows are not checked against it.
                                grid.Cols.Count = rowNode.Attributes.Count;
                            }

                            firstLine = false;

                            foreach (XmlAttribute xmlAtt in rowNode.Attributes)
                            {
                                try
                                {
                                    bool boolPicture = false;
                                    // For area lists and roof lengths, every cell is tried as an
                                    // image; other lists try only the attribute named "Picture".
                                    if (type == eListTypes.areaList || type == eListTypes.roofLen)
                                    {
                                        boolPicture = true;
                                    }
                                    else if (xmlAtt.Name == "Picture")
                                    {
                                        boolPicture = true;
                                    }

                                    // Rows 0 to 2 are never decoded as images, so their text is
                                    // always set as plain data.
                                    if (boolPicture && xmlAtt.InnerText.Length > 0 && rowPos > 2)
                                    {
                                        try
                                        {
                                            byte[] conv = Convert.FromBase64String(xmlAtt.InnerText);
                                            Image pic = null;
                                            using (MemoryStream m = new MemoryStream())
                                            {
                                                // The first four bytes hold the uncompressed PNG
                                                // length written by FillNodeWithRows; the rest is
                                                // gzip data. The loop reads until that many bytes
                                                // have arrived or the stream ends.
                                                int len = BitConverter.ToInt32(conv, 0);
                                                m.Write(conv, 4, conv.Length - 4);
                                                byte[] img = new byte[len];
                                                m.Position = 0;
                                                using (GZipStream g = new GZipStream(m, CompressionMode.Decompress))
                                                {
                                                    int total = 0, n;
                                                    while (total < img.Length && (n = g.Read(img, total, img.Length - total)) > 0) total += n;
                                                }
                                                pic = Image.FromStream(new MemoryStream(img));
                                            }
                                            if (pic != null)
                                                grid.SetCellImage(rY, colPos, pic);
                                            // A decoded image skips SetData and column naming. If
                                            // Base64 or image decoding throws, the catch falls
                                            // through and the raw text is stored in the cell
                                            // instead.
                                            colPos++; continue;
                                        }
                                        catch (Exception) { }
                                    }
                                }
                                catch (Exception) { }
                                grid.SetData(rY, colPos, xmlAtt.InnerText);
                                // Only the first grid row names the columns. GetMasureFromGridNode
                                // later relies on these names to find columns.
                                if (rowPos == 0)
                                {
                                    grid.Cols[colPos].Name = xmlAtt.Name;
                                }
                                colPos++;
                            }

                            // The row's first child element, if present, holds the TagObject
                            // values written by CreateTagObjectNode. Only an isBoard value of "1"
                            // counts as true.
                            tmpElement = rowNode.FirstChild as XmlElement;
                            if (tmpElement != null)
                            {
                                Int32 iVal, iPos;
                                Boolean isBoard = false;
                                iVal = Convert.ToInt32(tmpElement.GetAttribute("iVal"));
                                iPos = Convert.ToInt32(tmpElement.GetAttribute("iPos"));
                                if (tmpElement.GetAttribute("isBoard") == "1")
                                {
                                    isBoard = true;
                                }
                                grid.Rows[rowPos].UserData = new TagObject(iVal, iPos, isBoard);
                            }

                            rowPos++;
                        }

                        // Fixed counts are restored only after all rows are in, then units are
                        // applied to the now-named columns.
                        grid.Rows.Fixed = Convert.ToInt32(gridNode.GetAttribute("fixedrow"));
                        grid.Cols.Fixed = Convert.ToInt32(gridNode.GetAttribute("fixedcol"));
                        this.GetMasureFromGridNode(gridNode, grid);

                        // Columns and rows are autosized with AutoResize off, and AutoResize is
                        // switched back on afterward.
                        grid.AutoResize = false;
                        grid.AutoSizeCols();
                        grid.AutoSizeRows();

                        for (int l = 0; l < iSumRowPos.Count; ++l)
                        {
                            grid.Rows[iSumRowPos[l]].AllowMerging = true;
                            CellRange Cr = grid.GetCellRange(iSumRowPos[l], grid.Cols.Fixed, iSumRowPos[l], grid.Cols.Count - 1);
                            Cr.Data = sSumRowValues[l];
                            grid.AutoSizeRow(iSumRowPos[l]);
                        }
                        grid.AutoResize = true;
                    }
                }
                grid.AllowEditing = true;
                // Runs after editing has been enabled for the whole grid, with the list type and
                // project.
                ListGridManager.SetAllowEditingByListe(type, grid, this.mStrMan, proj);

                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }

        /// <summary>
        /// Adds a DataBlockRoot element with the four blocks in the order proj, builder, planer,
        /// strctPlaner. It only changes the document in memory; it reaches disk on the next
        /// WriteListToXml save.
        /// </summary>
        public Boolean WriteProjInfoPart(BeaverLists.Bases.ProjectData data)
        {
            try
            {
                XmlDocument doc = this.mRootNode.OwnerDocument;
                if (doc == null) return false;

                XmlElement DataBlockRoot = doc.CreateElement("DataBlockRoot");

                this.WriteDataBlock(ref DataBlockRoot, data.ProjectInfoBlock, "proj");
                this.WriteDataBlock(ref DataBlockRoot, data.BuilderInfoBlock, "builder");
                this.WriteDataBlock(ref DataBlockRoot, data.PlanerInfoBlock, "planer");
                this.WriteDataBlock(ref DataBlockRoot, data.ConstructPlanerInfoBlock, "strctPlaner");

                this.mRootNode.AppendChild(DataBlockRoot);

                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Reads the first DataBlockRoot under root and copies each child into the matching
        /// ProjectData block. Returns false if no such element exists.
        /// </summary>
        public Boolean ReadProjInfoPart(BeaverLists.Bases.ProjectData data)
        {
            try
            {
                if (this.mRootNode.OwnerDocument == null) return false;
                XmlNode DataBlockRoot = this.mRootNode.SelectSingleNode("DataBlockRoot");
                if (DataBlockRoot == null) return false;
                foreach (XmlElement dblock in DataBlockRoot.ChildNodes)
                {
                    DataBlock tmpBlock = null;
                    switch (this.StringToBlockInfoType(dblock.Name))
                    {
                        case eBlockInfo.builder:
                            tmpBlock = data.BuilderInfoBlock;
                            break;
                        case eBlockInfo.planer:
                            tmpBlock = data.PlanerInfoBlock;
                            break;
                        case eBlockInfo.strctPlaner:
                            tmpBlock = data.ConstructPlanerInfoBlock;
                            break;
                        case eBlockInfo.project:
                        // Any child name StringToBlockInfoType doesn't recognize maps to nothing
                        // and falls through to the project block.
                        default:
                            tmpBlock = data.ProjectInfoBlock;
                            break;
                    }
                    if (tmpBlock != null)
                    {
                        this.SetDataBlockAttribs(dblock, tmpBlock);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Stores each column's eMeasureUnits from its UserData as an attribute named after the
        /// column; the unit "nothing" is stored as an empty string. Non-enum UserData fails the
        /// cast, and the remaining columns are skipped through the catch.
        /// </summary>
        private Boolean WriteMasureIntoGridNode(XmlElement gridNode, C1FlexGrid grid)
        {
            try
            {
                foreach (Column cCol in grid.Cols)
                {
                    if (cCol.UserData != null)
                    {
                        eMeasureUnits aUnit = (eMeasureUnits)cCol.UserData;
                        if (aUnit == eMeasureUnits.nothing)
                        {
                            gridNode.SetAttribute(cCol.Name, "");
                        }
                        else
                        {
                            gridNode.SetAttribute(cCol.Name, aUnit.ToString());
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Reverses WriteMasureIntoGridNode. Empty values, and values that map to nothing, leave
        /// the column's UserData unchanged. A name with no matching column throws and is caught,
        /// stopping at that attribute.
        /// </summary>
        private Boolean GetMasureFromGridNode(XmlElement gridNode, C1FlexGrid grid)
        {
            try
            {
                foreach (XmlAttribute attribNode in gridNode.Attributes)
                {
                    if (attribNode != null && attribNode.InnerText != "")
                    {
                        String nodeName = attribNode.Name;
                        String nodeValue = attribNode.InnerText;
                        eMeasureUnits type = ListDefaults.StringToEnumMeasureUnits(nodeValue);
                        if (type != eMeasureUnits.nothing)
                        {
                            grid.Cols[nodeName].UserData = type;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Writes a UTF-16 file holding only the XML declaration and an empty root element,
        /// replacing any existing file at mFileName.
        /// </summary>
        private Boolean CreateXmlFile()
        {
            XmlTextWriter writer = null;
            try
            {
                writer = new XmlTextWriter(this.mFileName, Encoding.Unicode);
                if (writer == null) return false;

                writer.WriteStartDocument();
                writer.WriteStartElement("root");
                writer.WriteEndElement();

                return true;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return false;
            }
            finally
            {
                // Flushing and closing in finally makes sure the file is complete and released
                // before LoadFileIntoDocAndInitRootNode opens it.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Turns every grid row, fixed rows included, into an element named "Row" plus its index.
        /// Each attribute is named after its column, or "Att" plus the column index for unnamed
        /// columns. Cell text is used unless the cell holds an image, and a row's TagObject is
        /// added as a child element. Returns null on any exception.
        /// </summary>
        private XmlElement FillNodeWithRows(XmlElement gridNode, C1FlexGrid grid)
        {
            try
            {
                XmlDocument doc = gridNode.OwnerDocument;
                for (int i = 0; i < grid.Rows.Count; ++i)
                {
                    XmlElement element = doc.CreateElement("Row" + i.ToString());
                    for (int j = 0; j < grid.Cols.Count; j++)
                    {
                        String sData = "";
                        if (grid.GetData(i, j) != null) sData = grid.GetData(i, j).ToString();
                        String Attrib = grid.Cols[j].Name;
                        // Columns sharing a name write into the same attribute, so the later
                        // column's value replaces the earlier one.
                        if (Attrib == "") Attrib = "Att" + (j).ToString();
                        Image tmpImage = grid.GetCellImage(i, j);
                        if (tmpImage != null)
                        {
                            using (MemoryStream target = new MemoryStream())
                            {
                                tmpImage.Save(target, System.Drawing.Imaging.ImageFormat.Png);
                                // The stored length prefix is the length of this buffer, and the
                                // reader allocates exactly that many bytes before decoding.
                                byte[] imageBytes = target.GetBuffer();
                                using (MemoryStream m = new MemoryStream())
                                {
                                    // leaveOpen is true so that disposing the GZipStream, which
                                    // writes the final gzip data, leaves m readable afterward.
                                    using (GZipStream g = new GZipStream(m, CompressionMode.Compress, true))
                                    {
                                        g.Write(imageBytes, 0, imageBytes.Length);
                                    }
                                    m.Position = 0;
                                    byte[] imgCompirion = new byte[m.Length];
                                    m.Read(imgCompirion, 0, imgCompirion.Length);

                                    // Layout is a 4-byte uncompressed length followed by the gzip
                                    // bytes, then Base64-encoded. Example: a 1000-byte buffer
                                    // compressing to 600 bytes gives 604 bytes before encoding.
                                    byte[] imgWithSize = new byte[imgCompirion.Length + 4];
                                    Buffer.BlockCopy(imgCompirion, 0, imgWithSize, 4, imgCompirion.Length);
                                    Buffer.BlockCopy(BitConverter.GetBytes(imageBytes.Length), 0, imgWithSize, 0, 4);
                                    sData = Convert.ToBase64String(imgWithSize);
                                }
                            }
                        }
                        element.SetAttribute(Attrib, sData);
                    }
                    if (grid.Rows[i].UserData is TagObject)
                    {
                        XmlElement TagObjNode = this.CreateTagObjectNode(doc, grid.Rows[i]);
                        if (TagObjNode == null) continue;
                        element.AppendChild(TagObjNode);
                    }
                    gridNode.AppendChild(element);
                }
                return gridNode;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }

        /// <summary>
        /// Serializes a row's TagObject as iVal, iPos and isBoard ("1" or "0"). Returns null if
        /// UserData is not a TagObject.
        /// </summary>
        private XmlElement CreateTagObjectNode(XmlDocument doc, Row DataRow)
        {
            try
            {
                TagObject TObj = DataRow.UserData as TagObject;
                if (TObj == null) return null;
                XmlElement TagObjNode = doc.CreateElement("TagObjNode");
                TagObjNode.SetAttribute("iVal", TObj.miVal.ToString());
                TagObjNode.SetAttribute("iPos", TObj.miPos.ToString());
                if (TObj.isBoard)
                {
                    TagObjNode.SetAttribute("isBoard", "1");
                }
                else
                {
                    TagObjNode.SetAttribute("isBoard", "0");
                }
                return TagObjNode;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }

        /// <summary>
        /// Loads the file into a new document and sets mRootNode to its "root" element. A file
        /// without one returns false and leaves mRootNode null.
        /// </summary>
        private Boolean LoadFileIntoDocAndInitRootNode(String filename)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(filename);
                if (xmldoc == null) return false;
                this.mRootNode = xmldoc.SelectSingleNode("root");
                if (this.mRootNode == null) return false;

                return true;
            }
            catch (Exception er)
            {
                return ListError.AddErrorToList(er);
            }
        }

        /// <summary>
        /// Writes the block's values in collection order as attributes att1, att2, and so on
        /// (1-based). SetDataBlockAttribs reads them back by position.
        /// </summary>
        private Boolean WriteDataBlock(ref XmlElement DataBlockRoot, DataBlock block, String blockName)
        {
            try
            {
                XmlElement dBlock = DataBlockRoot.OwnerDocument.CreateElement(blockName);
                if (dBlock == null) return false;
                stringCollection sColl = block.GetAttribValues();
                int i = 0;
                foreach (String attrib in sColl)
                {
                    i++;
                    dBlock.SetAttribute("att" + i.ToString(), attrib);
                }

                DataBlockRoot.AppendChild(dBlock);
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Maps the element names written by WriteProjInfoPart back to block kinds; any other name
        /// gives nothing.
        /// </summary>
        private eBlockInfo StringToBlockInfoType(String type)
        {
            switch (type)
            {
                case "proj":
                    return eBlockInfo.project;
                case "builder":
                    return eBlockInfo.builder;
                case "planer":
                    return eBlockInfo.planer;
                case "strctPlaner":
                    return eBlockInfo.strctPlaner;
            }
            return eBlockInfo.nothing;
        }

        /// <summary>
        /// Assigns the first ten attributes by position to the ten fields. If there are fewer, the
        /// first missing index throws into the catch, and fields already assigned keep their new
        /// values.
        /// </summary>
        private void SetDataBlockAttribs(XmlNode nx, DataBlock block)
        {
            try
            {
                block.msName = nx.Attributes[0].InnerText;
                block.msNName = nx.Attributes[1].InnerText;
                block.msTitle = nx.Attributes[2].InnerText;
                block.msStrasse = nx.Attributes[3].InnerText;
                block.msHNr = nx.Attributes[4].InnerText;
                block.msPLZ = nx.Attributes[5].InnerText;
                block.msOrt = nx.Attributes[6].InnerText;
                block.msLand = nx.Attributes[7].InnerText;
                block.msZusatz = nx.Attributes[8].InnerText;
                block.msRemark = nx.Attributes[9].InnerText;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
            }
        }

    }
}
