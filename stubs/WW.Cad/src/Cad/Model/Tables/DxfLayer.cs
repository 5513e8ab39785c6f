// Stand-in for WW.Cad's DxfLayer: an entry of the LAYER table.
namespace WW.Cad.Model.Tables
{
    public class DxfLayer : DxfHandledObject
    {
        public string Name { get; set; }
        /// <summary>
        /// White (colour index 7) unless set.
        /// </summary>
        public Color Color { get; set; }
        /// <summary>
        /// False for a layer that is switched off (negative colour index in the file).
        /// </summary>
        public bool Enabled { get; set; }

        public DxfLayer(string name)
        {
            Name = name;
            Color = Color.CreateFromColorIndex(7);
            Enabled = true;
        }
    }
}
