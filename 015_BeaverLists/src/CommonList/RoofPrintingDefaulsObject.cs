/*
 * Holds column layout defaults for roof lists in two sets. The base class collections are filled
 * from the "roofLen" child of the "lists" node, and a separate roof-area grid (captions, widths,
 * visibility flags, unit names) is filled from the "roofArea" child. ConstructDefault also reads
 * the CreateRoofOnOneSide flag and the globals. SaveToXml first runs the base save, then writes
 * the area grid to the roofArea list node.
 */
using System;
using System.Xml;
using BeaverDll;

namespace BeaverLists.CommonList
{
    public class RoofPrintingDefaulsObject : ListPrintingDefaultsObject
    {
        #region members
        /// <summary>
        /// Four parallel collections for the roof-area grid; entries at the same position describe
        /// one column.
        /// </summary>
        private BeaverDll.Common.stringCollection mAreaCaps;
        private BeaverDll.Common.intCollection mAreaWidth;
        private BeaverDll.Common.intCollection mAreaVisis;
        private BeaverDll.Common.stringCollection mAreaMeasures;
        #endregion

        #region ctor
        public RoofPrintingDefaulsObject(eListTypes listTyp, XmlManager xMan)
            : base(listTyp, xMan)
        {
        }
        #endregion

        #region ConstructDefault
        protected override bool ConstructDefault()
        {
            try
            {
                if (this.mXman == null)
                {
                    return false;
                }
                XmlNode holdNode = this.mXman.GetNamedNode("lists");
                if (holdNode == null)
                {
                    return false;
                }
                XmlNode node = null;
                XmlNode areaNode = null;
                // The flag is read only when the "lists" node has at least one attribute;
                // otherwise mCreateRoofOnOneSide keeps its current value.
                if (holdNode.Attributes.Count != 0)
                {
                    if (this.mXman.GetNamedBoolFromAttributes(holdNode, "CreateRoofOnOneSide"))
                    {
                        this.mCreateRoofOnOneSide = 1;
                    }
                    else
                    {
                        this.mCreateRoofOnOneSide = 0;
                    }
                }
                node = holdNode.SelectSingleNode("roofArea");
                areaNode = holdNode.SelectSingleNode("roofLen");
                // Both children must exist. The node held in areaNode ("roofLen") goes to the base
                // fill, and the one held in node ("roofArea") goes to FillAreaCollections.
                if ((node == null) || (areaNode == null))
                {
                    return false;
                }
                // Globals are loaded before either fill, so they are set even when a collection
                // fill later fails.
                this.LoadGlobalsFromXml();
                if (this.FillAllCollections(areaNode))
                {
                    return this.FillAreaCollections(node);
                }
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        #endregion

        #region others
        public override bool SaveToXml()
        {
            try
            {
                // If the base save fails, nothing of the area grid is written.
                if (!base.SaveToXml())
                {
                    return false;
                }
                XmlNode node = null;
                if (!this.mXman.GetListsNode(ref node, eListTypes.roofArea.ToString()))
                {
                    return false;
                }
                // The area node gets the shared show-on-view value only when it has exactly one
                // attribute; that attribute's name is not checked.
                if (node.Attributes.Count == 1)
                {
                    node.Attributes[0].Value = this.mShowOnView.ToString();
                }
                // The four saves run in order and the first failure returns false, leaving the
                // later subnodes unwritten.
                if (!this.mXman.SaveStringCollToNodeAttribs(node, "caps", this.mAreaCaps))
                {
                    return false;
                }
                if (!this.mXman.SaveIntCollToNodeAttribs(node, "width", this.mAreaWidth))
                {
                    return false;
                }
                if (!this.mXman.SaveIntCollToNodeAttribs(node, "visi", this.mAreaVisis))
                {
                    return false;
                }
                if (!this.mXman.SaveStringCollToNodeAttribs(node, "units", this.mAreaMeasures))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// True only when all four area collections exist and are non-empty, and the base check
        /// also passes.
        /// </summary>
        public override bool AllCollectionsFilled
        {
            get
            {

                if ((this.mAreaCaps == null) || (this.mAreaCaps.Count < 1) ||
                    (this.mAreaWidth == null) || (this.mAreaWidth.Count < 1) ||
                    (this.mAreaVisis == null) || (this.mAreaVisis.Count < 1) ||
                    (this.mAreaMeasures == null) || (this.mAreaMeasures.Count < 1)
                    )
                {
                    return false;
                }
                return base.AllCollectionsFilled;
            }
        }
        #endregion

        #region Properties
        #region rxxofArea
        public override BeaverDll.Common.stringCollection RoofAreaHeaders
        {
            get
            {
                return this.mAreaCaps;
            }
        }
        public override BeaverDll.Common.intCollection RoofAreaWidths
        {
            get
            {
                return this.mAreaWidth;
            }
        }
        public override BeaverDll.Common.intCollection RoofAreaVisis
        {
            get
            {
                return this.mAreaVisis;
            }
        }
        public override BeaverDll.Common.stringCollection MeasureUnitsRoofArea
        {
            get
            {
                return this.mAreaMeasures;
            }
        }
        #endregion
        #endregion

        #region private methode
        /// <summary>
        /// Starts from fresh, empty collections and fills them from the caps, width, visi and units
        /// subnodes. The &amp;&amp; chain stops at the first failure, so later collections stay
        /// empty.
        /// </summary>
        private bool FillAreaCollections(XmlNode areaNode)
        {
            try
            {
                this.mAreaCaps = new BeaverDll.Common.stringCollection();
                this.mAreaWidth = new BeaverDll.Common.intCollection();
                this.mAreaVisis = new BeaverDll.Common.intCollection();
                this.mAreaMeasures = new BeaverDll.Common.stringCollection();

                if (this.FillAnyStringCol(areaNode, ref this.mAreaCaps, "caps") &&
                    this.FillAnyIntCol(areaNode, ref this.mAreaWidth, "width") &&
                    this.FillAnyIntCol(areaNode, ref this.mAreaVisis, "visi") &&
                    this.FillAnyStringCol(areaNode, ref this.mAreaMeasures, "units")
                    )
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        #endregion
    }
}
