namespace TimberConnectionSystem.ConnectSys
{
    /// <summary>
    /// Types of a node movement, as NODE_MovementAdd takes them.
    /// </summary>
    enum ePMTypes
    {
        ePM_Move = 1,
        ePM_Spin = 2
    }
}
