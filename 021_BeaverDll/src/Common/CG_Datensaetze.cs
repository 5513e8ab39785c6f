/*
 * Serializable material records and typed lists of them: a material entry with a group code,
 * texture settings, a hatch style and line and fill colors, plus a visual material with
 * coefficients and two RGB triples. Each collection only casts the untyped list of CollectionBase,
 * so its indexer and Add take and return the record type directly.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
namespace BeaverDll.Common

{
	//-------------
	// Materialdatenbank
	//--------------
	[Serializable]
	public class DataSetMat
	{
		public const int WOOD = 1;
		public const int METALS = 2;
		public const int BETON = 3;
		public const int ROOF = 4;
		public const int OTHER = 5;
		public string msName="";
		public string msName2 ="";
		/// <summary>
		/// Defaults to the WOOD group; the field holds one of the constants above as a plain int,
		/// and nothing checks the value on assignment.
		/// </summary>
		public int miGruppe =(int) DataSetMat.WOOD;
		public string msTextur="";
		public int miTexOffset;
		public double mdTexSkalX =1.0;
		public double mdTexSkalY=1.0;
		public string msHatchStyle = "";
		/// <summary>
		/// -1 marks an unset color; the ARGB getters then return black for lines and white for
		/// fills.
		/// </summary>
		int mcLineColor = -1;
		int mcFillColor = -1;
		
		public DataSetMat()
		{
			
		}
		public string MaterialKurz
		{
			get
			{
				return msName;
			}
		} 
		public string MaterialLang	
		{
			get
			{
				// Falls back to the short name when msName2 is empty, so a record with only msName
				// gives that name from both properties.
				if(msName2.Length > 0)
					return msName2;
				
				return msName;
			}
		}
		public int LineColorArgb
		{
			get
			{
				if(mcLineColor == -1)
					return System.Drawing.Color.Black.ToArgb();
				return mcLineColor;
			}
			set
			{
				mcLineColor = value;
			}
		}
		
		public int FillColorArgb
		{
			get
			{
				if(mcFillColor == -1)
					return System.Drawing.Color.White.ToArgb();
				return mcFillColor;
			}
			set
			{
				mcFillColor =value;
			}
		}
	}
	[Serializable] //-- Materialdatenbank
	public class DataSetMatCollection : System.Collections.CollectionBase
	{
		public DataSetMat this[int i]
		{
			get { return (DataSetMat) List[i]; }
			set { List[i] = value; }
		}
		public int Add(DataSetMat ds) 
		{  
			return List.Add(ds); 
		}
	}
	//-------
	[Serializable]
	public class rgbdiffus
	{
		public int R=1;
		public int G=1;
		public int B=1;

		public rgbdiffus()
		{}
	}
	[Serializable]
	public class rgbspiegel
	{
		public int R=1;
		public int G=1;
		public int B=1;	

		public rgbspiegel()
		{}
	}

	[Serializable]//----VisuMat
	public class DataSetVisuMat
	{
		public double mdKspiegel;
		public double mdKdiffus=0.5;
		public double mdKambient=0.5;
		public double mdalpha;
		public string msName="";
		public rgbdiffus mRGBdiffus = new rgbdiffus();
		public rgbspiegel mRGBspiegel = new rgbspiegel(); 
		public int miOe=1;
		public bool mbIsTextured=true;

		public DataSetVisuMat()
		{
			
		}
	}
	public class DataSetVisuMatCollection  : System.Collections.CollectionBase
	{
		public DataSetVisuMat this[int i]
		{
			get { return (DataSetVisuMat) List[i]; }
			set { List[i] = value; }
		}
		public int Add(DataSetVisuMat ds) 
		{  
			return List.Add(ds); 
		}
	}

}
