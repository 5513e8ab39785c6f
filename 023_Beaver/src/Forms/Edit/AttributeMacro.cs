/*
 * Holds a serializable name and a list of attribute rows, each row a list of objects of any type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Beaver.Forms.Edit
{
    [Serializable]
    public class AttributeMacro
    {
        private string mName = "";
        /// <summary>
        /// Both constructors create this list, so it starts empty rather than null.
        /// </summary>
        public List<List<object>> mListAttribute;
        /// <summary>
        /// The name stays an empty string here.
        /// </summary>
        public AttributeMacro() 
        {
            mListAttribute = new List<List<object>>();
        }
        public AttributeMacro(string sName)
        {
            mName = sName;
            mListAttribute = new List<List<object>>();
        }
        public string Name
        {
            set { mName = value; }
            get { return mName; }
        }
    }
}
