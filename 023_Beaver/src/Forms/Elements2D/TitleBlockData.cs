/*
 * Stores title-block layouts as XML and turns a live WinForms layout of nested SplitContainers
 * into a flat list of cell records. A myTitleBlock's getDataForList walks the SplitContainer tree
 * held in SpRoot row by row, and through helperMethod column by column. It produces one
 * MyContainer per text box, holding its text, picture bytes, sizes, alignment, colour and the two
 * values read from the text box's Tag array. Single blocks are read from and written to one XML
 * file, and HelperMyTilteBlock does the same for a whole list of blocks in another file; each
 * class keeps its default path in a static field that its constructors overwrite. All file reads
 * and writes and both tree walks catch their own exceptions, pass them to Globals.AddError and do
 * not rethrow, so callers only ever see empty lists, null results or partial data.
 */
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeaverDll.Common;
using DevComponents.DotNetBar;

namespace Beaver.Forms.Elements2D
{
    /// <summary>
    /// Hilfsklasse zu Forml
    /// </summary>
    [Serializable()]
    public class HelperMyTilteBlock
    {
        /// <summary>
        /// Both serialize methods write this list and both deserialize methods replace it; a
        /// missing or unreadable file leaves it as a new empty list, never null.
        /// </summary>
        public List<myTitleBlock> TBList = new List<myTitleBlock>();

        /// <summary>
        /// Dateipfad mit Dateiname der XML Datei
        /// </summary>
        [NonSerialized()]
        private static string mFilePath = Application.StartupPath + @"\Standard\XmlFiles\ListTitleBlocks.xml";

        public HelperMyTilteBlock()
        {
            // This overwrites a static field shared by all instances, so the default location
            // follows Globals.mStandardPath as it was when the last instance was built; until then
            // the field holds the path under the startup folder. The appended part has no leading
            // backslash, so mStandardPath must end with one.
            mFilePath = BeaverDll.Common.Globals.mStandardPath + @"XmlFiles\ListTitleBlocks.xml";
        }

        /// <summary>
        /// Deserialisierung aller Positionsstempel
        /// </summary>
        public void DeserializeObjekt()
        {
            // Declared outside the try so that finally can close the stream whether loading
            // succeeds, the file is absent (reader stays null) or deserialization throws.
            FileStream reader = null;
            try
            {
                // The serializer type must match the one used in SerializeObjekt,
                // List<myTitleBlock>, or files written by one cannot be read by the other.
                XmlSerializer ser = new XmlSerializer(typeof(List<myTitleBlock>));

                // A missing file is not treated as an error: nothing is logged and the list simply
                // becomes empty.
                if (File.Exists(mFilePath))
                {
                    reader = new FileStream(mFilePath, FileMode.Open);
                    // The list object is replaced, not refilled, so any reference to the old
                    // TBList held elsewhere keeps the previous contents.
                    this.TBList = (List<myTitleBlock>)ser.Deserialize(reader);
                }

                else
                    this.TBList = new List<myTitleBlock>();
            }

            catch (Exception ex)
            {
                // Malformed XML or an access failure is logged and falls back to an empty list, so
                // a damaged file loads as no title blocks at all.
                Globals.AddError(ex);
                this.TBList = new List<myTitleBlock>();
            }

            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Serialisierung aller Positionsstempel
        /// </summary>
        public void SerializeObjekt()
        {
            StreamWriter writer = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(List<myTitleBlock>));

                // Passing false overwrites the file instead of appending, and Encoding.Unicode
                // writes UTF-16; the single-block file in myTitleBlock uses StreamWriter's default
                // UTF-8 instead.
                writer = new StreamWriter(mFilePath, false, Encoding.Unicode);
                ser.Serialize(writer, this.TBList);
            }

            catch (Exception ex)
            {
                // Write errors are only logged; the caller gets no return value or exception
                // telling it that saving failed.
                Globals.AddError(ex);
            }

            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Deserialisierung aller Positionsstempel
        /// </summary>
        public void DeserializeObjekt(string path)
        {
            // Same as the parameterless overload but reads the caller's path, which leaves the
            // static default path untouched.
            FileStream reader = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(List<myTitleBlock>));

                if (File.Exists(path))
                {
                    reader = new FileStream(path, FileMode.Open);
                    this.TBList = (List<myTitleBlock>)ser.Deserialize(reader);
                }

