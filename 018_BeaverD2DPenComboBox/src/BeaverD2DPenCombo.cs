/*
 * Lists the descriptions of a pen collection and maps the shown text back to a position in it.
 * CreateNormPenItems must run first: it stores the collection and sets the flag that the index
 * property checks. Until a non-empty collection loads, the index reads as 0 and writes are
 * ignored.
 */
using System;
using System.Linq;
using System.Windows.Forms;



using BeaverDll.View2D;


namespace BeaverD2DPenComboBox
    {
    public class BeaverD2DPenCombo : ComboBox
        {
        D2DPenMMCollection mNormPens;
        bool mLoadOk;


        public BeaverD2DPenCombo() { }

        public int theNormPenIndex
            {
            get
                {
                int ALoop;

                if (mLoadOk)
                    {
                    // Matches Text against the items, so a repeated description gives its first
                    // position, and text not in the list falls through to 0.
                    ALoop = Items.IndexOf(this.Text);
                    if ((ALoop >= 0) && (ALoop < mNormPens.Count))
                        return ALoop;
                    }
                return 0;
                }
            set
                {
                // Out-of-range values leave Text unchanged.
                if (mLoadOk)
                    if ((value >= 0) && (value < mNormPens.Count))
                        this.Text = mNormPens[value].penDescription;
                }
            }

        public Boolean CreateNormPenItems(D2DPenMMCollection penCollection)
            {
            mNormPens = penCollection;
            mLoadOk = mNormPens != null;
            if (mLoadOk)
                mLoadOk = mNormPens.Count > 0;
            Items.Clear();
            if (mLoadOk)
                {
                foreach (D2DPenMM pen in mNormPens)
                    Items.Add(pen.penDescription);

                // Selects the first pen.
                this.Text = mNormPens[0].penDescription;
                return true;
                }
            else
                {
                this.Text = "KEINE NORMSTIFTE GELADEN";
                return false;
                }
            }
        }
    }
