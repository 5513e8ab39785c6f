namespace SeldeNia
{
    /// <summary>
    /// Kinds of a macro's movement (NODE_MovementAdd): 1 moves to a position, 2 rotates, as the connection system numbers them.
    /// </summary>
    public enum makroOrientation
    {
        Position = 1,
        Rotation = 2,
    }
}
