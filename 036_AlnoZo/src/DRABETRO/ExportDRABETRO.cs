/*
 * Converts a roof model held in an NC tree into a Projekt object and serializes it to an .sxml
 * file. In Windsog mode it can also hand that file to an external Windsog.exe and store the
 * program's result back in the tree as a zipped attribute. A constructor copies the source tree
 * under node 0 into a private working tree and fills the machine-number filters. SaveExport or
 * SaveRoofAssExport then run the Create methods, which query the working tree by those filters and
 * append Roof, Area and RoofLight entries to mP. The Create methods share mR (the roof being
 * filled) and mIsDormer (set by CreateRoofData, read by CreateWallData), so mR must be assigned
 * before either runs, and CreateRoofAndWallData deletes each processed roof subtree so later
 * queries only see what is left.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Threading;


namespace DRABETRO
{
    /// <summary>
    /// Each instance builds one Projekt in mP; the working tree and filters are prepared once in
    /// the constructor and then consumed by the save methods.
    /// </summary>
    public class ExportDRABETRO
    {
        /// <summary>
        /// Project being assembled; both constructors create its aktView.Dach list empty, and every
        /// Create method appends to it.
        /// </summary>
        private Projekt mP;
        /// <summary>
        /// Roof currently being filled. CreateChimneyData, CreateRoofAndWallData and
        /// CreateDXFRoofData replace it with a new Roof, while CreateRoofData and CreateWallData
        /// add areas to whichever Roof it holds at that moment.
        /// </summary>
        private Roof mR;
        /// <summary>
        /// Set by CreateRoofData from the machine number of the first face and read by
        /// CreateWallData, which then marks the walls and the roof as Gaube; CreateDXFRoofData
        /// clears it before its own pass.
        /// </summary>
        private bool mIsDormer;
        /// <summary>
        /// Windsog mode: SaveExport reuses or rebuilds a stored result and runs the external
        /// program, and CreateRoofData swaps each face for the 80461 client of its parent and stops
        /// when the project has no AbsIdx.
        /// </summary>
        private bool mbIsWindsog;
        /// <summary>
        /// Becomes true in CreateRoofData once a face has passed the AbsIdx check; SaveExport
        /// refuses a Windsog export while it is still false.
        /// </summary>
        private bool mbCanExport;
        /// <summary>
        /// Working copy of the source tree. The Create methods read from it, and
        /// CreateRoofAndWallData deletes nodes from it, so the source tree keeps its roofs.
        /// </summary>
        private NCTreeStructW mMyNcTree = new NCTreeStructW();
        /// <summary>
        /// Source tree as handed in. It is used to position on node 0 for the copy, to read and
        /// write the "windsog" attribute, and to be dumped as XML by SaveRoofAssExport.
        /// </summary>
        private NCTreeStructW mNcTree;
        /// <summary>
        /// Builder address built in the plugin constructor; it is left empty when every builder
        /// field is blank.
        /// </summary>
        private string mBauherr="";
        /// <summary>
        /// Machine-number filters for BOUGH_GetTreeIDArray. setAllFilters appends to them on every
        /// call, which is why SaveExport only calls it again when mRoofStylefilter is still empty.
        /// </summary>
        private longArrayW mWallFilter = new longArrayW();
        private longArrayW mFilterChimney = new longArrayW();
        private longArrayW mRoofLightHoleFilter = new longArrayW();
        /// <summary>
        /// Holds the 51 face numbers 80399 to 80449 plus 70101, used to collect all faces below a
        /// roof node.
        /// </summary>
        private longArrayW mFilter = new longArrayW();
        private longArrayW mRoofStylefilter = new longArrayW();
        private longArrayW mHoleFilter = new longArrayW();
        private longArrayW mFilterLine = new longArrayW();
        /// <summary>
        /// Relative folder; both constructors prefix it with Globals.mStandardPath followed by
        /// "..\\".
        /// </summary>
        private string mPath = "Dachplaner\\Schichten\\Dach\\";
        /// <summary>
        /// Default output file; the constructors prefix it with Globals.mStandardPath. In
        /// non-Windsog SaveExport the save dialog replaces it. Windsog mode keeps the prefixed
        /// path: the file is written before Windsog.exe starts and read back after it exits with
        /// code 0.
        /// </summary>
        private string mFileName = "DRABETRO_Calmevex.sxml";
        /// <summary>
        /// ID of the current storey or 0 if from Standard Exporter
        /// </summary>
        private int mCurID = -1; 
        /// <summary>
        /// Plugin host; it is only set by the plugin constructor and supplies resource strings for
        /// the Windsog messages.
        /// </summary>
        private AlnoZo.Plugin mPlug;

        /// <summary>
        /// Constructor Vi2000
        /// </summary>
        /// <param name="plug"></param>
        /// <param name="isWindsog"></param>
        internal ExportDRABETRO(AlnoZo.Plugin plug,bool isWindsog)
        {
            // Any exception during setup is caught and ignored, so the object can be left with mP
            // null and mCurID at -1; later calls then fail inside their own try blocks.
            try
            {
                mPlug = plug;
                mFileName = Globals.mStandardPath + mFileName;
                mPath = Globals.mStandardPath + "..\\" + mPath;
                mbIsWindsog = isWindsog;
                // The source tree is positioned on node 0 and inserted under node 0 of the private
                // copy, which all later queries use.
                mNcTree = plug.Raltalia.getNCTreeStruct;
                mNcTree.NODE_SetAsCurrent(0);
                mMyNcTree.BOUGH_InsertNode(0, mNcTree, 0);
                // The dialog object is only used here to read the stored project data of the model
                // path; it is not shown in this code.
                BeaverDll.Forms.ProjektDataInfoDlg infoDlg = new BeaverDll.Forms.ProjektDataInfoDlg(((object)plug.Raltalia.getPath()).ToString(), mMyNcTree);
                // Builds seven lines, each ending in a newline, with single spaces joining first
                // and last name, street and house number, and postcode and town.
                mBauherr = infoDlg.getProjektData.mBuilderInfo.msTitle + "\n";
                mBauherr += infoDlg.getProjektData.mBuilderInfo.msName + " " + infoDlg.getProjektData.mBuilderInfo.msNName + "\n";
                mBauherr += infoDlg.getProjektData.mBuilderInfo.msZusatz + "\n";
                mBauherr += infoDlg.getProjektData.mBuilderInfo.msStrasse + " " + infoDlg.getProjektData.mBuilderInfo.msHNr + "\n";
                mBauherr += infoDlg.getProjektData.mBuilderInfo.msPLZ + " " + infoDlg.getProjektData.mBuilderInfo.msOrt + "\n";
                mBauherr += infoDlg.getProjektData.mBuilderInfo.msLand + "\n";
                mBauherr += infoDlg.getProjektData.mBuilderInfo.msRemark + "\n";
                // With every field empty or null the text is 7 newlines plus 3 spaces, length 10,
                // so it is reset to empty; any non-empty field makes it longer.
                if (mBauherr.Length == 10)
                {
                    mBauherr = "";
                }
                // The project name is the model file path minus its extension, e.g. "house.dat"
                // becomes "house".
                string text = plug.Raltalia.getPath().GetRaltaliaFile();
                string extension2 = Path.GetExtension(text);
                mP = new Projekt(1, text.Substring(0, text.Length - extension2.Length));
                mP.aktView.Dach = new List<Roof>();
                // Town, postcode and street are also copied into ProjectData.wSog, with the street
                // going into OrtsTeil.
                mP.ProjectData.wSog.Ort.Value = infoDlg.getProjektData.mBuilderInfo.msOrt;
                mP.ProjectData.wSog.PLZ.Value = infoDlg.getProjektData.mBuilderInfo.msPLZ;
                mP.ProjectData.wSog.OrtsTeil.Value = infoDlg.getProjektData.mBuilderInfo.msStrasse;
                setAllFilters();
                // The storey ID is read last, so if anything earlier throws, mCurID stays -1.
                mCurID = plug.Raltalia.getCurrentStorey.StoreyID;
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Constructor Standard
        /// </summary>
        /// <param name="tree"></param>
        public ExportDRABETRO(NCTreeStructW tree)
        {
            try
            {
                // Performs the same copy and filter setup as the plugin constructor, but sets no
                // builder data, uses a fixed project name and mCurID 0, and leaves mPlug null.
                mFileName = Globals.mStandardPath + mFileName;
                mPath = Globals.mStandardPath + "..\\" + mPath;
                mNcTree = tree;
                mNcTree.NODE_SetAsCurrent(0);
                mMyNcTree.BOUGH_InsertNode(0, mNcTree, 0);
                setAllFilters();
                mP = new Projekt(1,"Calmevex");
                mP.aktView.Dach=new List<Roof>();
                mCurID = 0;
            }
            catch (Exception)
            {
                
            }
        }

        private void setAllFilters()
        {
            // Each filter lists the machine numbers that a later BOUGH_GetTreeIDArray call matches
            // against.
            mWallFilter.Add(41010);
            mFilterChimney.Add(44001);
            mRoofLightHoleFilter.Add(80458);//Gaube+Flaeche
            // Adds 80399 through 80449; the upper bound 80450 is excluded.
            for (int i = 80399; i < 80450; i++)//alle Flächen
            {
                mFilter.Add(i);
            }
            mFilter.Add(70101);
            mRoofStylefilter.Add(80101);
            mRoofStylefilter.Add(80102);
            mRoofStylefilter.Add(80103);
            mHoleFilter.Add(80451);
            mFilterLine.Add(70001);  
        }

        /// <summary>
        /// Save as Export
        /// </summary>
        internal void SaveExport()
        {
            try
            {
                // Refills the filters only when they are empty, e.g. when a constructor threw
                // before reaching setAllFilters.
                if (mRoofStylefilter.Count == 0)
                {
                    setAllFilters();
                }
                // Collects all 80001 nodes. In Windsog mode, the first one that carries a
                // "windsog" attribute in the source tree becomes the node that stores the result.
                longCollectionW ids007 = mMyNcTree.BOUGH_GetTreeIDs(0, 80001, 80001);//Projekt
                int aktID = mCurID; 
                AttributeW attrib = null;
                if(mbIsWindsog)
                {
                    for(int i=0;i<ids007.GetCount();i++)
                    {
                        mNcTree.NODE_SetAsCurrent(ids007.GetItem(i));
                        if(mNcTree.NODE_AttribGet("windsog")!=null)
                        {
                            aktID = ids007.GetItem(i);
                            attrib = mNcTree.NODE_AttribGet("windsog");
                            break;
                        }
                    }
                }
                // Yes reuses the stored data as input, No deletes it and rebuilds from the model,
                // and Cancel ends the export with nothing written.
                DialogResult dr = DialogResult.None;
                if (attrib != null && mbIsWindsog)
                {
                    dr = MessageBox.Show(mPlug.ResMan.GetString("NeuExport"), "Windsog", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if(dr==DialogResult.No)
                    {
                        attrib = null;
                        // Deletes the attribute on the node still current in mNcTree, which is the
                        // one found by the loop; the result will then be stored on the current
                        // storey instead.
                        mNcTree.NODE_AttribDelete("windsog");
                        aktID = mCurID; 
                    }
                }
                // Rebuilds the whole project from the working tree.
                if (attrib == null)
                {
                    if (mbIsWindsog == false)
                    {
                        // Outside Windsog mode the user picks the target file, defaulting to the
                        // project name plus ".sxml"; cancelling returns before any data is built.
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.ShowHelp = true;
                        sfd.Filter = "(*.sxml)|*.sxml";
                        sfd.FileName = mP.ProjectName + ".sxml";
                        if (sfd.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        mFileName = sfd.FileName;
                    }
                    // Order matters here. Chimneys, roof lights, and roofs with their walls are
                    // built first, and because CreateRoofAndWallData removes its roofs from the
                    // copy, CreateDXFRoofData and the wall query below only see the 70101 faces
                    // and walls that remain.
                    SetProjectDatas();
                    CreateChimneyData();
                    CreateRoofLightData();
                    CreateRoofAndWallData();
                    // If mbCanExport is still false, no face passed the AbsIdx check, so nothing
                    // is written and Windsog.exe is not started.
                    if (mbIsWindsog && mbCanExport == false)
                    {
                        MessageBox.Show(mPlug.ResMan.GetString("ErrorText"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    CreateDXFRoofData();
                    // Walls still left under root 0 after the roof subtrees were deleted are
                    // exported as Standard into the roof mR currently holds, which is the DXF roof
                    // created just before.
                    longArrayW idWalls = mMyNcTree.BOUGH_GetTreeIDArray(0, mWallFilter);//Wand
                    CreateWallData(idWalls, eType.Standard,0);
                    // Each roof's area list is copied into Standardflaechen before serialization,
                    // so both properties refer to the same list.
                    for(int i = 0; i < mP.aktView.Dach.Count; i++)
                    {
                        mP.aktView.Dach[i].Standardflaechen.RoofAreas=mP.aktView.Dach[i].RoofAreas;
                    }
                    mP.SerializeObjekt(mFileName);
                }
                else if(mbIsWindsog)
                {
                    // Yes path: the stored attribute is unzipped and written as the input file,
                    // skipping all Create methods.
                    string attributvalue = Globals.UnZip(attrib.cVal);
                    StreamWriter sw = new StreamWriter(mFileName);
                    sw.Write(attributvalue);
                    sw.Close();
                }
              
                if (mbIsWindsog)
                {
                    // If Windsog.exe is not in Globals.mProgramPath, the method ends here, and the
                    // written file stays on disk.
                    if (System.IO.File.Exists(Globals.mProgramPath + "\\Windsog.exe") == false)//Using executable?
                    {
                        return;
                    }
                    // Polls every five seconds, blocking the calling thread until the program
                    // exits.
                    Process prozess = Process.Start(Globals.mProgramPath + "\\Windsog.exe");
                    while(prozess.HasExited == false)
                    {
                        Thread.Sleep(5000);//Wait for exit
                    }
                    //if code=2 then restart windsog
                    if(prozess.ExitCode ==2)
                    {
                        prozess = Process.Start(Globals.mProgramPath + "\\Windsog.exe");
                        while (prozess.HasExited == false)
                        {
                            Thread.Sleep(5000);//Wait for exit
                        }
                    }
                    //all good then save back 
                    if(prozess.ExitCode ==0)
                    {
                        StreamReader sr = new StreamReader(mFileName);
                        string fileData = Globals.Zip(sr.ReadToEnd());
                        mNcTree.NODE_SetAsCurrent(aktID);
                        mNcTree.NODE_AttribSet("windsog", fileData, false);
                        sr.Close();
                        File.Delete(mFileName);
                    }
                    else
                    {
                        MessageBox.Show("Export nicht möglich!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged through Globals.AddError, and no message is shown.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// SaveRoofass export 
        /// </summary>
        /// <param name="fileName">filename for saving</param>
        public void SaveRoofAssExport(string fileName)
        {
            try
            {
                // Dumps the whole source tree to "temp.xml" in the current working directory,
                // reads it back, and zips it.
                mNcTree.SaveAsXML("temp.xml", true);
                string data = "";
                using (StreamReader sr = new StreamReader("temp.xml"))
                {
                    data= sr.ReadToEnd();
                }
                string finalData = Globals.Zip(data);
                // Exports only roofs and their walls here; chimneys, roof lights, DXF faces and
                // free walls are not built.
                SetProjectDatas();
                CreateRoofAndWallData();
                for(int i = 0; i < mP.aktView.Dach.Count; i++)
                {
                    // The zipped tree is attached to the first roof only; if there are no roofs,
                    // no roof carries it.
                    if(i==0)
                    {
                        mP.aktView.Dach[i].calmevexDataString = finalData;
                    }
                    mP.aktView.Dach[i].Standardflaechen.RoofAreas = mP.aktView.Dach[i].RoofAreas;
                }
                mP.SerializeObjekt(fileName);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        private void SetProjectDatas()
        {
            try
            {
                // Each 70001 line node gives a THilfslinie whose two points are the axis start
                // (flag false) and end (flag true). Each point is scaled by 0.01, e.g. X 1250
                // becomes "12.5", with the decimal separator taken from the current culture.
                mMyNcTree.NODE_SetAsCurrent(0);
                List<THilfslinie> idsl = new List<THilfslinie>();
                longArrayW lineWAssRiegel = mMyNcTree.BOUGH_GetTreeIDArray(0, mFilterLine);
                for (int j = 0; j < lineWAssRiegel.Count; j++)
                {
                    THilfslinie hl = new THilfslinie();
                    XYZW point = mMyNcTree.NODE_GetAxisPoint(lineWAssRiegel.ItemVal(j), false, false, false);
                    XYZW point1 = mMyNcTree.NODE_GetAxisPoint(lineWAssRiegel.ItemVal(j), true, false, false);
                    hl.p.Add(new TPoint((point.GetX()*0.01).ToString(), (point.GetY() * 0.01).ToString(), (point.GetZ() * 0.01).ToString(),1));
                    hl.p.Add(new TPoint((point1.GetX() * 0.01).ToString(), (point1.GetY() * 0.01).ToString(), (point1.GetZ() * 0.01).ToString(),1));
                    idsl.Add(hl);
                }
            }
            catch (Exception)
            {                
            }
        }
        
        private void CreateChimneyData()
        {
            try
            {
                // Each 44001 node becomes its own Roof of type Kamin holding four side faces.
                longArrayW idsChimney777 = mMyNcTree.BOUGH_GetTreeIDArray(0, mFilterChimney);
                eType uType = eType.Wand;
                eType aktType = eType.Kamin;
                for (int i = 0; i < idsChimney777.Count; i++)
                {
                    mR = new Roof(eType.Kamin, 1,9, "0", "0","0", "");
                    // Nodes that cannot be made current are skipped, and no Roof is added for
                    // them.
                    if (mMyNcTree.NODE_SetAsCurrent(idsChimney777.ItemVal(i)) == true)
                    {
                        FormularCut wKamin = new FormularCut(mMyNcTree, idsChimney777.ItemVal(i), ePageTypes.DormerClass);
                        // Two axis rays are taken at opposite sides (plus and minus half of sizeY)
                        // at the bottom (minus half of sizeZ); their NewP1 and NewP2 give the four
                        // bottom corners.
                        EqRay p = wKamin.GetAxis(0.5 * wKamin.sizeY, -0.5 * wKamin.sizeZ);
                        EqRay p3 = wKamin.GetAxis(-0.5 * wKamin.sizeY, -0.5 * wKamin.sizeZ);
                        if (mR.RoofAreas == null)
                        {
                            mR.RoofAreas = new List<Area>();
                        }
                        // Each face lists two bottom corners, then the same two raised by
                        // sizeZ*0.01 (sizeZ 150 lifts them by 1.5). The faces run p.P1 to p.P2,
                        // p.P2 to p3.P2, p3.P1 to p3.P2, and p.P1 to p3.P1.
                        Area ch1 =  new Area(1, "0", "0", aktType, uType,"");
                        ch1.Points = new List<TPoint>();
                        TPoint pk;
                        pk = new TPoint((p.NewP1.X*0.01).ToString(), (p.NewP1.Y*0.01).ToString(), (p.NewP1.Z*0.01).ToString(),1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p.NewP2.X * 0.01).ToString(), (p.NewP2.Y * 0.01).ToString(), (p.NewP2.Z * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p.NewP2.X * 0.01).ToString(), (p.NewP2.Y * 0.01).ToString(), (p.NewP2.Z * 0.01 + wKamin.sizeZ * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p.NewP1.X * 0.01).ToString(), (p.NewP1.Y * 0.01).ToString(), (p.NewP1.Z * 0.01 + wKamin.sizeZ * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        mR.RoofAreas.Add(ch1);
                        ch1 = new Area(1, "0", "0", aktType, uType,"");
                        ch1.Points = new List<TPoint>();
                        pk = new TPoint((p.NewP2.X * 0.01).ToString(), (p.NewP2.Y * 0.01).ToString(), (p.NewP2.Z * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p3.NewP2.X * 0.01).ToString(), (p3.NewP2.Y * 0.01).ToString(), (p3.NewP2.Z * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p3.NewP2.X * 0.01).ToString(), (p3.NewP2.Y * 0.01).ToString(), (p3.NewP2.Z * 0.01 + wKamin.sizeZ * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p.NewP2.X * 0.01).ToString(), (p.NewP2.Y * 0.01).ToString(), (p.NewP2.Z * 0.01 + wKamin.sizeZ * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        mR.RoofAreas.Add(ch1);
                        ch1 = new Area(1, "0", "0", aktType, uType,"");
                        ch1.Points = new List<TPoint>();
                        pk = new TPoint((p3.NewP1.X * 0.01).ToString(), (p3.NewP1.Y * 0.01).ToString(), (p3.NewP1.Z * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p3.NewP2.X * 0.01).ToString(), (p3.NewP2.Y * 0.01).ToString(), (p3.NewP2.Z * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p3.NewP2.X * 0.01).ToString(), (p3.NewP2.Y * 0.01).ToString(), (p3.NewP2.Z * 0.01 + wKamin.sizeZ * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p3.NewP1.X * 0.01).ToString(), (p3.NewP1.Y * 0.01).ToString(), (p3.NewP1.Z * 0.01 + wKamin.sizeZ * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        mR.RoofAreas.Add(ch1);
                        ch1 = new Area(1, "0", "0", aktType, uType,"");
                        ch1.Points = new List<TPoint>();
                        pk = new TPoint((p.NewP1.X * 0.01).ToString(), (p.NewP1.Y * 0.01).ToString(), (p.NewP1.Z * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p3.NewP1.X * 0.01).ToString(), (p3.NewP1.Y * 0.01).ToString(), (p3.NewP1.Z * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p3.NewP1.X * 0.01).ToString(), (p3.NewP1.Y * 0.01).ToString(), (p3.NewP1.Z * 0.01 + wKamin.sizeZ * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        pk = new TPoint((p.NewP1.X * 0.01).ToString(), (p.NewP1.Y * 0.01).ToString(), (p.NewP1.Z * 0.01 + wKamin.sizeZ * 0.01).ToString(), 1);
                        ch1.Points.Add(pk);
                        mR.RoofAreas.Add(ch1);
                        mP.aktView.Dach.Add(mR);
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }
        
        private void CreateRoofLightData()
        {
            try
            {
                // Returns without any roof lights when the roof-style filter is empty.
                if (mRoofStylefilter.Count == 0)
                {
                    return;
                }
                longArrayW standalonroofLightIds = new longArrayW();
                // Each 80458 node yields one roof light; nodes without a polygon are skipped.
                standalonroofLightIds = mMyNcTree.BOUGH_GetTreeIDArray(0, mRoofLightHoleFilter);
                for (int i = 0; i < standalonroofLightIds.Count; i++)
                {
                    PolygonW pol = mMyNcTree.PLATE_GetPolygon(standalonroofLightIds.ItemVal(i));
                    if (pol != null)
                    {
                        // The point order is reversed before the polygon is moved into global
                        // coordinates by the node matrix.
                        pol.ChangeSenseOfRotation();
                        Matrix43W matrix = mMyNcTree.NODE_GetMatrix(standalonroofLightIds.ItemVal(i));
                        pol.Trans(matrix);
                        Area roofArea = new Area(1, "0", "0", eType.Fenster, eType.Fenster,"");
                        roofArea.Points = new List<TPoint>();
                        for (int j = 0; j < pol.Count; j++)
                        {
                            PolyPointW polP = pol.Item(j);
                            string x = (polP.X * 0.01).ToString();
                            string y = (polP.Y * 0.01).ToString();
                            string z = (polP.Z * 0.01).ToString();
                            TPoint point = new TPoint(x, y, z, 1);
                            roofArea.Points.Add(point);
                        }
                        List<Area> aroofArea = new List<Area>();
                        aroofArea.Add(roofArea);
                        // The light is wrapped as a single-area RoofLight and added to
                        // Dachfenster, not to Dach.
                        RoofLight aktDachfenster = new RoofLight(eType.Fenster, 1, 9, "0", "0","0", "",aroofArea);
                        mP.aktView.Dachfenster.Add(aktDachfenster);
                    }
                }
            }
            catch (Exception)
            {                
            }
        }

        private void CreateRoofAndWallData()
        {
            try
            {
                // Gets the roof nodes with machine numbers 80101 to 80103.
                longArrayW idsRoof = mMyNcTree.BOUGH_GetTreeIDArray(0, mRoofStylefilter);
                eType rootType = eType.Standard;
                // Roofs are processed from the last ID to the first.
                for (int i = idsRoof.Count - 1; i >= 0; i--)
                {
                    int aktID = idsRoof.ItemVal(i);
                    mMyNcTree.NODE_SetAsCurrent(aktID);
                    rootType = eType.Standard;        
                    // A fresh mR is created per roof. CreateRoofData fills its faces and sets
                    // mIsDormer, and CreateWallData then uses that flag for the roof's walls.
                    mR = new Roof(eType.Dach, 1, 0, "0", "0","0", "");
                    longArrayW ids = mMyNcTree.BOUGH_GetTreeIDArray(idsRoof.ItemVal(i), mFilter);//alle dachflächen
                    CreateRoofData(rootType, ids, aktID);
                    longArrayW idsWalls = mMyNcTree.BOUGH_GetTreeIDArray(aktID, mWallFilter);//Wand
                    CreateWallData(idsWalls, rootType, aktID);
                    mP.aktView.Dach.Add(mR);
                    // Removing the subtree after export keeps later queries from root 0 from
                    // seeing these faces or walls again.
                    mMyNcTree.BOUGH_Delete(idsRoof.ItemVal(i));// needed because of values in Ass-File (version mcpplink issue)
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void CreateDXFRoofData()
        {
            try
            {
                // Gathers any 70101 faces still in the copy after the roof subtrees were deleted,
                // all into one Roof.
                longArrayW idsRoof = mMyNcTree.BOUGH_GetTreeIDArray(0, 70101, 70101);
                eType rootType = eType.Standard;
                mR = new Roof(eType.Dach, 1, 0, "0", "0","0", "");
                // Cleared so the dormer flag of the last processed roof does not carry over when
                // there are no 70101 faces.
                mIsDormer = false;
                CreateRoofData(rootType,idsRoof,0);
                mP.aktView.Dach.Add(mR);
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Each ID is a face. Its plate outline becomes one Area, and each of its tetra surfaces
        /// becomes another, all added to mR.
        /// </summary>
        private void CreateRoofData(eType aktUnderType, longArrayW idsRoof, int aktId)
        {
            try
            {
                eType aktType = eType.Dachflaeche;
                for (int j = 0; j < idsRoof.Count; j++)
                {
                    // The outline is read while aktId (the roof node, or 0) is current; the
                    // surfaces and matrix are read after switching to the face itself.
                    mMyNcTree.NODE_SetAsCurrent(aktId);
                    PolygonW myPolygon = mMyNcTree.PLATE_GetPolygon(idsRoof.ItemVal(j));
                    mMyNcTree.NODE_SetAsCurrent(idsRoof.ItemVal(j));
                    PolygonArrayW myPolygons = mMyNcTree.TETRA_GetSurfaces();
                    Matrix43W matrix = mMyNcTree.NODE_GetMatrix(idsRoof.ItemVal(j));
                    // Windsog mode replaces the geometry with the first 80461 client of the face's
                    // parent. If that parent has none, break ends the loop for this face and all
                    // remaining ones.
                    if (mbIsWindsog)
                    {
                        longArrayW idsAus = mMyNcTree.NODE_GetClientIDs(mMyNcTree.NODE_GetParentID(idsRoof.ItemVal(j), 1), 80461, 80461);
                        if(idsAus.Count <= 0)
                        {
                            break;
                        }
                        myPolygon = mMyNcTree.PLATE_GetPolygon(idsAus.ItemVal(0));
                        mMyNcTree.NODE_SetAsCurrent(idsAus.ItemVal(0));
                        myPolygons = mMyNcTree.TETRA_GetSurfaces();
                        matrix = mMyNcTree.NODE_GetMatrix(idsAus.ItemVal(0));
                    }
                    // Moves the geometry into global coordinates; missing geometry is left out.
                    if(myPolygon!=null)
                        myPolygon.Trans(matrix);
                    if(myPolygons!=null)
                        myPolygons.Trans(matrix);

                    // The first face decides the roof name and dormer flag for the whole Roof: any
                    // machine number other than 80400, 44001 or 70101 marks a dormer, e.g. 80401
                    // does.
                    if (j == 0)
                    {
                        mMyNcTree.NODE_SetAsCurrent(idsRoof.ItemVal(j));
                        eType et = mP.getRoofEnum( mMyNcTree.NODE_GetMachineNumber());
                        mR.RoofName = et.ToString();
                        if (mMyNcTree.NODE_GetMachineNumber() != 80400 && mMyNcTree.NODE_GetMachineNumber() != 44001 && mMyNcTree.NODE_GetMachineNumber()!=70101)
                        {
                            mIsDormer = true;
                        }
                        else
                        {
                            mIsDormer = false;
                        }
                    }
                    Area roofArea = new Area(1, "0", "0", aktUnderType, aktType,"");
                    // From the face's parent, the first 80130 client and then that one's first
                    // 80136 client are taken as the node holding the AbsIdx and BattensDistance
                    // attributes.
                    int aktParentId = mMyNcTree.NODE_GetParentID();
                    mMyNcTree.NODE_SetAsCurrent(aktParentId);
                    longArrayW ids130 = mMyNcTree.NODE_GetClientIDs(aktParentId, 80130, 80130);
                    int idAuftrag = mMyNcTree.NODE_GetClientIDs(ids130.ItemVal(0), 80136, 80136).ItemVal(0);
                    string sContent = mMyNcTree.NODE_AttribGet("AbsIdx", idAuftrag);

                    // AbsIdx is taken from the first face that has one, and only while the project
                    // value is null or "0".
                    if (sContent != null && sContent != "")
                    {
                        if (mP.ProjectData.wSog.AbsIdx.Value == null || mP.ProjectData.wSog.AbsIdx.Value == "0")
                        {
                            mP.ProjectData.wSog.AbsIdx.Value = sContent;
                        }

                    }
                    // In Windsog mode a missing AbsIdx returns from the whole method. The Roof
                    // keeps the faces added so far, and mbCanExport keeps its previous value.
                    if (string.IsNullOrEmpty(mP.ProjectData.wSog.AbsIdx.Value) && mbIsWindsog == true)
                    {
                        return;
                    }
                    mbCanExport = true;
                    // BattensDistance is scaled by 0.01, e.g. "3500" gives Decklaenge 35.
                    // double.Parse follows the current culture; text it cannot parse throws into
                    // the catch below, which ends the loop.
                    string _sContent = mMyNcTree.NODE_AttribGet("BattensDistance", idAuftrag);
                    if (_sContent != null)
                    {
                        double d = double.Parse(_sContent) * 0.01;
                        roofArea.Decklaenge = d.ToString();
                    }
                    longArrayW dxfLayers = new longArrayW();
                    dxfLayers.Add(80121);//DXFlayer
                    mMyNcTree.NODE_FindParent(idsRoof.ItemVal(j), 80002);
                    int pId = mMyNcTree.NODE_FindParent(idsRoof.ItemVal(j), 80111);
                    if (pId > 0)
                    {
                        mMyNcTree.NODE_SetAsCurrent(pId);
                        string s = mMyNcTree.NODE_GetName();
                        longArrayW childIds = mMyNcTree.BOUGH_GetTreeIDArray(pId, dxfLayers);
                        if (childIds.Count >= 2)
                        {
                            if (childIds.ItemVal(0) > idsRoof.ItemVal(j) - 20)
                            {
                                s += ".1";
                            }
                            else
                                s += ".2";
                        }
                    }
                    else
                    {
                        int pId1 = mMyNcTree.NODE_FindParent(idsRoof.ItemVal(j), 80112);
                        if (pId1 > 0)
                        {
                            mMyNcTree.NODE_SetAsCurrent(pId1);
                            string s = mMyNcTree.NODE_GetName();
                            longArrayW childIds = mMyNcTree.BOUGH_GetTreeIDArray(pId1, dxfLayers);
                            if (childIds.Count > 1)
                            {
                                if (childIds.ItemVal(0) > idsRoof.ItemVal(j) - 20)
                                {
                                    s += ".1";
                                }
                                else
                                    s += ".2";
                            }
                            else
                                s +=".1";//only 1 area
                        }
                    }
                    mMyNcTree.NODE_SetAsCurrent(idsRoof.ItemVal(j));
                    roofArea.Points = new List<TPoint>();
                    if(myPolygon!=null)
                    {
                        for (int k = 0; k < myPolygon.Count; k++)
                        {
                            PolyPointW pp = myPolygon.Item(k);
                            string x = (pp.X * 0.01).ToString();
                            string y = (pp.Y * 0.01).ToString();
                            string z = (pp.Z * 0.01).ToString();
                            TPoint po = new TPoint(x, y, z, 1);
                            roofArea.Points.Add(po);
                        }
                    }
                    if (mR.RoofAreas == null)
                    {
                        mR.RoofAreas = new List<Area>();
                    }
                    // Holes are only cut for roofs whose name from getRoofEnum is "Dach", and they
                    // are attached to the area before the area joins the roof.
                    if (mR.RoofName == eType.Dach.ToString())
                    {
                        CreateHolesInSurface(idsRoof.ItemVal(j),roofArea);
                    }
                    mR.RoofAreas.Add(roofArea);
                    // Each tetra surface becomes an additional Area with the same types, added
                    // after the outline area.
                    if (myPolygons != null)
                    {
                        for (int k = 0; k < myPolygons.Count; k++)
                        {
                            roofArea = new Area(1, "0", "0", aktUnderType, aktType,"");
                            mMyNcTree.NODE_SetAsCurrent(mMyNcTree.NODE_GetParentID());
                            dxfLayers = new longArrayW();
                            dxfLayers.Add(80121);
                            pId = mMyNcTree.NODE_FindParent(idsRoof.ItemVal(j), 80111);
                            if (pId > 0)
                            {
                                mMyNcTree.NODE_SetAsCurrent(pId);
                                string s = mMyNcTree.NODE_GetName();
                                longArrayW childIds = mMyNcTree.BOUGH_GetTreeIDArray(pId, dxfLayers);
                                if (childIds.Count >= 2)
                                {
                                    if (childIds.ItemVal(0) > idsRoof.ItemVal(j) - 20)
                                    {
                                        s += ".1";
                                    }
                                    else if (childIds.ItemVal(1) > idsRoof.ItemVal(j) - 20)
                                    {
                                        s += ".2";
                                    }
                                }
                            }
                            else
                            {
                                int pId1 = mMyNcTree.NODE_FindParent(idsRoof.ItemVal(j), 80112);
                                if (pId1 > 0)
                                {
                                    mMyNcTree.NODE_SetAsCurrent(pId1);
                                    string s = mMyNcTree.NODE_GetName();
                                    longArrayW childIds = mMyNcTree.BOUGH_GetTreeIDArray(pId1, dxfLayers);
                                    if (childIds.Count > 1)
                                    {
                                        if (childIds.ItemVal(0) > idsRoof.ItemVal(j) - 20)
                                        {
                                            s += ".1";
                                        }
                                        else
                                            s += ".2";
                                    }
                                    else
                                        s += ".1";//only 1 area
                                }
                            }
                            roofArea.Points = new List<TPoint>();
                            PolygonW aroofArea = myPolygons.Item(k);
                            for (int l = 0; l < aroofArea.Count; l++)
                            {
                                PolyPointW pp = aroofArea.Item(l);
                                string x = (pp.X * 0.01).ToString();
                                string y = (pp.Y * 0.01).ToString();
                                string z = (pp.Z * 0.01).ToString();
                                TPoint po = new TPoint(x, y, z, 1);
                                roofArea.Points.Add(po);
                            }
                            mR.RoofAreas.Add(roofArea);
                        }
                    }
                }
            }                
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }
        /// <summary>
        /// The aktUnderType argument is replaced by Gaube when the current roof is a dormer.
        /// </summary>
        private void CreateWallData(longArrayW idsWalls,eType aktUnderType,int aktId)
        {
            try
            {
                for (int j = 0; j < idsWalls.Count; j++)
                {
                    mMyNcTree.NODE_SetAsCurrent(aktId);
                    mMyNcTree.NODE_SetAsCurrent(idsWalls.ItemVal(j));
                    // For a dormer, every wall in this call becomes Gaube, and the roof is renamed
                    // Gaube, overriding the name set in CreateRoofData.
                    if(mIsDormer==true)
                    {
                        aktUnderType = eType.Gaube;
                        mR.RoofName = eType.Gaube.ToString();
                    }
                    FormularCut formularWall = new FormularCut(mMyNcTree, idsWalls.ItemVal(j), ePageTypes.DormerClass);
                    // The wall axis direction is normalized and turned a quarter turn in the XY
                    // plane, (x, y) becoming (y, -x), e.g. (0, 1, 0) becomes (1, 0, 0); Z is kept.
                    VecXYZ vec = formularWall.GetAxis().Dir;
                    vec.Normalize();
                    double hold = vec.Y;
                    vec.Y = -vec.X;
                    vec.X = hold;
                    // The geometry comes from the first client of the wall node, not from the wall
                    // node itself.
                    int imptyWallID = mMyNcTree.NODE_ClientGetID(0);
                    mMyNcTree.NODE_SetAsCurrent(imptyWallID);
                    PolygonW a = mMyNcTree.PLATE_GetPolygon(-1);
                    Matrix43W matrix;
                    // Machine number 40007 uses the plate matrix and a zero offset; other nodes
                    // use the node matrix and the computed offset.
                    if (mMyNcTree.NODE_GetMachineNumber() == 40007)
                    {
                        matrix = mMyNcTree.PLATE_GetMatrix(imptyWallID);
                        vec *= 0d;
                    }
                    else
                    {
                        matrix = mMyNcTree.NODE_GetMatrix(imptyWallID);                        
                    }
                    // The offset is half the client's sizeY, scaled by 0.01; e.g. sizeY 24 with
                    // direction (1, 0, 0) shifts every point by 0.12 along X.
                    double dist = new FormularCut(mMyNcTree, imptyWallID, ePageTypes.DormerClass).sizeY * 0.5;
                    vec *= dist;
                    vec *= 0.01;
                    a.Trans(matrix);
                    Area roofArea = new Area(1, "0", "0", aktUnderType, eType.Wand,"");
                    roofArea.Points = new List<TPoint>();
                    for (int k = 0; k < a.Count; k++)
                    {
                        PolyPointW pp = a.Item(k);
                        string x = (pp.X * 0.01 + vec.X).ToString();
                        string y = (pp.Y * 0.01 + vec.Y).ToString();
                        string z = (pp.Z * 0.01 + vec.Z).ToString();
                        TPoint po = new TPoint(x, y, z, 1);
                        // For the last wall of a dormer, each point is inserted at the front,
                        // which reverses the order: A, B, C becomes C, B, A.
                        if (mIsDormer == true && j + 1 == idsWalls.Count)
                        {
                            roofArea.Points.Insert(0, po);
                        }
                        else 
                            roofArea.Points.Add(po);
                    }
                    if (mR.RoofAreas == null)
                    {
                        mR.RoofAreas = new List<Area>();
                    }
                    mR.RoofAreas.Add(roofArea);
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Each 80451 node below the face becomes a hole Area of type Fehlflaeche on aktRoofArea;
        /// the hole list is created when the first hole is added.
        /// </summary>
        private void CreateHolesInSurface(int roofId,Area aktRoofArea)
        {
            try
            {
                longArrayW HoleIds = new longArrayW();
                HoleIds = mMyNcTree.BOUGH_GetTreeIDArray(roofId, mHoleFilter);
                for (int k = 0; k < HoleIds.Count; k++)
                {
                    PolygonW HolePolygon = mMyNcTree.PLATE_GetPolygon(HoleIds.ItemVal(k));
                    Matrix43W HoleMatrix = mMyNcTree.NODE_GetMatrix(HoleIds.ItemVal(k));
                    // A null hole polygon makes this call throw, and the catch below then skips
                    // the remaining holes of this face.
                    HolePolygon.Trans(HoleMatrix);
                    Area HoleArea = new Area(1, "0", "0", eType.Fehlflaeche, eType.Dachflaeche,"");
                    HoleArea.Points = new List<TPoint>();
                    for (int l = 0; l < HolePolygon.Count; l++)
                    {
                        PolyPointW pp = HolePolygon.Item(l);
                        string x = (pp.X * 0.01).ToString();
                        string y = (pp.Y * 0.01).ToString();
                        string z = (pp.Z * 0.01).ToString();
                        TPoint po = new TPoint(x, y, z, 1);
                        HoleArea.Points.Add(po);
                    }
                    if (aktRoofArea.Fehlflaeche == null)
                    {
                        aktRoofArea.Fehlflaeche = new List<Area>();
                    }
                    aktRoofArea.Fehlflaeche.Add(HoleArea);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
