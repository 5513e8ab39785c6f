/*
 * User control exposing its shape combo box and bars check box as two boolean properties.
 */
using System.Windows.Forms;

namespace DoubleEdit
{
    /// <summary>
    /// Eingabefenster für Blendenform/-größe
    /// </summary>
    public partial class ApertureValues : UserControl
    {
        public ApertureValues()
        {
			InitializeComponent();
        }

		/// <summary>
		/// Only index 0 reads true, so no selection reads false; setting false selects index 1.
		/// </summary>
		public bool IsWindow {
			get { return cmbType.SelectedIndex == 0; }
			set { if (value) cmbType.SelectedIndex = 0; else cmbType.SelectedIndex = 1; }
		}
		public bool WithBars {
			get { return chbBars.Checked; }
			set {  chbBars.Checked=value; }
		}
    }
}
