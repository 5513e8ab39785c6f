/*
 * Serves localized texts from the embedded resource set "BeaverRes.Strings" through one static
 * ResourceManager that all instances share. Constructing a StringManager creates that manager on
 * first use and then builds nine group objects. Each group keeps a reference back to the instance
 * and exposes read-only properties, and each property maps to one fixed resource key. Every
 * property read calls the instance's GetString, which does a fresh lookup in the current UI
 * culture, so no text is cached anywhere. GetString and FindStringByKey fall back to the key or to
 * "", while the static FindString returns the raw lookup result and needs an instance to have been
 * constructed first.
 */
namespace BeaverRes
{
	/// <summary>
	/// Callers reach a text through a chain: a group field, then a property, which ends in a
	/// GetString call on this instance. The public group fields and the instance methods both read
	/// the static manager, so every instance returns the same text for the same key and culture.
	/// </summary>
	public class StringManager
	{
		/// <summary>
		/// Creates the shared ResourceManager only if no earlier instance has done so, then builds
		/// every group with this instance as its lookup target. The groups only store the
		/// reference, so construction performs no lookup and does not fail on missing keys. A
		/// missing resource set first shows up on a property read, where GetString turns the
		/// exception into "".
		/// </summary>
		public StringManager() 
		{
			// The null check makes every later instance reuse the first manager, so instances
			// never hold separate resource sets.
			if( mResMan == null)
				mResMan = new System.Resources.ResourceManager("BeaverRes.Strings", GetType().Assembly);

			// Each group receives this instance rather than the ResourceManager. Every text
			// therefore goes through the fallback rules in GetString: the key when an entry is
			// missing, and "" on an exception.
			roof    = new Roof(this);
			com     = new Command(this);
			genRL   = new GenRL(this);
			sel     = new Select(this);
			msgs    = new MSGs(this);
			err     = new Err(this);
			tTip    = new TTip(this);
			keeCom  = new KeeCom(this);
			// By this point all nine public group fields are non-null. The group constructors only
			// assign a field, so none of them can throw partway through.
			proj    = new Project(this);
		}

		/// <summary>
		/// Static and shared. It is assigned by the first constructor call and read by GetString,
		/// FindStringByKey and FindString. Until a StringManager has been constructed it is null,
		/// and the static FindString then throws a NullReferenceException.
		/// </summary>
		private static System.Resources.ResourceManager mResMan;

		/// <summary>
		/// One read-only property per resource key. Each getter calls GetString again, so the
		/// result follows whatever UI culture is current at the moment of the read. Hyphens in keys
		/// become underscores in property names because a hyphen cannot appear in a C# identifier.
		/// A key that starts with a digit gets a leading underscore for the same reason.
		/// </summary>
		public class Command
		{
			/// <summary>
			/// Stores the owner without checking it. A null argument is accepted here, but then
			/// every property read throws a NullReferenceException, because the dereference of res
			/// happens before GetString's try block is entered.
			/// </summary>
			public Command( StringManager stringManRef )
			{
				res = stringManRef;
			}

