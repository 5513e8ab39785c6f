namespace Beaver.Commands.Generell
{
    /// <summary>
    /// Joint Elements Style Type Info Class
    /// </summary>
    public class StyleTypInfo
    {
        public int mStyleTyp;
        public int mCutTyp;

        public StyleTypInfo(int StyleTyp, int CutType)
        {
            mStyleTyp = StyleTyp;
            mCutTyp = CutType;
        }

        public StyleTypInfo()
        { }
    }
}
