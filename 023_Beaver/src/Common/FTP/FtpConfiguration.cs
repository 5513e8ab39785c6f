using DevComponents.AdvTree;
using Beaver.Properties;


namespace Beaver.Common.FTP
{
    /// <summary>
    /// Holds connection settings. Folder is appended directly after Address in each URL, so it
    /// needs its own leading slash.
    /// </summary>
    public class FtpConfiguration
    {
        public string Address { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Folder { get; set; }
    }
}