			/// <summary>
			/// Worked example: reading Fuer_Ebene_Set looks up "Fuer-Ebene-Set". If no culture
			/// defines that key, the result is the string "Fuer-Ebene-Set". If the resource set
			/// cannot be loaded, the result is "".
			/// </summary>
			public string Fuer_Ebene_Set { get { return (res.GetString("Fuer-Ebene-Set")); } }
			public string Fun_Warte { get { return (res.GetString("Fun-Warte")); } }
			public string Kopie_In_Ebene { get { return (res.GetString("Kopie-In-Ebene")); } }
			public string Schn_Para_Set { get { return (res.GetString("Schn-Para-Set")); } }
			public string Schnitt_Hor_Set { get { return (res.GetString("Schnitt-Hor-Set")); } }
			public string Schnitt_Ver_Set { get { return (res.GetString("Schnitt-Ver-Set")); } }
			public string Para_Set { get { return (res.GetString("Para-Set")); } }
			public string Grupp_Glob { get { return (res.GetString("Grupp-Glob")); } }
			public string Grupp_Ebene { get { return (res.GetString("Grupp-Ebene")); } }
			/// <summary>
			/// The underscore only makes the identifier legal; the key itself keeps its leading
			/// digit, "3P-Flaech".
			/// </summary>
			public string _3P_Flaech { get { return (res.GetString("3P-Flaech")); } }
			public string Holzb_Einf { get { return (res.GetString("Holzb-Einf")); } }
			public string Stahl_Einf { get { return (res.GetString("Stahl-Einf")); } }
			public string Mat_And { get { return (res.GetString("Mat-And")); } }
			public string Quersch { get { return (res.GetString("Quersch")); } }
			public string Fun_Linie { get { return (res.GetString("Fun-Linie")); } }
			/// <summary>
			/// This key does not follow the property name: it reads "Set-StartP". Lookups use the
			/// exact, case-sensitive key. Renaming the resource entry therefore means editing this
			/// string, because nothing derives the key from the property name.
			/// </summary>
			public string Start_Pt_Set { get { return (res.GetString("Set-StartP")); } }
			/// <summary>
			/// Like Start_Pt_Set, the key is reordered relative to the name: "Set-EndP".
			/// </summary>
			public string End_Pt_Set { get { return (res.GetString("Set-EndP")); } }
			public string RefPt_Set { get { return (res.GetString("RefPt-Set")); } }
			public string Dreh_Pt_Ei { get { return (res.GetString("Dreh-Pt-Ei")); } }
			public string Fun_Raster { get { return (res.GetString("Fun-Raster")); } }
			public string Fun_Bohr_2P { get { return (res.GetString("Fun-Bohr-2P")); } }
			public string Bohr_Fr_Schr1 { get { return (res.GetString("Bohr-Fr-Schr1")); } }
			public string Bohr_Fr_Schr2 { get { return (res.GetString("Bohr-Fr-Schr2")); } }
			public string Zeig_BauT { get { return (res.GetString("Zeig-BauT")); } }
			public string BauT_Zei_Erst { get { return (res.GetString("BauT-Zei-Erst")); } }
			public string Anf_Pt_Set { get { return (res.GetString("Anf-Pt-Set")); } }
			public string BauT_Kopi { get { return (res.GetString("BauT-Kopi")); } }
			public string Fun_Hlz_Ei { get { return (res.GetString("Fun-Hlz-Ei")); } }
			public string Fun_Stl_Ei { get { return (res.GetString("Fun-Stl-Ei")); } }
			public string Fun_Hlz_Bnd { get { return (res.GetString("Fun-Hlz-Bnd")); } }
			public string Fun_Stl_Bnd { get { return (res.GetString("Fun-Stl-Bnd")); } }
			public string Fun_Hlz_ReWi { get { return (res.GetString("Fun-Hlz-ReWi")); } }
			public string Fun_Stl_ReWi { get { return (res.GetString("Fun-Stl-ReWi")); } }
			public string Pos_Set { get { return (res.GetString("Pos-Set")); } }
			public string Fun_Hlz_Para { get { return (res.GetString("Fun-Hlz-Para")); } }
			public string Fun_Stl_Para { get { return (res.GetString("Fun-Stl-Para")); } }
			public string Fun_Grp_Eben { get { return (res.GetString("Fun-Grp-Eben")); } }
			public string Eben_BundS_Set { get { return (res.GetString("Eben-BundS-Set")); } }
			public string Fun_Schn_Pt_AE { get { return (res.GetString("Fun-Schn-Pt-AE")); } }
			public string Fun_Ver_Glob { get { return (res.GetString("Fun-Ver-Glob")); } }
			public string Fun_Ver_Eben { get { return (res.GetString("Fun-Ver-Eben")); } }
			public string Fun_Dreh_Ax { get { return (res.GetString("Fun-Dreh-Ax")); } }
			public string Fun_Dre_Eben { get { return (res.GetString("Fun-Dre-Eben")); } }
			/// <summary>
			/// Reads "Dach-Einf", the same key as Roof.Dach_Einf, so both properties always return
			/// the same text. Changing that one resource entry changes both.
			/// </summary>
			public string Fun_Dach_Ei { get { return (res.GetString("Dach-Einf")); } }
			public string Fun_Ver_BauT { get { return (res.GetString("Fun-Ver-BauT")); } }
			public string Fun_Grp_BauT { get { return (res.GetString("Fun-Grp-BauT")); } }
			public string Mat_Set { get { return (res.GetString("Mat-Set")); } }
			public string Pt1_Schn { get { return (res.GetString("Pt1-Schn")); } }
			public string Pt2_Schn { get { return (res.GetString("Pt2-Schn")); } }
			public string Schn_Tief_Set { get { return (res.GetString("Schn-Tief-Set")); } }
			public string Fun_Abgr { get { return (res.GetString("Fun-Abgr")); } }
			public string Fun_Sti_Fer { get { return (res.GetString("Fun-Sti-Fer")); } }
			public string Vers_Set { get { return (res.GetString("Vers-Set")); } }
			public string Fun_Schwal { get { return (res.GetString("Fun-Schwal")); } }
			public string Fun_Trau_Scha { get { return (res.GetString("Fun-Trau-Scha")); } }
			public string Fun_Vert_Schn { get { return (res.GetString("Fun-Vert-Schn")); } }
			public string Fun_Hor_Schn { get { return (res.GetString("Fun-Hor-Schn")); } }
			public string Horiz_Set { get { return (res.GetString("Horiz-Set")); } }
			public string Fun_Sch_Para { get { return (res.GetString("Fun-Sch-Para")); } }
			public string Fun_Frei_Mark { get { return (res.GetString("Fun-Frei-Mark")); } }
			public string Fun_Gra_Her { get { return (res.GetString("Fun-Gra-Her")); } }
			public string Fun_AusBl { get { return (res.GetString("Fun-AusBl")); } }
			public string Fun_Zapf { get { return (res.GetString("Fun-Zapf")); } }
			public string Fun_Pfe_Kop { get { return (res.GetString("Fun-Pfe-Kop")); } }
			public string Fun_Kerv { get { return (res.GetString("Fun-Kerv")); } }
			public string Fun_Gerb { get { return (res.GetString("Fun-Gerb")); } }
			public string Fun_Quer { get { return (res.GetString("Fun-Quer")); } }
			public string Fun_Eck_La { get { return (res.GetString("Fun-Eck-La")); } }
			public string Fun_Kreu { get { return (res.GetString("Fun-Kreu")); } }
			public string Fun_HakBl { get { return (res.GetString("Fun-HakBl")); } }
			public string Fun_Verb_Sys { get { return (res.GetString("Fun-Verb-Sys")); } }
			public string Fun_Anpass { get { return (res.GetString("Fun-Anpass")); } }
			public string Fun_Mess { get { return (res.GetString("Fun-Mess")); } }
			public string Fun_Pos_Mark { get { return (res.GetString("Fun-Pos-Mark")); } }
			public string Pos_Mark_Neu { get { return (res.GetString("Pos-Mark-Neu")); } }
			public string Fun_Tren { get { return (res.GetString("Fun-Tren")); } }
			public string Fun_Wan_An { get { return (res.GetString("Fun-Wan-An")); } }
			public string Fun_Dec_An { get { return (res.GetString("Fun-Dec-An")); } }
			public string Mark_Bild_Ber { get { return (res.GetString("Mark-Bild-Ber")); } }
			public string Fun_Wi_Mass { get { return (res.GetString("Fun-Wi-Mass")); } }
			public string Fun_Free_MassBz { get { return (res.GetString("Fun-Free-MassBz")); } }
			public string Fun_Hor_Mass { get { return (res.GetString("Fun-Hor-Mass")); } }
			public string Fun_Ver_Mass { get { return (res.GetString("Fun-Ver-Mass")); } }
			public string Fun_Ket_Mass { get { return (res.GetString("Fun-Ket-Mass")); } }
			public string Fun_Free_Mass { get { return (res.GetString("Fun-Free-Mass")); } }
			public string Fun_BauT_UL { get { return (res.GetString("Fun-BauT-UL")); } }
			public string Click_An_BauTS { get { return (res.GetString("Click-An-BauTS")); } }
			public string Flae_Click { get { return (res.GetString("Flae-Click")); } }
			public string Obj_Kop_Eben { get { return (res.GetString("Obj-Kop-Eben")); } }
			public string Ziel_Pt_Set { get { return (res.GetString("Ziel-Pt-Set")); } }

			/// <summary>
			/// These three keys share the "Fun-Ver-Eben" prefix of Fun_Ver_Eben but are separate
			/// entries. A lookup matches the whole key, never a prefix, so each needs its own
			/// resource entry.
			/// </summary>
			public string Fun_Ver_EbenBel   { get { return (res.GetString("Fun-Ver-EbenBel")); } }
			public string Fun_Ver_EbenHor   { get { return (res.GetString("Fun-Ver-EbenHor")); } }
			public string Fun_Ver_EbenVert  { get { return (res.GetString("Fun-Ver-EbenVert")); } }

			public string Fun_Dreh_Glob { get { return (res.GetString("Fun-Dreh-Glob")); } }
			public string Stell_Brett { get { return (res.GetString("Stell-Brett")); } }
			public string Koord_Ursp { get { return (res.GetString("Koord-Ursp")); } }
			public string Absetz_Pt_Klick { get { return (res.GetString("Absetz-Pt-Klick")); } }
			public string Kett_Bund_VermPP { get { return (res.GetString("Kett-Bund-VermPP")); } }
			public string Kett_Bund_VermEPP { get { return (res.GetString("Kett-Bund-VermEPP")); } }
			/// <summary>
			/// Reads "Bez-Kante", the same key that GenRL.Bez_Kante uses, rather than a key built
			/// from its own name. The two properties always return identical text.
			/// </summary>
			public string Kett_Bund_VermE { get { return (res.GetString("Bez-Kante")); } }
			public string Klick_NullPt { get { return (res.GetString("Klick-NullPt")); } }

