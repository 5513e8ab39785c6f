namespace Beaver.Forms.Components
{
    /// <summary>
    /// Item numbers of a component's parameters in the tree: length, width and height, as the
    /// dialogs read them with NODE_ParameterGet(id, 0), (id, 1) and (id, 2).
    /// </summary>
    public static class eNCParam
    {
        public const int NUM_L = 0;
        public const int NUM_B = 1;
        public const int NUM_C = 2;
    }
}
