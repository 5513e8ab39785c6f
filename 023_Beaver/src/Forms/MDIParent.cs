using System.Windows.Forms;
using System.Xml.Serialization;
using Beaver.Forms.Edit;
using Beaver.Forms.View;
using Beaver.Views;
using DevComponents.DotNetBar;
using BeaverDll;
using BeaverEntity3D;
using BeaverMath;
using TimberConnection;
using BeaverExplorer;
using DoubleEdit;
using DXFExport;
using Beaver.Common.VariablenDefinition;


namespace Beaver.Forms
{
    /// <summary>
    /// Callback type that passes a single integer to whoever refreshes a preview.
    /// </summary>
    public delegate void IsReadyToRefreshPreview(int i);
}
