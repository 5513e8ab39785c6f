// Stand-in for Eyeshot's ReadFileAsync (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Translators
{
    public class ReadFileAsync
    {
        public string FileName { get; set; }
        public ReadFileAsync() { }
        public ReadFileAsync(string fileName) { FileName = fileName; }
        /// <summary>
        /// Reads nothing: the file formats are the renderer's own.
        /// </summary>
        public virtual void DoWork() { }
        public void AddToScene(Model model, RegenOptions options = null) { }
    }
}
