/*
 * Builds six buttons for face objects on the how-toolbar: create one, create one with lines, move
 * a point, add a point, add a face and remove a face. Unlike the other how-buttons, it is built
 * from a Commands.CmdMdiBase and keeps its items in fields, because each click handler reads an
 * item's Text to build its command. InitializeBtn sets tooltips, icons, sizes, handlers and then
 * the localized names, and adds the items in field order. Clicks go through OverrideCurrentCommand
 * from HowBase instead of editing mCommands directly, and no item is preselected.
 */
using System;
using System.Windows.Forms;
using Beaver.Commands.Generell;

namespace Beaver.Buttons
{
	class HowEditFaceObj : HowBase
	{
        /// <summary>
        /// These are the six items, created in InitializeBtn, which the constructor calls; each
        /// handler reads one of them.
        /// </summary>
        DevComponents.DotNetBar.ButtonItem newFaceObj;
        DevComponents.DotNetBar.ButtonItem newFaceObjWithLines;
        DevComponents.DotNetBar.ButtonItem moveFacePoint;
        DevComponents.DotNetBar.ButtonItem addFacePoint;
        DevComponents.DotNetBar.ButtonItem addFaceObjFace;
        DevComponents.DotNetBar.ButtonItem removeFaceObjFace;
		/// <summary>
		/// Here base(parent) receives a CmdMdiBase, while the other how-buttons pass an MDIParent.
		/// </summary>
		public HowEditFaceObj(Commands.CmdMdiBase parent) : base(parent)
		{
            InitializeBtn();
		}
        private void InitializeBtn()
        {
            newFaceObj = new DevComponents.DotNetBar.ButtonItem();
            newFaceObjWithLines = new DevComponents.DotNetBar.ButtonItem();
            moveFacePoint = new DevComponents.DotNetBar.ButtonItem();
            addFacePoint = new DevComponents.DotNetBar.ButtonItem();
            addFaceObjFace = new DevComponents.DotNetBar.ButtonItem();
            removeFaceObjFace = new DevComponents.DotNetBar.ButtonItem();

            // The tooltips are set before Text is assigned below, so they look up the localized
            // strings themselves instead of reading Text.
            mMdiParent.sTooltip.SetSuperTooltip(newFaceObj, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("CreateVerwFlae"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(newFaceObjWithLines, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("CreateVerwFlaeLine"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(moveFacePoint, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Pt-Move"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(addFacePoint, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Pt-Add"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(addFaceObjFace, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Fl-Add"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(removeFaceObjFace, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Fl-Del"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            
            // The icons come from the Roof folder of the embedded images, and each is copied at
            // the project button size.
            newFaceObj.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.CurvedFace.ico"), MDI.mProject.defaultValues.ButtonSize);
            newFaceObjWithLines.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.CurvedFaceLines.ico"), MDI.mProject.defaultValues.ButtonSize);
            moveFacePoint.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.MoveCurvedFacePoint.ico"), MDI.mProject.defaultValues.ButtonSize);
            addFacePoint.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.AddCurvedFacePoint.ico"), MDI.mProject.defaultValues.ButtonSize);
            addFaceObjFace.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.AddCurvedFace.ico"), MDI.mProject.defaultValues.ButtonSize);
            removeFaceObjFace.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.RemoveCurvedFace.ico"), MDI.mProject.defaultValues.ButtonSize);
            newFaceObj.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            newFaceObjWithLines.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            moveFacePoint.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            addFacePoint.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            addFaceObjFace.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            removeFaceObjFace.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            // ImageFixedSize and Size both use ButtonSize, so the icon and the button share one
            // size.
            newFaceObj.Size = MDI.mProject.defaultValues.ButtonSize;
            newFaceObjWithLines.Size = MDI.mProject.defaultValues.ButtonSize;
            moveFacePoint.Size = MDI.mProject.defaultValues.ButtonSize;
            addFacePoint.Size = MDI.mProject.defaultValues.ButtonSize;
            addFaceObjFace.Size = MDI.mProject.defaultValues.ButtonSize;
            removeFaceObjFace.Size = MDI.mProject.defaultValues.ButtonSize;

            newFaceObj.Click += new System.EventHandler(Click_newFaceObj);
            newFaceObjWithLines.Click += new System.EventHandler(Click_newFaceObjWithLines);
            moveFacePoint.Click += new System.EventHandler(Click_moveFacePoint);
            addFacePoint.Click += new System.EventHandler(Click_addFacePoint);
            addFaceObjFace.Click += new System.EventHandler(Click_addFaceObjFace);
            removeFaceObjFace.Click += new System.EventHandler(Click_removeFaceObjFace);

            // The chained assignment gives Name and Text the same localized string, from the same
            // key used for the tooltip above, so all three match.
            newFaceObj.Name = newFaceObj.Text = mMdiParent.StrMan.FindStringByKey("CreateVerwFlae");
            newFaceObjWithLines.Name = newFaceObjWithLines.Text = mMdiParent.StrMan.FindStringByKey("CreateVerwFlaeLine");
            moveFacePoint.Name = moveFacePoint.Text = mMdiParent.StrMan.FindStringByKey("Pt-Move");
            addFacePoint.Name = addFacePoint.Text = mMdiParent.StrMan.FindStringByKey("Pt-Add");
            addFaceObjFace.Name = addFaceObjFace.Text = mMdiParent.StrMan.FindStringByKey("Fl-Add");
            removeFaceObjFace.Name = removeFaceObjFace.Text = mMdiParent.StrMan.FindStringByKey("Fl-Del");

            // Items are added in field order: the first call gets true, false, the last gets
            // false, true, and the four in between get false, false.
            mMdiParent.addToHowBar(newFaceObj, true, false);
            mMdiParent.addToHowBar(newFaceObjWithLines, false, false);
            mMdiParent.addToHowBar(moveFacePoint, false, false);
            mMdiParent.addToHowBar(addFacePoint, false, false);
            mMdiParent.addToHowBar(addFaceObjFace, false, false);
            mMdiParent.addToHowBar(removeFaceObjFace, false, true);
        }
        private void Click_newFaceObj(object sender, System.EventArgs e)
        {
            // Every handler follows one pattern: clear all checks, check the clicked item, then
            // hand a new command to OverrideCurrentCommand with the matching field's Text as its
            // second argument.
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdCreateCurvedFace(mMdiParent, newFaceObj.Text));
        }
        private void Click_newFaceObjWithLines(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Creating with lines is a separate command type that receives the text from the
            // "CreateVerwFlaeLine" key.
            OverrideCurrentCommand(new CmdCreateCurvedFaceWithLines(mMdiParent, newFaceObjWithLines.Text));
        }
        private void Click_moveFacePoint(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Moving a point has its own command; only the command type and the text differ
            // between these handlers.
            OverrideCurrentCommand(new CmdMoveFaceObjPoint(mMdiParent, moveFacePoint.Text));
        }
        private void Click_addFacePoint(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Adding a point passes addFacePoint's Text, which came from the "Pt-Add" key.
            OverrideCurrentCommand(new CmdAddPointToFaceObj(mMdiParent, addFacePoint.Text));
        }
        private void Click_addFaceObjFace(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Adding a face passes addFaceObjFace's Text, which came from the "Fl-Add" key.
            OverrideCurrentCommand(new CmdAddFaceToFaceObj(mMdiParent, addFaceObjFace.Text));
        }
        private void Click_removeFaceObjFace(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // This is the last of the six handlers; like the others, it builds its command from
            // mMdiParent and the matching field's Text.
            OverrideCurrentCommand(new CmdRemoveFaceObjFace(mMdiParent, removeFaceObjFace.Text));
        }
	}
}
