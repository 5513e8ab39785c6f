using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Biber.Forms
{
  /// <summary>
  /// Summary description for Form1Dummy.
  /// </summary>
  public class Form1Dummy : DevComponents.DotNetBar.Office2007Form
  {
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// This form has no controls; it only sets its size and title.
    /// </summary>
    public Form1Dummy()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Managed components are released only when disposing is true. The base disposal always
      // runs.
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(672, 541);
      this.Name = "Form1Dummy";
      this.Text = "Form1Dummy";
    }
    #endregion
  }
}
