// Stand-in for Eyeshot's Model (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot.Translators;

namespace devDept.Eyeshot
{
    /// <summary>
    /// Holds entity, block and material lists that Clear empties; StartWork runs the reader's
    /// DoWork on the calling thread, unlike Eyeshot, which works in the background; ZoomFit does
    /// nothing.
    /// </summary>
    public class Model : Environment
    {
        public EntityList Entities { get; } = new EntityList();
        public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();
        public MaterialKeyedCollection Materials { get; } = new MaterialKeyedCollection();
        public event EventHandler<WorkCompletedEventArgs> WorkCompleted;
        /// <summary>
        /// Runs the reader at once (nothing is drawn here) and reports it done.
        /// </summary>
        public void StartWork(ReadFileAsync work) { work.DoWork(); WorkCompleted?.Invoke(this, new WorkCompletedEventArgs { WorkUnit = work }); }
        public void Clear() { Entities.Clear(); Blocks.Clear(); Materials.Clear(); }
        public void ZoomFit() { }
        public dynamic Backface { get; set; } = new StandIn();
        public dynamic Layers { get; set; } = new StandIn();
        public dynamic SetView(params object[] args) { return new StandIn(); }
        public dynamic BeginInit(params object[] args) { return new StandIn(); }
        public dynamic AntiAliasingSamples { get; set; } = new StandIn();
        public dynamic ObjectManipulator { get; set; } = new StandIn();
        public dynamic ProgressBar { get; set; } = new StandIn();
        public dynamic Rendered { get; set; } = new StandIn();
        public dynamic Renderer { get; set; } = new StandIn();
        public dynamic Shaded { get; set; } = new StandIn();
        public dynamic Viewports { get; set; } = new StandIn();
        public dynamic Wireframe { get; set; } = new StandIn();
        public dynamic EndInit(params object[] args) { return new StandIn(); }
        public dynamic Unlock(params object[] args) { return new StandIn(); }
        public dynamic RenderToBitmap(params object[] args) { return new StandIn(); }
        public dynamic Units { get; set; } = new StandIn();
    }
}
