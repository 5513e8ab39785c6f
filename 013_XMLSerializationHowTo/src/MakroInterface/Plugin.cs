using System;
using System.IO;
using DevComponents.DotNetBar;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using VelveRix;
using XmlSerialization2011;

namespace MakroInterface
{
    /// <summary>
    /// Das Makro-PlugIn: hängt die Makroverwaltung und den Makroimport in Raltalia ein, gibt dem Host
    /// die Makro-Lader (GetMakroTree, LoadADVTree) und setzt das gewählte Makro mit CmdSetMakro ins Modell.
    /// </summary>
    public class Plugin : RaltaliaInterface
    {
        #region Mitglieder

        private BeaverRes.StringManager mStrMan = new BeaverRes.StringManager();
        private CmdSetMakro mCmd;
        private int mLastIndex;
        private NCTreeStructW mReturnTree;
        private MObjCollection mGroupObjs = new MObjCollection();
        private VecXYZ mRefPoint = new VecXYZ();

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Baum des zuletzt in der Verwaltung gewählten Makros
        /// </summary>
        public NCTreeStructW ReturnTree
        {
            get { return mReturnTree; }
        }

        /// <summary>
        /// Bezugspunkt des gewählten Makros
        /// </summary>
        public VecXYZ RefPoint
        {
            get { return mRefPoint; }
        }

        /// <summary>
        /// Darstellung des gewählten Makros aus der Vorschau der Verwaltung
        /// </summary>
        public MObjCollection GroupObjs
        {
            get { return mGroupObjs; }
        }

        #endregion

        #region Methoden

        public override bool Initialize()
        {
            try
            {
                Raltalia.GetMakroTree = GetMakroTree;
                Raltalia.LoadADVTree = MakroAdministrateDlg.LoadADVTree;

                #region Menüpunkt in Einfügen einhängen
                ButtonItem buttonItem = new ButtonItem("btnMakroAdministrate", StringFindByKey("MakroVer"));
                buttonItem.Click += Click_Verwalten;
                Raltalia.AddNewMenuItem("menuItemInsert", false, buttonItem, null);
                #endregion
                #region In Eingabe integrieren
                Raltalia.CreateFileImportMenuItem(StringFindByKey("BautImport"), null, Click_Import);
                #endregion

                return base.Initialize();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        public string StringFindByKey(string key)
        {
            return mStrMan.FindStringByKey(key);
        }

        /// <summary>
        /// Makro aus einer Datei der Makrobibliothek lesen: das alte Format (NOI-Dokument) wird
        /// umgewandelt, sonst wird der gespeicherte Baum geladen. null, wenn die Datei fehlt.
        /// </summary>
        private NCTreeStructW GetMakroTree(string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                    return null;
                if (DOCUMENT.DeserializeObjekt(fileName) != null)
                {
                    using (MakroImportDlg dlg = new MakroImportDlg(null, null))
                        return dlg.GetTreeFromMakro(fileName);
                }
                NCTreeStructW tree = new NCTreeStructW();
                if (tree.LoadFromXML(fileName))
                    return tree;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Makroverwaltung öffnen; mit "Übernehmen" wird das gewählte Makro ins Modell gesetzt.
        /// </summary>
        public void Click_Verwalten(object sender, EventArgs args)
        {
            try
            {
                KillCurrentCommand();
                using (MakroAdministrateDlg dlg = new MakroAdministrateDlg(mLastIndex))
                {
                    dlg.ShowDialog();
                    mLastIndex = dlg.LastIndex;
                    if (dlg.ReturnTree == null)
                        return;
                    mReturnTree = dlg.ReturnTree;
                    mGroupObjs = dlg.Objs ?? new MObjCollection();
                    mRefPoint = dlg.AktRefPoint ?? new VecXYZ();
                }
                Raltalia.KillCommand();
                Raltalia.OnNewCommand(false, true);
                mCmd = new CmdSetMakro(this);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Makro aus einer Datei in die Makrobibliothek importieren
        /// </summary>
        public void Click_Import(object sender, EventArgs args)
        {
            try
            {
                using (MakroImportDlg dlg = new MakroImportDlg(mStrMan, new MakroSupport.MakroTypes(mStrMan)))
                    dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override bool KillCurrentCommand()
        {
            if (mCmd == null)
                return false;
            mCmd.ResetEvents();
            Raltalia.ClearBoxesFromPlugin();
            Raltalia.ClearRunningsFromPlugin();
            Raltalia.RefreshBoxesFromPlugin();
            Raltalia.EnableWhatButtonsAndMenues(true);
            mCmd = null;
            return true;
        }

        #endregion
    }
}
