// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    public delegate void NewPageStartedEventHandler(C1PrintDocument sender, NewPageStartedEventArgs e);

    public class NewPageStartedEventArgs : System.EventArgs
    {
        public NewPageStartedEventArgs(int page) { Page = page; }
        public int Page { get; }
    }
}
