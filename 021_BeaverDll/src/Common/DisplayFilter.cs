/*
 * Holds a list of display-filter items keyed by mID and decides, for each 3D model object, whether
 * it is shown and with which box type it is drawn. Items are added, merged, toggled and removed by
 * ID through the AddFilter, SetShow and Remove overloads. Lookups by ID act on the first item
 * carrying that ID. SetDisplaymode and SetDisplaymodeAsync walk model objects and set
 * mIsActiveToView from Validate followed by the public TestShow. Both of those can rewrite the
 * object's mBoxTyp, so the later call may override the earlier one. The async variant cuts the
 * collection into batches and awaits them all.
 */
using MCppLink;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeaverDll.Common
{
    [Serializable]
    public class DisplayFilter : List<DisplayFilterItem>
    {
        #region Properties


        public bool mShowObjs2D = true;

        public bool mShowMeasure = true;

        public bool mShowText = true;


        #endregion

        #region public Methods
        /// <summary>
        /// 断开与同步链接
        /// </summary>
        /// <returns></returns>
        public DisplayFilter Clone() {
            // Only the items are cloned; the copy keeps the default true values of mShowObjs2D,
            // mShowMeasure and mShowText, whatever this instance holds.
            DisplayFilter clone = new DisplayFilter();

            foreach (DisplayFilterItem item in this) {
                // Going through AddFilter means an item with an mID already added replaces the
                // earlier one, so the clone holds at most one item per ID even if this list has
                // duplicates.
                clone.AddFilter(item.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Methode fügt neuen DisplayFilter hinzu,
        /// eine schon verwendete Item wird ersetzt.
        /// </summary>
        /// <param name="item"></param>
        /// <returns>Neu hinzugefügt</returns>
        public bool AddFilter(DisplayFilterItem item) {
            // A null item and any exception both give false; exceptions are logged through
            // Globals.AddError.
            try {
                if (item != null) {
                    DisplayFilterItem filter = GetDisplayFilterItem(item.mID);
                    if (filter != null) {
                        // The old item is dropped and the new one appended at the end, so
                        // replacing moves that ID to the end of the list; the return is true only
                        // when no item with the ID existed.
                        Remove(filter);
                    }
                    Add(item);
                    return filter == null;
                }
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="entry"></param>
        /// <returns>True wenn der neue Filter angesclossen wird</returns>
        public bool AddFilter(int ID, int entry) {
            try {
                // An existing item gets entry merged in, and an entry already present gives false,
                // so entries stay unique when added here; without an item, a new one is built from
                // ID and entry.
                DisplayFilterItem filter = GetDisplayFilterItem(ID);
                if (filter != null) {
                    if (filter.mEntrys.Contains(entry))
                        return false;
                    filter.mEntrys.Add(entry);
                } else {
                    Add(new DisplayFilterItem(ID, entry));
                }
                return true;
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="setShow"></param>
        /// <returns>True wenn sich wirklich geändert werden musste</returns>
        public bool SetShow(int ID, bool setShow) {
            // Only the first item with ID is touched; true only when mShow actually flipped, false
            // when it already matched or the ID is missing.
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID) {
                    if (item.mShow != setShow) {
                        item.mShow = setShow;
                        return true;
                    } else
                        return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Nothing happens when no item with ID exists, so this overload never creates one; for an
        /// existing item, mShow is set and AddFilter(ID, entry) then appends entry if absent.
        /// </summary>
        public void SetShow(int ID, bool setShow, int entry) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID) {
                    item.mShow = setShow;
                    AddFilter(ID, entry);
                    break;
                }
            }
        }

        public void SetShowContour(int ID, bool setShow) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID) {
                    item.mShowContour = setShow;
                    break;
                }
            }
        }
        /// <summary>
        /// Unlike SetShowContour there is no break, so every item with this ID gets the flag.
        /// </summary>
        public void SetTransparent(int ID, bool setTransparent) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID) {
                    item.mTransparent = setTransparent;
                }
            }
        }
        /// <summary>
        /// These getters read the first item with ID and give false for a missing ID, so absence
        /// and an explicit false look the same.
        /// </summary>
        public bool GetShow(int ID) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID)
                    return item.mShow;
            }
            return false;
        }
        public bool GetShowContour(int ID) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID)
                    return item.mShowContour;
            }
            return false;
        }
        public bool GetTransparent(int ID) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID)
                    return item.mTransparent;
            }
            return false;
        }
        /// <summary>
        /// Gibt die Anzahl der Einträge zurück
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public long GetCntEntrys(int ID) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID) {
                    // A first entry that is zero or negative is left out of the count: [0, 5, 7]
                    // gives 2, [3, 5] gives 2, [0] gives 0, and no entries or a missing ID give 0.
                    return item.mEntrys.Count > 0 ? (item.mEntrys[0] > 0 ? item.mEntrys.Count : item.mEntrys.Count - 1) : 0L;
                }
            }
            return 0L;
        }
        public bool TestShow(int filterID, int entry, int layerNum, int treeID) {
            // Always false, whatever the arguments.
            return false;
        }
        /// <summary>
        /// Prüft ob das Modelobjekt im Filter ist
        /// Wird nach showObjs2d geprüft, dann nach boxcontour ob man alles angezeigt will
        /// Wenn es in der Filterliste gefunden wird, wer es angezeigt
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="typeNum"></param>
        /// <param name="layerNum"></param>
        /// <param name="treeID"></param>
        /// <returns></returns>
        public bool TestShow(View3D.XModel.MBaseObj obj, int typeNum, int layerNum, int treeID, NCTreeStructW tree) {
            // A hidden COLLECTORGROUP item that lists the object's tree ID hides it before any
            // other rule; a shown COLLECTORGROUP item restricts nothing here.
            DisplayFilterItem coll = GetDisplayFilterItem((int)DisplayFilterItem.FilterID.COLLECTORGROUP);

            if (coll != null && !coll.mShow && coll.mEntrys.Contains(treeID))
                return false;


            // layerNum -1 skips layers and storeys and uses the category test alone; any other
            // value below 11, negatives included, takes the layer branch, and 11 or more the
            // storey branch.
            if (layerNum != -1) {
                DisplayFilterItem items = GetDisplayFilterItem((int)DisplayFilterItem.FilterID.VIEW3DTREE);

                if (layerNum < 11) // 3D Objekten
                {
                    DisplayFilterItem layer = GetDisplayFilterItem((int)DisplayFilterItem.FilterID.LAYERNUMBER);
                    // Layer objects need a shown LAYERNUMBER item, otherwise nothing on a layer is
                    // visible.
                    if (layer == null || !layer.mShow)
                        return false;
                    // Types outside the listed numbers and not strictly between firstCollectorType
                    // and lastCollectorType only need their layer in LAYERNUMBER's entries and a
                    // pass of the category test.
                    if ((typeNum < 10120 || typeNum > 10150) && typeNum != 10003 && typeNum != 10002 && typeNum != 10506
                        && (typeNum <= View3D.XModel.MObjCollection.firstCollectorType || typeNum >= View3D.XModel.MObjCollection.lastCollectorType)) {
                        return layer.mEntrys.Contains(layerNum) && this.TestShow(obj, typeNum, treeID);
                    }

                    bool fondTyp = false;

                    // For lfaWallOneStory the parent one level up is asked for its children in the
                    // collector type range, and exactly one such child sets fondTyp; the lock
                    // keeps these node queries serialized for callers sharing the same tree.
                    if (tree != null && typeNum == (int)View3D.XModel.eObjTyp.lfaWallOneStory) {
                        lock (tree) {
                            int parentID = tree.NODE_GetParentID(treeID, 1);
                            longArrayW idArray = tree.NODE_GetClientIDs(parentID, View3D.XModel.MObjCollection.firstCollectorType, View3D.XModel.MObjCollection.lastCollectorType);
                            if (idArray.Count == 1)
                                fondTyp = true;

                        }

                        // In that case the layer number is not checked: the type alone must be in
                        // LAYERNUMBER's entries, and a transparent layer draws it as inactiveW.
                        if (fondTyp) {
                            // diese Typen werden in Filter angezeigt, auch wenn deren Elternknoten nicht zu Filter hinzugefügt
                            if (layer.mEntrys.Contains(typeNum)) {
                                if (layer.mTransparent)
                                    obj.mBoxTyp = eBoxTypes.inactiveW;
                                return true;
                            }
                            return false;
                        }
                    }

                    // LAYERNUMBER's entries are searched for both the layer number and the type
                    // number, so that list holds both kinds of values and the object needs both
                    // present.
                    foreach (int i in layer.mEntrys) {
                        if (i == layerNum && layer.mEntrys.Contains(typeNum)) {
                            // Layer Objekten
                            if (typeNum == (int)View3D.XModel.eObjTyp.lfaWallOneStory) {
                                if (layer.mTransparent) {
                                    obj.mBoxTyp = eBoxTypes.inactiveW;
                                }
                                return true;
                            } else if (layer.mShowContour && typeNum > View3D.XModel.MObjCollection.firstCollectorType && typeNum < View3D.XModel.MObjCollection.lastCollectorType) {
                                obj.mBoxTyp = eBoxTypes.box_wireframe;
                                return true;
                            } else if (items != null && items.mShow) {
                                // Items Objekten
                                foreach (int check in items.mEntrys) {
                                    // Other types fall back to a shown VIEW3DTREE item listing the
                                    // type; if none matches, the loop goes on and the method ends
                                    // in false.
                                    if (check == typeNum)
                                        return true;
                                }
                            }

                        }
                    }
                } else {
                    // Storey objects need a shown STOREYNUMBER item whose entries contain
                    // layerNum; unlike the layer branch, the type is not looked up in those
                    // entries.
                    DisplayFilterItem storeys = GetDisplayFilterItem((int)DisplayFilterItem.FilterID.STOREYNUMBER);
                    if (storeys == null || !storeys.mShow)
                        return false;
                    foreach (int i in storeys.mEntrys) {
                        if (i == layerNum) {
                            // Layer Objekten
                            if (typeNum == (int)View3D.XModel.eObjTyp.lfaWall2D) {
                                if (storeys.mTransparent) {
                                    obj.mBoxTyp = eBoxTypes.inactiveW;
                                }
                                return true;
                            } else if (storeys.mShowContour && typeNum >= (int)View3D.XModel.eObjTyp.lfaWall2D && typeNum < (int)View3D.XModel.eObjTyp.lfaWall2DLast) {
                                obj.mBoxTyp = eBoxTypes.box_wireframe;
                                return true;
                            } else if (items != null && items.mShow && items.mEntrys.Contains(typeNum)) {
                                // Items Objekten
                                return true;
                            }

                        }
                    }

                }
            } else
                return TestShow(obj, typeNum, treeID);

            return false;
        }

        // Diese Methode hier bedeutet: alles in der Kategorie anzeigen , egal ob in einem bestimmten Layer
        // weil in layernumber nur die Objekten angezeigt werden, die entweder in TreeElements oder Measurements angezeigt
        // werden sollen
        private bool TestShow(View3D.XModel.MBaseObj obj, int typeNum, int treeID) {
            // Scans shown items whose mID is below the value of LAYERNUMBER, so the result depends
            // on the numeric order of FilterID; the first such item in list order that lists
            // typeNum decides.
            foreach (DisplayFilterItem item in this) {
                if (item.mShow && item.mID < (int)DisplayFilterItem.FilterID.LAYERNUMBER) {
                    foreach (int i in item.mEntrys) {
                        if (i == typeNum) {
                            // wenn Material != null dann Oberfläche oder Volumen
                            if (obj.mMaterialItem < 0) {
                                obj.mBoxTyp = eBoxTypes.box_wireframe;
                            } else if (item.mTransparent && item.mID == (int)DisplayFilterItem.FilterID.MEASUREMENTS) {
                                if ((typeNum >= (int)View3D.XModel.eObjTyp.measureDist && typeNum <= (int)View3D.XModel.eObjTyp.measureAngle) || (typeNum == (int)View3D.XModel.eObjTyp.measureAreaVertex)) {
                                    obj.mBoxTyp = eBoxTypes.inactiveW;
                                }
                            }
                            // The object counts as shown even when its box type was left
                            // unchanged.
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sucht filter mit gegebenene ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DisplayFilterItem GetDisplayFilterItem(int ID) {
            // List.Find gives the first match or null, and callers treat null as a missing filter.
            return Find(x => x.mID == ID);
        }

        public bool Find(int ID) {
            return this.Any(x => x.mID == ID);
        }

        /// <summary>
        /// Only the first item with ID is checked for entry.
        /// </summary>
        public bool Find(int ID, int entry) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID)
                    return item.mEntrys.Contains(entry);
            }
            return false;
        }

        public bool IsEmpty(int ID) {
            // Because GetCntEntrys is used, a missing ID or an item whose only entry is 0 or
            // negative counts as empty.
            return GetCntEntrys(ID) <= 0;
        }

        public bool Remove(int ID) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID) {
                    // Returning right after the removal is needed, since continuing a foreach over
                    // a modified List throws InvalidOperationException; only the first item with
                    // ID is removed.
                    this.Remove(item);
                    return true;
                }
            }
            return false;
        }

        public bool Remove(int ID, int entry) {
            foreach (DisplayFilterItem item in this) {
                if (item.mID == ID) {
                    foreach (int i in item.mEntrys) {
                        if (i == entry) {
                            // The break leaves the inner foreach before it can notice the change;
                            // only the first equal entry is removed.
                            item.mEntrys.Remove(i);
                            break;
                        }
                    }
                    // An item left without entries is removed whole and true is returned, even if
                    // entry was never in it; an item that still has entries gives false and the
                    // scan moves on to further items with the same ID.
                    if (item.mEntrys.Count == 0) {
                        this.Remove(item);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Setzt das vollständiges Darstellungsmodus
        /// </summary>
        /// <param name="validIDs"></param>
        /// <param name="modelObjs"></param>
        /// <param name="inactive"></param>
        public void SetDisplaymode(longArrayW validIDs, View3D.XModel.MObjCollection modelObjs, eBoxTypes type, NCTreeStructW tree) {
            foreach (View3D.XModel.MBaseObj obj in modelObjs) {
                // && short-circuits, so an object whose tree ID is not in validIDs is hidden and
                // TestShow is not called, leaving mBoxTyp untouched; when both run, TestShow may
                // overwrite the box type Validate set.
                obj.mIsActiveToView = Validate(obj, validIDs, type) && TestShow(obj, obj.mFilterNumber, (int)obj.mWallLayerNumber, obj.mTreeID, tree);
            }
        }
        /// <summary>
        /// Setzt asynchrone den vollständiges Darstellungsmodus mit SetDisplaymode() zu
        /// </summary>
        /// <param name="validIDs"></param>
        /// <param name="modelObjs"></param>
        /// <param name="inactive"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<bool> SetDisplaymodeAsync(longArrayW validIDs, View3D.XModel.MObjCollection modelObjs, eBoxTypes type, NCTreeStructW tree) {
            List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task>();
            // With batches of 1500, 3200 objects give ranges starting at 0, 1500 and 3000, the
            // last one sized Count - i, which is 200.
            int batchSize = 1500;
            List<myList> chunks = new List<myList>();
            for (int i = 0; i < modelObjs.Count; i += batchSize) {
                int currentBatchSize = i + batchSize < modelObjs.Count ? batchSize : modelObjs.Count - i;
                chunks.Add(new myList(modelObjs.GetRange(i, currentBatchSize)));
            }

            foreach (myList chunk in chunks) {
                tasks.Add(chunk.StartAsync(this, validIDs, type, tree));
            }
            // The method completes once every batch task has finished and then returns true; an
            // empty collection yields no batches and returns true at once, and a failing batch
            // makes the await rethrow.
            await System.Threading.Tasks.Task.WhenAll(tasks.ToArray());
            return true;
        }

        private void SetDisplaymode(longArrayW validIDs, System.Collections.Generic.List<View3D.XModel.MBaseObj> modelObjs, eBoxTypes type, NCTreeStructW tree) {
            // Same per-object rule as the public SetDisplaymode, applied to a plain list of
            // objects.
            modelObjs.ForEach(o => o.mIsActiveToView = Validate(o, validIDs, type) && TestShow(o, o.mFilterNumber, (int)o.mWallLayerNumber, o.mTreeID, tree));
        }

        internal void SetDisplaymode(longArrayW validIDs, myList modelObjs, eBoxTypes type, NCTreeStructW tree) {
            // Same per-object rule, applied to a myList batch.
            modelObjs.ForEach(o => o.mIsActiveToView = Validate(o, validIDs, type) && TestShow(o, o.mFilterNumber, (int)o.mWallLayerNumber, o.mTreeID, tree));
        }

        /// <summary>
        /// überprüft ob das Objekt mit den gegebenen ID in der liste vorhanden ist
        /// </summary>
        /// <param name="OBJ"></param>
        /// <param name="validIDs"></param>
        /// <param name="inactive"></param>
        /// <returns></returns>
        public bool Validate(View3D.XModel.MBaseObj obj, longArrayW validIDs, eBoxTypes type) {
            // Each id's sign picks the action and its absolute value the tree ID: for validIDs [5,
            // -7], an object with tree ID 7 gets mBoxTyp = type, and one with tree ID 5 drawn
            // inactive or inactiveW is reset to nothing. The first match decides, and Math.Abs
            // throws OverflowException for int.MinValue.
            foreach (int id in validIDs.mArray) {
                if (obj.mTreeID == Math.Abs(id)) {
                    if (id < 0)
                        obj.mBoxTyp = type;
                    else if (obj.mBoxTyp == eBoxTypes.inactive || obj.mBoxTyp == eBoxTypes.inactiveW)
                        obj.mBoxTyp = eBoxTypes.nothing;
                    return true;
                }
            }

            // Without a match the object is rejected and its mBoxTyp stays as it was.
            return false;
        }
        #endregion
    }

}
