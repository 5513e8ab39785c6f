namespace Beaver.Forms.Roof.Defaults
{
    public class DormersBaseParamCollection : System.Collections.CollectionBase
    {
        public DormersBaseParamCollection() { }

        public int Add(DormersBaseParam val) { return List.Add(val); }

        public int IndexOf(DormersBaseParam val) { return List.IndexOf(val); }

        public DormersBaseParam this[int i]
        {
            get { return (DormersBaseParam)(List[i]); }
            set { List[i] = value; }
        } 

    }

}
