using System;

namespace VelveRix
{
    /// <summary>
    /// Contract every plug-in implements; the host sets Name, Raltalia and HRB and then calls
    /// Initialize.
    /// </summary>
    public interface IPlugin
    {
        String Name { get; set; }
        IPluginHost Raltalia { get; set; }

        /// <summary>
        /// Wall create manager provided by the host.
        /// </summary>
        IHrbWall.ICreateManager HRB { get; set; }

        bool Initialize();
        bool KillCurrentCommand();
        IAutoStart GetAutoStart();

        /// <summary>
        /// Events the host can attach to for placing log-cabin aperture sections.
        /// </summary>
        event PlaceApertureSectionHandler PlaceApertureSection;
        event PlaceApertureSectionsHandler PlaceApertureSections;
        event PlaceApertureSlidewaysHandler PlaceApertureSlideways;
    }
}
