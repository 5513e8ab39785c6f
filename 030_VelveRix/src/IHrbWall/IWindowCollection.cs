/*
 * Index-based window container contract; implementers define valid indices and what AddWindow
 * returns.
 */
namespace VelveRix.IHrbWall {
    public interface IWindowCollection {
        int AddWindow(IWindow win);

        IWindow GetItem(int i);
        int GetCount();
    }
}