			public string Hilf_Para_Erz { get { return (res.GetString("Hilf-Para-Erz")); } }
			public string Hilf_Vert_Erz { get { return (res.GetString("Hilf-Vert-Erz")); } }
			public string Hilf_Hori_Erz { get { return (res.GetString("Hilf-Hori-Erz")); } }
			public string Hilf_Bel_Erz { get { return (res.GetString("Hilf-Bel-Erz")); } }
			public string Hilf_Lot_Erz { get { return (res.GetString("Hilf-Lot-Erz")); } }
			public string Hilf_Win_Erz { get { return (res.GetString("Hilf-Win-Erz")); } }
			
			public string Edit_Some { get { return (res.GetString("Edit-Some")); } }
			public string Edit_Some2 { get { return (res.GetString("Edit-Some2")); } }
			public string Kerv_Auto { get { return (res.GetString("Kerv-Auto")); } }
		
			/// <summary>
			/// The owner whose GetString performs every lookup in this group. The constructor sets
			/// it and every property reads it.
			/// </summary>
			private StringManager res = null;
		}
		/// <summary>
		/// Same pattern as Command: one getter per key, no caching, and each read goes through the
		/// owner's GetString. In this group every key equals the property name with hyphens in
		/// place of underscores; for example, Dach_Ass_Einf reads "Dach-Ass-Einf".
		/// </summary>
		public class Roof
		{
			/// <summary>
			/// Only stores the reference; a null here surfaces as a NullReferenceException on the
			/// first property read.
			/// </summary>
			public Roof( StringManager resManRef )
			{
				res = resManRef;
			}
			public string Dachkonst { get { return (res.GetString("Dachkonst")); } }
			public string Dach_Ass_Einf { get { return (res.GetString("Dach-Ass-Einf")); } }
			public string Kein_Eintrag { get { return (res.GetString("Kein-Eintrag")); } }
			public string Dachflaeche { get { return (res.GetString("Dachflaeche")); } }
			/// <summary>
			/// Shares the key "Dach-Einf" with Command.Fun_Dach_Ei, so editing that entry affects
			/// both groups.
			/// </summary>
			public string Dach_Einf { get { return (res.GetString("Dach-Einf")); } }
			public string Dach_Eben_Einf { get { return (res.GetString("Dach-Eben-Einf")); } }
			public string TST_ZW_Dach { get { return (res.GetString("TST-ZW-Dach")); } }
			public string TST_XW_Dach { get { return (res.GetString("TST-XW-Dach")); } }
			public string TST_XYZN_Dach { get { return (res.GetString("TST-XYZN-Dach")); } }
			public string Profil_Anders { get { return (res.GetString("Profil-Anders")); } }
			public string Profil_Sel { get { return (res.GetString("Profil-Sel")); } }
			public string Dachfl_Verein { get { return (res.GetString("Dachfl-Verein")); } }
			public string Verein_Dachfl_Sel { get { return (res.GetString("Verein-Dachfl-Sel")); } }
			public string Ziel_Dachfl_Sel { get { return (res.GetString("Ziel-Dachfl-Sel")); } }
			public string Rast_Tlg_Erz { get { return (res.GetString("Rast-Tlg-Erz")); } }
			public string Dachfl_Sel { get { return (res.GetString("Dachfl-Sel")); } }
			public string Err_Raster { get { return (res.GetString("Err-Raster")); } }
			public string Err_Dach_Verein { get { return (res.GetString("Err-Dach-Verein")); } }
			public string Lattung { get { return (res.GetString("Lattung")); } }
			public string Raster_Latten { get { return (res.GetString("Raster-Latten")); } }
			public string Raster_Ziegel { get { return (res.GetString("Raster-Ziegel")); } }
			public string TraufPt_Hinzu { get { return (res.GetString("TraufPt-Hinzu")); } }
			public string LaengsAbst_Click { get { return (res.GetString("LaengsAbst-Click")); } }
			public string Ueberstand_Click { get { return (res.GetString("Ueberstand-Click")); } }
			public string KanteNIL { get { return (res.GetString("KanteNIL")); } }
			public string Traufe { get { return (res.GetString("Traufe")); } }
			public string First { get { return (res.GetString("First")); } }
			public string Dachbruch { get { return (res.GetString("Dachbruch")); } }
			public string Ortgang { get { return (res.GetString("Ortgang")); } }
			public string Grat { get { return (res.GetString("Grat")); } }
			public string Kehle { get { return (res.GetString("Kehle")); } }
			public string Kehlbohle { get { return (res.GetString("Kehlbohle")); } }
			public string Oeffn_kante { get { return (res.GetString("Oeffn-kante")); } }
			public string PultdachFirst { get { return (res.GetString("PultdachFirst")); } }
			public string VerfallGrat { get { return (res.GetString("VerfallGrat")); } }
			public string Aufschiebung { get { return (res.GetString("Aufschiebung")); } }
		
			public string Waende { get { return ( res.GetString("Waende") ); } }


			/// <summary>
			/// The lookup target for this group, set once in the constructor.
			/// </summary>
			private StringManager res = null;
		}
		/// <summary>
		/// Property group built on the same pattern. A missing entry yields its key, so an absent
		/// translation shows up as text like "Einzel-Sel" instead of as null.
		/// </summary>
		public class Select
		{
			/// <summary>
			/// Stores the owner; no lookup happens until a property is read.
			/// </summary>
			public Select(StringManager resManRef)
			{
				res = resManRef;
			}

			public string Einzel_Sel { get { return (res.GetString("Einzel-Sel")); } }
			public string Grupp_Sel { get { return (res.GetString("Grupp-Sel")); } }
			public string Einz_Mass { get { return (res.GetString("Einz-Mass")); } }
			public string Mehrf_Mass { get { return (res.GetString("Mehrf-Mass")); } }
			public string Mehrf_Sel { get { return (res.GetString("Mehrf-Sel")); } }
			public string Auswahl { get { return (res.GetString("Auswahl")); } }
		
			public string Ebene_Sel { get { return (res.GetString("Ebene-Sel")); } }
			public string Start_Pt_Sel { get { return (res.GetString("Start-Pt-Sel")); } }
			public string BauT_Sel { get { return (res.GetString("BauT-Sel")); } }
			public string BauT_Ausw { get { return (res.GetString("BauT-Ausw")); } }
		
			public string Ziel_Sel { get { return (res.GetString("Ziel-Sel")); } }
			public string BundS_Sel { get { return (res.GetString("BundS-Sel")); } }

