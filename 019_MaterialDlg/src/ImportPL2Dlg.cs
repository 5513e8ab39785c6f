/*
 * Reads a roof-tile catalogue through the native sdspl2 library, shows it as a tree and a nested
 * grid, and turns chosen grid rows into RoofTileInfo records kept in a shared static manufacturer
 * list. On load, enumeration callbacks hang Pl2Object nodes below the aktObj cursor. Each level
 * picks a variant on the article, recurses into the next variant list, then clears and re-picks
 * its ancestors so the native picks match the cursor again. Selecting a leaf picks full paths to
 * fill the grid, the import handlers parse rows back, and the static UpdateData re-reads stored
 * tiles and saves them to XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverRes;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar.SuperGrid;
using BeaverDll;
using DoubleEdit;
using BeaverMaterialSelect;
using BeaverView3DCrtl;
using System.Xml.Serialization;

namespace MaterialDlg
{
    public partial class ImportPL2Dlg : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Variant list ids are stored by their position in mIdList when they are recorded: this
        /// field gets slot 0, mIdFormat slot 1, mLattStaerke slot 2, mIdNeigBer slot 3, mIdKlemBer
        /// slot 4 and mIdDeckFl slot 5.
        /// </summary>
        private static Guid mIdModZuord;
        private static Guid mIdFormat;
        private static Guid mIdNeigBer;
        private static Guid mIdKlemBer;
        private static Guid mIdDeckFl;
        /// <summary>
        /// Detail panel most recently built by the selection handler; every panel row in the grid
        /// gets its own panel, so this field only points at the last one.
        /// </summary>
        private GridPanel mPanel_1;
        /// <summary>
        /// Top grid row being filled by the selection handler for the current slot 0 object;
        /// getData and btnImport_Click use locals of the same name instead of this field.
        /// </summary>
        private GridRow mGridRow_1;
        /// <summary>
        /// Names written by the static Enum* callbacks during UpdateData; each callback overwrites
        /// its field, so after one enumeration the field holds the name of the last variant
        /// reported.
        /// </summary>
        private static string mStrFormat;
        private static string mStrTitlRange;
        private static string mStrCoverSurface;
        private static string mStrClamp;
        /// <summary>
        /// Looks up display texts by key for labels, messages, column headers and the material
        /// names chosen in GetDataFromRow.
        /// </summary>
        private StringManager mStrMan;
        /// <summary>
        /// Holds the root Pl2Object created in the Load handler; only element 0 is read when the
        /// tree is rebuilt.
        /// </summary>
        private List<Pl2Object> mList;
        /// <summary>
        /// Cursor into the Pl2Object tree: each enumeration callback attaches new objects to aktObj
        /// and moves it down before recursing, then moves it back so sibling callbacks attach to
        /// the same parent. Its depth decides how many mParent steps lead from it to the article.
        /// </summary>
        private Pl2Object aktObj;
        /// <summary>
        /// Article id captured by EnumMakeListVariant and passed by all deeper levels to the native
        /// enumeration, so every level below slot 0 enumerates on the same article.
        /// </summary>
        private Guid parID;
        /// <summary>
        /// Article id used by UpdateData, taken from the first entry of a tile's stored id path.
        /// </summary>
        private static Guid idParentUpdate;
        private ComponentResourceManager resources;
        private GridColumn gridColumn1;

        /// <summary>
        /// Catalogue file relative to the program folder; Load prefixes Globals.mProgramPath,
        /// UpdateData prefixes Application.StartupPath and a backslash.
        /// </summary>
        private static string mPath = "Dachplaner\\Schichten\\Dach\\ziegel.pl2";
        private static Guid mLattStaerke = new Guid();
        /// <summary>
        /// Ids and names of the variant lists other than Deckmaterial and Hersteller, in the order
        /// the library reports them; both lists are replaced with empty ones when Deckmaterial is
        /// reported. Indices 0 to 5 are read later, so at least six such lists must be recorded
        /// before the tree or an update is built.
        /// </summary>
        private static List<Guid> mIdList = new List<Guid>();
        private static List<string> mStrList = new List<string>();
        /// <summary>
        /// Name of the last variant reported for the list UpdateData passes as slot 4; it is copied
        /// into RoofTileInfo.clipName.
        /// </summary>
        private static string mStrBrackedCharacter = "";
        /// <summary>
        /// Manufacturer list shared by every instance and by the static UpdateData; the constructor
        /// replaces it with the caller's list, so tiles added here appear in the caller's list as
        /// well.
        /// </summary>
        public static List<RoofTileManufactor> mRoofTitleManufactor = new List<RoofTileManufactor>();

        /// <summary>
        /// Stores the caller's manufacturer list in the static field and starts an empty object
        /// list; nothing is read from the catalogue until the Load event runs.
        /// </summary>
        public ImportPL2Dlg(   List<RoofTileManufactor> RoofTitleManufactor , StringManager strMan)
        {
            InitializeComponent();
            mRoofTitleManufactor = RoofTitleManufactor;
            mStrMan = strMan;
            mList = new List<Pl2Object>();
            
        }

        /// <summary>
        /// Only closes the dialog with OK; tiles are merged earlier through btnImport_Click or the
        /// context menu, not here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Loads the catalogue, builds the Pl2Object tree under one root and then replaces the
        /// designer's placeholder node with a four-level tree built from that object tree.
        /// </summary>
        private void ImportPL2Dlg_Load(object sender, EventArgs e)
        {
            try
            {
                if (gridColumn1 != null)
                {
                    gridColumn1.HeaderText = mStrMan.FindStringByKey("Modelzuordnung");
                }

                // The native library is given its log file before the catalogue is opened.
                _sdspl2_set_logfilename(Globals.mProgramPath + "DRABETROLogError.txt");

                     // On a failed load a message is shown and the dialog stays open with its
                     // designer node unchanged.
                     if (!_sdspl2_loadpl2file(Globals.mProgramPath + mPath, "de"))
                     {        
                               MessageBox.Show(mStrMan.FindStringByKey("DataBaseNotLoad"));
                            return;
                    }


                IntPtr mstr = _sdspl2_get_currentpl2();

                // The id returned for mode 0 becomes the root; its name is read as an ANSI string
                // from the returned pointer and labels the root node.
                Guid id = _sdspl2_get_stueckliste_id(0);
                string name = Marshal.PtrToStringAnsi(_sdspl2_get_objectname(id));

                DevComponents.AdvTree.Node node = advTreeData.Nodes[0];
                node.Text = name;

                // Root object of the tree; through aktObj it becomes the first parent EnumGroup
                // attaches to.
                Pl2Object  pl2Object = new Pl2Object();
                pl2Object.mNodeType =eNodeType.ctGroup;
                pl2Object.mId = id;
                pl2Object.mName = name;
                node.Tag = pl2Object;

                mList.Add(pl2Object);

                // The cursor has to point at the root before enumeration starts, because EnumGroup
                // adds each group as a child of aktObj.
                aktObj = pl2Object;

                // The callbacks started here fill mList[0] with groups and all their variant
                // levels.
                ExternMakeTree(id);

                // The rebuilt tree holds the root, its first child and two levels below that; only
                // the deepest level carries a Pl2Object in Tag, so selecting any other node
                // disables the grid.
                if (mList != null)
                {
                    advTreeData.Nodes.Clear();

                    // The new root and its first child are created without a Tag, unlike the
                    // designer node whose Tag was set above.
                    advTreeData.Nodes.Add(new DevComponents.AdvTree.Node(mList[0].mName));

                    // Only the first child of the root is shown; an empty child list throws here
                    // and the catch below logs it.
                    DevComponents.AdvTree.Node nodehelp = new DevComponents.AdvTree.Node(mList[0].mChilds[0].mName);

                    advTreeData.Nodes[0].Nodes.Add(nodehelp);

                    // One node per child of that group, with one node per grandchild below it.
                    // With two children of which the first has three children, this level gets two
                    // nodes and the first of them three leaves.
                    for(int i =0;i<mList[0].mChilds[0].mChilds.Count;i++)
                    {
                        DevComponents.AdvTree.Node nodehelp1 = new DevComponents.AdvTree.Node(mList[0].mChilds[0].mChilds[i].mName);         
                        nodehelp.Nodes.Add(nodehelp1);

                        for (int j = 0; j < mList[0].mChilds[0].mChilds[i].mChilds.Count; j++)
                        {
                            Pl2Object pl2 = mList[0].mChilds[0].mChilds[i].mChilds[j];

                            DevComponents.AdvTree.Node nodehelp2 = new DevComponents.AdvTree.Node(pl2.mName);
                            // The Tag links the leaf to its Pl2Object; the selection handler reads
                            // its id and the ids of its parent and grandparent from it.
                            nodehelp2.Tag = pl2;
                    
                            nodehelp1.Nodes.Add(nodehelp2);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // A failure during loading is logged and the dialog keeps whatever tree was built
                // up to that point.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The native calls use the C calling convention; strings marked LPStr are passed as ANSI,
        /// and calls returning IntPtr hand back string pointers that callers read with
        /// Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_set_logfilename", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt16 _sdspl2_set_logfilename([MarshalAs(UnmanagedType.LPStr)] string fileName);


        /// <summary>
        /// Returns false when the catalogue cannot be loaded; both Load and UpdateData stop with a
        /// message on false.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_loadpl2file", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool _sdspl2_loadpl2file([MarshalAs(UnmanagedType.LPStr)] string fileName, [MarshalAs(UnmanagedType.LPStr)] string language);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_currentpl2", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr _sdspl2_get_currentpl2();


        /// <summary>
        /// Load passes 0 and uses the returned id as the root of the object tree.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_stueckliste_id", CallingConvention = CallingConvention.Cdecl)]

        public static extern Guid _sdspl2_get_stueckliste_id(int mode);


        /// <summary>
        /// Returns a pointer to the object's name; Load converts it with PtrToStringAnsi.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_objectname", CallingConvention = CallingConvention.Cdecl)]

        public static extern IntPtr _sdspl2_get_objectname(Guid id);


        /// <summary>
        /// Reports the groups under parentID to the callback; ExternMakeTree passes a
        /// TEnumGroupCallBack bound to EnumGroup.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_enum_group", CallingConvention = CallingConvention.Cdecl)]

        public static extern bool _sdspl2_enum_group(Guid parentID, MulticastDelegate callback, bool includeAllg);
         

        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_enum_variantlists", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool _sdspl2_enum_variantlists(MulticastDelegate callback, bool includeAllg);

        /// <summary>
        /// ExternMakeTreeVariant uses it to report the variants of the Deckmaterial list to
        /// EnumVariant.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_enum_variants", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool _sdspl2_enum_variants(Guid vlID, MulticastDelegate callback, bool includeAllg);
     

        /// <summary>
        /// Reports the variant lists of one article; EnumVariantList builds tree levels from them,
        /// while EnumVariantListHelp only records their ids and names.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_enum_art_variantlists", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool _sdspl2_enum_art_variantlists(Guid artikelID, MulticastDelegate callback);


        /// <summary>
        /// Every wrapper in this class calls it with an empty Guid and -1 for the third and fourth
        /// arguments.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_enum_art_variants", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool _sdspl2_enum_art_variants(Guid artikelID, Guid VLId, Guid HauptArtId, Int64 HauptArtIndex, MulticastDelegate callback);

        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_enum_art_variants", CallingConvention = CallingConvention.Cdecl)]

        public static extern bool _sdspl2_enum_art_variants(Guid artikelID, Guid vlID, MulticastDelegate callback);
   

        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_basisartikelname", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr _sdspl2_get_basisartikelname(Guid ArtID);


        /// <summary>
        /// Clears the picks made on an article; callers then pick again from the top so the
        /// selection follows a known path.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_clear_variants", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool _sdspl2_clear_variants(Guid ArtID);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_grafik", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr _sdspl2_get_grafik(Guid ArtID);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_can_use_variant", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool  _sdspl2_can_use_variant(Guid ArtID, Guid Vid);


        /// <summary>
        /// Picks one variant on an article; the selection handler and UpdateData test its result,
        /// the tree-building callbacks do not.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_pick_variant", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool  _sdspl2_pick_variant(Guid ArtID, Guid Vid);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_gvl_id", CallingConvention = CallingConvention.Cdecl)]
        public static extern Guid _sdspl2_get_gvl_id();


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_langtext", CallingConvention = CallingConvention.Cdecl)]

        public static extern Int32 _sdspl2_get_langtext(Guid ArtikelID, [MarshalAs(UnmanagedType.LPStr)] string Buffer, Int32 BufSize);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_lasterror", CallingConvention = CallingConvention.Cdecl)]

        public static extern int _sdspl2_get_lasterror();


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_artikelcount", CallingConvention = CallingConvention.Cdecl)]

        public static extern UInt32 _sdspl2_get_artikelcount(Guid ArtikelID);


        /// <summary>
        /// Returns a pointer to the text of a named article field; callers convert it with
        /// PtrToStringAnsi.
        /// </summary>
        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_artikelinfo", CallingConvention = CallingConvention.Cdecl)]

        public static extern IntPtr _sdspl2_get_artikelinfo(Guid ArtikelID, [MarshalAs(UnmanagedType.LPStr)] string Feld);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_set_variants_by_absoluteindex", CallingConvention = CallingConvention.Cdecl)]

        public static extern bool _sdspl2_set_variants_by_absoluteindex(Guid ArtikelID, [MarshalAs(UnmanagedType.LPStr)] string Idx, MulticastDelegate callback);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_exportnames", CallingConvention = CallingConvention.Cdecl)]

        public static extern bool _sdspl2_get_exportnames(MulticastDelegate callback);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_export", CallingConvention = CallingConvention.Cdecl)]

        public static extern IntPtr _sdspl2_get_export(Guid ArtikelID, MulticastDelegate callback);

        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_position", CallingConvention = CallingConvention.Cdecl)]

        public static extern bool _sdspl2_get_position(Guid ArtikelID);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_position_info", CallingConvention = CallingConvention.Cdecl)]

        public static extern IntPtr _sdspl2_get_position_info([MarshalAs(UnmanagedType.LPStr)] string FeldName);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_enum_poskalk", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool _sdspl2_enum_poskalk(MulticastDelegate callback);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_enum_documents", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool _sdspl2_enum_documents(Guid ArtikelID, MulticastDelegate callback);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_enum_varcodes", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool _sdspl2_enum_varcodes(Guid ArtikelID, MulticastDelegate callback);

        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_current_variants", CallingConvention = CallingConvention.Cdecl)]

        public static extern IntPtr _sdspl2_get_current_variants(Guid ArtikelID);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_datanormsatz", CallingConvention = CallingConvention.Cdecl)]

        public static extern IntPtr _sdspl2_get_datanormsatz(Guid ArtikelID);


        [DllImport("sdspl2.dll", EntryPoint = "_sdspl2_get_datanormsatz", CallingConvention = CallingConvention.Cdecl)]

        public static extern bool _sdspl2_get_datanormsatz([MarshalAs(UnmanagedType.LPStr)] string han, Guid id, Int64 Idx);

        /// <summary>
        /// Starts group enumeration below id; exceptions are logged, so a failure leaves the partly
        /// built tree in place.
        /// </summary>
        private void ExternMakeTree( Guid id)
        {
            try
            {

                _sdspl2_enum_group(id, new TEnumGroupCallBack(EnumGroup), true);
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void ExternMakeTreeVariantList()
        {
            try
            {
                _sdspl2_enum_variantlists(new TEnumVariantListCallBack(EnumVariantList), true);
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Adds each variant of the given list as a child of aktObj through EnumVariant;
        /// EnumVariantList calls it for the Deckmaterial list.
        /// </summary>
        private void ExternMakeTreeVariant(Guid id)
        {
            try
            {
                _sdspl2_enum_variants(id, new TEnumVariantCallBack(EnumVariant), true);
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Static form used by UpdateData: it fills mIdList, mStrList and the slot fields from the
        /// article's lists without creating any Pl2Object.
        /// </summary>
        private static void ExternMakeTreeArtikelVariantListHelp(Guid artikelID)
        {

            try
            {
                _sdspl2_enum_art_variantlists(artikelID, new TEnumVariantListCallBack(EnumVariantListHelp));
           }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Runs EnumVariantList for each variant list of the article while aktObj points at the new
        /// group object.
        /// </summary>
        private void ExternMakeTreeArtikelVariantList(Guid artikelID)
        {
 
            try
            {
                _sdspl2_enum_art_variantlists(artikelID, new TEnumVariantListCallBack(EnumVariantList));
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds the variants of list VId as children of aktObj through EnumVariantListArt;
        /// EnumVariantList calls it for the Hersteller list after picking one Deckmaterial variant.
        /// </summary>
        private void ExternMakeTreeArtikelVariantList(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId , new Guid(), -1 , new TEnumVariantListCallBack(EnumVariantListArt));
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Level 0 of the recursion: each variant of list slot 0 goes to EnumMakeListVariant while
        /// aktObj points at a Hersteller object.
        /// </summary>
        private void ExternMakeListVariant(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1 , new TEnumVariantCallBack(EnumMakeListVariant));
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Level 1: each variant of list slot 1 goes to EnumFillListFormat.
        /// </summary>
        private void ExternMakeFillListFormat(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumFillListFormat));
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Level 3: each variant of list slot 3 goes to EnumFillListTiltRange.
        /// </summary>
        private void ExternMakeFillListTiltRange(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumFillListTiltRange));
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Level 5, the last: each variant of list slot 5 goes to EnumFillListCoverSurface, which
        /// does not recurse further.
        /// </summary>
        private void ExternMakeFillListCoverSurface(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumFillListCoverSurface));
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Level 4: each variant of list slot 4 goes to EnumFillListBracketCharacter.
        /// </summary>
        private void ExternMakeFillListBracketCharacter(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumFillListBracketCharacter));
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Level 2: each variant of list slot 2 goes to EnumFillListClampType.
        /// </summary>
        private void ExternMakeFillListClampType(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumFillListClampType));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The static wrappers from here on serve UpdateData; their callbacks only store the
        /// reported name in a static string and build nothing.
        /// </summary>
        private static void ExternMakeFormat(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumFormat));
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// UpdateData passes mIdList[2]; the reported name ends up in mStrClamp.
        /// </summary>
        private static void ExternMakeClampType(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumClamp));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// UpdateData passes mIdList[3]; the reported name ends up in mStrTitlRange.
        /// </summary>
        private static void ExternMakeTiltRange(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumTiltRange));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// UpdateData passes mIdList[5]; the reported name ends up in mStrCoverSurface.
        /// </summary>
        private static void ExternMakeCoverSurface(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumCoverSurface));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// UpdateData passes mIdList[4]; the reported name ends up in mStrBrackedCharacter.
        /// </summary>
        private static void ExternMakeBracketCharacter(Guid artikelID, Guid VId)
        {
            try
            {
                _sdspl2_enum_art_variants(artikelID, VId, new Guid(), -1, new TEnumVariantCallBack(EnumBracketCharacter));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Callback for each group: adds it under aktObj, builds its Deckmaterial and Hersteller
        /// levels from its variant lists, then picks each Deckmaterial and Hersteller pair and runs
        /// the slot 0 recursion with aktObj at the Hersteller object.
        /// </summary>
        private bool EnumGroup(int nodeType, Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string longName)
        {
            try
            {

                Pl2Object pl2 = new Pl2Object();
                pl2.mId = id;
                pl2.mName = name;
                pl2.mLongName = longName;
                // The integer type code from the library is mapped by GetNodeType.
                pl2.mNodeType = GetNodeType(nodeType);
                pl2.mParent = aktObj;

                aktObj.mChilds.Add(pl2);

                // The cursor moves into the new group and is not moved back, so a later group is
                // attached below whatever object aktObj points at when that callback runs.
                aktObj = pl2;

                // parpl2 keeps the group while aktObj moves during the variant list callbacks.
                Pl2Object parpl2 = aktObj;

                // Afterwards parpl2's children are the Deckmaterial variants and their children
                // the Hersteller variants, provided Deckmaterial is reported before Hersteller;
                // mIdList and mStrList hold the remaining lists.
                ExternMakeTreeArtikelVariantList (id);

                // Starts from no picks so that the loop below controls the whole path.
                _sdspl2_clear_variants( parpl2.mId);

                // For two Deckmaterial variants with three Hersteller variants each, the slot 0
                // recursion runs six times, once per pair.
                for (int i = 0; i < parpl2.mChilds.Count; i++)
                {
                    Pl2Object pl21 = parpl2.mChilds[i];

                    for (int j = 0; j < pl21.mChilds.Count; j++)
                    {
                        // The Deckmaterial variant is picked again on each inner pass because the
                        // clear at the end of the previous pass removed it.
                        _sdspl2_pick_variant( parpl2.mId, pl21.mId);

                       _sdspl2_pick_variant(parpl2.mId, pl21.mChilds[j].mId);

                        // EnumMakeListVariant expects the cursor at a Hersteller object whose
                        // grandparent is the article.
                        aktObj = pl21.mChilds[j];

                        // mIdList[0] is the first list recorded after Deckmaterial; the deeper
                        // levels read indices 1 to 5 in the same way.
                        ExternMakeListVariant(parpl2.mId, mIdList[0]);

                        _sdspl2_clear_variants(parpl2.mId);

                    }
                }

                // The callback returns false only after an exception has been logged.
                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Callback for each variant list of an article. Deckmaterial resets the recorded lists and
        /// adds its variants under aktObj, Hersteller adds its variants under each Deckmaterial
        /// object, and any other list is recorded by position.
        /// </summary>
        private bool EnumVariantList(Guid id, [MarshalAs(UnmanagedType.LPStr)]  string name)
        {
            try
            {
                if(name =="Deckmaterial")
                {
                     // Resetting here makes the slot numbering start again from 0 for each
                     // article.
                     mIdList = new List<Guid>();
                     mStrList = new List<string>();
                     ExternMakeTreeVariant(id);
                     return true;
                }
                if (name == "Hersteller")
                {
                    // aktObj still points at the group here; the loop moves it to each
                    // Deckmaterial child in turn so EnumVariantListArt attaches the Hersteller
                    // variants below that child.
                    Pl2Object parpl2 = aktObj;

                    for (int i = 0; i < parpl2.mChilds.Count; i++)
                    {
                        aktObj = parpl2.mChilds[i];

                        // Each Deckmaterial variant is picked before its Hersteller variants are
                        // read, and the picks are cleared again afterwards.
                        _sdspl2_pick_variant(parpl2.mId, aktObj.mId);

                        ExternMakeTreeArtikelVariantList(parpl2.mId, id);

                        _sdspl2_clear_variants(parpl2.mId);
                    }
                    // aktObj stays at the last Deckmaterial child after this branch; EnumGroup
                    // sets it again before the slot 0 recursion.
                    return true;
                }

                // Position decides the slot: the first recorded list goes to mIdModZuord, the
                // second to mIdFormat and so on up to the sixth; a seventh or later list is only
                // appended to mIdList and mStrList.
                if (mIdList.Count == 0)
                {
                    mIdModZuord = id;
                }
                else if (mIdList.Count == 1)
                {
                    mIdFormat = id;
                }
                else if (mIdList.Count == 2)
                {
                    mLattStaerke = id;
                }
                else if (mIdList.Count == 3)
                {
                    mIdNeigBer = id;
                }
                else if (mIdList.Count == 4)
                {
                    mIdKlemBer = id;
                }
                else if (mIdList.Count == 5)
                {
                    mIdDeckFl = id;
                }

                // mStrList keeps the list names in the same order; the grid headers use names 1,
                // 2, 4 and 5.
                mStrList.Add(name);
                mIdList.Add(id);

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Static counterpart of EnumVariantList for UpdateData: the same slot bookkeeping, but
        /// Deckmaterial only resets the lists and Hersteller is passed over, so no object is
        /// created and aktObj is not touched.
        /// </summary>
        private static bool EnumVariantListHelp(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name)
        {
            try
            {
                if (name == "Deckmaterial")
                {
                    mIdList = new List<Guid>();
                    mStrList = new List<string>();
                    return true;
                }
                if (name == "Hersteller")
                {
                    return true;
                }

                if (mIdList.Count == 0)
                {
                    mIdModZuord = id;
                }
                else if (mIdList.Count == 1)
                {
                    mIdFormat = id;
                }
                else if (mIdList.Count == 2)
                {
                    mLattStaerke = id;
                }
                else if (mIdList.Count == 3)
                {
                    mIdNeigBer = id;
                }
                else if (mIdList.Count == 4)
                {
                    mIdKlemBer = id;
                }
                else if (mIdList.Count == 5)
                {
                    mIdDeckFl = id;
                }

                mStrList.Add(name);
                mIdList.Add(id);

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);            
            }

            return false;
        }
        /// <summary>
        /// Adds one Hersteller variant under the current Deckmaterial object; the cursor is not
        /// moved, so all siblings collect under the same parent.
        /// </summary>
        private bool EnumVariantListArt( Guid id, [MarshalAs(UnmanagedType.LPStr)] string name)
        {
            try
            {
                Pl2Object pl2 = new Pl2Object();
                pl2.mId = id;
                pl2.mName = name;
                pl2.mNodeType = eNodeType.ctVariantList;
                pl2.mParent = aktObj;

                aktObj.mChilds.Add(pl2);

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Level 0 callback with aktObj at a Hersteller object: picks the reported slot 0 variant
        /// on the article two parents up, adds it as a child, recurses into slot 1 and then
        /// restores the picks for the next sibling.
        /// </summary>
        private bool EnumMakeListVariant(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {
                _sdspl2_pick_variant(aktObj.mParent.mParent.mId, id);
                // parID is stored here once for the deeper levels, which pass it to the native
                // enumeration instead of walking their longer parent chains.
                parID = aktObj.mParent.mParent.mId;
                Pl2Object oldObj = aktObj;
                Pl2Object pl2 = new Pl2Object();
                pl2.mId = id;
                pl2.mName = name;
                // At this level the long name is the variant name; the text argument is not kept.
                pl2.mLongName = name;
                pl2.mParent = aktObj;

                aktObj.mChilds.Add(pl2);

                aktObj = pl2;

                // Runs the slot 1 level with the cursor at the new object, which becomes the
                // parent of every slot 1 object reported.
                ExternMakeFillListFormat(parID, mIdList[1]);
                aktObj = oldObj.mParent; //Zurück auf die Variant

                // The deeper levels leave their own picks behind, so the article's picks are
                // cleared and the Deckmaterial and Hersteller variants picked again, the same
                // state as when this callback began.
                _sdspl2_clear_variants(oldObj.mParent.mParent.mId);

                _sdspl2_pick_variant(oldObj.mParent.mParent.mId, oldObj.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mId, oldObj.mId);

                // The cursor returns to the Hersteller object so the next slot 0 variant is added
                // beside this one.
                aktObj = oldObj;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }
    
        

        /// <summary>
        /// Level 1 callback with aktObj at a slot 0 object, the article being three parents up:
        /// adds the slot 1 variant, recurses into slot 2 and restores the picks of Deckmaterial,
        /// Hersteller and the slot 0 object.
        /// </summary>
        private bool EnumFillListFormat (Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {

                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mId, id);

                Pl2Object oldObj = aktObj;
                Pl2Object pl2 = new Pl2Object();
                pl2.mId = id;
                pl2.mName = name;
                // Unlike the other levels, the long name here comes from the text argument; it
                // becomes the first grid column and the format of an imported tile.
                pl2.mLongName = text;
                pl2.mParent = aktObj;
                 
                aktObj.mChilds.Add(pl2);

                aktObj = pl2;

                ExternMakeFillListClampType(parID, mIdList[2]);

                // Clear, then re-pick top-down: Deckmaterial, Hersteller and the slot 0 object,
                // matching the state when this callback began.
                _sdspl2_clear_variants(oldObj.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mId, oldObj.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mId, oldObj.mId);

                aktObj = oldObj;
               
                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Level 3 callback with aktObj at a slot 2 object five parents below the article; adds the
        /// slot 3 variant, recurses into slot 4 and restores five picks down to the slot 2 object.
        /// </summary>
        private bool EnumFillListTiltRange(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {

                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mId, id);

                Pl2Object oldObj = aktObj;
                Pl2Object pl2 = new Pl2Object();
                pl2.mId = id;
                pl2.mName = name;
                pl2.mLongName = name;
                pl2.mParent = aktObj;

                aktObj.mChilds.Add(pl2);

                aktObj = pl2;

                // Slot 3 objects later become the labelled sub-rows of the grid rather than row
                // values.
                ExternMakeFillListBracketCharacter(parID, mIdList[4]);

                // Clears and re-picks Deckmaterial, Hersteller and the slot 0, 1 and 2 objects in
                // that order.
                _sdspl2_clear_variants(oldObj.mParent.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mId);

                aktObj = oldObj;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Last level, with aktObj at a slot 4 object seven parents below the article: picks and
        /// adds the slot 5 variant without moving the cursor or recursing, then restores all seven
        /// ancestor picks.
        /// </summary>
        private bool EnumFillListCoverSurface(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {          
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mParent.mId, id);

                Pl2Object pl2 = new Pl2Object();
                pl2.mId = id;
                pl2.mName = name;
                pl2.mLongName = name;
                pl2.mParent = aktObj;

                aktObj.mChilds.Add(pl2);
                              
                // Because aktObj was not moved, the chain is read from aktObj itself; the last
                // pick restores the slot 4 object so the next slot 5 sibling starts from the same
                // path.
                _sdspl2_clear_variants(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mParent.mId, aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mParent.mId, aktObj.mParent.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mParent.mId, aktObj.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mParent.mId, aktObj.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mParent.mId, aktObj.mParent.mParent.mId);
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mParent.mId, aktObj.mParent.mId);
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mParent.mId, aktObj.mId);
                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Level 4 callback with aktObj at a slot 3 object six parents below the article; adds the
        /// slot 4 variant, recurses into slot 5 and restores six picks down to the slot 3 object.
        /// </summary>
        private bool EnumFillListBracketCharacter(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mParent.mParent.mId, id);
                Pl2Object oldObj = aktObj;
                Pl2Object pl2 = new Pl2Object();
                pl2.mId = id;
                pl2.mName = name;
                pl2.mLongName = name;
                pl2.mParent = aktObj;

                aktObj.mChilds.Add(pl2);

                aktObj = pl2;

                // Slot 5 objects become the leaves; the selection handler turns each complete path
                // ending in one of them into at most one grid row.
                ExternMakeFillListCoverSurface(parID, mIdList[5]);

                _sdspl2_clear_variants(oldObj.mParent.mParent.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mParent.mParent.mId, oldObj.mId);

                aktObj = oldObj;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }
        
        /// <summary>
        /// Third level. The article sits four parents above the cursor, and the level recurses into
        /// tilt range with mIdList[3]. Like its siblings, this method logs exceptions and
        /// returns true to continue the enumeration.
        /// </summary>
        private bool EnumFillListClampType (Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {
                // aktObj is the slot 1 object here; its parent chain is slot 0, Hersteller,
                // Deckmaterial, article.
                _sdspl2_pick_variant(aktObj.mParent.mParent.mParent.mParent.mId, id);

                Pl2Object oldObj = aktObj;
                Pl2Object pl2 = new Pl2Object();
                pl2.mId = id;
                pl2.mName = name;
                pl2.mLongName = name;
                pl2.mParent = aktObj;

                aktObj.mChilds.Add(pl2);

                aktObj = pl2;

                ExternMakeFillListTiltRange(parID, mIdList[3]);

                // Re-picks the four ancestors in top-down order so the next slot 2 sibling starts
                // from the path that was picked when this callback began.
                _sdspl2_clear_variants(oldObj.mParent.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mId, oldObj.mParent.mId);
                _sdspl2_pick_variant(oldObj.mParent.mParent.mParent.mParent.mId, oldObj.mId);

                aktObj = oldObj;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Adds one Deckmaterial variant as a child of the object at aktObj, keeping the library's
        /// text as its long name; the cursor is not moved.
        /// </summary>
        private bool EnumVariant(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {
                Pl2Object pl2 = new Pl2Object();
                pl2.mId = id;
                pl2.mName = name;
                pl2.mLongName = text;
                pl2.mNodeType = eNodeType.ctVariantList;

                aktObj.mChilds.Add(pl2);

                pl2.mParent = aktObj;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// UpdateData callback: overwrites mStrFormat with each reported name and creates nothing.
        /// </summary>
        private static bool EnumFormat(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {
                mStrFormat = name;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Same pattern, storing each reported name into mStrClamp.
        /// </summary>
        private static bool EnumClamp(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {
                mStrClamp = name;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Stores into mStrTitlRange, which UpdateData copies to tiltRange.
        /// </summary>
        private static bool EnumTiltRange(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {
                mStrTitlRange = name;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Stores into mStrCoverSurface, which UpdateData parses into deckLengthMax when it is not
        /// empty.
        /// </summary>
        private static bool EnumCoverSurface(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {
                mStrCoverSurface = name ;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Stores into mStrBrackedCharacter, which UpdateData copies to clipName.
        /// </summary>
        private static bool EnumBracketCharacter(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text)
        {
            try
            {
                mStrBrackedCharacter =name;

                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }





        /// <summary>
        /// Maps the library's integer type to eNodeType: codes 3, 4 and 5 have their own values,
        /// and any other code, for example 0 or 7, becomes ctGroup.
        /// </summary>
        private eNodeType GetNodeType(int type)
        {

             switch (type)
            {
                case 3:
                    return eNodeType.ctLeistung;
                case 4 :
                    return eNodeType.ctVariantList;
                case 5 :
                    return eNodeType.ctVariant;
                default:
                    return eNodeType.ctGroup;
            }
        }

        /// <summary>
        /// Applies the shared look of nested grid panels: checkboxes on but the panel's own
        /// checkbox hidden, no row index or row header, a fixed header height and small centred
        /// cells. Callers change single settings afterwards, as the detail panels do by turning
        /// checkboxes and headers off.
        /// </summary>
        private void InitPanel(GridPanel panel)
        {
            try
            {
                panel.CheckBoxes = true;
                panel.ShowCheckBox = false;
                panel.ShowTreeButtons = false;
                panel.ShowTreeLines = true;
                panel.ShowRowGridIndex = false;
                panel.AllowRowHeaderResize = true;
                panel.ImmediateResize = true;
                panel.ColumnDragBehavior = ColumnDragBehavior.None;
                panel.RowHeaderWidth = 0;
                panel.DefaultRowHeight = 0;
              
                panel.ColumnHeader.RowHeight = 20;
                panel.VirtualRowHeight = 0;
                // Row heights are kept between 5 and 18; detail panels lower the maximum to 15.
                panel.MinRowHeight = 5;
                panel.MaxRowHeight = 18;


                // Each call creates new Font objects for the cells and the column headers.
                panel.DefaultVisualStyles.CellStyles.Default.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Regular);
                panel.DefaultVisualStyles.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                panel.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Regular);
                panel.DefaultVisualStyles.ColumnHeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            }

            catch (Exception ex)
            {

                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Every cell edit is cancelled, so the texts that GetDataFromRow parses back stay as the
        /// selection handler wrote them.
        /// </summary>
        private void dgvSuperData_BeginEdit(object sender, GridEditEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Rebuilds the grid for the selected tree node. For a leaf it walks the six variant levels
        /// below its Pl2Object, picks each complete path on the article and, when the article
        /// reports a minimum deck length, adds a row with a detail panel of article fields.
        /// csmiImport_Click also calls it directly after changing the selection.
        /// </summary>
        private void advTree1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Old rows are removed first, so a node without Tag leaves an empty, disabled
                // grid.
                dgvSuperData_1.PrimaryGrid.Rows.Clear();

                // The root and the intermediate nodes built in Load have no Tag.
                if (advTreeData.SelectedNode.Tag == null)
                {
                    dgvSuperData_1.Enabled = false;
                    lbxAktNode.Visible = false;
                    return;
                }                   

                Cursor.Current = Cursors.WaitCursor;

                if (advTreeData.SelectedNode.Nodes.Count == 0)
                {
                    lbxAktNode.Visible = true;
                    dgvSuperData_1.Enabled = true;
                    // The selected leaf's parent is a Deckmaterial node; the label joins both
                    // names with an arrow.
                    lbxAktNode.Text = advTreeData.SelectedNode.Parent.Text + " -> " + advTreeData.SelectedNode.Text;

                    Pl2Object pl2 = advTreeData.SelectedNode.Tag as Pl2Object;

                    // idList holds the Hersteller object, the Deckmaterial object and the article,
                    // in that order; idList[2] is the article every pick below acts on.
                    List<Guid> idList = new List<Guid>();

                    idList.Add(pl2.mId);
                    idList.Add(pl2.mParent.mId);
                    idList.Add(pl2.mParent.mParent.mId);

                    // Each slot 0 child becomes one top row labelled with its name.
                    for (int i = 0; i < pl2.mChilds.Count; i++) // Deckmaterial 
                    {
                        Pl2Object pl2Cr = pl2.mChilds[i];

                        mGridRow_1 = new GridRow(pl2Cr.mName);

                        dgvSuperData_1.PrimaryGrid.Rows.Add(mGridRow_1);

                        // The nested loops visit every path of slot 1 to slot 5 objects below this
                        // slot 0 object; with 2, 3, 1, 2 and 4 children at successive levels that
                        // is 48 paths, each giving at most one row.
                        for (int j = 0; j < pl2Cr.mChilds.Count; j++) // Modelzuordnung
                        {
                            Pl2Object pl2Mz = pl2Cr.mChilds[j];

                            for (int k = 0; k < pl2Mz.mChilds.Count; k++) // Format
                            {
                                Pl2Object pl2Fo = pl2Mz.mChilds[k];

                                for (int l = 0; l < pl2Fo.mChilds.Count; l++) //Klammerart
                                {
                                    Pl2Object pl2Ka = pl2Fo.mChilds[l];
                                    
                                    for (int n = 0; n < pl2Ka.mChilds.Count(); n++) // Neigungsbereich
                                    {
                                        Pl2Object pl2Nb = pl2Ka.mChilds[n];

                                        for (int m = 0; m < pl2Nb.mChilds.Count; m++) // Deckmaß
                                        {
                                            Pl2Object pl2Dm = pl2Nb.mChilds[m];

                                            // One row per clamp index l under the top row. When a
                                            // row already exists for this index, that row is
                                            // reused instead of adding a new
                                            // one.
                                            GridRow mGridRow = new GridRow(pl2Ka.mLongName);

                                            // A new sub-row is added only when index l is past the
                                            // existing sub-rows; otherwise the existing one is
                                            // used and keeps the label of the first slot 3 object
                                            // seen at that index.
                                            if (l >= mGridRow_1.Rows.Count)
                                            {
                                                mGridRow_1.Rows.Add(mGridRow);
                                            }

                                            else
                                            {
                                                mGridRow = mGridRow_1.Rows[l] as GridRow;
                                            }


                                            GridPanel mPanel = new GridPanel();

                                            // Each sub-row gets one panel as its first child; its
                                            // columns take names 1, 2, 4 and 5 from mStrList,
                                            // matching the four values of each row added below.
                                            if (mGridRow.Rows.Count == 0 || (mGridRow.Rows[0] as GridPanel) == null)
                                            {
                                                InitPanel(mPanel);

                                                mPanel.ShowTreeButtons = true;

                                                GridColumn column1 = new GridColumn(mStrList[1]);                                              
                                                mPanel.Columns.Add(column1);

                                                GridColumn column2 = new GridColumn(mStrList[2]);                                                
                                                column2.Width = 210;
                                                mPanel.Columns.Add(column2);

                                                GridColumn column4 = new GridColumn(mStrList[4]);
                                                column4.Width = 200;
                                                mPanel.Columns.Add(column4);


                                                GridColumn column5 = new GridColumn(mStrList[5]);
                                                mPanel.Columns.Add(column5);

                                                mGridRow.Rows.Add(mPanel);
                                            }

                                            else
                                            {
                                                // An existing panel is reused, so rows from all
                                                // paths that share the sub-row collect in one table.
                                                mPanel = mGridRow.Rows[0] as GridPanel;
                                            }

                                            // The full path is picked from scratch: clear, then
                                            // Deckmaterial, Hersteller and the slot 0 to 4
                                            // objects, and finally the slot 5 object, whose pick
                                            // result decides whether article fields are read.
                                            _sdspl2_clear_variants(idList[2]);

                                            _sdspl2_pick_variant(idList[2], idList[1]);
                                            _sdspl2_pick_variant(idList[2], idList[0]);

                                            _sdspl2_pick_variant( idList[2],  pl2Cr.mId);
                                            _sdspl2_pick_variant(idList[2], pl2Mz.mId);
                                            _sdspl2_pick_variant(idList[2], pl2Fo.mId);
                                            _sdspl2_pick_variant(idList[2], pl2Ka.mId);
                                            _sdspl2_pick_variant(idList[2], pl2Nb.mId);

                                           if (_sdspl2_pick_variant(idList[2], pl2Dm.mId))
                                            {
                                                // With the path picked, each named article field is
                                                // read as an ANSI string; the numbers stay text
                                                // until GetDataFromRow parses them.
                                                string strZiegelLength = Marshal.PtrToStringAnsi (_sdspl2_get_artikelinfo(idList[2], "if.Ziegellaenge"));
                                                string strHeadsLength = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.Kopflaenge"));
                                                string strDeckMin = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.Decklänge min"));
                                                string strEaves = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.Lattabstand Traufe"));
                                                string strDeckWidthMax = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.Deckbreite max"));
                                                string strDeckWidthMin = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.Deckbreite min"));
                                                string strLeftExposedEdge = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.Deckbreite OG links"));
                                                string strRightExposedEdge = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.Deckbreite OG rechts"));
                                                string strGewicht = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.Gewicht in KG"));
                                                string strAbsolutIndex = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "artikel.absoluteindex"));
                                         
                                                // Only paths for which the article reports a minimum
                                                // deck length produce a row.
                                                if (strDeckMin != "")
                                                {

                                                    // Row values are the long names of the slot 1, 2, 4
                                                    // and 5 objects, the slot 3 name being the sub-row
                                                    // label instead; GetDataFromRow reads cell 0 as
                                                    // clipName and cell 3 as deckLengthMax.
                                                    GridRow grdRow = new GridRow(new object[] {pl2Mz.mLongName, pl2Fo.mLongName, pl2Nb.mLongName, pl2Dm.mLongName });
                                                    // The absolute index is kept in the row Tag; the
                                                    // detail panel's first row carries it too, and
                                                    // GetDataFromRow reads it from there.
                                                    grdRow.Tag = strAbsolutIndex ;

                                                    mPanel.Rows.Add(grdRow);

                                                    // Detail panel under the row: nine label and value
                                                    // rows in a fixed order that GetDataFromRow reads by
                                                    // position, so adding or moving a row here must be
                                                    // matched there.
                                                    mPanel_1 = new GridPanel();
                                                    InitPanel(mPanel_1);
                                                    mPanel_1.CheckBoxes = false;
                                                    mPanel_1.ShowTreeLines = false;                           
                                                    mPanel_1.ShowColumnHeader = false;
                                                    mPanel_1.MaxRowHeight = 15;


                                                    mPanel_1.Columns.Add(new GridColumn(mStrMan.FindStringByKey("ImpPL2Bezeichnung")));


                                                    mPanel_1.Columns.Add(new GridColumn(mStrMan.FindStringByKey("ImpPL2Wert")));

                                                    // Row 0 feeds deckLengthMin; its label cell is grey
                                                    // and left-aligned in both the normal and the
                                                    // selected state, as in every detail row.
                                                    mPanel_1.Rows.Add(new GridRow(new object[] { mStrMan.FindStringByKey("DeckMin") + ":", strDeckMin }));
                                                    (mPanel_1.Rows[0] as GridRow).Cells[0].CellStyles.Default.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[0] as GridRow).Cells[0].CellStyles.Default.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[0] as GridRow).Cells[0].CellStyles.Selected.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[0] as GridRow).Cells[0].CellStyles.Selected.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[0] as GridRow).Cells[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                                                    mPanel_1.Rows[0].Tag = strAbsolutIndex;

                                                    // Row 1 feeds eaves; an empty value is skipped by
                                                    // GetDataFromRow.
                                                    mPanel_1.Rows.Add(new GridRow(new object[] { mStrMan.FindStringByKey("LattAbTraufe") + ":", strEaves }));
                                                    (mPanel_1.Rows[1] as GridRow).Cells[0].CellStyles.Default.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[1] as GridRow).Cells[0].CellStyles.Default.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[1] as GridRow).Cells[0].CellStyles.Selected.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[1] as GridRow).Cells[0].CellStyles.Selected.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[1] as GridRow).Cells[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                                                    mPanel_1.Rows[1].Tag = strAbsolutIndex;



                                                    // Rows 2 and 3 feed deckWidthMax and deckWidthMin,
                                                    // which GetDataFromRow parses without an empty
                                                    // check.
                                                    mPanel_1.Rows.Add(new GridRow(new object[] { mStrMan.FindStringByKey("DeckBrMax") + ":", strDeckWidthMax }));
                                                    (mPanel_1.Rows[2] as GridRow).Cells[0].CellStyles.Default.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[2] as GridRow).Cells[0].CellStyles.Default.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[2] as GridRow).Cells[0].CellStyles.Selected.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[2] as GridRow).Cells[0].CellStyles.Selected.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[2] as GridRow).Cells[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                                                    mPanel_1.Rows[2].Tag = strAbsolutIndex;


                                                    mPanel_1.Rows.Add(new GridRow(new object[] { mStrMan.FindStringByKey("DeckBrMin") + ":", strDeckWidthMin }));


                                                    (mPanel_1.Rows[3] as GridRow).Cells[0].CellStyles.Default.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[3] as GridRow).Cells[0].CellStyles.Default.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[3] as GridRow).Cells[0].CellStyles.Selected.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[3] as GridRow).Cells[0].CellStyles.Selected.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[3] as GridRow).Cells[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                                                    mPanel_1.Rows[3].Tag = strAbsolutIndex;

                                                    // Rows 4 and 5 feed vergeLeft and vergeRight;
                                                    // GetDataFromRow skips either one when empty.
                                                    mPanel_1.Rows.Add(new GridRow(new object[] { mStrMan.FindStringByKey("DeckOGL") + ":", strLeftExposedEdge }));
                                                  
                                                    (mPanel_1.Rows[4] as GridRow).Cells[0].CellStyles.Default.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[4] as GridRow).Cells[0].CellStyles.Default.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[4] as GridRow).Cells[0].CellStyles.Selected.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[4] as GridRow).Cells[0].CellStyles.Selected.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[4] as GridRow).Cells[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                                                    mPanel_1.Rows[4].Tag = strAbsolutIndex;


                                                    mPanel_1.Rows.Add(new GridRow(new object[] { mStrMan.FindStringByKey("DeckOGR") + ":", strRightExposedEdge }));
                                                    (mPanel_1.Rows[5] as GridRow).Cells[0].CellStyles.Default.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[5] as GridRow).Cells[0].CellStyles.Default.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[5] as GridRow).Cells[0].CellStyles.Selected.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[5] as GridRow).Cells[0].CellStyles.Selected.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[5] as GridRow).Cells[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                                                    mPanel_1.Rows[5].Tag = strAbsolutIndex;


                                                    // Row 6 feeds weight, the one detail value
                                                    // GetDataFromRow does not multiply by 100.
                                                    mPanel_1.Rows.Add(new GridRow(new object[] { mStrMan.FindStringByKey("Gewicht") + ":", strGewicht }));                                                  
                                                    (mPanel_1.Rows[6] as GridRow).Cells[0].CellStyles.Default.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[6] as GridRow).Cells[0].CellStyles.Default.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[6] as GridRow).Cells[0].CellStyles.Selected.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[6] as GridRow).Cells[0].CellStyles.Selected.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[6] as GridRow).Cells[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                                                    mPanel_1.Rows[6].Tag = strAbsolutIndex;


                                                    // Row 7 holds a fixed text that GetDataFromRow
                                                    // parses with the current culture and multiplies by
                                                    // 100; with a comma as decimal separator that gives
                                                    // 0.06 × 100 = 6, the value UpdateData assigns to
                                                    // ridge directly.
                                                    mPanel_1.Rows.Add(new GridRow(new object[] { mStrMan.FindStringByKey("FLA") + ":", "0,06"}));
                                                    (mPanel_1.Rows[7] as GridRow).Cells[0].CellStyles.Default.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[7] as GridRow).Cells[0].CellStyles.Default.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[7] as GridRow).Cells[0].CellStyles.Selected.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[7] as GridRow).Cells[0].CellStyles.Selected.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[7] as GridRow).Cells[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                                                    mPanel_1.Rows[7].Tag = strAbsolutIndex;


                                                    // Row 8 repeats the slot 1 long name and feeds
                                                    // RoofTileInfo.format.
                                                    mPanel_1.Rows.Add(new GridRow(new object[] { mStrMan.FindStringByKey("Format") +":",  pl2Mz.mLongName}));
                                                    (mPanel_1.Rows[8] as GridRow).Cells[0].CellStyles.Default.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[8] as GridRow).Cells[0].CellStyles.Default.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[8] as GridRow).Cells[0].CellStyles.Selected.Background.Color1 = Color.LightGray;
                                                    (mPanel_1.Rows[8] as GridRow).Cells[0].CellStyles.Selected.Background.Color2 = Color.LightGray;
                                                    (mPanel_1.Rows[8] as GridRow).Cells[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                                                    mPanel_1.Rows[0].Tag = strAbsolutIndex;


                                                    // Panel Tag: an info text from six article fields
                                                    // joined by carriage returns, a zero that becomes
                                                    // deckWidthHalf, and the article id followed by the
                                                    // eight path ids joined by semicolons, which
                                                    // UpdateData later splits to pick the same path
                                                    // again.
                                                    mPanel_1.Tag = new object[] { mStrMan.FindStringByKey("Manufactor")+ ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.URL01")) + "\r" +
                                 mStrMan.FindStringByKey("ImpPL2Modell")+ ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.URL02")) + "\r" +
                                mStrMan.FindStringByKey("ImpPL2ZusatzInfo") + ": "+  Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.URL03")) + "\r" +
                 mStrMan.FindStringByKey("ImpPL2Verlegeanleitung") + ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.PDF01")) + "\r" +
                         mStrMan.FindStringByKey("ImpPL2ProdDeckMat") + ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.PDF02")) + "\r" +
                          mStrMan.FindStringByKey("ImpPL2ProdKlammern") + ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idList[2], "if.PDF03")) ,
                                                                                             0d , idList[2] + ";" + idList[1] + ";" + idList[0] + ";" + pl2Cr.mId + ";" + pl2Mz.mId + ";" + pl2Fo.mId + ";" + pl2Ka.mId + ";" + pl2Nb.mId + ";" + pl2Dm.mId };
                                                    mPanel_1.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
                                                    grdRow.Rows.Add(mPanel_1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // The cursor is reset after the catch, so also after an error.
            Cursor.Current = Cursors.Default;
        }

       

        /// <summary>
        /// Context menu import: for a leaf it imports every row of the current grid; for another
        /// node it selects each descendant up to three levels down, rebuilds the grid for it and
        /// imports all its rows, each batch going to the manufacturer named by the node selected at
        /// that moment.
        /// </summary>
        private void csmiImport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                List<RoofTileInfo> AktZiegelList = new List<RoofTileInfo>();

                // Leaf case: the grid was already built when the node was selected.
                if (advTreeData.SelectedNode.Nodes.Count == 0)
                {
                    getData(AktZiegelList);
                }
                else
                {
                    DevComponents.AdvTree.Node FirstNode = advTreeData.SelectedNode;

                    for (int i = 0; i < FirstNode.Nodes.Count; i++)
                    {
                        DevComponents.AdvTree.Node secoundNode = FirstNode.Nodes[i];

                        // A child without children is imported itself; selecting the root reaches
                        // the leaves at the third level, selecting an article node at the second.
                        if (secoundNode.Nodes.Count == 0)
                        {
                            advTreeData.SelectedNode = secoundNode;
                            // The handler is called directly with null arguments so the grid is
                            // rebuilt before getData reads it.
                            advTree1_SelectedIndexChanged(null, null);
                            getData(AktZiegelList);
                        }
                        for (int j = 0; j < secoundNode.Nodes.Count; j++)
                        {
                            DevComponents.AdvTree.Node ThirthNode = secoundNode.Nodes[j];

                            if (ThirthNode.Nodes.Count == 0)
                            {
                                advTreeData.SelectedNode = ThirthNode;
                                advTree1_SelectedIndexChanged(null, null);
                                getData(AktZiegelList);
                            }
                            for (int k = 0; k < ThirthNode.Nodes.Count; k++)
                            {
                                DevComponents.AdvTree.Node fourhNode = ThirthNode.Nodes[k];
                       
                                // Nodes at the third level are selected without checking for
                                // children; in the tree built in Load they are leaves.
                                advTreeData.SelectedNode = fourhNode;
                                advTree1_SelectedIndexChanged(null, null);
                                getData(AktZiegelList);
                            }
                        }
                    }
                }

                // One message for the whole run, because getData hands its batches to SetData
                // without a message.
                MessageBox.Show(mStrMan.FindStringByKey("ImpPL2Imported"));


                Cursor.Current = Cursors.Default;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }




        /// <summary>
        /// Collects every panel row of the current grid, without looking at checkboxes, into the
        /// given list and then passes the batch to SetData; the list is cleared afterwards so the
        /// caller can reuse it for the next node.
        /// </summary>
        private void getData(List<RoofTileInfo> AktZiegelList)
        {
            try
            {

                for (int i = 0; i < dgvSuperData_1.PrimaryGrid.Rows.Count; i++)       //Deckmaterial
                {
                    GridRow mGridRow_1 = dgvSuperData_1.PrimaryGrid.Rows[i] as GridRow;

                    GridElement firstRow = mGridRow_1.Rows[0];

                    for (int j = 0; j < mGridRow_1.Rows.Count; j++) //Modelzuordnung
                    {
                        // An error in one sub-row is logged and the loop goes on with the next
                        // sub-row.
                        try
                        {
                            GridPanel mPanel = (mGridRow_1.Rows[j] as GridRow).Rows[0] as GridPanel;

                            for (int l = 0; l < mPanel.Rows.Count; l++)  //Format
                            {
                                GridRow aktRow = mPanel.Rows[l] as GridRow;

                                GridPanel mPanel1 = aktRow.Rows[0] as GridPanel;

                                // GetDataFromRow returns null when parsing fails. Such a row is
                                // not added to the list.
                                RoofTileInfo aktZiegel = GetDataFromRow(aktRow  , mGridRow_1);
                                if (aktZiegel != null)
                                {
                                    AktZiegelList.Add(aktZiegel);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Globals.AddError(ex);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {
                // Runs in finally, so rows collected before an error are still merged; the tiles
                // stay in the manufacturer list after Clear because only this list's references
                // are removed.
                SetData(AktZiegelList, false);
                AktZiegelList.Clear();
            }
        }

        /// <summary>
        /// Imports the checked rows: a panel row counts when it, its sub-row or its top row is
        /// checked. When no row is collected a hint is shown instead of calling SetData.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                List<RoofTileInfo> AktZiegelList = new List<RoofTileInfo>();

                           for (int i = 0; i < dgvSuperData_1.PrimaryGrid.Rows.Count; i++)       //Deckmaterial
                {
                    GridRow mGridRow_1 = dgvSuperData_1.PrimaryGrid.Rows[i] as GridRow;

                          bool bAllAktRowsck = mGridRow_1.Checked;

                    for (int j = 0; j < mGridRow_1.Rows.Count; j++) //Modelzuordnung
                    {
                        GridRow mGridRow = mGridRow_1.Rows[j] as GridRow;

            

                        bool bAllPL2Rowsck = mGridRow.Checked;

                        GridPanel mPanel = mGridRow.Rows[0] as GridPanel;

                        for (int k = 0; k < mPanel.Rows.Count; k++)  //Format
                        {
                            GridRow aktRow = mPanel.Rows[k] as GridRow;

                            GridPanel mPanel1 = aktRow.Rows[0] as GridPanel;
                                                      
                            bool bAktRowck = aktRow.Checked;

                            // For example, a checked top row imports all of its panel rows even
                            // when none of them is checked.
                            if (bAktRowck || bAllAktRowsck || bAllPL2Rowsck)
                            {
                                RoofTileInfo aktZiegel = GetDataFromRow(aktRow , mGridRow_1);
                                if (aktZiegel != null)
                                {
                                    AktZiegelList.Add(aktZiegel);
                                }
                            }
                        }
                    }
                }

                // Rows that fail to parse are left out, so a selection in which every row fails
                // also ends in the hint.
                if (AktZiegelList.Count == 0)
                {
                    MessageBox.Show(mStrMan.FindStringByKey("ImpPL2Sel"));
                }
                else
                {
                    SetData(AktZiegelList, true);
                }
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Builds a RoofTileInfo from one panel row and its detail panel. row is the top row, and
        /// the sub-row is found as aktRow's grandparent; numeric texts are parsed with the current
        /// culture and, except weight, multiplied by 100. Any parse or cast error is logged and
        /// null returned.
        /// </summary>
        RoofTileInfo GetDataFromRow(GridRow aktRow, GridRow row )
        {
            try
          {
                RoofTileInfo AktZiegel = new RoofTileInfo();

                // aktRow's parent is the panel and the panel's parent is the sub-row labelled with
                // the slot 3 name.
                GridRow mGridRow_1 = aktRow.Parent.Parent as GridRow;

                // The name joins the top row text and the sub-row text with a space, so two rows
                // under the same top row and sub-row get the same name and SetData keeps only the
                // first.
                AktZiegel.name = row.Cells[0].Value.ToString() + " " + mGridRow_1.Cells[0].Value.ToString();
                // parentName is the text of the selected tree node, so during csmiImport_Click it
                // is the node selected for that batch.
                AktZiegel.parentName = advTreeData.SelectedNode.Text;
                AktZiegel.tiltRange = mGridRow_1.Cells[0].Value.ToString();
                if (aktRow.Cells[3].Value.ToString() != "")
                {
                    // Example: a cell text of 0.38, read in a culture with a point as decimal
                    // separator, gives 38.
                    AktZiegel.deckLengthMax = double.Parse(aktRow.Cells[3].Value.ToString()) * 100;
                }

                AktZiegel.clipName = aktRow.Cells[0].Value.ToString();

                GridPanel mPanel1 = aktRow.Rows[0] as GridPanel;

                object[] obj = mPanel1.Tag as object[];

                GridRow aktAktRow = mPanel1.Rows[0] as GridRow;

                // Unlike the optional fields, the minimum length has no empty check; the selection
                // handler adds a row only when it is not empty.
                AktZiegel.deckLengthMin = double.Parse(aktAktRow.Cells[1].Value.ToString()) * 100;

                aktAktRow = mPanel1.Rows[1] as GridRow;

                if (aktAktRow.Cells[1].Value.ToString() != "")
                {

                    // Spaces are removed before parsing; an empty eaves text leaves the field at
                    // its default.
                    AktZiegel.eaves = double.Parse(aktAktRow.Cells[1].Value.ToString().Replace(" ", "")) * 100;
                }

                aktAktRow = mPanel1.Rows[2] as GridRow;
                AktZiegel.deckWidthMax = double.Parse(aktAktRow.Cells[1].Value.ToString().Replace(" ", "")) * 100;

                aktAktRow = mPanel1.Rows[3] as GridRow;
                AktZiegel.deckWidthMin = double.Parse(aktAktRow.Cells[1].Value.ToString().Replace(" ", "")) * 100;

                aktAktRow = mPanel1.Rows[4] as GridRow;
                if (aktAktRow.Cells[1].Value.ToString() != "")
                {
                    AktZiegel.vergeLeft = double.Parse(aktAktRow.Cells[1].Value.ToString().Replace(" ", "")) * 100;
                }

                aktAktRow = mPanel1.Rows[5] as GridRow;
                if (aktAktRow.Cells[1].Value.ToString() != "")
                {
                    AktZiegel.vergeRight = double.Parse(aktAktRow.Cells[1].Value.ToString().Replace(" ", "")) * 100;
                }

                aktAktRow = mPanel1.Rows[6] as GridRow;
                AktZiegel.weight = double.Parse(aktAktRow.Cells[1].Value.ToString().Replace(" ", ""));

                aktAktRow = mPanel1.Rows[7] as GridRow;
                AktZiegel.ridge = double.Parse(aktAktRow.Cells[1].Value.ToString().Replace(" ", "")) * 100;

                aktAktRow = mPanel1.Rows[8] as GridRow;
                AktZiegel.format = aktAktRow.Cells[1].Value.ToString();

                // AbsIdx comes from the first detail row's Tag, set to the article's absolute
                // index when the grid was built; UpdateData finds tiles by this value.
                AktZiegel.AbsIdx = ((mPanel1.Rows[0] as GridRow) as GridElement).Tag.ToString();

                // The material follows the selected node's parent text: parents matching three
                // looked-up strings map to three material strings, and any other parent leaves
                // material unset.
                if (advTreeData.SelectedNode.Parent.Text == mStrMan.FindStringByKey("ImpPL2Biberschwanzziegel"))
                {
                    AktZiegel.material = mStrMan.FindStringByKey("ImpPL2Biberschwanz");
                }

                else if (advTreeData.SelectedNode.Parent.Text == mStrMan.FindStringByKey("ImpPL2Betondachstein"))
                {
                    AktZiegel.material = mStrMan.FindStringByKey("ImpPL2FrankKlausRot");
                }

                else if (advTreeData.SelectedNode.Parent.Text == mStrMan.FindStringByKey("ImpPL2Tonziegel"))
                {
                    AktZiegel.material = mStrMan.FindStringByKey("ImpPL2TessinerLachsrot");
                }

                AktZiegel.info = obj[0].ToString();
                // obj[1] is the zero stored in the panel Tag, so deckWidthHalf becomes 0.
                AktZiegel.deckWidthHalf = double.Parse(obj[1].ToString()) * 100;
                // Tag keeps the semicolon-joined id path for UpdateData.
                AktZiegel.Tag = obj[2];

                // width and dis are midpoints: deckWidthMax 22 and deckWidthMin 20 give width 21;
                // deckLengthMax 38 and deckLengthMin 34 give dis 36, which lastDis copies.
                AktZiegel.width = (AktZiegel.deckWidthMax + AktZiegel.deckWidthMin) * 0.5;
                AktZiegel.dis = (AktZiegel.deckLengthMax + AktZiegel.deckLengthMin) * 0.5;
                AktZiegel.lastDis = AktZiegel.dis;

                return AktZiegel;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }

        /// <summary>
        /// Merges a batch into the manufacturer whose name equals the selected tree node's text,
        /// creating and appending one when none exists, and adds each tile whose name is not yet
        /// present; tiles already stored are left as they are.
        /// </summary>
        void SetData(List<RoofTileInfo> list , bool ShowMessage)
        {
            try
            {
                RoofTileManufactor AktfRoofTilManu = null;

                // The first manufacturer with a matching name is used.
                for (int i = 0; i < mRoofTitleManufactor.Count; i++)
                {
                    if (mRoofTitleManufactor[i].name == advTreeData.SelectedNode.Text)
                    {
                        AktfRoofTilManu = mRoofTitleManufactor[i];
                        break;
                    }
                }

                if (AktfRoofTilManu == null)
                {
                    AktfRoofTilManu = new RoofTileManufactor(advTreeData.SelectedNode.Text);
                    mRoofTitleManufactor.Add(AktfRoofTilManu);
                }

                for (int i = 0; i < list.Count; i++)
                {

                    // The lookup runs against the growing roofTiles list, so a name that appears
                    // twice in the batch is added only once.
                    RoofTileInfo AktRoofTil = AktfRoofTilManu.roofTiles.Find(bk => ((bk as RoofTileInfo).name == (list[i] as RoofTileInfo).name));

                    if (AktRoofTil == null)
                    {
                       AktfRoofTilManu.roofTiles.Add(list[i]); 
                    }
                }
                // csmiImport_Click reaches this through getData with false and shows its own
                // message once at the end.
                if (ShowMessage)
                {
                    MessageBox.Show(mStrMan.FindStringByKey("ImpPL2Imported"));
                    Cursor.Current = Cursors.Default;
                }
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Static refresh of stored tiles: args[0] holds absolute indices separated by semicolons.
        /// For each index the first matching tile is found, its stored id path is picked again on
        /// the article, names and article fields are read back into the tile, and after the loop
        /// the whole manufacturer list is saved to XML.
        /// </summary>
        public static void UpdateData(string[] args, StringManager mStrMan)
        {
            try
            {
                // Log and catalogue paths are based on Application.StartupPath here, not on
                // Globals.mProgramPath as in Load.
                _sdspl2_set_logfilename(Application.StartupPath + "\\DRABETROLogError.txt");

                if (!_sdspl2_loadpl2file(Application.StartupPath + "\\" + mPath, "de"))
                {
                    MessageBox.Show(mStrMan.FindStringByKey("DataBaseNotLoad"));
                    return;
                }

                // Only the first argument is used; an argument holding three indices joined by
                // semicolons refreshes three tiles.
                args = args[0].Split(new char[] { ';' });


                foreach (string aktIdx in args)
                {
                    // row and cloumn remember where the tile was found so it can be written back
                    // in place.
                    int row = -1, cloumn = -1;

                    RoofTileInfo roof = null;
                    bool found = false;
                    // The search stops at the first tile with an equal AbsIdx across all
                    // manufacturers; an index without a match is skipped.
                    for (int i = 0; i < mRoofTitleManufactor.Count; i++)
                    {
                        RoofTileManufactor ziegelHersteller = mRoofTitleManufactor[i];

                        row = i;
                         for (int b = 0; b < ziegelHersteller.roofTiles.Count; b++)
                        {
                            if (ziegelHersteller.roofTiles[b].AbsIdx == aktIdx)
                            {
                                roof = ziegelHersteller.roofTiles[b];
                                cloumn = b;

                                found = true;
                                break;
                            }
                         }

                        if (found)
                            break;
                    }

                    if (roof != null)
                    {
                        // strList[0] is the article id and the following entries are the path ids
                        // in the order the selection handler joined them.
                        string[] strList = roof.Tag.ToString().Split(new char[] { ';' });

                        Marshal.PtrToStringAnsi(_sdspl2_get_currentpl2());

                        Guid id = _sdspl2_get_stueckliste_id(0);
                        _sdspl2_get_objectname(id);

                        idParentUpdate = new Guid(strList[0]);


                        mIdList = new List<Guid>();

                        // The lists are rebuilt from the article's own variant lists, so indices 1
                        // to 5 below name the same slots as when the tile was imported, provided
                        // the library reports the lists in the same order.
                        ExternMakeTreeArtikelVariantListHelp(idParentUpdate);

                        // Picks start from nothing and then follow the stored path from
                        // Deckmaterial down to the slot 5 variant.
                        _sdspl2_clear_variants(idParentUpdate);


                        bool bPicked = true;

                        for (int i = 1; i < strList.Length; i++)
                        {
                            // When the stored path can no longer be picked, this tile is
                            // skipped and the refresh goes on with the next index.
                            if (!_sdspl2_pick_variant(idParentUpdate, new Guid(strList[i])))
                            {
                                bPicked = false;
                                break;
                            }
                        }

                        if (!bPicked)
                        {
                            continue;
                        }

                         // Each call overwrites one static name with the last variant reported for
                         // that list.
                         ExternMakeFormat(idParentUpdate,mIdList[1]);
                        ExternMakeClampType(idParentUpdate, mIdList[2]);
                        ExternMakeTiltRange (idParentUpdate, mIdList[3]);
                        ExternMakeBracketCharacter(idParentUpdate, mIdList[4]);
                        ExternMakeCoverSurface(idParentUpdate, mIdList[5]);


                        // Text fields come from those names: format from slot 1, tiltRange from
                        // slot 3, clipName from slot 4 and deckLengthMax from slot 5.
                        roof.format = mStrFormat;
                        roof.tiltRange = mStrTitlRange;
                        if (mStrCoverSurface != "")
                        {
                            roof.deckLengthMax = double.Parse(mStrCoverSurface) * 100;
                        }   
                        roof.clipName = mStrBrackedCharacter;


                        // Numeric fields are re-read from the article; a parse error shows its
                        // message, and the tile is still written back with the fields set before
                        // the error.
                        try
                        {
                            // Minimum length, minimum width, left verge and weight are parsed
                            // without an empty check, while eaves, maximum width and right verge
                            // are skipped when empty.
                            roof.deckLengthMin = double.Parse(Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idParentUpdate, "if.Decklänge min"))) * 100;

                            string strlattAbstand = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idParentUpdate, "if.Lattabstand Traufe"));

                            if (strlattAbstand != "")
                            {
                                roof.eaves = double.Parse(strlattAbstand) * 100;
                            }

                            string strDeckWidthMax = (Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idParentUpdate, "if.Deckbreite max")));

                            if (strDeckWidthMax != "")
                            {
                                roof.deckWidthMax = double.Parse(strDeckWidthMax) * 100;
                            }
                            roof.deckWidthMin = double.Parse(Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idParentUpdate, "if.Deckbreite min"))) * 100;
                            roof.vergeLeft = double.Parse(Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idParentUpdate, "if.Deckbreite OG links"))) * 100;

                            string szStrRight = (Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idParentUpdate, "if.Deckbreite OG rechts")));

                            if (szStrRight != "")
                            {
                                roof.vergeRight = double.Parse(szStrRight) * 100;
                            }
                            roof.weight = double.Parse(Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idParentUpdate, "if.Gewicht in KG")));
                            // AbsIdx is replaced by the value the article reports now, so a later
                            // update has to pass that value.
                            roof.AbsIdx = Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(idParentUpdate, "artikel.absoluteindex"));
                            // deckWidthHalf 0 matches the value the import path stores; ridge is
                            // assigned 6 directly instead of being parsed.
                            roof.deckWidthHalf = 0;
                            roof.width = (roof.deckWidthMax + roof.deckWidthMin) * 0.5;
                            roof.dis = (roof.deckLengthMax + roof.deckLengthMin) * 0.5;
                            roof.lastDis = roof.dis;
                            roof.ridge = 6;
                            // The info text is built from the same six article fields as in the
                            // selection handler, with texts from GetString, and ends with a
                            // carriage return.
                            roof.info = mStrMan.GetString("Manufactor") +": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(new Guid(strList[0]), "if.URL01")) + "\r" +
                                         mStrMan.GetString("ImpPL2Modell") + ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(new Guid(strList[0]), "if.URL02")) + "\r" +
                                        mStrMan.GetString("ImpPL2ZusatzInfo") + ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(new Guid(strList[0]), "if.URL03")) + "\r" +
                         mStrMan.GetString("ImpPL2Verlegeanleitung") + ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(new Guid(strList[0]), "if.PDF01")) + "\r" +
                                 mStrMan.GetString("ImpPL2ProdDeckMat") + ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(new Guid(strList[0]), "if.PDF02")) + "\r" +
                                  mStrMan.GetString("ImpPL2ProdKlammern") + ": " + Marshal.PtrToStringAnsi(_sdspl2_get_artikelinfo(new Guid(strList[0]), "if.PDF03")) + "\r";
                          
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);                          
                        }

                         // Stores the tile back at the position found in the search.
                         mRoofTitleManufactor[row].roofTiles[cloumn] = roof;
                    }
                }

                // Saving happens once after all indices; an exception earlier in this try skips
                // it, because the empty catch ends the method.
                SafeTofile();
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Serializes the whole shared manufacturer list to RoofTileDef.xml in the XmlFiles folder
        /// under Globals.mStandardPath, overwriting the file; a null list writes nothing.
        /// </summary>
        private static void SafeTofile()
        {
            StreamWriter writer = null;

            try
            {

                if (mRoofTitleManufactor == null)
                {
                    return;
                }

                XmlSerializer xmls = new XmlSerializer(typeof(List<RoofTileManufactor>));

                writer = new StreamWriter(Globals.mStandardPath + @"XmlFiles\RoofTileDef.xml", false);

                xmls.Serialize(writer, mRoofTitleManufactor);
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {

                // The writer is closed even when serialization fails, and the failure itself is
                // logged.
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
    }
}
