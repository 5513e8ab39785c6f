/*
 * Serializable holder of two integer settings and three doubles, with mdDepth1 starting at 2 and
 * every other field at zero.
 */
using System;
using DevComponents.DotNetBar;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class BevelShoulderDlg
    {
        public int miTyp = 0;
        public int miARF = 0;
       
        //Schrägung=Tiefe  "y"
        public double mdDepth1 = 2;              
        //Tiefe "y1 der angeschrägten Kante
        public double mdDepth2 = 0;
       
        public double mdRabbet = 0;        
               
        public BevelShoulderDlg()
        {

        }
    }
}