			public string BZ_Kante_Sel { get { return (res.GetString("BZ-Kante-Sel")); } }
			public string Kante_Sel { get { return (res.GetString("Kante-Sel")); } }
			public string Abst_Sel { get { return (res.GetString("Abst-Sel")); } }
			public string Axe_Sel { get { return (res.GetString("Axe-Sel")); } }

			public string Pt2_Grd_Lin { get { return (res.GetString("Pt2-Grd-Lin")); } }
			public string Pt3_Wi { get { return (res.GetString("Pt3-Wi")); } }
			public string Anf_Pt_Sel { get { return (res.GetString("Anf-Pt-Sel")); } }

			public string Mat_Sel { get { return (res.GetString("Mat-Sel")); } }
			public string OK_Dach_Sel { get { return (res.GetString("OK-Dach-Sel")); } }
			public string Spar_Sel { get { return (res.GetString("Spar-Sel")); } }

			public string Pfet_Hil_Sel { get { return (res.GetString("Pfet-Hil-Sel")); } }
			public string Ziel_BauT_Sel { get { return (res.GetString("Ziel-BauT-Sel")); } }

			public string AnzP_BauT_Sel { get { return (res.GetString("AnzP-BauT-Sel")); } }
			public string AnzuSchl_BauT_Sel { get { return (res.GetString("AnzuSchl-BauT-Sel")); } }

			public string Balk_Sel { get { return (res.GetString("Balk-Sel")); } }

			public string Mark_BauT_Pos { get { return (res.GetString("Mark-BauT-Pos")); } }
			public string Mark_BauT_Ziel { get { return (res.GetString("Mark-BauT-Ziel")); } }

			public string BauT_Kerv_Sel { get { return (res.GetString("BauT-Kerv-Sel")); } }
			public string BauT_AusBl_Sel { get { return (res.GetString("BauT-AusBl-Sel")); } }
			public string BauT_Zapf_Sel { get { return (res.GetString("BauT-Zapf-Sel")); } }
			public string BauT_Zapf_Sei { get { return (res.GetString("BauT-Zapf-Sei")); } }

			public string BauT_Hobl_Sel { get { return (res.GetString("BauT-Hobl-Sel")); } }
			public string BauT1_Sel { get { return (res.GetString("BauT1-Sel")); } }
			public string BauT2_Sel { get { return (res.GetString("BauT2-Sel")); } }

			public string Pos_Mark_Sel { get { return (res.GetString("Pos-Mark-Sel")); } }

			public string Pt_Sel { get { return (res.GetString("Pt-Sel")); } }

			public string Ausw_BauT_Lis { get { return (res.GetString("Ausw-BauT-Lis")); } }
			public string Ausw_Saeg_Lis { get { return (res.GetString("Ausw-Saeg-Lis")); } }
			public string Ausw_Stahl_Lis { get { return (res.GetString("Ausw-Stahl-Lis")); } }
			public string TrenFl_Sel { get { return (res.GetString("TrenFl-Sel")); } }

			public string Wan_Sel { get { return (res.GetString("Wan-Sel")); } }
			public string Dec_Sel { get { return (res.GetString("Dec-Sel")); } }
			public string BildAus_Sel { get { return (res.GetString("BildAus-Sel")); } }
			public string Typ_Gro_Sel { get { return (res.GetString("Typ-Gro-Sel")); } }

			public string Pt3_Grd_Lin { get { return (res.GetString("Pt3-Grd-Lin")); } }
			public string Ziel_Eben_Sel { get { return (res.GetString("Ziel-Eben-Sel")); } }
			public string Ziel_Pt_Sel { get { return (res.GetString("Ziel-Pt-Sel")); } }

			public string Ausw_Modus { get { return (res.GetString("Ausw-Modus")); } }
			public string Selekt { get { return (res.GetString("Selekt")); } }
			public string Gross_Sel { get { return (res.GetString("Gross-Sel")); } }
			public string Anz_Elem_Sel { get { return (res.GetString("Anz-Elem-Sel")); } }
			public string Dreh_Pt_Sel { get { return (res.GetString("Dreh-Pt-Sel")); } }
			public string Lot_Pt_Sel { get { return (res.GetString("Lot-Pt-Sel")); } }
			
			public string BundS_Hilf_Sel      { get { return (res.GetString("BundS-Hilf-Sel")); } }
			/// <summary>
			/// The padding sits outside the string literal, so the key is exactly "Selektiert".
			/// </summary>
			public string Selektiert        { get { return (res.GetString("Selektiert"      )); } }

			/// <summary>
			/// The lookup target for this group, set once in the constructor.
			/// </summary>
			private StringManager res = null;
		}
		/// <summary>
		/// Property group on the same pattern as the others. Several of its keys are shorter or
		/// shared with other groups, so the key literal, not the property name, decides which
		/// resource entry is read.
		/// </summary>
		public class GenRL
		{
			/// <summary>
			/// Stores the owner; a null argument is not rejected here.
			/// </summary>
			public GenRL(StringManager resManRef)
			{
				res = resManRef;
			}

			public string Abst_Flan { get { return (res.GetString("Abst-Flan")); } }

			/// <summary>
			/// The key keeps the leading digit ("3D-Ansicht"); only the property name needs the
			/// underscore.
			/// </summary>
			public string _3D_Ansicht { get { return (res.GetString("3D-Ansicht")); } }
			public string _2D_Ansicht { get { return (res.GetString("2D-Ansicht")); } }
			public string _2D_Drauf { get { return (res.GetString("2D-Drauf")); } }
			public string _2D_Ans_Vorn { get { return (res.GetString("2D-Ans-Vorn")); } }
			public string _2D_Ans_Lin { get { return (res.GetString("2D-Ans-Lin")); } }
			/// <summary>
			/// The key is shortened relative to the name: "2D-Ans-Rec", not "2D-Ans-Rechts".
			/// </summary>
			public string _2D_Ans_Rechts { get { return (res.GetString("2D-Ans-Rec")); } }
			public string _2D_Ans_Rueck { get { return (res.GetString("2D-Ans-Rueck")); } }

			public string raltaLia_BackUp { get { return (res.GetString("raltaLia-BackUp")); } }
			public string Proj_Save_MSG { get { return (res.GetString("Proj-Save-MSG")); } }

			public string Draufsicht { get { return (res.GetString("Draufsicht")); } }
			public string Ansicht_Vorn { get { return (res.GetString("Ansicht-Vorn")); } }
			public string Ansicht_Links { get { return (res.GetString("Ansicht-Links")); } }
			public string Ansicht_Hinten { get { return (res.GetString("Ansicht-Hinten")); } }
			public string Ansicht_Rechts { get { return (res.GetString("Ansicht-Rechts")); } }

			public string Ansicht_Wand { get { return (res.GetString("Ansicht-Wand")); } }

