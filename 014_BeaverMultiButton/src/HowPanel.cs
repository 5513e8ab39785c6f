using System.Windows.Forms;
namespace BeaverMultiButton
{
	/// <summary>
	/// Summary description for HowPanel.
	/// </summary>
	public class HowPanel : Panel
	{
		public HowPanel()
		{
		}
	}
}
