using System;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Beaver.Commands;
using Beaver.Commands.Roofs.Dormers;
using Beaver.Commands.Roofs;

namespace Beaver.Buttons.Roof
{
    /// <summary>
    /// Klasse, die die Dormers-How-Bar und ihre Funktionen enthält
    /// </summary>
    public class HowDormers : HowBase
    {

        /// <summary>
        /// Position der Gaubeneinfügung
        /// </summary>
        private eDormerTypes mDormerTyp;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parent">Aufrufendes Kommando</param>
        /// <param name="DormerTyp">Type of creation = based on edge, top or middle</param>
        public HowDormers(CmdMdiBase parent, eDormerTypes DormerTyp)
            : base(parent)
        {
            // The creation type (edge, top or middle) is stored and handed to the command
            // unchanged. This bar adds no buttons.
            mDormerTyp = DormerTyp;
            SetStartCommand(new CmdHowDormers(mCmdParent, mDormerTyp));
        }
    }
}
