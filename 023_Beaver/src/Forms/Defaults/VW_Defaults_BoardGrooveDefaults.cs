/*
 * Two serializable settings classes: a base one with six type flags, a board thickness, a groove
 * depth and a head value, and a derived one that adds inside and outside board flags. Each class
 * has its own Clone; the derived one copies through MemberwiseClone, so the inherited fields come
 * along.
 */
using System;
using DevComponents.DotNetBar;
using DoubleEdit;
using Beaver.Common;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class DefBoardGrooveDlg
    {
        
        public bool mbTypVorneSenkel = false;
        public bool mbTypMittigSenkel = false;

        public bool mbTypHintenRechtw = false;
        public bool mbTypVorneRechtw = false;
        public bool mbTypMittigRechtw = false;


        public double mdBoardThickness = 2;
        public double mdGrooveDepth = 1.5;                      // Tiefe der Nut
        public double mdHeadstart = 2;                          // Kopfknagge
        public bool mbTypHintenSenkel = true;

        

        public DefBoardGrooveDlg()
        {

        }

        /// <summary>
        /// Copies all nine fields of the base class; called on a derived object through a
        /// base-typed reference, it returns a plain base object without the board flags.
        /// </summary>
        public DefBoardGrooveDlg Clone()
        {
            DefBoardGrooveDlg dlg = new DefBoardGrooveDlg();

            dlg.mbTypHintenRechtw = this.mbTypHintenRechtw;
            dlg.mbTypHintenSenkel = this.mbTypHintenSenkel;
            dlg.mbTypMittigRechtw = this.mbTypMittigRechtw;
            dlg.mbTypMittigSenkel = this.mbTypMittigSenkel;
            dlg.mbTypVorneRechtw = this.mbTypVorneRechtw;
            dlg.mbTypVorneSenkel = this.mbTypVorneSenkel;
            dlg.mdBoardThickness = this.mdBoardThickness;
            dlg.mdGrooveDepth = this.mdGrooveDepth;
            dlg.mdHeadstart = this.mdHeadstart;

            return dlg;
        }
        
    }

    [Serializable]
    public class DefBoardGroovWithWalleDlg : DefBoardGrooveDlg
    {
        public bool mbBoardInside = true;
        public bool mbBoardOutside = false;
        

        public DefBoardGroovWithWalleDlg()
        {

        }

        /// <summary>
        /// Declared with new, so which Clone runs depends on the variable's static type;
        /// MemberwiseClone already copies every field, so the two assignments below repeat values
        /// it has already copied.
        /// </summary>
        public new DefBoardGroovWithWalleDlg Clone()
        {
            DefBoardGroovWithWalleDlg dlg = (DefBoardGroovWithWalleDlg)this.MemberwiseClone();

            dlg.mbBoardInside = this.mbBoardInside;
            dlg.mbBoardOutside = this.mbBoardOutside;

            return dlg;
        }

    }
}
