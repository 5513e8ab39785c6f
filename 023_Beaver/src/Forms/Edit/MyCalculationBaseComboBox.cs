using BeaverDll.Common;
using BeaverRes;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Windows.Forms;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Combobox für die Berechnungsgrundlage
    /// </summary>
    public class MyCalculationBaseComboBox : GridComboBoxExEditControl
    {
        /// <summary>
        /// Public field that hides the inherited Control.Tag. Access through a Control reference
        /// reaches the base property, not this field.
        /// </summary>
        public object Tag;

        public MyCalculationBaseComboBox()
        {
        }
        /// <summary>
        /// Eingaben werden überprüft
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Same rule as the unit combo box: an empty list accepts any text, and unknown text
            // falls back to the first entry, the "nothing" basis.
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
                    SuperGridControl v_superGridControl = this.Parent.Parent as SuperGridControl;

                    if (v_superGridControl == null)
                        return;

                    // Reference comparison. An equal string that is a distinct instance is still
                    // treated as changed.
                    if (v_superGridControl.ActiveCell.Value != SelectedItem)
                    {
                        v_superGridControl.ActiveCell.Value = SelectedItem;
                        v_superGridControl.ActiveCell.EndEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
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
                Control v_ctrl = this.Parent;
                // Climbs until a BeaverBaseForm is found, so nesting depth does not matter.
                // Without such an ancestor, v_ctrl becomes null and the next Parent access throws.
                // The error is logged.
                while (!(v_ctrl is BeaverBaseForm))
                {
                    v_ctrl = v_ctrl.Parent;
                }

                Beaver.Forms.BeaverBaseForm v_BeaverForm = v_ctrl as Beaver.Forms.BeaverBaseForm;

                // Zugriff auf den StringManager
                StringManager v_stringManager = v_BeaverForm.mMdiParent.StrMan;

                // Without a string manager the list is left unchanged, keeping any earlier items.
                if (v_stringManager == null)
                    return;

                Items.Clear();

                // The first four keys come from the enum names. The order sets the fallback entry
                // and the display order.
                Items.Add(v_stringManager.FindStringByKey(eCalculationBase.nothing.ToString()));
                Items.Add(v_stringManager.FindStringByKey(eCalculationBase.volume.ToString()));
                Items.Add(v_stringManager.FindStringByKey(eCalculationBase.length.ToString()));
                Items.Add(v_stringManager.FindStringByKey(eCalculationBase.area.ToString()));
                // Machining-step bases use literal resource keys instead of enum values.
                Items.Add(v_stringManager.FindStringByKey("SOLID_CNC_KERVE"));
                Items.Add(v_stringManager.FindStringByKey("SOLID_CNC_FIRSTBLATT"));
                Items.Add(v_stringManager.FindStringByKey("SOLID_CNC_HOBELN"));
                Items.Add(v_stringManager.FindStringByKey("SOLID_CNC_BOHRUNG"));
                Items.Add(v_stringManager.FindStringByKey("SOLID_CNC_SW_ZAPFEN"));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
