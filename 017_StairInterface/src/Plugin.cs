/*
 * Adds a stair command to the Raltalia host and builds stair parts from the text file written by
 * an external stair designer. Each entry path (the insert menu, file import, editing a stair) runs
 * the designer through StartET, which succeeds only if 3D.txt exists afterwards. ReadFile then
 * parses 3D.txt into a new mBuffer tree, sending each "Typ" record to a reader that creates
 * plates, beams or curved surfaces in one of five group nodes under a Stair node. The designer's
 * project file RaltaliaTreppe.trp is zipped into the Stair node's "stair" attribute. New stairs go
 * to CmdInsertStair; an edited stair replaces the old bough with undo. The material fields must be
 * set before ReadFile runs, and the parser position travels between methods through mLine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using BeaverDll.Sounds;
using VelveRix;
using MCppLink;

namespace StairInterface
{
    /// <summary>
    /// One instance serves every menu entry, so the parser's position, the tree being built, the
    /// group IDs and the current materials live in fields. Each import or edit overwrites them:
    /// StartImport or EditStair sets the materials, and ReadFile resets the tree, the group IDs and
    /// the string-direction state.
    /// </summary>
    public class Plugin : RaltaliaInterface
    {
        #region Mitglieder

        /// <summary>
        /// Rectangle in the XY plane at Z 0, made from the bounding box of the new stair;
        /// StartImport hands it to CmdInsertStair.
        /// </summary>
        private List<VecXYZ> mGroundPoly;
        /// <summary>
        /// Holds the last line read by GetPoint or GetPoint2D. When a point reader fails to parse a
        /// value, the line it stopped on is the next record's header, and ReadFile's loop inspects
        /// mLine for "Typ" without reading again.
        /// </summary>
        private string mLine = "";
        /// <summary>
        /// Tree that ReadFile builds from scratch on each call. After an import it goes to
        /// CmdInsertStair; after an edit its Stair bough replaces the old stair in the host tree.
        /// </summary>
        private NCTreeStructW mBuffer;
        /// <summary>
        /// ID of the Stair node inside mBuffer. It is -1 until ReadFile runs, and EditStair,
        /// StartImport and ReadRunLine select it to set attributes on it.
        /// </summary>
        private int mStairID = -1;
        /// <summary>
        /// Folder holding the designer executable and the exchange files RaltaliaTreppe.trp and
        /// 3D.txt. Initialize fills it; every path in this class is built by appending a file name.
        /// </summary>
        private string mDirectory = "";
        /// <summary>
        /// Group node in mBuffer for ordinary steps. ReadStufe makes it current before creating a
        /// plate, so the plate is placed under this group.
        /// </summary>
        private int mGroupStepID = -1;
        /// <summary>
        /// Group node for the parts ReadStufe receives with isSetStep true (Typ 2 records).
        /// </summary>
        private int mGroupSetStepID = -1;
        /// <summary>
        /// Group node that receives the plates for straight strings and handrails from
        /// ReadWangePolygon, and the curved surfaces from ReadKruemmling.
        /// </summary>
        private int mGroupStringID = -1;
        /// <summary>
        /// Group node for beams that ReadSprosse builds from Typ 11 records.
        /// </summary>
        private int mGroupRimeID = -1;
        /// <summary>
        /// Group node for beams that ReadSprosse builds from Typ 10 records.
        /// </summary>
        private int mGroupStudID = -1;
        /// <summary>
        /// The host command this plugin currently runs, either insert or export. KillCurrentCommand
        /// resets its events and clears it.
        /// </summary>
        private CmdBase mCmd;
        /// <summary>
        /// Localized strings for menus, messages and part names, read from the
        /// "StairInterface.Strings" resources embedded in this assembly.
        /// </summary>
        public ResourceManager mResMan;
        /// <summary>
        /// X sign of the normal given to a string whose plane normal has almost no Y part, when the
        /// run type is 3 or more. ReadFile sets it to -1 at the start. A string with a clear Y
        /// normal sets it to 1, and a change of string type sets it back to -1.
        /// </summary>
        private int miStringDir;
        /// <summary>
        /// String type value ("Art") of the last string read. ReadWangePolygon compares each new
        /// string with it to decide whether miStringDir starts over.
        /// </summary>
        private string msStringTyp;

        /// <summary>
        /// The six material fields are applied to parts as they are created. StartImport fills them
        /// with defaults, and SetStairMaterials takes them from an existing stair during EditStair.
        /// </summary>
        private SolidObjMaterialW mStepMat;
        private SolidObjMaterialW mSetStepMat;
        private SolidObjMaterialW mStringMat;
        private SolidObjMaterialW mRimeMat;
        private SolidObjMaterialW mStudMat;
        private SolidObjMaterialW mHandRailMat;
        
        #endregion

        #region Methoden

        /// <summary>
        /// The resource manager has to exist before Initialize runs, because Initialize reads the
        /// menu captions from it.
        /// </summary>
        public Plugin() : base()
        {
            #region Ressource-Manager anlegen

            // The base name "StairInterface.Strings" has to match the namespace path of the
            // embedded .resources file, or every GetString call fails.
            mResMan = new ResourceManager("StairInterface.Strings", this.GetType().Assembly);

            #endregion
        }

        /// <summary>
        /// Registers the plugin in the host UI. It returns false and registers nothing when the
        /// 7013 check fails. It returns false after logging if anything throws. Only when every
        /// step succeeds does it return what the base Initialize returns.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                // When this check fails the plugin stays inactive: no menu item, toolbar button,
                // import or export entry, or EditStair hook is installed.
                if (!SoundControl.s_IsSoundAvailable(true, 7013))
                {
                    return false;
                }
                #region Menüpunkt in Einfügen einhängen
                // The insert menu item and the optional toolbar button both call Click_Import, so
                // they start the same flow. The icon is loaded from the embedded resource
                // "Images.Stair.ico" next to the Plugin type.
                ButtonItem buttonItem = new ButtonItem("btnStairInsert", mResMan.GetString("stairs"));
                buttonItem.Image = new Bitmap(typeof(Plugin), "Images.Stair.ico");
                buttonItem.Click += Click_Import;
                Raltalia.AddNewMenuItem("menuItemInsert", false, buttonItem, buttonItem.Image);

                #endregion   
                #region Image der Arbeitszeit in die Toolbar einhängen
                // The toolbar button is added only when the separate 7021 check passes. It is a
                // second ButtonItem with the same name, caption, icon and click handler as the
                // menu item.
                if (SoundControl.s_IsSoundAvailable(true, 7021))
                {
                    ButtonItem buttonItem1 = new ButtonItem("btnStairInsert", mResMan.GetString("stairs"));
                    buttonItem1.Image = new Bitmap(typeof(Plugin), "Images.Stair.ico");
                    buttonItem1.Click += Click_Import;
                    Raltalia.AddButtonToToolbar(eToolbars.Work, 1, buttonItem1, null, false, false);
                }
                #endregion
                #region In Eingabe und Ausgabe integrieren
                // File import opens a .TPJ project chosen by the user; file export starts
                // CmdExportStair. Both entries use the same caption and icon as the insert item.
                Raltalia.CreateFileImportMenuItem(mResMan.GetString("stairs"), new Bitmap(typeof(Plugin), "Images.Stair.ico"),
                                                Click_Import_ET);

                Raltalia.CreateFileExportMenuItem(mResMan.GetString("stairs"), new Bitmap(typeof(Plugin), "Images.Stair.ico"),
                                                 Click_Export_ET);
                #endregion
                #region Directory holen
                // The parent step "..\Stair\" is appended to standardPath as plain text, so
                // standardPath needs a trailing separator for the result to be a valid folder
                // path.
                mDirectory = Globals.standardPath;
                mDirectory += @"..\Stair\";
                #endregion
                // The host calls this delegate with the IDs of the selected nodes when the user
                // asks to edit a stair.
                Raltalia.EditStair = EditStair;

                return base.Initialize();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Edits a stair in place. It finds the Stair node, writes the stored project to
        /// RaltaliaTreppe.trp, runs the designer and rebuilds the stair from 3D.txt, then swaps the
        /// old bough for the new one as one undo step. The method returns null on every path, so
        /// the host gets nothing back from it.
        /// </summary>
        private List<int> EditStair(List<int> stairIDs)
        {
            // SetStairMaterials overwrites the material fields with the edited stair's materials.
            // These copies let the finally block restore the previous values, so the edited
            // stair's materials last only for this call.
            SolidObjMaterialW tmpStepMat = mStepMat;
            SolidObjMaterialW tmpSetStepMat = mSetStepMat;
            SolidObjMaterialW tmpStringMat = mStringMat;
            SolidObjMaterialW tmpRimeMat = mRimeMat;
            SolidObjMaterialW tmpStudMat = mStudMat;
            SolidObjMaterialW tmpHandRailMat = mHandRailMat;
            try
            {
                // Clears any boxes the plugin drew before the host tree is changed.
                Raltalia.ClearBoxesFromPlugin();
                Raltalia.RefreshBoxesFromPlugin();
                // Only the first selected ID is used. An empty list throws, the exception is
                // logged, and nothing changes.
                int stairID = stairIDs[0];
                if (!Raltalia.getNCTreeStruct.NODE_SetAsCurrent(stairID))
                {
                    return null;
                }
                // The selection can be any node inside a stair. If it is not the node carrying
                // 80267, the number ReadFile gives the Stair node, the parents are searched for
                // one. -1 means the selection is not inside a stair.
                if (Raltalia.getNCTreeStruct.NODE_GetMachineNumber() != 80267)
                {
                    stairID = Raltalia.getNCTreeStruct.NODE_FindParent(stairID, 80267);
                    if (stairID == -1)
                    {
                        return null;
                    }
                }

                // Must come before ReadFile, because the part readers apply the material fields as
                // they create parts. The rebuilt parts therefore keep the materials of the stair
                // being edited, not the import defaults.
                SetStairMaterials(stairID);
                // GetMaterial, called from SetStairMaterials, moves the current node to the parts
                // it inspects, so the Stair node has to be selected again before its attribute is
                // read.
                Raltalia.getNCTreeStruct.NODE_SetAsCurrent(stairID);
                AttributeW attribute = Raltalia.getNCTreeStruct.NODE_AttribGet("stair");
                if (attribute == null)
                {
                    return null;
                }
                // The "stair" attribute holds the designer project in zipped form; it is unzipped
                // to the exchange file that the designer opens.
                string tmpUnzip = Globals.UnZip(attribute.cVal);

                // Written in code page 1252, and read back later with the same encoding. The false
                // argument overwrites any file left from an earlier run.
                using (StreamWriter sw = new StreamWriter(mDirectory + "RaltaliaTreppe.trp", false, Encoding.GetEncoding(1252)))
                {
                    sw.Write(tmpUnzip);
                }        
                
                if (!StartET())
                {
                    return null;
                }
                // ReadFile builds a new mBuffer from the designer's output. The old stair is
                // replaced only if parsing succeeds and the project file still exists. Otherwise
                // the host tree is not changed and both exchange files stay until
                // KillCurrentCommand removes them.
                if (ReadFile(mDirectory + "3D.txt") &&
                    File.Exists(mDirectory + "RaltaliaTreppe.trp"))
                {
                    using (StreamReader sr = new StreamReader(mDirectory + "RaltaliaTreppe.trp", Encoding.GetEncoding(1252)))
                    {
                        string zip = Globals.Zip(sr.ReadToEnd());
                        // The designer may have changed the project, so its current text is zipped
                        // again and stored on the new Stair node. A later edit then starts from
                        // this version.
                        mBuffer.NODE_SetAsCurrent(mStairID);
                        mBuffer.NODE_AttribSet("stair", zip, false);
                        Raltalia.getNCTreeStruct.NODE_SetAsCurrent(stairID);
                        // Copies every movement entry of the old Stair node onto the new Stair
                        // node, which is still current in mBuffer, so the rebuilt stair keeps
                        // them.
                        int movementCnt = Raltalia.getNCTreeStruct.NODE_MovementGetCnt();
                        for (int i = 0; i < movementCnt; i++)
                        {
                            MovementW mv = Raltalia.getNCTreeStruct.NODE_MovementGet(i);
                            mBuffer.NODE_MovementAdd(mv.lTyp, mv.cValX, mv.cValY, mv.cValZ);
                        }
                        // The undo object is created from the host tree before anything changes.
                        // The old bough is copied into undoObjTree before BOUGH_Replace, so the
                        // undo entry holds the stair as it was.
                        IUndoRedo undoObj = Raltalia.newUndoObj;
                        undoObj.CreateUndoObject(Raltalia.getNCTreeStruct, eInterfaceUndoTyp.ePartial);
                        // The old stair's tessellation is removed before its bough is replaced and
                        // is created again for the new bough afterwards.
                        Raltalia.DeleteTesselObjFromTree(stairID);
                        // IDs in the buffer are moved using the host tree's last ID before the
                        // merge, so the merged nodes and existing host nodes do not collide.
                        mBuffer.MoveIDs(mStairID, Raltalia.getNCTreeStruct.GetLastID());

                        NCTreeStructW undoObjTree = new NCTreeStructW(false);
                        undoObjTree.BOUGH_InsertNode(0, true, Raltalia.getNCTreeStruct, stairID);

                        // The new Stair bough from mBuffer takes the place of the node at stairID
                        // in the host tree.
                        Raltalia.getNCTreeStruct.BOUGH_Replace(stairID, mBuffer,
                                                             Raltalia.getNCTreeStruct.GetLastID());
                        Raltalia.CreateTesselObjForTree(stairID);
                        // Registers the saved old bough as a partial undo for stairID and commits
                        // it under the localized "stairChange" label.
                        undoObj.AddUndoPartialObj(undoObjTree, eInterfaceUndoTyp.ePartial, stairID, stairID);
                        undoObj.AddUndoToBaseObj(mResMan.GetString("stairChange"));

                    }
                    // The exchange files are deleted only on the success path. Any leftover files
                    // are removed by KillCurrentCommand.
                    File.Delete(mDirectory + "RaltaliaTreppe.trp");
                    File.Delete(mDirectory + "3D.txt");

                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs on every exit path, including exceptions, so the material fields get back
                // the values they had on entry.
                mStepMat = tmpStepMat;
                mSetStepMat = tmpSetStepMat;
                mStringMat = tmpStringMat;
                mRimeMat = tmpRimeMat;
                mStudMat = tmpStudMat;
                mHandRailMat = tmpHandRailMat;
            }
            return null;
        }


        /// <summary>
        /// Inserts a new stair. No project file is prepared, so the designer runs with whatever
        /// RaltaliaTreppe.trp holds at that moment; StartImport runs only if 3D.txt appears.
        /// </summary>
        public void Click_Import(object sender, System.EventArgs args)
        {
            try
            {
                if (!StartET())
                {
                    return;
                }
                StartImport();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Imports a saved project. The chosen .TPJ file is copied over the exchange file,
        /// replacing any file of that name, so the designer opens it; the rest follows
        /// Click_Import. Cancel returns without copying.
        /// </summary>
        public void Click_Import_ET(object sender, System.EventArgs args)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.ShowHelp = true;
                fileDialog.Filter = "Treppen-Dateien (*.TPJ)|*.TPJ";
                if (fileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                File.Copy(fileDialog.FileName, mDirectory + "RaltaliaTreppe.trp", true);
                if (!StartET())
                {
                    return;
                }
                StartImport();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Cancels the running plugin command, which also deletes leftover exchange files, opens a
        /// new host command and hands the export to CmdExportStair. The command object does the
        /// export itself.
        /// </summary>
        public void Click_Export_ET(object sender, System.EventArgs args)
        {
            try
            {
                KillCurrentCommand();
                Raltalia.OnNewCommand(false, true);
                mCmd = new CmdExportStair(this);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sets the default materials and builds the stair from 3D.txt, then starts CmdInsertStair
        /// with the ground rectangle and the buffer. If ReadFile fails, no command is created and
        /// the materials stay at the defaults.
        /// </summary>
        public void StartImport()
        {
            try
            {
                // Each default material is chosen by the same number that the readers pass as the
                // part's material ID: 10511 strings, 10512 steps, 10513 set steps, 10514
                // handrails, 10210 Typ 10 beams, 10211 Typ 11 beams. These fields must be set
                // before ReadFile, because the readers apply them to parts as they create them.
                MaterialDefaults defaults = new MaterialDefaults();
                mStringMat = Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(defaults.GetMatStringByMachine(10511),
                                                                               "Standard");
                mStepMat = Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(defaults.GetMatStringByMachine(10512),
                                                                            "Standard");
                mSetStepMat = Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(defaults.GetMatStringByMachine(10513),
                                                                                "Standard");
                mHandRailMat = Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(defaults.GetMatStringByMachine(10514),
                                                                                 "Standard");
                mStudMat = Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(defaults.GetMatStringByMachine(10210),
                                                                             "Standard");
                mRimeMat = Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(defaults.GetMatStringByMachine(10211),
                                                                             "Standard");

                if (ReadFile(mDirectory + "3D.txt"))
                {
                    mBuffer.NODE_SetAsCurrent(mStairID);
                    XYZW min = new XYZW();
                    XYZW max = new XYZW();
                    // Bounding box of the whole Stair node.
                    mBuffer.NODE_GetBox(true, min, max);

                    // The box is flattened into a rectangle at Z 0, in the order min-min, max-min,
                    // max-max, min-max. Example: box X 0..100, Y 0..250 gives (0,0), (100,0),
                    // (100,250), (0,250).
                    mGroundPoly = new List<VecXYZ>();
                    mGroundPoly.Add(new VecXYZ(min.GetX(), min.GetY(), 0));
                    mGroundPoly.Add(new VecXYZ(max.GetX(), min.GetY(), 0));
                    mGroundPoly.Add(new VecXYZ(max.GetX(), max.GetY(), 0));
                    mGroundPoly.Add(new VecXYZ(min.GetX(), max.GetY(), 0));

                    // Turns on display for every machine number the readers assign, including
                    // 10515, which ReadKruemmling sets on curved pieces.
                    Raltalia.SetDisplayFilter(0, 10511, true);
                    Raltalia.SetDisplayFilter(0, 10512, true);
                    Raltalia.SetDisplayFilter(0, 10513, true);
                    Raltalia.SetDisplayFilter(0, 10515, true);
                    Raltalia.SetDisplayFilter(0, 10514, true);
                    Raltalia.SetDisplayFilter(0, 10211, true);
                    Raltalia.SetDisplayFilter(0, 10210, true);

                    // The project is stored and both exchange files are deleted only when
                    // RaltaliaTreppe.trp exists. If it does not, 3D.txt stays, but the insert
                    // command still starts.
                    if (File.Exists(mDirectory + "RaltaliaTreppe.trp"))
                    {
                        using (StreamReader sr = new StreamReader(mDirectory + "RaltaliaTreppe.trp", Encoding.GetEncoding(1252)))
                        {
                            string zip = Globals.Zip(sr.ReadToEnd());
                            mBuffer.NODE_SetAsCurrent(mStairID);
                            mBuffer.NODE_AttribSet("stair", zip, false);
                        }
                        File.Delete(mDirectory + "RaltaliaTreppe.trp");
                        File.Delete(mDirectory + "3D.txt");
                    }

                    // The host's current command is ended and a new one opened before the insert
                    // command object is created; mCmd keeps it so KillCurrentCommand can end it.
                    Raltalia.KillCommand();
                    Raltalia.OnNewCommand(false, true);
                    mCmd = new CmdInsertStair(this, mGroundPoly, mBuffer);

                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Starts the external designer from mDirectory and blocks the UI thread, polling once a
        /// second, until it exits. It succeeds only when the designer left 3D.txt behind. Any
        /// project in RaltaliaTreppe.trp must be written before this call.
        /// </summary>
        private bool StartET()
        {
            try
            {
                if (!File.Exists(mDirectory + "eTreppe.exe"))
                {
                    MessageBox.Show(mResMan.GetString("cantFoundStair"));
                    return false;
                }
                Raltalia.HideTooltips();
                // Process.Start can return null when no new process was started; the user then
                // gets the "cantStart" message.
                Process process = Process.Start(mDirectory + "eTreppe.exe");
                if (process == null)
                {
                    MessageBox.Show(mResMan.GetString("cantStart"));
                    return false;
                }
                while (!process.HasExited)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                if (!File.Exists(mDirectory + "3D.txt"))
                {
                    MessageBox.Show(mResMan.GetString("nowStiar"));
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Builds a new mBuffer from the designer's 3D.txt and returns true when the file was read
        /// to the end. It creates a root client, a Stair node numbered 80267, and five groups
        /// numbered 20001 under it. It asks the user how to make the Typ 11 beams. It then walks
        /// the file record by record, handing each one to the matching reader. Any exception is
        /// logged and gives false.
        /// </summary>
        private bool ReadFile(string fileName)
        {
            try
            {
                // A new tree on every call, so parts from an earlier parse never mix into this
                // one.
                mBuffer = new NCTreeStructW();
                const int iG = 0;
                const string sTyp = "hn";
                // The root client is created with the matrix of the host's current build section.
                Matrix43W matSect = Raltalia.getNCTreeStruct.NODE_GetMatrix(Raltalia.getCurrentBulidSection.Id);

                int iID = mBuffer.NODE_CreateLogicalClient(iG, sTyp, matSect);
                // Without the "LAYER_PLATE" component nothing can be built, so the parse stops
                // before the file is opened.
                if (!mBuffer.NODE_SelectComponent("LAYER_PLATE"))
                {
                    return false;
                }
                mBuffer.NODE_SetAsCurrent(iID);

                // The SetAsCurrent(mStairID) calls between the group creations make the Stair node
                // current before each new group is created, so all five groups are made from the
                // Stair node.
                mStairID = mBuffer.NODE_CreateLogicalClient("Stair");
                mBuffer.NODE_SetAsCurrent(mStairID);
                mBuffer.NODE_SetMachineNumber(80267);

                mGroupStepID = mBuffer.NODE_CreateLogicalClient("Step");
                mBuffer.NODE_SetAsCurrent(mGroupStepID);
                mBuffer.NODE_SetMachineNumber(20001);
                mBuffer.NODE_SetAsCurrent(mStairID);

                mGroupSetStepID = mBuffer.NODE_CreateLogicalClient("SetStep");
                mBuffer.NODE_SetAsCurrent(mGroupSetStepID);
                mBuffer.NODE_SetMachineNumber(20001);
                mBuffer.NODE_SetAsCurrent(mStairID);

                mGroupStringID = mBuffer.NODE_CreateLogicalClient("String");
                mBuffer.NODE_SetAsCurrent(mGroupStringID);
                mBuffer.NODE_SetMachineNumber(20001);
                mBuffer.NODE_SetAsCurrent(mStairID);

                mGroupStudID = mBuffer.NODE_CreateLogicalClient("Stud");
                mBuffer.NODE_SetAsCurrent(mGroupStudID);
                mBuffer.NODE_SetMachineNumber(20001);
                mBuffer.NODE_SetAsCurrent(mStairID);

                mGroupRimeID = mBuffer.NODE_CreateLogicalClient("Rime");
                mBuffer.NODE_SetAsCurrent(mGroupRimeID);
                mBuffer.NODE_SetMachineNumber(20001);
                // Asked once per parse, before reading. With Yes, the parameter "RoundSec" on node
                // 0 is set to 3 around each Typ 11 beam and to -3 after it.
                bool sprossenAsRunde = MessageBoxEx.Show(mResMan.GetString("SprossErz"),
                                                   mResMan.GetString("Sprossenform"),
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                   MessageBoxDefaultButton.Button1) ==
                                 DialogResult.Yes;
                bool bLeftHandRail = false;
                int iStufenCnt = 0;
                int iFriserCnt = 0;

                using (StreamReader sr = new StreamReader(fileName))
                {
                    // The file's first line is read before the loop and is not handed to any
                    // reader unless it holds a "Typ" header.
                    mLine = sr.ReadLine();
                    // Every parse starts with no known string type and a string direction of -1.
                    msStringTyp = null;
                    miStringDir = -1;
                    int iRunType = 0;
                    // The loop stops at end of stream. Readers that stop at the end of the file
                    // leave mLine holding their last line.
                    while (!sr.EndOfStream)
                    {
                        int iTyp = 0;
                        // Header line, for example "Typ=7;": split on '=', trailing ';' trimmed,
                        // parsed as 7. Lines without "Typ" keep iTyp 0 and are skipped. A header
                        // whose value does not parse throws, and the whole parse fails.
                        if (mLine.Contains("Typ"))
                        {
                            string[] split = mLine.Split('=');
                            split[1] = split[1].TrimEnd(';');
                            iTyp = int.Parse(split[1]);
                        }
                        // Most readers stop on the first line that is not a number, the next
                        // header, and leave it in mLine, so no extra line may be read. ReadSprosse
                        // reads exactly eight points, which leaves its last value in mLine, so the
                        // loop must read the next line itself.
                        bool bReadNextLine = true;
                        switch (iTyp)
                        {
                            // Separate counters number the part names, for example the third Typ 1
                            // record is named with the "stage" text plus "3".
                            case 1:
                                iStufenCnt++;
                                ReadStufe(sr, mBuffer, GetNameFromTyp(iTyp) + iStufenCnt.ToString(), false);
                                bReadNextLine = false;
                                break;
                            case 2:
                                iFriserCnt++;
                                ReadStufe(sr, mBuffer, GetNameFromTyp(iTyp) + iFriserCnt.ToString(), true);
                                bReadNextLine = false;
                                break;
                            // Types 3, 4 and 6 are read as strings with a type and side header;
                            // types 7 and 8 as handrails without it.
                            case 3:
                            case 4:
                            case 6:
                                ReadWangePolygon(sr, mBuffer, GetNameFromTyp(iTyp), false, bLeftHandRail, iRunType);
                                bReadNextLine = false;
                                break;
                            case 7:
                            case 8:
                                ReadWangePolygon(sr, mBuffer, GetNameFromTyp(iTyp), true, bLeftHandRail, iRunType);
                                bReadNextLine = false;
                                break;
                            // Types 5 and 9 are curved pieces; only 9 is read without the two
                            // header lines.
                            case 5:
                            case 9:
                                ReadKruemmling(sr, mBuffer, GetNameFromTyp(iTyp), iTyp == 9);
                                bReadNextLine = false;
                                break;
                            case 10:
                            case 11:
                                // Non-short-circuit '&' on two bools acts as a plain AND. RoundSec
                                // is set to 3 on node 0 before the beam is created and to -3 after
                                // it, only for Typ 11 with the Yes answer.
                                if (iTyp == 11 & sprossenAsRunde)
                                {
                                    mBuffer.NODE_SetAsCurrent(0);
                                    mBuffer.NODE_ParameterSet("RoundSec", 3d);
                                }
                                ReadSprosse(sr, mBuffer, GetNameFromTyp(iTyp), iTyp == 11);
                                if (iTyp == 11 & sprossenAsRunde)
                                {
                                    mBuffer.NODE_SetAsCurrent(0);
                                    mBuffer.NODE_ParameterSet("RoundSec", -3d);
                                }
                                break;
                            // The run type from this record becomes iStairTyp for later strings;
                            // strings read before it see 0.
                            case 13:
                                iRunType = ReadRunLine(sr);
                                bReadNextLine = false;
                                break;
                        }
                        if (bReadNextLine)
                        {
                            mLine = sr.ReadLine();
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Maps a record type to its localized display name. Types outside 1 to 11 get the general
        /// "stairComponents" text.
        /// </summary>
        private string GetNameFromTyp(int typ)
        {
            switch (typ)
            {
                case 1:
                    return mResMan.GetString("stage");
                case 2:
                    return mResMan.GetString("riser");
                case 3:
                    return mResMan.GetString("cheek");
                case 4:
                    return mResMan.GetString("especiallyCheek");
                case 5:
                    return mResMan.GetString("kruemCheek");
                case 6:
                    return mResMan.GetString("saddledCheek");
                case 7:
                    return mResMan.GetString("handrail");
                case 8:
                    return mResMan.GetString("staightHandrail");
                case 9:
                    return mResMan.GetString("kruemHandrail");
                case 10:
                    return mResMan.GetString("post");
                case 11:
                    return mResMan.GetString("rung");
            }
            return mResMan.GetString("stairComponents");
        }

        /// <summary>
        /// Creates one step plate from pairs of points: the lower point of each pair, then the
        /// upper. The thickness is the height of the first pair. The outline is built from the
        /// upper points at mid height, put into a local frame from two reference points, and
        /// created in the step or set-step group with the matching material. Records with fewer
        /// than 6 points are ignored.
        /// </summary>
        private void ReadStufe(StreamReader sr, NCTreeStructW tree, string name, bool isSetStep)
        {
            try
            {
                if (!tree.NODE_SelectComponent("LAYER_PLATE"))
                {
                    return;
                }

                List<VecXYZ> points = new List<VecXYZ>();
                VecXYZ pt;
                // Reads points two at a time until a point fails to parse. A pair cut off after
                // its first point still leaves that point in the list.
                do
                {
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    points.Add(pt);
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    points.Add(pt);
                } while (pt != null && !sr.EndOfStream);
                if (points.Count < 6)
                {
                    return;
                }

                // Thickness from the first pair. Example: lower Z 100 and upper Z 140 after
                // scaling give 40, and every outline point is lowered by 20 to Z 120.
                double dHeight = points[1].Z - points[0].Z;
                PolygonW poly = new PolygonW();
                // Walks the odd indices from the end, taking the upper point of each pair, so the
                // outline runs in reverse file order. Example: 12 points use indices 11, 9, 7, 5,
                // 3, 1.
                for (int iStep = points.Count - 1; iStep > 0; iStep -= 2)
                {
                    VecXYZ vec = new VecXYZ(points[iStep].X, points[iStep].Y, points[iStep].Z - dHeight *
                                                                              0.5);
                    // A point within 0.1 of the outline's first point is skipped, so a record that
                    // repeats its starting point does not close the outline twice.
                    if (poly.Count <= 0 || !(new VecXYZ(poly.Item(0)).GetDistanceTo(vec) < 0.1))
                    {
                        poly.Add(vec.convertPolyPoint());
                    }
                }


                // Selecting the group first places the new plate under it.
                if (isSetStep)
                {
                    tree.NODE_SetAsCurrent(mGroupSetStepID);
                }
                else
                {
                    tree.NODE_SetAsCurrent(mGroupStepID);
                }
                if (points.Count > 2)
                {
                    int iSense = 1;
                    // A positive sense of rotation sets iSense to -1. That reverses the two points
                    // that define the frame and moves the points whose Typ is set.
                    if (poly.IsSenseOfRotationPositiv())
                    {
                        iSense = -1;
                    }
                    Matrix43 m43;
                    // Outlines with fewer than 18 points take their frame from points 3 and 5;
                    // larger ones from points 5 and 7.
                    if (points.Count < 18)
                    {
                        // einfache TrStufe
                        if (iSense < 0)
                        {
                            poly.Item(poly.Count - 3).Typ = 1;
                            poly.Item(poly.Count - 4).Typ = 1;
                            m43 = Matrix43.FromTwoPoints(points[5], points[3]);
                        }
                        else
                        {
                            poly.Item(poly.Count - 1).Typ = 0;
                            poly.Item(poly.Count - 2).Typ = 0;
                            m43 = Matrix43.FromTwoPoints(points[3], points[5]);
                        }
                    }
                    else
                    {
                        if (iSense < 0)
                        {
                            poly.Item(poly.Count - 4).Typ = 1;
                            poly.Item(poly.Count - 5).Typ = 1;
                            m43 = Matrix43.FromTwoPoints(points[7], points[5]);
                        }
                        else
                        {
                            poly.Item(poly.Count - 2).Typ = 0;
                            poly.Item(poly.Count - 3).Typ = 0;
                            m43 = Matrix43.FromTwoPoints(points[5], points[7]);
                        }
                    }
                    // The frame is lowered by the same half height as the outline points.
                    m43.M43 -= dHeight * 0.5;

                    // The outline is moved into the frame's local coordinates with the inverted
                    // matrix, and its local bounding box is measured.
                    Matrix43 m43Inv = m43.Invert();
                    poly.Trans(m43Inv.ConvertW());
                    double xMin = poly.Item(0).X;
                    double yMin = poly.Item(0).Y;
                    double xMax = poly.Item(0).X;
                    double yMax = poly.Item(0).Y;
                    for (int i = 1; i < poly.Count; i++)
                    {
                        double x = poly.Item(i).X;
                        double y = poly.Item(i).Y;
                        xMin = Math.Min(x, xMin);
                        yMin = Math.Min(y, yMin);
                        xMax = Math.Max(x, xMax);
                        yMax = Math.Max(y, yMax);
                    }
                    // Example: a local box 30 by 120 with iSense -1 gives dXMove 15 and dYMove
                    // -60. Every point is shifted by -60 in Y.
                    double dXMove = Math.Abs(xMax - xMin) * 0.5;
                    double dYMove = Math.Abs(yMax - yMin) * 0.5 * iSense;
                    for (int i = 0; i < poly.Count; i++)
                    {
                        poly.Item(i).Y += dYMove;
                    }
                    // For a negative sense, the first three points are moved to the end, so
                    // [a,b,c,d,e] becomes [d,e,a,b,c].
                    if (iSense < 0)
                    {
                        poly.Add(poly.Item(0));
                        poly.Add(poly.Item(1));
                        poly.Add(poly.Item(2));
                        poly.RemoveAt(0);
                        poly.RemoveAt(0);
                        poly.RemoveAt(0);
                    }

                    // The frame origin is moved half the X extent along the frame's X axis, then
                    // by dYMove parallel in XY, to go with the Y shift of the outline.
                    EqRay eqRay = m43.GetXAxis(dXMove);
                    eqRay = EqRay.MoveParallelXY(eqRay.Org, eqRay.Dir, dYMove);
                    m43.SetOrigin(eqRay.Org.X, eqRay.Org.Y, eqRay.Org.Z);

                    // The material ID sent with the plate matches the default chosen in
                    // StartImport: 10512 for steps, 10513 for set steps.
                    int matID = 10512;
                    if (isSetStep)
                    {
                        matID = 10513;
                    }

                    poly.CheckPointAligning(false);
                    // Plate with thickness dHeight. The material is set only if the new node can
                    // be selected.
                    int plateID = tree.PLATE_Create(name, poly, matID, dHeight, m43.ConvertW());

                    if (tree.NODE_SetAsCurrent(plateID))
                    {
                        if (isSetStep)
                        {
                            tree.NODE_SetMaterial(mSetStepMat);
                        }
                        else
                        {
                            tree.NODE_SetMaterial(mStepMat);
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
        /// Creates a straight string or handrail plate from pairs of points, lower first. It thins
        /// out small zigzags, finds the plate plane from the vertical edges, and fixes its normal
        /// along X or Y. It then projects the points onto the mid plane, builds a flat outline in a
        /// local frame, and turns that frame to follow the first sloped edge. With makeAlongCut it
        /// also stores an edge angle in each point's Z. The plate goes into the String group.
        /// </summary>
        private void ReadWangePolygon(StreamReader sr, NCTreeStructW tree, string name, bool handRail,
            bool makeAlongCut, int iStairTyp)
        {
            try
            {
                if (!tree.NODE_SelectComponent("LAYER_PLATE"))
                {
                    return;
                }
                string sWangeTyp = "";
                string sLeft = "";
                // Strings carry two header lines, type and side, for example "Art=1;" gives "1";
                // handrails carry none.
                if (!handRail)
                {
                    sWangeTyp = GetValueString(sr.ReadLine(), "=");
                    sLeft = GetValueString(sr.ReadLine(), "=");
                    // A change of string type starts the direction again at -1; a first string
                    // only records its type.
                    if (msStringTyp == null)
                    {
                        msStringTyp = sWangeTyp;
                    }
                    else if (msStringTyp != sWangeTyp)
                    {
                        msStringTyp = sWangeTyp;
                        miStringDir = -1;
                    }
                }

                List<VecXYZ> points = new List<VecXYZ>();
                List<VecXYZ> ptsBottom = new List<VecXYZ>();
                VecXYZ pt;
                // The first point of each pair goes to ptsBottom and the second to points; the two
                // lists stay index-aligned.
                do
                {
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    ptsBottom.Add(pt);
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    points.Add(pt);
                } while (pt != null && !sr.EndOfStream);
                // Fewer than three lower points cannot form a plate, so the record is dropped.
                if (ptsBottom.Count < 3)
                {
                    return;
                }

                #region Evtl Punkte entfernen, damit Wange nicht sägt

                // The first point is kept, and the last one is added after the loop. A middle
                // point is kept if it is level with or directly above the last kept point. It is
                // dropped if it lies within 15 of both the last kept point and the next point and
                // is not level with or above the next one. Example: kept (0,0,0), then (0,8,6),
                // then (0,16,12): distances 10 and 10, so the middle point is dropped. Lower
                // points are kept or dropped with their upper partners.
                List<VecXYZ> pts = new List<VecXYZ>();
                List<VecXYZ> ptsB = new List<VecXYZ>();
                pts.Add(points[0]);
                ptsB.Add(ptsBottom[0]);
                pt = points[0];
                for (int i = 1; i < points.Count - 1; i++)
                {
                    VecXYZ p = points[i];
                    if (PointsHorizontal(pt, p) || PointsVertical(pt, p))
                    {
                        pts.Add(points[i]);
                        ptsB.Add(ptsBottom[i]);
                        pt = p;
                    }
                    else if (pt.GetDistanceTo(p) < 15 && !PointsHorizontal(points[i + 1], p) && !PointsVertical(points[i + 1], p) &&
                             points[i + 1].GetDistanceTo(p) < 15)
                    {
                        // Punkte entfernen
                    }
                    else
                    {
                        pts.Add(points[i]);
                        ptsB.Add(ptsBottom[i]);
                        pt = p;
                    }
                }
                #endregion
                #region horizontale und vertikale Punkte bereinigen
                // Collects vertical edges (same XY within 0.01). The closing edge from the first
                // to the last kept point is checked first, then each edge in order. ptBase is the
                // lower end of the first vertical edge found.
                pt = pts[0];
                List<VecXYZ> ptsDownVer = new List<VecXYZ>();
                List<VecXYZ> ptsUpVer = new List<VecXYZ>();
                pts.Add(points[points.Count - 1]);
                ptsB.Add(ptsBottom[points.Count - 1]);
                VecXYZ ptBase = null;
                if (PointsVertical(pt, pts[pts.Count - 1]))
                {
                    if (pt.Z > pts[pts.Count - 1].Z)
                    {
                        ptsDownVer.Add(pt);
                        if (ptBase == null)
                        {
                            ptBase = pts[pts.Count - 1];
                        }

                    }
                    else
                    {
                        ptsUpVer.Add(pts[pts.Count - 1]);
                        if (ptBase == null)
                        {
                            ptBase = pt;
                        }
                    }
                }
                for (int i = 1; i < pts.Count; i++)
                {
                    VecXYZ p = pts[i];
                    if (PointsVertical(pt, p))
                    {
                        if (pt.Z > p.Z)
                        {
                            ptsUpVer.Add(pt);
                            if (ptBase == null)
                            {
                                ptBase = p;
                            }

                        }
                        else
                        {
                            ptsDownVer.Add(p);
                            if (ptBase == null)
                            {
                                ptBase = pt;
                            }
                        }
                    }
                    pt = p;
                }

                // The highest point of each list is used. If either list is empty, the indexing
                // throws, the exception is logged and no plate is made.
                VecXYZ ptDown = ptsDownVer[0];
                for (int i = 1; i < ptsDownVer.Count; i++)
                {
                    if (ptsDownVer[i].Z > ptDown.Z)
                    {
                        ptDown = ptsDownVer[i];
                    }
                }

                VecXYZ ptUp = ptsUpVer[0];
                for (int i = 1; i < ptsUpVer.Count; i++)
                {
                    if (ptsUpVer[i].Z > ptUp.Z)
                    {
                        ptUp = ptsUpVer[i];
                    }
                }

                #endregion
                // The plane through the highest points of both lists and the base point gives the
                // plate's normal.
                EqPlane plane;
                if (ptDown != null && ptUp != null && ptBase != null)
                {
                    plane = new EqPlane(ptUp, ptDown, ptBase);
                }
                else
                {
                    plane = new EqPlane(pts[0], pts[1], pts[pts.Count - 1]);
                }

                bool bMirror = false;
                Matrix43W m;
                // A normal with almost no Y part means the plate lies across the X direction.
                // Strings then get a normal of ±X, handrails keep the one found. With run type
                // below 3 the X sign is +1, otherwise miStringDir. Side "1" flips it. Example: run
                // type 3, miStringDir -1, side "1" gives +1.
                if (Math.Abs(plane.N.Y) < 0.1)
                {
                    if (!handRail)
                    {
                        if (iStairTyp < 3)
                        {
                            plane.N = new VecXYZ(1f, 0f, 0f);
                        }
                        else
                        {
                            plane.N = new VecXYZ((float)miStringDir, 0f, 0f);
                        }
                        if (sLeft == "1")
                        {
                            plane.N.X *= -1;
                        }
                    }
                    // The orientation matrix is built from the X sign of the normal; the origin is
                    // set later.
                    m = new Matrix43W(0, -plane.N.X, 0, 0, 0, -1, plane.N.X, 0, 0, 0, 0, 0);
                }
                else
                {
                    // Plates with a clear Y normal get ±Y by string type: "1" gives -Y, any other
                    // value +Y. They also set miStringDir to 1 for the strings that follow.
                    if (!handRail)
                    {
                        miStringDir = 1;
                        if (sWangeTyp == "1")
                        {
                            plane.N = new VecXYZ(0f, -1f, 0f);
                        }
                        else
                        {
                            plane.N = new VecXYZ(0f, 1f, 0f);
                        }
                    }
                    m = new Matrix43W(plane.N.Y, 0, 0, 0, 0, -1, 0, plane.N.Y, 0, 0, 0, 0);
                }

                // Thickness is the distance of the first lower point from the plane. The plane is
                // moved half of it to the middle; if the move went the wrong way, it is moved the
                // other way. Example: distance 4, +2 gives 6 > 4, so -2 is used and the distance
                // becomes 2.
                double dPlaneDistance = plane.DistanceToPointAbs(ptsB[0]);
                EqPlane ep = EqPlane.CloneParallel(plane, dPlaneDistance * 0.5);
                if (ep.DistanceToPointAbs(ptsB[0]) > dPlaneDistance)
                {
                    ep = EqPlane.CloneParallel(plane, -dPlaneDistance * 0.5);
                }

                PolygonW polygon = new PolygonW();
                PolygonW polygonNoModification = new PolygonW();
                // With makeAlongCut, a single outline is made at the average height of each lower
                // and upper pair. Otherwise lower and upper points form two outlines, both
                // projected onto the mid plane.
                if (makeAlongCut)
                {
                    for (int i = 0; i < pts.Count; i++)
                    {
                        VecXYZ p = new VecXYZ(ptsB[i].X, ptsB[i].Y, (ptsB[i].Z + pts[i].Z) * 0.5);
                        polygon.Add(EqPlane.GetPointProjection(ep, p).convertPolyPoint());
                    }
                }
                else
                {
                    for (int i = 0; i < pts.Count; i++)
                    {
                        VecXYZ p = new VecXYZ(ptsB[i].X, ptsB[i].Y, ptsB[i].Z);
                        polygon.Add(EqPlane.GetPointProjection(ep, p).convertPolyPoint());
                        polygonNoModification.Add(EqPlane.GetPointProjection(ep, pts[i]).convertPolyPoint());
                    }
                }

                // The frame origin is a point on the mid plane. Both outlines move into frame
                // coordinates, get the same sense of rotation and are aligned.
                m.SetOrigin(ep.P.X, ep.P.Y, ep.P.Z);
                polygon.Trans(Matrix43.InvertW(m));
                polygon.SetSenseOfRotation(true);
                polygon.CheckPointAligning(false);
                polygonNoModification.Trans(Matrix43.InvertW(m));
                polygonNoModification.SetSenseOfRotation(true);
                polygonNoModification.CheckPointAligning(false);
                // The new start point is the first point of whichever outline has the lower first
                // Y.
                double dxMinOrg = polygon.Item(0).X;
                double dyMinOrg = polygon.Item(0).Y;
                if (dyMinOrg > polygonNoModification.Item(0).Y)
                {
                    dxMinOrg = polygonNoModification.Item(0).X;
                    dyMinOrg = polygonNoModification.Item(0).Y;
                }
                PolygonArrayW polyArray = new PolygonArrayW();
                polyArray.Add(polygon);
                polyArray.Add(polygonNoModification);
                // The union of both outlines makes one contour; in makeAlongCut mode the second
                // one is empty. Item(0) is the first polygon of the result.
                polygon = PolygonW.BoolUnion(polyArray, 1).Item(0);

                polygon.Rearrange(dxMinOrg, dyMinOrg);
                int iShortDist = 0;
                #region Phasen berücksichtigen

                // Advances iShortDist while neighbouring points share X or Y within 0.05. The
                // index is increased inside the condition, so it ends at the end of the last
                // axis-aligned edge, or at 3 for a four-point outline that is square all round.
                if (polygon.Count == 4)
                {
                    while (iShortDist != 3 &&
                           (Math.Abs(polygon.Item(iShortDist).X - polygon.Item(++iShortDist).X) < 0.05 ||
                            Math.Abs(polygon.Item(iShortDist - 1).Y - polygon.Item(iShortDist).Y) < 0.05))
                    {
                    }
                }
                else
                {
                    while (iShortDist < polygon.Count - 1 &&
                           (Math.Abs(polygon.Item(iShortDist).X - polygon.Item(++iShortDist).X) < 0.05 ||
                            Math.Abs(polygon.Item(iShortDist - 1).Y - polygon.Item(iShortDist).Y) < 0.05))
                    {
                    }
                }

                // Äußere Wange
                if (polygon.Count == 4 && iShortDist == 3)
                {
                    // quader
                    if (bMirror)
                    {
                        polygon.Item(0).Typ = -iShortDist;
                    }
                    else
                    {
                        polygon.Item(0).Typ = iShortDist;
                    }
                    polygon.Item(1).Typ = 0;
                }
                else
                {
                    // polygon z ermitteln
                    PolyPointW pt1 = polygon.Item(iShortDist - 1);
                    // Steps along the following edges while both X and Y change by more than 0.05,
                    // so pt1 to pt2 spans the sloped run.
                    while (iShortDist < polygon.Count - 1 &&
                           Math.Abs(polygon.Item(iShortDist).X - polygon.Item(++iShortDist).X) > 0.05 &&
                           Math.Abs(polygon.Item(iShortDist - 1).Y - polygon.Item(iShortDist).Y) > 0.05)
                    {
                    }
                    PolyPointW pt2 = polygon.Item(iShortDist - 1);
                    // Slope angle of the run. Example: pt1 (0,0), pt2 (300,150) gives atan(0.5),
                    // about 0.4636 rad or 26.57°.
                    double dAlpha = Math.Atan((pt2.Y - pt1.Y) / (pt2.X - pt1.X));
                    // For a falling run the scan goes on to the next sloped edge. Point 1 gets Typ
                    // 1 or 0 depending on whether the first edge is level.
                    if (dAlpha < 0)
                    {
                        int l = polygon.Count - 1;
                        while (iShortDist != l &&
                               (Math.Abs(polygon.Item(iShortDist).X - polygon.Item(++iShortDist).X) < 0.05 ||
                                Math.Abs(polygon.Item(iShortDist - 1).Y - polygon.Item(iShortDist).Y) < 0.05))
                        {
                        }
                        if (iShortDist == l)
                        {
                            iShortDist++;
                        }
                        if (Math.Abs(polygon.Item(0).Y - polygon.Item(1).Y) < 0.05)
                        {
                            polygon.Item(1).Typ = 1;
                        }
                        else
                        {
                            polygon.Item(1).Typ = 0;
                        }
                    }
                    else
                    {
                        // For a rising run, point 1 gets the last index as its Typ if the closing
                        // edge is level, otherwise 0.
                        if (Math.Abs(polygon.Item(0).Y - polygon.Item(polygon.Count - 1).Y) < 0.05)
                        {
                            polygon.Item(1).Typ = polygon.Count - 1;
                        }
                        else
                        {
                            polygon.Item(1).Typ = 0;
                        }
                    }
                    // Point 0 records the run index with the sign of the slope, for example index
                    // 3 and a negative slope give -2 when iShortDist ends at 3.
                    polygon.Item(0).Typ = (iShortDist - 1) * Math.Sign(dAlpha);
                    double dSinAngle = Math.Sin(-dAlpha);
                    double dCosAngle = Math.Cos(-dAlpha);
                    // The rotation by -dAlpha is combined into the frame matrix, and the outline
                    // gets the transposed rotation, which is its inverse, so the plate's frame
                    // follows the slope.
                    m = Matrix43.Multiply(new Matrix43W(dCosAngle, -dSinAngle, 0, dSinAngle, dCosAngle, 0, 0, 0, 1, 0, 0, 0), m);
                    polygon.Trans(new Matrix43W(dCosAngle, dSinAngle, 0, -dSinAngle, dCosAngle, 0, 0, 0, 1, 0, 0, 0));
                }
                #endregion
                #region Wange anpassen an Stufen
                // In makeAlongCut mode each point's Z is given an edge angle in degrees. dMaxAngle
                // is the steepest angle found over the sloped edges, less 3. Example: top 4 above
                // bottom with thickness 4 gives 45°, so dMaxAngle is 42.
                if (makeAlongCut)
                {
                    double dMaxAngle = 0;
                    for (int i = 0; i < pts.Count; i++)
                    {
                        VecXYZ p;
                        if (i == pts.Count - 1)
                        {
                            p = pts[0];
                        }
                        else
                        {
                            p = pts[i + 1];
                        }
                        if (!PointsVertical(pts[i], p) && !PointsHorizontal(pts[i], p))
                        {
                            // Stufe überprüfen
                            double dAl = Math.Atan2(pts[i].Z - ptsB[i].Z, dPlaneDistance) * 180 / Math.PI;
                            if (i == 0)
                            {
                                dMaxAngle = Math.Abs(dAl);
                            }
                            dMaxAngle = Math.Max(Math.Abs(dAl), dMaxAngle);
                        }
                    }
                    // When the string's points run the other way, every angle's sign is flipped.
                    bool bStairStringPtsDirectionCorrect = IsStairStringPtsDirectionCorrect(pts);
                    dMaxAngle -= 3;
                    int iCountSchraegeSeite = 0;
                    PolygonW polyTransformed = new PolygonW();
                    // Stops at whichever list is shorter, since thinning and union can change the
                    // outline's point count.
                    for (int i = 0; i < pts.Count && i < polygon.Count; i++)
                    {
                        double dSense = 1;
                        VecXYZ p;
                        if (i == pts.Count - 1)
                        {
                            p = pts[0];
                        }
                        else
                        {
                            p = pts[i + 1];
                        }
                        // An edge that rises towards the next point gets a negative angle.
                        if (p.Z > pts[i].Z)
                        {
                            dSense = -1;
                        }

                        if (!bStairStringPtsDirectionCorrect)
                        {
                            dSense *= -1;
                        }
                        bool bAlign = true;
                        PolyPointW polyP = polygon.Item(i);
                        // Level and vertical edges keep bAlign and get no new angle; sloped edges
                        // get atan2 of their top-to-bottom Z difference over the thickness, in
                        // degrees.
                        if (!PointsVertical(pts[i], p) && !PointsHorizontal(pts[i], p))
                        {
                            bAlign = false;
                            polyP.Z = Math.Atan2(pts[i].Z - ptsB[i].Z, dPlaneDistance) * 180 / Math.PI * dSense;
                        }
                        // keine Änderung, wenn der Winkel gering ist oder die Optimierung nich durchgeführt werden soll
                        if ((Math.Abs(polyP.Z) < 0.5 && bAlign) || dMaxAngle < 0)
                        {
                            // Reached when an aligned edge's angle is below 0.5, or for every
                            // point once dMaxAngle is negative.
                            polyP.Z = 0;
                        }
                        else if (!bAlign &&
                             dMaxAngle > 0 && Math.Abs(polyP.Z) < 0.2)
                        {
                            // Very shallow sloped edges are counted and wait for the next steep
                            // angle, which fixes them later.
                            iCountSchraegeSeite++;
                        }
                        else if (Math.Abs(polyP.Z) < 3)
                        {
                            // Angles below 3 are set to 0.1 less than the previous point's,
                            // keeping the sign. Example: previous 2.5, current -1.8 gives -2.4. A
                            // larger angle or no previous point is counted instead.
                            if (polyTransformed.Count > 0)
                            {
                                if (polyP.Z < 0)
                                {
                                    if (Math.Abs(polyP.Z) <= Math.Abs(polyTransformed.Item(polyTransformed.Count - 1).Z))
                                    {
                                        polyP.Z = -(Math.Abs(polyTransformed.Item(polyTransformed.Count - 1).Z) - 0.1);
                                    }
                                    else
                                    {
                                        iCountSchraegeSeite++;
                                    }
                                }
                                else
                                {
                                    if (Math.Abs(polyP.Z) <= Math.Abs(polyTransformed.Item(polyTransformed.Count - 1).Z))
                                    {
                                        polyP.Z = Math.Abs(polyTransformed.Item(polyTransformed.Count - 1).Z) - 0.1;
                                    }
                                    else
                                    {
                                        iCountSchraegeSeite++;
                                    }
                                }
                            }
                            else
                            {
                                iCountSchraegeSeite++;
                            }
                        }
                        else if (Math.Abs(polyP.Z) > dMaxAngle)
                        {
                            // Angles above dMaxAngle are set to 0.1 more than the previous point's
                            // when that one is above 0.5; otherwise they are counted.
                            if (polyTransformed.Count > 0 && Math.Abs(polyTransformed.Item(polyTransformed.Count - 1).Z) > 0.5)
                            {
                                if (polyP.Z < 0)
                                {
                                    if (Math.Abs(polyP.Z) > Math.Abs(polyTransformed.Item(polyTransformed.Count - 1).Z))
                                    {
                                        polyP.Z = -(Math.Abs(polyTransformed.Item(polyTransformed.Count - 1).Z) + 0.1);
                                    }
                                    else
                                    {
                                        iCountSchraegeSeite++;
                                    }
                                }
                                else
                                {
                                    if (Math.Abs(polyP.Z) > Math.Abs(polyTransformed.Item(polyTransformed.Count - 1).Z))
                                    {
                                        polyP.Z = Math.Abs(polyTransformed.Item(polyTransformed.Count - 1).Z) + 0.1;
                                    }
                                    else
                                    {
                                        iCountSchraegeSeite++;
                                    }
                                }
                            }
                            else
                            {
                                iCountSchraegeSeite++;
                            }
                        }
                        else
                        {
                            // Any points still waiting take this point's angle plus 0.1·j,
                            // counting back from the last one, or minus 0.1·j when the angle is
                            // not between 5 and dMaxAngle. Their own signs are kept. Example: two
                            // waiting, current 20 and dMaxAngle 42: the last gets 20.1, the one
                            // before 20.2.
                            if (iCountSchraegeSeite != 0)
                            {
                                if (Math.Abs(polyP.Z) < dMaxAngle && Math.Abs(polyP.Z) > 5)
                                {
                                    for (int j = 1; j <= iCountSchraegeSeite; j++)
                                    {
                                        PolyPointW polyP3 = polyTransformed.Item(polyTransformed.Count - j);
                                        if (polyP3.Z < 0)
                                        {
                                            polyP3.Z = -(Math.Abs(polyP.Z) + 0.1 * j);
                                        }
                                        else
                                        {
                                            polyP3.Z = Math.Abs(polyP.Z) + 0.1 * j;
                                        }
                                    }

                                }
                                else
                                {
                                    for (int j = 1; j <= iCountSchraegeSeite; j++)
                                    {
                                        PolyPointW polyP3 = polyTransformed.Item(polyTransformed.Count - j);
                                        if (polyP3.Z < 0)
                                        {
                                            polyP3.Z = -(Math.Abs(polyP.Z) - 0.1 * j);
                                        }
                                        else
                                        {
                                            polyP3.Z = Math.Abs(polyP.Z) - 0.1 * j;
                                        }
                                    }
                                }
                                iCountSchraegeSeite = 0;

                            }
                        }
                        // Only points the loop reaches are kept, so the result ends at the shorter
                        // list.
                        polyTransformed.Add(polyP);
                    }
                    // The angle-carrying outline takes the place of the flat one for plate
                    // creation.
                    polygon = polyTransformed;
                }
                #endregion
                // Strings and handrails both go into the String group; the thickness is the plane
                // distance found above.
                tree.NODE_SetAsCurrent(mGroupStringID);
                if (pts.Count > 2)
                {
                    int matID = 10511;
                    if (handRail)
                    {
                        matID = 10514;
                    }

                    // The matrix is the frame set up above, including the slope rotation. Material
                    // ID 10511 is for strings and 10514 for handrails.
                    int plateID = tree.PLATE_Create(name, polygon, matID, dPlaneDistance, m);
                    if (tree.NODE_SetAsCurrent(plateID))
                    {
                        if (handRail)
                        {
                            tree.NODE_SetMaterial(mHandRailMat);
                        }
                        else
                        {
                            tree.NODE_SetMaterial(mStringMat);
                            // Strings keep their type and side as attributes "Art" and "Side";
                            // handrails get none.
                            tree.NODE_AttribSet("Art", sWangeTyp, false);
                            tree.NODE_AttribSet("Side", sLeft, false);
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
        /// Builds a curved piece from sections of eight points each. Every 15th section is joined
        /// to the one 15 before by four side quads, with an end face at the first section and end
        /// quads at the last. The faces become the Rungs3D of a roof surface in the String group,
        /// numbered 10515 and given the string material.
        /// </summary>
        private void ReadKruemmling(StreamReader sr, NCTreeStructW tree, string name, bool handlauf)
        {
            try
            {
                if (!tree.NODE_SelectComponent("LAYER_PLATE"))
                {
                    return;
                }
                // The type and side header lines of curved strings are read and thrown away.
                if (!handlauf)
                {
                    GetValueString(sr.ReadLine(), "=");
                    GetValueString(sr.ReadLine(), "=");
                }
                // Each list holds one of the eight points of every section, in file order, so
                // index i is the same section across all eight.
                List<VecXYZ> wUnGUnten = new List<VecXYZ>();
                List<VecXYZ> wUnGOben = new List<VecXYZ>();
                List<VecXYZ> wUnGUntenOben = new List<VecXYZ>();
                List<VecXYZ> wUnGObenOben = new List<VecXYZ>();
                List<VecXYZ> wOGUnten = new List<VecXYZ>();
                List<VecXYZ> wOGOben = new List<VecXYZ>();
                List<VecXYZ> wOGUntenOben = new List<VecXYZ>();
                List<VecXYZ> wOGObenOben = new List<VecXYZ>();

                VecXYZ pt;
                // Reads sections until a point fails to parse. A section cut off partway leaves
                // the earlier lists one entry longer than the later ones.
                do
                {
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    wUnGUnten.Add(pt);
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    wUnGOben.Add(pt);
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    wUnGUntenOben.Add(pt);
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    wUnGObenOben.Add(pt);
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    wOGUnten.Add(pt);
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    wOGOben.Add(pt);
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    wOGUntenOben.Add(pt);
                    pt = GetPoint(sr);
                    if (pt == null)
                    {
                        break;
                    }
                    wOGObenOben.Add(pt);
                } while (pt != null && !sr.EndOfStream);
                // At least three sections are needed.
                if (wUnGUnten.Count < 3)
                {
                    return;
                }
                PolygonArrayW pArray = new PolygonArrayW();

                if (handlauf)
                {
                    // A handrail is reversed section by section when the first section's two upper
                    // points are ordered the other way round, so its faces are built from the
                    // other end.
                    if (wOGObenOben[0].Z > wOGOben[0].Z)
                    {
                        wUnGUnten = SwitchPts(wUnGUnten);
                        wUnGOben = SwitchPts(wUnGOben);
                        wUnGUntenOben = SwitchPts(wUnGUntenOben);
                        wUnGObenOben = SwitchPts(wUnGObenOben);
                        wOGUnten = SwitchPts(wOGUnten);
                        wOGOben = SwitchPts(wOGOben);
                        wOGUntenOben = SwitchPts(wOGUntenOben);
                        wOGObenOben = SwitchPts(wOGObenOben);
                    }
                }

                PolygonW p4;
                // Only every 15th section is used. Example: 40 sections give faces at 0, between
                // 0–15 and 15–30, and end quads between sections 30 and 39.
                int iCut = 15;

                int i = 0;
                for (; i < wUnGUnten.Count; i += iCut)
                {
                    // i > 1 skips the first section, which has no earlier section to join. i <
                    // Count-1 leaves the last section to the end quads.
                    if (i < wUnGUnten.Count - 1 && i > 1)
                    {
                        p4 = new PolygonW();
                        p4.Add(new PolyPointW(wUnGOben[i].X, wUnGOben[i].Y, wUnGOben[i].Z));
                        p4.Add(new PolyPointW(wOGObenOben[i].X, wOGObenOben[i].Y, wOGObenOben[i].Z));
                        p4.Add(new PolyPointW(wOGObenOben[i - iCut].X, wOGObenOben[i - iCut].Y, wOGObenOben[i - iCut].Z));
                        p4.Add(new PolyPointW(wUnGOben[i - iCut].X, wUnGOben[i - iCut].Y, wUnGOben[i - iCut].Z));
                        pArray.Add(p4);
                        p4 = new PolygonW();
                        p4.Add(new PolyPointW(wOGObenOben[i].X, wOGObenOben[i].Y, wOGObenOben[i].Z));
                        p4.Add(new PolyPointW(wOGUntenOben[i].X, wOGUntenOben[i].Y, wOGUntenOben[i].Z));
                        p4.Add(new PolyPointW(wOGUntenOben[i - iCut].X, wOGUntenOben[i - iCut].Y, wOGUntenOben[i - iCut].Z));
                        p4.Add(new PolyPointW(wOGObenOben[i - iCut].X, wOGObenOben[i - iCut].Y, wOGObenOben[i - iCut].Z));
                        pArray.Add(p4);
                        p4 = new PolygonW();
                        p4.Add(new PolyPointW(wOGUntenOben[i].X, wOGUntenOben[i].Y, wOGUntenOben[i].Z));
                        p4.Add(new PolyPointW(wUnGUnten[i].X, wUnGUnten[i].Y, wUnGUnten[i].Z));
                        p4.Add(new PolyPointW(wUnGUnten[i - iCut].X, wUnGUnten[i - iCut].Y, wUnGUnten[i - iCut].Z));
                        p4.Add(new PolyPointW(wOGUntenOben[i - iCut].X, wOGUntenOben[i - iCut].Y, wOGUntenOben[i - iCut].Z));
                        pArray.Add(p4);
                        p4 = new PolygonW();
                        p4.Add(new PolyPointW(wUnGUnten[i].X, wUnGUnten[i].Y, wUnGUnten[i].Z));
                        p4.Add(new PolyPointW(wUnGOben[i].X, wUnGOben[i].Y, wUnGOben[i].Z));
                        p4.Add(new PolyPointW(wUnGOben[i - iCut].X, wUnGOben[i - iCut].Y, wUnGOben[i - iCut].Z));
                        p4.Add(new PolyPointW(wUnGUnten[i - iCut].X, wUnGUnten[i - iCut].Y, wUnGUnten[i - iCut].Z));
                        pArray.Add(p4);
                    }
                    if (i == 0)
                    {
                        p4 = new PolygonW();
                        p4.Add(new PolyPointW(wUnGOben[i].X, wUnGOben[i].Y, wUnGOben[i].Z));
                        p4.Add(new PolyPointW(wOGObenOben[i].X, wOGObenOben[i].Y, wOGObenOben[i].Z));
                        p4.Add(new PolyPointW(wOGUntenOben[i].X, wOGUntenOben[i].Y, wOGUntenOben[i].Z));
                        p4.Add(new PolyPointW(wUnGUnten[i].X, wUnGUnten[i].Y, wUnGUnten[i].Z));
                        pArray.Add(p4);
                    }
                }

                // After the loop, i - iCut is the last multiple of 15 below the section count, so
                // the end quads join it to the last section. With exactly 15 sections they join
                // section 0 to section 14.
                int iEnde = wUnGUnten.Count - 1;
                p4 = new PolygonW();
                p4.Add(new PolyPointW(wUnGObenOben[iEnde].X, wUnGObenOben[iEnde].Y, wUnGObenOben[iEnde].Z));
                p4.Add(new PolyPointW(wOGOben[iEnde].X, wOGOben[iEnde].Y, wOGOben[iEnde].Z));
                p4.Add(new PolyPointW(wOGObenOben[i - iCut].X, wOGObenOben[i - iCut].Y, wOGObenOben[i - iCut].Z));
                p4.Add(new PolyPointW(wUnGOben[i - iCut].X, wUnGOben[i - iCut].Y, wUnGOben[i - iCut].Z));
                pArray.Add(p4);
                p4 = new PolygonW();
                p4.Add(new PolyPointW(wOGOben[iEnde].X, wOGOben[iEnde].Y, wOGOben[iEnde].Z));
                p4.Add(new PolyPointW(wOGUnten[iEnde].X, wOGUnten[iEnde].Y, wOGUnten[iEnde].Z));
                p4.Add(new PolyPointW(wOGUntenOben[i - iCut].X, wOGUntenOben[i - iCut].Y, wOGUntenOben[i - iCut].Z));
                p4.Add(new PolyPointW(wOGObenOben[i - iCut].X, wOGObenOben[i - iCut].Y, wOGObenOben[i - iCut].Z));
                pArray.Add(p4);
                p4 = new PolygonW();
                p4.Add(new PolyPointW(wOGUnten[iEnde].X, wOGUnten[iEnde].Y, wOGUnten[iEnde].Z));
                p4.Add(new PolyPointW(wUnGUntenOben[iEnde].X, wUnGUntenOben[iEnde].Y, wUnGUntenOben[iEnde].Z));
                p4.Add(new PolyPointW(wUnGUnten[i - iCut].X, wUnGUnten[i - iCut].Y, wUnGUnten[i - iCut].Z));
                p4.Add(new PolyPointW(wOGUntenOben[i - iCut].X, wOGUntenOben[i - iCut].Y, wOGUntenOben[i - iCut].Z));
                pArray.Add(p4);
                p4 = new PolygonW();
                p4.Add(new PolyPointW(wUnGUntenOben[iEnde].X, wUnGUntenOben[iEnde].Y, wUnGUntenOben[iEnde].Z));
                p4.Add(new PolyPointW(wUnGObenOben[iEnde].X, wUnGObenOben[iEnde].Y, wUnGObenOben[iEnde].Z));
                p4.Add(new PolyPointW(wUnGOben[i - iCut].X, wUnGOben[i - iCut].Y, wUnGOben[i - iCut].Z));
                p4.Add(new PolyPointW(wUnGUnten[i - iCut].X, wUnGUnten[i - iCut].Y, wUnGUnten[i - iCut].Z));
                pArray.Add(p4);
                p4 = new PolygonW();
                p4.Add(new PolyPointW(wUnGUntenOben[iEnde].X, wUnGUntenOben[iEnde].Y, wUnGUntenOben[iEnde].Z));
                p4.Add(new PolyPointW(wOGUnten[iEnde].X, wOGUnten[iEnde].Y, wOGUnten[iEnde].Z));
                p4.Add(new PolyPointW(wOGOben[iEnde].X, wOGOben[iEnde].Y, wOGOben[iEnde].Z));
                p4.Add(new PolyPointW(wUnGObenOben[iEnde].X, wUnGObenOben[iEnde].Y, wUnGObenOben[iEnde].Z));
                pArray.Add(p4);

                // The polygon itself stays empty; the shape comes only from the 3D faces attached
                // as Rungs3D.
                p4 = new PolygonW();
                p4.Rungs3D = pArray;
                tree.NODE_SetAsCurrent(mGroupStringID);
                if (wUnGUnten.Count > 0)
                {
                    int iPlateID = tree.NODE_CreateRoofSurface(name, p4, new EqRayW(0, 0, 1, 0), 0, 0, 0, 0, false,
                                                               true);
                    tree.NODE_SetAsCurrent(iPlateID);
                    // 10515 is set here directly. The display filter in StartImport also turns it
                    // on.
                    tree.NODE_SetMachineNumber(10515);
                    tree.NODE_SetMaterial(mStringMat);
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns a new list in reverse order; the input list is left as it is.
        /// </summary>
        private List<VecXYZ> SwitchPts(List<VecXYZ> pts)
        {
            List<VecXYZ> neu = new List<VecXYZ>();
            for (int i = pts.Count - 1; i >= 0; i--)
            {
                neu.Add(pts[i]);
            }
            return neu;
        }

        /// <summary>
        /// Decides whether a string's points run in the expected direction. From index 5 it looks
        /// for the first sloped edge going down, then for the first vertical edge after it. The
        /// answer is true only if that vertical edge drops; too few points, no vertical edge, or an
        /// error give true.
        /// </summary>
        private bool IsStairStringPtsDirectionCorrect(List<VecXYZ> pts)
        {
            try
            {
                // Fewer than 8 points are taken as correct, so no angle is flipped for short
                // strings.
                if (pts == null || pts.Count < 8)
                {
                    return true;
                }
                // Abwärts
                bool bAbwaerts = false;
                int i = 5;
                for (; i < pts.Count - 1; i++)
                {
                    if (!PointsVertical(pts[i], pts[i + 1]) && !PointsHorizontal(pts[i], pts[i + 1]) && pts[i].Z > pts[i + 1].Z)
                    {
                        bAbwaerts = true;
                        break;
                    }
                }
                // Continues from where the first search stopped. If no falling sloped edge was
                // found, i is already at the end, and the method returns true.
                for (; i < pts.Count - 1; i++)
                {
                    if (PointsVertical(pts[i], pts[i + 1]))
                    {
                        if (pts[i].Z > pts[i + 1].Z & bAbwaerts)
                        {
                            return true;
                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }

        /// <summary>
        /// Builds one beam from exactly eight points. It is placed upright at the XY centre of
        /// their bounding box, from the lowest to the highest Z. Its section comes from two point
        /// distances and its turn from the direction between points 0 and 2. Two saw cuts trim its
        /// ends to the planes through the even and the odd points.
        /// </summary>
        private void ReadSprosse(StreamReader sr, NCTreeStructW tree, string name, bool isRime)
        {
            try
            {
                // Beams need the "BEAM" component; without it the record is read no further.
                if (!tree.NODE_SelectComponent("BEAM"))
                {
                    return;
                }
                List<VecXYZ> pts = new List<VecXYZ>();
                // A point that does not parse adds null here, and the next use of it throws; the
                // exception is logged and no beam is made.
                for (int i = 0; i < 8; i++)
                {
                    pts.Add(GetPoint(sr));
                }
                double dXmin = Math.Min(pts[0].X, pts[1].X);
                double dXmax = Math.Max(pts[0].X, pts[1].X);
                double dYmin = Math.Min(pts[0].Y, pts[1].Y);
                double dYmax = Math.Max(pts[0].Y, pts[1].Y);
                double dZmin = Math.Min(pts[0].Z, pts[1].Z);
                double dZmax = Math.Max(pts[0].Z, pts[1].Z);
                for (int i = 2; i < pts.Count - 1; i++)
                {
                    dXmin = Math.Min(dXmin, pts[i].X);
                    dXmax = Math.Max(dXmax, pts[i].X);
                    dYmin = Math.Min(dYmin, pts[i].Y);
                    dYmax = Math.Max(dYmax, pts[i].Y);
                    dZmin = Math.Min(dZmin, pts[i].Z);
                    dZmax = Math.Max(dZmax, pts[i].Z);
                }
                Matrix43W matS = Raltalia.getNCTreeStruct.NODE_GetMatrix(Raltalia.getCurrentBulidSection.Id);

                double dBeta = 0;
                // koordinaten des Originals bestimmen
                double d1 = dXmin + (dXmax - dXmin) * 0.5;
                double d2 = dYmin + (dYmax - dYmin) * 0.5;

                // Section sizes: the XY distance from point 0 to 2 and from point 3 to 4.
                double d3 = VecXYZ.GetDistanceXY(pts[0], pts[2]);
                double d4 = VecXYZ.GetDistanceXY(pts[3], pts[4]);

                // Turn angle from the direction between points 0 and 2, passed negated. Example:
                // point 0 at (10,0) and point 2 at (0,0) give atan2(10,0) = π/2.
                dBeta = Math.Atan2(pts[0].X - pts[2].X, pts[0].Y - pts[2].Y);
                if (isRime)
                {
                    tree.NODE_SetAsCurrent(mGroupRimeID);
                }
                else
                {
                    tree.NODE_SetAsCurrent(mGroupStudID);
                }
                if (pts.Count > 5)
                {
                    // Placed at the box centre from dZmin to dZmax; the material and machine
                    // number follow on the new node.
                    int bar = tree.NODE_PlaceComponent(name, new XYZW(d1, d2, dZmin), new XYZW(d1, d2, dZmax), -dBeta,
                                                       d3, d4);
                    tree.NODE_SetAsCurrent(bar);
                    if (isRime)
                    {

                        tree.NODE_SetMaterial(mRimeMat);
                        tree.NODE_SetMachineNumber(10211);
                    }
                    else
                    {
                        tree.NODE_SetMaterial(mStudMat);
                        tree.NODE_SetMachineNumber(10210);
                    }
                    // Cut planes through points 0, 2, 4 and points 1, 3, 5. Their Z is raised by
                    // the build section's Get43 value, the same value added to the two saw
                    // positions.
                    EqPlane pl = new EqPlane(pts[0], pts[2], pts[4]);
                    EqPlane pl2 = new EqPlane(pts[1], pts[3], pts[5]);
                    pl.P.Z += matS.Get43();
                    pl2.P.Z += matS.Get43();
                    // The cut at the upper end uses the odd-point plane and the cut at the lower
                    // end the even-point plane.
                    tree.CNC_PlaceSaw(bar, new EqRayW(d1, d2, dZmax + matS.Get43(), 0, 0, 0), EqPlane.Convert(pl2),
                                      new EqPlaneW(), 0, false);
                    tree.CNC_PlaceSaw(bar, new EqRayW(d1, d2, dZmin + matS.Get43(), 0, 0, 0), EqPlane.Convert(pl),
                                      new EqPlaneW(), 0, false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Reads the run record: the run type from the header and 2D points until one fails to
        /// parse. It stores the type and the run's lines and curves as text attributes on the Stair
        /// node and returns the type, or 0 after an error.
        /// </summary>
        private int ReadRunLine(StreamReader sr)
        {
            try
            {
                string line = sr.ReadLine();
                // The run type is the second ';' field of the header, for example "Typ=13;2;"
                // gives "2".
                line = line.Split(';')[1];
                List<VecXYZ> pts = new List<VecXYZ>();
                VecXYZ pt;
                // Points are read until one fails to parse; that line stays in mLine as the next
                // header.
                do
                {
                    pt = GetPoint2D(sr);
                    if (pt != null)
                    {
                        pts.Add(pt);
                    }
                } while (pt != null);

                mBuffer.NODE_SetAsCurrent(mStairID);
                mBuffer.NODE_AttribSet("typ", line, false);

                int typ = int.Parse(line);
                // Type 1 stores a single line L1 with both Y values negated. Example: points (0,5)
                // and (40,5) give "0;-5;40;-5".
                if (typ == 1)
                {
                    mBuffer.NODE_AttribSet("L1", pts[0].X + ";" + -pts[0].Y + ";" + pts[1].X + ";" + -pts[1].Y, false);
                }
                else
                {
                    mBuffer.NODE_AttribSet("L1", pts[0].X + ";" + pts[0].Y + ";" + pts[1].X + ";" + pts[1].Y, false);
                    // K1 holds points 4 and 5 and the midpoint of points 2 and 3. Example: (0,0)
                    // and (10,20) give the midpoint 5;10.
                    mBuffer.NODE_AttribSet("K1", pts[4].X + ";" + pts[4].Y + ";" + pts[5].X + ";" + pts[5].Y + ";" + (pts[2].X + (pts[3].X - pts[2].X) * 0.5) + ";" + (pts[2].Y + (pts[3].Y - pts[2].Y) * 0.5), false);
                    mBuffer.NODE_AttribSet("L2", pts[6].X + ";" + pts[6].Y + ";" + pts[7].X + ";" + pts[7].Y, false);
                    // Types other than 1, 2 and 3 add a second curve K2 and a third line L3 from
                    // points 8 to 13. Too few points throw, and the method returns 0.
                    if (typ != 2 && typ != 3)
                    {
                        mBuffer.NODE_AttribSet("K2", pts[10].X + ";" + pts[10].Y + ";" + pts[11].X + ";" + pts[11].Y + ";" + (pts[8].X + (pts[9].X - pts[8].X) * 0.5) + ";" + (pts[8].Y + (pts[9].Y - pts[8].Y) * 0.5), false);
                        mBuffer.NODE_AttribSet("L3", pts[12].X + ";" + pts[12].Y + ";" + pts[13].X + ";" + pts[13].Y, false);

                    }
                }
                // Numbers are joined with ';' in the current culture's format, so decimal
                // separators follow the machine's settings.
                return typ;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0;
        }

        /// <summary>
        /// Two points count as vertical when their XY positions are within 0.01.
        /// </summary>
        private bool PointsVertical(VecXYZ p, VecXYZ p2)
        {
            try
            {
                return VecXYZ.GetDistanceXY(p, p2) < 0.01;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Two points count as level when their Z values are within 0.01.
        /// </summary>
        private bool PointsHorizontal(VecXYZ p, VecXYZ p2)
        {
            try
            {
                return Math.Abs(p.Z - p2.Z) < 0.01;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Reads one 3D point from three lines, X, Y and Z, and scales each by 0.1. A null return
        /// signals the end of a record.
        /// </summary>
        private VecXYZ GetPoint(StreamReader sr)
        {
            try
            {
                // Example: "X;1234.5;" becomes "1234.5" and then 123.45. At end of stream the null
                // line turns into "", which also ends the record.
                mLine = GetValueString(sr.ReadLine());
                float fX;
                // Only X is tested. When it fails, the line stays in mLine for ReadFile, which
                // reads it as the next header.
                if (!float.TryParse(mLine, out fX))
                {
                    return null;
                }
                mLine = GetValueString(sr.ReadLine());
                // Y and Z are expected to parse once X has; a failure throws, is logged, and
                // returns null.
                float fY = float.Parse(mLine);
                mLine = GetValueString(sr.ReadLine());
                float fZ = float.Parse(mLine);
                return new VecXYZ(fX * 0.1, fY * 0.1, fZ * 0.1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        /// <summary>
        /// Same as GetPoint with two lines, X and Y; Z is 0.
        /// </summary>
        private VecXYZ GetPoint2D(StreamReader sr)
        {
            try
            {
                mLine = GetValueString(sr.ReadLine());
                float fX;
                if (!float.TryParse(mLine, out fX))
                {
                    return null;
                }
                mLine = GetValueString(sr.ReadLine());
                float fY = float.Parse(mLine);
                return new VecXYZ(fX * 0.1, fY * 0.1, 0);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the text after the first ';', without trailing ';' or leading spaces. Its '.' or
        /// ',' becomes the current culture's decimal separator, so float parsing works in both
        /// formats. On error it returns "".
        /// </summary>
        private string GetValueString(string text)
        {
            try
            {
                string tmpText = text.TrimEnd(';');
                // Without ';', IndexOf gives -1 and Substring(0) keeps the whole text.
                int k = tmpText.IndexOf(";");
                tmpText = tmpText.Substring(k + 1);
                tmpText = tmpText.TrimStart(' ');
                // Only one kind of separator is replaced: '.' if present, otherwise ','.
                if (tmpText.IndexOf(".") >= 0)
                {
                    tmpText = tmpText.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }
                else if (tmpText.IndexOf(",") >= 0)
                {
                    tmpText = tmpText.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }
                return tmpText;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return "";
        }
        /// <summary>
        /// Same as the overload above, but split at the given separator; used with "=" for header
        /// values such as "Art=1;".
        /// </summary>
        private string GetValueString(string text, string separator)
        {
            try
            {
                string tmpText = text.TrimEnd(';');
                int k = tmpText.IndexOf(separator);
                tmpText = tmpText.Substring(k + 1);
                tmpText = tmpText.TrimStart(' ');
                if (tmpText.IndexOf(".") >= 0)
                {
                    tmpText = tmpText.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }
                else if (tmpText.IndexOf(",") >= 0)
                {
                    tmpText = tmpText.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }
                return tmpText;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return "";
        }

        /// <summary>
        /// For each part number in the stair bough, the first matching node's "Material" attribute
        /// replaces the matching material field. Numbers with no node or no attribute keep the
        /// current field.
        /// </summary>
        private void SetStairMaterials(int stairID)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                // The same number is passed as both bounds, so only nodes with exactly that number
                // are looked up.
                longArrayW array = tree.BOUGH_GetTreeIDArray(stairID, 10514, 10514);
                if (array != null && array.Count != 0)
                {
                    SolidObjMaterialW tmpMat = GetMaterial(array.ItemVal(0));
                    if (tmpMat != null)
                    {
                        mHandRailMat = tmpMat;
                    }
                }
                array = tree.BOUGH_GetTreeIDArray(stairID, 10511, 10511);
                if (array != null && array.Count != 0)
                {
                    SolidObjMaterialW tmpMat = GetMaterial(array.ItemVal(0));
                    if (tmpMat != null)
                    {
                        mStringMat = tmpMat;
                    }
                }
                array = tree.BOUGH_GetTreeIDArray(stairID, 10512, 10512);
                if (array != null && array.Count != 0)
                {
                    SolidObjMaterialW tmpMat = GetMaterial(array.ItemVal(0));
                    if (tmpMat != null)
                    {
                        mStepMat = tmpMat;
                    }
                }
                array = tree.BOUGH_GetTreeIDArray(stairID, 10513, 10513);
                if (array != null && array.Count != 0)
                {
                    SolidObjMaterialW tmpMat = GetMaterial(array.ItemVal(0));
                    if (tmpMat != null)
                    {
                        mSetStepMat = tmpMat;
                    }
                }
                array = tree.BOUGH_GetTreeIDArray(stairID, 10210, 10210);
                if (array != null && array.Count != 0)
                {
                    SolidObjMaterialW tmpMat = GetMaterial(array.ItemVal(0));
                    if (tmpMat != null)
                    {
                        mStudMat = tmpMat;
                    }
                }
                array = tree.BOUGH_GetTreeIDArray(stairID, 10211, 10211);
                if (array != null && array.Count != 0)
                {
                    SolidObjMaterialW tmpMat = GetMaterial(array.ItemVal(0));
                    if (tmpMat != null)
                    {
                        mRimeMat = tmpMat;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a material from the node's "Material" attribute with the "Standard" base. The
        /// node is left as current, so callers must select their own node again.
        /// </summary>
        private SolidObjMaterialW GetMaterial(int id)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                tree.NODE_SetAsCurrent(id);
                AttributeW att = tree.NODE_AttribGet("Material");
                if (att == null)
                {
                    return null;
                }
                return Raltalia.getNCTreeStruct.StandardMaterialCreateFrom(att.cVal, "Standard");
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Deletes both exchange files even when no command is running, then returns false if there
        /// is none. Otherwise it detaches the command's events, clears its boxes, restores the host
        /// buttons and ends the host command.
        /// </summary>
        public override bool KillCurrentCommand()
        {
            if (File.Exists(mDirectory + "RaltaliaTreppe.trp"))
            {
                File.Delete(mDirectory + "RaltaliaTreppe.trp");
            }
            if (File.Exists(mDirectory + "3D.txt"))
            {
                File.Delete(mDirectory + "3D.txt");
            }
            if (mCmd == null)
            {
                return false;
            }
            // The events are reset before mCmd is cleared, so the finished command object gets no
            // more host events.
            mCmd.ResetEvents();
            Raltalia.ClearBoxesFromPlugin();
            Raltalia.RefreshBoxesFromPlugin();
            Raltalia.EnableWhatButtonsAndMenues(true);
            Raltalia.DeleteHowButtons();
            mCmd = null;
            Raltalia.KillCommand();
            return true;
        }

        #endregion
    }
}
