/*
 * Registers file import and export menu entries with the plugin host and handles their clicks.
 * Initialize must be called after construction to add the entries. The handlers it registers
 * either show a file dialog and pass the chosen path to an importer, open a viewer dialog, or
 * start an exporter, each built from the same Plugin. Import and viewer handlers catch any
 * exception and pass it to Globals.AddError, so a failure does not escape the menu event.
 */
namespace AlnoZo {
  class CoordinateIFC {
    /// <summary>
    /// Every importer, exporter and dialog created here receives this Plugin.
    /// </summary>
    private Plugin mPlug;
    private VelveRix.IPluginHost mRaltalia;

    /// <summary>
    /// mRaltalia takes the value plug.Raltalia has at this moment.
    /// </summary>
    public CoordinateIFC(Plugin plug) {
      mPlug = plug;
      mRaltalia = mPlug.Raltalia;      
    }

    public void Initialize() {
      // When this check returns true for 7500, Initialize returns before any menu entry is
      // registered, so none of the handlers below can be reached.
      if (BeaverDll.Sounds.SoundControl.s_IsSoundAvailable(true, (short)7500)) {
        return;
      }

      // Each icon is read from the embedded resource "Images.IFC.ico", looked up relative to the
      // Plugin type. A missing resource makes the Bitmap constructor throw, and Initialize has no
      // try block around it.
      mPlug.Raltalia.CreateFileExportMenuItem(
               "IFC4",
               new System.Drawing.Bitmap(typeof(Plugin), "Images.IFC.ico"),
               new System.EventHandler(IFC4_Click_Export));


      mPlug.Raltalia.CreateFileImportMenuItem(
               "IFC",
               new System.Drawing.Bitmap(typeof(Plugin), "Images.IFC.ico"),
               new System.EventHandler(IFC_Click_Import));

      // This second IFC import entry takes its label from the resource manager and goes to the
      // importer variant built with true.
      mPlug.Raltalia.CreateFileImportMenuItem(
               mPlug.ResMan.GetString("IFCTriang"),
               new System.Drawing.Bitmap(typeof(Plugin), "Images.IFC.ico"),
               new System.EventHandler(IFC_Click_Import_Trian));


      // Any one of the three checks returning true is enough, and this entry is added without an
      // icon.
      if (BeaverDll.Sounds.SoundControl.s_IsSoundAvailable(true, (short)7000) ||
          BeaverDll.Sounds.SoundControl.s_IsSoundAvailable(true, (short)7001) ||
          BeaverDll.Sounds.SoundControl.s_IsSoundAvailable(true, (short)7021)) { //Menü erst anzeigen wenn eine der ModulNummern vorhanden ist


        mPlug.Raltalia.CreateFileImportMenuItem(
                 mPlug.ResMan.GetString("format3D"),
                 null,
                 new System.EventHandler(DXF_DWG_Click_Import));

      }



      // This entry is registered whenever the 7500 check lets Initialize continue.
      mPlug.Raltalia.CreateFileExportMenuItem(
              mPlug.ResMan.GetString("exp3DMod"),
              null,
              new System.EventHandler(Click_ExportSolids));

    }

    private void IFC_Click_ExportCalmevex(object sender, System.EventArgs args) {
      string path = "";
      System.Windows.Forms.SaveFileDialog open = new System.Windows.Forms.SaveFileDialog();
      open.ShowHelp = true;
      open.Filter = "ifc (*.ifc)|*.ifc";
      if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
        path = open.FileName.ToString();
        IFC_Export Export = new IFC_Export(mPlug);
        if (System.IO.File.Exists(path)) {
          System.IO.File.Delete(path);
        }
        Export.IFC_LoadExport(path, true);
      }
    }

    /// <summary>
    /// Unlike the import handlers, this one shows no dialog here and has no try block. A new
    /// XBimExport is built on each click, and any exception from StartExport reaches the menu
    /// event.
    /// </summary>
    private void IFC4_Click_Export(object sender, System.EventArgs args) {
      XBimIFC.XBimExport export = new XBimIFC.XBimExport(mPlug);
      export.StartExport();
    }


