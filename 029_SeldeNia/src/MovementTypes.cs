namespace SeldeNia
{
    /// <summary>
    /// Kinds of a node movement (NODE_MovementAdd): 1 moves (translation), 2 spins, as the connection system numbers them. Scaling is not numbered in this code base: below zero.
    /// </summary>
    public enum MovementTypes
    {
        eMDisorgTrans = 1,
        eMScale = -1,
    }
}
