using DevComponents.DotNetBar;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace Beaver.Commands.Generell
{
	/// <summary>
	/// Gets called when command is finished
	/// </summary>
	public delegate void CmdFinishedHandler();
}
