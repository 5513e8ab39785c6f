/*
 * A Brush subclass with an empty constructor whose Clone returns null.
 */
using System.Drawing;

namespace BeaverDll.View2D 
{
	public class MyBrush : Brush
	{
		public MyBrush()
		{
		}

        public override object Clone()
        {
            return null;
        }
    }
}
