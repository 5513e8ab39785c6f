using System;
using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverRes;
using Beaver.Buttons.Roof;
using BeaverDll.Common;

namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// Kommando zum Setzen der ALausenstäbe
    /// </summary>
    public class CmdGridTile : CmdMdiBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parent">Referenz auf die übergeordnete MDI-Form</param>
        public CmdGridTile(MDIParent parent) : base(parent)
        {
            // Toolbars are reset only when the roof whatbar is not already showing.
            if (!(mMdiParent.currentWhatbar is Whatbars.RoofWhatbarContent))
            {
                mMdiParent.resetToolbars();
            }

            mMdiParent.currentHowBtns = new HowGridTile(this);
        }

        /// <summary>
        /// solange man kein Objekt auswählt können Ansichtsbefehle ausgeführt werden, 
        /// wird das erste Objekt selektiert wird dieses Befehl inaktiv
        /// es kommt wieder aktiv wenn die Mausfunction oder Auswahl abgebrochen wird
        /// </summary>
        /// <param name="sender">Referenz auf das ChildView-Objekt, von dem das Ereignis ausgeht</param>
        /// <param name="cmdArgs">Liefert MausClick(Left/Rigth)</param>
        public override void OnCmdComeBack(ChildViewBase sender,
                                           CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;

                if (!sender.IsBeingDragged)
                {
                    // Only a right click that is not part of a drag ends the command; a left click
                    // does nothing here.
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        // Solid picking is restored before control goes back to the previous
                        // command.
                        Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Solids;
                        Mdi.SetOneCommandBack(mChildView);
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