    private void IFC_Click_Export(object sender, System.EventArgs args) {
      string path = "";
      System.Windows.Forms.SaveFileDialog open = new System.Windows.Forms.SaveFileDialog();
      open.ShowHelp = true;
      open.Filter = "ifc (*.ifc)|*.ifc";
      if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
        path = open.FileName.ToString();
        IFC_Export Export = new IFC_Export(mPlug);
        if (System.IO.File.Exists(path)) {
          System.IO.File.Delete(path);
        }
        Export.IFC_LoadExport(path, false);
      }
    }

    private void Click_ExportSolids(object sender, System.EventArgs args) {
      try {
        // A new viewer dialog is created on each click and shown modally, so the call blocks until
        // it is closed.
        IFC.EyeShotViewerDlg dlg = new IFC.EyeShotViewerDlg(mPlug);
        dlg.ShowDialog();
      } catch (System.Exception ex) {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }

    private void IFC_Click_Import(object sender, System.EventArgs arg) {
      try {
        string path = "";
        System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
        open.ShowHelp = true;
        open.Filter = "ifc (*.ifc)|*.ifc";
        // If the dialog is cancelled, the method ends without creating an importer.
        if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
          path = open.FileName.ToString();
          IFC_Import Import = new IFC_Import(mPlug, false);
          Import.IFC_LoadImport(path);
        }
      } catch (System.Exception ex) {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }

    private void IFC_Click_Import_Trian(object sender, System.EventArgs arg) {
      try {
        string path = "";
        System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
        open.ShowHelp = true;
        open.Filter = "ifc (*.ifc)|*.ifc";
        if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
          path = open.FileName.ToString();
          // The flow matches IFC_Click_Import, except that true is passed to IFC_Import.
          IFC_Import Import = new IFC_Import(mPlug, true);
          Import.IFC_LoadImport(path);
        }
      } catch (System.Exception ex) {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }

    private void IFC_Click_Import_Old(object sender, System.EventArgs arg) {
      try {
        string path = "";
        System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
        open.ShowHelp = true;
        open.Filter = "ifc (*.ifc)|*.ifc";
        if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
          path = open.FileName.ToString();
          IFC_Import_Old Import = new IFC_Import_Old(mPlug);
          Import.IFC_LoadImport(path);
        }
      } catch (System.Exception ex) {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }

    private void DXF_DWG_Click_Import(object sender, System.EventArgs arg) {
      try {
        System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
        open.ShowHelp = true;
        open.Filter = "CAD-Formate(*.dxf;*.dwg;*.3ds;*.stl;*.igs*.step;*.stp;*.asc)|*.dxf;*.dwg;*.3ds;*.stl;*.igs;*.step;*.stp;*.asc";
        if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
          // DXF_DWG is the fallback for .dxf, .dwg and any extension not matched below.
          eEyeshotTyp eType = eEyeshotTyp.DXF_DWG;
          string ext = System.IO.Path.GetExtension(open.FileName);
          // Lowercasing makes the comparison ignore case. For example, "Part.STP" gives ".stp" and
          // maps to STEP.
          ext = ext.ToLower();
          if (ext == ".3ds") {
            eType = eEyeshotTyp.ThreeDS;
          } else if (ext == ".stl") {
            eType = eEyeshotTyp.STL;
          } else if (ext == ".igs") {
            eType = eEyeshotTyp.IGES;
          } else if (ext == ".asc") {
            eType = eEyeshotTyp.ASC;
          } else if (ext == ".step" || ext == ".stp") {
            eType = eEyeshotTyp.STEP;
          }
          // The loader gets both the detected type and the full path.
          Eyeshot eye = new Eyeshot(mPlug, eType);
          eye.LoadImport(open.FileName.ToString());
        }
      } catch (System.Exception ex) {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }
  }
}