			public string Mash_Ansteu { get { return (res.GetString("Mash-Ansteu")); } }
			public string Mash_Prog_Start { get { return (res.GetString("Mash-Prog-Start")); } }
			public string Mash_Ueber { get { return (res.GetString("Mash-Ueber")); } }

			public string Datei_Typ { get { return (res.GetString("Datei-Typ")); } }
			public string Proj_Setting { get { return (res.GetString("Proj-Setting")); } }
			public string Setting_Ueber { get { return (res.GetString("Setting-Ueber")); } }
			public string Proj_Neu { get { return (res.GetString("Proj-Neu")); } }

			public string EinzelbauT { get { return (res.GetString("EinzelbauT")); } }
			public string Globale { get { return (res.GetString("Globale")); } }
			public string Beliebige { get { return (res.GetString("Beliebige")); } }
			public string Ber_Anz { get { return (res.GetString("Ber-Anz")); } }
			public string Delete { get { return (res.GetString("Delete")); } }
			public string Achse_Bel { get { return (res.GetString("Achse-Bel")); } }
			public string Parallel_Small { get { return (res.GetString("Parallel-Small")); } }
			public string Rechtwi { get { return (res.GetString("Rechtwi")); } }
			public string In_Ebene { get { return (res.GetString("In-Ebene")); } }
			public string Verschieb { get { return (res.GetString("Verschieb")); } }
			public string Drehen { get { return (res.GetString("Drehen")); } }
			public string Um_Bel_Achse { get { return (res.GetString("Um-Bel-Achse")); } }
			public string Global { get { return (res.GetString("Global")); } }
			public string Elem_Grupp { get { return (res.GetString("Elem-Grupp")); } }
			public string Punkt { get { return (res.GetString("Punkt")); } }
			public string Trenn { get { return (res.GetString("Trenn")); } }
			public string Holzteil { get { return (res.GetString("Holzteil")); } }
			public string Hobeln { get { return (res.GetString("Hobeln")); } }

			public string Von_Ebene { get { return (res.GetString("Von-Ebene")); } }
			public string Bautl_Zei { get { return (res.GetString("Bautl-Zei")); } }
			public string Bohr_2P_Schr1 { get { return (res.GetString("Bohr-2P-Schr1")); } }
			public string Bohr_2P_Schr2 { get { return (res.GetString("Bohr-2P-Schr2")); } }
			public string Kopie_Glob { get { return (res.GetString("Kopie-Glob")); } }
			public string Abst_Ziel { get { return (res.GetString("Abst-Ziel")); } }
			public string Abst_Eing { get { return (res.GetString("Abst-Eing")); } }
			public string Anf_Pt { get { return (res.GetString("Anf-Pt")); } }
			public string Ziel_Pt { get { return (res.GetString("Ziel-Pt")); } }
			public string Ax_Pt { get { return (res.GetString("Ax-Pt")); } }
			public string Dreh_Pt { get { return (res.GetString("Dreh-Pt")); } }
			public string Ziel_Eb_Best { get { return (res.GetString("Ziel-Eb-Best")); } }
			public string Strebe { get { return (res.GetString("Strebe")); } }

			public string Grt_BauT { get { return (res.GetString("Grt-BauT")); } }

			public string Schritt { get { return (res.GetString("Schritt")); } }
			public string Erst_Pt { get { return (res.GetString("Erst-Pt")); } }
			public string Zweit_Pt { get { return (res.GetString("Zweit-Pt")); } }

			public string Ausw_Best { get { return (res.GetString("Ausw-Best")); } }
			public string Hobl_Dlg { get { return (res.GetString("Hobl-Dlg")); } }
			public string Schlitz_Dlg { get { return (res.GetString("Schlitz-Dlg")); } }
			public string Pfe_Kop_Dlg { get { return (res.GetString("Pfe-Kop-Dlg")); } }

			public string BauT_Aufl { get { return (res.GetString("BauT-Aufl")); } }
			public string AuflagerFl { get { return (res.GetString("AuflagerFl")); } }
			public string SeitenFL { get { return (res.GetString("SeitenFL")); } }

			public string Kollis_Prf { get { return (res.GetString("Kollis-Prf")); } }
			public string Fertig { get { return (res.GetString("Fertig")); } }

			public string Kollis_Aus { get { return (res.GetString("Kollis-Aus")); } }
			public string Kollis_Anzahl { get { return (res.GetString("Kollis-Anzahl")); } }

			public string Scheitel_Pt { get { return (res.GetString("Scheitel-Pt")); } }
			/// <summary>
			/// Same key as Command.Kett_Bund_VermE, so both always return one text.
			/// </summary>
			public string Bez_Kante { get { return (res.GetString("Bez-Kante")); } }

			public string CLICK_R_Maus { get { return (res.GetString("CLICK-R-Maus")); } }
			public string Anklicken { get { return (res.GetString("Anklicken")); } }

			public string Ebene1 { get { return (res.GetString("Ebene1")); } }
			public string Ebene2 { get { return (res.GetString("Ebene2")); } }

			public string SaegeSchn { get { return (res.GetString("SaegeSchn")); } }
			public string HexSchn { get { return (res.GetString("HexSchn")); } }
			public string Absch_Hinz { get { return (res.GetString("Absch-Hinz")); } }

			public string Del_Hilf { get { return (res.GetString("Del-Hilf")); } }
			public string Del_Wand { get { return (res.GetString("Del-Wand")); } }
			public string Del_VerbSys { get { return (res.GetString("Del-VerbSys")); } }
			public string Del_BauT { get { return (res.GetString("Del-BauT")); } }

			public string Ziel_Eben { get { return (res.GetString("Ziel-Eben")); } }
			public string Versch_Dreh { get { return (res.GetString("Versch-Dreh")); } }

			public string Bauteil { get { return (res.GetString("Bauteil")); } }
			public string BauT_Nicht_Anpas { get { return (res.GetString("BauT-Nicht-Anpas")); } }
			public string Anwendung { get { return (res.GetString("Anwendung")); } }
			public string Abb_Mei { get { return (res.GetString("Abb-Mei")); } }
			public string Sta_Mei { get { return (res.GetString("Sta-Mei")); } }
			public string Vis_Dat { get { return (res.GetString("Vis-Dat")); } }

			public string Hinweis { get { return (res.GetString("Hinweis")); } }

			public string Hoblg { get { return (res.GetString("Hoblg")); } }
			/// <summary>
			/// The key is "uebernehmen", which starts with a lowercase letter and differs from the
			/// property name. An entry spelled "Uebernehmen" would not match, because the lookup is
			/// case-sensitive.
			/// </summary>
			public string Uebernimm { get { return (res.GetString("uebernehmen")); } }

			public string Del_CNC { get { return (res.GetString("Del-CNC")); } }
			public string Del_CNC_TST { get { return (res.GetString("Del-CNC-TST")); } }

