using System;
using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverRes;
using Beaver.Buttons.Roof;
using BeaverDll.Common;


namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// Kommando zum Löschen von Kehlbalken
    /// </summary>
    public class CmdDeleteCollarBeam : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parent">Referenz auf die übergeordnete MDI-Form</param>
        public CmdDeleteCollarBeam(MDIParent parent) : base(parent)
        {
            // Without an MDI parent there is no string manager or toolbar state to set up, so the
            // command stays unconfigured.
            if (Mdi == null)
            {
                return;
            }

            // Toolbars are reset only when another whatbar is showing, so an open delete whatbar
            // keeps its state.
            if (!(mMdiParent.currentWhatbar is Whatbars.DelWhatbarContent))
            {
                mMdiParent.resetToolbars();
            }

            mTextFunction = Mdi.StrMan.FindStringByKey("Del-Collars");
            mStep = 0;
            mMdiParent.currentHowBtns = new HowDeleteCollarBeam(this);
        }

        /// <summary>
        /// solange man kein Objekt auswählt können Ansichtsbefehle ausgeführt werden, 
        /// wird das erste Objekt selektiert wird diees Befehl inaktiv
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
                    // Step -1 is handled like a right click, so this command can also be ended
                    // without a mouse click.
                    if (cmdArgs.isMouseButtonRigth || cmdArgs.step == -1)
                    {
                        // The pick type falls back to optional solids before the command is handed
                        // back.
                        Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.OptionalSolids;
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
