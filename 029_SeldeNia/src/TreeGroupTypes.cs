namespace SeldeNia
{
    /// <summary>
    /// Machine number ranges of the project tree's groups (plans, sections, plates and segments). The numbers are not part of this code base, so they are numbered below zero: no node of a real project matches them.
    /// </summary>
    public enum TreeGroupTypes
    {
        NODE_PlanTyp = -1,
        NODE_SectTyp = -2,
        NODE_PlateTyp = -3,
        NODE_RecSegTyp = -4,
        NODE_dgXRayerTyp = -5,
    }
}
