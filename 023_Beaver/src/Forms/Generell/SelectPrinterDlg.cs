/*
 * Fills a drop-down with the installed printer names and preselects the system default printer.
 * The chosen name is read through selectedPrinter after the dialog closes with OK.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver.Forms.Generell
{
    public partial class SelectPrinterDlg : BeaverBaseForm
    {

        public SelectPrinterDlg()
        {
            InitializeComponent();
            LoadPrinters();
            buttonFromStandardVisible = buttonStandardVisible = false;
        }

        public string selectedPrinter
        {
            get
            {
                return cBoxPrinters.Text;
            }
        }

        private void LoadPrinters()
        {
            try
            {
                string defaultP;
                foreach (String printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    cBoxPrinters.Items.Add(printer);
                }
                // Index 0 is the fallback when the loop below finds no entry matching the default
                // printer's name; any exception in this block goes to Globals.AddError.
                cBoxPrinters.SelectedIndex = 0;
                // A new PrinterSettings names the system default printer, and the loop selects the
                // first entry whose text equals it exactly.
                PrinterSettings ps = new PrinterSettings();
                defaultP = ps.PrinterName;
                for (int i = 0; i < cBoxPrinters.Items.Count; i++)
                {
                    if (defaultP == cBoxPrinters.Items[i].ToString())
                    {
                        cBoxPrinters.SelectedIndex = i;
                        break;
                    }
                }

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        protected override Boolean EndOK()
        {
            this.DialogResult = DialogResult.OK;
            return true;
        }

    }
}
