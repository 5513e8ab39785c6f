/*
 * A modal dialog that lists the rows of a string table in a combo box and, when OK is pressed,
 * copies fields of the chosen row into internal fields that the caller reads after the dialog
 * closes. The constructor chosen sets the mode. Product mode shows columns 2, 1, 0 and 3 and
 * returns columns 0 to 2 as ID, name and host. Key mode shows column 0, adds column 1 in
 * parentheses when it is not empty, and returns only column 0.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll.Common;

namespace BeaverDll.Sounds
{
    internal class SelectProductDlg : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Combo item i is built from row i, so the combo's SelectedIndex is used directly as the
        /// row index here.
        /// </summary>
        string[,] mProducts;            // list of all products filled in from the dll outside
        private ButtonX btnOK;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboProducts;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Decides which columns btnOK_Click copies out of the selected row.
        /// </summary>
        bool mProduct;            // true if for product, false if for user key

        /// <summary>
        /// These fields are written only by btnOK_Click, so they stay empty when the dialog is
        /// closed in any other way.
        /// </summary>
        internal string mProductID = "";
        internal string mProductName = "";
        internal string mHostName = "";

        internal SelectProductDlg (string[,] products)
        {
            InitializeComponent();
            mProduct = true;
            if (products != null)
            {
                mProducts = products;
                for (int i = 0; i < products.GetLength(0); i++)
                {
                    // Example: the row {"7", "Alpha", "host1", "x"} is shown as host1\\Alpha (7)
                    // x, because the literal "\\\\" yields two backslashes.
                    cboProducts.Items.Add(products[i, 2] + "\\\\" + products[i, 1] + " (" + products[i, 0] + ") " + products[i, 3]);
                }
                cboProducts.SelectedIndex = 0;
            }
        }

        internal SelectProductDlg(string[,] keys, string captionText)
        {
            InitializeComponent();
            mProduct = false;
            this.Text =captionText;
            if (keys != null)
            {
                mProducts = keys;
                for (int i = 0; i < keys.GetLength(0); i++)
                {
                    // Example: {"K1", ""} is shown as K1, and {"K1", "demo"} is shown as K1 (demo)
                    // with a trailing space.
                    if (keys[i,1] == string.Empty)
                    {
                        cboProducts.Items.Add(keys[i,0]);
                    }
                    else
                    {
                        cboProducts.Items.Add(keys[i,0] + " (" + keys[i,1] + ") ");
                    }
                }
                cboProducts.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Product mode returns three columns of the row, and key mode returns only the first.
            if (mProduct)
            {
                mProductID    = mProducts[cboProducts.SelectedIndex, 0];
                mProductName =  mProducts[cboProducts.SelectedIndex, 1];
                mHostName = mProducts[cboProducts.SelectedIndex, 2];
            }
            else
            {
                mProductID = mProducts[cboProducts.SelectedIndex, 0];
            }
            // The results remain in the fields after Close, where the caller reads them.
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectProductDlg));
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.cboProducts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cboProducts
            // 
            this.cboProducts.DisplayMember = "Text";
            this.cboProducts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboProducts.FormattingEnabled = true;
            resources.ApplyResources(this.cboProducts, "cboProducts");
            this.cboProducts.Name = "cboProducts";
            this.cboProducts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SelectProductDlg
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cboProducts);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectProductDlg";
            this.ShowIcon = false;
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
