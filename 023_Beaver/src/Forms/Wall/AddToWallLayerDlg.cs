/*
 * A dialog that asks for a layer number between 1 and the count passed to its constructor, which
 * callers read through LayerNumber.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Beaver.Forms.Wall
{
	public class AddToWallLayerDlg : BeaverBaseForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private DevComponents.Editors.IntegerInput iILayerNumber;


		/// <summary>
		/// InitializeComponent runs first because it sets the standard buttons visible and MaxValue
		/// to 10; the lines after it override both. MinValue stays at 1.
		/// </summary>
		public AddToWallLayerDlg( int layerCnt)
		{
            this.InitializeComponent();
            base.buttonStandardVisible = false;
            base.buttonFromStandardVisible = false;

            iILayerNumber.MaxValue = layerCnt;
        }

        /// <summary>
        /// Does the same as the other constructor, but passes the flag on to the base form.
        /// </summary>
        public AddToWallLayerDlg(int layerCnt, bool isCalledFromNemetschek)
            :base (isCalledFromNemetschek)
        {
            this.InitializeComponent();
            base.buttonStandardVisible = false;
            base.buttonFromStandardVisible = false;

            iILayerNumber.MaxValue = layerCnt;
        }

		public int LayerNumber
		{
			get { return iILayerNumber.Value; }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddToWallLayerDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.iILayerNumber = new DevComponents.Editors.IntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.iILayerNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // iILayerNumber
            // 
            // 
            // 
            // 
            this.iILayerNumber.BackgroundStyle.Class = "DateTimeInputBackground";
            resources.ApplyResources(this.iILayerNumber, "iILayerNumber");
            this.iILayerNumber.MaxValue = 10;
            this.iILayerNumber.MinValue = 1;
            this.iILayerNumber.Name = "iILayerNumber";
            this.iILayerNumber.ShowUpDown = true;
            this.iILayerNumber.Value = 1;
            // 
            // AddToWallLayerDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            base.buttonCancelVisible = true;
            base.buttonFromStandardVisible = true;
            base.buttonStandardVisible = true;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.iILayerNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AddToWallLayerDlg";
            this.Controls.SetChildIndex(this.iILayerNumber, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.iILayerNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
