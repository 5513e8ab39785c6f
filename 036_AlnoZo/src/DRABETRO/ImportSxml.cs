using System;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace DRABETRO
{
    /// <summary>
    /// Reads a *.sxml project (as ExportDRABETRO writes it) and shows its roofs, areas and points.
    /// </summary>
    public class ImportSxml
    {
        private AlnoZo.Plugin mPlug;

        public ImportSxml(AlnoZo.Plugin plug)
        {
            mPlug = plug;
        }

        public void StartImportXML(string fileName)
        {
            try
            {
                Projekt prj;
                XmlSerializer serializer = new XmlSerializer(typeof(Projekt));
                // FileMode.Open throws if the file is missing; the catch reports it like any other
                // failure.
                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                {
                    prj = (Projekt)serializer.Deserialize(fs);
                }
                // The file is closed before the dialog opens, so it isn't held meanwhile.
                using (sxmlText dlg = new sxmlText(prj))
                {
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