			public string Shift_MehrfSel { get { return (res.GetString("Shift-MehrfSel")); } }
			public string Ueber_Endg { get { return (res.GetString("Ueber-Endg")); } }
			public string Kopieren { get { return (res.GetString("Kopieren")); } }
			public string Dialog { get { return (res.GetString("Dialog")); } }
			public string Visk_Elem { get { return (res.GetString("Visk-Elem")); } }

			public string Abstand { get { return (res.GetString("Abstand")); } }
			public string Eckblatt { get { return (res.GetString("Eckblatt")); } }
			public string Laengsblatt { get { return (res.GetString("Laengsblatt")); } }
			public string Ja { get { return (res.GetString("Ja")); } }
			public string Nein { get { return (res.GetString("Nein")); } }

			public string CNC_Lage_BauT { get { return (res.GetString("CNC-Lage-BauT")); } }
			public string Hoehe { get { return (res.GetString("Hoehe")); } }
			public string Breite { get { return (res.GetString("Breite")); } }
			public string Ref_Seite { get { return (res.GetString("Ref-Seite")); } }
			public string Kante { get { return (res.GetString("Kante")); } }
			public string Winkelmasz { get { return (res.GetString("Winkelmasz")); } }
			public string Maszlinie { get { return (res.GetString("Maszlinie")); } }
			public string Positionsmarke { get { return (res.GetString("Positionsmarke")); } }
			public string Grad { get { return (res.GetString("Grad")); } }
			public string Querschnitt { get { return (res.GetString("Querschnitt")); } }
			public string Laenge { get { return (res.GetString("Laenge")); } }
			public string Schnitt { get { return (res.GetString("Schnitt")); } }
			public string Wand { get { return (res.GetString("Wand")); } }


			/// <summary>
			/// The lookup target for this group, set once in the constructor.
			/// </summary>
			private StringManager res = null;
		}

		/// <summary>
		/// Property group on the same pattern; every getter performs its own lookup through the
		/// owner.
		/// </summary>
		public class MSGs
		{
			/// <summary>
			/// Stores the owner reference without validation.
			/// </summary>
			public MSGs(StringManager resManRef)
			{
				res = resManRef;
			}

            public string Mash_Exp_NoPart { get { return (res.GetString("Mash-Exp-NoPart")); } }
            public string Mash_Exp_Sel_Neu { get { return (res.GetString("Mash-Exp-Sel-Neu")); } }

			public string Proj_2D_Sett_MSG { get { return (res.GetString("Proj-2D-Sett-MSG")); } }
			public string MaxAnz_3D { get { return (res.GetString("MaxAnz-3D")); } }

			public string VerbSys_Ueber { get { return (res.GetString("VerbSys-Ueber")); } }
			public string VerbSys_Del_MSG { get { return (res.GetString("VerbSys-Del-MSG")); } }
			public string Visk_Ueber { get { return (res.GetString("Visk-Ueber")); } }

			public string PosNr_Gefror { get { return (res.GetString("PosNr-Gefror")); } }
			public string PosNrCNC_Gefror { get { return (res.GetString("PosNrCNC-Gefror")); } }
			public string PosSaegeCNC_Gefror { get { return (res.GetString("PosSaegeCNC-Gefror")); } }

			public string Kommand_Gesperrt { get { return (res.GetString("Kommand-Gesperrt")); } }
			public string Sperre_Aufheben { get { return (res.GetString("Sperre-Aufheben")); } }

			public string Streb_Verknt_Gurt { get { return (res.GetString("Streb-Verknt-Gurt")); } }

			public string Warn_Kein_Elem { get { return (res.GetString("Warn-Kein-Elem")); } }
			public string Warn_Kein_Hilf { get { return (res.GetString("Warn-Kein-Hilf")); } }
			/// <summary>
			/// This key and the one read by Warn_Kein_Build are independent entries. One is not
			/// derived from the other, so each must exist separately.
			/// </summary>
			public string Warn_Kein_Build_Caption { get { return (res.GetString("Warn-Kein-Build-Caption")); } }
			public string Warn_Kein_Build { get { return (res.GetString("Warn-Kein-Build")); } }


			/// <summary>
			/// The lookup target for this group, set once in the constructor.
			/// </summary>
			private StringManager res = null;
		}
		/// <summary>
		/// Property group on the same pattern. Its getters only return text; nothing here raises or
		/// records an error.
		/// </summary>
		public class Err
		{
			/// <summary>
			/// Stores the owner reference without validation.
			/// </summary>
			public Err(StringManager resManRef)
			{
				res = resManRef;
			}
			public string Error_Allg {get {return(res.GetString("Error-Allg"));}}

            public string Stockw_ID_MSG { get { return (res.GetString("Stockw-ID-MSG")); } }

			public string Err_MSG_NV { get { return (res.GetString("Err-MSG-NV")); } }
			public string Grt_BauT_MSG { get { return (res.GetString("Grt-BauT-MSG")); } }
			public string Err_MSG_Druck { get { return (res.GetString("Err-MSG-Druck")); } }
			public string Error { get { return (res.GetString("Error")); } }
			public string Err_MSG_Abr { get { return (res.GetString("Err-MSG-Abr")); } }

			public string Err_MSG_BlattQ { get { return (res.GetString("Err-MSG-BlattQ")); } }

			public string Err_MSG_Pfad { get { return (res.GetString("Err-MSG-Pfad")); } }
			public string Err_MSG_Para { get { return (res.GetString("Err-MSG-Para")); } }
			public string Err_MSG_Flu { get { return (res.GetString("Err-MSG-Flu")); } }
			public string Err_MSG_BezS { get { return (res.GetString("Err-MSG-BezS")); } }

			public string Err_MSG_HakBL { get { return (res.GetString("Err-MSG-HakBL")); } }
			public string Err_MSG_Hobl { get { return (res.GetString("Err-MSG-Hobl")); } }
			public string Err_MSG_DruInf1 { get { return (res.GetString("Err-MSG-DruInf1")); } }
			public string Err_MSG_DruInf2 { get { return (res.GetString("Err-MSG-DruInf2")); } }
			public string Err_MSG_VerbSys { get { return (res.GetString("Err-MSG-VerbSys")); } }
			public string Err_MSG_ZielEb { get { return (res.GetString("Err-MSG-ZielEb")); } }
			public string Err_MSG_Gerb { get { return (res.GetString("Err-MSG-Gerb")); } }

			/// <summary>
			/// Only a resource text is returned; nothing here touches the file system.
			/// </summary>
			public string Drive_C { get { return (res.GetString("Drive-C")); } }
			public string Ziel_Para_Holz { get { return (res.GetString("Ziel-Para-Holz")); } }
			public string Min_2Holz_Sel { get { return (res.GetString("Min-2Holz-Sel")); } }
			public string Err_MSG_KervStei { get { return (res.GetString("Err-MSG-KervStei")); } }
			public string Err_MSG_Bla_StirnS { get { return (res.GetString("Err-MSG-Bla-StirnS")); } }
			public string BauT_No_Edit { get { return (res.GetString("BauT-No-Edit")); } }

