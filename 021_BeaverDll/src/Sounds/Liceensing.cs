using System;
using System.Windows.Forms;
using LicensingUtility.Core;
using Dradeno.Data.Entity.LicensingUtility.EventArg;



namespace BeaverDll.Sounds
{
    /// <summary>
    /// Delegate für die Information das die Lizenz verändert wurde.
    /// z.B. Ablaufdatum verlängert oder erhöhte Leistung übergeben worden ist.
    /// </summary>
    internal delegate void ResetSounds(ProductStateChangedEventArgs e);
}
