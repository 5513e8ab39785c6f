/*
 * Enums for UI choices, declared in two namespaces.
 */
namespace SeldeNia.HRBDefaults
{
    public enum eAperPlacard { nothing, left_inside, right_inside, left_outside, right_outside,
                               left_inside_shot, right_inside_shot, left_outside_shot,  right_outside_shot,
                               /// <summary>
                               /// none is an alias of nothing, so both hold zero and compare equal.
                               /// </summary>
                               none = nothing
 };

    public enum eApertureOpenForm { rectangle, triangleTop, triangleRight, triangleBottom, triangleLeft, arcTop, arcRight, arcBottom, arcLeft  };
}

namespace SeldeNia.HRBForms.Walls
{

    /// <summary>
    /// Values start at one, so default(eAdjustType), which is zero, matches no named member.
    /// </summary>
    public enum eAdjustType { allWalls = 1, singelwall = 2, selectRoof = 3 };
}
