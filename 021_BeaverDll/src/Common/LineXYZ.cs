/*
 * Line with two VecXYZ endpoints, each stored as a new VecXYZ built from the argument.
 */
namespace BeaverDll.Common
{
	//----------------
	// Linie mit Anfangs- und Endpunkt
	//----------------
	
	public class LineXYZ
	{
		public VecXYZ mP1;
		public VecXYZ mP2;
		
		public LineXYZ(VecXYZ p1, VecXYZ p2)
		{
			mP1 = new VecXYZ(p1);
			mP2 = new VecXYZ(p2);
		}
	}

}
