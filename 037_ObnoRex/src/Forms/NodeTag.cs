/*
 * Declares five enum values, Project, Story, BuildSec, Layers and Layer.
 */
namespace ObnoRex.Forms
{
    internal enum NodeTag
    {
        Project,
        Story,
        BuildSec,
        Layers,
        Layer
    }
}
