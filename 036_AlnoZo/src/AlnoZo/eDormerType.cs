/*
 * Dormer shapes; NOTHING is value 0 and so the default.
 */
namespace AlnoZo
{
	public enum eDormerType
	{
		NOTHING,
		
		PITCHED,
		
		HIP,
		
		PARTIALHIP,

		GABLE,

		PENT,

		TRAPEZOID
	}
}
