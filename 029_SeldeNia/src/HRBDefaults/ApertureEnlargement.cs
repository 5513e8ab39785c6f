/*
 * Holds one aperture enlargement (Left, Right, Top, Bottom offsets and an integer ARF) and grows
 * an aperture outline by those offsets. Enlargements are stored as text: each one is written as
 * "left;right;top;bottom;ARF", and several are joined with ':', one per wall layer. SetMembers
 * reads that text, and GetMemberString and InitTreeEnlargementText write it. Lists of enlargements
 * come from an "Enlarge" attribute on the aperture node, from "Enlarge" attributes on the layer
 * nodes of the parent wall, or from an HRBWall's layer objects. Reading from the tree changes the
 * tree's current node.
 */
using System;
using System.Collections.Generic;
using System.Text;

using BeaverDll.Common;
using MCppLink;
using SeldeNia.CommonHRB;

namespace SeldeNia.HRBDefaults
{
    [Serializable]
    public class ApertureEnlargement : VelveRix.IHrbWall.IApertureEnlargement
    {
        #region Eigenschaften
        private double mLeft;
        public double Left
        {
            get { return mLeft; }
            set { mLeft = value; }
        }

        private double mRight;
        public double Right
        {
            get { return mRight; }
            set { mRight = value; }
        }
        private double mTop;
        public double Top
        {
            get { return mTop; }
            set { mTop = value; }
        }
        private double mBottom;
        public double Bottom
        {
            get { return mBottom; }
            set { mBottom = value; }
        }

        /// <summary>
        /// Optional fifth text field. GetEnlargedPolygon copies it into the result polygon's Flag.
        /// </summary>
        private int mARF;
        public int ARF
        {
            get { return mARF; }
            set { mARF = value; }
        }


        #endregion

        #region Konstruktoren

        public ApertureEnlargement() { }
        #endregion

        #region Methoden
        /// <summary>
        /// With fewer than four entries, every field keeps its old value. If a fifth entry is
        /// missing, ARF becomes 0. Parsing uses the current culture and is not caught here, so
        /// malformed text throws. Example: ["10","10","5","0"] gives Left 10, Right 10, Top 5,
        /// Bottom 0 and ARF 0.
        /// </summary>
        public void SetMembers(string[] members)
        {
            if (members == null || members.Length < 4) return;
            mLeft = double.Parse(members[0]);
            mRight = double.Parse(members[1]);
            mTop = double.Parse(members[2]);
            mBottom = double.Parse(members[3]);

            if (members.Length < 5) mARF = 0;
            else mARF = int.Parse(members[4]);
        }

        /// <summary>
        /// A null source leaves this instance unchanged.
        /// </summary>
        public void Copy(ApertureEnlargement source)
        {
            if (source == null) return;
            mLeft = source.mLeft;
            mRight = source.mRight;
            mTop = source.mTop;
            mBottom = source.mBottom;
            mARF = source.mARF;
        }

        public ApertureEnlargement Clone()
        {
            ApertureEnlargement neu = new ApertureEnlargement();
            neu.Copy(this);
            return neu;
        }




        #region AppendToStringBuilder, GetMemberString
        public void AppendToStringBuilder(StringBuilder builder)
        {
            if (builder == null) return;
            builder.Append(GetMemberString());
        }



        /// <summary>
        /// Writes the same order that SetMembers reads, with numbers formatted in the current
        /// culture. Example: 10, 10, 5, 0, 1 becomes "10;10;5;0;1".
        /// </summary>
        public string GetMemberString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(mLeft);
            builder.Append(";");
            builder.Append(mRight);
            builder.Append(";");
            builder.Append(mTop);
            builder.Append(";");
            builder.Append(mBottom);
            builder.Append(";");
            builder.Append(mARF);
            return builder.ToString();
        }
        #endregion

