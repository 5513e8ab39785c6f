namespace Beaver.Forms
{
    /// <summary>
    /// base dialog with buttons OK, cancel, from standard and as standard, for dialogs that are
    /// edited in the designer on their own
    /// </summary>
    public class BeaverBaseFormDummy : BeaverBaseForm
    {
        public BeaverBaseFormDummy()
        {
        }

        public BeaverBaseFormDummy(MDIParent parent)
            : base(parent)
        {
        }
    }
}
