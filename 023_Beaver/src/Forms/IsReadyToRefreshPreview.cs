/*
 * Declares a delegate type for methods that take one int and return nothing.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Beaver.Forms.Edit;
using DevComponents.DotNetBar;
using BeaverDll;
using BeaverExplorer;
using DoubleEdit;


namespace Beaver.Forms
{
    public delegate void IsReadyToRefreshPreview(int i);
}
