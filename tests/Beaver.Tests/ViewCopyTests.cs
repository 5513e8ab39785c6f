using System.Linq;
using Beaver.Intern.Views;
using Xunit;

namespace Beaver.Tests
{
    public class ViewCopyTests
    {
        [Fact]
        public void CopyingA2DWindowOpensTheCopyWithItsPrintSettings()
        {
            MDIParent mdi = Top2D.Open();
            ChildView2D source = (ChildView2D)mdi.ActiveChild;
            // Called directly with null sender and args. The copy becomes the active child, which
            // the cast below relies on.
            mdi.btnCopyWindow_Click(null, null);
            Assert.Equal(2, mdi.MdiChildren.OfType<ChildView2D>().Count());
            ChildView2D copy = Assert.IsType<ChildView2D>(mdi.ActiveChild);
            Assert.NotSame(source, copy);
            // The copy's node keeps the view's data, print settings among them.
            Assert.True(mdi.NcTree.NODE_SetAsCurrent(copy.mViewTreeID));
            string props = Beaver.Common.TreeCNC.GetAttibuteString(mdi.NcTree, "ViewProps");
            // An empty string would mean the node holds no view properties to deserialize.
            Assert.NotEqual("", props);
            Assert.Equal(copy.printManager.mSetMasure, ViewPropertieBase.DeSerializeMe(props).PrintMan.mSetMasure);
            mdi.Close();
        }
    }
}
