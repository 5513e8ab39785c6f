// Stand-in for DevComponents DotNetBar's WizardPageCollection: the pages of a Wizard in order;
// adding a page puts it into the wizard's page area.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly Wizard mOwner;

        internal WizardPageCollection(Wizard owner)
        {
            mOwner = owner;
        }

        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            mOwner.PageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            WizardPage page = this[index];
            base.RemoveItem(index);
            mOwner.PageRemoved(page);
        }
    }
}
