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
        /// <summary>
        /// View types of the drawings and multi views whose numbers are not part of this code
        /// base: numbered below zero, so no stored view matches them by chance.
        /// </summary>
        DetailElevation=-1,
        DetailPlan=-2,
        PartLayout=-3,
        ErectingPlan=-4,
        BriefPlan=-5,
        View3D_Bottom=-6,
        View3D_Roof=-7,
        View3D_Floor=-8,
        ViewSolidModelWithModus_MBB=-9,
        ViewRoofTechTemplate=-10,
        ViewSpecificComponents=-11,
        ViewComponentDisplayComp=-12,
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
        /// <summary>
        /// Box types of window objects and position stamps whose numbers are not part of this
        /// code base: numbered below zero, so no box has them.
        /// </summary>
        BOX_WINDOW_TYP = -1,
        BOX_WINDOW_GLASS_TYP = -2,
        mBoxModelAsPosStamp = -3,
        mBoxModelAsPosMark = -4,
        /// <summary>
        /// Box types of the roof dialogs' previews (roof faces, roof lights, new and plainly shown
        /// parts), numbered below zero as above.
        /// </summary>
        eTrendControlPoint = -5,
        NEW_ADDED = -6,
        Dach = -7,
        RoofLight = -8,
        eBT_SimpleDisplay = -9,
        /// <summary>
        /// The macro command's preview box of a placed part, numbered below zero as above.
        /// </summary>
        mboxRoot = -10,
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
        /// <summary>
        /// What the moving commands move; these numbers are not part of this code base, so they lie
        /// below zero.
        /// </summary>
        OnePoint = -1,
        OnePoint_Object = -2,
        Text = -3,
        obj2D = -4,
        MMT_WALL = -5,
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
       allway=-1, //16x16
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