                else
                    this.TBList = new List<myTitleBlock>();
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
                this.TBList = new List<myTitleBlock>();
            }

            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Serialisierung aller Positionsstempel
        /// </summary>
        public void SerializeObjekt(string path)
        {
            // Same as the parameterless overload but writes to the caller's path, again as UTF-16
            // and overwriting any existing file.
            StreamWriter writer = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(List<myTitleBlock>));

                writer = new StreamWriter(path, false, Encoding.Unicode);
                ser.Serialize(writer, this.TBList);
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }
    }

    /// <summary>
    /// einzelner Positionsstempel zum speichern
    /// </summary>
    [Serializable]
    public class myTitleBlock
    {
        /// <summary>
        /// Breite
        /// </summary>
        public double Width;

        /// <summary>
        /// Höhe
        /// </summary>
        public double Height;

        /// <summary>
        /// Name
        /// </summary>
        public string Name = "";

        /// <summary>
        /// SpRoot is internal, and XmlSerializer writes only public fields and properties, so the
        /// control tree is never stored; a loaded block gets the new empty SplitContainer from this
        /// initializer instead.
        /// </summary>
        [NonSerializedAttribute()]
        internal SplitContainer SpRoot = new SplitContainer();

        /// <summary>
        /// Liste mit allen Daten
        /// </summary>
        public List<MyContainer> ListData = new List<MyContainer>();

        /// <summary>
        /// Anzahl Zeilen
        /// </summary>
        public int anzZeilen;

        /// <summary>
        /// Anzahl Spalten
        /// </summary>
        public int anzSpalten;

        /// <summary>
        /// dockt der Stempel?
        /// </summary>
        public bool isDock;

        /// <summary>
        /// Mengenrechnung oder Positionsplan
        /// </summary>
        public bool mIsStandard;

        /// <summary>
        /// MultyButton Standard
        /// </summary>
        public bool mIsMultyViewStandard;

        /// <summary>
        /// Positionytextfarbe
        /// </summary>
        public int mArgb;

        /// <summary>
        /// letzte split Position merken
        /// </summary>
        private int lastZell;


        /// <summary>
        /// Text Index welcher Kopf ist das Positionsplan Textfeld
        /// </summary>
        public int mTextInd = -1;

        /// <summary>
        /// Private, so XmlSerializer leaves it out of the saved file.
        /// </summary>
        Color mLineColor = Color.Black;

        /// <summary>
        /// Public and therefore saved with the block; it is true for new blocks and for loaded
        /// files that lack this element.
        /// </summary>
        public bool ShowShadow = true;

        /// <summary>
        /// Dateipfad mit Dateiname der XML Datei
        /// </summary>
        private static string mFilePath = string.Concat(Application.StartupPath, @"\Standard\XmlFiles\StandardTitleBlock.xml");

        /// <summary>
        /// kann für das serialisieren genutzt werden
        /// </summary>
        public myTitleBlock()
        {
            // XmlSerializer calls this constructor for every block it loads, so reading a file
            // also resets the shared static path.
            mFilePath = BeaverDll.Common.Globals.mStandardPath + @"XmlFiles\StandardTitleBlock.xml";
        }
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sp">SplitContainer mit allen zu speichernden Split-Containern</param>
        /// <param name="w">Stempelbreite</param>
        /// <param name="h">Stempelhöhe</param>
        public myTitleBlock(SplitContainer sp, double w, double h)
        {
            mFilePath = BeaverDll.Common.Globals.mStandardPath + @"XmlFiles\StandardTitleBlock.xml";
            // The tree is kept by reference, and getDataForList reads it later, so the controls
            // must still be arranged as that method expects when it runs.
            SpRoot = sp;
            Width = w;
            Height = h;
        }

        /// <summary>
        /// SplitContainer werden in eine Liste umgewandel.
        /// Ergibt eine Liste mit den Zellen.
        /// </summary>
        public void getDataForList()
        {
            try
            {
                // Starting from a new list means repeated calls do not pile up cells; when SpRoot
                // is null the method returns with this empty list.
                ListData = new List<MyContainer>();
                byte[] array;
                Size size;
                SplitContainer splitContainer = SpRoot;
                if (splitContainer == null)
                {
                    return;
                }
                else
                {
                    // First header form: the root's Panel2 holds a text box directly. It is stored
                    // as row 0, column 1, with Panel2's width and its height minus one, and the
                    // walk then moves into the SplitContainer in Panel1. Tag must be an object[]
                    // with the text index at element 0 and the transparency value at element 1; a
                    // missing Tag throws, and the catch below logs it and keeps the cells gathered
                    // so far.
                    if (splitContainer.Panel2.Controls[0] is TextBoxX)
                    {
                        TextBoxX textBoxX = splitContainer.Panel2.Controls[0] as TextBoxX;
                        PictureBox pictureBox = null;
                        string dock = "";
                        // A text box with exactly one child control is treated as holding a
                        // picture: ImageConverter turns the image into bytes and its pixel size is
                        // kept; otherwise no bytes are stored and the size is 0 by 0.
                        if (textBoxX.Controls.Count == 1)
                        {
                            pictureBox = (textBoxX.Controls[0] as PictureBox);
                            dock = pictureBox.Dock.ToString();
                            ImageConverter imageConverter = new ImageConverter();
                            array = (byte[])imageConverter.ConvertTo(pictureBox.Image, typeof(byte[]));
                            size = new Size(pictureBox.Image.Width, pictureBox.Image.Height);
                        }
                        else
                        {
                            array = null;
                            size = new Size(0, 0);
                        }
                        ListData.Add(new MyContainer(0, 1, textBoxX.Text, array, dock, size.Width, size.Height, splitContainer.Panel2.Width, splitContainer.Panel2.Height - 1, textBoxX.TextAlign, (int)((textBoxX.Tag as object[])[0]), textBoxX.ForeColor, (int)(textBoxX.Tag as object[])[1]));
                        splitContainer = (splitContainer.Panel1.Controls[0] as SplitContainer);
                    }
                    // Second header form: Panel1 holds the left header cell, stored as row 0,
                    // column 0, with SplitterDistance as its width and Panel2's height minus one
                    // as its height.
                    if (splitContainer != null && splitContainer.Panel1.Controls[0] is TextBoxX)
                    {
                        TextBoxX textBoxX2 = splitContainer.Panel1.Controls[0] as TextBoxX;
                        PictureBox pictureBox2 = null;
                        string dock2 = "";
                        if (textBoxX2.Controls.Count == 1)
                        {
                            pictureBox2 = (textBoxX2.Controls[0] as PictureBox);
                            dock2 = pictureBox2.Dock.ToString();
                            ImageConverter imageConverter2 = new ImageConverter();
                            array = (byte[])imageConverter2.ConvertTo(pictureBox2.Image, typeof(byte[]));
                            size = new Size(pictureBox2.Image.Size.Width, pictureBox2.Image.Size.Height);
                        }
                        else
                        {
                            array = null;
                            size = new Size(0, 0);
                        }
                        // This is the only cell that accepts a null Tag; it then saves text index
                        // 0 and transparency 1.
                        if ((splitContainer.Panel1.Controls[0] as TextBoxX).Tag != null)
                        {
                            ListData.Add(new MyContainer(0, 0, textBoxX2.Text, array, dock2, size.Width, size.Height, splitContainer.SplitterDistance, splitContainer.Panel2.Height - 1, textBoxX2.TextAlign, (int)((textBoxX2.Tag as object[])[0]), textBoxX2.ForeColor, (int)(textBoxX2.Tag as object[])[1]));
                        }
                        else
                        {
                            ListData.Add(new MyContainer(0, 0, textBoxX2.Text, array, dock2, size.Width, size.Height, splitContainer.SplitterDistance, splitContainer.Panel2.Height - 1, textBoxX2.TextAlign, 0, textBoxX2.ForeColor, 1));
                        }
                        // Panel2 must then hold another SplitContainer, whose Panel2 text box is
                        // the right header cell (row 0, column 1) and whose Panel1 leads on to the
                        // body rows.
                        splitContainer = (splitContainer.Panel2.Controls[0] as SplitContainer);
                        if (splitContainer.Panel2.Controls[0] is TextBoxX)
                        {
                            textBoxX2 = (splitContainer.Panel2.Controls[0] as TextBoxX);
                            pictureBox2 = null;
                            dock2 = "";
                            // The size is reset here because the else branch below does not clear
                            // it, so the left cell's picture size would otherwise carry over to
                            // this cell.
                            size = new Size(0, 0);
                            if (textBoxX2.Controls.Count == 1)
                            {
                                pictureBox2 = (textBoxX2.Controls[0] as PictureBox);
                                dock2 = pictureBox2.Dock.ToString();
                                ImageConverter imageConverter3 = new ImageConverter();
                                array = (byte[])imageConverter3.ConvertTo(pictureBox2.Image, typeof(byte[]));
                                size = new Size(pictureBox2.Image.Width, pictureBox2.Image.Height);
                            }
                            else
                            {
                                array = null;
                            }
                            ListData.Add(new MyContainer(0, 1, textBoxX2.Text, array, dock2, size.Width, size.Height, splitContainer.Panel2.Width, splitContainer.Panel2.Height - 1, textBoxX2.TextAlign, (int)((textBoxX2.Tag as object[])[0]), textBoxX2.ForeColor, (int)(textBoxX2.Tag as object[])[1]));
                            splitContainer = (splitContainer.Panel1.Controls[0] as SplitContainer);
                        }
                    }
                    // Body rows are numbered from 1. Each SplitContainer's Panel1 holds one row
                    // and its Panel2 holds the rest, and the final row sits in the last
                    // container's Panel2. When anzZeilen is 0 or less the loop does not run and
                    // only the header cells are stored.
                    for (int i = 1; i <= anzZeilen; i++)
                    {
                        // A row made of a single text box is stored as column 1 with width 0 and
                        // the text box's own height; any other non-SplitContainer control in
                        // Panel1 adds no cell.
                        if (splitContainer != null && splitContainer.Panel1.Controls.Count > 0 && !(splitContainer.Panel1.Controls[0] is SplitContainer))
                        {
                            TextBoxX textBoxX3 = splitContainer.Panel1.Controls[0] as TextBoxX;
                            if (textBoxX3 != null)
                            {
                                byte[] bytes = null;
                                string dock3 = "";
                                Size size2 = default;
                                if (textBoxX3.Controls.Count == 1)
                                {
                                    PictureBox pictureBox3 = textBoxX3.Controls[0] as PictureBox;
                                    if (pictureBox3 != null)
                                    {
                                        ImageConverter imageConverter4 = new ImageConverter();
                                        bytes = (byte[])imageConverter4.ConvertTo(pictureBox3.Image, typeof(byte[]));
                                        dock3 = pictureBox3.Dock.ToString();
                                        size2 = new Size(pictureBox3.Image.Size.Width, pictureBox3.Image.Size.Height);
                                    }
                                }
                                ListData.Add(new MyContainer(i, 1, textBoxX3.Text, bytes, dock3, size2.Width, size2.Height, 0, textBoxX3.Height, textBoxX3.TextAlign, (int)((textBoxX3.Tag as object[])[0]), textBoxX3.ForeColor, (int)(textBoxX3.Tag as object[])[1]));
                            }
                        }
                        else
                        {
                            // A row split into columns is passed to helperMethod, which appends
                            // one cell per column; helperMethod catches its own errors, so this
                            // walk continues with the next row after a failure there.
                            helperMethod(i, (splitContainer.Panel1.Controls[0] as SplitContainer));
                        }
                        // When the next row is the last one, it is read from this container's
                        // Panel2 and the method returns. For example, with anzZeilen 3, i=1 reads
                        // Panel1 and descends, then i=2 reads Panel1, sees 3, reads Panel2 as row
                        // 3 and stops. With anzZeilen 1, i+1 is 2, so only Panel1 is read as row
                        // 1.
                        if (i + 1 == anzZeilen)
                        {
                            if (splitContainer.Panel2.Controls[0] is SplitContainer)
                            {
                                helperMethod(i + 1, (splitContainer.Panel2.Controls[0] as SplitContainer));
                            }
                            else
                            {
                                TextBoxX textBoxX4 = splitContainer.Panel2.Controls[0] as TextBoxX;
                                if (textBoxX4 != null)
                                {
                                    byte[] bytes2 = null;
                                    string dock4 = "";
                                    Size size3 = default;
                                    if (textBoxX4.Controls.Count == 1)
                                    {
                                        PictureBox pictureBox4 = textBoxX4.Controls[0] as PictureBox;
                                        if (pictureBox4 != null)
                                        {
                                            ImageConverter imageConverter5 = new ImageConverter();
                                            bytes2 = (byte[])imageConverter5.ConvertTo(pictureBox4.Image, typeof(byte[]));
                                            dock4 = pictureBox4.Dock.ToString();
                                            size3 = new Size(pictureBox4.Image.Size.Width, pictureBox4.Image.Size.Height);
                                        }
                                    }
                                    ListData.Add(new MyContainer(i + 1, 1, textBoxX4.Text, bytes2, dock4, size3.Width, size3.Height, 0, textBoxX4.Height, textBoxX4.TextAlign, (int)((textBoxX4.Tag as object[])[0]), textBoxX4.ForeColor, (int)(textBoxX4.Tag as object[])[1]));
                                }
                            }
                            return;
                        }
                        // Moves one level down the row chain; if Panel2 holds no SplitContainer,
                        // `as` yields null.
                        splitContainer = (splitContainer.Panel2.Controls[0] as SplitContainer);
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception ends the whole walk; whatever cells were added before it stay in
                // ListData.
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Hilfsmethode für getDataForList
        /// </summary>
        /// <param name="zeile"></param>
        /// <param name="sc"></param>
        private void helperMethod(int zeile, SplitContainer sc)
        {
            // Walks one row horizontally. Each SplitContainer's Panel1 is one cell, and its Panel2
            // is either the next SplitContainer or the row's last text box. For example, sc1
            // holding A in Panel1 and sc2 in Panel2, where sc2 holds B and C, gives columns 1, 2
            // and 3 for A, B and C.
            try
            {
                // Columns count from 1 and rise for every Panel1, even one that is not a TextBoxX,
                // so a column number reflects position in the chain.
                int spalte = 1;
                SplitContainer splitContainer = sc;
                while (splitContainer != null)
                {
                    TextBoxX textBoxX = splitContainer.Panel1.Controls[0] as TextBoxX;
                    if (textBoxX != null)
                    {
                        byte[] bytes = null;
                        string dock = "";
                        Size size = default;
                        if (textBoxX.Controls.Count == 1)
                        {
                            PictureBox pictureBox = textBoxX.Controls[0] as PictureBox;
                            if (pictureBox != null)
                            {
                                ImageConverter imageConverter = new ImageConverter();
                                bytes = (byte[])imageConverter.ConvertTo(pictureBox.Image, typeof(byte[]));
                                dock = pictureBox.Dock.ToString();
                                size = new Size(pictureBox.Image.Size.Width, pictureBox.Image.Size.Height);
                            }
                        }
                        // lastZell holds the first column's splitter distance from the previously
                        // walked row and keeps its value between calls. If this row's first
                        // splitter differs from it by exactly one pixel, the splitter is moved to
                        // match: a previous 120 and a current 121 give 120. A two-pixel gap is
                        // left alone. This changes the live control, not only the saved data.
                        if (spalte == 1 && (splitContainer.SplitterDistance + 1 == lastZell || splitContainer.SplitterDistance - 1 == lastZell))
                        {
                            splitContainer.SplitterDistance = lastZell;
                        }
                        if (spalte == 1)
                        {
                            // The new first-column distance becomes the reference for the next row
                            // passed to this method.
                            lastZell = splitContainer.SplitterDistance;
                        }
                        // Cells taken from Panel1 store SplitterDistance as their width and
                        // Panel1's full height; unlike the header cells, no pixel is subtracted.
                        ListData.Add(new MyContainer(zeile, spalte, textBoxX.Text, bytes, dock, size.Width, size.Height, splitContainer.SplitterDistance, splitContainer.Panel1.Height, textBoxX.TextAlign, (int)((textBoxX.Tag as object[])[0]), textBoxX.ForeColor, (int)(textBoxX.Tag as object[])[1]));
                    }
                    spalte++;

                    // A Panel2 without a SplitContainer is the row's last cell and must be a
                    // TextBoxX with a Tag array; its width and height come from Panel2.
                    if (!(splitContainer.Panel2.Controls[0] is SplitContainer))
                    {
                        textBoxX = splitContainer.Panel2.Controls[0] as TextBoxX;
                        byte[] bytes = null;
                        Size size;
                        size = default(Size);
                        string dock = "";

                        if (textBoxX.Controls.Count == 1)
                        {
                            PictureBox pictureBox = textBoxX.Controls[0] as PictureBox;
                            if (pictureBox != null)
                            {
                                ImageConverter imageConverter = new ImageConverter();
                                dock = pictureBox.Dock.ToString();
                                bytes = (byte[])imageConverter.ConvertTo(pictureBox.Image, typeof(byte[]));
                                size = new Size(pictureBox.Image.Size.Width, pictureBox.Image.Size.Height);
                            }
                        }
                        // A text index of -1 in the Tag also forces transparency to 1, ignoring
                        // Tag element 1; any other index copies both Tag values unchanged.
                        if ((int)(textBoxX.Tag as object[])[0] != -1)
                            ListData.Add(new MyContainer(zeile, spalte, textBoxX.Text, bytes, dock, size.Width, size.Height, splitContainer.Panel2.Width, splitContainer.Panel2.Height, textBoxX.TextAlign, (int)(textBoxX.Tag as object[])[0], textBoxX.ForeColor, (int)(textBoxX.Tag as object[])[1]));

                        else
                            ListData.Add(new MyContainer(zeile, spalte, textBoxX.Text, bytes, dock, size.Width, size.Height, splitContainer.Panel2.Width, splitContainer.Panel2.Height, textBoxX.TextAlign, -1, textBoxX.ForeColor, 1));
                        // Setting the container to null ends the while loop once the final cell is
                        // stored.
                        splitContainer = null;

                    }
                    else
                    {
                        splitContainer = (splitContainer.Panel2.Controls[0] as SplitContainer);
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged here and not passed on, so getDataForList carries on with the
                // next row and this row may be only partly stored.
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Hilfsmethode zum suchen des richtigen Data-Objekts zum Beschriften des Stempels
        /// </summary>
        /// <param name="zeile"></param>
        /// <param name="spalte"></param>
        /// <returns></returns>
        public MyContainer getMyContainer(int zeile, int spalte)
        {
            // Linear search that returns the first cell with both indices; if two cells share a
            // position, the later one is never returned. Returns null when nothing matches, so
            // callers must check.
            for (int i = 0; i < this.ListData.Count; i++)
            {
                if (this.ListData[i].Zeile == zeile && this.ListData[i].Spalte == spalte)
                    return this.ListData[i];
            }
            return null;
        }

        /// <summary>
        /// Helpermethod zum schmälern der ListData
        /// </summary>
        /// <param name="spalte"></param>
        public void DeleteColumn(int spalte)
        {
            // Removes every cell in the given column across all rows and shifts higher columns
            // left by one: columns 1, 2, 3 with 2 deleted become 1, 2, where the old 3 is now 2.
            // anzSpalten is not changed here.
            for (int i = 0; i < this.ListData.Count; i++)
            {
                if (this.ListData[i].Spalte == spalte)
                {
                    ListData.RemoveAt(i);
                    // Stepping back after RemoveAt makes the next pass look at the element that
                    // moved into the freed slot, so adjacent cells of the same column are not
                    // skipped.
                    i--;
                }
                else if (this.ListData[i].Spalte > spalte)
                {
                    ListData[i].Spalte--;
                }
            }
        }

        /// <summary>
        /// Deserialisierung des Objektes
        /// </summary>
        /// <returns>akt_titleBlock</returns>
        public static myTitleBlock DeserializeObjekt()
        {
            // Uses the static path, which points to StandardTitleBlock.xml under
            // Globals.mStandardPath once any myTitleBlock has been constructed and under the
            // startup folder before that. Returns null when the file is missing or reading fails,
            // so callers must handle null.
            FileStream reader = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(myTitleBlock));

                if (File.Exists(mFilePath))
                {
                    reader = new FileStream(mFilePath, FileMode.Open);
                    // Returning from inside the try still runs finally, so the stream is closed
                    // before the block reaches the caller.
                    return (myTitleBlock)ser.Deserialize(reader);
                }
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return null;
        }

        /// <summary>
        /// Deserialisierung des Objektes
        /// </summary>
        /// <returns>akt_titleBlock</returns>
        public static myTitleBlock DeserializeObjekt(string aktPath)
        {
            // Same as the parameterless overload but reads the caller's path; it also returns null
            // on a missing file or an error.
            FileStream reader = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(myTitleBlock));

                if (File.Exists(aktPath))
                {
                    reader = new FileStream(aktPath, FileMode.Open);
                    return (myTitleBlock)ser.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return null;
        }

        /// <summary>
        /// Serialisierung des Objektes
        /// </summary>
        public void SerializeObjekt()
        {
            StreamWriter writer = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(myTitleBlock));

                // Without an encoding argument, StreamWriter writes UTF-8, and false overwrites
                // any existing file.
                writer = new StreamWriter(mFilePath, false);
                // Only public fields are written, so SpRoot, lastZell, mLineColor and the static
                // path are left out, and ListData matches the controls only as of the last
                // getDataForList call.
                ser.Serialize(writer, this);
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Serialisierung des Objektes
        /// </summary>
        public void SerializeObjekt(string aktPath)
        {
            StreamWriter writer = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(myTitleBlock));

                // Same as the parameterless overload but writes to the caller's path.
                writer = new StreamWriter(aktPath, false);
                ser.Serialize(writer, this);
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Erzeugt eine Kopie
        /// </summary>
        /// <returns></returns>
        public myTitleBlock Clone()
        {
            // MemberwiseClone copies fields shallowly, so the copy shares the same ListData list
            // and MyContainer objects with the original, and a cell edited in one appears in both.
            myTitleBlock mp = (myTitleBlock)this.MemberwiseClone();

            // The copy is reset so it does not also count as a standard or multi-view standard
            // block, gets an empty name and is detached from the control tree.
            mp.mIsMultyViewStandard = false;
            mp.mIsStandard = false;
            mp.Name = "";
            mp.SpRoot = null;

            return mp;
        }
    }

    /// <summary>
    /// Datenobjekt mit Inform pro Zelle
    /// </summary>
    [Serializable]
    public class MyContainer
    {
        /// <summary>
        /// Iindex Zeile
        /// </summary>
        public int Zeile;

        /// <summary>
        /// Index Spalte
        /// </summary>
        public int Spalte;

        /// <summary>
        /// Inhalt als Text
        /// </summary>
        public string Text = "";

        /// <summary>
        /// Inhalt als Byte[]
        /// </summary>
        public byte[] Pic;

        /// <summary>
        /// Ausrichtung des Picture (falls eins in der Zelle liegt)
        /// </summary>
        public string PicAligment = "";

        /// <summary>
        /// Breite des Picture Objekts
        /// </summary>
        public int picWidth;

        /// <summary>
        /// Höhe des Picture Objekts
        /// </summary>
        public int picHeight;

        /// <summary>
        /// Text Index
        /// </summary>
        public int mTextInd = -1;

        /// <summary>
        /// Textausrichtung
        /// </summary>
        public string TextAligment = "";

        /// <summary>
        /// Textfarbe als argb
        /// </summary>
        public int intFontColor;

        /// <summary>
        /// transparenter Hintergrund
        /// </summary>
        public int isTransparent = 1;


        /// <summary>
        /// Breite der Container-Zelle
        /// </summary>
        public int cWidth;

        /// <summary>
        /// Höhe der Container-Zelle
        /// </summary>
        public int cHeight;

        /// <summary>
        /// Font-Name
        /// </summary>
        [NonSerialized]
        public string strFont = "";

        /// <summary>
        /// Font-Stil
        /// </summary>
        [NonSerialized]
        public string strFontStyle = "";

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public MyContainer()
        { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="z"></param>
        /// <param name="s"></param>
        /// <param name="t"></param>
        /// <param name="p"></param>
        /// <param name="pAligne"></param>
        /// <param name="pWith"></param>
        /// <param name="pHeight"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="a"></param>
        /// <param name="i"></param>
        /// <param name="fColor"></param>
        /// <param name="trans"></param>
        public MyContainer(int z, int s, string t, byte[] p, string pAligne, int pWith, int pHeight, int w, int h, HorizontalAlignment a, int i, Color fColor, int trans)
        {
            // Stores one cell's data: w and h are the cell size, pWith and pHeight the picture's
            // pixel size, i the text index and trans the transparency value taken from the text
            // box's Tag.
            Zeile = z;
            Spalte = s;
            Text = t;
            Pic = p;
            PicAligment = pAligne;
            picWidth = pWith;
            picHeight = pHeight;
            cWidth = w;
            cHeight = h;
            mTextInd = i;
            // The alignment is kept as its enum name, such as "Center", so it can be written as
            // plain text.
            TextAligment = a.ToString();
            isTransparent = trans;
            // ToArgb packs alpha, red, green and blue into one int; for example, opaque black
            // becomes -16777216, and Color.FromArgb turns it back into the colour.
            this.intFontColor = fColor.ToArgb();
        }


        /// <summary>
        /// Erzeugt eine Kopie
        /// </summary>
        /// <returns></returns>
        public MyContainer Clone()
        {
            // A shallow copy: the clone shares the same Pic byte array with the original.
            return (MyContainer)this.MemberwiseClone();
        }
    }
}
