namespace Beaver.Forms
{
    /// <summary>
    /// Parameters of a plate node. Their item numbers are not part of this code base, so they are
    /// numbered below zero: the tree gives 0 for them.
    /// </summary>
    public enum ePlateParameter
    {
        p_c_w2d = -1,
    }
}
