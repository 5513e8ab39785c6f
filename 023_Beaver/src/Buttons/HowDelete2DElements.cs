/*
 * Builds the toolbar for deleting 2D elements and turns each button click into a delete command.
 * The constructor passes the parent command to the base class, which also takes its main window
 * from it. It then resets the toolbars unless the delete whatbar is already showing, adds seven
 * buttons to the how-toolbar, and selects line deletion as if that button had been clicked. Every
 * click handler takes the same steps: clear all checked marks in the toolbar, check the clicked
 * button, and hand a new CmdDelete2DElements or CmdDeleteMeasures, built on the same parent
 * command, to the base's OverrideCurrentCommand. That method replaces a running CmdHowBase command
 * or otherwise queues the new one in the main window's command list.
 */
using System;
using DevComponents.DotNetBar;
using WW.Cad.Model;
using WW.Math;
using System.Drawing;
using Beaver.Commands;
using System.Windows.Forms;
using Beaver.Commands.Delete;
using Beaver.Whatbars;
using Device = SharpDX.Direct3D9.Device;
namespace Beaver.Buttons
{
    /// <summary> Delete 2Delemnts - Enables you to Delete smaller parts selecting them individually </summary>
    class HowDelete2DElements : HowBase
    {
        
        /// <summary>
        /// Buttons are created in InitializeBtns; each click handler reads its own field again to
        /// keep that button checked after switching commands.
        /// </summary>
        private ButtonItem DelAll;   
        private ButtonItem DelLine;
        private ButtonItem DelCircel;
        private ButtonItem DelRectangle;
        private ButtonItem DelPolygon;
        private ButtonItem DelText;   
        private ButtonItem DelAllMeasure;
        private ButtonItem DelSingleMeasure;
        
            
      


        //#############################################Constructor#########################
        #region 

        public HowDelete2DElements(CmdMdiBase parent)
            : base(parent)
        {

 



            //if this command called by how menu then switch tool bar
            if (!(MDI.currentWhatbar is DelWhatbarContent))     //dont switch seconds time special case                       
            {
                // The reset runs only when the current whatbar is not a DelWhatbarContent, so
                // opening this command while the delete whatbar is already active keeps the
                // existing toolbars.
                MDI.resetToolbars();
            }

            //Create Buttons for Toolbar    
            InitializeBtns();

            // Preselects line deletion: with DelLine as the sender, that button gets checked and a
            // DELETE_LINE command is set up. The event argument is null because the handler never
            // reads it. This call must stay after InitializeBtns, since the handler uses the
            // DelLine field.
            Click_DelLine(DelLine,null);
                      
           

        }
        #endregion
        //############################################################
        
        /// <summary> Create Toolbar Buttons</summary>       
        #region
        private Boolean InitializeBtns()
        {
            // Every button is built the same way and added in the order of these calls, which is
            // the toolbar order: line, circle, rectangle, polygon, text, all elements, all
            // measures. An exception stops the sequence, is logged through Globals.AddError, and
            // yields false. Buttons added before the exception stay in the toolbar, and the
            // constructor ignores the return value.
            try
            {
                //Delete Line
                DelLine = new ButtonItem();
                // The tooltip title, Text and Name all come from the same string key of the main
                // window's string manager, so changing that key changes all three.
                mMdiParent.sTooltip.SetSuperTooltip(DelLine, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("DelLine"), "", "", null, null, eTooltipColor.Yellow));
                DelLine.Text = mMdiParent.StrMan.FindStringByKey("DelLine");
                DelLine.Name = mMdiParent.StrMan.FindStringByKey("DelLine");
                // The image is a copy of the embedded icon resource, found relative to MDIParent's
                // namespace and scaled to the project's default button size.
                DelLine.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.Del2DElem.ico"), MDI.mProject.defaultValues.ButtonSize);
                // Tag keeps a separate, unscaled bitmap loaded from the same resource as the
                // image.
                DelLine.Tag = new Bitmap(typeof(MDIParent), "Images.Delete.Del2DElem.ico");
                DelLine.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                DelLine.Size = MDI.mProject.defaultValues.ButtonSize;
                DelLine.Click += new EventHandler(Click_DelLine);                
                // addToHowBar gets true and false here. The last button added, DelAllMeasure, gets
                // false and true, and every button in between passes false for both flags.
                mMdiParent.addToHowBar(DelLine, true, false); 
                
                //Delete Circle
                DelCircel = new ButtonItem();
                mMdiParent.sTooltip.SetSuperTooltip(DelCircel, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("DelCircle"), "", "", null, null, eTooltipColor.Yellow));
                DelCircel.Text = mMdiParent.StrMan.FindStringByKey("DelCircle");
                DelCircel.Name = mMdiParent.StrMan.FindStringByKey("DelCircle");               
                DelCircel.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.circle2DDel.ico"), MDI.mProject.defaultValues.ButtonSize);
                DelCircel.Tag = new Bitmap(typeof(MDIParent), "Images.Delete.circle2DDel.ico");
                DelCircel.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                DelCircel.Size = MDI.mProject.defaultValues.ButtonSize;
                DelCircel.Click += new EventHandler(Click_DelCircel);
                mMdiParent.addToHowBar(DelCircel, false, false);
                