            public string Axis_Plane_Para { get { return (res.GetString("Axis-Plane-Para")); } }
        
                        
            /// <summary>
            /// The lookup target for this group, set once in the constructor.
            /// </summary>
            private StringManager res = null;
		}
		/// <summary>
		/// Property group on the same pattern. Each getter returns a fresh lookup, so a change of
		/// UI culture shows up on the next read.
		/// </summary>
		public class TTip
		{
			/// <summary>
			/// Stores the owner reference without validation.
			/// </summary>
			public TTip(StringManager resManRef)
			{
				res = resManRef;
			}

			public string Hilfslinien { get { return (res.GetString("Hilfslinien")); } }
			public string Hilfsstrecken { get { return (res.GetString("Hilfsstrecken")); } }
			public string Hilfsgeraden { get { return (res.GetString("Hilfsgeraden")); } }
			public string Hilfs_Lot { get { return (res.GetString("Hilfs-Lot")); } }
			public string Hilfs_Hor { get { return (res.GetString("Hilfs-Hor")); } }
			public string Hilfs_Win { get { return (res.GetString("Hilfs-Win")); } }
			public string Hilfs_Glob_Ei { get { return (res.GetString("Hilfs-Glob-Ei")); } }
			public string Bohren_2P { get { return (res.GetString("Bohren-2P")); } }
			public string Bohren_Vert { get { return (res.GetString("Bohren-Vert")); } }
			/// <summary>
			/// The key ends in "Bunds" with a lowercase s, unlike the property name. The exact
			/// spelling must match the resource entry.
			/// </summary>
			public string Bohren_Vert_BundS { get { return (res.GetString("Bohren-Vert-Bunds")); } }
			public string BundS_An { get { return (res.GetString("BundS-An")); } }
			public string Vermass { get { return (res.GetString("Vermass")); } }
			public string Vermass_Wi { get { return (res.GetString("Vermass-Wi")); } }
			public string Vermass_Frei { get { return (res.GetString("Vermass-Frei")); } }
			public string Vermass_Ket { get { return (res.GetString("Vermass-Ket")); } }
			public string Vermass_Ket_Para { get { return (res.GetString("Vermass-Ket-Para")); } }
			public string Auto_R_Wi { get { return (res.GetString("Auto-R-Wi")); } }
			public string Kerv_Frei { get { return (res.GetString("Kerv-Frei")); } }
			public string Anschm { get { return (res.GetString("Anschm")); } }
			/// <summary>
			/// The key "AlongCut" has no relation to the property name, so a search by property
			/// name will not find its resource entry.
			/// </summary>
			public string Abgrat { get { return (res.GetString("AlongCut")); } }
			public string Zapf { get { return (res.GetString("Zapf")); } }
			public string Eck_Blatt { get { return (res.GetString("Eck-Blatt")); } }
			public string Aus_Blatt { get { return (res.GetString("Aus-Blatt")); } }
			public string Kreu_Blatt { get { return (res.GetString("Kreu-Blatt")); } }
			public string Stirn { get { return (res.GetString("Stirn")); } }
			public string Gerber { get { return (res.GetString("Gerber")); } }
			public string Hak_Blatt { get { return (res.GetString("Hak-Blatt")); } }
			public string Kerv_Mehr { get { return (res.GetString("Kerv-Mehr")); } }
			public string Grat_Kehl { get { return (res.GetString("Grat-Kehl")); } }
			public string Trauf_Aus { get { return (res.GetString("Trauf-Aus")); } }
			public string Neben_Haupt { get { return (res.GetString("Neben-Haupt")); } }
			public string Traeg_Stuetz { get { return (res.GetString("Traeg-Stuetz")); } }
			public string Mark_Frei { get { return (res.GetString("Mark-Frei")); } }
			public string Bohren_Frei { get { return (res.GetString("Bohren-Frei")); } }
			public string Obj_Kop_Glob { get { return (res.GetString("Obj-Kop-Glob")); } }
			public string Obj_Kop_Attrib { get { return (res.GetString("Obj-Kop-Attrib")); } }
			public string Kollision { get { return (res.GetString("Kollision")); } }

			public string Hilf_AnAus { get { return (res.GetString("Hilf-AnAus")); } }
			public string Hilfs_Para { get { return (res.GetString("Hilfs-Para")); } }
			public string Hilfs_Vert { get { return (res.GetString("Hilfs-Vert")); } }
			public string Hilfs_Bel { get { return (res.GetString("Hilfs-Bel")); } }
			public string HilStr_Para { get { return (res.GetString("HilStr-Para")); } }
			public string HilStr_Vert { get { return (res.GetString("HilStr-Vert")); } }
			public string HilStr_Bel { get { return (res.GetString("HilStr-Bel")); } }
			public string HilStr_Glob_Ei { get { return (res.GetString("HilStr-Glob-Ei")); } }
			public string HilStr_Win { get { return (res.GetString("HilStr-Win")); } }
			public string HilStr_Hor { get { return (res.GetString("HilStr-Hor")); } }
			public string HilStr_Lot { get { return (res.GetString("HilStr-Lot")); } }

			public string Vermass_BezPt { get { return (res.GetString("Vermass-BezPt")); } }
			public string Vermass_Hor { get { return (res.GetString("Vermass-Hor")); } }
			public string Vermass_Vert { get { return (res.GetString("Vermass-Vert")); } }

			public string Schw_Schw { get { return (res.GetString("Schw-Schw")); } }
			public string BalKo_Prof { get { return (res.GetString("BalKo-Prof")); } }
			public string HolzT_Hob { get { return (res.GetString("HolzT-Hob")); } }
			public string BauT_Schlitz { get { return (res.GetString("BauT-Schlitz")); } }

			/// <summary>
			/// The lookup target for this group, set once in the constructor.
			/// </summary>
			private StringManager res = null;
		}
		/// <summary>
		/// Property group on the same pattern; its keys are looked up one by one on each read.
		/// </summary>
		public class KeeCom
		{
			/// <summary>
			/// Stores the owner reference without validation.
			/// </summary>
			public KeeCom(StringManager stringManRef)
			{
				res = stringManRef;
			}


