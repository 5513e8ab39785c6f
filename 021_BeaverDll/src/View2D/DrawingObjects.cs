/*
 * Holds a drawing as a three-level tree: a list of partials, each a list of layers, each a list of
 * 2D objects. It can walk the visible objects, bind each object to its partial's graphics by
 * index, and build transformed or filtered copies. Locked layers and layers whose type number is 0
 * or above 1 are treated as "extern" layers, and the transform and filter methods decide per layer
 * from that test. A null-ignoring collection of measure points and a comparer that sorts objects
 * by ascending maxZ complete the file.
 */
using BeaverDll.Common;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BeaverDll.View2D
{
    [Serializable]
    public class DrawingObjects : List<PartialObjects>
    {
        /// <summary>
        /// Copied into the result by both extern filters; Transform does not carry it over.
        /// </summary>
        public int miPartial;

        public DrawingObjects()
        {
        }

        public DrawingObjects(PartialObjects part)
        {
            this.Add(part);
        }

        public DrawingObjects(Obj2DList objs)
        {
            this.Add(new PartialObjects(objs));
        }

        /// <summary>
        /// Flattens all partials, skipping every object of a layer whose Visible is false; the
        /// order is partial, then layer, then object.
        /// </summary>
        public
        IEnumerable<Obj2D> Object2D
        {
            get
            {
                for (int j = 0; j != this.Count; j++)
                {
                    for (int i = 0; i != this[j].Count; i++)
                    {
                        if (this[j][i].Visible)
                        {
                            for (int n = 0; n != this[j][i].Count; n++)
                            {
                                yield return this[j][i][n];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Points each object at the graphics entry chosen by its mPartialItem. An out-of-range
        /// index is reset to 0 in place, so graphics must hold at least one entry. With 3 entries,
        /// an index of 5 or -1 becomes 0.
        /// </summary>
        public void SetPartialGraphics(List<D2DPartialGraphics> graphics)
        {
            foreach (PartialObjects PO in this)
            {
                foreach (LayerObjects LO in PO)
                {
                    foreach (Obj2D obj2D in LO)
                    {
                        if (obj2D.mPartialItem < 0 ||
                            obj2D.mPartialItem >= graphics.Count)
                        {
                            obj2D.mPartialItem = 0;
                        }
                        obj2D.PartialGraphicsEx = graphics[(int)obj2D.mPartialItem];
                    }
                }
            }
        }

        /// <summary>
        /// Works on the first partial only and returns a drawing with that single partial. Extern
        /// layers get new layers of transformed copies, while other layers are shared by reference.
        /// Each object's matrix and graphics are picked with the same mPartialItem index.
        /// </summary>
        public DrawingObjects Transform(List<Matrix43> matrices, List<D2DPartialGraphics> graphics)
        {
            PartialObjects partResult = new PartialObjects();
            foreach (LayerObjects PO in this[0])
            {
                if (PO.Locked ||
                    PO.TypeNum == 0 ||
                    PO.TypeNum > 1)
                {
                    LayerObjects lResult = new LayerObjects(PO.Name, PO.TypeNum, PO.Visible, PO.Locked);
                    foreach (Obj2D obj2D in PO)
                    {
                        // A null matrix makes the object fall back to entry 0, and this change
                        // stays on the source object.
                        if (matrices[(int)obj2D.mPartialItem] == null)
                        {
                            obj2D.mPartialItem = 0;
                        }
                        lResult.AddObj(obj2D.TransCoordinates(
                            matrices[(int)obj2D.mPartialItem], graphics[(int)obj2D.mPartialItem]));
                    }
                    partResult.Add(lResult);
                }
                else
                {
                    partResult.Add(PO);
                }
            }
            partResult.Name = this[0].Name;
            partResult.miLayer = this[0].miLayer;

            return new DrawingObjects(partResult);
        }
        /// <summary>
        /// Builds a partial-by-partial copy in which extern layers are shared by reference. Each
        /// other layer is replaced by an empty layer that keeps its name, type, visibility and lock
        /// flag.
        /// </summary>
        public DrawingObjects GetExternLayers()
        {
            DrawingObjects DObjs = new DrawingObjects();
            DObjs.miPartial = this.miPartial;
            PartialObjects POr;
            foreach (PartialObjects PO in this)
            {
                POr = new PartialObjects(PO.Name, PO.miLayer);
                DObjs.Add(POr);
                foreach (LayerObjects LO in PO)
                {
                    if (LO.Locked ||
                        LO.TypeNum == 0 ||
                        LO.TypeNum > 1)
                    {
                        POr.Add(LO);
                    }
                    else
                    {
                        POr.Add(new LayerObjects(LO.Name, LO.TypeNum, LO.Visible, LO.Locked));
                    }
                }
            }
            return DObjs;
        }
        /// <summary>
        /// Same as GetExternLayers, except that it keeps every layer with a type number of 0 or
        /// more, or any locked layer. Only unlocked layers with a negative type are emptied.
        /// </summary>
        public DrawingObjects GetExternPlanLayers()
        {
            DrawingObjects DObjs = new DrawingObjects();
            DObjs.miPartial = this.miPartial;
            PartialObjects POr;
            foreach (PartialObjects PO in this)
            {
                POr = new PartialObjects(PO.Name, PO.miLayer);
                DObjs.Add(POr);
                foreach (LayerObjects LO in PO)
                {
                    if (LO.TypeNum >= 0 || LO.Locked)
                    {
                        POr.Add(LO);
                    }
                    else
                    {
                        POr.Add(new LayerObjects(LO.Name, LO.TypeNum, LO.Visible, LO.Locked));
                    }
                }
            }
            return DObjs;
        }
    }

    [Serializable]
    public class MeasurePointCollection : CollectionBase
    {
        /// <summary>
        /// A null is dropped silently, so Count does not grow. The indexer setter below has no such
        /// check.
        /// </summary>
        public void Add(MeasurePointBase obj)
        {
            if (obj != null) this.List.Add(obj);
        }

        public void Insert(int i, MeasurePointBase obj)
        {
            if (obj != null) this.List.Insert(i, obj);
        }

        public MeasurePointBase this[int i]
        {
            get
            {
                return (MeasurePointBase)this.List[i];
            }
            set
            {
                this.List[i] = value;
            }
        }



        public int IndexOf(MeasurePointBase MP)
        {
            return this.List.IndexOf(MP);
        }

        /// <summary>
        /// Two points match when their view points lie less than 0.000001 apart, so a point already
        /// stored matches itself.
        /// </summary>
        public bool ExistPointOnPosition(MeasurePointBase MP)
        {
            foreach (MeasurePointBase item in this)
            {
                if (MP.GetTheViewPoint().GetDistanceTo(item.GetTheViewPoint()) < 0.000001)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class Obj2DMaxZComparer : Comparer<Obj2D>
    {
        /// <summary>
        /// Sorts by maxZ ascending; equal maxZ values compare as 0, so their order depends on the
        /// sort used.
        /// </summary>
        public override int Compare(Obj2D x, Obj2D y)
        {
            if (x.maxZ.CompareTo(y.maxZ) != 0) return x.maxZ.CompareTo(y.maxZ);

            return 0;
        }
    }
}
