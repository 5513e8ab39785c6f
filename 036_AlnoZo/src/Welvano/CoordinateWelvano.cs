/*
 * Turns clicks on the host's Welvano File menu entries into an import or an export of the current
 * building. Initialize has to run first, since it is what attaches Click_Import and Click_Export.
 * Click_Import makes sure a target storey exists before handing over to ImportWelvano, while
 * Click_Export starts ExportWelvano straight away. Dialog texts and storey names come from the
 * plugin's "AlnoZo.Strings" resources.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using VelveRix;
using VelveRix.IHrbWall;
using MCppLink;
using System;
using System.Resources;
using System.Windows.Forms;
using AlnoZo;

namespace Welvano
{
  /// <summary>
  /// Registers the Welvano import and export entries in the host's File menus and routes their
  /// clicks.
  /// </summary>
  internal class CoordinateWelvano
  {
    private ResourceManager mResMan;
    private AlnoZo.Plugin mPlug;
    private IPluginHost mRaltalia;

    public CoordinateWelvano(AlnoZo.Plugin plug)
    {
      this.mPlug = plug;
      this.mRaltalia = this.mPlug.Raltalia;
      this.mResMan = new ResourceManager("AlnoZo.Strings", this.GetType().Assembly);
    }

    public void Initialize()
    {
      // When either sound check, for 7021 or 7500, returns true, no menu entries are created, so
      // neither handler can ever run.
      if (BeaverDll.Sounds.SoundControl.s_IsSoundAvailable(true, (short) 7021) || BeaverDll.Sounds.SoundControl.s_IsSoundAvailable(true, (short) 7500))
        return;
      this.mPlug.Raltalia.CreateFileImportMenuItem("Welvano", (object) null, new EventHandler(this.Click_Import));
      this.mPlug.Raltalia.CreateFileExportMenuItem("Welvano", (object) null, new EventHandler(this.Click_Export));
    }

    private void Click_Export(object sender, EventArgs args)
    {
      new ExportWelvano(this.mPlug).StartExport();
    }

    private void Click_Import(object sender, EventArgs arg)
    {
      try
      {
        IStoreyArray storeys = this.mRaltalia.getCurrentBuilding.GetStoreys();
        if (storeys != null && storeys.Count > 0)
        {
          // Yes imports into the existing storeys as they are, No first adds a new storey, and
          // Cancel stops; a failed storey creation also stops the import.
          DialogResult dialogResult = MessageBox.Show(this.mResMan.GetString("ImpStor"), this.mResMan.GetString("DRABETROImp"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
          if (dialogResult == DialogResult.Cancel)
            return;
          if (dialogResult == DialogResult.No && !this.mRaltalia.getCurrentBuilding.CreateNewStorey(this.mResMan.GetString("Stor"), 0.0, false, 0.0))
            return;
        }
        else
        {
          // With no storeys, the display filter is loaded and a first storey is created, named
          // from the "Stor" text with " 1" appended, before the import runs.
          this.mRaltalia.LoadDisplayFilter();
          if (!this.mRaltalia.getCurrentBuilding.CreateNewStorey(this.mResMan.GetString("Stor") + " 1", 0.0, true, 0.0))
            return;
        }
        new ImportWelvano(this.mPlug).LoadImport();
      }
      catch (Exception ex)
      {
        // Any exception from the dialogs, from storey creation or from the import is logged here
        // and not passed on to the host.
        Globals.AddError(ex);
      }
    }
  }
}