                //Delete Rectangle
                DelRectangle = new ButtonItem();
                mMdiParent.sTooltip.SetSuperTooltip(DelRectangle, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("DelRectangle"), "", "", null, null, eTooltipColor.Yellow));
                DelRectangle.Text = mMdiParent.StrMan.FindStringByKey("DelRectangle");
                DelRectangle.Name = mMdiParent.StrMan.FindStringByKey("DelRectangle");
                DelRectangle.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.rect2DDel.ico"), MDI.mProject.defaultValues.ButtonSize);
                DelRectangle.Tag = new Bitmap(typeof(MDIParent), "Images.Delete.rect2DDel.ico");
                DelRectangle.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                DelRectangle.Size = MDI.mProject.defaultValues.ButtonSize;
                DelRectangle.Click += new EventHandler(Click_DelRectangle);
                mMdiParent.addToHowBar(DelRectangle, false, false);

                //Delete Polygon
                DelPolygon = new ButtonItem(); 
                mMdiParent.sTooltip.SetSuperTooltip(DelPolygon, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("DelPolygon"), "", "", null, null, eTooltipColor.Yellow));
                DelPolygon.Text = mMdiParent.StrMan.FindStringByKey("DelPolygon");
                DelPolygon.Name = mMdiParent.StrMan.FindStringByKey("DelPolygon");
                DelPolygon.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.polygonDel.ico"), MDI.mProject.defaultValues.ButtonSize);
                DelPolygon.Tag = new Bitmap(typeof(MDIParent), "Images.Delete.polygonDel.ico");
                DelPolygon.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                DelPolygon.Size = MDI.mProject.defaultValues.ButtonSize;
                DelPolygon.Click += new EventHandler(Click_DelPolygon);
                mMdiParent.addToHowBar(DelPolygon, false, false);     
                   
                //Delete Text
                DelText = new ButtonItem();
                mMdiParent.sTooltip.SetSuperTooltip(DelText, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("DelText"), "", "", null, null, eTooltipColor.Yellow));
                DelText.Text = mMdiParent.StrMan.FindStringByKey("DelText");
                DelText.Name = mMdiParent.StrMan.FindStringByKey("DelText");                
                DelText.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.TextDel.ico"), MDI.mProject.defaultValues.ButtonSize);
                DelText.Tag = new Bitmap(typeof(MDIParent), "Images.Delete.TextDel.ico");
                DelText.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                DelText.Size = MDI.mProject.defaultValues.ButtonSize;
                DelText.Click += new EventHandler(Click_DelText);                
                mMdiParent.addToHowBar(DelText, false, false);  
                
                //Delete All
                DelAll = new ButtonItem();
                mMdiParent.sTooltip.SetSuperTooltip(DelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("DelAll2DElem"), "", "", null, null, eTooltipColor.Yellow));
                DelAll.Text = mMdiParent.StrMan.FindStringByKey("DelAll2DElem");
                DelAll.Name = mMdiParent.StrMan.FindStringByKey("DelAll2DElem");
                DelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.allPolygonDel.ico"), MDI.mProject.defaultValues.ButtonSize);
                DelAll.Tag = new Bitmap(typeof(MDIParent), "Images.Delete.allPolygonDel.ico");
                DelAll.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                DelAll.Size = MDI.mProject.defaultValues.ButtonSize;
                DelAll.Click += new EventHandler(Click_DelAll);                
                // Although DelAll is the first field declared, it is added sixth, because the
                // toolbar order follows these calls and not the field order.
                mMdiParent.addToHowBar(DelAll, false, false);

                //Delete All Measure
                DelAllMeasure = new ButtonItem();
                mMdiParent.sTooltip.SetSuperTooltip(DelAllMeasure, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("DelAllMeasure"), "", "", null, null, eTooltipColor.Yellow));
                DelAllMeasure.Text = mMdiParent.StrMan.FindStringByKey("DelAllMeasure");
                DelAllMeasure.Name = mMdiParent.StrMan.FindStringByKey("DelAllMeasure");
                DelAllMeasure.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.AllMeasureDel.ico"), MDI.mProject.defaultValues.ButtonSize);
                DelAllMeasure.Tag = new Bitmap(typeof(MDIParent), "Images.Delete.AllMeasureDel.ico");
                DelAllMeasure.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                DelAllMeasure.Size = MDI.mProject.defaultValues.ButtonSize;
                DelAllMeasure.Click += new EventHandler(Click_DelAllMeasure);
                // This is the only call whose second flag is true, matching its place as the last
                // button added.
                mMdiParent.addToHowBar(DelAllMeasure, false, true);   
    
                // Reaching this line means all seven buttons were created and added.
                return true;
            }
            catch (Exception exc)
            {                
                BeaverDll.Common.Globals.AddError(exc);
                return false;
            }

        }

        #endregion
        //############################################################

        //Callbackfunctions for delete 2d elements====================
        #region
        private void Click_DelAll(object sender, System.EventArgs e)
        {
            // Clearing every checked ButtonItem in the how-toolbar first leaves the clicked button
            // as the only checked one afterwards.
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            // If the running command is a CmdHowBase, the new delete command replaces it.
            // Otherwise the new command is appended to the main window's command list, and the
            // returned flag is ignored.
            OverrideCurrentCommand(new CmdDelete2DElements(mCmdParent,eElementType.DELETE_All));
            // Sets the field-held button as checked in addition to the sender, so this button ends
            // checked even when the handler is called with another sender.
            DelAll.Checked = true;
            
        }
        /// <summary>
        /// Also called directly from the constructor with a null event argument, which makes line
        /// deletion the mode that is active when the toolbar first appears.
        /// </summary>
        private void Click_DelLine(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            // The new command shares mCmdParent with every other handler, so all delete modes
            // chain back to the same parent command.
            OverrideCurrentCommand(new CmdDelete2DElements(mCmdParent, eElementType.DELETE_LINE));
            DelLine.Checked = true;
        }
        private void Click_DelCircel(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            // Same steps as the line handler, differing only in the element type given to the
            // command.
            OverrideCurrentCommand(new CmdDelete2DElements(mCmdParent, eElementType.DELETE_CIRCLE));
            DelCircel.Checked = true;
        }
        private void Click_DelRectangle(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            // Rectangle mode: a fresh command object is created on every click instead of reusing
            // the previous one.
            OverrideCurrentCommand(new CmdDelete2DElements(mCmdParent, eElementType.DELETE_RECTANGLE));
            DelRectangle.Checked = true;
        }
        private void Click_DelPolygon(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            // Polygon mode follows the same replace-or-queue rule as the other handlers.
            OverrideCurrentCommand(new CmdDelete2DElements(mCmdParent, eElementType.DELETE_POLYGON));
            DelPolygon.Checked = true;
        }
        private void Click_DelText(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            // Text mode: the sender cast assumes the handler is wired only to ButtonItem
            // instances, as InitializeBtns does.
            OverrideCurrentCommand(new CmdDelete2DElements(mCmdParent, eElementType.DELETE_TEXT));
            DelText.Checked = true;

        }
        private void Click_DelAllMeasure(object sender, System.EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;
            // Unlike the other handlers, this one passes no element type; CmdDeleteMeasures is
            // built from the parent command alone.
            OverrideCurrentCommand(new CmdDeleteMeasures(mCmdParent));
            // Keeps DelAllMeasure checked after the command switch, matching the pattern of the
            // other handlers.
            DelAllMeasure.Checked = true;

        }
        #endregion
        //==============================================
    }
}
