/*
 * Models named attribute groups, each holding rows whose cells are a list of arbitrary objects. A
 * producer owns an ordered list of groups, and both types expose their lists as public fields that
 * callers fill directly.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Beaver.Forms.Edit
{
    [Serializable]
    /// <summary>
    /// AttributeProducer
    /// </summary>
    public class AttributeProducer
    {
        private string mName = "";

        /// <summary>
        /// Both constructors assign a new empty list, so this is non-null after construction unless
        /// a caller replaces it.
        /// </summary>
        public List<AttributeGroup> mListGroup;

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        public AttributeProducer()
        {
            mListGroup = new List<AttributeGroup>();
        }


        public AttributeProducer(string sName)
        {
            mName = sName;
            mListGroup = new List<AttributeGroup>();
        }
    }


    [Serializable]
    public class AttributeGroup
    {
        private string mName = "";

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }
        

        /// <summary>
        /// Each inner list is one attribute row; cell types are not constrained.
        /// </summary>
        public List<List<object>> mAttributeList = new List<List<object>>();


        public AttributeGroup()
        {

        }


        public AttributeGroup(string sName)
        {
            mName = sName;
            mAttributeList = new List<List<object>>();
        }


        public AttributeGroup Clone()
        {
            AttributeGroup v_Clone = new AttributeGroup();

            v_Clone.mName = mName;
            // The clone receives the same list instance, so adding or changing rows through either
            // object is visible in both.
            v_Clone.mAttributeList = mAttributeList;
            return v_Clone;
        }
    }
}
