/*
 * A text box that, while it has focus, sets EnterKeyDisabled on the nearest enclosing
 * BeaverBaseForm and clears it when focus leaves.
 */
using System;
using System.Windows.Forms;
using Beaver.Forms;
using BeaverDll.Common;

namespace Beaver.Common
{
    public class TextBoxEx : System.Windows.Forms.TextBox
    {          
        public TextBoxEx()
        {
        }
        /// <summary>
        /// Walks up the Parent chain recursively and returns the first control that is a
        /// BeaverBaseForm, starting with the one passed in; it returns null at the top of the
        /// chain.
        /// </summary>
        Control GetBeaverBaseForm(Control rootControl)
        {
            try
            {
                if (rootControl == null)
                    return null;
                
                if (rootControl is BeaverBaseForm)
                    return rootControl; 

                return GetBeaverBaseForm(rootControl.Parent);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }   
        protected override void OnEnter(EventArgs e)
        {
            // The search starts at the parent because the text box itself is never a form.
            Control form = GetBeaverBaseForm(this.Parent);
            if (form != null)
                ((BeaverBaseForm)form).EnterKeyDisabled = true;

            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Control form = GetBeaverBaseForm(this.Parent);
            if (form is BeaverBaseForm)
                ((BeaverBaseForm)form).EnterKeyDisabled = false;

            base.OnLeave(e);
        }
    }
}
