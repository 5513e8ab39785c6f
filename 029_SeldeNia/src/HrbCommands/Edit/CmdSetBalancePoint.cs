/*
 * Places a "Haken" component at the area balance point of a picked wall element and records it as
 * an undo step. The constructor limits picking to six filter numbers and shows the prompt. Mouse
 * moves highlight the object under the cursor, and a click passes the first entry of the view
 * model's box collection to SetBalancePoint. That method inserts the node into a scratch tree,
 * resets its placement there and builds a solid to get the balance point. It then removes an
 * earlier "Haken" found under the node in the main tree and places the new one.
 */
namespace SeldeNia.HrbCommands.Edit
{
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll.View3D.XModel;
    using VelveRix;
    using MCppLink;
    using System;
    using System.Windows.Forms;

    public class CmdSetBalancePoint : CommandBase
    {
        // Fields
        private IPluginHost mRaltalia;

        // Methods
        public CmdSetBalancePoint(Plugin plug) : base(plug)
        {
            // All later tree, view and undo calls go through this cached host.
            this.mRaltalia = plug.Raltalia;
            this.mCmdStep = 1;
            string stringFromResMan = base.mPlugInHRB.GetStringFromResMan("ClickExt");
            this.mCommandText = base.mPlugInHRB.GetStringFromResMan("SetBalancePt");
            this.mStepText1 = base.mPlugInHRB.GetStringFromResMan("SelWallLayer") + stringFromResMan;
            // A new collection replaces whatever pick filter was set before, so while this command
            // runs only objects carrying one of these six filter numbers can be picked.
            this.mRaltalia.ViewModell.mParameter.mPickFilter = new intCollection();
            this.mRaltalia.ViewModell.mParameter.mPickFilter.Add(40001);
            this.mRaltalia.ViewModell.mParameter.mPickFilter.Add(40002);
            this.mRaltalia.ViewModell.mParameter.mPickFilter.Add(10506);
            this.mRaltalia.ViewModell.mParameter.mPickFilter.Add(40003);
            this.mRaltalia.ViewModell.mParameter.mPickFilter.Add(40004);
            this.mRaltalia.ViewModell.mParameter.mPickFilter.Add(40006);
            this.ShowCommandAndStatus();
            // Passes false here, while CmdSwapWall passes true.
            this.mRaltalia.SetWallDisplayFilter(false);
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            try
            {
                // SetBalancePoint reads element 0 of this collection, so a click while it is empty
                // does nothing.
                if (this.mRaltalia.ViewModell.boxCollection.Count != 0)
                {
                    this.SetBalancePoint();
                }
            }
            catch (Exception exception)
            {
                // Errors are reported through Globals.AddError and are not rethrown to the window.
                Globals.AddError(exception);
            }
        }

        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.mRaltalia.currentPickedObj != null)
                {
                    // Clearing first leaves only the box of the object now under the cursor before
                    // the boxes are redrawn.
                    this.mRaltalia.ClearBoxesFromPlugin();
                    base.HighlightComponent(eBoxTypes.SELECT, this.mRaltalia.currentPickedObj.mCurModelPoint, this.mRaltalia.currentPickedObj.mCurrentTreeID);
                    this.mRaltalia.RefreshBoxesFromPlugin();
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        private void SetBalancePoint()
        {
            try
            {
                NCTreeStructW ws;
                int mTreeID = this.mRaltalia.ViewModell.boxCollection[0].mTreeID;
                (ws = new NCTreeStructW()).NODE_SetCurrent(ws.BOUGH_InsertNode(0x0, this.mRaltalia.getNCTreeStruct, mTreeID));
                // The movement read with false is kept before any reset; its X and Z are
                // subtracted from the hole positions further down.
                XYZW xyzw = ws.NODE_MovementGet(-1, false);
                // For any filter number other than 0x290a, the copy keeps only the X of the
                // movement read with true, gets a zero movement for false, and has its holes
                // placed again relative to the kept position.
                if (this.mRaltalia.ViewModell.boxCollection[0].mFilterNumber != 0x290a)
                {
                    ws.NODE_MovementSet(-1, true, false, ws.NODE_MovementGet(-1, true).GetX(), 0.0, 0.0);
                    ws.NODE_MovementSet(-1, false, false, 0.0, 0.0, 0.0);
                    // First finds IDs with filter 0x13966 under the parent of the picked node,
                    // then every ID under the first of them.
                    longArrayW ws3 = this.mRaltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(this.mRaltalia.getNCTreeStruct.NODE_GetParentID(mTreeID, 0x1), 0x13966, 0x0);
                    ws3 = this.mRaltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(ws3.ItemVal(0x0), -0x1, 0x0);
                    ws.CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                    for (int i = 0x0; i < ws3.Count; i++)
                    {
                        XYZW holePosition = this.mRaltalia.getNCTreeStruct.NODE_MovementGet(ws3.ItemVal(i), false);
                        // Example: a hole at X 1200, Z 300 on a node kept at X 200, Z 100 is
                        // placed at (1000, 200, 0); the hole's Z becomes the second coordinate.
                        ws.CNC_PlaceMachineUnit(new XYZW(holePosition.GetX() - xyzw.GetX(), holePosition.GetZ() - xyzw.GetZ(), 0.0), this.mRaltalia.getNCTreeStruct.PLATE_GetPolygon(ws3.ItemVal(i)));
                    }
                }
                else
                {
                    // For 0x290a the copy simply loses all its movements.
                    ws.NODE_MovementsClear();
                }

                // The solid and its collection are built before CreateFromSolid reads the geometry
                // from ws.
                ws.SOLID_Compute(mTreeID);
                ws.SOLID_CollectionCreate(mTreeID);
                XYZW balancePoint = MBaseObj.CreateFromSolid(ws, 0x0).GetAreaBalancePoint(null).Convert();
                // The point 25 units along Y from the balance point gives the direction passed to
                // NODE_PlaceComponent.
                XYZW directionPoint = new XYZW(balancePoint.GetX(), balancePoint.GetY() + 25.0, 0.0);
                if (this.mRaltalia.ViewModell.boxCollection[0].mFilterNumber == 0x290a)
                {
                    // For 0x290a, Y and Z are swapped and half of thickness times location is
                    // added. Example: thickness 60 and location 1 give 30, so (500, 800, 10)
                    // becomes (500, 40, 800).
                    double thicknessOffset = (ws.PLATE_GetThickness(-0x1) * ws.PLATE_GetLocation(-0x1)) * 0.5;
                    balancePoint = new XYZW(balancePoint.GetX(), balancePoint.GetZ() + thicknessOffset, balancePoint.GetY());
                    directionPoint = new XYZW(directionPoint.GetX(), directionPoint.GetZ() + thicknessOffset, directionPoint.GetY());
                }
                // NODE_ClientFind searches from the current node, so the picked node is made
                // current in the main tree first.
                this.mRaltalia.getNCTreeStruct.NODE_SetCurrent(mTreeID);
                int hookTreeID = this.mRaltalia.getNCTreeStruct.NODE_ClientFind("Haken");
                // An earlier hook found here is removed from both the display and the tree before
                // the new one is placed.
                if (hookTreeID != -0x1)
                {
                    this.mRaltalia.DeleteModelObject(hookTreeID);
                    this.mRaltalia.getNCTreeStruct.BOUGH_Delete(hookTreeID, true, false);
                }
                // Selects the "BORING" component with parameter "S" set to -4.0 and places it
                // under the name "Haken" at the balance point.
                this.mRaltalia.getNCTreeStruct.SetPlacingTyp(true);
                this.mRaltalia.getNCTreeStruct.NODE_SelectComponent("BORING");
                this.mRaltalia.getNCTreeStruct.NODE_ComponentSetParameter("S", -4.0);
                hookTreeID = this.mRaltalia.getNCTreeStruct.NODE_PlaceComponent("Haken", balancePoint, directionPoint, 0.0, 5.0, 5.0);
                // The solid is computed for the new hook before its tessellation object is added
                // to the view.
                this.mRaltalia.getNCTreeStruct.SOLID_Compute(hookTreeID);
                this.mRaltalia.getNCTreeStruct.SOLID_CollectionCreate(hookTreeID);
                this.mRaltalia.AddTheTesselObj(MBaseObj.CreateFromSolid(this.mRaltalia.getNCTreeStruct, 0x0));
                // A fresh tree holding the hook serves as the undo's partial object. The undo is
                // created on the main tree, the partial is added, and then it is committed with an
                // empty label.
                ws = new NCTreeStructW(false);
                ws.BOUGH_InsertNode(0x0, true, this.mRaltalia.getNCTreeStruct, hookTreeID);
                IUndoRedo newUndoObj = this.mRaltalia.newUndoObj;
                newUndoObj.CreateUndoObject(this.mRaltalia.getNCTreeStruct, eInterfaceUndoTyp.OBJECT_CHANGE);
                newUndoObj.AddUndoPartialObj(ws, eInterfaceUndoTyp.OBJECT_CHANGE, hookTreeID, hookTreeID);
                newUndoObj.AddUndoToBaseObj("");
                this.mRaltalia.RefreshSolidModelFromPlugin(false);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
    }
}
