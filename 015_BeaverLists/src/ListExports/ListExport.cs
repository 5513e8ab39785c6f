/*
 * Abstract base whose exports report setup and finishing as a bool.
 */
namespace BeaverLists.ListExports
{
    public abstract class ListExport
    {
        abstract public bool Initialize();
        abstract public bool Finalize();
    }
}
