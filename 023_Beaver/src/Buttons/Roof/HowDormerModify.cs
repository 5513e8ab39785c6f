using DevComponents.DotNetBar;
using DevComponents.Editors;
using Beaver.Commands;
using Beaver.Commands.Roofs.Dormers;
using Beaver.Commands.Roofs;

namespace Beaver.Buttons.Roof
{
    /// <summary>
    /// Klasse, die die Gaube-Anpassen-How-Bar und ihre Funktionen enthält
    /// </summary>

    public class HowDormerModify : HowBase
    {
        /// <summary>
        /// The child view that was active when the bar was built. If it is null, the constructor
        /// stops and no command starts.
        /// </summary>
        protected ChildViewBase mChildView;
        
        //Parameters to store selected Menu cmd
        private bool mbDormerSelected;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parent">Aufrufendes Kommando</param>
        /// <param name="bDormerSelected">It's true if Modify mode started by Right-Click-Menu, otherwise it's false</param>
        public HowDormerModify(CmdMdiBase parent, bool bDormerSelected
            
            )
            : base(parent)
        {

            // This is a direct cast, so a non-null active child that is not a ChildViewBase throws
            // instead of giving null.
            mChildView = (ChildViewBase)MDI.ActiveChild;
            if (mChildView == null)
                return;

            // The flag is true when modify mode was started from the right-click menu, and it is
            // passed straight to the command.
            mbDormerSelected = bDormerSelected;

            // The looked-up string is thrown away, so this line has no visible effect on the bar.
            mMdiParent.StrMan.FindStringByKey("Gaube-Anders");
            SetStartCommand(new CmdHowDormerModify(mCmdParent, mbDormerSelected));
        }
    }
}
