// Stand-in for Eyeshot's Model (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Serialization;

namespace devDept.Eyeshot
{
    public class Model : UserControl
    {
        public List<Entity> Entities { get; } = new List<Entity>();
        public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();
        public MaterialKeyedCollection Materials { get; } = new MaterialKeyedCollection();
        public event EventHandler<WorkCompletedEventArgs> WorkCompleted;
        /// <summary>
        /// Runs the reader at once (nothing is drawn here) and reports it done.
        /// </summary>
        public void StartWork(ReadFileAsync work) { work.DoWork(); WorkCompleted?.Invoke(this, new WorkCompletedEventArgs { WorkUnit = work }); }
        public void Clear() { Entities.Clear(); Blocks.Clear(); Materials.Clear(); }
        public void ZoomFit() { }
        public dynamic Backface { get; set; }
        public dynamic Layers { get; set; }
        public dynamic SetView(params object[] args) { return null; }
        public dynamic BeginInit(params object[] args) { return null; }
        public dynamic AntiAliasingSamples { get; set; }
        public dynamic ObjectManipulator { get; set; }
        public dynamic ProgressBar { get; set; }
        public dynamic Rendered { get; set; }
        public dynamic Renderer { get; set; }
        public dynamic Shaded { get; set; }
        public dynamic Viewports { get; set; }
        public dynamic Wireframe { get; set; }
        public dynamic EndInit(params object[] args) { return null; }
        public dynamic Unlock(params object[] args) { return null; }
        public dynamic RenderToBitmap(params object[] args) { return null; }
        public dynamic Units { get; set; }
    }
}
