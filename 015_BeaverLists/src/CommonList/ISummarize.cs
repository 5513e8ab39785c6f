using System.Collections.Generic;

namespace BeaverLists.CommonList
{
	#region Enums        
	public enum eResult { success = 0, failed, error }
	public enum eMeasureKind { nothing = -1, distance = 0, area, vol, angle };
	public enum eMeasureUnits
	{
		nothing = -1,
		cm = 0, mm, mtr,
		/// <summary>
		/// The gaps between groups keep each unit family in its own numeric range; for example, the
		/// square units start at 50.
		/// </summary>
		inch = 20, yard,
		sqCm = 50, sqMtr,
		sqInch = 60, sqYard,
		volMtr = 100, volBarrel = 110,
		degree = 140
	}
	public enum eMeasureSystem { error = -1, metric = 0, imperial, us };
	public enum eRoundTyp { none = -1, fix, fullUp, halfUp, fullDown, halfDown };
	public enum eVisibleBtns { asStandard = 0, fromStandard, both };
	public enum eWallTyp { nothing = 0, outer, inner, raltaLiaWall };
	public enum eListTypes
	{
		error = -1,
		carpenter = 0,
		sawList,
		shifters,
		roofParts,
		steels,
		massesHRB,
		massesOther,
		fittings,
		hardware,
		all,
		opti,
		threeDArea,
		roofTiles,
		wallList,
		coverList,
		wallComp,
		/// <summary>
		/// Values from 100 on are list variants numbered apart from the base list types; stock is
		/// fixed at 150.
		/// </summary>
		roofLen = 100,
		roofArea,
		comps,
		walls,
		winsDoors,
		summary,
		boards,
		wallsOut,
		wallsIn,
		winsDoorsOut,
		winsDoorsIn,
		areaList,
		stock = 150,
		/// <summary>
		/// List types that callers name from other versions; no list of these types is made here.
		/// </summary>
		customized, stairs, valleyRafters, singleStuds, roofBoards, betRafters, HRB401, mix,
		timbers = 159,
		carpentersList = 160,
		TimberList = 161,
		carpenters = carpenter
	};

	public enum eCreateTypes
	{
		error = -1,
		project = 0,
		storey,
		buildSec,
		layer,
		wall,
		user,
		cover,
		wallLayer
	};
	
	public enum eOptiProfile
	{
		Nil = -1,
		A = 0,
		B,
		C,
		D,
		E,
		F
	};

	public enum eApertTyp { win = 0, door = 1, open = 2 };
	
	public enum eVergeTyp
	{
		error = -1,
		vergeL = 0,
		vergeR,
		angleVergeL,
		angleVergeR,
		angleEaveL,
		angleEaveR
	};

	public enum eCmbBxIdf { listNames = 0, mass, roof, contactPerson, measureUnit };

	#endregion

	/// <summary>
	/// One summary section, linked to its parent by ID; values are kept per name and can also be
	/// kept per material.
	/// </summary>
	public interface ISummarizeSection
	{
		int ID { get; set; }
		int ParentID { get; set; }

		// liefere den gesuchten value
		double getValue(string name);
		// liefere den gesuchten value, durch den Namen und dem Materialnamen
		double getValue(string name, string mat);
		// füge ein neuen values mit den namen und den values ein
		void addValue(string name, double val);
		// füge ein neuen values mit den namen und den values und mitm Material ein
		void addValue(string name, double val, string mat);
		// liefere die vorhanden namen
		List<string> getNames();
		// liefere das vorhandene Material
		List<string> getMaterials();
	}	
}
