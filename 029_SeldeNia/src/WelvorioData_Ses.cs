namespace SeldeNia
{
    /// <summary>
    /// Licence data of the plug-in's polygon tools
    /// </summary>
    public static class WelvorioData_Ses
    {
        /// <summary>
        /// Licence modules, checked through SoundControl.IsSoundAvailable. The module numbers are not
        /// part of this code base, so they are numbered below zero: the licence grants none of them.
        /// </summary>
        public static class Sound
        {
            public const int WelvorioCamtemplate = -1;
            public const int WelvorioPoly = -2;
        }
    }
}
