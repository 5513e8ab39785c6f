using System;
using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverRes;
using Beaver.Buttons.Roof;
using BeaverDll.Common;

namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// Kommando zum Setzen der Dachtraufenüberstände
    /// </summary>
    public class CmdEavesOffset : CmdMdiBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parent">Referenz auf die übergeordnete MDI-Form</param>
        public CmdEavesOffset(MDIParent parent) : base(parent)
        {
            // Unlike the other roof commands, the toolbars are not reset here; the how buttons are
            // simply replaced.
            mMdiParent.currentHowBtns = new HowEavesOffset(this);
        }

        /// <summary>
        /// solange man kein Objekt auswählt können Ansichtsbefehle ausgeführt werden, 
        /// wird das erste Objekt selektiert wird dieser Befehl inaktiv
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
                    // Only a right click that is not part of a drag ends the command and restores
                    // solid picking.
                    if (cmdArgs.isMouseButtonRigth)
                    {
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
