/*
 * Organises 2D drawing objects into flat lists, into layers and into a stack of layers. Obj2DList
 * drops null inserts, looks objects up by tree ID and type, and passes object boxes into a
 * RectangleXY. LayerObjects adds visibility, lock and partial-item rules on top and reports
 * refused or hidden additions by message box. PartialObjects keeps an ordered list of layers, with
 * miLayer marking the layer that receives new objects. Lookups used for editing search only layers
 * that are both visible and unlocked, while containment and enumeration cover every layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using BeaverDll.Common;
using System.Windows.Forms;
using BeaverRes;
using System.Linq;

namespace BeaverDll.View2D
{
    /// <summary>
    /// Declares no members of its own; it has only the behaviour inherited from the non-generic
    /// CollectionBase.
    /// </summary>
    [Serializable]
    public class Obj2DCollection : CollectionBase
    {
    }

    /// <summary>
    /// Its Add overloads hide List&lt;Obj2D&gt;.Add, so calls made through an Obj2DList reference
    /// drop nulls while calls made through a List&lt;Obj2D&gt; reference do not.
    /// </summary>
    [Serializable]
    public class Obj2DList : List<Obj2D>
    {
        public Obj2DList()
        {
        }

        /// <summary>
        /// A null obj gives an empty list.
        /// </summary>
        public Obj2DList(Obj2D obj)
        {
            if (obj == null)
                return;
            this.Add(obj);
        }

        public void Add(Obj2D obj)
        {
            if (obj == null)
                return;
            base.Add(obj);
        }

        /// <summary>
        /// A null or empty objs is ignored; AddRange appends without the null filter, so null items
        /// inside objs are kept.
        /// </summary>
        public void Add(Obj2DList objs)
        {
            if (objs == null || objs.Count == 0)
                return;
            this.AddRange((IEnumerable<Obj2D>)objs);
        }

        /// <summary>
        /// Linear search on treeID that returns the first match or null; when IDs repeat, later
        /// objects with that ID are never found.
        /// </summary>
        public Obj2D Find(int TreeID)
        {
            foreach (Obj2D obj2D in this)
            {
                if (obj2D.treeID == TreeID)
                    return obj2D;
            }
            return null;
        }

        /// <summary>
        /// An empty list returns false: for an empty list the loop leaves flag true, but Count &gt;
        /// 0 fails. The first object of another type ends the scan.
        /// </summary>
        public bool ContainsOnly(eObj2DTypes Obj2DTyp)
        {
            bool flag = true;
            foreach (Obj2D obj2D in this)
            {
                if (obj2D.typ != Obj2DTyp)
                {
                    flag = false;
                    break;
                }
            }
            return flag && this.Count > 0;
        }

        /// <summary>
        /// Starts from a new RectangleXY and lets ChangeBox pass it the box of each shown object.
        /// </summary>
        public RectangleXY GetBox()
        {
            RectangleXY rectangleXy = new RectangleXY();
            this.ChangeBox(ref rectangleXy);
            return rectangleXy;
        }

        /// <summary>
        /// Feeds the boxes into the caller's rect, so its existing values are the starting point;
        /// that rect is returned after the update.
        /// </summary>
        public RectangleXY GetBox(RectangleXY rect)
        {
            this.ChangeBox(ref rect);
            return rect;
        }

        /// <summary>
        /// With isID true, returns the box of the first object whose treeID equals filterNumber. If
        /// none matches, or isID is false, filterNumber plays no part and the box built from all
        /// shown objects is returned.
        /// </summary>
        public RectangleXY GetBox(int filterNumber, bool isID = false)
        {
            if (isID)
            {
                foreach (Obj2D obj2D in this)
                {
                    if (obj2D.treeID == filterNumber)
                        return obj2D.GetBox();
                }
            }
            RectangleXY rect = new RectangleXY();
            this.ChangeBox(ref rect);
            return rect;
        }

        /// <summary>
        /// Selects objects whose mFilterNumber lies in the inclusive range iFilter1..iFilter2, e.g.
        /// 2..4 takes 2, 3 and 4. Unlike ChangeBox it ignores mbShow and copies only Left, Right,
        /// Top and Bottom, not the Z range.
        /// </summary>
        public RectangleXY GetBox(int iFilter1, int iFilter2)
        {
            RectangleXY rectangleXy1 = new RectangleXY();
            foreach (Obj2D objOb in this)
            {
                if (objOb.mFilterNumber >= iFilter1 && objOb.mFilterNumber <= iFilter2)
                {
                    RectangleXY box = objOb.GetBox();
                    if (box != null)
                    {
                        rectangleXy1.Left = box.Left;
                        rectangleXy1.Right = box.Right;
                        rectangleXy1.Top = box.Top;
                        rectangleXy1.Bottom = box.Bottom;
                    }
                }
            }
            return rectangleXy1;
        }

        /// <summary>
        /// Only objects with mbShow set contribute, and objects whose GetBox returns null are
        /// skipped. Each box's edges and Z range go through rect's property setters in list order.
        /// </summary>
        public void ChangeBox(ref RectangleXY rect)
        {
            foreach (Obj2D obj2D in this)
            {
                if (obj2D.mbShow)
                {
                    RectangleXY box = obj2D.GetBox();
                    if (box != null)
                    {
                        rect.Left = box.Left;
                        rect.Right = box.Right;
                        rect.Top = box.Top;
                        rect.Bottom = box.Bottom;
                        rect.minZ = box.minZ;
                        rect.maxZ = box.maxZ;
                    }
                }
            }
        }

        /// <summary>
        /// Collects every object whose mTreeID equals treeID into a new list; the objects
        /// themselves are shared, not copied.
        /// </summary>
        public Obj2DList GetSolidObjects(int treeID)
        {
            Obj2DList obj2DList = new Obj2DList();
            foreach (Obj2D obj2D in this)
            {
                if (obj2D.mTreeID == treeID)
                    obj2DList.Add(obj2D);
            }
            return obj2DList;
        }

        /// <summary>
        /// Builds a new list from the Obj.Clone results and copies mTag onto each clone explicitly.
        /// Objects whose Clone returns null are left out, so the result can be shorter than this
        /// list.
        /// </summary>
        public Obj2DList Clone()
        {
            Obj2DList obj2DList = new Obj2DList();
            foreach (Obj2D Obj in this)
            {
                Obj2D tmpObj = Obj.Clone();
                if (tmpObj != null)
                {
                    tmpObj.mTag = Obj.mTag;
                    obj2DList.Add(tmpObj);
                }
            }
            return obj2DList;
        }

        public DrawingObjects Convert()
        {
            return new DrawingObjects(this);
        }
    }

    /// <summary>
    /// Adds layer state to an object list. Visible and Locked decide which layers PartialObjects
    /// lets callers edit, TypeNum 0 turns on the warnings in Add, and a nonzero miPartial restricts
    /// the layer to objects with that mPartialItem.
    /// </summary>
    [Serializable]
    public class LayerObjects : Obj2DList
    {
        /// <summary>
        /// Zero means no restriction; any other value must equal the mPartialItem of each object
        /// added through Add.
        /// </summary>
        public int miPartial;
        public bool Visible = true;
        public string Name;
        public int TypeNum;
        public bool Locked;

        public LayerObjects()
        {
        }

        public LayerObjects(string sName, int iTypeNum, bool bVisible, bool bLocked)
        {
            this.Name = sName;
            this.TypeNum = iTypeNum;
            this.Visible = bVisible;
            this.Locked = bLocked;
        }

        /// <summary>
        /// Copies the objects of objs, nulls included, and leaves Name unset, Visible true and
        /// Locked false.
        /// </summary>
        public LayerObjects(Obj2DList objs)
        {
            this.AddRange((IEnumerable<Obj2D>)objs);
        }

        /// <summary>
        /// Appends without the null, lock or partial checks of Add; MovePosition uses it to
        /// reinsert objects with no message.
        /// </summary>
        public void AddObj(Obj2D obj)
        {
            base.Add(obj);
        }

        /// <summary>
        /// Hides the base Add, so it applies only to calls made through a LayerObjects reference.
        /// An unlocked layer accepts obj unless miPartial rejects it, which shows a message and
        /// stops. After that only a TypeNum 0 layer reports: a locked layer shows one message (obj
        /// was not added), and an unlocked but hidden layer shows another (obj was added).
        /// </summary>
        public new void Add(Obj2D obj)
        {
            if (obj == null)
                return;
            if (!this.Locked)
            {
                if (this.miPartial != 0 && (int)obj.mPartialItem != this.miPartial)
                {
                    MessageBox.Show(StringManager.FindString("PartialInfo"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                base.Add(obj);
            }
            if (this.TypeNum != 0)
                return;
            if (this.Locked)
            {
                MessageBox.Show(StringManager.FindString("LayerInfo"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                if (this.Visible)
                    return;
                MessageBox.Show(StringManager.FindString("LayerInfo2"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// A locked layer refuses every removal and returns false without touching the list.
        /// </summary>
        public bool Remove(Obj2D obj)
        {
            if (this.Locked)
                return false;
            return base.Remove(obj);
        }

        /// <summary>
        /// As with Add, only calls made through a LayerObjects reference get the lock check.
        /// </summary>
        public new void Clear()
        {
            if (this.Locked)
                return;
            base.Clear();
        }

        /// <summary>
        /// Each GetTransformedLayer overload builds a fresh layer with the same name, type,
        /// visibility and lock state, but with miPartial left at 0. It then adds the transformed
        /// objects through Add, so null results are dropped and the lock and message rules of Add
        /// apply to each object.
        /// </summary>
        public LayerObjects GetTransformedLayer(Matrix43 M, D2DPartialGraphics G)
        {
            LayerObjects layerObjects = new LayerObjects(this.Name, this.TypeNum, this.Visible, this.Locked);
            foreach (Obj2D Obj in this)
                layerObjects.Add(Obj.TransCoordinates(M, G));
            return layerObjects;
        }

        public LayerObjects GetTransformedLayer(Matrix32 R)
        {
            LayerObjects layerObjects = new LayerObjects(this.Name, this.TypeNum, this.Visible, this.Locked);
            foreach (Obj2D Obj in this)
                layerObjects.Add(Obj.GetTransformedClone(R));
            return layerObjects;
        }

        public LayerObjects GetTransformedLayer(VecXY u)
        {
            LayerObjects layerObjects = new LayerObjects(this.Name, this.TypeNum, this.Visible, this.Locked);
            foreach (Obj2D Obj in this)
                layerObjects.Add(Obj.GetTransformedClone(u));
            return layerObjects;
        }
    }

    /// <summary>
    /// Ordered list of layers. miLayer is the index of the layer that Add(Obj2D) writes to, and it
    /// must be a valid index because the list indexer throws otherwise.
    /// </summary>
    [Serializable]
    public class PartialObjects : List<LayerObjects>
    {
        public string Name;
        public int miLayer;

        public PartialObjects()
        {
        }

        public PartialObjects(string sName, int iLayer)
        {
            this.Name = sName;
            this.miLayer = iLayer;
        }

        /// <summary>
        /// A layer is created only for each non-null name, with TypeNum -1, 1, 1 and 0 in that
        /// order, and all are visible and unlocked. miLayer becomes the last layer created: with
        /// sLayer1 and sLayer4 given it is 1, and with no names it is -1, so Add cannot be used
        /// until a layer exists.
        /// </summary>
        public PartialObjects(string sName, string sLayer1 = null, string sLayer2 = null, string sLayer3 = null, string sLayer4 = null)
        {
            this.Name = sName;
            if (sLayer1 != null)
                this.Add(new LayerObjects(sLayer1, -1, true, false));
            if (sLayer2 != null)
                this.Add(new LayerObjects(sLayer2, 1, true, false));
            if (sLayer3 != null)
                this.Add(new LayerObjects(sLayer3, 1, true, false));
            if (sLayer4 != null)
                this.Add(new LayerObjects(sLayer4, 0, true, false));
            this.miLayer = this.Count - 1;
        }

        /// <summary>
        /// Wraps objs in one unnamed layer; miLayer stays 0, so Add targets that layer.
        /// </summary>
        public PartialObjects(Obj2DList objs)
        {
            this.Add(new LayerObjects(objs));
        }

        /// <summary>
        /// Goes through LayerObjects.Add, so the lock, partial and message rules of the current
        /// layer apply.
        /// </summary>
        public void Add(Obj2D obj)
        {
            this[this.miLayer].Add(obj);
        }

        /// <summary>
        /// Searches only visible, unlocked layers and returns the layer the object was removed
        /// from, or null when none holds it.
        /// </summary>
        public LayerObjects Remove(Obj2D obj)
        {
            LayerObjects layerObjects = this[obj];
            if (layerObjects != null)
                layerObjects.Remove(obj);
            return layerObjects;
        }

        /// <summary>
        /// Puts obj2 into obj1's slot in the first visible, unlocked layer that holds obj1, keeping
        /// its position. obj2 is not null-checked, and the rules of Add do not apply.
        /// </summary>
        public LayerObjects Replace(Obj2D obj1, Obj2D obj2)
        {
            foreach (LayerObjects layerObjects in this)
            {
                if (layerObjects.Visible && !layerObjects.Locked)
                {
                    int index = layerObjects.IndexOf(obj1);
                    if (index != -1)
                    {
                        layerObjects[index] = obj2;
                        return layerObjects;
                    }
                }
            }
            return null;
        }

        public void Move(Obj2DList objs, LayerObjects layer)
        {
            foreach (Obj2D Obj in objs)
            {
                // this[Obj] is null when no visible, unlocked layer holds Obj; such items are
                // skipped.
                LayerObjects srcLayer = this[Obj];
                if (srcLayer != null && srcLayer.Remove(Obj))
                    layer.Add(Obj);
            }
        }

        /// <summary>
        /// objs must hold at least one item. If the first object has a negative mTreeID and an
        /// editable layer holds it, every object is reordered within that layer. Otherwise each
        /// object is matched by mTreeID in layer 0. With toFront the object is appended at the end
        /// of the layer; without it, the object goes to index 0.
        /// </summary>
        public void MovePosition(Obj2DList objs, bool toFront)
        {
            LayerObjects layerObjects = null;
            if (objs[0].mTreeID < 0)
                layerObjects = this[objs[0]];
            foreach (Obj2D Obj in objs)
            {
                if (layerObjects == null)
                {
                    Obj2D Obj1 = this[0].Find(Obj.mTreeID);
                    // Find returns null when no item has that mTreeID; such items are skipped.
                    if (Obj1 == null)
                        continue;
                    this[0].Remove(Obj1);
                    if (toFront)
                        this[0].AddObj(Obj1);
                    else
                        this[0].Insert(0, Obj1);
                }
                else if (layerObjects.Remove(Obj))
                {
                    if (toFront)
                        layerObjects.AddObj(Obj);
                    else
                        layerObjects.Insert(0, Obj);
                }
            }
        }

        /// <summary>
        /// Returns the first visible, unlocked layer that contains obj, or null. Hidden or locked
        /// layers are never returned, even when they hold obj.
        /// </summary>
        public LayerObjects this[Obj2D obj]
        {
            get
            {
                foreach (LayerObjects layerObjects in this)
                {
                    if (layerObjects.Visible && !layerObjects.Locked && layerObjects.Contains(obj))
                        return layerObjects;
                }
                return null;
            }
        }

        /// <summary>
        /// Matches Name on any layer, whatever its TypeNum, visibility or lock; GetLayer adds the
        /// TypeNum 0 condition.
        /// </summary>
        public LayerObjects this[string name]
        {
            get
            {
                foreach (LayerObjects layerObjects in this)
                {
                    if (layerObjects.Name == name)
                        return layerObjects;
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike the indexer, searches every layer, hidden and locked ones included.
        /// </summary>
        public bool Contains(Obj2D obj)
        {
            foreach (LayerObjects layerObjects in this)
            {
                if (layerObjects.Contains(obj))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns obj's position within the first visible, unlocked layer that holds it, not that
        /// layer's index in this list; returns -1 when no such layer holds it.
        /// </summary>
        public int IndexOf(Obj2D obj)
        {
            foreach (LayerObjects layerObjects in this)
            {
                if (layerObjects.Visible && !layerObjects.Locked)
                {
                    int index = layerObjects.IndexOf(obj);
                    if (index != -1)
                        return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Lazily yields every object of every layer, hidden and locked ones included, in layer
        /// order and then in list order.
        /// </summary>
        public IEnumerable<Obj2D> Object2D
        {
            get
            {
                for (int i = 0; i != this.Count; ++i)
                {
                    for (int k = 0; k != this[i].Count; ++k)
                        yield return this[i][k];
                }
            }
        }

        public LayerObjects GetLayer(string name)
        {
            foreach (LayerObjects layerObjects in this)
            {
                if (layerObjects.TypeNum == 0 && layerObjects.Name == name)
                    return layerObjects;
            }
            return null;
        }

        /// <summary>
        /// First layer with that TypeNum, whatever its visibility or lock.
        /// </summary>
        public LayerObjects GetInternLayer(int iTypeNum)
        {
            foreach (LayerObjects layerObjects in this)
            {
                if (layerObjects.TypeNum == iTypeNum)
                    return layerObjects;
            }
            return null;
        }

        /// <summary>
        /// Removes only the first unlocked layer with iTypeNum. When that layer sits before
        /// miLayer, miLayer drops by one so it still points at the same layer: with miLayer 2 and
        /// the removed layer at 0, miLayer becomes 1. Removing the current layer itself leaves
        /// miLayer on whichever layer moves into its slot. The break is needed because changing the
        /// list inside foreach makes the next iteration throw.
        /// </summary>
        public void RemoveInternLayer(int iTypeNum)
        {
            foreach (LayerObjects layerObjects in this)
            {
                if (!layerObjects.Locked && layerObjects.TypeNum == iTypeNum)
                {
                    if (this.IndexOf(layerObjects) < this.miLayer)
                        --this.miLayer;
                    this.Remove(layerObjects);
                    break;
                }
            }
        }

        /// <summary>
        /// Same search as GetInternLayer, reporting only whether a match exists.
        /// </summary>
        public bool FindInternLayer(int iTypeNum)
        {
            foreach (LayerObjects layerObjects in this)
            {
                if (layerObjects.TypeNum == iTypeNum)
                    return true;
            }
            return false;
        }

        public RectangleXY GetBox()
        {
            RectangleXY rectangleXy = new RectangleXY();
            this.ChangeBox(ref rectangleXy);
            return rectangleXy;
        }

        public RectangleXY GetBox(RectangleXY rect)
        {
            this.ChangeBox(ref rect);
            return rect;
        }

        /// <summary>
        /// Only visible layers count, locked ones included. Unlike Obj2DList.ChangeBox it does not
        /// check mbShow, and it skips null boxes.
        /// </summary>
        public void ChangeBox(ref RectangleXY rect)
        {
            foreach (LayerObjects layerObjects in this)
            {
                if (layerObjects.Visible)
                {
                    foreach (Obj2D obj2D in layerObjects)
                    {
                        RectangleXY box = obj2D.GetBox();
                        if (box != null)
                        {
                            rect.Left = box.Left;
                            rect.Right = box.Right;
                            rect.Top = box.Top;
                            rect.Bottom = box.Bottom;
                            rect.minZ = box.minZ;
                            rect.maxZ = box.maxZ;
                        }
                    }
                }
            }
        }
    }
}
