using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms.Defaults
{
  // Dialog vor Wandbearbeitung
  public class AssignWallToRoofDlg : EditPropertiesDlg
  {
    /// <summary>
    /// True by default for every new dialog.
    /// </summary>
    public bool mbWallInfPur = true;
  }  // END OF CLASS
  
  // Dialog vor Wandbearbeitung
  public class WallPropertiesDlg
  {
    /// <summary>
    /// Wall defaults are plain numbers with no unit attached.
    /// </summary>
    public double mdWidth = 36.5;
    public double mdHeight = 200.0;
    public double mdThick = 20.0;
    
  }  // END OF CLASS
}  // END OF NAMESPACE
