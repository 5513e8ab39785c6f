namespace TimberConnectionSystem
{
    /// <summary>
    /// Class for saving the relevant free timber properties. 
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
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the timber.</param>
        /// <param name="manufactor">Manufactor/Hersteller of timber.</param>
        internal FreeTimber(string name, string manufactor)
        {
            // Both values are stored as given; null or empty strings are neither checked nor
            // replaced.
            mName = name;
            mManu = manufactor;
        }
    }
}
