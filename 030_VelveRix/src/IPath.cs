/*
 * Returns a file name, the Windows system path and another file, each as a string.
 */
namespace VelveRix
{
    public interface IPath
    {
        string GetFileName();
        string GetWindowsSystemPath();
        string GetRaltaliaFile();
    }
}
