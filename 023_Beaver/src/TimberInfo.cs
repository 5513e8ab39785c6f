namespace Beaver
{
	using System.Collections.Generic;
	using System.Linq;
	/// <summary>
	/// das ist der Informationscontainer, in dem die Daten des Holzquerschnittes abgelegt werden
	/// </summary>
	public class TimberInfo
	{
		/// <summary>
		/// Studbezug
		/// </summary>
		public int studID;
		/// <summary>
		/// Länge des Querschnitts
		/// </summary>
		public double length;
		/// <summary>
		/// Breite des Holzquerschnittes
		/// </summary>
		public double width;
		/// <summary>
		/// Höhe des Querschnitts
		/// </summary>
		public double height;
		/// <summary>
		/// hat ein Teil eine Gehrung/Fersversatz/Zinken (ja/nein)
		/// </summary>
		public bool hasJoint;
		/// <summary>
		/// Starts at -1, which presumably marks no position set.
		/// </summary>
		public int mLogPos = -1;
		public int mMachineNumber = -1;

		#region Konstruktoren
		//Standartkonstruktor
		public TimberInfo()
		{}
		//Konstruktor
		public TimberInfo(int beamID)
		{
			//parameter an member übergeben
			studID = beamID;
		}
		#endregion //Konstruktoren
	}// class TimberInfo

	/// <summary>
	/// Liste, die alle für die 3D-Kollisionsberechnung notwendigen Informationen der Hölzer enthält
	/// </summary>
	public class TimberInfoCollection : List<TimberInfo> 
	{
		/// <summary>
		/// Not kept up to date by this class; whoever adds items must set it when any item has
		/// hasJoint.
		/// </summary>
		public bool oneItemHasJoint = false;

		#region Konstruktoren
		public TimberInfoCollection()
		{}
		#endregion // Konstruktoren


		#region Methods
		/// <summary>
		/// testet ob id in liste enthalten
		/// </summary>
		/// <param name="timberInfoID">ReferenzID</param>
		/// <returns>true oder false</returns>
		public bool Contains(int timberInfoID)
		{
			// Compares only studID, so any item with a matching id counts even if other fields
			// differ.
			if (this.Any(x => x.studID == timberInfoID))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// sucht in der Tabelle nach der ID und gibt TimberInfo-Item oder null zurück
		/// </summary>
		/// <param name="id">ReferenzID</param>
		/// <returns>TimberInfo-Item oder null</returns>
		public TimberInfo GetObjectRef(int id)
		{
			// With duplicate ids the first match in list order is returned; null if none.
			return this.Find(x => x.studID == id);
		}
		#endregion //Method 
	} // class 
}// namespace
