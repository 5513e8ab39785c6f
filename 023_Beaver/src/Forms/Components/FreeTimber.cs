namespace Beaver.Forms.Components
{
    /// <summary>
    /// Class for saving the relevant free timber properties of the connection tree: name,
    /// manufactor/group path and, for a user connection, its file.
    /// </summary>
    internal class FreeTimber
    {
        /// <summary>
        /// Name of the timber.
        /// </summary>
        internal string mName;

        /// <summary>
        /// Manufactor/Hersteller of timber.
        /// </summary>
        internal string mManu;

        /// <summary>
        /// File of a user connection; null for a catalogue entry.
        /// </summary>
        internal string mFileName;

        internal FreeTimber(string name, string manufactor)
        {
            mName = name;
            mManu = manufactor;
        }
    }
}
