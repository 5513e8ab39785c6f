using System;
using System.Xml.Serialization;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using VelveRix;
using MCppLink;
using BeaverDll;

namespace SeldeNia.HrbWalls
{
    [Serializable]
    public class Window : Aperture
    {
        public Window()
            : base()
        {
            Name = "F";
        }
        /// <summary>
        /// Den Inhalt des übergebenen Fensters die andere Daten überführen
        /// </summary>
        /// <param name="win"></param>
        public Window(Window win)
            : base(win)
        {
            // The null check has no effect; a null argument is passed on to the base copy
            // constructor unchanged.
            if (win == null)
            { }
        }

        /// <summary>
        /// das Object aus sich selber klonen
        /// benutzt den überladenen Konstruktor
        /// </summary>
        /// <returns>Klonkopie welche von der aufrufenden Instanz unabhängig ist</returns>
        public Window Clone()
        {
            // The copy constructor gives the clone its own data, so edits to the clone do not
            // reach this window.
            Window win = new Window(this);
            return win;
        }

        /// <summary>
        ///Attribute dieses COpenings aus einer gegebenen NC-Struktur holen
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="aperID"></param>
        /// <param name="tf"></param>
        /// <param name="plug"></param>
        /// <param name="withTrimmerValues"></param>
        public override void SetApertureValuesFromTree(NCTreeStructW tree, int aperID, TimberFinderFromTree tf, Plugin plug, bool withTrimmerValues = true)
        {
            try
            {
                // Without a finder from the caller, a new one is built from this tree, so one
                // finder can be shared across many apertures.
                if (tf == null)
                    tf = new TimberFinderFromTree(tree, plug);
                ReadValues(tree, aperID, tf);
                // Trimmer and filler measures are read only after the base values, and can be
                // skipped when only the opening itself is needed.
                if (withTrimmerValues)
                    tf.FindFillerAndTrimmerMeasure(tree, aperID, this);
            }
            catch (Exception rr)
            {
                // Errors are logged and not rethrown, so a failed read leaves the window partly
                // filled instead of stopping the caller.
                Globals.AddError(rr);
            }
        }
    }
    #region WindowCollection
    /// <summary>
    /// Collection der Windows
    /// </summary>
    [Serializable]
    public class WindowCollection : System.Collections.CollectionBase, VelveRix.IHrbWall.IApertureCollection
    {
        public WindowCollection()
            : base()
        { }

        /// <summary>
        /// klont die übergebene Window-Collection und muss jetzt mit deren Werten ausgestattet worden sein.
        /// Nach dem Clonen haben beide Collections die gleihen Werte, können aber später beliebig
        /// verändert werden, ohne den Inhalt des anderen Colletion zu ändern
        /// </summary>
        /// <param name="wins"></param>
        public WindowCollection(WindowCollection wins)
        {
            // The new collection built here is discarded, so a null source leaves this instance
            // empty.
            if (wins == null)
            {
                new WindowCollection();
                return;
            }
            for (int i = 0; i < wins.Count; i++)
            {
                // Each window is copied and added through AddAperture, so copies with no wing rows
                // get the default row like any other insert.
                Window wi = new Window(wins[i]);
                this.AddAperture(wi);
            }
        }

        #region Enhancements
        /// <summary>
        /// Add bypasses the default wing-row step of AddAperture and stores the window as given.
        /// </summary>
        public int Add(Window window)
        {
            return List.Add(window);
        }
        public Window this[int index]
        {
            get
            {
                return (Window)List[index];
            }
            set
            {
                List[index] = value;
            }
        }
        #endregion
        #region IApertures

        public int GetCount()
        {
            return this.Count;
        }

        public VelveRix.IHrbWall.IAperture GetItem(int i)
        {
            return this[i];
        }
        #endregion
        #region IhrbWall.Room Members

        public int AddAperture(VelveRix.IHrbWall.IAperture win)
        {
            // The cast throws InvalidCastException for any aperture that is not a Window.
            Window w = (Window)win;
            // A window without wing rows gets one row with a single wing covering the full
            // opening, so later code can rely on at least one row and wing.
            if (w.WingRows.Count == 0)
            {//sollte nie vorkommen
                ApertureWingRow wr = new ApertureWingRow();
                wr.Height = win.Height;
                // The single wing takes the whole window width, so equal wing widths hold
                // trivially.
                wr.mUseSameWingWidth = true;
                ApertureWing wi = new ApertureWing();
                wi.SetAsWindow = true;
                wi.Width = win.Width;
                wi.Height = win.Height;
                wr.Wings.Add(wi);
                w.WingRows.Add(wr);
            }
            return this.List.Add(w);
        }


        #endregion

    }//class WindowCollection
    #endregion

}//namespace HrbWalls
