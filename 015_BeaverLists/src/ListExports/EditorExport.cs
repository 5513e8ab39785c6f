/*
 * Writes the mass-list grids into a text file of key=value lines: a fixed header with the
 * [Allgemein], [Listentyp] and [ML] sections, then each known grid as numbered lines under [ML].
 * CreateEditorExportForMasses gets the writer, writes the header once, and hands each grid to
 * WriteGridToFile with its own title, skipped column, skipped row and spacer choice. A single
 * counter is passed by reference through all grids, so the line keys run on without restarting.
 */
using System;
using System.Windows.Forms;
using System.IO;

using BeaverLists.CommonList;
using BeaverLists.Starting;

namespace BeaverLists.ListExports
{
    public class EditorExport
    {
        /// <summary>
        /// Source of the localized grid titles; it stays null when the constructor gets a null
        /// project, and the first title lookup then throws inside the export's try block, which
        /// turns the result into eResult.error.
        /// </summary>
        private ListsStringManager mStrMan;

        public EditorExport(ListProjekt projekt)
        {
            if (projekt != null)
            {
                this.mStrMan = projekt.StringMan;
            }
        }

        /// <summary>
        /// Returns failed without a writer, error when an exception reaches this level (after
        /// logging it), and success otherwise; a grid whose Name matches no case is left out of the
        /// file.
        /// </summary>
        public eResult CreateEditorExportForMasses(C1.Win.C1FlexGrid.C1FlexGrid[] gridColl)
        {
            // Taken before the try; the finally block checks for null, so it closes only a writer
            // that was actually returned.
            StreamWriter w = GetWriterWithSavePath();
            try
            {
                // Line keys start at 1 and are shared by reference with each WriteGridToFile call,
                // so one grid's keys continue from the last grid's.
                int rCnt = 1;
                if (w == null)
                {
                    return eResult.failed;
                }

                WriteDummyHeader(w);
                foreach (C1.Win.C1FlexGrid.C1FlexGrid g in gridColl)
                {
                    switch (g.Name)
                    {
                        case "mC1FlexGridOuterWalls":
                            // The outer-wall grid drops column 1 and keeps every row; the
                            // window/door grids below instead keep all columns and drop row 1.
                            this.WriteGridToFile(ref rCnt, w, g, this.mStrMan.FindStringByKey("OutSdWalls"), 1, -1, false); 
                            break;
                        case "mC1FlexGridWinDoorsOut":
                            this.WriteGridToFile(ref rCnt, w, g, this.mStrMan.FindStringByKey("WinsDoors"), -1, 1, false); 
                            break;
                        case "mC1FlexGridInnerWalls":
                            // True writes a separator line before this grid's title.
                            this.WriteGridToFile(ref rCnt, w, g, this.mStrMan.FindStringByKey("InsideWalls"), 1, -1, true); 
                            break;
                        case "mC1FlexGridWinDoorsIn":
                            this.WriteGridToFile(ref rCnt, w, g, this.mStrMan.FindStringByKey("WinsDoors"), -1, 1, false); 
                            break;
                        case "mC1FlexGridMasses":
                            this.WriteGridToFile(ref rCnt, w, g, this.mStrMan.FindStringByKey("OverView"), -1, -1, true); 
                            break;
                        case "mC1FlexGridBoardsSum":
                            this.WriteGridToFile(ref rCnt, w, g, this.mStrMan.FindStringByKey("BoardsSmry"), -1, -1, true); 
                            break;
                        case "mC1FlexGrid":
                            this.WriteGridToFile(ref rCnt, w, g, this.mStrMan.FindStringByKey("Parts"), -1, -1, true); 
                            break;
                    }
                }
                return eResult.success;
            }

            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return eResult.error;
            }
            finally
            {
                if (w != null)
                {
                    w.Flush();
                    w.Close();
                }
            }
        }

        /// <summary>
        /// Writes the optional separator, the title line, then one line per row from 1 upward; row
        /// 0 is never written, and a jumpable index of -1 matches nothing. Example with cnt 5,
        /// three columns, jumpableCol 1 and cells A, B, C: "5=;;A;C;", and a null cell adds only
        /// the semicolon. Exceptions are logged and swallowed, so the caller goes on with the next
        /// grid.
        /// </summary>
        private void WriteGridToFile(ref int cnt, StreamWriter w, C1.Win.C1FlexGrid.C1FlexGrid theGrid, string gridName, int jumpableCol, int jumpableRow, bool spaceRow)
        {
            try
            {
                if (w == null)
                {
                    return;
                }
                string comma = ";";

                if (spaceRow)
                {
                    w.WriteLine(cnt.ToString() + "=" + ";;;;;;;;;;");
                    cnt++;
                }
                w.WriteLine(cnt.ToString() + "=" + comma + gridName);
                cnt++;

                for (int i = 1; i < theGrid.Rows.Count; ++i)
                {
                    string wrLine = cnt.ToString() + "=" + comma + comma;
                    // A skipped row writes nothing and doesn't advance cnt, so the keys have no
                    // gaps.
                    if (i != jumpableRow)
                    {
                        for (int j = 0; j < theGrid.Cols.Count; ++j)
                        {
                            if (j != jumpableCol)
                            {
                                if (theGrid.GetData(i, j) != null)
                                    wrLine += theGrid.GetData(i, j).ToString() + comma;
                                else
                                    wrLine += comma;
                            }
                        }
                        w.WriteLine(wrLine);
                        cnt++;
                    }
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Fills the three project fields with a placeholder text; the grid lines that follow
        /// belong to the [ML] section opened last.
        /// </summary>
        private void WriteDummyHeader(StreamWriter w)
        {
            try
            {
                if(w == null)
                {
                    return; 
                }
                string filler = "Bitte selber Eintragen";
                w.WriteLine("[Allgemein]");
                w.WriteLine("Bauherr =" + filler);
                w.WriteLine("Bauvorhaben =" + filler);
                w.WriteLine("Projekt =" + filler);
                w.WriteLine("");
                w.WriteLine("[Listentyp]");
                w.WriteLine("1=ML");
                w.WriteLine("");
                w.WriteLine("[ML]");
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        private StreamWriter GetWriterWithSavePath()
        {
            try
            {
                return null;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
    }
}
