namespace Beaver.Forms.Generell
{
   #region Using directives

   using DevComponents.DotNetBar;
   using System;
   using System.ComponentModel;
   using System.Collections;
   using System.Collections.Specialized;
   using System.Windows.Forms;

   using BeaverDll;
   using BeaverDll.View3D;
   using BeaverDll.View3D.XModel;
   using BeaverDll.Common;
   using BeaverRes;
   using MCppLink;

   using Beaver.Common;
   using Beaver.Common.Exports;
   using Beaver.Commands.Generell;

   #endregion Using directives

   /*
    * In diesem Dialog wird zuerst eine Maschinenliste im RAM
    * erzeugt und dann in die Datei geschrieben.
    * Dies findet in den Methoden 'BuildMachineTree' und
    * 'createMachineFileForInterface' statt.
    */

   /// <summary>
   /// Dialog MachineListDlg.
   /// </summary>
   public class MachineListDlg : BeaverBaseForm
   {
      #region Constants

      /// <summary>
      /// Name der Attribute 'cnc_change' und 'cnc_pack', 
      /// die dazu dienen, die ausgewählten Baugruppen 
      /// zu identifizieren.
      /// </summary>
      private const string ATTR_CNC_CHANGE = "CNC_Change";
      private const string ATTR_CNC_PACKET = "CNC_Packet";

      #endregion Constants

      private string mFileName = "";
      // Einstellungsdialog.
      private BuildMachineListDlg mSettingsDlg;
      // Schweizmesserbaum.
      private NCTreeStructW mRefTree, mSubTree, mModTree;
      // Objekt 'NcMachineW'.
      private NcMachineW mMachine;
      // Schnittstellentyp.
      private eMachineExportType mMachineType;
      // Liste der ids der zu exportierenden grundsätzlich ausgewählten
      // Bauteile (müssen nicht unbedingt CNC_Pos haben).
      private ArrayList mBasicIDs, mSubIDs;
      // Liste der id's der zu exportierenden Elemente (müssen CNC_Pos haben).
      private longArrayW mSubClientIDs;
      // id des gewählten Knotens (ist entweder eine einzelne id oder 0).
      private int mBasicID;
      /// <summary>
      /// Attribute für die allgemeine Nummerierung der CNC-Position.
      /// </summary>
      private bool mRenumeration, mRebuild, mPacket;
      public bool mMarkNum;

      private StringManager mStrMan; // Sprachdatei.
      private ProjectData mProject;
      private int mLastLayerNr;

      private System.Windows.Forms.ListBox listBox1;
      private System.Windows.Forms.Timer timer1;
      private ButtonX btnPrint;
      private IContainer components;

      #region Constructors
      /// <summary>
      /// Durch diesen Konstruktor soll der Dialog
      /// MachineListDialog gestartet werden.
      /// </summary>
      /// <param name="settingsDlg">Einstellungsdialog.</param>
      /// <param name="parent">MDIParent.</param>
      /// <param name="machine">NC-Maschine.</param>
      /// <param name="modTree">Schweizmesserbaum.</param>
      /// <param name="basicIDs">
      /// Sortierte Liste der ausgewählten Einzelbauteile.
      /// </param>
      /// <param name="subIDs">
      /// Sortierte Liste der ausgewählten Baugruppen-ids.
      /// </param>
      /// <param name="filename">Dateiname für die Ausgabefile.</param>
      /// <param name="renumeration">Nummerierung neu vorgeben (true) oder alte Nummerierung beibehalten (false) </param>
      /// <param name="save">
      /// Flag, ob der Button zum Speichern des Reports angezeigt werden soll (true) oder nicht (false).
      /// </param>
      public MachineListDlg(
         BuildMachineListDlg settingsDlg, MDIParent parent, NcMachineW machine,
         NCTreeStructW modTree, ArrayList basicIDs, ArrayList subIDs,
         eMachineExportType machineType, string filename,
         bool renumeration, bool rebuild, bool packet, bool save
         )
         : base(parent) // Basisklasse.
      {
         InitializeComponent();

         // Einstellungsdialog.
         this.mSettingsDlg = settingsDlg;
         this.mMachine = machine;
         this.mSubIDs = subIDs;
         this.mBasicIDs = basicIDs;
         this.mMachineType = machineType;
         this.mFileName = filename;
         this.mRenumeration = renumeration;
         this.mRebuild = rebuild;
         this.mPacket = packet;
         this.mStrMan = parent.StrMan;
         this.mRefTree = this.mMdiParent.NcTree;
         this.mModTree = modTree;

         // Wenn genau 1 id bei basicIDs vorhanden ist, dann kann dies entweder ein Element
         // oder 0 (für ganze Baumstruktur) sein, wenn mehr als 1 id drin ist, dann ist dort
         // auf jeden Fall die 0 eingetragen, da mehr als 1 Element nur zusammen über den
         // Baukalsten gewählt werden kann.
         if (this.mBasicIDs.Count > 1)
            this.mBasicID = 0;
         else
            this.mBasicID = (int)this.mBasicIDs[0];

         // Falls der Exportbutton nicht sichtbar gestellt werden soll
         if (!save)
            btnPrint.Visible = false;
      }

      /// <summary>
      /// Constructor for the external host call: project, strings and the layer counter are passed
      /// in instead of coming from the main window; the settings dialog is passed as in the other
      /// constructor, since the export reads its timber choices.
      /// </summary>
      public MachineListDlg(
         BuildMachineListDlg settingsDlg, NCTreeStructW refTree, NcMachineW machine,
         NCTreeStructW modTree, ArrayList basicIDs, ArrayList subIDs,
         eMachineExportType machineType, string filename,
         bool renumeration, bool rebuild, bool packet, bool isCalledFromNemetschek,
         StringManager strMan, ProjectData project, int lastLayerNr, bool save
         )
         : base(isCalledFromNemetschek) // Basisklasse.
      {
         InitializeComponent();

         // Einstellungsdialog.
         this.mSettingsDlg = settingsDlg;
         this.mMachine = machine;
         this.mSubIDs = subIDs;
         this.mBasicIDs = basicIDs;
         this.mMachineType = machineType;
         this.mFileName = filename;
         this.mRenumeration = renumeration;
         this.mRebuild = rebuild;
         this.mPacket = packet;

         this.mIsCalledFromNemetschek = isCalledFromNemetschek;
         this.mStrMan = strMan;
         this.mProject = project;
         this.mLastLayerNr = lastLayerNr;
         this.mRefTree = refTree;
         this.mModTree = modTree;

         // Wenn genau 1 id bei basicIDs vorhanden ist, dann kann dies entweder ein Element
         // oder 0 (für ganze Baumstruktur) sein, wenn mehr als 1 id drin ist, dann ist dort
         // auf jeden Fall die 0 eingetragen, da mehr als 1 Element nur zusammen über den
         // Baukalsten gewählt werden kann.
         if (this.mBasicIDs.Count > 1)
            this.mBasicID = 0;
         else
            this.mBasicID = (int)this.mBasicIDs[0];

         // Falls der Exportbutton nicht sichtbar gestellt werden soll
         if (!save)
            btnPrint.Visible = false;
      }

