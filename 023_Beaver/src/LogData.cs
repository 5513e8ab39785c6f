/*
 * Record of two x values, a z value, an ID and a cnc value, each set by the constructor.
 */
using BeaverDll.View3D;

namespace Beaver
{
	public class LogData
	{
        public double x1;
		public double x2;
		public double z;
		public int ID;
        public int cnc;
		public LogData(double X1, double X2,double Z, int iID,int iCnc)
		{
			x1=X1;
			x2=X2;
			z=Z;
			ID=iID;
            cnc = iCnc;
		}
	}
}
