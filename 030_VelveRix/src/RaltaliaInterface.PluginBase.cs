/*
 * Base implementation of IPlugin for plug-ins to derive from. The Raltalia, HRB and Name
 * properties only store and return protected fields, which subclasses read once the setters have
 * run. Initialize and KillCurrentCommand return true and GetAutoStart returns null unless
 * overridden; the three Trigger_ methods raise the matching aperture-placement events with their
 * arguments passed through unchanged.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MCppLink;
using BeaverDll.View3D;
using BeaverDll.Common;

namespace VelveRix
{ 
    public class RaltaliaInterface : IPlugin
    {
        protected string m_strName;
        /// <summary>
        /// Holds null until the Raltalia setter runs, so subclass code that dereferences it earlier
        /// throws a NullReferenceException.
        /// </summary>
        protected IPluginHost m_PluginHost;
        protected IHrbWall.ICreateManager mCreateManager;

        public event PlaceApertureSectionHandler PlaceApertureSection;
        public event PlaceApertureSectionsHandler PlaceApertureSections;
        public event PlaceApertureSlidewaysHandler PlaceApertureSlideways;

        public RaltaliaInterface() { }
        public virtual bool Initialize()
        {
            return true;
        }

        public virtual bool KillCurrentCommand() { return true; }
        /// <summary>
        /// virtual
        /// </summary>
        /// <returns></returns>
        public virtual IAutoStart GetAutoStart()
        {
            // Null means no IAutoStart object is offered; a subclass overrides this to return one.
            return null;
        }

        public IPluginHost Raltalia { get { return m_PluginHost; } set { m_PluginHost = value; } }

        public IHrbWall.ICreateManager HRB
        {
            get { return mCreateManager; }
            set { mCreateManager = value; }
        }

        public string Name { get { return m_strName; } set { m_strName = value; } }

        public void Trigger_PlaceApertureSection(NCTreeStructW tree, int apertureID, int logcabinID, bool isNewAperAdmin, LogcabinApertureParamW para, double left, double right, double bottom, double top)
        {
            // The null check skips the call when no handler is attached, since invoking an empty
            // event delegate would throw.
            if (PlaceApertureSection != null)
                PlaceApertureSection(tree, apertureID, logcabinID, isNewAperAdmin, para, left, right, bottom, top);
        }
        public void Trigger_PlaceApertureSlideways(NCTreeStructW tree, int apertureID, int layerID, bool isNewAperAdmin, LogcabinApertureParamW para, double left, double right, double bottom, double top)
        {
            if (PlaceApertureSlideways != null)
                PlaceApertureSlideways(tree, apertureID, layerID, isNewAperAdmin, para, left, right, bottom, top);
        }
        public void Trigger_PlaceApertureSections(NCTreeStructW tree, int layerID, bool isNewAperAdmin, LogcabinApertureParamW para)
        {
            if (PlaceApertureSections != null)
                PlaceApertureSections(tree, layerID, isNewAperAdmin, para);
        }
    }
}
