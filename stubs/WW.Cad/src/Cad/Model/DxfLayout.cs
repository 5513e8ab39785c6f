// Stand-in for WW.Cad's DxfLayout: here only the model layout, whose entities are the model
// space entities of its model.
namespace WW.Cad.Model
{
    public class DxfLayout
    {
        private readonly DxfModel mModel;

        internal DxfLayout(DxfModel model)
        {
            mModel = model;
        }

        public DxfEntityCollection Entities { get { return mModel.Entities; } }
    }
}
