using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;

namespace VelveRix
{
    /// <summary>
    /// Raised by the host through OnNewCommand; the two flags tell whether the new command came
    /// from the host itself or from a plug-in.
    /// </summary>
    public delegate void CommandAdded(bool fromRaltaLia, bool fromPlugIn);
    /// <summary>
    /// Aktives FensterViusKon
    /// </summary>
    public interface IActiveRaltaLiaWindow
    {
        /// <summary>
        /// liefert das aktive Fenster
        /// </summary>
        Form currentWindow { get; }
    }
    /// <summary>
    /// prüft, ob Automatische Ansicht ändern aktiv ist
    /// </summary>
    /// <param name="id">Id des Projekbaumes</param>
    public delegate bool ICheckActivHandler(int id);
    /// <summary>
    /// Takes no arguments and returns nothing, so a handler can only react to the event, not pass
    /// data back.
    /// </summary>
    public delegate void ICheckSoundsHandler();
    /// <summary>
    /// Holt Apertur aus den Element aus dem Baum
    /// </summary>
    public delegate IHrbWall.IAperture IGetAperture(int aperID);
    /// <summary>
    /// All four margins and arf are passed by ref, so the handler writes its results into the
    /// caller's variables for aperture aperID on layer layerIndex.
    /// </summary>
    public delegate void IGetApertureEnlargementHandler(NCTreeStructW tree, ref double left, ref double right, ref double top, ref double bottom, ref int arf, int aperID, int layerIndex);
    /// <summary>
    /// Turns the stored parameter string back into a parameter object for the given wall layer
    /// number.
    /// </summary>
    public delegate LogcabinApertureParamW IGetLogcabinApertureParamHandler(string logParam, int wallLayerNumber);
    /// <summary>
    /// The layer name and layer number arrays are passed side by side, so entries at the same index
    /// belong together.
    /// </summary>
    public delegate string IGetLogcabinApertureParamStringHandler(LogcabinApertureParamW para, string[] layerName, int[] wallLayerNumber);
    /// <summary>
    /// Lädt den Makrobaum
    /// </summary>
    public delegate NCTreeStructW IGetMakroTreeHandler(string fileName);
    /// <summary>
    /// Receives the ids of the timbers to highlight; an empty list passes no ids.
    /// </summary>
    public delegate void IHighlightTimbersHandler(List<Int32> ids);
    /// <summary>
    /// Informiert über Aperturenersetzung
    /// </summary>
    public delegate void IIdsChangeHandler(int srcID, List<int> destIDs, bool changeWings, bool changeFrame, bool changeBoard,
        bool changeBorderFront, bool changeDoorSlab, bool changeDimensionHeight, bool changeDimensionWidth,
        bool changePosition, int posVariant, bool changeParabet, bool changeLintel, bool changeFreeLintel, bool changeFiller,
        bool changeSideStud, bool changeSideStudParabet, bool changeEnlarge, bool changeMaterial);
    /// <summary>
    /// Informiert über neu erzeugten Stäben
    /// </summary>
    public delegate List<int> IIdsHandler(List<int> ids);
    /// <summary>
    /// Receives the tree together with one node id in it, so the id is only meaningful for that
    /// tree.
    /// </summary>
    public delegate void IIdsTreeHandler(NCTreeStructW tree, int id);
    /// <summary>
    /// Each inner list is one table row of key/value cells; colWidth and rowColor run alongside it
    /// per column and per row, and cb is the callback passed along with the table.
    /// </summary>
    public delegate void IInsertTableToViewHandler(List<List<KeyValuePair<string, object>>> listObj, List<double> colWidth,
        List<int> rowColor, int fixRows, int sumCol, bool withBorder, Action cb);
    /// <summary>
    /// Fills the tree node n from the contents of directory di.
    /// </summary>
    public delegate void ILoadMakroTreeHandler(System.IO.DirectoryInfo di, DevComponents.AdvTree.Node n);
    /// <summary>
    /// The handler returns whether it handled the file; the event is raised for the file named by
    /// fileName.
    /// </summary>
    public delegate bool IOpenFileHandler(string fileName);
    /// <summary>
    /// Takes no arguments, so every subscriber resets its own dialog position.
    /// </summary>
    public delegate void IResetDialogPositionHandler();
}
