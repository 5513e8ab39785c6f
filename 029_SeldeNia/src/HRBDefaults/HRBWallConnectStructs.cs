 

/*
 * Declares two enums whose members take implicit values from zero in declaration order.
 */
namespace SeldeNia.HRBDefaults
{
    public enum ConnectionType { arris, val, T, joint};
    public enum StudCornerType { L_Typ, U_Typ, Nothing, Q_Typ, Free };

     
}
