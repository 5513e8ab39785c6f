using System;
using BeaverDll.Common;
using DoubleEdit;
using SeldeNia.HRBDefaults;

namespace SeldeNia.CommonHRB
{
    /// <summary>
    /// Stores and loads the wall and corner definitions (XML) of the default values
    /// </summary>
    public class XMLMan
    {
        private DefaultHRBValues mDefaults = null;

        /// <summary>
        /// File of the wall definitions
        /// </summary>
        public string mFileName = "";

        public XMLMan(DefaultHRBValues defaults)
        {
            mDefaults = defaults;
        }

        /// <summary>
        /// The component type as it is written by ToString(); unknown strings give timber
        /// </summary>
        public static eComponentDimType StringAsComponentDimType(string typ)
        {
            try
            {
                return (eComponentDimType)Enum.Parse(typeof(eComponentDimType), typ.Trim(), true);
            }
            catch (Exception)
            {
                return eComponentDimType.timber;
            }
        }
    }
}
