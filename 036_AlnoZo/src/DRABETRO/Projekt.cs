using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace DRABETRO {

  /// <summary>
  /// Projekt Klasse als Basis eines Datenprojektes
  /// </summary>
	[Serializable]
  public class Projekt
  {
    /// <summary>
    /// Version des Projektes
    /// </summary>		
    [XmlAttribute("Version")]
    public int ProjectVersion = 0;
    
    /// <summary>
    /// Name des Projektes
    /// </summary>		
    [XmlAttribute("Name")]
    public string ProjectName = "";

    /// <summary>
    /// Klassen für die Projektdaten
    /// </summary>		
    [XmlElement("Projektdaten")]
    public Projektdaten ProjectData = new Projektdaten();

    /// <summary>
    /// Klassen für die Ansichtsdaten
    /// </summary>		
    [XmlElement("Zeichnung")]
    public ProjektView aktView = new ProjektView();

    #region Konstruktoren
    /// <summary>
    /// XmlSerializer needs this constructor. Fields keep their initializer defaults: version 0,
    /// empty name, and fresh data and view objects.
    /// </summary>
    public Projekt()
    {
    }

    /// <summary>
    /// Replaces ProjectData with a new Projektdaten from its parameterless constructor. aktView
    /// keeps its default empty view.
    /// </summary>
    public Projekt(int pVers, string pName)
    {
      ProjectVersion = pVers;
      ProjectName = pName;
      ProjectData = new Projektdaten();
    }

    /// <summary>
    /// pData is stored by reference. If pData is null, ProjectData stays null and the Projektdaten
    /// element is left out on save.
    /// </summary>
    public Projekt(int pVers, string pName, Projektdaten pData)
    {
      ProjectVersion = pVers;
      ProjectName = pName;
      ProjectData = pData;
    }
    #endregion

    /// <summary>
    /// Rueckgabe den Dachenums;
    /// </summary>
    /// <param name="num">Nummer des Dachtyps</param>
    /// <returns></returns>
    public eType getRoofEnum(int num)
    {
      // Maps numeric roof type codes to eType. The checks test distinct values, so their order
      // does not matter. Any code not listed, including 0 or negative numbers, returns eType.Dach,
      // the same result as 80400.
      if (num == 80400) return eType.Dach;
      if (num == 80415) return eType.Satteldachgaube;
      if (num == 80411) return eType.Wallmdachgaube;
      if (num == 80410) return eType.Fledermausgaube;
      if (num == 80414) return eType.Trapezgaube;
      if (num == 80399) return eType.Roof_BEGIN;
      if (num == 80413) return eType.Rundgaube;
      if (num == 80412) return eType.Fledermaus;
      if (num == 8045) return eType.Roof_END;
      return eType.Dach;
    }

    #region SerializeObjekt(string path)
    /// <summary>
    /// Objekt serialisiern
    /// </summary>
    /// <param name="path">Dateiname</param>		
    public void SerializeObjekt(string path)
    {
      StreamWriter sw = null;
      // Any failure is logged through Globals.AddError and swallowed. Examples are a bad path,
      // denied access or a serializer setup error. Callers get neither an exception nor a return
      // value to detect it.
      try
      {
        XmlSerializer myXML = new XmlSerializer(typeof(Projekt));
        // Overwrites an existing file (append = false) and writes with code page 28591
        // (ISO-8859-1). Characters outside that code page are replaced during encoding. The XML
        // declaration names this encoding.
        using (sw = new StreamWriter(path, false, Encoding.GetEncoding(28591)))
        {
          myXML.Serialize(sw, this);
        }
      }
      catch (Exception unexpected)
      {
        BeaverDll.Common.Globals.AddError(unexpected);
      }
      return;
    }
    #endregion

  }

  /// <summary>
  /// String Attribut-Klasse
  /// </summary>
  public class StrVal
  {
   /// <summary>
    /// String-Attribut-Wert
    /// </summary>
    [XmlAttribute("Value")]
    public	string Value = "";

    #region
    public StrVal()
		{
		}
	
    /// <summary>
    /// Wraps a plain string so it is written as the Value attribute of its own element, e.g.
    /// &lt;wsoPLZ Value="0" /&gt;.
    /// </summary>
    public StrVal(string val)
		{
			Value = val;
		}
    #endregion
  }

  /// <summary>
  /// Klasse von Projektdaten für Windsogoptionen
  /// </summary>		
	public class Windsog
	{
    /// <summary>
    /// Projekt-PLZ
    /// </summary>		
		[XmlElement("wsoPLZ")]
		public StrVal PLZ = new StrVal("0");
	
    /// <summary>
    /// Index der Eindeckung
    /// </summary>		
    [XmlElement("wsoEindeckungAbsIdx")]
		public StrVal AbsIdx = new StrVal("0");
		
    /// <summary>
    /// Projekt-Ort
    /// </summary>		
		[XmlElement("wsoOrt")]
		public StrVal Ort = new StrVal("0");
	
    /// <summary>
    /// Projekt-Ortsteil
    /// </summary>		
		[XmlElement("wsoOrtsteil")]
		public StrVal OrtsTeil = new StrVal("0");	
	
		/// <summary>
		/// All four options default to the string "0" rather than empty, so an untouched project
		/// still writes every element.
		/// </summary>
		public Windsog()
		{
		}
	}
  
  /// <summary>
  /// Klasse für die Ansichtsdaten
  /// </summary>		
	public class ProjektView
	{
    /// <summary>
    /// Version der Klasse ProjektView
    /// </summary>		
		[XmlAttribute("Version")]
		public int PViewVersion = 1;
		
    /// <summary>
    /// Klasse der Dachmodelle mit den einzelnen Flächen
    /// </summary>		
		[XmlElement("Dach")]
		public System.Collections.Generic.List<Roof> Dach = new System.Collections.Generic.List<Roof>();

    /// <summary>
    /// Liste der Dachfenster
    /// </summary>		
		[XmlElement("Dachfenster")]
		public System.Collections.Generic.List<RoofLight> Dachfenster = new System.Collections.Generic.List<RoofLight>();

    /// <summary>
    /// Klasse der Kanten
    /// </summary>		
		public System.Collections.Generic.List<Kante> Kanten = new System.Collections.Generic.List<Kante>();

    /// <summary>
    /// Konstruktor für die Klasse Projektview
    /// </summary>		
		public ProjektView()
		{
		}
	}
  

  /// <summary>
  /// Klasse Dach
  /// </summary>		
  public class Roof
	{
    /// <summary>
    /// Dachname
    /// </summary>		
    [XmlAttribute("Name")]
		public string	RoofName = "Dach";

    /// <summary>
    /// Dach GUID
    /// </summary>		
    [XmlAttribute("GUID")]
		public string RoofGuId = "";
	
    /// <summary>
    /// Y-Grundwert
    /// </summary>		
		[XmlAttribute("RefPointY")]
		public string RoofRefPointY = "0,0";
    
    /// <summary>
    /// X-Grundwert
    /// </summary>		
    [XmlAttribute("RefPointX")]
		public string RoofRefPointX = "0,0";
	
    /// <summary>
    /// Grundwinkel
    /// </summary>		
    [XmlAttribute("Grundwinkel")]
		public string RoofBasicAngle = "0";
	
    /// <summary>
    /// Tag -1 : off; 1 : on;
    /// </summary>		
    [XmlAttribute("Tag")]
		public int RoofTag = -1;

    /// <summary>
    /// 0 : off, 1 : on
    /// </summary>		
    [XmlAttribute("AufmassAusgabe")]
    public int AAusgabe = 1;
	
    /// <summary>
    /// CALMEVEX-DataString
    /// </summary>		
    [XmlElement("CalmevexRoofData")]
		public string  calmevexDataString = "";
	
    /// <summary>
    /// Array aus Klasse Area
    /// </summary>		
    [XmlElement("_Flaeche_")]
		public	System.Collections.Generic.List<Area> RoofAreas = new System.Collections.Generic.List<Area>();
		
    /// <summary>
    /// Klasse Standardflaechen
    /// </summary>		
    public Standardflaechen Standardflaechen = new Standardflaechen();

    /// <summary>
    /// XmlSerializer needs this constructor. Unlike the other constructors, it leaves RoofAreas and
    /// Standardflaechen.RoofAreas as two separate empty lists.
    /// </summary>
    public Roof()
		{
		}
		
    /// <summary>
    /// Konstruktor der Klasse Dach ohne Area
    /// </summary>
    /// <param name="rName">Dach-ENUM Name</param>
    /// <param name="aaus">0 = off | 1 = on</param>
    /// <param name="rTag">-1 = off | 1 = on</param>
    /// <param name="rBasicAngle"></param>
    /// <param name="rRefPointY"></param>
    /// <param name="rRefPointX"></param>
    /// <param name="rGuId"></param>  
    public Roof(eType rName, int aaus, int rTag, string rBasicAngle, string rRefPointY, string rRefPointX, string rGuId)
		{
			// Stores the enum member name, e.g. eType.Dach becomes "Dach". Renaming an enum member
			// therefore changes what gets saved.
			RoofName = rName.ToString();
      AAusgabe = aaus;
			RoofTag = rTag;
			RoofBasicAngle = rBasicAngle;
			RoofRefPointY = rRefPointY;
			RoofRefPointX = rRefPointX;
			RoofGuId = rGuId;
				
			// Null lists are left out of the XML entirely. On reload the field initializers supply
			// empty lists again, so null does not survive a save and reload.
			RoofAreas = null;
			Standardflaechen.RoofAreas = null;
		}
    /// <summary>
    /// Konstruktor der Klasse Dach mit Area
    /// </summary>
    /// <param name="rName">Dach-ENUM Name</param>
    /// <param name="aaus">0 = off | 1 = on</param>
    /// <param name="rTag">-1 = off | 1 = on</param>
    /// <param name="rBasicAngle"></param>
    /// <param name="rRefPointY"></param>
    /// <param name="rRefPointX"></param>
    /// <param name="rGuId"></param>  
    /// <param name="rAreas">Liste der Flächen</param>
    public Roof(eType rName, int aaus, int rTag, string rBasicAngle, string rRefPointY, string rRefPointX, string rGuId, System.Collections.Generic.List<Area> rAreas)
		{
			RoofName = rName.ToString();
      AAusgabe = aaus;
			RoofTag = rTag;
			RoofBasicAngle = rBasicAngle;
			RoofRefPointY = rRefPointY;
			RoofRefPointX = rRefPointX;
			RoofGuId = rGuId;
				
			// Both fields now refer to the same list, so an area added through one appears in the
			// other. The areas are written twice, once under the roof and once under
			// Standardflaechen. After loading they are two independent lists.
			RoofAreas = rAreas;
			Standardflaechen.RoofAreas = rAreas;
		}
  }
  
  /// <summary>
  /// Klasse Dachfenster
  /// </summary>		
  public class RoofLight : Roof
	{
		/// <summary>
		/// XmlSerializer needs this constructor. RoofLight adds no fields, so it is saved exactly
		/// like Roof.
		/// </summary>
		public RoofLight()
		{
		}
		
    /// <summary>
    /// Konstruktor der Klasse Dachfenster ohne Area
    /// </summary>
    /// <param name="rName">Dach-ENUM Name</param>
    /// <param name="rTag">-1 = off | 1 = on</param>
    /// <param name="rBasicAngle"></param>
    /// <param name="rRefPointY"></param>
    /// <param name="rRefPointX"></param>
    /// <param name="rGuId"></param>  
    public RoofLight(eType rName, int aaus, int rTag, string rBasicAngle, string rRefPointY, string rRefPointX, string rGuId)
		{
			// The base parameterless constructor runs first, and these assignments then overwrite
			// its defaults.
			RoofName = rName.ToString();
      AAusgabe = aaus;
      RoofTag = rTag;
			RoofBasicAngle = rBasicAngle;
			RoofRefPointY = rRefPointY;
			RoofRefPointX = rRefPointX;
			RoofGuId = rGuId;
				
			RoofAreas = null;
			Standardflaechen.RoofAreas = null;
		}
    /// <summary>
    /// Konstruktor der Klasse Dachfenster mit Area
    /// </summary>
    /// <param name="rName">Dach-ENUM Name</param>
    /// <param name="rTag">-1 = off | 1 = on</param>
    /// <param name="rBasicAngle"></param>
    /// <param name="rRefPointY"></param>
    /// <param name="rRefPointX"></param>
    /// <param name="rGuId"></param>  
    /// <param name="rAreas">Liste der Flächen</param>
    public RoofLight(eType rName, int aaus, int rTag, string rBasicAngle, string rRefPointY, string rRefPointX, string rGuId, System.Collections.Generic.List<Area> rAreas)
		{
			RoofName = rName.ToString();
      AAusgabe = aaus;
      RoofTag = rTag;
			RoofBasicAngle = rBasicAngle;
			RoofRefPointY = rRefPointY;
			RoofRefPointX = rRefPointX;
			RoofGuId = rGuId;
				
			// As in Roof, the two area fields share one list instance.
			RoofAreas = rAreas;
			Standardflaechen.RoofAreas = rAreas;
		}
  }
  
  /// <summary>
  /// Klasse Standardflaechen
  /// </summary>		
  public class Standardflaechen
	{
    /// <summary>
    /// Array aus Klasse Area
    /// </summary>		
    [XmlElement("_Flaeche_")]
		public System.Collections.Generic.List<Area> RoofAreas = new System.Collections.Generic.List<Area>();

		public Standardflaechen()
		{
		}
	}

  /// <summary>
  /// Klasse einer einzelnen Fläche
  /// </summary>		
  public class Area
	{
    /// <summary>
    /// Typ Guid der Fläche
    /// </summary>		
    [XmlAttribute("TYPGUID")]
		public string AreaTypGuId = "{}";

    /// <summary>
    /// Guid der Fläche
    /// </summary>		
    [XmlAttribute("GUID")]
		public string GUID = "{}";

    /// <summary>
    /// Flächen Typ
    /// </summary>		
    [XmlAttribute("Typ")]
		public eType AreaType = eType.Standard;
	
    /// <summary>
    /// Flächenuntertyp
    /// </summary>		
    [XmlAttribute("UnterTyp")]
		public eType AreaUnderType = eType.Standard;
	
    /// <summary>
    /// Überstand
    /// </summary>		
    [XmlAttribute("Ueberstand")]
		public string AreaRideOut = "0";
	
    /// <summary>
    /// Traufhöhe
    /// </summary>		
    [XmlAttribute("Traufhoehe")]
		public string AreaEaves = "0";

    /// <summary>
    /// 0 : off, 1 : on
    /// </summary>		
    [XmlAttribute("AufmassAusgabe")]
    public int AreaOversizeEdition = 1;

    /// <summary>
    /// Decklänge der Fläche
    /// </summary>		
    [XmlAttribute("CoverageLength")]
    public string Decklaenge = "";

    /// <summary>
    /// Liste der zusätzlichen Fehlflächen
    /// </summary>		
    [XmlElement("_Flaeche_")]
		public System.Collections.Generic.List<Area> Fehlflaeche = new System.Collections.Generic.List<Area>();
	
    /// <summary>
    /// Liste der Eckpunkte der Fläche
    /// </summary>		
    [XmlElement("TPunkt")]
		public System.Collections.Generic.List<TPoint> Points = new System.Collections.Generic.List<TPoint>();
	
    /// <summary>
    /// Grundlinie der Fläche
    /// </summary>		
    [XmlElement("Grundlinie")]
		public THilfslinie mRefLine = new THilfslinie();

    /// <summary>
    /// Defaults are type and subtype eType.Standard, both GUIDs "{}", Aufmass output on (1), and
    /// empty Fehlflaeche and Points lists.
    /// </summary>
    public Area()
		{
		}
		
    /// <summary>
    /// Konstruktor der Klasse Area ohne Points
    /// </summary>
    /// <param name="AOversizeEdition">0 = off | 1 = on</param>
    /// <param name="AEaves"></param>
    /// <param name="ARideOut"></param>
    /// <param name="AUnderType">Unter-Typ</param>
    /// <param name="AType">Typ</param>
    /// <param name="ATypeGuId">Typ-GUID</param>  
    public Area(int AOversizeEdition, string AEaves, string ARideOut, eType AUnderType, eType AType, string ATypeGuId)
		{
      AreaOversizeEdition = AOversizeEdition;
      AreaEaves = AEaves;
			AreaRideOut = ARideOut;
			AreaUnderType = AUnderType;
			AreaType = AType;
			AreaTypGuId = ATypeGuId;
				
      // Points is left null and omitted on save. GUID keeps "{}" because neither constructor sets
      // it.
      Points = null;
		}
		
    /// <summary>
    /// Konstruktor der Klasse Area mit Points
    /// </summary>
    /// <param name="AOversizeEdition">0 = off | 1 = on</param>
    /// <param name="AEaves"></param>
    /// <param name="ARideOut"></param>
    /// <param name="AUnderType">Unter-Typ</param>
    /// <param name="AType">Typ</param>
    /// <param name="ATypeGuId">Typ-GUID</param>  
    /// <param name="points">Liste der Punkte der Fläche</param>
    public Area(int AOversizeEdition, string AEaves, string ARideOut, eType AUnderType, eType AType, string ATypeGuId, System.Collections.Generic.List<TPoint> points)
		{
      AreaOversizeEdition = AOversizeEdition;
      AreaEaves = AEaves;
			AreaRideOut = ARideOut;
			AreaUnderType = AUnderType;
			AreaType = AType;
			AreaTypGuId = ATypeGuId;
			// The caller's list is stored by reference. Fehlflaeche stays an empty list.
			Points = points;
		}
	}
  
  /// <summary>
  /// Klasse eine einzelnen Punktes
  /// </summary>
	public class TPoint
	{
    /// <summary>
    /// 0 : off | 1 : on
    /// </summary>		
    [XmlAttribute("Aufmassausgabe")]
    public int AufmassAusgabe = 0;

    /// <summary>
    /// X-Wert
    /// </summary>		
    [XmlAttribute("X")]
		public string x = "0,0";

    /// <summary>
    /// Y-Wert
    /// </summary>		
    [XmlAttribute("Y")]
		public string y = "0,0";

    /// <summary>
    /// Z-Wert
    /// </summary>		
    [XmlAttribute("Z")]
		public string z = "0,0";
		
    public TPoint()
		{
		}
			
    /// <summary>
    /// Coordinates are kept as the given strings and parsed only in GetPoint. Malformed text is
    /// therefore accepted here and becomes 0.0 later.
    /// </summary>
    public TPoint(string X, string Y, string Z, int AAusgabe)
		{
			x = X;
			y = Y;
			z = Z;
      AufmassAusgabe = AAusgabe;
    }

    #region GetPoint()

    /// <summary>
    /// Rückgabe des Punktes als VecXYZ, skaliert mit factor
    /// </summary>
    /// <param name="factor"></param>
    /// <returns></returns>
    internal BeaverDll.Common.VecXYZ GetPoint(double factor)
    {
      // Each coordinate that fails to parse becomes 0.0 on its own. Example: x "1,5", y "abc", z
      // "2" with factor 1000 gives (1500, 0, 2000).
      double x1 = toDouble(x);
      double y1 = toDouble(y);
      double z1 = toDouble(z);
      return new BeaverDll.Common.VecXYZ(factor * x1, factor * y1, factor * z1);
    }

    #endregion

    #region toDouble(string val)
    /// <summary>
    /// Umwandlung String in double (Koordinaten)
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    private double toDouble(string val)
    {
      double ret;
      try
      {
        // LCID 1033 is en-US. The user's overrides apply when this matches the user's Windows
        // culture, so the separator may not be ".". The branch converts the input to whichever
        // separator the culture reports.
        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(1033);
        if (culture.NumberFormat.NumberDecimalSeparator == ",")
        {
          val = val.Replace('.', ',');
        }
        else
        {
          // "1,5" and "1.5" both become 1.5. A value with a thousands separator such as "1,234.5"
          // becomes "1.234.5" and fails to parse.
          val = val.Replace(',', '.');
        }
        ret = System.Convert.ToDouble(val, culture.NumberFormat);
      }
      catch
      {
        // Null input (Replace throws) and unparseable text both yield 0.0, the same as a real
        // zero.
        ret = 0.0;
      }
      return ret;
    }
    #endregion
  }
  
  /// <summary>
  /// Projektdatenklasse
  /// </summary>
	public class Projektdaten
	{
    /// <summary>
    /// Projektnummer
    /// </summary>		
    [XmlAttribute("Projektnummer")]
		public string ProjNumber = "0";

    /// <summary>
    /// Neubau ja oder nein
    /// </summary>		
    [XmlAttribute("IsNeubau")]
		public bool isNew = true;

    /// <summary>
    /// Name des Bau-Herren
    /// </summary>		
    [XmlElement("Bauherr")]
		public string Builder = "";

    /// <summary>
    /// Hilfslinien im Projekt
    /// </summary>
    public System.Collections.Generic.List<THilfslinie> Hilfslinien = new System.Collections.Generic.List<THilfslinie>();

    /// <summary>
    /// Klasse Windsogdaten im Projekt
    /// </summary>		
    [XmlElement("Windsogoptionen")]
		public Windsog wSog = new Windsog();
	

    #region Konstruktoren
    /// <summary>
    /// XmlSerializer needs this constructor. It keeps an empty Builder string and an empty
    /// Hilfslinien list.
    /// </summary>
    public Projektdaten()
    {
    }
		
    public Projektdaten(int pNumber, bool isNewProj)
    {
			// The number is stored as text, e.g. 42 becomes "42".
			ProjNumber = pNumber.ToString();
			isNew = isNewProj;
			// A null Builder and null Hilfslinien are left out of the XML. After reload they come
			// back as "" and an empty list.
			Builder = null;
			Hilfslinien = null;
		}
		
    public Projektdaten(int pNumber, bool isNewProj, string builder)
    {
			ProjNumber = pNumber.ToString();
			isNew = isNewProj;
			Builder = builder;
			Hilfslinien = null;
		}
		
    public Projektdaten(int pNumber, bool isNewProj, string builder, System.Collections.Generic.List<THilfslinie> hLines)
    {
			ProjNumber = pNumber.ToString();
			isNew = isNewProj;
			Builder = builder;
			// hLines is stored by reference.
			Hilfslinien = hLines;
		}
    #endregion
  }

  /// <summary>
  /// Hilfslinie im Projekt
  /// </summary>		
	public class THilfslinie
  {
    /// <summary>
    /// Theoretisch zwei Punkte die im Projekt eine Hilfslinie darstellen
    /// </summary>		
    [XmlElement("TPunkt")]
		public System.Collections.Generic.List<TPoint> p = new System.Collections.Generic.List<TPoint>();
	
		public THilfslinie()
		{
		}

    /// <summary>
    /// Adds the points in order, so p[0] is point1 and p[1] is point2. A loaded file may hold any
    /// number of points.
    /// </summary>
    public THilfslinie(TPoint point1, TPoint point2)
    {
      p.Add(point1);
      p.Add(point2);
    }
  }

  /// <summary>
  /// Kantenklasse
  /// </summary>
  public class Kante
  {
    /// <summary>
    /// Linientyp
    /// </summary>
    [XmlAttribute("Typ")]
    public string Typ;

    /// <summary>
    /// StartPunkt als String
    /// </summary>
    [XmlAttribute("Startpunkt")]
    public string Startpunkt = "";
    
    /// <summary>
    /// EndPunkt als String
    /// </summary>
    [XmlAttribute("Endpunkt")]
    public string Endpunkt = "";

    /// <summary>
    /// GUID-ID Fläche1
    /// </summary>
    [XmlAttribute("IdFlaeche1")]
    public string IdFlaeche1 = "";
    
    /// <summary>
    /// GUID-ID Fläche2
    /// </summary>
    [XmlAttribute("IdFlaeche2")]
    public string IdFlaeche2 = "";

    /// <summary>
    /// Speichert die RaltaLia-IDs dieser Kante.
    /// </summary>
    [NonSerialized]
    internal System.Collections.Generic.List<int> mRaltaliaIDs = new System.Collections.Generic.List<int>();

    #region Konstruktoren
    /// <summary>
    /// Typ stays null, so its attribute is omitted until it is set. mRaltaliaIDs is internal and not
    /// written by XmlSerializer, so it is empty after loading.
    /// </summary>
    public Kante()
    {
    }
    #endregion

    #region GetStartPunkt()

    /// <summary>
    /// Start-Punkt als VecXYZ
    /// </summary>
    /// <returns></returns>
    internal BeaverDll.Common.VecXYZ GetStartPunkt(double factor)
    {
      try
      {
        // A null or empty Startpunkt gives a default-constructed VecXYZ. A failed parse returns
        // the same value.
        if (Startpunkt == null ||
            Startpunkt == String.Empty)
        {
          return new BeaverDll.Common.VecXYZ();
        }

        double x1 = 0, y1 = 0, z1 = 0;
        // Exceptions from GetXYZValues, such as too few tokens, are logged by the catch below.
        if (GetXYZValues(Startpunkt, ref x1, ref y1, ref z1))
        {
          return new BeaverDll.Common.VecXYZ(x1 * factor, y1 * factor, z1 * factor);
        }
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }

      return new BeaverDll.Common.VecXYZ();
    }

    #endregion

    #region GetEndPunkt()

    /// <summary>
    /// End-Punkt als VecXYZ
    /// </summary>
    /// <returns></returns>
    internal BeaverDll.Common.VecXYZ GetEndPunkt(double factor)
    {
      try
      {
        // Mirrors GetStartPunkt, but for Endpunkt.
        if (Endpunkt == null ||
            Endpunkt == String.Empty)
        {
          return new BeaverDll.Common.VecXYZ();
        }

        double x1 = 0, y1 = 0, z1 = 0;
        if (GetXYZValues(Endpunkt, ref x1, ref y1, ref z1))
        {
          return new BeaverDll.Common.VecXYZ(x1 * factor, y1 * factor, z1 * factor);
        }
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }

      return new BeaverDll.Common.VecXYZ();
    }
    #endregion

    /// <summary>
    /// Expects at least three space-separated tokens and drops the first two characters of each.
    /// Example: "X:1,5 Y:2 Z:0" gives 1.5, 2 and 0. Extra tokens are ignored. Fewer tokens, a
    /// double space or a token shorter than two characters throws, and the callers catch it.
    /// </summary>
    private bool GetXYZValues(string val, ref double x, ref double y, ref double z)
    {
      if (val != null &&
          val != String.Empty)
      {
        string[] xyzVal = val.Split(' ');
        x = toDouble(xyzVal[0].Substring(2)); // 0ter Eintrag ist 'X x'
        y = toDouble(xyzVal[1].Substring(2)); // 1ter Eintrag ist 'Y y'
        z = toDouble(xyzVal[2].Substring(2)); // 2ter Eintrag ist 'Z z'
        return true;
      }

      return false;
    }

    #region toDouble(string val)
    /// <summary>
    /// Umwandlung String in double (Koordinaten)
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    private double toDouble(string val)
    {
      double ret;
      try
      {
        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(1033);
        if (culture.NumberFormat.NumberDecimalSeparator == ",")
        {
          val = val.Replace('.', ',');
        }
        else
        {
          val = val.Replace(',', '.');
        }
        ret = Convert.ToDouble(val, culture.NumberFormat);
      }
      catch
      {
        ret = 0.0;
      }
      return ret;
    }
    #endregion
  }
}