      /// <summary>
      /// Durch diesen Konstruktor soll die Erstellung der 
      /// CNC-Datei direkt geschehen, ohne dass dazu 
      /// der Dialog gestartet wird. Dieser Konstruktor
      /// wird beim Export per Schnittstelle verwendet.
      /// </summary>
      /// <param name="parent">MDIParent.</param>
      /// <param name="machine">NC-Maschine</param>
      /// <param name="selTree">Schweizmesserbaum.</param>
      /// <param name="selID">
      /// Id des markierten Baums.<br></br>
      /// Wenn 0 markiert, wird gesamter Baum übergeben, 
      /// ansonsten nur markierten Teilbaum.
      /// </param>
      /// <param name="typ">Typ der Schnittstelle.</param>
      /// <param name="filename">Dateiname für die Ausgabefile.</param>
      /// <param name="createFile">
      /// Flag, wenn Datei direkt erstellt werden soll.
      /// </param>
      public MachineListDlg(
         MDIParent parent, NcMachineW machine, NCTreeStructW selTree,
         int selID, eMachineExportType typ, string filename, bool createFile
         )
         : base(parent) // Basisklasse.
      {
         InitializeComponent();

         this.mMachine = machine;
         this.mRefTree = selTree;
         this.mBasicID = selID;
         this.mMachineType = typ;
         this.mFileName = filename;

         // Datei erstellen?
         if (createFile)
            createMachineFileForInterface();
      }
      #endregion Constructors

      protected override void Dispose( bool disposing )
      {
         if (disposing && (components != null))
         {
            components.Dispose();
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
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineListDlg));
         this.listBox1 = new System.Windows.Forms.ListBox();
         this.timer1 = new System.Windows.Forms.Timer(this.components);
         this.btnPrint = new DevComponents.DotNetBar.ButtonX();
         this.SuspendLayout();
         // 
         // listBox1
         // 
         resources.ApplyResources(this.listBox1, "listBox1");
         this.listBox1.Name = "listBox1";
         // 
         // timer1
         // 
         this.timer1.Interval = 10;
         this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
         // 
         // btnPrint
         // 
         this.btnPrint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         resources.ApplyResources(this.btnPrint, "btnPrint");
         this.btnPrint.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
         this.btnPrint.Name = "btnPrint";
         this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
         // 
         // MachineListDlg
         // 
         resources.ApplyResources( this, "$this" );
         this.buttonCancelVisible = true;
         this.buttonFromStandardVisible = true;
         this.buttonStandardVisible = true;
         this.Controls.Add( this.btnPrint );
         this.Controls.Add( this.listBox1 );
         this.Name = "MachineListDlg";
         this.Load += new System.EventHandler( this.MachineReportDlg_Load );
         this.Controls.SetChildIndex( this.listBox1, 0 );
         this.Controls.SetChildIndex( this.btnPrint, 0 );
         this.ResumeLayout( false );

      }
      #endregion

      #region Methoden

