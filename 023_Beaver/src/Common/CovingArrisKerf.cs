/*
 * Two small helpers: a property bag holding a tree reference, five doubles, an int and two
 * placement points, each with plain get and set and no checks; and a reader that looks up child
 * nodes of one XML node by XPath.
 */
using BeaverDll.Common;

namespace Beaver.Common
{
    public class CovingArrisKerfParam
    {
        MCppLink.NCTreeStructW mTree = null;
        double mdNei;
        double mdGWi;
        double mdHoe;
        double mdLOb;
        double mdPfB;
        int miLage;
        VecXYZ mPlatzP1;
        VecXYZ mPlatzP2;

        /// <summary>
        /// Stores the tree and zeroes the numbers; the two placement points stay null until set.
        /// </summary>
        public CovingArrisKerfParam(MCppLink.NCTreeStructW tree)
		{
            mTree = tree;
            mdNei = 0;
            mdGWi = 0;
            mdHoe = 0;
            mdLOb = 0;
            mdPfB = 0;
            miLage = 0;
        }

        public double Nei
        {
            get { return mdNei; }
            set { mdNei = value; }
        }

        public double GWi
        {
            get { return mdGWi; }
            set { mdGWi = value; }
        }

        public double Hoe
        {
            get { return mdHoe; }
            set { mdHoe = value; }
        }

        public double LOb
        {
            get { return mdLOb; }
            set { mdLOb = value; }
        }

        public double PfB
        {
            get { return mdPfB; }
            set { mdPfB = value; }
        }

        /// <summary>
        /// LageKehlung
        /// </summary>
        public int Lage
        {
            get { return miLage; }
            set { miLage = value; }
        }

        public VecXYZ PlatzP1
        {
            get { return mPlatzP1; }
            set { mPlatzP1 = value; }
        }

        /// <summary>
        /// Platzierungspunkt2
        /// </summary>
        public VecXYZ PlatzP2
        {
            get { return mPlatzP2; }
            set { mPlatzP2 = value; }
        }
    }

    public class XmlReadHelper
    {
        /// <summary>
        /// Both lookups are XPath relative to this node, so a null node makes them throw.
        /// </summary>
        private System.Xml.XmlNode PN;
        public XmlReadHelper(System.Xml.XmlNode parent)
        {
            PN = parent;
        }

        /// <summary>
        /// False when no child matches; otherwise DefaultValues.ToBool decides from the child's
        /// inner text.
        /// </summary>
        public bool getBool(string name)
        {
            System.Xml.XmlNode N = PN.SelectSingleNode(name);
            return (N != null && DefaultValues.ToBool(N.InnerText));
        }

        /// <summary>
        /// True when the XPath matches any node, whatever its content.
        /// </summary>
        public bool FindNode(string name)
        {
            return (PN.SelectSingleNode(name) != null);
        }
    }
}
