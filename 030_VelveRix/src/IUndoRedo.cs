/*
 * An undo-type enum, plus IUndoRedo methods that record undo entries from an original
 * NCTreeStructW and an undo tree, addressed by tree and part IDs and labelled with text.
 */
using BeaverDll.Common;
using MCppLink;

namespace VelveRix
{
    /// <summary>
    /// Null=0, Replace=1, Delete=2, Place=3 and on in order; the last nine names are aliases, e.g.
    /// ePartial and PARTIAL equal Partial and Add equals add, so converting a value to text may
    /// give either name.
    /// </summary>
    public enum eInterfaceUndoTyp
    { Null, Replace, Delete, Place, Basisobjekt, eInterfaceUndoTyp_None, UndoReplace, UndoCreate, newBaseObj, UNDO_FULL_OBJ, UNDO_DELETE_OBJ, UNDO_RECREATE_OBJ, ePARTIALTREE, eUNDO_STRUCTURE, UndoTyp_CHANGE, add, MemberMoveUndo, pos, Partial, eundo, actionDeleteObjekt, actionInsertObjekt, INSERTNODE, REPLACENODE, OBJECT_CHANGE, iutModify, HRB_WALL, iUTWholeModel, eInterfacePickObject, eInterfaceInsertPart, ittTreeAddCompare, eEdit, eSimpleReplaceTyp, eReplaceN_AddTyp, UNDO_INDIVIDUALTREE, IUT_BEFORE_DELETING, IUT_DELETED, cIUTEdit, changeTimbers, ePartial = Partial, eInterfaceUndoTyp_Replace = Replace, PARTIAL = Partial, eInterfaceUndoTyp_Place = Place, eInterfaceUndoTyp_Delete = Delete, IUT_MODIFYED = iutModify, Add = add }
    public interface IUndoRedo
    {

        bool AddUndoObj(NCTreeStructW originalTree, NCTreeStructW undoTree, eInterfaceUndoTyp typ, int undoTreeID, int partID, string undoText);

        /// <summary>
        /// Same parameters as the first AddUndoObj, plus an isLast flag.
        /// </summary>
        bool AddUndoObjNew(NCTreeStructW originalTree, NCTreeStructW undoTree, eInterfaceUndoTyp typ, int undoTreeID, int partID, string undoText, bool isLast);
        /// <summary>
        /// Takes intCollection lists of tree and part IDs in place of single ints.
        /// </summary>
        bool AddUndoObj(NCTreeStructW originalTree, NCTreeStructW undoTree, eInterfaceUndoTyp typ, intCollection undoTreeID, intCollection partID, string undoText);
        void CreateUndoObject(NCTreeStructW originalTree, eInterfaceUndoTyp typ);

        bool AddUndoPartialObj(NCTreeStructW undoTree, eInterfaceUndoTyp typ, int undoTreeID, int partID);
        bool AddUndoToBaseObj(string undoText);
    }
}