			public string Dopl_Klick_NullPt { get { return (res.GetString("Dopl-Klick-NullPt")); } }
			public string CLICK_Best { get { return (res.GetString("CLICK-Best")); } }
			public string TST_XYZ_Dreh { get { return (res.GetString("TST-XYZ-Dreh")); } }
			public string TST_XYZN_Dreh { get { return (res.GetString("TST-XYZN-Dreh")); } }
			public string TST_QWEUZ_Bz { get { return (res.GetString("TST-QWEUZ-Bz")); } }
			/// <summary>
			/// The key "TST-QWE" drops the "-Bz" ending that the name carries, while TST_QWEUZ_Bz
			/// and TST_WZ_Bz keep it in their keys.
			/// </summary>
			public string TST_QWE_Bz { get { return (res.GetString("TST-QWE")); } }
			public string TST_S { get { return (res.GetString("TST-S")); } }
			public string TST_WUZ { get { return (res.GetString("TST-WUZ")); } }
			public string TST_WZ_Bz { get { return (res.GetString("TST-WZ-Bz")); } }
			public string TST_W { get { return (res.GetString("TST-W")); } }
			public string TST_Z { get { return (res.GetString("TST-Z")); } }
			public string TST_SWE { get { return (res.GetString("TST-SWE")); } }
			public string TST_Mehr_Aus { get { return (res.GetString("TST-Mehr-Aus")); } }
			public string TST_Shif_Cl { get { return (res.GetString("TST-Shif-Cl")); } }
			public string CLICK_Best_Aufl { get { return (res.GetString("CLICK-Best-Aufl")); } }
			public string CLICK_Wei_Zu { get { return (res.GetString("CLICK-Wei-Zu")); } }
			public string CLICK_Weiter { get { return (res.GetString("CLICK-Weiter")); } }
			public string CLICK_Anders { get { return (res.GetString("CLICK-Anders")); } }
			public string CLICK_Hinz { get { return (res.GetString("CLICK-Hinz")); } }

			/// <summary>
			/// The lookup target for this group, set once in the constructor.
			/// </summary>
			private StringManager res = null;

		}
		/// <summary>
		/// Property group on the same pattern, read through the owner's GetString.
		/// </summary>
		public class Project
		{
			/// <summary>
			/// Stores the owner reference without validation.
			/// </summary>
			public Project(StringManager resManRef)
			{
				res = resManRef;
			}

			public string Grundrisz { get { return (res.GetString("Grundrisz")); } }
			public string Maszstab { get { return (res.GetString("Maszstab")); } }
			public string Datum { get { return (res.GetString("Datum")); } }
			public string Unbekannt { get { return (res.GetString("Unbekannt")); } }
			public string Erdgeschoss { get { return (res.GetString("Erdgeschoss")); } }
			public string Obergeschoss { get { return (res.GetString("Obergeschoss")); } }
			public string Dachgeschoss { get { return (res.GetString("Dachgeschoss")); } }
			public string Spitzboden { get { return (res.GetString("Spitzboden")); } }
			public string Fundament { get { return (res.GetString("Fundament")); } }
			public string Kellergeschoss { get { return (res.GetString("Kellergeschoss")); } }
			public string Staffelgeschoss { get { return (res.GetString("Staffelgeschoss")); } }

			public string Frau { get { return (res.GetString("Frau")); } }
			public string Herr { get { return (res.GetString("Herr")); } }

			public string Bauherr { get { return (res.GetString("Bauherr")); } }
			public string Firma { get { return (res.GetString("Firma")); } }
			public string Bauabschnitt { get { return (res.GetString("Bauabschnitt")); } }
			public string Bearbeiten { get { return (res.GetString("Bearbeiten")); } }

			/// <summary>
			/// A separate key, "Err-Druck", from the one read by Err.Err_MSG_Druck, so the two
			/// texts can differ.
			/// </summary>
			public string Err_Druck { get { return (res.GetString("Err-Druck")); } }
			public string MSG_SeitenAnzahl { get { return (res.GetString("MSG-SeitenAnzahl")); } }

			public string Info { get { return (res.GetString("Info")); } }
			public string Zeichn_EinBlatt { get { return (res.GetString("Zeichn-EinBlatt")); } }

			public string Blatt_Format_Druck { get { return (res.GetString("Blatt-Format-Druck")); } }
			public string BlattRand_Ausbl { get { return (res.GetString("BlattRand-Ausbl")); } }
			public string Seiten_Drucken { get { return (res.GetString("Seiten-Drucken")); } }


			/// <summary>
			/// The lookup target for this group, set once in the constructor.
			/// </summary>
			private StringManager res = null;

		}

		/// <summary>
		/// The null initializers run before the constructor body, which then assigns every one of
		/// these public fields.
		/// </summary>
		public Roof roof        = null;
		public Command com      = null;
		public GenRL genRL      = null;
		public Select sel       = null;
		public MSGs msgs        = null;
		public Err err          = null;
		public TTip tTip        = null;
		public KeeCom keeCom    = null;
		public Project proj     = null;

		/// <summary>Convenience function</summary>
		public string GetString(string key) 
		{
			// Worked cases: a key present only in the neutral resources yields the neutral text
			// under any UI culture. A key whose stored value is "" yields "", because ?? replaces
			// only null; FindStringByKey turns that same case into the key.
			try 
			{
                // ResourceManager.GetString(key) uses the current thread's UI culture and falls
                // back along the culture chain to the neutral resources. A key missing from every
                // culture gives the key itself, as FindStringByKey does, since the callers use the
                // text unchecked. Only an exception, such as missing resources or a null key, is
                // turned into "".
                return mResMan.GetString(key) ?? key;
			} 
			catch 
			{
				// An empty stored value also produces "", so the result alone does not tell a load
				// failure apart from an empty entry.
				return "";
			}
		}

		/// <summary>
		/// Returns its argument unchanged, null included, and makes no resource lookup.
		/// </summary>
		public string ToBaby(string text)
		{
			return text;
		}

    /// <summary>
    /// Like GetString, this never returns null for a missing key. When the resource text is
    /// absent or empty, the key itself is returned, so an untranslated entry stays visible. For
    /// example, if "Foo-Bar" has no entry, the result is "Foo-Bar".
    /// </summary>
    public string FindStringByKey(string key)
		{
			// Reads the raw lookup result so that null and the empty string can both be treated as
			// absent.
			try 
			{
                string foundTxt = mResMan.GetString(key);
                // Worked cases for key "Quersch": a non-empty stored text is returned as is; a
                // stored "" returns "Quersch"; no entry in any culture also returns "Quersch".
                if (foundTxt != null && foundTxt.Length > 0)
                {
                    return foundTxt;
                }
            
                return key;
			} 
			catch 
			{
				// A null key makes ResourceManager.GetString throw ArgumentNullException, which is
				// caught here. The result is then "", not the key.
				return "";
			}            
		}

    /// <summary>
    /// Static and unguarded. It returns ResourceManager's raw result, which is null for a key
    /// absent from every culture, and lets exceptions such as a missing resource set reach the
    /// caller. It depends on mResMan, which only the instance constructor sets, so at least one
    /// StringManager must exist before the first call.
    /// </summary>
    public static string FindString(string key)
    {
      return mResMan.GetString(key);
    }
  }
}
