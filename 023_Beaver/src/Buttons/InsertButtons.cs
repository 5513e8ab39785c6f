/*
 * Defines groups of integer index constants, one group per MultiBase subclass, plus static helpers
 * that join localized strings into multi-line tooltip text. It also defines two HowBase toolbars
 * for roof tools. Each builds DotNetBar ButtonItems in its constructor, with icons from embedded
 * resources scaled to the project's button size, a tooltip and a click handler, and adds them to
 * the parent's how-toolbar. Every click handler unchecks all items, checks the clicked one, then
 * clears the parent's command list and adds one new command, so exactly that command remains. Some
 * buttons are added only when the parent's sound checks for particular numbers succeed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DevComponents.DotNetBar;
using BeaverRes;
using Beaver.Commands;


namespace Beaver.Buttons
{
	

	/// <summary>
	/// MultiInsert
	/// </summary>
	public class MultiInsert : MultiBase
	{
		#region CONSTANTS
		/// <summary>
		/// Indices run from 0 to 13 with no gaps or repeats.
		/// </summary>
		public const int INS_TIMBER					= 0;
		public const int INS_STEEL					= 1;
		public const int INS_MATERIAL				= 2;
		public const int INS_BOHRING				= 3;
		public const int INS_PROPERTIES				= 4;
		public const int INS_WALL					= 5;
		public const int INS_RAFTER					= 6;
		public const int INS_HIP_VALLEY				= 7;
		public const int INS_COLLAR					= 8;
		public const int INS_VALLEYBOARD			= 9;
		public const int INS_JOIST_CEILING			= 10;
		public const int INS_FREE_JOIST_CEILING		= 11;
		public const int RAFTER_MOVE_Z				= 12;
		public const int TIM_CON_SYS				= 13;
		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="parent">Parentspezifiziertes Fenster</param>
		public MultiInsert( MDIParent parent ): base( parent )
		{}
	}

	/// <summary>
	/// Klasse MultiCopy
	/// </summary>
	public class MultiCopy : MultiBase
	{
		/// <summary>
		/// Constants are scoped to their class, so MOVE is 3 here, 2 in MultiDimLine and 1 in
		/// MultiText; always qualify them with the class name.
		/// </summary>
		public const int COPY_GLOBAL				= 0;
		public const int COPY_PLANE					= 1;
		public const int COLLISION					= 2;
		public const int MOVE						= 3;
		public const int MOVEOBJ2D					= 4;

		public MultiCopy( MDIParent parent ): base( parent ) {}
	}

	/// <summary>
	/// MultiView
	/// </summary>
	public class MultiView : MultiBase
	{
		public const int TOP						= 0;
		public const int FROM_FRONT					= 1;
		public const int FROM_LEFT					= 2;
		/// <summary>
		/// The leading underscore is needed because a C# identifier cannot start with a digit.
		/// </summary>
		public const int _3DVIEW					= 3;
		public const int PERSPECTIVE				= 4;
		public const int FROM_BACK					= 5;
		public const int FROM_RIGHT					= 6;

		public MultiView( MDIParent parent ): base( parent ) {}
	}


	/// <summary>
	/// Klasse MultiRoof
	/// </summary>
	public class MultiRoof : MultiBase
	{
		public const int ROOF_ASS					= 0;
		/// <summary>
		/// CHANGE_PROFILE (1) is also passed to CmdChangeRoofTyp in HowChangeRoofSection, so
		/// changing its value changes what that command receives.
		/// </summary>
		public const int CHANGE_PROFILE				= 1;
		public const int MERGE_ROOF					= 2;
		public const int TILE_GRID					= 3;
		public const int NEW_EAVESPT				= 4;
		public const int MAIN_ROOF					= 5;
		public const int VERGE_ROOF					= 6;
		public const int EX_ROOF					= 7;
		public const int HIP_ROOF					= 8;
		public const int EDIT_REFLINE				= 9;

		public MultiRoof( MDIParent parent ): base( parent ) {}
	}
	
	/// <summary>
	/// MultiTrimmer
	/// </summary>
	public class MultiTrimmer : MultiBase
	{
		public const int DORMER_WINDOW				= 0;
		public const int CHIMNEY						= 1;
		public const int TRIMMER						= 2;

		public MultiTrimmer( MDIParent parent ): base( parent ) {}
	}

	/// <summary>
	/// MultiDormer
	/// </summary>
	public class MultiDormer : MultiBase
	{
		public const int HIP_DORMER					= 0;
		public const int SADDLE_DORMER				= 1;
		public const int TRIANGLE_DORMER				= 2;
		public const int SHED_DORMER					= 3;
		public const int TRAPEZOID_DORMER				= 4;
		public const int ROUND_DORMER					= 5;
		public const int BATWING_DORMER				= 6;
		public const int CHANGE_DORMER				= 7;

		public MultiDormer( MDIParent parent ): base( parent ) {}
	}
	
	/// <summary>
	/// MultiDelete
	/// </summary>
	public class MultiDelete : MultiBase
	{
		/// <summary>
		/// Delete modes run from 0 to 15 without gaps.
		/// </summary>
		public const int DELETE_SINGEL_OR_MULTI		= 0;
		public const int DELETE_RAFTER				= 1;
		public const int DELETE_COLLARBEAM			= 2;
		public const int DELETE_WALLS				= 3;
		public const int DELETE_AUXILIARYLINES		= 4;
		public const int DELETE_TIM_CON_SYS			= 5;
		public const int DELETE_ROOF_AREA			= 6;
		public const int DELETE_CHIMNEY				= 7;
		public const int DELETE_DORMER				= 8;
		public const int DELETE_ROOF_LIGHT			= 9;
		public const int DELETE_ROOF_APERTURE		= 10;
		public const int DELETE_CORNICE				= 11;
		public const int DELETE_CLADDING				= 12;
		public const int DELETE_RUNNING_PARTITION		= 13;
		public const int DELETE_RAFTER_DOUBLER		= 14;
		public const int DELETE_PURLIN_CONSTRUCTION	= 15;

		public MultiDelete( MDIParent parent ): base( parent ) {}
	}

	/// <summary>
	/// MultiDimLine
	/// </summary>
	public class MultiDimLine : MultiBase
	{
		public const int SINGLE						= 0;
		public const int MULTI						= 1;
		public const int MOVE						= 2;
		public const int AUTO						= 3;

		public MultiDimLine( MDIParent parent ): base( parent )
		{
			
		}


		/// <summary>
		/// Tooltips_DimLine
		/// </summary>
		public static string Tooltips_DimLine( MDIParent parent )
		{
			// Two of the four lines come from typed fields of the string manager and two from key
			// lookups.
			StringManager SM = parent.StrMan;
			char n = '\n';

			// The pieces are joined with '\n' between them and no trailing newline, so four
			// strings A, B, C, D give "A\nB\nC\nD", a four-line tooltip.
			return SM.sel.Einz_Mass + n + SM.sel.Mehrf_Mass + n + SM.FindStringByKey("MaszLinie-Versch")
				+ n + SM.FindStringByKey("Displacement");
		}
		/*** ENDE Tooltips_DimLine ***/
	}

	/// <summary>
	/// Klasse MultiText
	/// </summary>
	public class MultiText : MultiBase
	{
		public const int TEXT							= 0;
		public const int MOVE							= 1;

		public MultiText( MDIParent parent ): base( parent )
		{
			
		}


		public static string Tooltips_Text( MDIParent parent )
		{
			StringManager SM = parent.StrMan;
			char n = '\n';

			// The same pattern as Tooltips_DimLine: four looked-up strings joined by '\n' into
			// four lines.
			return SM.FindStringByKey("Free-Text") + n + SM.FindStringByKey("Txt-Versch")
				+ n + SM.FindStringByKey("PosMarkMove") + n + SM.FindStringByKey("PosMarkDel");
		}
		/*** ENDE Tooltips_Text ***/
	}

	/// <summary>
	/// MultiSingleView
	/// </summary>
	public class MultiSingleView : MultiBase
	{
		public const int WALLVIEW					= 0;
		public const int SINGLECOMPVIEW_3D			= 1;
		public const int SINGLECOMPVIEW_2D			= 2;

		public MultiSingleView( MDIParent parent ): base( parent )
		{}

		public static string Tooltips_SingleView( MDIParent parent )
		{
			StringManager SM = parent.StrMan;
			char n = '\n';

			// Mixes three typed string fields with three key lookups, giving six lines separated
			// by '\n'.
			return SM.genRL.Ansicht_Wand + n + SM.com.Zeig_BauT + n + SM.com.BauT_Zei_Erst +
				n + SM.FindStringByKey("Profilzeichnung") +  n + SM.FindStringByKey("WallViewAll") + n + SM.FindStringByKey("WallViewSel");
		}
	}

	/// <summary>
	/// HowChangeRoofSection
	/// </summary>
	public class HowChangeRoofSection : HowBase
	{
		/// <summary>
		/// In C# the base constructor runs before this body, so whatever HowBase sets up from
		/// parent exists when InitializeButton runs.
		/// </summary>
		public HowChangeRoofSection( MDIParent parent ): base( parent )
		{
			// InitializeButton ends by calling ChangeRoofSection_Click with howToolbar.Items[0] as
			// sender, which checks that item and makes CmdChangeRoofSection with argument 1 the
			// active command; the handler casts the sender, so that item must be a ButtonItem.
			InitializeButton();
		}

		/// <summary>
		/// InitializeButton
		/// </summary>
		private void InitializeButton()
		{
			// These two buttons are always added; a third, chRoofTyp, is created only when the
			// sound check succeeds.
			ButtonItem chRoofSec = new ButtonItem();
			ButtonItem modRoofSec = new ButtonItem();

			//
			// Texte belegen
			//
			chRoofSec.Text = chRoofSec.Name = mMdiParent.menuItemProfileChange.Text;
			// Text and Name get the same string; the first button takes its text from an existing
			// menu item, so both stay worded alike.
			modRoofSec.Text = modRoofSec.Name = mMdiParent.StrMan.FindStringByKey("ModifyRoof");

			//
			// Images belegen
			//
			chRoofSec.Image = new Bitmap( new Bitmap( typeof( Beaver.MDIParent ),
				"Images.Roof.AlterProfile.ico" ), mMdiParent.mProject.defaultValues.ButtonSize );
			// The inner Bitmap loads an embedded resource located relative to the MDIParent type;
			// the outer Bitmap(Image, Size) constructor makes a scaled copy at ButtonSize.
			modRoofSec.Image = new Bitmap( new Bitmap( typeof( Beaver.MDIParent ),
				"Images.Roof.AlterProfile2.ico" ), mMdiParent.mProject.defaultValues.ButtonSize );
			// Image, ImageFixedSize and Size all use the same ButtonSize, so icon and button
			// match.
			chRoofSec.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
			modRoofSec.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
			chRoofSec.Size = mMdiParent.mProject.defaultValues.ButtonSize;
			modRoofSec.Size = mMdiParent.mProject.defaultValues.ButtonSize;


			//
			// SuperTooltips belegen
			//
			mMdiParent.sTooltip.SetSuperTooltip( chRoofSec, new SuperTooltipInfo( chRoofSec.Text, "", "",
				null, null, DevComponents.DotNetBar.eTooltipColor.System ) );
			// The tooltip header is the button text, and the body and footer are empty strings.
			mMdiParent.sTooltip.SetSuperTooltip( modRoofSec, new SuperTooltipInfo( modRoofSec.Text, "", "",
				null, null, DevComponents.DotNetBar.eTooltipColor.System ) );

			//
			// bei Click Methode aufrufen
			//
			chRoofSec.Click += new System.EventHandler( ChangeRoofSection_Click );
			modRoofSec.Click += new System.EventHandler( ModifyRoofSection_Click );

			//
			// ButtonItems zu RefTree ToolBar hinzufügen
			//
			bool isSound = mMdiParent.mSounder.IsSoundAvailable( 7000 );
			// Across this file the first flag is true only for the first button added, and the
			// second is true only for the last one. Here modRoofSec passes !isSound, so it is last
			// exactly when no chRoofTyp button follows.
			mMdiParent.addToHowBar( chRoofSec, true, false );
			mMdiParent.addToHowBar( modRoofSec, false, !isSound );

			//
			// sind die Sound-DLL's für die Dachdeckung vorhanden
			//
			if ( isSound )
			{
				// This third button exists only when IsSoundAvailable(7000) returned true; it then
				// takes the closing flag instead of modRoofSec.
				ButtonItem chRoofTyp = new ButtonItem();

				//
				// Texte belegen
				//
				chRoofTyp.Text = chRoofTyp.Name = mMdiParent.StrMan.FindStringByKey("DachFlTyp");

				//
				// Images belegen
				//
				chRoofTyp.Image = new Bitmap( new Bitmap( typeof( Beaver.MDIParent ),
					"Images.Roof.ChangeRoofTyp.ico" ), mMdiParent.mProject.defaultValues.ButtonSize );
				chRoofTyp.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
				chRoofTyp.Size = mMdiParent.mProject.defaultValues.ButtonSize;


				//
				// SuperTooltips belegen
				//
				mMdiParent.sTooltip.SetSuperTooltip( chRoofTyp, new SuperTooltipInfo( chRoofTyp.Text, "", "",
					null, null, DevComponents.DotNetBar.eTooltipColor.System ) );
				
				//
				// bei Click Methode aufrufen
				//
				chRoofTyp.Click += new System.EventHandler( ChangeRoofTyp_Click );

				//
				// ButtonItems zu RefTree ToolBar hinzufügen
				//
				mMdiParent.addToHowBar( chRoofTyp, false, true );
			}
		
			//
			// InitialCheckzustand setzen
			//
			ChangeRoofSection_Click( mMdiParent.howToolbar.Items[0], null );
		}

		/// <summary>
		/// ChangeRoofSection_Click
		/// </summary>
		private void ChangeRoofSection_Click( object sender, System.EventArgs e)
		{
			// uncheckAll followed by checking the sender leaves exactly one item checked. The
			// sender is cast to ButtonItem, so the handler only works for ButtonItem senders.
			uncheckAll();

			((ButtonItem)sender).Checked = true;

			// Clear comes before Add so the list ends up holding only this command and no tool
			// from an earlier click stays active.
			mMdiParent.mCommands.Clear();
			// The only difference from ModifyRoofSection_Click is the last argument, 1 here and 3
			// there.
			mMdiParent.mCommands.Add( new CmdChangeRoofSection( mMdiParent,
				mMdiParent.NcTree, 1 ) );	
		}

		/// <summary>
		/// ModifyRoofSection_Click
		/// </summary>
		private void ModifyRoofSection_Click( object sender, System.EventArgs e)
		{
			uncheckAll();

			((ButtonItem)sender).Checked = true;

			mMdiParent.mCommands.Clear();
			// Same command type as ChangeRoofSection_Click, built with 3 as its last argument.
			mMdiParent.mCommands.Add( new CmdChangeRoofSection(
				mMdiParent, mMdiParent.NcTree,
				3) );
		}

		/// <summary>
		/// ChangeRoofTyp_Click
		/// </summary>
		private void ChangeRoofTyp_Click( object sender, System.EventArgs e)
		{
			uncheckAll();

			((ButtonItem)sender).Checked = true;
	
			mMdiParent.mCommands.Clear();
			// Passes MultiRoof.CHANGE_PROFILE, which is 1, as the second argument.
			mMdiParent.mCommands.Add( new CmdChangeRoofTyp( mMdiParent, MultiRoof.CHANGE_PROFILE ) );
		}
	}


	/// <summary>
	/// HowConflateRoofs
	/// </summary>
	public class HowConflateRoofs : HowBase
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="parent">Parentspezifiziertes Fenster</param>
		public HowConflateRoofs( MDIParent parent ): base( parent )
		{
			// All four buttons are built and wired here, but how many reach the toolbar depends on
			// the sound checks in InitializeButton.
			InitializeButton();
		}

		/// <summary>
		/// InitializeButton
		/// </summary>
		private void InitializeButton()
		{
			// All four items always get text, icon, tooltip and handler, even when only cofRoofs
			// is later added to the toolbar.
			ButtonItem cofRoofs = new ButtonItem();
			ButtonItem trimRoofSurfaceEdge = new ButtonItem();
			ButtonItem trimRoofSurfaceSubEdge = new ButtonItem();
			ButtonItem cofRoofSurface = new ButtonItem();

			//
			// Texte belegen
			//
			cofRoofs.Text = cofRoofs.Name = mMdiParent.menuItemRoofConflate.Text;
			trimRoofSurfaceEdge.Text = trimRoofSurfaceEdge.Name = mMdiParent.StrMan.FindStringByKey("TrimRoofEdge");
			trimRoofSurfaceSubEdge.Text = trimRoofSurfaceSubEdge.Name = mMdiParent.StrMan.FindStringByKey("TrimRoofSubEdge");
			cofRoofSurface.Text = cofRoofSurface.Name = mMdiParent.StrMan.FindStringByKey("TrimRoofSurface");

			//
			// Images belegen
			//
			cofRoofs.Image = new Bitmap( new Bitmap( typeof( Beaver.MDIParent ),
				"Images.Roof.MergeRoof.ico" ), mMdiParent.mProject.defaultValues.ButtonSize );
			trimRoofSurfaceEdge.Image = new Bitmap( new Bitmap( typeof( Beaver.MDIParent ),
				"Images.Roof.TrimRoofEdge.ico" ), mMdiParent.mProject.defaultValues.ButtonSize );
			trimRoofSurfaceSubEdge.Image = new Bitmap( new Bitmap( typeof( Beaver.MDIParent ),
				"Images.Roof.TrimRoofSubEdge.ico" ), mMdiParent.mProject.defaultValues.ButtonSize );
			cofRoofSurface.Image = new Bitmap( new Bitmap( typeof( Beaver.MDIParent ),
				"Images.Roof.TrimRoofSurface.ico" ), mMdiParent.mProject.defaultValues.ButtonSize );
			// The chained assignment stores ButtonSize in ImageFixedSize first and then assigns
			// that same value to Size.
			cofRoofs.Size = cofRoofs.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
			trimRoofSurfaceEdge.Size = trimRoofSurfaceEdge.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
			trimRoofSurfaceSubEdge.Size = trimRoofSurfaceSubEdge.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
			cofRoofSurface.Size = cofRoofSurface.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;

			//
			// SuperTooltips belegen
			//
			mMdiParent.sTooltip.SetSuperTooltip( cofRoofs, new SuperTooltipInfo( cofRoofs.Text, "", "",
				null, null, DevComponents.DotNetBar.eTooltipColor.System ) );
			mMdiParent.sTooltip.SetSuperTooltip( trimRoofSurfaceEdge, new SuperTooltipInfo( trimRoofSurfaceEdge.Text, "", "",
				null, null, DevComponents.DotNetBar.eTooltipColor.System ) );
			mMdiParent.sTooltip.SetSuperTooltip( trimRoofSurfaceSubEdge, new SuperTooltipInfo( trimRoofSurfaceSubEdge.Text, "", "",
				null, null, DevComponents.DotNetBar.eTooltipColor.System ) );
			mMdiParent.sTooltip.SetSuperTooltip( cofRoofSurface, new SuperTooltipInfo( cofRoofSurface.Text, "", "",
				null, null, DevComponents.DotNetBar.eTooltipColor.System ) );

			//
			// bei Click Methode aufrufen
			//
			cofRoofs.Click += new System.EventHandler( ConflateRoofs_Click );
			trimRoofSurfaceEdge.Click += new System.EventHandler( TrimRoofSurfaceEdge_Click );
			trimRoofSurfaceSubEdge.Click += new System.EventHandler( TrimRoofSurfaceSubEdge_Click );
			cofRoofSurface.Click += new System.EventHandler( ConflateRoofSurface_Click );

			//
			// ButtonItems zu RefTree ToolBar hinzufügen
			//
			if ( !mMdiParent.mSounder.IsSoundAvailable( 7000 ) &&
				!mMdiParent.mSounder.IsSoundAvailable( 7020 ) &&
				!mMdiParent.mSounder.IsSoundAvailable( 7005 ) )
			{
				// When none of the three numbers is available, cofRoofs is the only button, so it
				// is both first and last and gets true for both flags.
				mMdiParent.addToHowBar( cofRoofs , true, true);
			}
			else
			{
				// If any one check succeeds, all four are added: the first with (true, false), the
				// two middle ones with (false, false) and the last with (false, true).
				mMdiParent.addToHowBar( cofRoofs , true, false);
				mMdiParent.addToHowBar( trimRoofSurfaceEdge, false, false );
				mMdiParent.addToHowBar( trimRoofSurfaceSubEdge, false, false );
				mMdiParent.addToHowBar( cofRoofSurface, false, true );
			}
		}

		/// <summary>
		/// ConflateRoofs_Click
		/// </summary>
		private void ConflateRoofs_Click( object sender, System.EventArgs e)
		{
			uncheckAll();

			((ButtonItem)sender).Checked = true;
			
			mMdiParent.mCommands.Clear();
			// The command comes from the Components namespace and is built with 1 as its second
			// argument.
			mMdiParent.mCommands.Add( new Beaver.Commands.Components.CmdConflateRoofs( mMdiParent, 1 ) );
		}

		/// <summary>
		/// TrimRoofSurfaceEdge_Click
		/// </summary>
		private void TrimRoofSurfaceEdge_Click( object sender, System.EventArgs e)
		{
			uncheckAll();

			((ButtonItem)sender).Checked = true;
			
			mMdiParent.mCommands.Clear();
			// The only difference from TrimRoofSurfaceSubEdge_Click is the false passed to
			// CmdTrimRoofSurface.
			mMdiParent.mCommands.Add( new Beaver.Commands.Roofs.CmdTrimRoofSurface( mMdiParent, false ) );
		}

		/// <summary>
		/// TrimRoofSurfaceSubEdge_Click
		/// </summary>
		private void TrimRoofSurfaceSubEdge_Click( object sender, System.EventArgs e)
		{
			uncheckAll();

			((ButtonItem)sender).Checked = true;
			
			mMdiParent.mCommands.Clear();
			// Same command as TrimRoofSurfaceEdge_Click, built with true.
			mMdiParent.mCommands.Add( new Beaver.Commands.Roofs.CmdTrimRoofSurface( mMdiParent, true ) );
		}

		/// <summary>
		/// ConflateRoofSurface_Click
		/// </summary>
		private void ConflateRoofSurface_Click( object sender, System.EventArgs e)
		{
			uncheckAll();

			((ButtonItem)sender).Checked = true;
			
			mMdiParent.mCommands.Clear();
			// CmdConflateRoofSurfaceIntern takes only the parent, so unlike the other handlers
			// here it gets no mode argument.
			mMdiParent.mCommands.Add( new Beaver.Commands.Roofs.CmdConflateRoofSurfaceIntern( mMdiParent ) );
		}
	}
}