        /// <summary>
        /// Turns each edge i→i+1 into a ray shifted in parallel by a side-dependent offset; the
        /// last edge closes back to point 0. Each new corner i is the intersection of ray i-1 and
        /// ray i, the two edges meeting at original point i, so point indices stay aligned with the
        /// input. Any exception, including a null poly, is logged and null is returned.
        /// </summary>
        public PolygonW GetEnlargedPolygon(PolygonW poly, ref double minX_Dif, ref double minY_Dif, ref double newAperWidth, ref double newAperHeight)
        {
            try
            {
                List<EqRay> rays = new List<EqRay>();
                for (int i = 0; i < poly.Count; i++)
                {
                    PolyPointW start = poly.Item(i);
                    PolyPointW end;
                    if (i == poly.Count - 1) end = poly.Item(0);
                    else end = poly.Item(i + 1);

                    double offset;
                    // Offset chosen by edge direction (0.01 tolerance). Vertical edges take Left
                    // when running down and Right otherwise. Horizontal edges take Top when
                    // running toward smaller X and Bottom otherwise. Slanted edges take Right when
                    // rising and Left otherwise.
                    if (Math.Abs(end.X - start.X) < 0.01) offset = start.Y > end.Y ? mLeft : mRight;
                    else if (Math.Abs(end.Y - start.Y) < 0.01) offset = start.X > end.X ? mTop : mBottom;
                    else offset = end.Y > start.Y ? mRight : mLeft;

                    rays.Add(EqRay.MoveParallelXY(new VecXYZ(start.X, start.Y, 0), new VecXYZ(end.X - start.X, end.Y - start.Y, 0), offset));
                }

                PolygonW enlarged = new PolygonW();
                for (int i = 0; i < rays.Count; i++)
                {
                    EqRay previous;
                    if (i == 0) previous = rays[rays.Count - 1];
                    else previous = rays[i - 1];
                    VecXYZ corner = EqRay.InterSectionTwoRays(previous, rays[i]);
                    enlarged.Add(corner.convertPolyPoint());

                    PolyPointW source = poly.Item(i);
                    // Only a Typ that is not marked by iTyp as MaxValue, MinValue or -1 and is
                    // non-zero grows by Left, keeping its sign. Example: Typ -20 with Left 5
                    // becomes -25.
                    if (source.iTyp != int.MaxValue && source.iTyp != int.MinValue && source.iTyp != -1 && !StaticHelperMethods.IsEqualTwo(source.Typ, 0))
                    {
                        if (source.Typ < 0) enlarged.Item(i).Typ = source.Typ - mLeft;
                        else enlarged.Item(i).Typ = source.Typ + mLeft;
                    }
                    else enlarged.Item(i).Typ = source.Typ;
                }

                // Example: 0..100 × 0..200 enlarged to -10..110 × -5..205 gives minX_Dif 10,
                // minY_Dif 5, width 120 and height 210.
                double minX = enlarged.Get_Xmin();
                double minY = enlarged.Get_Ymin();
                minX_Dif = poly.Get_Xmin() - minX;
                minY_Dif = poly.Get_Ymin() - minY;
                newAperWidth = enlarged.Get_Xmax() - minX;
                newAperHeight = enlarged.Get_Ymax() - minY;
                enlarged.Flag = mARF;
                return enlarged;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }
        #endregion


        #region Statische Methoden

        /// <summary>
        /// Joins items in list order with ':'. Example: "10;10;5;0;0:8;8;4;0;1". A null or empty
        /// list returns "", and a null item throws, is logged, and also yields "".
        /// </summary>
        public static string InitTreeEnlargementText(List<ApertureEnlargement> enlargements)
        {
            try
            {
                if (enlargements == null || enlargements.Count < 1) return "";
                StringBuilder builder = new StringBuilder();
                bool first = true;
                foreach (ApertureEnlargement item in enlargements)
                {
                    if (!first) builder.Append(":");
                    else first = false;
                    item.AppendToStringBuilder(builder);
                }
                return builder.ToString();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return "";
            }
        }


        #region Zugriff auf der HRB-Struktur
        /// <summary>
        /// Returns null if the aperture node cannot be selected. If the aperture has no "Enlarge"
        /// attribute, it falls back to the per-layer attributes, with window set to true when the
        /// machine number is 30002.
        /// </summary>
        public static List<ApertureEnlargement> GetApertureEnlargementsFromTree(NCTreeStructW tree, int aperID)
        {
            if (tree == null || !tree.NODE_SetCurrent(aperID)) return null;
            int machineType = tree.NODE_GetMachineNumber();
            AttributeW attEnl = tree.NODE_AttribGet("Enlarge");
            int parentWallID = tree.NODE_FindParent(aperID, 41010);
            if (attEnl == null) return GetApertureEnlargementsFromTreeLayers(tree, parentWallID, machineType == 30002);

            // Moves the current node to the parent wall and collects its child IDs for terms 40000
            // to 40008. Only their count is used here.
            tree.NODE_SetCurrent(parentWallID);
            longArrayW layerTerms = new longArrayW();
            for (int i = 40000; i < 40009; i++) layerTerms.Add(i);
            longArrayW layers = tree.BOUGH_GetTreeIDArray(parentWallID, layerTerms);
            if (layers == null || layers.Count < 1) return null;
            string[] layerEnl = attEnl.cVal.Split(new char[] { ':' });
            // The attribute must hold exactly one ':' segment per layer, otherwise the per-layer
            // attributes are used. A segment with fewer than four ';' values leaves that entry all
            // zero.
            if (layerEnl == null || layerEnl.Length < 1 || layerEnl.Length != layers.Count) return GetApertureEnlargementsFromTreeLayers(tree, parentWallID, machineType == 30002);

            List<ApertureEnlargement> list = new List<ApertureEnlargement>(layerEnl.Length);
            foreach (string item in layerEnl)
            {
                string[] values = item.Split(new char[] { ';' });
                ApertureEnlargement ae = new ApertureEnlargement();
                ae.SetMembers(values);
                list.Add(ae);
            }
            return list;
        }
        /// <summary>
        /// Builds one entry per layer ID, in the order returned. A layer without an "Enlarge"
        /// attribute gives an all-zero entry.
        /// </summary>
        public static List<ApertureEnlargement> GetApertureEnlargementsFromTreeLayers(NCTreeStructW tree, int wallID, bool window)
        {
            if (tree == null || !tree.NODE_SetCurrent(wallID)) return null;
            longArrayW layerTerms = new longArrayW();
            for (int i = 40000; i < 40009; i++) layerTerms.Add(i);
            longArrayW layers = tree.BOUGH_GetTreeIDArray(wallID, layerTerms);
            if (layers == null || layers.Count < 1) return null;

            int layerCount = layers.Count;
            List<ApertureEnlargement> rList = new List<ApertureEnlargement>(layerCount);
            
            for (int i = 0; i < layerCount; i++)
            {
                ApertureEnlargement ae = new ApertureEnlargement();
                SetMemberFromTreeLayer(tree, layers.ItemVal(i), ae, window);
                rList.Add(ae);
            }
            return rList;
        }

        /// <summary>
        /// Attribute text is split on ':'. When window is set, the first segment is used. Otherwise
        /// the second segment is used if there are exactly two, else the first. Example:
        /// "10;10;5;0:20;20;5;0" gives the 10s for window and the 20s otherwise.
        /// </summary>
        public static void SetMemberFromTreeLayer(NCTreeStructW tree, int layerID, ApertureEnlargement ae, bool window)
        {
            if (tree == null || !tree.NODE_SetCurrent(layerID) || ae == null) return;
            AttributeW attEnl = tree.NODE_AttribGet("Enlarge");
            if (attEnl == null) return;
            string[] layerEnl = attEnl.cVal.Split(new char[] { ':' });
            string[] enl;
            if (window) enl = layerEnl[0].Split(new char[] { ';' });
            else if (layerEnl.Length == 2) enl = layerEnl[1].Split(new char[] { ';' });
            else enl = layerEnl[0].Split(new char[] { ';' });
            ae.SetMembers(enl);
        }
        #endregion

        #region Zugriff mit HRB-Struktur
        /// <summary>
        /// Clones each layer's window or door enlargement, so editing the list leaves the layer
        /// objects unchanged. The cast needs the returned object to be an ApertureEnlargement.
        /// </summary>
        public static List<ApertureEnlargement> GetApertureEnlargementsFromHrbWall(HrbWalls.HRBWall wall, bool window)
        {
            if (wall == null || wall.myLayers == null || wall.myLayers.Count < 1) return null;
            int layerCount = wall.myLayers.Count;
            List<ApertureEnlargement> rList = new List<ApertureEnlargement>(layerCount);
            foreach (LayerParamObject item in wall.myLayers)
            {
                ApertureEnlargement ae;
                if(window) ae = ((ApertureEnlargement)(object)item.GetWindowEnlargement()).Clone();
                else ae = ((ApertureEnlargement)(object)item.GetDoorEnlargement()).Clone();
                rList.Add(ae);
            }
            return rList;
        }

        #endregion

        /// <summary>
        /// If the list is null or layerIndex is at or past its end, every ref argument keeps its
        /// incoming value.
        /// </summary>
        public static void GetApertureEnlargement(NCTreeStructW tree, ref double left, ref double right, 
            ref double top, ref double bottom, ref int arf, int aperID, int layerIndex)
        {
            List<ApertureEnlargement> enlargements = GetApertureEnlargementsFromTree(tree, aperID);
            if (enlargements == null || layerIndex >= enlargements.Count) return;
            left = enlargements[layerIndex].mLeft;
            right = enlargements[layerIndex].mRight;
            top = enlargements[layerIndex].mTop;
            bottom = enlargements[layerIndex].mBottom;
            arf = enlargements[layerIndex].mARF;
        }
        #endregion
    }
}
