namespace Beaver.Commands
{
    /// <summary>
    /// Filternummern der Pick-Auswahl. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum ePickFilters
    {
        pickItem_SelectionBox = -1013,
        pickItem_SelectionRect = -1012,
        pickItem_Node_matCore = -1011,
        pickItem_Node_matWWall = -1010,
        pickItem_Node_matWWallCore = -1009,
        pickItem_Node_matID_mat = -1008,
        pickItem_Mat_Form_Platten = -1007,
        pickItem_Matl_matExp = -1006,
        pickItem_Matl_matGks = -1005,
        pickItem_Matl_matRigit = -1004,
        pickItem_Matl_matSte = -1003,
        pickItem_Matl_matStep = -1002,
        pickItem_Matl_matSw = -1001
    }
}
