/*
 * Declares a delegate type for methods that take no arguments and return nothing.
 */
namespace SeldeNia.HRBForms {
    public delegate void DoRefreshHandler();
}
