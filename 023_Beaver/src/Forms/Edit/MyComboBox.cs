using DevComponents.DotNetBar.SuperGrid;
using System;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Grid drop-down editor offering length units as localized texts. The list is rebuilt on every
    /// opening, so it is empty until the first drop-down.
    /// </summary>
    public class MyComboBox : GridComboBoxExEditControl
    {
        public MyComboBox()
        {
        }
        
        /// <summary>
        /// Eingaben werden überprüft
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // While the list is empty, any text is accepted. Once filled, text that is not an
            // exact list entry is replaced by the first entry. Exceptions are swallowed here
            // without logging.
            try
            {
                // Wenn die Combobox keine Werte hat wird kein Text akzeptiert.
                if (Items.Count == 0)
                    return;

                // Wenn der Text in der Combobox dem Wert in der Datenbank nicht 
                // Entspricht, wird der erste Eintrag in der Combobox als Text für die
                // Combobox herangezogen
                if (Items.Contains(this.Text) == false)
                {
                    this.Text = Items[0].ToString();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Combobox wurde geschlossen. Jetzt wird der im Gridcontrol geschriebene Wert durch den
        /// selektierten Wert der Combobox zugewiesen und gespeichert.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDropDownClosed(EventArgs e)
        {
            try
            {
                if (this.Parent != null)
                {
                    // Expects the control to sit directly in the SuperGridControl, two parents up.
                    // Any other placement ends the handler without writing the cell.
                    SuperGridControl v_superGridControl = this.Parent.Parent as SuperGridControl;

                    if (v_superGridControl == null)
                        return;

                    // Object inequality compares references, so equal text in a different string
                    // instance still counts as a change and is written again.
                    if (v_superGridControl.ActiveCell.Value != SelectedItem)
                    {
                        // The cell receives the localized display text, not the unit enum. EndEdit
                        // then commits the value, so the write must come first.
                        v_superGridControl.ActiveCell.Value = SelectedItem;
                        v_superGridControl.ActiveCell.EndEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Combobox wurde geöffnet und der aktuelle wert in der Combobox gesetzt
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDropDown(EventArgs e)
        {
            try
            {
                // Walks exactly five parents up. If the chain differs, v_dlg is null, the next
                // line throws, and the error is logged before Items.Clear runs, so the previous
                // list stays.
                AttributeCatalogDlg v_dlg = this.Parent.Parent.Parent.Parent.Parent as AttributeCatalogDlg;

                BeaverRes.StringManager v_stringManager = v_dlg.mMdiParent.StrMan;

                Items.Clear();

                // Add Units
                Items.Add(v_stringManager.FindStringByKey(DoubleEdit.eLengthUnit.mm.ToString()));
                // Order follows metric first, then imperial. The first entry, millimeters, is the
                // fallback used in OnTextChanged.
                Items.Add(v_stringManager.FindStringByKey(DoubleEdit.eLengthUnit.cm.ToString()));
                Items.Add(v_stringManager.FindStringByKey(DoubleEdit.eLengthUnit.dm.ToString()));
                Items.Add(v_stringManager.FindStringByKey(DoubleEdit.eLengthUnit.m.ToString()));
                Items.Add(v_stringManager.FindStringByKey(DoubleEdit.eLengthUnit.inch.ToString()));
                Items.Add(v_stringManager.FindStringByKey(DoubleEdit.eLengthUnit.foot.ToString()));
                Items.Add(v_stringManager.FindStringByKey(DoubleEdit.eLengthUnit.yard.ToString()));
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
    }
}
