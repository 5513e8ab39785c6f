/*
 * Read-only text fields of one contact: name, salutation, three address lines, info and one remark
 * line.
 */
namespace VelveRix
{
    public interface IInfoData
    {
        string Name { get; }
        string Salutation { get; }
        string AdressLine1 { get; }
        string AdressLine2 { get; }
        string AdressLine3 { get; }
        string Info { get; }
        string RemarkLine1 { get; }
    }
}
