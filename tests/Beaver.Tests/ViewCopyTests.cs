/*
 * Checks two things about stored view data. Copying a 2D window opens a second 2D child whose tree
 * node holds serialized view properties matching the copy's print scale. The wall, dormer and
 * partial-view property classes read their own serialized data back field by field. Once that data
 * holds a caption-settings subtype declared only in this test, the same reads give defaults or
 * null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Beaver.Common;
using Beaver.DormerSectionDrawing2D;
using Beaver.Intern.Views;
using BeaverDll.Common;
using BeaverDll.View2D;
using Xunit;

namespace Beaver.Tests
{
    public class ViewCopyTests
    {
        [Fact]
        public void CopyingA2DWindowOpensTheCopyWithItsPrintSettings()
        {
            // Top2D.Open gives a main window whose active child is a 2D view; keeping it as source
            // lets the NotSame check tell the copy apart from it.
            MDIParent mdi = Top2D.Open();
            ChildView2D source = (ChildView2D)mdi.ActiveChild;
            // The click handler is called directly with null sender and null arguments.
            mdi.btnCopyWindow_Click(null, null);
            Assert.Equal(2, mdi.MdiChildren.OfType<ChildView2D>().Count());
            ChildView2D copy = Assert.IsType<ChildView2D>(mdi.ActiveChild);
            Assert.NotSame(source, copy);
            // The copy's node keeps the view's data, print settings among them.
            Assert.True(mdi.NcTree.NODE_SetAsCurrent(copy.mViewTreeID));
            string props = Beaver.Common.TreeCNC.GetAttibuteString(mdi.NcTree, "ViewProps");
            Assert.NotEqual("", props);
            // The stored string is deserialized through the base class, and its print scale must
            // equal the live print manager's scale on the copy.
            Assert.Equal(copy.printManager.mSetMasure, ViewPropertieBase.DeSerializeMe(props).PrintMan.mSetMasure);
            mdi.Close();
        }

        // caption settings of a kind the program does not store
        [Serializable]
        class OtherCaptionSettings : CaptionSettings
        {
        }

        [Fact]
        public void StoredViewDataReadsBackAndDataOfAnotherKindIsRefused()
        {
            // Every field here differs from its default (showDim false, one entry 3), so a read
            // that fell back to defaults would fail these asserts.
            ViewPropertieWall wall = new ViewPropertieWall(false, false, "ViewPropertieWall") { showDim = false, mEntrys = new List<int> { 3 } };
            wall.PrintMan = new PrintManager { mSetMasure = 50 };
            wall.mCaptionSettings = new CaptionSettings();
            ViewPropertieDormer dormer = new ViewPropertieDormer(false, "ViewPropertieDormer") { showPos = false };
            dormer.mCaptionSettings = new CaptionSettings();
            // The partial props nest a display filter with one item, a storey collection and a cut
            // origin of (1, 2, 3).
            ViewPartialProps part = new ViewPartialProps { mCompoIDs = new List<int> { 7 }, mComFilter = new DisplayFilter(), mGrpFilter = new StorCollection(), mCutOrg = new VecXYZ(1, 2, 3) };
            part.mComFilter.AddFilter(new DisplayFilterItem());
            part.mGrpFilter.AddInfo(new StoreyInfo(5, true));
            // Storey 5 gets building 6, which is read back below through two index levels.
            part.mGrpFilter[0].BuildCol.AddInfo(6, true);

            Assert.False(ViewPropertieWall.DeSerializeMe(wall.SerializeMe(), "ViewPropertieWall").showDim);
            Assert.Equal(new List<int> { 3 }, ViewPropertieWall.DeSerializeMe(wall.SerializeMe(), "ViewPropertieWall").mEntrys);
            Assert.Equal(50, ViewPropertieBase.DeSerializeMe(wall.SerializeMe()).PrintMan.mSetMasure);
            Assert.False(ViewPropertieDormer.DeSerializeMe(dormer.SerializeMe(), "ViewPropertieDormer").showPos);
            ViewPartialProps readPart = ViewPartialProps.GetObjectFromDataString(part.GetDataStringFromObject());
            Assert.Equal(6, readPart.mGrpFilter[0].BuildCol[0].BuildID);
            Assert.Equal(3, readPart.mCutOrg.Z);

            // the same data holding a type that none of them stores is read as the defaults, as damaged data is
            wall.mCaptionSettings = dormer.mCaptionSettings = new OtherCaptionSettings();
            ((IList)part.mGrpFilter).Add(new OtherCaptionSettings());
            // showDim reads true again, the default, so the whole object falls back rather than
            // only the caption field.
            Assert.True(ViewPropertieWall.DeSerializeMe(wall.SerializeMe(), "ViewPropertieWall").showDim);
            Assert.Null(ViewPropertieBase.DeSerializeMe(wall.SerializeMe()).mCaptionSettings);
            Assert.True(ViewPropertieDormer.DeSerializeMe(dormer.SerializeMe(), "ViewPropertieDormer").showPos);
            // The partial props give null instead of defaults.
            Assert.Null(ViewPartialProps.GetObjectFromDataString(part.GetDataStringFromObject()));
        }
    }
}
