using System;
using BeaverDll.Common;
using DRABETRO;

namespace AlnoZo
{
    /// <summary>
    /// Hands the host's *.sxml files to the DRABETRO import and registers the project export
    /// (*.sxml) and the wind suction export (Windsog).
    /// </summary>
    class CoordinateVi2000
    {
        private Plugin mPlug;

        public CoordinateVi2000(Plugin plug)
        {
            mPlug = plug;
        }

        public bool Initialize()
        {
            try
            {
                mPlug.Raltalia.IOpenFileSXML += new VelveRix.IOpenFileHandler(OpenFileSXML);
                mPlug.Raltalia.CreateFileExportMenuItem("SXML", null, new EventHandler(Click_Export));
                mPlug.Raltalia.CreateFileExportMenuItem("Windsog", null, new EventHandler(Click_ExportWindsog));
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// The host asks every plug-in in turn; true tells it the file was taken.
        /// </summary>
        private bool OpenFileSXML(string fileName)
        {
            try
            {
                new ImportDRABETRO(mPlug).LoadImport(fileName);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        private void Click_Export(object sender, EventArgs args)
        {
            new ExportDRABETRO(mPlug, false).SaveExport();
        }

        private void Click_ExportWindsog(object sender, EventArgs args)
        {
            new ExportDRABETRO(mPlug, true).SaveExport();
        }
    }
}
