using System;

namespace Beaver
{
	/// <summary>
	/// 2D view of a ceiling, drawn like a wall view
	/// </summary>
	public class ChildCeilingView2D : ChildWallView2D
	{
		public ChildCeilingView2D(int wallID, bool mbMaximized, bool mbMirror, bool onlySelectionTimbers, int machine)
			: base(wallID, mbMaximized, mbMirror, onlySelectionTimbers)
		{
		}
	}
}
