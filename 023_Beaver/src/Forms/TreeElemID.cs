namespace Beaver.Forms
{
    /// <summary>
    /// Tree element codes that the storey dialog filters by. Their numbers are not part of this
    /// code base, so they are numbered below zero: no node of a real project matches them.
    /// </summary>
    public static class TreeElemID
    {
        public const int storey = -1;
        public const int buildsection = -2;
        public const int prPhysWall = -3;
        public const int foundation = -4;
    }
}
