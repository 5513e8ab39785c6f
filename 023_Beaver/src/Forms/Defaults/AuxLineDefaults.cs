/*
 * Holds one default setting, a color that starts as black.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Beaver.Forms.Defaults
{
    public class AuxLineDefaults
    {
        public Color mColor = Color.Black;

        public AuxLineDefaults()
        {
           
        }
    }
}
