/*
 * Serializable defaults for inserting a component, set in the constructor, plus a two-way mapping
 * between eBeamOrientation and the integer codes 1 to 4. GetBeamOrientationFromInt and
 * GetBeamOrientation are inverses for the four listed orientations. Global, and any other enum
 * value, encodes as 0, and 0 reads back as global.
 */
using System;
using BeaverRes;
using BeaverDll.Common;
using DoubleEdit;
using Beaver.Commands;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class InsertComponentDlg
    {
        public double mdWidth;
        public double mdHeight;
        public string msName;
        public int miMachineNumber;
        public eBeamOrientation mBeamOrientation;
        public string msMatName;
        public int miMatKey;
        public eComponentDimType mDimType;
        public string mFreeDimTypeName;
        public string mTypeName;

        public InsertComponentDlg()
        {
            this.mdWidth = 10.0;
            this.mdHeight = 20.0;
            StringManager stringManager = new StringManager();
            // The default name comes from a StringManager lookup by key, not from a fixed literal.
            this.msName = stringManager.FindStringByKey("Balken");
            this.miMachineNumber = 10001;
            this.mBeamOrientation = eBeamOrientation.right_angeled;
            this.msMatName = "NH II";

            this.mFreeDimTypeName = "";
            this.mTypeName = "";
        }

        static public eBeamOrientation GetBeamOrientationFromInt(int iOrientation)
        {
            switch (iOrientation)
            {
                case 1:
                    return eBeamOrientation.right_angeled;
                case 2:
                    return eBeamOrientation.vertikal_full_cut;
                case 3:
                    return eBeamOrientation.vertikal_middle_cut;
                case 4:
                    return eBeamOrientation.vertikal_not_cut;
            }


            // Any code outside 1 to 4, including 0 and negative numbers, falls back to global.
            return eBeamOrientation.global;
        }

        static public int GetBeamOrientation(eBeamOrientation eOrientation)
        {
            int iOrientation = 0;

            switch (eOrientation)
            {
                case eBeamOrientation.right_angeled:
                    iOrientation = 1;
                    break;
                case eBeamOrientation.vertikal_full_cut:
                    iOrientation = 2;
                    break;
                case eBeamOrientation.vertikal_middle_cut:
                    iOrientation = 3;
                    break;
                case eBeamOrientation.vertikal_not_cut:
                    iOrientation = 4;
                    break;
                // Global and every orientation not listed above become 0, which
                // GetBeamOrientationFromInt turns back into global.
                default:
                    iOrientation = 0;
                    break;
            }

            return iOrientation;
        }

        /// <summary>
        /// Encodes this dialog's orientation; for example, vertikal_middle_cut gives 3.
        /// </summary>
        public int BeamOrientationToInt()
        {
            return GetBeamOrientation(this.mBeamOrientation);
        }
    }
}
