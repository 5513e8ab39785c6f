// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    public delegate void NewPageSetupEventHandler(C1PrintDocument sender, NewPageSetupEventArgs e);

    public class NewPageSetupEventArgs : System.EventArgs
    {
        public NewPageSetupEventArgs(int page) { Page = page; }
        public int Page { get; }
    }
}