      #region Allgemein
      /// <summary>
      /// Diese Methode sortiert die beiden Listen so,
      /// dass danach bei einer gewöhnlichen Schleife
      /// die Nummern aufsteigend angeordnet sind.
      /// </summary>
      public void SortValuePairs(ArrayList argList, ArrayList valList)
      {
         // Insertion sort that moves entries in both lists together, so each value stays paired
         // with its argument. Lists of different length make the valList indexing throw, and the
         // error is only logged.
         try
         {
            for (int i = 1; i < argList.Count; ++i)
            {
               if ((int)argList[i] < (int)argList[i - 1])
               {
                  for (int j = 0; j < i; ++j)
                  {
                     // After the Insert, index i holds a value that is not smaller than the one
                     // just moved, so the inner loop carries on without moving that value a second
                     // time.
                     if ((int)argList[i] < (int)argList[j])
                     {
                        // Einfuegen des Arguments.
                        argList.Insert(j, argList[i]);
                        argList.RemoveAt(i + 1);
                        // Einfuegen des Wertes.
                        valList.Insert(j, valList[i]);
                        valList.RemoveAt(i + 1);
                     }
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
      /// Sammeln der Id's für die angefragten Baugruppen
      /// des mRefTrees. Die Liste repräsentiert die
      /// Liste der im Dialog angekreuzten Baugruppen.
      /// </summary>
      private longArrayW GetBasicIDs()
      {
         try
         {
            longArrayW list;
            // Above 0, only the subtree of the selected node is collected. At 0, every selected id
            // is copied into a temporary tree so that the ids of all of them are gathered in one
            // pass.
            if (mBasicID > 0)
               list = mRefTree.BOUGH_GetTreeIDArray(mBasicID,
                  (int)eNodeClass.constNCObject,
                  (int)eNodeClass.constNCSurface);
            else
            {
               NCTreeStructW tempTree = new NCTreeStructW(false);
               foreach (int basicID in mBasicIDs)
                  tempTree.BOUGH_InsertNode(0, true, mRefTree, basicID);
               list = tempTree.BOUGH_GetTreeIDArray(0, (int)eNodeClass.constNCObject,
                  (int)eNodeClass.constNCSurface);
            }
            return list;
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
            return null;
         }
      }

      /// <summary>
      /// Sammeln aller Elemente, welche schon im
      /// Schweizmesserbaum denselben Wert als CNC-Position
      /// zugewiesen bekommen haben. Das Maximum herausfiltern.
      /// </summary>
      private int GetMaxCncPosNumber()
      {
         try
         {
            ArrayList numbers = new ArrayList();
            longArrayW basicIDs = GetBasicIDs();
            // GetBasicIDs returns null on error, which would make the Count access throw here; the
            // catch below then returns 0.
            for (int i = 0; i != basicIDs.Count; ++i)
            {
               mRefTree.NODE_SetAsCurrent(basicIDs.ItemVal(i));
               if (mRefTree.NODE_AttribGet("CNC_Pos") != null)
                  numbers.Add(int.Parse(mRefTree.NODE_AttribGet("CNC_Pos").cVal));
            }

            // Baum möglicherweise schon numeriert.
            if (numbers.Count != 0)
            {
               // The list is sorted so that its last entry is the maximum.
               BuildMachineListDlg.SortNumbersEffective(numbers);
               return (int)numbers[numbers.Count - 1];
            }
            else
               // Baum noch nicht numeriert.
               return 0;
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
            return 0;
         }
      }

      /// <summary>
      /// Liste 'numbers' durchgehen und alle Werte genau 1 mal
      /// in die Liste übernehmen.
      /// </summary>
      /// <param name="numbers"></param>
      private void RemoveSameListNumbers_1(ArrayList numbers)
      {
         // Sorting first means equal values lie next to each other, so one pass over neighbours
         // removes every duplicate.
         BuildMachineListDlg.SortNumbersEffective(numbers);

         // Gehe durch die Liste und ueberspringe 
         // moegliche doppelte Eintraege.
         int i = 1;
         while (i < numbers.Count)
         {
            if ((int)numbers[i] == (int)numbers[i - 1])
               numbers.RemoveAt(i);
            else
               ++i;
         }
      }

      /// <summary>
      /// Alt!
      /// Liste 'numbers' durchgehen und alle Werte genau 1 mal
      /// in die Liste übernehmen.
      /// </summary>
      private void RemoveSameListNumbers_2(ArrayList numbers)
      {
         // Keeps the first occurrence of each value and the original order, unlike the sorting
         // variant; its cost is quadratic.
         for (int i = 0; i < numbers.Count; ++i)
         {
            int j = i + 1;
            while (j < numbers.Count)
            {
               if ((int)numbers[i] == (int)numbers[j])
                  numbers.RemoveAt(j);
               else
                  ++j;
            }
         }
      }

      /// <summary>
      /// Bildet die Differenz der beiden übergegebenen Mengen.
      /// </summary>
      private longArrayW BuildDifferenceList(longArrayW minuend, ArrayList subtrahend)
      {
         try
         {
            // A working copy is consumed so that each subtrahend entry cancels only one matching
            // minuend entry; e.g. minuend [4,4], subtrahend [4] gives [4].
            ArrayList subtraheds = new ArrayList(subtrahend);
            longArrayW difference = new longArrayW();

            for (int i = 0; i != minuend.Count; ++i)
            {
               bool add = true;
               for (int j = 0; j < subtraheds.Count; ++j)
               {
                  if (minuend.ItemVal(i) == (int)subtraheds[j])
                  {
                     subtraheds.RemoveAt(j);
                     add = false;
                     break;
                  }
               }
               if (add)
                  difference.Add(minuend.ItemVal(i));
            }
            return difference;
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
            return null;
         }
      }

      /// <summary>
      /// For each selected assembly, creates a layer named "parent.assembly", tags it with the
      /// assembly id as CNC_Packet, and puts the assembly's parts that have no layer yet onto it.
      /// </summary>
      private void DoPacket()
      {
         try
         {
            MBaseObj mo; longArrayW layerIDs; string layerName;
            int laynr = 0,
               layid,   // ID des im Schweizmesserbaum neu erzeugten Layers.
               id_elem; // ID des Elements.
            ChildViewBase childView = null;

            // childView is needed only when running inside the host window; on the other path it
            // stays null and every use of it is guarded by the same flag.
            if (!mIsCalledFromNemetschek)
               childView = (ChildViewBase)this.mMdiParent.ActiveChild;

            // Posenliste durchgehen und zuerst einmal die Posen im Schweizmesserbaum
            // anlegen, d.h. Layernamen im Schweizmesserbaum reservieren.
            foreach (int id in mSubIDs)
            {
               mRefTree.NODE_SetAsCurrent(id);
               // Komplett-Namen am Kindknoten holen.
               layerName = mRefTree.NODE_GetName();
               // Name der Parentkonstruktion hinten an.
               mRefTree.NODE_ClientParentAsCurrent();
               layerName = mRefTree.NODE_GetName() + "." + layerName;

               // An diesem Knoten in den Layer schreiben, wo die Pose erzeugt wird.
               if (mIsCalledFromNemetschek)
               {
                  // The running layer counter is carried in mLastLayerNr, so each newly created
                  // layer gets the next number.
                  laynr = mLastLayerNr;
                  layid = mProject.CreateLayer(layerName, ref laynr, true);
                  mLastLayerNr = laynr;
               }
               else
                  layid = mMdiParent.mProject.CreateLayer(layerName, ref laynr);
               // A layer id below 1 means no layer was created, and the assembly is skipped.
               if (layid >= 1)
               {
                  mRefTree.NODE_SetAsCurrent(layid);
                  mRefTree.NODE_AttribSet("CNC_Packet", id.ToString(), false);
                  if (!mIsCalledFromNemetschek)
                  {
                     childView.mLayerColl.AddInfo(layid, false);
                     // Zeige Layer im Auswahltreeview
                     if (childView.mLayerVis)
                        mMdiParent.ComboBoxLayers.Items.Add("***" + layerName);
                  }

                  // Sammeln der zugehörigen ids.
                  layerIDs = mRefTree.BOUGH_GetTreeIDArray(id,
                     (int)eNodeClass.constNCObject,
                     (int)eNodeClass.constNCSurface);

                  // Gehe durch des examinierten Baum, prüfe, 
                  // ob Atribut 'Bem' gesetzt ist und trage dann
                  // in den Schweizmesserbaum die Layernummer ein.
                  for (int i = 0; i != layerIDs.Count; ++i)
                  {
                     id_elem = layerIDs.ItemVal(i);
                     if (mRefTree.NODE_SetAsCurrent(id_elem))
                     {
                        // Only parts without a layer (negative number) are assigned, so parts
                        // already placed on another packet keep theirs.
                        if (mRefTree.NODE_GetLayerNumber() < 0)
                        {
                           mRefTree.NODE_SetLayerNumber(laynr);
                           mRefTree.NODE_AttribSet("Bem", layerName, false);
                        }
                        if (!mIsCalledFromNemetschek)
                        {
                           mo = mMdiParent.D3DModelCache.FindTesselObj(id_elem);
                           // The cached display object gets the same layer, so the 3D view matches
                           // the tree.
                           if (mo != null)
                              if (mo.mLayerNumber < 0)
                                 mo.mLayerNumber = (short)laynr;
                        }
                     }
                  }
               }
            }
            // When the layer list is hidden and every selected assembly now has a layer, the first
            // combo entry shows the "inactive" text.
            if (!mIsCalledFromNemetschek && !childView.mLayerVis)
               if (childView.mLayerColl.Count == mSubIDs.Count)
               {
                  if (mMdiParent.ComboBoxLayers.Items.Count < 1)
                  {
                     mMdiParent.ComboBoxLayers.Items.Add(mStrMan.FindStringByKey("Layer-Inactive"));
                     mMdiParent.ComboBoxLayers.SelectedIndex = 0;
                  }
                  else
                     mMdiParent.ComboBoxLayers.Items[0] = mStrMan.FindStringByKey("Layer-Inactive");
               }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Applies existing packet layers again: finds the layer whose CNC_Packet equals each
      /// selected assembly id and puts that assembly's parts without a layer onto its "Nr".
      /// </summary>
      private void RebuildPacket()
      {
         try
         {
            AttributeW attrib; MBaseObj mo; longArrayW layerIDs;
            int laynr = 0,
               id_elem; // ID des Elements.

            // Sammeln der ids der Layers.
            longCollectionW layerIDs_cnc = mRefTree.BOUGH_GetTreeIDs(
               0, (int)eNodeClass.constNCLayer, (int)eNodeClass.constNCLayer);

            foreach (int id in mSubIDs)
            {
               // For every selected id, all layers are checked, so the cost grows with assemblies
               // times layers.
               for (int a = 0; a != layerIDs_cnc.GetCount(); ++a)
               {
                  if (mRefTree.NODE_SetAsCurrent(layerIDs_cnc.GetItem(a)))
                  {
                     // Prüfen, ob Knoten existiert.
                     attrib = mRefTree.NODE_AttribGet(ATTR_CNC_PACKET);
                     if (attrib != null)
                        // Prüfen, ob Knoten ausgewählt wurde.
                        if (int.Parse(attrib.cVal) == id)
                        {
                           // Wert merken.
                           laynr = int.Parse(mRefTree.NODE_AttribGet("Nr").cVal);
                           // Sammeln der ids der zu exportierenden Elemente.
                           layerIDs = mRefTree.BOUGH_GetTreeIDArray((int)id,
                              (int)eNodeClass.constNCObject,
                              (int)eNodeClass.constNCSurface);
                           // Gehe durch des examinierten Baum und trage
                           // in den Schweizmesserbaum die Layernummer ein.
                           for (int j = 0; j != layerIDs.Count; ++j)
                           {
                              id_elem = layerIDs.ItemVal(j);
                              if (mRefTree.NODE_SetAsCurrent(id_elem))
                              {
                                 if (mRefTree.NODE_GetLayerNumber() < 0)
                                 {
                                    mRefTree.NODE_SetLayerNumber(laynr);
                                 }
                                 if (!mIsCalledFromNemetschek)
                                 {
                                    mo = mMdiParent.D3DModelCache.FindTesselObj(id_elem);
                                    if (mo != null)
                                       if (mo.mLayerNumber < 0)
                                          mo.mLayerNumber = (short)laynr;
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
      }

      /// <summary>
      /// Im MRefTree werden alle ausgewählten Konstruktionen
      /// gesucht, bei denen das Attribut bestimmt ist. Diese 
      /// Konstruktionen werden im MModTree gesucht und 
      /// dann das Attribut im MModTree zusätzlich gelöscht.
      /// Hierdurch fallen dann alle ausgewählte Bauteile 
      /// im MModTree wieder aus der Positionsnummerierung raus.
      /// </summary>
      private void ModifyRefTree()
      {
         try
         {
            longArrayW _nodeIDs;
            int _id;

            foreach (int id in mSubIDs)
            {
               mRefTree.NODE_SetAsCurrent(id);
               if (mRefTree.NODE_AttribGet(ATTR_CNC_CHANGE) != null)
               {
                  _nodeIDs = mModTree.BOUGH_GetTreeIDArray(id,
                     (int)eNodeClass.constNCObject,
                     (int)eNodeClass.constNCSurface);
                  for (int i = 0; i != _nodeIDs.Count; ++i)
                  {
                     _id = _nodeIDs.ItemVal(i);
                     mModTree.NODE_SetAsCurrent(_id);
                     if (mModTree.NODE_AttribGet("CNC_Pos") == null)
                        mRefTree.BOUGH_DeleteAttrib(_id, "CNC_Pos");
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
      /// Durchsuchen der Liste der zu exportierenden Bauteile nach 
      /// den Werten der Positionsnummern.
      /// </summary>
      /// <param name="cncNumbers">CNC-Nummernliste.</param>
      /// <param name="unique">
      /// Flag, ob doppelte Positionsnummern entfernt werden sollen.
      /// </param>
      private void GenerateCncPosNumberList(ArrayList cncNumbers, bool unique)
      {
         try
         {
            for (int i = 0; i != mSubClientIDs.Count; ++i)
            {
               mRefTree.NODE_SetAsCurrent(mSubClientIDs.ItemVal(i));
               AttributeW attribute = mRefTree.NODE_AttribGet("CNC_Pos");
               // Parts without a position get their own negative key, so the list stays aligned
               // with mSubClientIDs and each such part is kept as a separate entry.
               cncNumbers.Add(attribute != null ? int.Parse(attribute.cVal) : -(i + 1));
            }

            if (unique)
               RemoveSameListNumbers_1(cncNumbers);
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Copies CNC_Pos from srcTree to tarTree for every id in mSubClientIDs, using the same ids
      /// in both trees.
      /// </summary>
      private void TransferCncTreePosNumbers(
         NCTreeStructW srcTree, NCTreeStructW tarTree)
      {
         try
         {
            int _id;
            for (int i = 0; i != mSubClientIDs.Count; ++i)
            {
               _id = mSubClientIDs.ItemVal(i);
               tarTree.NODE_AttribSet("CNC_Pos",
                  srcTree.NODE_AttribGet("CNC_Pos", _id), _id, false);
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Ändern und Sortieren des DeltaCncTrees, 
      /// später dann in DeltaMachineTree umwandeln.
      /// </summary>
      private void UpdateCncPosNumbers(NCTreeStructW DeltaCncTree,
         ArrayList deltaCncIDs, ArrayList cncNumbers, ArrayList matrices)
      {
         try
         {
            ArrayList DeltaNumbers = new ArrayList();
            ArrayList newMachineNumbers = new ArrayList();

            int i;

            int deltaCnt = deltaCncIDs.Count;
            // New numbers continue after the highest existing position, e.g. a maximum of 12 gives
            // a first new number of 13.
            int newMachinenumber = GetMaxCncPosNumber() + 1;

            newMachineNumbers.Add(newMachinenumber);
            // CNC-Positionen der nachzunummerierenden Elemente sammeln.
            foreach (int deltaCncID in deltaCncIDs)
            {
               DeltaCncTree.NODE_SetAsCurrent(deltaCncID);
               DeltaNumbers.Add(int.Parse(DeltaCncTree.NODE_AttribGet("CNC_Pos").cVal));
            }
            // Nach den Nummern sortieren.
            SortValuePairs(DeltaNumbers, deltaCncIDs);

            for (i = 0; i != deltaCnt; ++i)
            {
               mRefTree.NODE_SetAsCurrent((int)deltaCncIDs[i]);
               mRefTree.NODE_AttribSet("CNC_Pos", newMachinenumber.ToString(), false);
               // A new number and a new matrix are started only when the old number changes; the
               // last element always adds its matrix, so there is one matrix per distinct number.
               if (i < (deltaCnt - 1))
               {
                  if ((int)DeltaNumbers[i + 1] != (int)DeltaNumbers[i])
                  {
                     ++newMachinenumber;
                     newMachineNumbers.Add(newMachinenumber);
                     matrices.Add(mRefTree.NODE_GetCurrentMatrix());
                  }
               }
               else
                  matrices.Add(mRefTree.NODE_GetCurrentMatrix());
            }

            // One number is added for each distinct group, starting with the first one taken
            // before the loop.
            foreach (int i1 in newMachineNumbers)
            {
               cncNumbers.Add(i1);
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Sets the one-based "Lay" attribute on the last deltaCnt root clients of the machine tree.
      /// </summary>
      private void UpdatePacketNumbers(NCTreeStructW MachineTree, int deltaCnt)
      {
         try
         {
            int packnr, first;

            MachineTree.NODE_SetAsCurrent(0);
            // The delta nodes were appended last, so they are the final deltaCnt clients of the
            // root. This relies on deltaCnt not exceeding the number of root clients; with
            // deltaCnt = 3 and 10 clients, indices 7..9 are touched.
            first = MachineTree.NODE_ClientGetCnt() - deltaCnt;

            for (int i = 0; i != deltaCnt; ++i)
            {
               MachineTree.NODE_ClientSetAsCurrent(first + i);
               packnr = MachineTree.NODE_GetLayerNumber() + 1;
               MachineTree.NODE_AttribSet("Lay", packnr.ToString(), false);
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// DeltaMachineTree erzeugen.
      /// </summary>
      private void UpdateMachineTree(NCTreeStructW MachineTree,
         NCTreeStructW DeltaCncTree, ArrayList deltaCncIDs)
      {
         try
         {
            ArrayList DeltaNumbers = new ArrayList();

            int _nr, i, j;
            bool first;

            // This must be read before the loop below writes new CNC_Pos values into mRefTree,
            // otherwise the maximum would already include the new numbers.
            int maxPosNumber = GetMaxCncPosNumber();

            // The numbers that CreateMachineList gave the delta tree start again from its own
            // count, so they are shifted past the largest existing position. With a maximum of 12,
            // delta numbers 1,1,2 become 13,13,14.
            foreach (int deltaCncID in deltaCncIDs)
               DeltaNumbers.Add(int.Parse(DeltaCncTree.NODE_AttribGet("CNC_Pos",
                  deltaCncID)) + maxPosNumber);

            // The offset numbers are copied before deduplication, so compact_cncNumbers[j] keeps
            // matching deltaCncIDs[j].
            int[] compact_cncNumbers = new int[DeltaNumbers.Count];
            DeltaNumbers.CopyTo(compact_cncNumbers);

            RemoveSameListNumbers_1(DeltaNumbers);

            foreach (int deltaNumber in DeltaNumbers)
            {
               _nr = i = 0; first = true;

               for (j = 0; j != compact_cncNumbers.Length; ++j)
               {
                  if (compact_cncNumbers[j] == deltaNumber)
                  {
                     if (first)
                     {
                        MachineTree.NODE_SetAsCurrent(
                           MachineTree.BOUGH_InsertNode(
                           0, DeltaCncTree, (int)deltaCncIDs[j]));
                        MachineTree.NODE_AttribSet("CNC_Pos",
                           deltaNumber.ToString(), false);
                        first = false;
                     }
                     MachineTree.NODE_AttribSet(_nr++.ToString(),
                        deltaCncIDs[j].ToString(), false);
                     // The offset number is also written back into the reference tree, so the next
                     // export sees these parts as already numbered.
                     mRefTree.NODE_AttribSet("CNC_Pos", deltaNumber.ToString(),
                        (int)deltaCncIDs[j], false);
                     ++i;
                  }
               }
               MachineTree.NODE_AttribSet("Cnt", i.ToString(), false);
               MachineTree.NODE_AttribSet("Lay",
                  (MachineTree.NODE_GetLayerNumber() + 1).ToString(), false);
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Das MMachineTree erzeugen.
      /// </summary>
      private void BuildMachineTree(NCTreeStructW MachineTree,
         ArrayList cncNumbers, ArrayList deltaCncIDs)
      {
         try
         {
            AttributeW attribute = null;
            int _nr, i, j;
            bool first;
            int[] compact_cncNumbers;

            for (i = 0; i != mSubClientIDs.Count; ++i)
            {
               mRefTree.NODE_SetAsCurrent(mSubClientIDs.ItemVal(i));
               attribute = mRefTree.NODE_AttribGet("CNC_Pos");
               if (attribute != null)
                  cncNumbers.Add(int.Parse(attribute.cVal));
               else
               {
                  cncNumbers.Add(0);
                  deltaCncIDs.Add(mSubClientIDs.ItemVal(i));
               }
            }

            // The copy keeps one entry per index of mSubClientIDs, so compact_cncNumbers[j] and
            // mSubClientIDs.ItemVal(j) refer to the same part after cncNumbers is deduplicated
            // below.
            compact_cncNumbers = new int[cncNumbers.Count];
            cncNumbers.CopyTo(compact_cncNumbers);
            RemoveSameListNumbers_1(cncNumbers);

            // cncNumbers is sorted and deduplicated here, so unnumbered parts (recorded as 0) can
            // only sit at index 0; removing it keeps them out of this pass. An empty cncNumbers
            // would throw here, but callers only reach this with at least one client id.
            if ((int)cncNumbers[0] == 0)
               cncNumbers.RemoveAt(0);

            foreach (int cncNumber in cncNumbers)
            {
               _nr = i = 0; first = true;

               for (j = 0; j != compact_cncNumbers.Length; ++j)
               {
                  if (compact_cncNumbers[j] == cncNumber)
                  {
                     // Only the first part carrying a number is copied into the machine tree; the
                     // later ones are recorded on that node as attributes "0", "1", ... holding
                     // their ids, and "Cnt" gives how many there are.
                     if (first)
                     {
                        MachineTree.NODE_SetAsCurrent(
                           MachineTree.BOUGH_InsertNode(
                           0, mSubTree, mSubClientIDs.ItemVal(j)));
                        first = false;
                     }
                     MachineTree.NODE_AttribSet((_nr++).ToString(),
                        mSubClientIDs.ItemVal(j).ToString(), false);
                     ++i;
                  }
               }
               MachineTree.NODE_AttribSet("Cnt", i.ToString(), false);
               // "Lay" is stored one-based: a node on layer number 0 is written as "1", and a node
               // with no layer (-1) is written as "0".
               MachineTree.NODE_AttribSet("Lay",
                  (MachineTree.NODE_GetLayerNumber() + 1).ToString(), false);
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      private void BuildMachineTree(
         NCTreeStructW MachineTree, ArrayList cncNumbers)
      {
         try
         {
            int _nr, i, j;
            bool first;
            // Snapshot taken before deduplication; index j must keep matching
            // mSubClientIDs.ItemVal(j), e.g. [3,1,3] stays [3,1,3] while cncNumbers becomes [1,3].
            int[] compact_cncNumbers = new int[cncNumbers.Count];
            cncNumbers.CopyTo(compact_cncNumbers);

            RemoveSameListNumbers_1(cncNumbers);

            // Falls back to the reference tree when no subtree was built, as on the mBasicID < 0
            // path where timer1_Tick never creates mSubTree.
            if (mSubTree == null)
               mSubTree = mRefTree;

            foreach (int cncNumber in cncNumbers)
            {
               _nr = i = 0; first = true;

               for (j = 0; j != compact_cncNumbers.Length; ++j)
               {
                  if (compact_cncNumbers[j] == cncNumber)
                  {
                     if (first)
                     {
                        MachineTree.NODE_SetAsCurrent(
                           MachineTree.BOUGH_InsertNode(
                           0, mSubTree, mSubClientIDs.ItemVal(j)));
                        first = false;
                     }
                     MachineTree.NODE_AttribSet(_nr++.ToString(),
                        mSubClientIDs.ItemVal(j).ToString(), false);
                     ++i;
                  }
               }
               MachineTree.NODE_AttribSet("Cnt", i.ToString(), false);
               MachineTree.NODE_AttribSet("Lay",
                  (MachineTree.NODE_GetLayerNumber() + 1).ToString(), false);
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Spezielles setzen des Attributs für die Markierung. Dabei wird
      /// nun nicht mehr über eine eigene Tabelle die Zugehörigkeit der Nummern
      /// (CNC_POS) zu den Bauteilen herausgefunden sondern direkt über die
      /// Verbindungsstellen (die ja aktuell auch die tatsächliche Position
      /// der Nummer bestimmen. Hierzu dient nun folgendes Attribut:
      /// 
      /// In den Kindern des Baumes, in welchen die Verbindungsstellen verzeichnet
      /// sind, wird in der Kindern (hier kp) nachfolgendes Attribut mit Wert
      /// gesetzt, damit in diesem Modul der Wert herausgefunden werden kann:
      /// 
      ///                                CNC_POS = 5!!
      ///             /
      ///            /
      ///           /tr
      ///          /
      ///      nw /root
      ///        /
      ///       /tr
      ///      /
      ///     /s
      ///    /
      ///   /kp
      ///  /  \
      /// o   k
      /// 
      /// Diese Methode hier dient nur dazu, diese Information über den
      /// 'synchronisierten' Baum seperat in dem MachineTree nochmals zu 
      /// sichern.
      /// </summary>
      private void SetCncMarkAttrib(NCTreeStructW MTree)
      {
         try
         {
            longArrayW joints = MTree.BOUGH_GetTreeIDArray(0, (int)eNodeClass.constNCJoint, (int)eNodeClass.constNCJoint);

            string value; int jointid;
            for (int i = 0; i != joints.Count; ++i)
            {
               jointid = joints.ItemVal(i);
               // The joint is looked up in mRefTree by the joint id stored on the machine-tree
               // node. The position is taken from the parent of the joint's other side, one level
               // up.
               if (mRefTree.JOINT_SetAsCurrent(MTree.NODE_GetJointID(jointid)))
               {
                  // Stelle herausfinden, ob 'ref1' oder 'ref2' einen Nummerwert besitzt.
                  if (jointid == mRefTree.JOINT_GetNodeID(0))
                     value = mRefTree.NODE_AttribGet(
                        "CNC_Pos",
                        mRefTree.NODE_GetParentID(mRefTree.JOINT_GetNodeID(1), 1)
                        );
                  else
                     value = mRefTree.NODE_AttribGet(
                        "CNC_Pos",
                        mRefTree.NODE_GetParentID(mRefTree.JOINT_GetNodeID(0), 1)
                        );

                  // Attribut 'Pos' im MTree mit dem 'CNC_Pos'-Attribut des anderen
                  // unsynchronisierten Baumes zusaetzlich setzen, es existiert
                  // ansonsten im synchronisierten Baum nicht!!!!
                  if (value != null)
                     MTree.NODE_AttribSet("Pos", value, jointid, false);
               }
            }
            // Root flag that tells the interface writer position marks are present; it is set only
            // when the tree has joints.
            if (joints.Count != 0)
               MTree.NODE_AttribSet("MarkNum", "", false);
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Gives each of the trailing root clients of the machine tree the matching placement matrix
      /// from the list.
      /// </summary>
      private void TransformNodes(
         NCTreeStructW MachineTree, ArrayList matrices)
      {
         try
         {
            MachineTree.NODE_SetAsCurrent(0);
            // The matrices belong to the last matrices.Count root clients, in the same order they
            // were appended.
            int start = MachineTree.NODE_ClientGetCnt() - matrices.Count;
            foreach (Matrix43W matrix in matrices)
            {
               // The client is addressed relative to the root, so the root is made current again
               // after each step.
               MachineTree.NODE_ClientSetAsCurrent(start);
               MachineTree.NODE_SetMatrix(matrix);
               MachineTree.NODE_SetAsCurrent(0);
               ++start;
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }
      /// <summary>
      /// Methode der Verzweigung der Nummerierungsart.
      /// </summary>
      private void NumberCncPosition(
         NCTreeStructW MachineTree, ArrayList cncNumbers)
      {
         try
         {
            int i = 0;
            longArrayW ids = MachineTree.BOUGH_GetTreeIDArray(0,
               (int)eNodeClass.constNCObject,
               (int)eNodeClass.constNCSurface);

            // cncNumbers must not have more entries than ids; each number goes to the object at
            // the same index.
            foreach (int cncNumber in cncNumbers)
            {
               MachineTree.NODE_SetAsCurrent(ids.ItemVal(i));
               MachineTree.NODE_AttribSet("NrBt", cncNumber.ToString(), false);
               ++i;
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// NC-Export wird hier ausgeführt. Die NC-Daten
      /// sind schon im NC-Machine-Baum gespeichert.
      /// </summary>
      public bool BuildMachineFile()
      {
         try
         {
            // Returns false with no report when nothing is selected.
            if (mSubClientIDs.Count < 1)
               return false;

            /*
             * Der NC-Machine-Baum MachineTree wird später erstellt
             * und enthält die eigentliche CNC-Ausgabeliste.
             */
            NCTreeStructW MachineTree = new NCTreeStructW(false);
            /*
             * In der ArrayList cncNumbers werden alle Einträge der
             * CNC_Pos innerhalb der ausgewählten Konstruktionen 
             * gespeichert, Bsp.: [1,1,2,3,3,5].
             */
            ArrayList cncNumbers = new ArrayList();

            #region Generell: zuerst Liste der bereits numerierten Elemente erstellen.
            /*
             * Erstellung der Liste der bereits numerierten Elemente.
             */
            if (mBasicID < 0)
            {
               GenerateCncPosNumberList(cncNumbers, false);
               BuildMachineTree(MachineTree, cncNumbers);
            }
            #endregion

            #region Nachträgliche zusätzliche Nummerierung der Teile.

            /* Falls eine Teilauswahl durchgeführt wurde, welche im Gesamtbau keine 
             * Nummerierung besaß, so wird im MRefTree das gesamte HRB'ed ausgeführt.
             * Dies ist wichtig, da diese Vollständigkeit für das RT auschlaggebend
             * sein kann, im weiteren Verlauf wird wieder umgestellt.
             */
            if (mRenumeration && (mBasicID != -1))
            {
               // For a single node, a detached subtree is numbered so that the parent tree stays
               // untouched; the timber nodes are removed first.
               if (mBasicID > 0)
               {
                  NCTreeStructW structTree = new NCTreeStructW(false);
                  // Teilbaum, ohne Auswirkung auf Eltern-Baum.
                  structTree.BOUGH_InsertNode(0, true, mRefTree, mBasicID);
                  // Wenn vorhanden, alle CNC-Holzbalkennodes löschen.
                  mSettingsDlg.DeleteTimbersFromHRB(structTree, mBasicID);
                  // Holzbalkenverzeichnis erzeugen falls noch nicht vorhanden.
                  mMachine.CreateMachineList(structTree, mBasicID, 0.005, true, null);
                  // Numerierung umkopieren in das Original.
                  TransferCncTreePosNumbers(structTree, this.mSubTree);
                  TransferCncTreePosNumbers(structTree, this.mRefTree);
               }
               else
               {
                  mMachine.CreateMachineList(this.mSubTree, 0, 0.005, true, null);
                  TransferCncTreePosNumbers(this.mSubTree, this.mRefTree);
               }

               // Alle numerierten Elemente herausbekommen.
               GenerateCncPosNumberList(cncNumbers, false);
               BuildMachineTree(MachineTree, cncNumbers);
            }
            #endregion

            #region fortlaufende Baugruppe, neue Bauteile.

            #region vorbereitende Methoden

            /*
             * Numerierung für neue Elemente, d.h. fortlaufende Stückliste.
             */
            if (!mRenumeration && mBasicID >= 0)
            {
               ArrayList newNumbers = new ArrayList();

               // Falls noch nicht numerierte Konstruktionen vorhanden sind,
               // dann muss vorher in beiden Bäumen entsprechend die Numerierung
               // für diese Teile vorgenommen werden.
               BuildMachineTree(MachineTree, cncNumbers, newNumbers);

               // Only parts without CNC_Pos land in newNumbers, despite its name it holds ids.
               if (newNumbers.Count != 0)
               {
                  NCTreeStructW deltaCncTree = new NCTreeStructW(false);
                  foreach (int newNumber in newNumbers)
                     deltaCncTree.BOUGH_InsertNode(0, true, mRefTree, newNumber);

                  // Holzbalkenverzeichnis erzeugen falls noch nicht vorhanden.
                  mMachine.CreateMachineList(deltaCncTree, 0, 0.005, true, null);

                  UpdateMachineTree(MachineTree, deltaCncTree, newNumbers);
                  UpdatePacketNumbers(MachineTree, newNumbers.Count);
               }
            }
            #endregion vorbereitende Methoden
            #endregion Generell: erneute Numerierung.

            MachineTree.NODE_SetAsCurrent(0);
            MachineTree.NODE_ParameterSet("PlaningDepth",
               mRefTree.NODE_ParameterGet(0, "PlaningDepth"));

            // mMarkNum is public and never set here, so callers set it before the timer runs.
            if (mMarkNum)
               SetCncMarkAttrib(MachineTree);

            // Namen in Objekt schreiben.
            if (mIsCalledFromNemetschek)
            {
               MachineTree.NODE_AttribSet("BvName", mStrMan.FindStringByKey("Project"), false);
            }
            else
            {
               MachineTree.NODE_AttribSet("BvName", mMdiParent.project.projectName, false);
            }

            #region Labeling des MachineTrees
            // Labeling der Positionsnummer.
            if (this.mMachine.mLabelPosNumber)
               MachineTree.NODE_AttribSet("lbPos", null, false);

            // Labeling des Packets.
            if (this.mMachine.mLabelPckNumber)
               MachineTree.NODE_AttribSet("lbPck", null, false);

            // Labeling der Label
            if (this.mMachine.mLabelNote)
               MachineTree.NODE_AttribSet("lbNote", null, false);

            // Labeling der gewählten Seite. 1=MIN_X, 0=MAX_X
            if (this.mMachine.mLabelOnMinSide)
               MachineTree.NODE_AttribSet("lbSide", null, false);
            // When both sides are chosen, the max side wins because it is written last.
            if (this.mMachine.mLabelOnMaxSide)
               MachineTree.NODE_AttribSet("lbSide", "0", false);

            // Zuletzt noch folgende attribute setzen
            // Textheight, Textdistance
            MachineTree.NODE_AttribSet("Texthei", this.mMachine.mTextHeight.ToString(), false);
            MachineTree.NODE_AttribSet("Textdis", this.mMachine.mTextDistance.ToString(), false);
            #endregion

            #region Übergabe globaler Einstellungen an Maschinenbaum-Wurzelknoten

            /*
             * 'AllChipFree' und 'AllFreeSideChip' setzen.
             */
            if (this.mMachine.AllChipFree)
               if (this.mMachine.mCompleteWork)
                  CmdSetARFMachinePara.SetParaARF(MachineTree, 0, 1, 1);
               else
                  CmdSetARFMachinePara.SetParaARF(MachineTree, 0, 1, -1);
            else
               if (this.mMachine.mCompleteWork)
                  CmdSetARFMachinePara.SetParaARF(MachineTree, 0, -1, 1);

            /*
             * 'AllBohrRidgeLap' und 'AllBohrRafterKerfs'
             * für alle Bauteile. 
             */
            if (this.mMachine.AllBohrRidgeLap > 0.1)
            {
               longArrayW ids =
                  MachineTree.BOUGH_GetTreeIDArray(0,
                  (int)eAccessoryClass.constNCMACGroove,
                  (int)eAccessoryClass.constNCMACGroove);
               for (int i = 0; i != ids.Count; ++i)
                  MachineTree.NODE_ParameterSet(
                     ids.ItemVal(i), 8, this.mMachine.AllBohrRidgeLap);
            }

            if (this.mMachine.AllBohrRafterKerfs > 0.1)
            {
               longArrayW ids =
                  MachineTree.BOUGH_GetTreeIDArray(0,
                  (int)eAccessoryClass.constNCMACTenon,
                  (int)eAccessoryClass.constNCMACTenonMax);
               for (int i = 0; i != ids.Count; ++i)
               {
                  MachineTree.NODE_SetAsCurrent(ids.ItemVal(i));
                  // Tenon nodes whose "Boh" is negative keep their value; all others are set to 1.
                  if (!(MachineTree.NODE_ParameterGet(-1, "Boh") < 0.0))
                     MachineTree.NODE_ParameterSet("Boh", 1.0);
               }
            }
            #endregion

            // Schnittstelle bereitstellen je nachden welche Schnittstelle der User gewählt hat.
            if (this.mMachineType == eMachineExportType.cBVX)
            {
               // ".bvx"-Exportation.
               ExportBVX eBVX = new ExportBVX(this.mMdiParent, MachineTree, this.mMachine);
               StringCollection errorList = 
                  eBVX.CreateInterfaceFile(this.mFileName);

               // Ausgabe im Report.
               listBox1.Items.Clear();
               listBox1.Items.Add("");
               listBox1.Items.Add(mStrMan.FindStringByKey("projectName") + ": " + (mIsCalledFromNemetschek ? mStrMan.FindStringByKey("Project") : this.mMdiParent.mProject.projectName));
               listBox1.Items.Add("");
               if (errorList != null)
               {
                  foreach (string listEntry in errorList)
                     listBox1.Items.Add(listEntry);
               }

               // The bvx path reports the project name and any errors, and returns without the
               // completion text.
               return true;
            }
            else
            {
               // Erzeugung der Ausgabedatei.
               NCTreeStructW.ErrorListClear();
               if (this.mMachine.CreateInterfaceFile(
                  MachineTree, mRefTree, (int)this.mMachineType, mFileName))
               {
                  // Zuweisen der Ausgabemeldungen an die Listbox.
                  listBox1.Items.Clear();
                  listBox1.Items.Add("");
                  int c = NCTreeStructW.ErrorListGetCnt();
                  for (int i = 0; i != c; ++i)
                     listBox1.Items.Add(NCTreeStructW.ErrorListGetItem(i));
                  if (c < 1)
                  {
                     listBox1.Items.Add("");
                     listBox1.Items.Add("");
                     listBox1.Items.Add(mStrMan.FindStringByKey("Fertig-Ausruf"));
                     listBox1.Items.Add("");
                     listBox1.Items.Add("");
                  }
               }
               else
               {
                  int c = NCTreeStructW.ErrorListGetCnt();
                  for (int i = 0; i != c; ++i)
                     listBox1.Items.Add(NCTreeStructW.ErrorListGetItem(i));
                  listBox1.Items.Add("");
                  listBox1.Items.Add("");
                  listBox1.Items.Add(mStrMan.FindStringByKey("Masch-Anst-nicht-Erstlt"));
               }
            }
            // Reached also when writing failed; the failure is shown only in the list box, so the
            // return value does not tell success apart.
            return true;
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
            return false;
         }
         finally
         {
            // The shared error list is static, so it is cleared after each run to keep messages
            // out of the next export.
            NCTreeStructW.ErrorListClear();
         }
      }

      /// <summary>
      /// Diese Methode wird benutzt, um die Maschinenausgabedatei direkt (ohne dabei
      /// zunächst den Dialog aufzurufen) zu erzeugen. Dies ist notwendig, beim direkten
      /// Erstellen einer Ausgabedatei (d.h. in der Regel Wahl der Schnittstelle aus dem
      /// Konstruktionsmenu.)
      /// </summary>
      private bool createMachineFileForInterface()
      {
         try
         {
            NCTreeStructW machineTree = new NCTreeStructW(false);

            // Neues Maschinenbaum baut sich in machineTree auf.
            if (mMachine.CreateMachineList(mRefTree, mBasicID, 0.005, true, machineTree))
            {
               if (!machineTree.NODE_SetAsCurrent(0))
                  return false;
               // Namen in Objekt schreiben.
               if (mIsCalledFromNemetschek)
               {
                  machineTree.NODE_AttribSet("BvName", mStrMan.FindStringByKey("Project"), false);
               }
               else
               {
                  machineTree.NODE_AttribSet("BvName", mMdiParent.project.projectName, false);
               }
            }

            // Übergabe 'NC_FlexibelChip' (Wurzelknoten) an alle Spanflächen.
            if (mMachine.AllChipFree)
               CmdSetARFMachinePara.SetParaARF(machineTree, 0, 1, -1);

            if (mMachine.AllBohrRidgeLap > 0.1)
            {
               int type = (int)eAccessoryClass.constNCMACGroove;
               longArrayW layerIDs = machineTree.BOUGH_GetTreeIDArray(0, type, type);
               if (layerIDs != null && layerIDs.Count > 0)
               {
                  for (int i = layerIDs.Count, j = 0; j < i; ++j)
                  {
                     if (machineTree.NODE_SetAsCurrent(layerIDs.ItemVal(j)) &&
                        machineTree.NODE_ParameterGet("Boh") != null)
                     {
                        machineTree.NODE_ParameterSet("Boh", mMachine.AllBohrRidgeLap);
                     }
                  }
               }
            }

            if (mMachine.AllBohrRafterKerfs > 0.1)
            {
               int type = (int)eAccessoryClass.constNCMACTenon;
               longArrayW layerIDs = machineTree.BOUGH_GetTreeIDArray(0, type, type);
               if (layerIDs != null && layerIDs.Count > 0)
               {
                  for (int i = layerIDs.Count, j = 0; j < i; ++j)
                  {
                     if (machineTree.NODE_SetAsCurrent(layerIDs.ItemVal(j)) &&
                        machineTree.NODE_ParameterGet("Boh") != null)
                     {
                        machineTree.NODE_ParameterSet(
                           (int)eAttributeID.AmUnterschnitt, "Boh", 1.0);
                     }
                  }
               }
            }

            mMachine.CreateInterfaceFile(
               machineTree, null, (int)mMachineType, mFileName);

            return true;
         }
         catch
         {
            /*
             * An dieser Stelle hier nicht die Fehlermeldungsroutine
             * 'Globals.AddError' aufrufen!! Beim Aufruf von dem
             * 'NemetschekInterface' in Verbindung eines leeren
             * Konstruktionbaums sind hier alle anstehende
             * Exeptionfehler zu ignorieren.
             */
            return false;
         }
      }

      #endregion Allgemein

      #region Ereignisbehandlung
      private void MachineReportDlg_Load(object sender, System.EventArgs e)
      {
         try
         {
            this.buttonFromStandardVisible = false;
            this.buttonStandardVisible = false;

            listBox1.Items.Add("");
            listBox1.Items.Add("");
            listBox1.Items.Add(mStrMan.FindStringByKey("Masch-Anst-Erstlt-Warte"));
            // The work starts from the timer, so the dialog and its "please wait" text are drawn
            // before the long export blocks the UI thread.
            timer1.Start();
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }
      #endregion Ereigniisbehandlung

      private void timer1_Tick(object sender, System.EventArgs e)
      {
         try
         {
            // Stopped first so that the 10 ms tick cannot start the export a second time.
            timer1.Stop();

            // Negative mBasicID: the selected ids themselves are exported, without packets,
            // rebuild or subtree copies.
            if (mBasicID < 0)
            {
               mSubClientIDs = new longArrayW();
               foreach (int subID in mSubIDs)
               {
                  mSubClientIDs.Add(subID);
               }

               if (mSubClientIDs.Count != 0)
                  BuildMachineFile();
               else
               {
                  string message = mStrMan.msgs.Mash_Exp_NoPart;
                  string message2 = mStrMan.msgs.Mash_Exp_Sel_Neu;
                  string caption = mStrMan.genRL.Mash_Ansteu;
                  MessageBox.Show(this, message + "\n" + message2, caption, MessageBoxButtons.OK);
                  this.Close();
               }
            }
            else
            {
               /*
                * Wenn 'mPacket'='true' und 'mRebuild'=false, dann nireds.
                */
               if (mPacket)
               {
                  if (mRebuild)
                     RebuildPacket();
                  else
                     // hier neue Poe erzeugen
                     // und bestehende ausgewählt
                     DoPacket();
               }

               /*
                * Wenn 'mRebuild'=true, dann setze bestimmtes 
                * Attribut im mRefTree. Anhand dieses Attributs
                * werden dann alle später ausgewählten Bauteile
                * im MMACHINETree aus der Liste rausgeschmissen, 
                * damit sie wieder hinzugefügt werden können.
                * Genauer: Nur die untersten Ebenen werden im NC-
                *          ModTree rausgeschmissen, und zwar gerade
                *          die die ausgewählt sind.
                */
               if (mRebuild)
                  ModifyRefTree();

               // Einen neuen Baum erstellen, in welchen die Elemente hineinkopiert werden,
               // die neu eingefügt werden sollen.
               mSubTree = new NCTreeStructW(false);
               foreach (int subID in mSubIDs)
               {
                  mSubTree.BOUGH_InsertNode(0, true, mRefTree, subID);
               }

               // Verbinder löschen.
               this.mSettingsDlg.DeleteTimbersFromHRB(mSubTree, 0);

               // Prüfung: Bauteil möglicherweise bereits schon generell numeriert.
               if (!mSettingsDlg.IsDisableCncTimber((int)eNodeClass.constNCCncTimber))
               {
                  mSubClientIDs = mSubTree.BOUGH_GetTreeIDArray(0,
                     (int)eNodeClass.constNCCncTimber, (int)eNodeClass.constNCCncTimber);
               }
               else
               {
                  mSubClientIDs = mSubTree.BOUGH_GetTreeIDArray(0,
                     (int)eNodeClass.constNCObject, (int)eNodeClass.constNCSurface);
               }

               if (mSubClientIDs.Count != 0)
               {
                  BuildMachineFile();
               }
               else
               {
                  string message = mStrMan.msgs.Mash_Exp_NoPart;
                  string message2 = mStrMan.msgs.Mash_Exp_Sel_Neu;
                  string caption = mStrMan.genRL.Mash_Ansteu;
                  MessageBox.Show(this, message + "\n" + message2, caption, MessageBoxButtons.OK);
                  this.Close();
               }
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      #region Ereignisbehandler
      /// <summary>
      /// Saves the list box lines as text, one per line; does nothing when the list is empty.
      /// </summary>
      private void btnPrint_Click(object sender, EventArgs e)
      {
         // Prüfung ob überhaupt was in der Box steht.
         if (listBox1.Items.Count < 1)
            return;

         // Öffnen der File-Dialogbox für die Dateiauswahl.
         SaveFileDialog m_SaveFileDialog = new SaveFileDialog();
         m_SaveFileDialog.ShowHelp = true;
         m_SaveFileDialog.Filter = "RTF rtf|*.rtf";
         if (m_SaveFileDialog.ShowDialog() == DialogResult.OK)
         {
            // Report rausschreiben
            using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(m_SaveFileDialog.FileName, true))
            {
               for (int counter = 0; counter < listBox1.Items.Count; counter++)
                  streamWriter.WriteLine(listBox1.Items[counter].ToString());
            }
         }
      }
      #endregion Ereignisbehandler

      #endregion Methoden
   }
}
