namespace Update
{
    partial class Update
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cirProzWorking = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.proBarWorking = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.t1 = new System.Windows.Forms.Timer(this.components);
            this.lbError = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // cirProzWorking
            // 
            this.cirProzWorking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cirProzWorking.Location = new System.Drawing.Point(415, 50);
            this.cirProzWorking.Name = "cirProzWorking";
            this.cirProzWorking.Size = new System.Drawing.Size(36, 23);
            this.cirProzWorking.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.cirProzWorking.TabIndex = 0;
            this.cirProzWorking.UseWaitCursor = true;
            this.cirProzWorking.ValueChanged += new System.EventHandler(this.cirProzWorking_ValueChanged);
            // 
            // proBarWorking
            // 
            this.proBarWorking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.proBarWorking.Location = new System.Drawing.Point(7, 18);
            this.proBarWorking.Name = "proBarWorking";
            this.proBarWorking.Size = new System.Drawing.Size(444, 26);
            this.proBarWorking.TabIndex = 1;
            this.proBarWorking.UseWaitCursor = true;
            // 
            // t1
            // 
            this.t1.Tick += new System.EventHandler(this.t1_Tick);
            // 
            // lbError
            // 
            this.lbError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(7, 50);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(402, 23);
            this.lbError.TabIndex = 2;
            this.lbError.UseWaitCursor = true;
            // 
            // Update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 82);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.proBarWorking);
            this.Controls.Add(this.cirProzWorking);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Update";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Update_FormClosing);
            this.Load += new System.EventHandler(this.Update_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.CircularProgress cirProzWorking;
        private DevComponents.DotNetBar.Controls.ProgressBarX proBarWorking;
        private System.Windows.Forms.Timer t1;
        private DevComponents.DotNetBar.LabelX lbError;
    }
}
