/*
 * Fills a WinForms combo box with the descriptions from a text collection and maps the shown text
 * back to a collection index; CreateNormTextItems must run first, or the index property only
 * returns 0.
 */
using System;
using System.Linq;
using BeaverDll;
using BeaverDll.View2D;

namespace BeaverD2DTextComboBox
{
    public class BeaverD2DTextCombo : System.Windows.Forms.ComboBox
    {
        private D2DTextMMCollection mNormTexte;

        private bool mLoadOk;

        /// <summary>
        /// Initializes a new instance of the BeaverD2DTextCombo class
        /// </summary>
        public BeaverD2DTextCombo()
        {
        }

        /// <summary>
        /// Initializes  the BeaverD2DTextCombo 
        /// </summary>
        /// <param name="textCollection">the normtext collection </param>
        /// <returns>true if norm texts were loaded</returns>
        public bool CreateNormTextItems(D2DTextMMCollection textCollection)
        {
            mNormTexte = textCollection;

            // A null or empty collection leaves this false, so the index getter returns 0 and the
            // setter ignores values.
            mLoadOk = (mNormTexte != null) && (mNormTexte.Count > 0);

            Items.Clear();

            if (mLoadOk)
            {
                foreach (D2DTextMM textItem in mNormTexte)
                {
                    Items.Add(textItem.textDescription);
                }
                // Shows the first entry's description as the starting selection.
                Text = mNormTexte[0].textDescription;
                return true;
            }

            Text = "KEINE NORMTEXTE GELADEN";
            return false;
        }

        /// <summary>
        /// Gets or sets the norm text index
        /// </summary>
        public int theNormTextIndex
        {
            get
            {
                if (mLoadOk)
                {
                    // Matches Text against the item strings, so duplicate descriptions resolve to
                    // the first one, and typed text that matches nothing gives 0.
                    int index = Items.IndexOf(Text);
                    if (index >= 0 && index < mNormTexte.Count)
                    {
                        return index;
                    }
                }
                return 0;
            }
            set
            {
                // Values out of range, or set before loading, are ignored without an error.
                if (mLoadOk && value >= 0 && value < mNormTexte.Count)
                {
                    Text = mNormTexte[value].textDescription;
                }
            }
        }
    }
}
