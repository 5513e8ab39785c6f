using BeaverLists.Starting;
using System;
using System.Linq;
using BeaverLists.CommonList;
using System.Xml;

namespace BeaverLists.CommonList
{
    /// <summary>
    /// a special belonging to the ProjektModes class holding a few values 
    /// from the Constructor about roof parts treatments
    /// </summary>
    public class RoofPartsParam
    {
        private XmlManager mXMan;
        public bool mbIsInit;
        // how much roof area [sqm] to boarding
        public double mdPercentSight;
        // percentage*100 of roof area addition to roughest material
        public double mdPercentRough;
        // percentage*100 of roof area addition to insulation
        public double mdPercentInsul;
        // substraction quantity for small openings in roof (happen in usual)
        public double mdSubstractOpenSqm;
        /// <summary>
        /// a showPictures flag
        /// </summary>
        public bool mdShowPicture;
        /// <summary>
        /// if ridge and pents make all to ridges
        /// </summary>
        public bool mbCombineRigdeAndPent;
        /// <summary>
        /// if Hips and halfHips  make all Hips
        /// </summary>
        public bool mbCombineHipAndHalfHip;
        /// <summary>
        /// if Valleys and verge boards  make all valleys
        /// </summary>
        public bool mbCombineValleyAndVBoard;
        /// <summary>
        /// Values are read only when the project and its defaults exist; otherwise mbIsInit stays
        /// false and saving returns false.
        /// </summary>
        public RoofPartsParam(ListProjekt proj)
        {
            if (proj != null && proj.ProjDefaults != null)
            {
                mXMan = proj.ProjDefaults.XmlMan;
                mbIsInit = ReadXmlValues();
            }
        }

        /// <summary>
        /// Counts and percentages are stored as absolute values, so a negative input is kept as its
        /// positive amount.
        /// </summary>
        public bool SetValues(double minus, bool showPictures, double percRuff, double percIns, double percVis,
            bool rigdePent, bool hips, bool vall_Board)
        {
            try
            {
                mdSubstractOpenSqm = Math.Abs(minus);
                mdShowPicture = showPictures;
                mdPercentInsul = Math.Abs(percIns);
                mdPercentRough = Math.Abs(percRuff);
                mdPercentSight = Math.Abs(percVis);
                mbCombineHipAndHalfHip = hips;
                mbCombineRigdeAndPent = rigdePent;
                mbCombineValleyAndVBoard = vall_Board;

                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        public bool Save()
        {
            return SaveXmlValues();
        }

        //
        // reads the values in this object from node in xml document 
        // with name
        private bool ReadXmlValues()
        {
            try
            {
                if (mXMan == null)
                {
                    return false;
                }

                // Reading and saving both work on the node named roof; a missing node or one
                // without attributes gives false.
                XmlNode myNode = mXMan.GetNamedNode("roof");

                if (myNode == null || myNode.Attributes == null )
                {
                    return false;
                }

                return mXMan.RoofPartsParamFromNode(myNode, this);
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        //
        /// <summary>
        /// Saves in xml circumvents the linkage
        /// </summary>
        /// <returns></returns>
        private bool SaveXmlValues()
        {
            try
            {
                if (mXMan == null)
                {
                    return false;
                }
                  XmlNode myNode = mXMan.GetNamedNode("roof");

                if (myNode == null || myNode.Attributes == null)
                {
                    return false;
                }
                return mXMan.RoofPartsParamToNode(myNode, this);
           }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }
    }
}
