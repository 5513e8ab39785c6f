/*
 * These byte constants fall into numbering runs that each restart at zero, so one value appears
 * under several names (MULTI_WALL, WIND and EDIT_POLYGON are all 0), and a constant only has
 * meaning inside its run. The private constructor keeps the class from being instantiated.
 */
namespace SeldeNia.HrbButtons
{
	public class BtnTools
	{
		public const byte MULTI_WALL = 0;
		public const byte WALL_TO_ROOF = 1;
		public const byte SWAP_WALL = 2;
		public const byte EDIT_WALLTYPE = 3;
		public const byte LAYER_DEF = 4;
		public const byte LAYER_DEF_EDIT = 5;
		public const byte DEF_CORNER_SYS = 6;
		public const byte LAYER_IM_EXP_LAYER = 7;
		public const byte CORNER_IM_EXP = 8;
		public const byte WALL_TO_STATICWALL = 9;
		public const byte SAVE_WALL_TO_DEFINITON = 10;
		public const byte WIND = 0;
		public const byte DOOR = 1;
		public const byte CRE_PARTITION = 2;
		public const byte DEL_PARTITION = 3;
		public const byte CRE_CONN = 4;
		public const byte DEL_APERTURE = 5;
        public const byte EDIT_POLYGON = 0;

        public const byte WORKING = 1;
        public const byte PACKET = 2;

        public const byte WALL_BTN = 0;
        public const byte ELEM_BTN = 1;
        public const byte WORK_BTN = 2;

		private BtnTools()
		{ }
	}
}
