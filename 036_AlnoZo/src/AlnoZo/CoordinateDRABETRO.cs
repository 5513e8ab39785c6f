using System;
using System.Windows.Forms;
using BeaverDll.Common;
using DRABETRO;

namespace AlnoZo
{
    /// <summary>
    /// Registers the DRABETRO import and the roof export (*.sxml) in the host's File menus.
    /// </summary>
    class CoordinateDRABETRO
    {
        private Plugin mPlug;

        public CoordinateDRABETRO(Plugin plug)
        {
            mPlug = plug;
        }

        public void Initialize()
        {
            mPlug.Raltalia.CreateFileImportMenuItem("DRABETRO", null, new EventHandler(Click_Import));
            mPlug.Raltalia.CreateFileExportMenuItem("DRABETRO", null, new EventHandler(Click_Export));
        }

        /// <summary>
        /// An empty file name lets LoadImport ask for the file (*.cadv or *.sxml).
        /// </summary>
        private void Click_Import(object sender, EventArgs args)
        {
            try
            {
                new ImportDRABETRO(mPlug).LoadImport(string.Empty);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Click_Export(object sender, EventArgs args)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.ShowHelp = true;
                sfd.Filter = "(*.sxml)|*.sxml";
                if (sfd.ShowDialog() != DialogResult.OK)
                    return;
                new ExportDRABETRO(mPlug.Raltalia.getNCTreeStruct).SaveRoofAssExport(sfd.FileName);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
