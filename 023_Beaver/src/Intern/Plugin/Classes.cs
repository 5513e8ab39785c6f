using System;
using System.Collections.Generic;
using System.Linq;
using VelveRix;
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver.Intern.Plugin
{
    /// <summary>
    /// Liefert das aktuelle MDIChild-Fenster aus dem MDIParent-Fenster zurück
    /// </summary>
    public class CurrentRaltaLiaWindow : IActiveRaltaLiaWindow
    {
        /// <summary>
        /// The parent window is kept only for the constructor; the active child is read once and
        /// never refreshed afterwards.
        /// </summary>
        private MDIParent mMdi;
        private Form mActiveWindow;

        /// <summary>
        /// Creates a new RaltaLiaWindow-List from Parent-Window
        /// </summary>
        /// <param name="parent">The Parent-Window</param>
        public CurrentRaltaLiaWindow(MDIParent parent)
        {
            // A null parent leaves both fields null, so currentWindow then returns null instead of
            // throwing.
            if (parent == null) return;

            mMdi = parent;
            // Snapshot of the active child at construction time. If the user switches windows
            // later, this object still reports the old one, so create a new instance per request.
            mActiveWindow = mMdi.ActiveChild;
        }

        /// <summary>
        /// Give back the Active (Current MDIChild-Window)
        /// </summary>
        public Form currentWindow
        {
            get
            {
                // Both branches return the stored field; null means there was no parent or no
                // active child when this object was built.
                if (mActiveWindow != null) return mActiveWindow;
                else return null;
            }
        }
    }

    /// <summary>
    /// Der Undo-Redo-Stack
    /// </summary>
    public class PlugIn_UndoRedo : IUndoRedo
    {
        /// <summary>
        /// All undo entries built by this class are pushed onto this parent's stack. A null parent
        /// makes every Add method fail inside its try block and return false.
        /// </summary>
        private MDIParent MDI;
        //Hilfsvariable Teile UNDO-Dialog anlegen
        private Beaver.Undo.UndoNcTreeObj mUndoPlaceObj = null;
        /// <summary>
        /// The four typed objects are filled by CreateUndoObject and AddUndoPartialObj, then
        /// combined by AddUndoToBaseObj. They are not reset afterwards, so a later batch reuses
        /// them unless CreateUndoObject is called again for each type.
        /// </summary>
        private Beaver.Undo.UndoNcTreeObj mUndoReplaceObj = null;
        private Beaver.Undo.UndoNcTreeObj mUndoDeleteObj = null;
        private Beaver.Undo.UndoNcTreeObj mUndoNoneObj = null;
        /// <summary>
        /// Collects partial trees across several AddUndoObjNew calls until one arrives with isLast
        /// set.
        /// </summary>
        private Beaver.Undo.UndoBaseObj mUndoObj = null;

        /// <summary>
        /// Anlegen eines neues Undo-Stacks im MDIParent
        /// </summary>
        /// <param name="parent"></param>
        public PlugIn_UndoRedo(MDIParent parent)
        {
            MDI = parent;
        }

        /// <summary>
        /// Add a new Undo Object the MDI Undo-Stack
        /// </summary>
        /// <param name="originalTree">Oriiginal Project-Tree before the Operation</param>
        /// <param name="undoTree">Undo-Tree for the Operation</param>
        /// <param name="typ">Undo-Typ</param>
        /// <param name="undoTreeID">ID out of the Undo-Tree</param>
        /// <param name="partID">ID out of the NC-Project-Tree</param>
        /// <param name="undoText">Undo Information</param>
        /// <returns>Successfully true/false</returns>
        public bool AddUndoObj(MCppLink.NCTreeStructW originalTree, MCppLink.NCTreeStructW undoTree, eInterfaceUndoTyp typ, int undoTreeID, int partID, string undoText)
        {
            try
            {
                // A new base object per call, so each call yields exactly one undo step holding
                // one partial tree.
                Beaver.Undo.UndoBaseObj undoObj = new Beaver.Undo.UndoBaseObj();
                // Starts at Null, so an enum value not listed below is recorded as a Null-type
                // undo instead of being rejected.
                var undoType = Beaver.Undo.eUndoTyp.Null;
                switch (typ)
                {
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Delete:
                        undoType = Beaver.Undo.eUndoTyp.Delete;
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_None:
                        undoType = Beaver.Undo.eUndoTyp.Null;
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Place:
                        undoType = Beaver.Undo.eUndoTyp.Place;
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Replace:
                        undoType = Beaver.Undo.eUndoTyp.Replace;
                        break;
                }

                Beaver.Undo.UndoNcTreeObj undoTreeObj = new Beaver.Undo.UndoNcTreeObj(originalTree, undoType);
                undoTreeObj.AddPartialTree(undoTree, undoTreeID, partID);
                undoObj.AddPartial(undoTreeObj);
                undoObj.text = undoText;
                // On any exception, the error text goes to the global error list and the method
                // returns false; nothing has been pushed at that point, except when AddUndo itself
                // throws.
                MDI.AddUndo(undoObj);
                return true;

            }
            catch (Exception ex)
            {
                //Fehler im String anzeigen
                Globals.AddError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Batched variant: call repeatedly with isLast false to collect partial trees into one
        /// undo step, then once with isLast true to push it. undoText is only read on the last
        /// call.
        /// </summary>
        public bool AddUndoObjNew(MCppLink.NCTreeStructW originalTree, MCppLink.NCTreeStructW undoTree, eInterfaceUndoTyp typ, int undoTreeID, int partID, string undoText, bool isLast)
        {
            try
            {
                // Lazily created on the first call of a batch and then reused for every later
                // call of that batch.
                if (mUndoObj == null) mUndoObj = new Beaver.Undo.UndoBaseObj();
                var undoType = Beaver.Undo.eUndoTyp.Null;
                switch (typ)
                {
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Delete:
                        undoType = Beaver.Undo.eUndoTyp.Delete;
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_None:
                        undoType = Beaver.Undo.eUndoTyp.Null;
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Place:
                        undoType = Beaver.Undo.eUndoTyp.Place;
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Replace:
                        undoType = Beaver.Undo.eUndoTyp.Replace;
                        break;
                }
                Beaver.Undo.UndoNcTreeObj undoTreeObj = new Beaver.Undo.UndoNcTreeObj(originalTree, undoType);
                undoTreeObj.AddPartialTree(undoTree, undoTreeID, partID);
                mUndoObj.AddPartial(undoTreeObj);
                // Until a call passes isLast, nothing reaches the stack. After the push, mUndoObj
                // is cleared, so the next batch starts a new object.
                if (isLast)
                {
                    mUndoObj.text = undoText;
                    MDI.AddUndo(mUndoObj);
                    mUndoObj = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                //Fehler im String anzeigen
                Globals.AddError(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Add a new Undo Object the MDI Undo-Stack
        /// </summary>
        /// <param name="originalTree">Oriiginal Project-Tree before the Operation</param>
        /// <param name="undoTree">Undo-Tree for the Operation</param>
        /// <param name="typ">Undo-Typ</param>
        /// <param name="undoTreeIDs">IDs out of the Undo-Tree</param>
        /// <param name="partIDs">IDs out of the NC-Project-Tree</param>
        /// <param name="undoText">Undo Information</param>
        /// <returns>Successfully true/false</returns>
        public bool AddUndoObj(MCppLink.NCTreeStructW originalTree, MCppLink.NCTreeStructW undoTree, eInterfaceUndoTyp typ, BeaverDll.Common.intCollection undoTreeIDs, BeaverDll.Common.intCollection partIDs, string undoText)
        {
            try
            {
                var undoType = Beaver.Undo.eUndoTyp.Null;
                switch (typ)
                {
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Delete:
                        undoType = Beaver.Undo.eUndoTyp.Delete;
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_None:
                        undoType = Beaver.Undo.eUndoTyp.Null;
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Place:
                        undoType = Beaver.Undo.eUndoTyp.Place;
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Replace:
                        undoType = Beaver.Undo.eUndoTyp.Replace;
                        break;
                }

                Beaver.Undo.UndoNcTreeObj undoTreeObj = new Beaver.Undo.UndoNcTreeObj(originalTree, undoType);
                // Iterates by partIDs.Count and indexes undoTreeIDs in step, so undoTreeIDs must
                // hold at least as many entries, paired by position. A shorter list throws and
                // returns false. Empty lists push an undo step with no partial trees.
                for (int i = 0; i < partIDs.Count; i++)
                {
                    undoTreeObj.AddPartialTree(undoTree, undoTreeIDs[i].mVal, partIDs[i].mVal);
                }
                // Unlike the overloads above, the tree object is pushed directly, without a
                // UndoBaseObj wrapper.
                undoTreeObj.text = undoText;
                MDI.AddUndo(undoTreeObj);
                return true;
            }
            catch (Exception ex)
            {
                //Fehler im String anzeigen
                Globals.AddError(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Create a new UndoNcTreeObj for Temporary TreeObj-Objects
        /// </summary>
        /// <param name="originalTree">Projects-Tree before the Operation</param>
        /// <param name="typ">Undo-Typ</param>
        public void CreateUndoObject(MCppLink.NCTreeStructW originalTree, eInterfaceUndoTyp typ)
        {
            try
            {
                // Each call replaces only the slot for its type, dropping any partial trees
                // already gathered there. Unknown types fall through to the None slot.
                switch (typ)
                {
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Delete:
                        mUndoDeleteObj = new Beaver.Undo.UndoNcTreeObj(originalTree, Beaver.Undo.eUndoTyp.Delete);
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_None:
                    default:
                        mUndoNoneObj = new Beaver.Undo.UndoNcTreeObj(originalTree, Beaver.Undo.eUndoTyp.Null);
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Place:
                        mUndoPlaceObj = new Beaver.Undo.UndoNcTreeObj(originalTree, Beaver.Undo.eUndoTyp.Place);
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Replace:
                        mUndoReplaceObj = new Beaver.Undo.UndoNcTreeObj(originalTree, Beaver.Undo.eUndoTyp.Replace);
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Add a Partial-Undo-Object (UndoTree) to an existing Undo-Operation
        /// </summary>
        /// <param name="undoTree">Undo Project-Tree</param>
        /// <param name="typ">Undo-Typ</param>
        /// <param name="undoTreeID">ID out of the Undo-Object</param>
        /// <param name="partID">ID out of the NC-Project-Tree</param>
        /// <returns>Successfully true/false</returns>
        public bool AddUndoPartialObj(MCppLink.NCTreeStructW undoTree, eInterfaceUndoTyp typ, int undoTreeID, int partID)
        {
            try
            {
                switch (typ)
                {
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Delete:
                        // Returns false, without logging, when CreateUndoObject was not called for
                        // this type first.
                        if (mUndoDeleteObj == null) return false;
                        mUndoDeleteObj.AddPartialTree(undoTree, undoTreeID, partID);
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_None:
                    // Unknown enum values are routed to the None slot, matching CreateUndoObject.
                    default:
                        if (mUndoNoneObj == null) return false;
                        mUndoNoneObj.AddPartialTree(undoTree, undoTreeID, partID);
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Place:
                        if (mUndoPlaceObj == null) return false;
                        mUndoPlaceObj.AddPartialTree(undoTree, undoTreeID, partID);
                        break;
                    case eInterfaceUndoTyp.eInterfaceUndoTyp_Replace:
                        if (mUndoReplaceObj == null) return false;
                        mUndoReplaceObj.AddPartialTree(undoTree, undoTreeID, partID);
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Add all Undo-Objects to the Undo-List
        /// </summary>
        /// <param name="undoText"></param>
        /// <returns></returns>
        public bool AddUndoToBaseObj(string undoText)
        {
            try
            {
                Beaver.Undo.UndoBaseObj undoBaseObj = new Beaver.Undo.UndoBaseObj();
                // Slots that are null or have no partial trees are skipped. The fixed order is
                // Delete, Replace, Place, None, and it decides the order of the partials inside
                // the undo step.
                if ((mUndoDeleteObj != null) && (mUndoDeleteObj.partialNcTree.Count > 0))
                {
                    undoBaseObj.AddPartial(mUndoDeleteObj);
                }
                if ((mUndoReplaceObj != null) && (mUndoReplaceObj.partialNcTree.Count > 0))
                {
                    undoBaseObj.AddPartial(mUndoReplaceObj);
                }
                if ((mUndoPlaceObj != null) && (mUndoPlaceObj.partialNcTree.Count > 0))
                {
                    undoBaseObj.AddPartial(mUndoPlaceObj);
                }
                if ((mUndoNoneObj != null) && (mUndoNoneObj.partialNcTree.Count > 0))
                {
                    undoBaseObj.AddPartial(mUndoNoneObj);
                }

                // An undo step is pushed even when all four slots are empty.
                undoBaseObj.text = undoText;

                MDI.AddUndo(undoBaseObj);
                return true;
            }
            catch (Exception ex)
            {
                //Fehler im String anzeigen
                Globals.AddError(ex.Message);
                return false;
            }
        }
    }

    /// <summary>
    /// Die Projektinformationen
    /// </summary>
    public class ProjectData : IProjectData
    {
        private Beaver.Forms.Defaults.ProjectDataDlgParam mProjectData;
        private MDIParent mMDI;

        /// <summary>
        /// Anlegen der Projektinformationen
        /// </summary>
        /// <param name="mdi">Aktive MDIParent</param>
        public ProjectData(MDIParent mdi)
        {
            mMDI = mdi;
            
            //Informationen aus dem Projekt holen
            mProjectData = Beaver.Forms.Defaults.ProjectDataDlgParam.ProjectDataFromTree(mMDI.NcTree);
            // Falls back to an empty parameter object, so InfoData getters return field defaults
            // instead of null data.
            if (mProjectData == null) mProjectData = new Beaver.Forms.Defaults.ProjectDataDlgParam();
        }

        /// <summary>
        /// Gibt die allgemeinen Projektinformationen zurück
        /// </summary>
        public IInfoData InfoGenrell
        {
            // Each access builds a new view over the same shared mProjectData, so all four views
            // see the same underlying data.
            get { return new InfoData(mMDI, mProjectData, eInfoDataTyp.infoGenerell); }
        }

        /// <summary>
        /// Gibt die allgemeinen Bauherrinformationen zurück
        /// </summary>
        public IInfoData InfoBuildingOwner
        {
            get { return new InfoData(mMDI, mProjectData, eInfoDataTyp.infoBuildingOwner); }
        }

        /// <summary>
        /// Gibt die allgemeinen Planungsinformationen zurück
        /// </summary>
        public IInfoData InfoArchitect
        {
            get { return new InfoData(mMDI, mProjectData, eInfoDataTyp.infoArchitect); }
        }

        /// <summary>
        /// Gibt die allgemeinen Tragwerksplanungsinformationen zurück
        /// </summary>
        public IInfoData InfoStressAnalysts
        {
            get { return new InfoData(mMDI, mProjectData, eInfoDataTyp.infoStressAnalysts); }
        }
    }

    /// <summary>
    /// Die Kategorie des zu holenden Informationen
    /// </summary>
    public class InfoData :IInfoData
    {
        private MDIParent mMDI;
        private eInfoDataTyp mInfoTyp;
        private Beaver.Forms.Defaults.ProjectDataDlgParam mProjectData;

        /// <summary>
        /// Anlegen der Projektinformationen
        /// </summary>
        /// <param name="mdi">Aktive MDIParent</param>
        public InfoData(MDIParent mdi, Beaver.Forms.Defaults.ProjectDataDlgParam ProjectData, eInfoDataTyp eTyp)
        {
            mMDI = mdi;
            mInfoTyp = eTyp;
            mProjectData = ProjectData;
        }

        /// <summary>
        /// Der Name oder der Projekt-Auftragsnummer für
        /// - Allgemein = Projektname oder Projekt-Auftragsnummer
        /// - Bauherr = Bauherrenname
        /// - Planung = Planungsname
        /// - Tragwerksplanung = Tragwerksplanungsname
        /// </summary>
        public string Name
        {
            get
            {
                // Guards the public constructor; ProjectData itself never passes null here.
                if (mProjectData == null) return null;

                switch (mInfoTyp)
                {
                    case eInfoDataTyp.infoGenerell:
                        return mProjectData.mProName;
                    case eInfoDataTyp.infoArchitect:
                        return mProjectData.mPlanName;
                    case eInfoDataTyp.infoBuildingOwner:
                        return mProjectData.mBauName;
                    case eInfoDataTyp.infoStressAnalysts:
                        return mProjectData.mTragName;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Die Information zur Anredung für
        /// - Allgemein = Leer
        /// - Bauherr = Anredung des Bauherren
        /// - Planung = Anredung des Planers
        /// - Tragwerksplanung = Anredung des Tragwerksplaners
        /// </summary>
        public string Salutation
        {
            get
            {
                if (mProjectData == null) return null;

                switch (mInfoTyp)
                {
                    case eInfoDataTyp.infoGenerell:
                        // The general project category has no salutation, so this is always null.
                        return null;
                    case eInfoDataTyp.infoArchitect:
                        return mProjectData.mPlanAnr;
                    case eInfoDataTyp.infoBuildingOwner:
                        return mProjectData.mBauAnr;
                    case eInfoDataTyp.infoStressAnalysts:
                        return mProjectData.mTragAnr;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Die Adresse Zeile 1 für
        /// - Allgemein = Straße und Hausnummer
        /// - Bauherr = Straße und Hausnummer
        /// - Planung = Straße und Hausnummer
        /// - Tragwerksplanung = Straße und Hausnummer
        /// </summary>
        public string AdressLine1
        {
            get
            {
                if (mProjectData == null) return null;

                switch (mInfoTyp)
                {
                    case eInfoDataTyp.infoGenerell:
                        // The separator is always added. Empty street and house number give a
                        // single space, not an empty string.
                        return mProjectData.mProStrasse + " " + mProjectData.mProHNr ;
                    case eInfoDataTyp.infoArchitect:
                        return mProjectData.mPlanStrasse + " " + mProjectData.mPlanHNr;
                    case eInfoDataTyp.infoBuildingOwner:
                        return mProjectData.mBauStrasse + " " + mProjectData.mBauHNr;
                    case eInfoDataTyp.infoStressAnalysts:
                        return mProjectData.mTragStrasse + " " + mProjectData.mTragHNr;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Die Adresse Zeile 2 für
        /// - Allgemein = Postleitzahl + Ort
        /// - Bauherr = Postleitzahl + Ort
        /// - Planung = Postleitzahl + Ort
        /// - Tragwerksplanung = Postleitzahl + Ort
        /// </summary>
        public string AdressLine2
        {
            get
            {
                if (mProjectData == null) return null;

                switch (mInfoTyp)
                {
                    case eInfoDataTyp.infoGenerell:
                        // Same pattern as AdressLine1: postcode and town joined by one space, e.g.
                        // "12345" and "Town" give "12345 Town".
                        return mProjectData.mProPLZ + " " + mProjectData.mProOrt;
                    case eInfoDataTyp.infoArchitect:
                        return mProjectData.mPlanPLZ + " " + mProjectData.mPlanOrt;
                    case eInfoDataTyp.infoBuildingOwner:
                        return mProjectData.mBauPLZ + " " + mProjectData.mBauOrt;
                    case eInfoDataTyp.infoStressAnalysts:
                        return mProjectData.mTragPLZ + " " + mProjectData.mTragOrt;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Adresse Zeile 3 für
        /// - Allgemein = Land 
        /// - Bauherr = Land
        /// - Planung = Land 
        /// - Tragwerksplanung = Land
        /// </summary>
        public string AdressLine3
        {
            get
            {
                if (mProjectData == null) return null;

                switch (mInfoTyp)
                {
                    case eInfoDataTyp.infoGenerell:
                        return mProjectData.mProLand;
                    case eInfoDataTyp.infoArchitect:
                        return mProjectData.mPlanLand;
                    case eInfoDataTyp.infoBuildingOwner:
                        return mProjectData.mBauLand;
                    case eInfoDataTyp.infoStressAnalysts:
                        return mProjectData.mTragLand;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Info für
        /// - Allgemein = Allgemeine Information
        /// - Bauherr = Zusatzinformationen
        /// - Planung = Zusatzinformationen
        /// - Tragwerksplanung = Zusatzinformationen
        /// </summary>
        public string Info
        {
            get
            {
                if (mProjectData == null) return null;

                switch (mInfoTyp)
                {
                    case eInfoDataTyp.infoGenerell:
                        return mProjectData.mProZusatz;
                    case eInfoDataTyp.infoArchitect:
                        return mProjectData.mPlanZusatz;
                    case eInfoDataTyp.infoBuildingOwner:
                        return mProjectData.mBauZusatz;
                    case eInfoDataTyp.infoStressAnalysts:
                        return mProjectData.mTragZusatz;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Bemerkung für
        /// - Allgemein = Bemerkung
        /// - Bauherr = Bemerkung
        /// - Planung = Bemerkung
        /// - Tragwerksplanung = Bemerkung
        /// </summary>
        public string RemarkLine1
        {
            get
            {
                if (mProjectData == null) return null;

                switch (mInfoTyp)
                {
                    case eInfoDataTyp.infoGenerell:
                        return mProjectData.mProRem;
                    case eInfoDataTyp.infoArchitect:
                        return mProjectData.mPlanRem;
                    case eInfoDataTyp.infoBuildingOwner:
                        return mProjectData.mBauRem;
                    case eInfoDataTyp.infoStressAnalysts:
                        return mProjectData.mTragRem;
                    default:
                        return null;
                }
            }
        }
    }

    internal class StandardMaterial : IStandardMaterial
    {
        private MDIParent mMdiParent;

        public StandardMaterial(MDIParent mdi)
        {
            mMdiParent = mdi;
        }

        public string GetShortStandardMatByMashine(int machineNumber)
        {
            // machineNumber is passed through unchecked; results for unknown machines depend on
            // the material definitions.
            return mMdiParent.project.MatDefs.GetMatStringByMachine(machineNumber);
        }
    }
}
