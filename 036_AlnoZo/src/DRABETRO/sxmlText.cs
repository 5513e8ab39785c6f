/*
 * Fills a form's text box with a plain-text listing of a project: its name, version and number,
 * then each roof in the active view with its basic properties, each area of that roof with its
 * edge and type fields, and each point of the area with its X, Y and Z. The text is built in the
 * Load handler, so the project passed to the constructor must already hold its data when the form
 * is shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace DRABETRO
{
    public partial class sxmlText : Form
    {
        /// <summary>
        /// Set once by the constructor and read only by the Load handler.
        /// </summary>
        Projekt mPrj;

        public sxmlText(Projekt prj)
        {
            InitializeComponent();
            this.mPrj = prj;
        }

        private void sxmlText_Load(object sender, EventArgs e)
        {
            try
            {
                // Each entry line ends with CRLF, and a bare break adds a blank line between
                // blocks.
                string brecak = "\r\n";
                richTextBox1.Text += "ProjektName: " + mPrj.ProjectName + brecak;
                richTextBox1.Text += "ProjektVersion: " + mPrj.ProjectVersion.ToString() + brecak;
                richTextBox1.Text += "ProjektNummer: " + this.mPrj.ProjectData.ProjNumber + brecak;
                richTextBox1.Text += brecak;
                // The three counters run alongside the foreach loops and pick the current roof,
                // area and point by index. Each inner counter returns to 0 when its loop ends, so
                // numbering restarts for every roof and area; for example, the second area of any
                // roof shows as AreaNr: 2.
                int aNr = 0;
                int roofNr = 0;
                int pNr = 0;
                foreach (Roof aRoof in mPrj.aktView.Dach)
                {
                    richTextBox1.Text += "RoofNr: " + (roofNr + 1).ToString() + brecak;
                    richTextBox1.Text += "RoofBasicAngle: " + mPrj.aktView.Dach[roofNr].RoofBasicAngle + brecak;
                    richTextBox1.Text += "RoofName: " + mPrj.aktView.Dach[roofNr].RoofName + brecak;
                    richTextBox1.Text += "RoofRefPointX: " + mPrj.aktView.Dach[roofNr].RoofRefPointX + brecak;
                    richTextBox1.Text += "RoofRefPointY: " + mPrj.aktView.Dach[roofNr].RoofRefPointY + brecak;
                    richTextBox1.Text += "RoofTag: " + mPrj.aktView.Dach[roofNr].RoofTag.ToString() + brecak;
                    richTextBox1.Text += brecak;
                    
                    foreach (Area aArea in mPrj.aktView.Dach[roofNr].RoofAreas)
                    {
                        richTextBox1.Text += "AreaNr: " + (aNr + 1).ToString() + brecak;
                        richTextBox1.Text += "\tAreaEaves: " + mPrj.aktView.Dach[roofNr].RoofAreas[aNr].AreaEaves + brecak;
                        richTextBox1.Text += "\tAreaOversizeEdition: " + mPrj.aktView.Dach[roofNr].RoofAreas[aNr].AreaOversizeEdition.ToString() + brecak;
                        richTextBox1.Text += "\tAreaRideOut: " + mPrj.aktView.Dach[roofNr].RoofAreas[aNr].AreaRideOut + brecak;
                        richTextBox1.Text += "\tAreaTypGuId: " + mPrj.aktView.Dach[roofNr].RoofAreas[aNr].AreaTypGuId + brecak;
                        richTextBox1.Text += "\tAreaType: " + mPrj.aktView.Dach[roofNr].RoofAreas[aNr].AreaType.ToString() + brecak;
                        richTextBox1.Text += "\tAreaUnderType: " + mPrj.aktView.Dach[roofNr].RoofAreas[aNr].AreaUnderType.ToString() + brecak;
                        richTextBox1.Text += brecak;
                                                
                        foreach (TPoint aPoint in mPrj.aktView.Dach[roofNr].RoofAreas[aNr].Points)
                        {
                            // Ends the point listing once the counter reaches the area's point
                            // count.
                            if (pNr >= mPrj.aktView.Dach[roofNr].RoofAreas[aNr].Points.Count)
                                break;
                
                            richTextBox1.Text += "\tPointNr: " + (pNr + 1).ToString() + brecak;
                            richTextBox1.Text += "\tX: " + mPrj.aktView.Dach[roofNr].RoofAreas[aNr].Points[pNr].x + brecak;
                            richTextBox1.Text += "\tY: " + mPrj.aktView.Dach[roofNr].RoofAreas[aNr].Points[pNr].y + brecak;
                            richTextBox1.Text += "\tZ: " + mPrj.aktView.Dach[roofNr].RoofAreas[aNr].Points[pNr].z + brecak;
                            richTextBox1.Text += brecak;
                
                            ++pNr;
                        }
                        pNr = 0;
                        ++aNr;
                    }
                    aNr = 0;
                    ++roofNr;
                }
                roofNr = 0;
            }
            catch (Exception er)
            {
                // Any exception stops the listing where it is, leaving the text already added in
                // the box, and is passed to Globals.AddError.
                Globals.AddError(er);
            
            }

        }
    }
}
