/*
 * Holds the list settings of one ListProjekt and a set of static lookup helpers for the list
 * module. The constructor needs a non-null parent to build an XmlManager. It then overwrites the
 * shared static fonts from the XML and reads the excelSettings and optsDlg nodes, in that order.
 * Almost every instance property is a thin pass-through to that XmlManager, so reads and writes go
 * straight to the XML-backed settings. The static half maps list types and measure units between
 * enums, plain XML keys and localized strings from a ListsStringManager. It also supplies unit
 * conversion factors and fixed sets of machine numbers, and every helper reports exceptions
 * through ListError and returns a fallback value.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

using VelveRix;

using BeaverDll.Common;
using BeaverDll.Sounds;

using BeaverLists.Starting;
using BeaverLists.ListRender;
using BeaverLists.ListForms.GenerellDialogs;

using MCppLink;


namespace BeaverLists.CommonList
{
	public class ListDefaults
	{
		public const double TOLERANCE = 0.0001;
		public const string SIGN_NEGATIV="-";
		public const string SIGN_POSITIV = "+";


		/// <summary>
		/// The three factors are 0.01 raised to the first, second and third power: 0.01² = 0.0001
		/// and 0.01³ = 0.000001, so the length, area and volume factors stay consistent with each
		/// other.
		/// </summary>
		public const double FACTOR_METER=0.01;
		public const double FACTOR_SQUARE_METER = 0.0001;
		public const double FACTOR_VOLUME_METER = 0.000001;

		/// <summary>
		/// Stays null when the constructor receives a null parent, and ListCaptions checks for that
		/// before using it.
		/// </summary>
		private ListProjekt mParent;
		private XmlManager mXmlMan;

		/// <summary>
		/// These fonts are static and shared by every instance. Each constructor call with a
		/// non-null parent replaces eight of them with fonts from the XML, so the most recently
		/// constructed instance wins. The initializers here apply only until then, and mFontPage is
		/// never reloaded.
		/// </summary>
		static public System.Drawing.Font     mFontListName=new System.Drawing.Font("Arial", 14, System.Drawing.FontStyle.Bold);
		static public System.Drawing.Font     mFontDescription=new System.Drawing.Font("Arial", 12);
		static public System.Drawing.Font     mFontTableHeader =new System.Drawing.Font("Arial", 10);
		static public System.Drawing.Font     mFontColCaption  =new System.Drawing.Font("Arial",  9,System.Drawing.FontStyle.Bold);
		static public System.Drawing.Font     mFontRowCaption  =new System.Drawing.Font("Arial",  8.25f,System.Drawing.FontStyle.Bold);
		static public System.Drawing.Font     mFontData        =new System.Drawing.Font("Arial",  8.25f);
		static public System.Drawing.Font     mFontAddress     =new System.Drawing.Font("Arial",  8);
		static public System.Drawing.Font     mFontAddLenAndTol=new System.Drawing.Font("Arial",  8);
		static public System.Drawing.Font     mFontPage      =new System.Drawing.Font("Arial",  8);

		/// <summary>
		/// Starts at 3 and is replaced by the clamped "decs" value from the optsDlg node when that
		/// node exists.
		/// </summary>
		private int mDecimals = 3;

		// Einstellungen fuer Excel

		public ExcelSettings mExcelSettings=new ExcelSettings();












		#region Konstruktor
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ListDefaults(ListProjekt parent)
		{
			// With a null parent, mParent and mXmlMan both stay null and the static fonts keep
			// their current values. Only XmlMan, DecimalPoints and ListCaptions then work without
			// dereferencing a null reference.
			if(parent!=null)
			{
				mParent=parent;
				// Aufgrund der XML Struktur koennen die Default erst geladen werden, wenn die Sprach-XML gelesen wurde
				mXmlMan=new XmlManager(mParent);
				// Fonts load first and the other standards second; both read only through mXmlMan,
				// so it must be created before either call.
				LoadAllStandardFonts();
				LoadOtherStandards();
			}

		}
		#endregion

		/// <summary>
		/// Sucht die Captions der Spalten aus den XML Dateien, die ja aufgrund der Sprachen-Abhaengigkeit verschieden sind
		/// Da die Captions mal wo als sring[], mal als stringCollection benoetigt werden, wird hier keys auch noch zurueck gegeben
		/// </summary>
		/// <param name="listType"></param>
		/// <param name="keys"></param>
		/// <returns></returns>
		public stringCollection ListCaptions(eListTypes listType, ref string[]keys)
		{
			// Returns the localized captions and fills keys with the same XML column keys in the
			// same order, so keys[i] is the key of caption i.
			try
			{
				// On any missing dependency it returns null before touching keys, so the caller's
				// array is left as it was.
				if(mParent==null || mParent.StringMan==null || mXmlMan==null)
				{
					return null;
				}

				// Bestimmung der XMl-Zeilennamen fuer die Liste
				stringCollection keyList= mXmlMan.GetColIndexerFromXmlByListType( listType);
                // A null key list also leaves keys untouched and yields null.
                if (keyList == null) return null;  // evtl. muss etwas eingestellt werden

				// The array is sized and filled before the caption lookup, so if GetRangeByKeys
				// throws, keys is already set even though the method returns null.
				keys=new string[keyList.Count];
                for (int i = 0; i < keys.Length; i++ )
                {
                    keys[i] = keyList[i];
                }

				// Rueckgabe der Captions aus den Stnadard-Strings anhand der Schluessel
				return mParent.StringMan.GetRangeByKeys(keyList);
			}
			catch(Exception err)
			{
				// Every exception is logged and turned into a null result, so callers must handle
				// null rather than catch.
				ListError.AddErrorToList(err);
				return null;
			}
		}







		// Parameter ----------------------------------------------------------------------

		#region parametres

 		public XmlManager XmlMan
		{
			get{return mXmlMan;}
		}

		/// <summary>
		/// Every property below except DecimalPoints dereferences mXmlMan, so all of them require
		/// an instance constructed with a non-null parent.
		/// </summary>
		public string StandardProfileName
		{
			get{return mXmlMan.GetStandardProfileName();}
		}

		public int ContactPerson
		{
			get{return mXmlMan.GetContactPerson();}
		}

		public int LogoHightInPercentHight
		{
			get{return mXmlMan.LogoHi;}
			set
			{
				// Out-of-range values are not rejected but replaced: 0 or 150 both store 100,
				// while 40 is stored as 40.
				if(value <1 || value>100)
					value=100;
				mXmlMan.LogoHi=value;
			}
		}

		public stringCollection AddressList
		{
			get{ return mXmlMan.GetAdress();}
			set{mXmlMan.SetAddress(value);}
		}

		public intCollection ShowOnPrint
		{
			get{ return mXmlMan.GetShowOnPrint();}
			set{mXmlMan.SetShowOnPrint(value);}
		}

		/// <summary>
		/// Anzeige des Ausdruck-Vorbereitung-Fensters
		/// </summary>
		public bool LoadNewPrinter
		{
			// The attribute-existence check runs first so that a missing "newPrint" reads as true
			// instead of going through GetSetSettingsDlgBoolAttrib.
			get
			{
				// wenn 'newPrint' noch nicht bestimmt ist, ist der Default 'true'
				if(!mXmlMan.FindAttribNameInAttribes(mXmlMan.GetNamedNode("settingsDlg"),"newPrint"))
					return true;
				// Getters of the settingsDlg flags pass true as both value and third argument,
				// while setters pass the new value and false. ShowCompWith, ShowGridLines,
				// WindowOrDoorViewInside, PrintAddLenAndTol, LogoAllPages and DescriptionAllPages
				// follow the same pairing.
				return  mXmlMan.GetSetSettingsDlgBoolAttrib("newPrint",true,true);
			}
			set
			{
				mXmlMan.GetSetSettingsDlgBoolAttrib("newPrint",value,false);
			}
		}

		public bool ShowCompWith
		{
			get
			{
				return  mXmlMan.GetSetSettingsDlgBoolAttrib("compWith",true,true);
			}
			set
			{
				mXmlMan.GetSetSettingsDlgBoolAttrib("compWith",value,false);
			}
		}

		public bool ShowGridLines
		{
			get
			{
				return  mXmlMan.GetSetSettingsDlgBoolAttrib("gridlines",true,true);
			}
			set
			{
				mXmlMan.GetSetSettingsDlgBoolAttrib("gridlines",value,false);
			}
		}

		public bool WindowOrDoorViewInside
		{
			get
			{
				return  mXmlMan.GetSetSettingsDlgBoolAttrib("winOrDoorViewInside",true,true);
			}
            set
			{
				mXmlMan.GetSetSettingsDlgBoolAttrib("winOrDoorViewInside",value,false);
			}
		}

		public bool PrintAddLenAndTol
		{
			get
			{
				return  mXmlMan.GetSetSettingsDlgBoolAttrib("prntAddLenTol",true,true);
			}
            set
			{
				mXmlMan.GetSetSettingsDlgBoolAttrib("prntAddLenTol",value,false);
			}
		}

		public string ImagePath
		{
			// The same read/write pairing is used here: the getter passes an empty string and
			// true, and the setter passes the new path and false.
			get{ return mXmlMan.GetSetLogoPath("",true);	}
			set{ mXmlMan.GetSetLogoPath(value,false);	}
		}

		/// <summary>
		/// Soll das Logo auf allen Seiten gedruckt werden (auf der ersten ist es sowiso drauf)?
		/// </summary>
		public bool LogoAllPages
		{
			get{ return  mXmlMan.GetSetSettingsDlgBoolAttrib("logoPage2",true,true);	}
			set	{				mXmlMan.GetSetSettingsDlgBoolAttrib("logoPage2",value,false);			}
		}

		/// <summary>
		/// Soll die Projekt-Beschreibung auf allen Seiten gedruckt werden (auf der ersten ist sie sowiso drauf)?
		/// </summary>
		public bool DescriptionAllPages
		{
			get{ return  mXmlMan.GetSetSettingsDlgBoolAttrib("descPage2",true,true);					}
			set	{				mXmlMan.GetSetSettingsDlgBoolAttrib("descPage2",value,false);			}
		}

		public bool DoLogo
		{
			get{	return mXmlMan.AnyLogo;		}
			set	{	mXmlMan.AnyLogo=value;		}
		}

		public Color SumCol
		{
            // The stored int is read as a packed 32-bit ARGB value; Row1Col and Row2Col convert
            // the same way, and none of the three colours has a setter here.
            get { return Color.FromArgb(mXmlMan.SumColor); }
		}

		public Color Row1Col
		{
			get { return Color.FromArgb(mXmlMan.Row1Color); }
		}

		public Color Row2Col
		{
			get { return Color.FromArgb(mXmlMan.Row2Color); }
		}


		public bool AddressBlock
		{
			get{return mXmlMan.PrintAddress;}
			set{mXmlMan.PrintAddress=value;}
		}

		public int DecimalPoints
		{
			get{return mDecimals;}
			// Clamped to 1..5 rather than rejected: 0 becomes 1 and 7 becomes 5.
			// LoadOtherStandards also writes through this setter, so XML values are clamped as
			// well.
			set
			{
				// Die Einstellung hat mit der MH-Basis nichts zu tun
				// geaendert auf 5
				if(value<1)
					value=1;
				if(value>5)
					value=5;

				mDecimals=value;
			}
		}

		public bool UseStock
		{
			get{return mXmlMan.UseStock;}
			set{mXmlMan.UseStock=value;}
		}

		/// <summary>
		/// Sollen für die Dacheindeckungen diese Außenöffnungen von der Dachlänge abgezogen werden.
		/// </summary>
		public double SubstractRoofOpen
		{
			get{return mXmlMan.RoofOpen;}
			set{mXmlMan.RoofOpen=value;}
		}

		#endregion parametres





		#region PRIVATE METHODEN
		//--------------------------

		/// <summary>
		/// Konstruktor liest alle StandardFonts aus den XML Einstellungen
		/// </summary>
		/// <returns></returns>
		private bool LoadAllStandardFonts()
		{
			try
			{
				if(mXmlMan==null)
				{
					return false;
				}

				// Each assignment replaces a shared static font, which affects every user of these
				// fields and not just this instance.
				mFontAddress = mXmlMan.GetStandardFont(eFont.address);
				mFontDescription = mXmlMan.GetStandardFont(eFont.pojDescript);
				mFontTableHeader = mXmlMan.GetStandardFont(eFont.tableHeader);
				mFontColCaption = mXmlMan.GetStandardFont(eFont.colHeader);
				mFontRowCaption = mXmlMan.GetStandardFont(eFont.rowHeader);
				mFontListName = mXmlMan.GetStandardFont(eFont.listName);
				mFontAddLenAndTol =mXmlMan.GetStandardFont(eFont.addLenAndTol);
				mFontData=mXmlMan.GetStandardFont(eFont.data);

				return true;
			}
			catch(Exception err)
			{
				// The result is whatever AddErrorToList returns, not a fixed false.
				return ListError.AddErrorToList(err);
			}
		}

		/// <summary>
		/// Alle Einstellungen, die allgemein sind und nicht aus der startup.xml gelesen wurden:
		///  excelSettings, optimizingDialogDefaults und weitere
		/// </summary>
		/// <returns></returns>
		private bool LoadOtherStandards()
		{
			try
			{
				// excelSettings
				XmlNode curNode=mXmlMan.GetNamedNode("excelSettings");
				// If the excelSettings node is absent, mExcelSettings keeps the defaults of its
				// own constructor and loading continues with the options dialog.
				if(curNode!=null)
				{
                    mExcelSettings.Color = mXmlMan.GetNamedIntFromAttributes(curNode, "Color");
                    mExcelSettings.Row1Color = mXmlMan.GetNamedIntFromAttributes(curNode, "Row1Color");
                    mExcelSettings.Row2Color = mXmlMan.GetNamedIntFromAttributes(curNode, "Row2Color");

                    mExcelSettings.UseSumColor =	mXmlMan.GetNamedBoolFromAttributes(curNode,	"UseSumColor");
                    mExcelSettings.SumColor =		mXmlMan.GetNamedIntFromAttributes( curNode,	"SumColor");
                    mExcelSettings.ShowAdress =		mXmlMan.GetNamedBoolFromAttributes(curNode,	"ShowAdress");
                    mExcelSettings.ShowNotAllCols =	mXmlMan.GetNamedBoolFromAttributes(curNode,	"ShowNotAllCols");
                    mExcelSettings.StartIDx =		mXmlMan.GetNamedIntFromAttributes( curNode,	"StartIDx");

				}

				// optimizingDialogDefaults
				if(mXmlMan==null)
				{
					return false;
				}
				// A missing optsDlg node returns false and leaves mDecimals at its current value,
				// 3 on a fresh instance.
				XmlNode optsdialogNode=mXmlMan.GetNamedNode("optsDlg");
				if(optsdialogNode==null)
					return false;

				// Assigning through the property rather than the field applies the 1..5 clamp to
				// the XML value.
				DecimalPoints=mXmlMan.GetNamedIntFromAttributes(optsdialogNode,"decs");

				return true;
			}
			catch(Exception err)
			{
				return ListError.AddErrorToList(err);
			}
		}
		//--------------------------
		#endregion


		#region static methods

		/// <summary>
		/// Erstellen des Titels fuer die einzelnen Listen
		///
		/// Normal werden hier auch noch die spezielle Listen uebergeben, andererseits wird aber auch ein "Ver-und-Bindung"-Listentyp abgefragt
		/// </summary>
		/// <param name="strMan"></param>
		/// <returns></returns>
		static public stringCollection ListNames(ListsStringManager strMan)
		{
			// Equivalent to ListNames(strMan, false), which leaves out the optimisation and saw
			// lists.
			return ListNames(strMan,false);
		}

		/// <summary>
		/// Rueckgabe der Listennamen, die mit den freigeschalteten Produkten angezeigt werden koennen
		/// </summary>
		/// <param name="strMan"></param>
		/// <returns></returns>
		static public stringCollection ListNames(ListsStringManager strMan, bool notForStarting)
		{
			// Created outside the try block so the catch can return whatever was collected before
			// the exception.
			stringCollection res=new stringCollection();

			try
			{
				// Limits the loop below to at most two passes: a second pass runs only when the
				// first produced nothing.
				bool first=true;
				// falls noch kein einziges Element in res ist, koennte man wohl nicht starten. Dann werden die Sounds mit dem Produkt
				// initialisiert und die Listen werden noch einmal bestimmt
				while(true)
				{
					// When 7500 is listed, only the three lists gated by 7511, 7512 and 7513 are
					// considered, and the else branch with all other lists is skipped.
					if(SoundControl.s_IsSoundListed(7500))
					{
						if(SoundControl.s_IsSoundListed(7511))
						{
							res.Add(strMan.FindStringByKey("CarpntrLst"));		//List_MainsLst_zimLst
						}
						if(SoundControl.s_IsSoundListed(7512))
						{
							res.Add(strMan.FindStringByKey("RoofPartLst"));		//List_RoofList_dachStub
						}
						if(SoundControl.s_IsSoundListed(7513))
						{
							res.Add(strMan.FindStringByKey("roofTiles"));	//List_RoofTilesList
						}
					}
					else
					{
						// Each block tests its own set of numbers independently, so one listed
						// number can add several lists. For example, 7001 alone adds the
						// carpenter, roof part, fittings, steel parts, frame mass, 3D area, wall,
						// cover, wall component and area lists.
						if(SoundControl.s_IsSoundListed(7015) ||
							SoundControl.s_IsSoundListed(7000) ||
							SoundControl.s_IsSoundListed(7001) ||
							SoundControl.s_IsSoundListed(7002) ||
							SoundControl.s_IsSoundListed(7003) ||
							SoundControl.s_IsSoundListed(7004) ||
							SoundControl.s_IsSoundListed(7022) ||
							SoundControl.s_IsSoundListed(7019) ||
							SoundControl.s_IsSoundListed(7100) ||
							SoundControl.s_IsSoundListed(7101) ||
							SoundControl.s_IsSoundListed(7104) )
						{
							res.Add(strMan.FindStringByKey("CarpntrLst")); //List_MainsLst_zimLst
							// Opti and sawList are added right after the carpenter list, and only
							// when notForStarting is true.
							if(notForStarting) res.Add(strMan.FindStringByKey("Opti"));				// List_Opti
							if(notForStarting) res.Add(strMan.FindStringByKey("sawList"));			// List_SawList
						}

						if(SoundControl.s_IsSoundListed(7000) ||
							SoundControl.s_IsSoundListed(7002) ||
							SoundControl.s_IsSoundListed(7003) ||
							SoundControl.s_IsSoundListed(7004))
						{
							res.Add(strMan.FindStringByKey("ShifterLst"));
						}

						if(SoundControl.s_IsSoundListed(7015) ||
							SoundControl.s_IsSoundListed(7000) ||
							SoundControl.s_IsSoundListed(7001) ||
							SoundControl.s_IsSoundListed(7002) ||
							SoundControl.s_IsSoundListed(7003) ||
							SoundControl.s_IsSoundListed(7004) ||
							SoundControl.s_IsSoundListed(7022) ||
							SoundControl.s_IsSoundListed(7100) ||
							SoundControl.s_IsSoundListed(7101) ||
							SoundControl.s_IsSoundListed(7104) )
						{
							res.Add(strMan.FindStringByKey("RoofPartLst"));			// List_RoofList_dachStub
							// Roof tiles are added only inside the roof-part block, so they never
							// appear without the roof part list.
							if(SoundControl.s_IsSoundListed(7000) ||
								SoundControl.s_IsSoundListed(7003) ||
								SoundControl.s_IsSoundListed(7004))
							{
								res.Add(strMan.FindStringByKey("roofTiles"));		// List_RoofTilesList
							}
						}

						if(SoundControl.s_IsSoundListed(7000) ||
							SoundControl.s_IsSoundListed(7001) )
						{
							res.Add(strMan.FindStringByKey("Fittings"));			// List_Fittings
						}

						if(SoundControl.s_IsSoundListed(7000) ||
							SoundControl.s_IsSoundListed(7001) ||
							SoundControl.s_IsSoundListed(7003) ||
							SoundControl.s_IsSoundListed(7004) ||
							SoundControl.s_IsSoundListed(7005) ||
							SoundControl.s_IsSoundListed(7006) ||
							SoundControl.s_IsSoundListed(7022) ||
							SoundControl.s_IsSoundListed(7100) ||
							SoundControl.s_IsSoundListed(7101) ||
							SoundControl.s_IsSoundListed(7104))
						{
							res.Add(strMan.FindStringByKey("SteelParts"));			// List_SteelParts
						}

						if(SoundControl.s_IsSoundListed(7001)	 ||
							SoundControl.s_IsSoundListed(7101))
						{
							res.Add(strMan.FindStringByKey("FrameMass"));		// List_FrameMass
						}

						if(SoundControl.s_IsSoundListed(7000) ||
							SoundControl.s_IsSoundListed(7001) ||
							SoundControl.s_IsSoundListed(7019))
						{
							res.Add(strMan.FindStringByKey("threeDArea"));		// List_3DArea
						}

						if(SoundControl.s_IsSoundListed(7001))
						{
							res.Add(strMan.FindStringByKey("wallList"));		// List_wallList
							res.Add(strMan.FindStringByKey("coverList"));		// List_coverList
							res.Add(strMan.FindStringByKey("WallComp"));		// List_WallComp
						}

						if(SoundControl.s_IsSoundListed(7000) ||
							SoundControl.s_IsSoundListed(7001))
						{
							res.Add(strMan.FindStringByKey("areaList"));		// List_AreaList
						}
					}

					// The single & evaluates both sides, but the effect is the same as &&. An
					// empty first pass triggers product initialisation and one retry, and any
					// other case ends the loop.
					if(res.Count<1 & first)
					{
						// After this call the lists are recomputed. If the second pass is still
						// empty, the empty collection is returned.
						SoundControl.s_InitSoundsWithProduct(true);
						first=false;
					}
					else
					{
						break;
					}
				}
				return res;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				// On an exception, the lists collected so far are returned instead of null.
				return res;
			}
		}

		static public stringCollection MassesSubTableNames(ListsStringManager strMan)
		{
			try
			{
				// The order here is the order of the sub tables; each entry is looked up in
				// ListNameToEnum under the same key.
				return new stringCollection{																// List_Masses
					strMan.FindStringByKey("Parts"),														// List_Masses_comp
					strMan.FindStringByKey("OverView"),														// List_Masses_summary
					strMan.FindStringByKey("BoardsSmry"),													// List_Masses_board
					strMan.FindStringByKey("WallsInOut"),													// List_Masses_wall
					strMan.FindStringByKey("WinsDoors")};													// List_Masses_winOrDoor
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return null;
			}
		}

		static public stringCollection RoofSubTableNames(ListsStringManager strMan)
		{
			try
			{
				return new stringCollection{
					strMan.FindStringByKey("RoofPartLen"),													// List_RoofList_leng
					strMan.FindStringByKey("RoofPartArea")};												// List_RoofList_area
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return null;
			}
		}

		static public stringCollection MeasureSystemNames(ListsStringManager strMan)
		{
			try
			{
                // Only metric and imperial are offered here, even though
                // BabylonStringFromMeasureSystem also knows a US system.
                return new stringCollection { strMan.FindStringByKey("metric"), strMan.FindStringByKey("imperial")};
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return null;
			}
		}


		/// <summary>
		/// Rueckgabe der Strings in XML zum Runden der Werte
		/// </summary>
		/// <param name="strMan"></param>
		/// <param name="isMeter">rum die Maßeinheit richtig auszudrucken</param>
		/// <returns></returns>
		static public stringCollection StringsForRoundingBoxes(ListsStringManager strMan, bool isMeter)
		{
			try
			{
				stringCollection res=new stringCollection();
				// Each branch yields exactly two entries, full and half, so an index of 0 or 1
				// means the same rounding step for either unit.
				if(isMeter)
				{
					res.Add(strMan.FindStringByKey("toFullMtr"));
					res.Add(strMan.FindStringByKey("toHalfMtr"));
				}
				else
				{
					res.Add(strMan.FindStringByKey("toFullcm"));
					res.Add(strMan.FindStringByKey("toHalfcm"));
				}
				return res;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return null;
			}
		}

		/// <summary>
		/// Rueckgabe der Strings in XML zur Masseinheitenauswahl für die einzelnen Groessenarten
		/// </summary>
		/// <param name="strMan"></param>
		/// <param name="kind">Groesse, zB Laenge, Flaeche</param>
		/// <returns></returns>
		static public stringCollection MeasureUnits(ListsStringManager strMan, eMeasureKind kind)
		{
			try
			{
				// Returns null for nothing. Any kind not handled by the switch falls through to an
				// empty collection.
				if(kind==eMeasureKind.nothing)
				{
					return null;
				}
				stringCollection res=new stringCollection();

				switch(kind)
				{
					case eMeasureKind.distance:
						// The entry order is mm, cm, m, inch, yard, which differs from the
						// cm-first order used in EnumMeasureUnitsFromBabylonString.
						res.Add(strMan.FindStringByKey("MilliMtr"));		//roundboxMmm
						res.Add(strMan.FindStringByKey("CentiMtr"));		//roundboxCmm
						res.Add(strMan.FindStringByKey("Mtr"));				//roundboxMtr
						res.Add(strMan.FindStringByKey("Inch"));			//roundboxInch
						res.Add(strMan.FindStringByKey("Yard"));			//roundboxYard
						break;
					case eMeasureKind.area:
						res.Add(strMan.FindStringByKey("SqCentiMtr"));		//roundboxSqCm
						res.Add(strMan.FindStringByKey("SqMtr"));			//roundboxSqMtr
						res.Add(strMan.FindStringByKey("SqInch"));			//roundboxSqInch
						res.Add(strMan.FindStringByKey("SqYard"));			//roundboxSqYard
						break;
					case eMeasureKind.vol:
						res.Add(strMan.FindStringByKey("VolMtr"));			//roundboxVoulmtr
						res.Add(strMan.FindStringByKey("Brrl"));			//roundboxVolBarrel
						break;
					case eMeasureKind.angle:
						res.Add(strMan.FindStringByKey("Degree"));
						break;
				}
				return res;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return null;
			}
		}
		#region Maschinennummern

		/// <summary>
		/// Builds the timber machine numbers from a loop over 10000..10151 and then appends a fixed
		/// set. With both flags false, the loop keeps 10000..10119 and 10151, which is 121 numbers.
		/// The ten appended values then give a result of 131 entries.
		/// </summary>
		static public longArrayW MachNosTimbers(bool Battens, bool Hrbs)
		{
			longArrayW res=new longArrayW();

			try
			{
				// Alle Holz-Maschinennummern
				for(int i=10000;i<=10151;i++)
				{
					if(!Battens)
					{
						if(i==10203 || i==10126)
							continue;
					}
					else
					{
						res.Add(10203);
					}
					// Without Hrbs, the whole block 10120..10150 is skipped, and that range
					// includes the 10126 excluded above.
					if(!Hrbs)
					{
						if(i>=10120 && i<=10150)
							continue;
					}
					else	// die extra aufgefuehrten MaNos ignorieren. reinen soliden HRB gibt's nur nicht wegen i<120, nur in Kombination mit Bezugshoehen
					{
						// With Hrbs, the block stays in except for 10128, 10129 and, when Battens
						// is false, 10126.
						if(i==10129 || i==10128 || i==10502 || (!Battens && i==10126))
							continue;
					}

					res.Add(i);
				}
				// These appends run regardless of the flags. Some of them fall inside
				// 10120..10150, so when Hrbs is true they appear in addition to the copies the
				// loop already added.
				res.Add(10207); // HRB-Wand-Schwelle oder -Lage, die als Holz detailliert wird
				// Layer- und Pillar-Balken
				res.Add(10121);
				res.Add(10122);
				res.Add(10123);
				res.Add(10124);
				res.Add(10125);
				res.Add(10131);
				res.Add(10130);
				res.Add(10133);
				//   ManueParts für Dachmaterial
				res.Add(10127);

			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
			}

			return res;
		}

		static public longArrayW MachNosHRB_Solid_Coms()
		{
			longArrayW res=new longArrayW();

			try
			{
				// HRB-Bausteine
				for(int m=10120; m<=10150;m++)
				{
					// The loop adds the 31 numbers 10120..10150, and the three appended values
					// bring the total to 34.
					res.Add(m);
				}
				res.Add(10002); // V2Basement
				res.Add(10003); // V2Wall
				res.Add(10506); // V3Wall
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
			}

			return res;
		}

		/// <summary>
		/// Contains the same eight numbers that MachNosTimbers appends as layer and pillar timbers,
		/// in a different order.
		/// </summary>
		static public longArrayW MachNosHRB_PillarLayerTimber()
		{
			longArrayW res=new longArrayW();

			try
			{
				// Layer- und Pillar-Balken
				res.Add(10121);
				res.Add(10122);
				res.Add(10123);
				res.Add(10133);
				res.Add(10124);
				res.Add(10125);
				res.Add(10131);
				res.Add(10130);
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
			}

			return res;
		}

		static public longArrayW MachNosHRB_Layers()
		{
			longArrayW res=new longArrayW();

			try
			{
				// Upper bound is exclusive: 40000..40008, nine numbers.
				for(int i=40000;i<40009;i++)
				{
					res.Add(i);
				}
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
			}

			return res;
		}

		static public longArrayW MachNosRoofPartials()
		{
			return MachNosRoofPartials(false);
		}

		/// <summary>
		/// Yields 80110..80118, which is nine numbers with withVerge true and eight without, since
		/// 80114 is then skipped.
		/// </summary>
		static public longArrayW MachNosRoofPartials(bool withVerge)
		{
			longArrayW res=new longArrayW();

			try
			{
				for(int i=80110;i<80119;i++)
				{
					if(i==80114 && !withVerge)
						continue;
					res.Add(i);
				}
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
			}

			return res;
		}
		#endregion Maschinennummern




		/// <summary>
		/// Zuordnung der Listen, die neu berechnet wurden, als Label in die DataSets
		/// </summary>
		/// <param name="name"></param>
		/// <param name="sMan"></param>
		/// <returns></returns>
		static public eListTypes ListNameToEnum(string name, ListsStringManager sMan)
		{
			eListTypes res=eListTypes.error;	// Standardrueckgabe die den Fall: Zimmererliste sein kann, faengt ab - deswegen jedes Mal testen


			try
			{
				// Null or empty names return error without calling the string manager.
				if(name==null || name.Length<1)
				{
					return res;
				}
				// The name is compared with each localized title in this fixed order, and the
				// first match wins. If two keys resolve to the same text, the later key can never
				// be returned.
				if (name == sMan.FindStringByKey("CarpntrLst"))		                                    // List_MainsLst_zimLst
				{
					return eListTypes.carpenter;
				}
				if (name == sMan.FindStringByKey("sawList"))		                                    // List_SawList
				{
					return eListTypes.sawList;
				}

				// Both the roof part list title and the roof area title map to roofArea; only the
				// RoofPartLen title yields roofLen.
				if (name == sMan.FindStringByKey("RoofPartLst"))                                        // List_RoofList_dachStub
				{
					return eListTypes.roofArea;
				}
				if (name == sMan.FindStringByKey("RoofPartArea"))                                       // List_RoofList_area
				{
					return eListTypes.roofArea;
				}
				if (name == sMan.FindStringByKey("RoofPartLen"))                                        // List_RoofList_leng
				{
					return eListTypes.roofLen;
				}
				if (name == sMan.FindStringByKey("FrameMass"))                                          // List_FrameMass
				{
					return eListTypes.massesHRB;
				}

				if (name == sMan.FindStringByKey("Parts"))                                              // List_Masses_comp
				{
					return eListTypes.comps;
				}
				if (name == sMan.FindStringByKey("OverView"))                                           // List_Masses_summary
				{
					return eListTypes.summary;
				}
				if (name == sMan.FindStringByKey("BoardsSmry"))                                         // List_Masses_board
				{
					return eListTypes.boards;
				}
				if (name == sMan.FindStringByKey("WallsInOut"))                                         // List_Masses_wall
				{
					return eListTypes.walls;
				}
				if (name == sMan.FindStringByKey("WinsDoors"))                                          // List_Masses_winOrDoor
				{
					return eListTypes.winsDoors;
				}
				// OtherMass, Hardware and Stock are recognised here although ListNames never adds
				// them.
				if (name == sMan.FindStringByKey("OtherMass"))                                          // List_MassOther
				{
					return eListTypes.massesOther;
				}

				if (name == sMan.FindStringByKey("ShifterLst"))                                         // List_ShifterList verschiebliches Material, z.B. einzementierte Haftbänder
				{
					return eListTypes.shifters;
				}
				if (name == sMan.FindStringByKey("WallComp"))                                           // List_WallComp
				{
                    return eListTypes.wallComp;
				}
				if (name == sMan.FindStringByKey("SteelParts"))                                         // List_SteelParts
				{
					return eListTypes.steels;
				}
				if (name == sMan.FindStringByKey("Fittings"))                                           // List_Fittings
				{
                    return eListTypes.fittings;
				}
                if (name == sMan.FindStringByKey("Hardware"))                                           // List_Hardware
                {
                    return eListTypes.hardware;
                }
				if (name == sMan.FindStringByKey("Opti"))                                               // List_Opti
				{
					return eListTypes.opti;
				}
				if (name == sMan.FindStringByKey("Stock"))                                              // List_Stock
				{
					return eListTypes.stock;
				}
				if (name == sMan.FindStringByKey("threeDArea"))                                         // List_3DArea
				{
					return eListTypes.threeDArea;
				}
				if (name == sMan.FindStringByKey("roofTiles"))                                          // List_RoofTilesList
				{
					return eListTypes.roofTiles;
				}
				if (name == sMan.FindStringByKey("wallList"))                                           // List_wallList
				{
					return eListTypes.wallList;
				}
				if (name == sMan.FindStringByKey("coverList"))                                          // List_coverList
				{
					return eListTypes.coverList;
				}
				if (name == sMan.FindStringByKey("areaList"))                                           // List_AreaList
				{
					return eListTypes.areaList;
				}
				return res;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return eListTypes.error;
			}
		}

		/// <summary>
		/// Rueckgabe des Listentitels zur Druckeinstellung als String
		///
		/// </summary>
		/// <param name="listType"></param>
		/// <param name="sMan"></param>
		/// <param name="mainListTyp">bei true wird fuer Bauteillaenge und -flaeche der Titel der Dachbauteil-Liste zurueckgegeben</param>
		/// <returns></returns>
		static public string EnumToListName(eListTypes listType, ListsStringManager sMan, bool mainListTyp)
		{
			// Evaluated before the try block, so an exception from this first lookup is not caught
			// here. It is also the result for every enum value without a case, such as error.
			string res=sMan.FindStringByKey("CarpntrLst");

			try
			{
				switch (listType)
				{
					case eListTypes.carpenter:
						res = sMan.FindStringByKey("CarpntrLst");		//List_MainsLst_zimLst
						break;
					case eListTypes.sawList:
						res = sMan.FindStringByKey("sawList");			//List_SawList
						break;
					case eListTypes.roofParts:
						res = sMan.FindStringByKey("RoofPartLst");		//List_RoofList_dachStub
						break;
					case eListTypes.roofLen:
						// With mainListTyp true, length and area lists share the roof part list
						// title; otherwise each gets its own title.
						if(mainListTyp)
							return sMan.FindStringByKey("RoofPartLst");
						res = sMan.FindStringByKey("RoofPartLengLst");	//List_RoofList_leng
						break;
					case eListTypes.roofArea:
						if(mainListTyp)
							return sMan.FindStringByKey("RoofPartLst");
						res = sMan.FindStringByKey("RoofPartAreaLst");	//List_RoofList_area
						break;
					case eListTypes.massesHRB:
					case eListTypes.comps:
					case eListTypes.walls:
					case eListTypes.winsDoors:
					case eListTypes.summary:
					case eListTypes.boards:
					case eListTypes.wallsOut:
					case eListTypes.wallsIn:
					case eListTypes.winsDoorsOut:
					case eListTypes.winsDoorsIn:
						// All masses variants, including the inside/outside wall and window/door
						// splits, share the FrameMass title.
						res = sMan.FindStringByKey("FrameMass");		//List_FrameMass
						break;
					case eListTypes.massesOther:
						res = sMan.FindStringByKey("OtherMass");		//List_MassOther
						break;
					case eListTypes.shifters:
						res = sMan.FindStringByKey("ShifterLst");		//List_ShifterList verschiebliches Material, z.B. einzementierte Haftbänder
						break;
					case eListTypes.wallComp:
						res = sMan.FindStringByKey("WallComp");			//List_WallComp
						break;
					case eListTypes.steels:
						res = sMan.FindStringByKey("SteelParts");		//List_SteelParts
						break;
					case eListTypes.fittings:
						res = sMan.FindStringByKey("Fittings");			//List_Fittings
						break;
					case eListTypes.hardware:
						res = sMan.FindStringByKey("Hardware");			//List_Hardware
						break;
					case eListTypes.all:
						res = sMan.FindStringByKey("AllFiles");			//List_StringCollData_AllFiles
						break;
					case eListTypes.opti:
						res = sMan.FindStringByKey("Opti");				//List_Opti
						break;
					case eListTypes.threeDArea:
						res = sMan.FindStringByKey("threeDArea");		//List_3DArea
						break;
					case eListTypes.roofTiles:
						res = sMan.FindStringByKey("roofTiles");		//List_RoofTilesList
						break;
					case eListTypes.wallList:
						res = sMan.FindStringByKey("wallList");			//List_wallList
						break;
					case eListTypes.coverList:
						res = sMan.FindStringByKey("coverList");		//List_coverList
						break;
					case eListTypes.areaList:
						res = sMan.FindStringByKey("areaList");			//List_AreaList
						break;
				}
				return res;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return res;
			}
		}

		/// <summary>
		/// Umsetzung der Information aus der xml-Datei auf eine typesichere enum
		/// </summary>
		/// <param name="listTypeString"></param>
		/// <returns></returns>
		static public eListTypes EnumStringToListType(string listTypeString)
		{
			// Unknown strings, including null, fall through to default and yield sawList. Matching
			// is case-sensitive, so "Carpenter" also yields sawList.
			eListTypes res=eListTypes.sawList;

			try
			{
				switch(listTypeString)
				{
					case "carpenter":
						return eListTypes.carpenter;
					case "sawList":
						return eListTypes.sawList;
					case "roofParts":
						return eListTypes.roofParts;
					case "roofLen":
						return eListTypes.roofLen;
					case "roofArea":
						return eListTypes.roofArea;
					case "massesHRB":
						return eListTypes.massesHRB;
					case "massesOther":
						return eListTypes.massesOther;
					case "shifters":
						return eListTypes.shifters;
					case "wallComp":
						return eListTypes.wallComp;
					case "steels":
						return eListTypes.steels;
					case "fittings":
						return eListTypes.fittings;
					case "hardware":
						return eListTypes.hardware;
					case "all":
						return eListTypes.all;
					case "opti":
						return eListTypes.opti;
					case "threeDArea":
						return eListTypes.threeDArea;
					case "roofTiles":
						return eListTypes.roofTiles;
					case "wallList":
						return eListTypes.wallList;
					case "coverList":
						return eListTypes.coverList;
					case "areaList":
						return eListTypes.areaList;
					default:
						return res;
				}
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return res;
			}
		}

		/// <summary>
		/// Rueckgabe der Masseinheiten aus dem aktuellen String zur Masseinheit
		/// </summary>
		/// <param name="unitName"></param>
		/// <returns></returns>
		static public eMeasureUnits StringToEnumMeasureUnits(string unitName)
		{
			// Unknown or null names leave the result at nothing; the keys are case-sensitive XML
			// tokens, not localized text.
			eMeasureUnits res=eMeasureUnits.nothing;

			try
			{
				switch (unitName)
				{
					case "cm":
						res=eMeasureUnits.cm;
						break;
					case "mm":
						res=eMeasureUnits.mm;
						break;
					case "mtr":
						res=eMeasureUnits.mtr;
						break;
					case "sqCm":
						res=eMeasureUnits.sqCm;
						break;
					case "sqMtr":
						res=eMeasureUnits.sqMtr;
						break;
					case "inch":
						res=eMeasureUnits.inch;
						break;
					case "yard":
						res=eMeasureUnits.yard;
						break;
					case "sqInch":
						res=eMeasureUnits.sqInch;
						break;
					case "sqYard":
						res=eMeasureUnits.sqYard;
						break;
					case "volMtr":
						res=eMeasureUnits.volMtr;
						break;
					case "volBarrel":
						res=eMeasureUnits.volBarrel;
						break;
					case "degree":
						res=eMeasureUnits.degree;
						break;
				}
				return res;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return res;
			}
		}

		/// <summary>
		/// Rueckgabe der Masseinheiten aus dem aktuellen Babylon-String zur Masseinheit
		/// </summary>
		/// <param name="unitName"></param>
		/// <returns></returns>
		static public eMeasureUnits EnumMeasureUnitsFromBabylonString(ListsStringManager sMan, string unitName)
		{
			try
			{
				// Tested in a fixed order and the first equal localized string wins. Any other
				// text, including null, returns nothing.
				if(unitName==sMan.FindStringByKey("CentiMtr"))		return eMeasureUnits.cm;
				if(unitName==sMan.FindStringByKey("MilliMtr"))		return eMeasureUnits.mm;
				if(unitName==sMan.FindStringByKey("Mtr"))			return eMeasureUnits.mtr;
				if(unitName==sMan.FindStringByKey("Inch"))			return eMeasureUnits.inch;
				if(unitName==sMan.FindStringByKey("Yard"))			return eMeasureUnits.yard;

				if(unitName==sMan.FindStringByKey("SqCentiMtr"))	return eMeasureUnits.sqCm;
				if(unitName==sMan.FindStringByKey("SqMtr"))			return eMeasureUnits.sqMtr;
				if(unitName==sMan.FindStringByKey("SqInch"))		return eMeasureUnits.sqInch;
				if(unitName==sMan.FindStringByKey("SqYard"))		return eMeasureUnits.sqYard;

				if(unitName==sMan.FindStringByKey("VolMtr"))		return eMeasureUnits.volMtr;
				if(unitName==sMan.FindStringByKey("Brrl"))			return eMeasureUnits.volBarrel;

				if(unitName==sMan.FindStringByKey("Degree"))		return eMeasureUnits.degree;

				return eMeasureUnits.nothing;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return eMeasureUnits.nothing;
			}
		}

		/// <summary>
		/// Rueckgabe des bab-Strings einer Masseinheit
		/// </summary>
		/// <param name="strMan"></param>
		/// <param name="unit"></param>
		/// <returns></returns>
		static public string BabylonStringFrom_eMeasureUnit(ListsStringManager strMan, eMeasureUnits unit)
		{
			try
			{
				switch (unit)
				{
					case eMeasureUnits.cm:		 return strMan.FindStringByKey("CentiMtr");
					case eMeasureUnits.mm:		 return strMan.FindStringByKey("MilliMtr");
					case eMeasureUnits.mtr:		 return strMan.FindStringByKey("Mtr");
					case eMeasureUnits.inch:	 return strMan.FindStringByKey("Inch");
					case eMeasureUnits.yard:	 return strMan.FindStringByKey("Yard");

					case eMeasureUnits.sqCm:	return strMan.FindStringByKey("SqCentiMtr");
					case eMeasureUnits.sqMtr:	return strMan.FindStringByKey("SqMtr");
					case eMeasureUnits.sqInch:	return strMan.FindStringByKey("SqInch");
					case eMeasureUnits.sqYard:	return strMan.FindStringByKey("SqYard");

					case eMeasureUnits.volMtr:	return strMan.FindStringByKey("VolMtr");
					case eMeasureUnits.volBarrel: return strMan.FindStringByKey("Brrl");

					case eMeasureUnits.degree:	 return strMan.FindStringByKey("Degree");

					// Units without a localized string, such as nothing, return an empty string.
					default: return "";
						
				}
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return "";
			}
		}

		/// <summary>
		/// Rueckgabe der Masseinheiten-Groesse aus dem aktuellen String zur Masseinheit
		/// </summary>
		/// <param name="unitName"></param>
		/// <returns></returns>
		static public eMeasureKind StringToEnumMeasureKind(string unitName)
		{
			try
			{
				// Groups the same tokens as StringToEnumMeasureUnits by dimension; anything else
				// returns nothing.
				switch (unitName)
				{
					case "cm":
					case "mm":
					case "mtr":
					case "inch":
					case "yard":
						return eMeasureKind.distance;
					case "sqCm":
					case "sqMtr":
					case "sqInch":
					case "sqYard":
						return eMeasureKind.area;
					case "volMtr":
					case "volBarrel":
						return eMeasureKind.vol;
					case "degree":
						return eMeasureKind.angle;
					default:
						return eMeasureKind.nothing;
				}
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return eMeasureKind.nothing;
			}
		}

		/// <summary>
		/// Rueckgabe des Faktors zur Umrechnung in Meter aus der gegebenen Masseinheit
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		static public  double MeasureFactorFromUnitForMeters(eMeasureUnits unit)
		{
			try
			{
				// Returns how many of the given unit make one base unit. For example, 2 m × 100
				// gives 200 cm, and 3 m² × 10000 gives 30000 cm². Unmatched units, nothing and
				// degree all return 1.
				switch (unit)
				{
					case eMeasureUnits.cm:
						return 100;

					case eMeasureUnits.mm:
						return 1000;

					case eMeasureUnits.mtr:
						return 1;

					case eMeasureUnits.inch:
						// Example: 2 m × 39.370080 ≈ 78.74 in.
						return 39.370080;

					case eMeasureUnits.yard:
						return 1.0936;

					case eMeasureUnits.sqCm:
						return 10000;

					case eMeasureUnits.sqMtr:
						return 1;

					case eMeasureUnits.sqInch:
						return 1550.0031;

					case eMeasureUnits.sqYard:
						return 1.196029;

					case eMeasureUnits.volMtr:
						return 1;

					case eMeasureUnits.volBarrel:
						return 6.11026;

					case eMeasureUnits.degree:
						return 1;

					default:
						return 1;
				}
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return 1;
			}
		}

		/// <summary>
		/// Rueckgabe des Faktors zur Umrechnung in cm aus der gegebenen Masseinheit
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		static public double CreateFactorFromUnitForCm(eMeasureUnits unit)
		{
			try
			{
				// Returns how many centimetres, square centimetres or cubic centimetres one unit
				// holds. For example, 3 in × 2.54 = 7.62 cm and 2 m² × 10000 = 20000 cm². Units
				// without a case keep the factor 1.
				double res=1;
				switch (unit)
				{
					case eMeasureUnits.cm:
						res= 1;
						break;
					case eMeasureUnits.mm:
						res= 0.1;
						break;
					case eMeasureUnits.mtr:
						res= 100;
						break;
					case eMeasureUnits.inch:
						res= 2.54;
						break;
					case eMeasureUnits.yard:
						res= 91.44;
						break;
					case eMeasureUnits.sqCm:
						res= 1;
						break;
					case eMeasureUnits.sqMtr:
						res= 10000;
						break;
					case eMeasureUnits.sqInch:
						res= 6.45;
						break;
					case eMeasureUnits.sqYard:
						res= 8361.28;
						break;
					case eMeasureUnits.volMtr:
						res= 1000000;
						break;
					case eMeasureUnits.volBarrel:
						res= 163659.25;
						break;
				}
				return res;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				// Unlike the other helpers, which return a neutral value, this one returns -1
				// after an exception.
				return -1;
			}
		}

        /// <summary>
        /// Ruegabe eines Profils fuer den Optimierunsdialog aus XML
        /// </summary>
        /// <param name="profName">String aus dem Optimierungsdialog</param>
        /// <returns></returns>
		static public eOptiProfile EnumProfilFromString(string profName)
		{
			try
			{
				// Only the exact single capitals A to F map to profiles; anything else, including
				// null, yields A.
				switch (profName)
				{
					case "A":
						return eOptiProfile.A;
					case "B":
						return eOptiProfile.B;
					case "C":
						return eOptiProfile.C;
					case "D":
						return eOptiProfile.D;
					case "E":
						return eOptiProfile.E;
					case "F":
						return eOptiProfile.F;
					default:
						return eOptiProfile.A;
				}

			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return eOptiProfile.A;
			}
		}

		/// <summary>
		/// Rueckgabe des Babylon-Strings des eMeasureSystems
		/// </summary>
		/// <param name="sMan"></param>
		/// <param name="sys"></param>
		/// <returns></returns>
		static public string BabylonStringFromMeasureSystem(ListsStringManager sMan, eMeasureSystem sys)
		{
			try
			{
				switch(sys)
				{
					case eMeasureSystem.metric:
						return sMan.FindStringByKey("metric");
					case eMeasureSystem.imperial:
						return sMan.FindStringByKey("imperial");
					case eMeasureSystem.us:
						return sMan.FindStringByKey("US-AMI");
				}
				// Enum values without a case get the metric string; an exception yields an empty
				// string instead.
				return sMan.FindStringByKey("metric");
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return "";
			}
		}

		/// <summary>
		/// Rueckgabe der eMeasureSystems aus dem Babylon-String
		/// </summary>
		/// <param name="sMan"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		static public eMeasureSystem EnumMeasureSystemFromBabylon(ListsStringManager sMan, string name)
		{
			try
			{
				eMeasureSystem res=eMeasureSystem.metric;

				// The checks are not chained with else, so a later match overrides an earlier one.
				// If two keys share the same text, the last one, us, wins, and an unmatched name
				// stays metric.
				if(name==sMan.FindStringByKey("metric"))
					res=eMeasureSystem.metric;
				if(name==sMan.FindStringByKey("imperial"))
					res=eMeasureSystem.imperial;
				if(name==sMan.FindStringByKey("US-AMI"))
					res=eMeasureSystem.us;

				return res;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return eMeasureSystem.metric;
			}
		}

		/// <summary>
		/// Rueckgabe des zu einem eMeasureUnits passenden eMeasureSystem
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		static public eMeasureSystem EnumMeasureSystemFromUnit(eMeasureUnits unit)
		{
			try
			{
				// Only these five units count as imperial; every other unit, including degree and
				// nothing, is reported as metric.
				if(unit==eMeasureUnits.inch ||
					unit==eMeasureUnits.yard ||
					unit==eMeasureUnits.sqInch ||
					unit==eMeasureUnits.sqYard ||
					unit==eMeasureUnits.volBarrel)
					return eMeasureSystem.imperial;

				return eMeasureSystem.metric;
			}
			catch(Exception err)
			{
				ListError.AddErrorToList(err);
				return eMeasureSystem.metric;
			}
		}






		/// <summary>
		/// 1 / 2.54 ≈ 0.393700787, so the two inch factors are reciprocals of each other.
		/// </summary>
		static double UnitCmToInchFactor=0.393700787;
		public static double UnitInchToCmFactor=2.54;


		/// <summary>
		/// 37.79527559 × 0.026458333 ≈ 1, so these two factors are reciprocals of each other as
		/// well.
		/// </summary>
		static double UnitCmToPixelFactor=37.79527559;
		static double UnitPixelToCmFactor=0.026458333;



		/// <summary>
		/// convert centimetres (double)  to Inch (double)
		/// </summary>
		/// <param name="cm"></param>
		/// <returns></returns>
		static public double CentimetresToInch(double cm)
		{
			// Example: 2.54 cm × 0.393700787 ≈ 1.0 in.
			return cm*UnitCmToInchFactor;
		}

		static public double PixelToCm(int pixel)
		{
			// Example: 100 pixels × 0.026458333 ≈ 2.646 cm.
			return Convert.ToDouble(pixel)*UnitPixelToCmFactor;
		}


		/// <summary>
		/// convert centimetres (double) to Pixel (int)
		/// </summary>
		/// <param name="cm"></param>
		/// <returns></returns>
		static public int CentimetresDoubleToPixel(double cm)
		{
			// The cast truncates toward zero rather than rounding: 2.5 cm gives 94.488 and returns
			// 94.
			return (int)(cm*UnitCmToPixelFactor);
		}
		#endregion static methods
	}

}
