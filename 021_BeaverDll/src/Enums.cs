using System;

namespace BeaverDll
{
    /// <summary>
    /// default(eViewTypes) is Free, not None, because None holds 15, so an unset field means a free
    /// view.
    /// </summary>
    public enum eViewTypes
    {
        Free = 0,
        XY = 1,
        XZ = 2,
        YZ = 3,
        XZ_Back = 4,
        YZ_Right = 5,
        XZ_Section = 6,
        wall=7,
        SingleComp=8,
        cut=9,
        Area=10,
        Multi=11,
        UserDef=12,
        ceiling=13,
        dormer=14,
        None=15,
    }

    public enum eBoxTypes //like in OpenGL
    {	nothing=0,
		box=1,
		box_and_arrow =2,
		box_and_side=3,
		box_surface=4,
		box_running_point=5,
		box_running_arrow=6,
		box_running_line=7,
		box_running_cross=8,
		box_wireframe=9,
		box_highlight=10,
		box_surface_strips=11,
		box_running_rectangle=12,
		box_group=13,
		box_running_triangle=14,
		/// <summary>
		/// Values from here on are implicit and continue after 14, so box_verge_line is 15 and
		/// box_grid is 20. A member inserted above shifts them all.
		/// </summary>
		box_verge_line,
		transparent,
        inactive,
        inactiveW,
        box_side_arrow,
        box_grid,
    }


    public enum eMeasureEdges
    {
        axis = 0,
        left = 1 ,
        right = 2 ,		
        /// <summary>
        /// 3 equals left (1) plus right (2), though the enum has no Flags attribute.
        /// </summary>
        left_and_rigt =3,
    }

    public enum eMeasureMoveType
    {
        orthogonal = 0,
        free = 1,
    }

    public enum eDisplayModes
    {
        nothing = 0,
        texture = 1,				// view Texture
	    wireframe= 2,				// view Wireframe	
        texture_and_edges = 3,      // test und edges
        hiddenline          = 4,    // hidden line
        texture_and_edges_transparent=5,// testure and edges transparent
        wireframe_and_texture=6,
        materialColor=7,            //table Color as texture
    }


    public enum eLineTypes //like in OpenGL
    {	solid = 0, //!< smooth line
		dotted = 1,  //!< dotted line		
	}

    public enum eFontSize
    {
        Normal=0,
        Big=1

    }

    public enum eButtonSize
    {
       Small=0,  //22x22
        Medium =1, //24x24
        Big = 2,   //48x48
        VeryBig =3,//62x62

    }

    public enum eMBAType
    {
        invalid = -1,
        eLines = 0,
        vicado =1,
    }

    public enum eMaesureTextTypes
    {
        Architecture_mm=0,
        Architecture_10tel_mm =1,
        Decimal=2,

    }

    public enum eBorderThickness { 
        Thick=0,
        Medium=1,
        Thin=2,
    }
}
