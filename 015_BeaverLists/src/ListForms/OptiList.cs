using BeaverLists.CommonList;
using BeaverLists.Starting;

namespace BeaverLists.ListForms
{
    /// <summary>
    /// The list of the optimisation result: the timber list's grid, filled by the optimizer from
    /// the carpenter list it was given. Without an optimizer the list stays empty.
    /// </summary>
    public class OptiList : TheList
    {
        private OptimizeManager mOptiMan;

        public OptiList(ListMDI parent, ListProjekt theProject, eListTypes typ, OptimizeManager opti)
            : base(parent, theProject, opti, typ)
        {
            mOptiMan = opti;
        }

        /// <summary>
        /// Loads the tables as the timber list does, then lets the optimizer fill the grid. The list
        /// counts as loaded when the optimisation worked.
        /// </summary>
        protected override void GetDataTables()
        {
            base.GetDataTables();
            if (mOptiMan != null && MyGrids != null && MyGrids.Length > 0)
            {
                mbLoadisFinished = mOptiMan.BeginnOptimizationProcess87(MyGrids[0]);
            }
        }
    }
}
