/*
 * Holds named, unit-tagged attribute values of three typed kinds (string, double and int) on a
 * base class that carries only a name and a unit. The XmlInclude entries let XmlSerializer write
 * and read these subclasses through references typed as the base class. Clone(string) is the
 * shared way to derive a new attribute: it copies name and unit, then either parses the given text
 * or keeps the current value. Numeric text that fails to parse is passed to Globals.AddError, and
 * the value stays at its default.
 */
using System;
using System.Xml.Serialization;

namespace ObnoRex
{
    /// <summary>
    /// attribute are aspects of surfaces or volumes that can be rated by Raltalia. THey represent quantitative or qualitative ratings
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(TheAttributeDouble))]
    [XmlInclude(typeof(TheAttributeInt))]
    [XmlInclude(typeof(TheAttributeString))]
    public class TheAttribute
    {
        public Units Unit = Units.text;
        public string Name = "";

        public TheAttribute() { }

        public TheAttribute(string name, Units unit)
        {
            this.Name = name;
            this.Unit = unit;
        }

        /// <summary>
        /// The base keeps no value, so the argument is ignored and only name and unit are copied.
        /// </summary>
        public virtual TheAttribute Clone(string value)
        {
            return new TheAttribute(this.Name, this.Unit);            
        }

        public override string ToString()
        {
            return this.Name;
        }

    }//end of klasse

    [Serializable]
    public class TheAttributeString : TheAttribute
    {
        public string Value = "";

        public TheAttributeString() { }

        public TheAttributeString(string name, Units unit) : base(name, unit) { }

        public TheAttributeString(string name, Units unit, string value) : base(name, unit) { this.Value = value; }


        public override TheAttribute Clone(string value)
        {
            TheAttributeString newr = new TheAttributeString(this.Name, this.Unit);
            // Only null means "keep the current value"; any other string, even an empty one,
            // replaces it.
            if (value != null) { newr.Value = value; }
            else { newr.Value = this.Value; }

            return newr;
        }

        public override string ToString()
        {
            return this.Name + ": " + this.Value;
        }
    }

    [Serializable]
    public class TheAttributeDouble : TheAttribute
    {

        public double Value=0;

        public TheAttributeDouble() { }

        public TheAttributeDouble(string name, Units unit) : base(name, unit) { }

        public TheAttributeDouble(string name, Units unit, double value) : base(name, unit) { this.Value = value; }

        
        public override TheAttribute Clone(string value)
        {
            TheAttributeDouble newr = new TheAttributeDouble(this.Name, this.Unit);
          
            // A failed parse leaves Value at 0 and the returned false is discarded, so
            // Clone("abc") yields an attribute with Value 0.
            if (value != null) { newr.SetValue(value); }
            else { newr.Value = this.Value; }

            return newr;
        }

        public override string ToString()
        {
            // The value is rounded to three decimals for display only, so 2.34567 with Units.area
            // shows as "Name: 2.346 m²". The piece and text units get no suffix.
            string res = this.Name + ": " + System.Math.Round(this.Value,3);
            switch (Unit)
            {
                case Units.length: res += " m"; break;
                case Units.volume: res += " m³"; break;
                case Units.area: res += " m²"; break;
            }
            return res;
        }

        /// <summary>
        /// double.Parse reads the text in the current culture's number format.
        /// </summary>
        public bool SetValue(string val)
            {

                try
                {

                    this.Value = double.Parse(val);
                    return true;
                }
                catch (Exception e) { BeaverDll.Common.Globals.AddError(e); }
                // False is returned only after a parse exception, and Value is then unchanged.
                return false;
            
        }

     

    }//end of class

    [Serializable]
    public class TheAttributeInt : TheAttribute
    {
        public int Value;

        public TheAttributeInt() { }

        public TheAttributeInt(string name, Units unit) : base(name, unit) { }

        public TheAttributeInt(string name, Units unit, int value) : base(name, unit) { this.Value = value; }


        public override TheAttribute Clone(string value)
        {
            TheAttributeInt newr = new TheAttributeInt(this.Name, this.Unit);

           
            // int.Parse rejects text such as "2.5", which leaves Value at 0.
            if (value != null) { newr.SetValue(value); }
            else { newr.Value = this.Value; }

            return newr;
        }

        public bool SetValue(string val)
        {
            try
            {
                this.Value = int.Parse(val);
                return true;
            }
            catch (Exception e) { BeaverDll.Common.Globals.AddError(e); }
            return false;
        }

        public override string ToString()
        {
            return Name + ": " + Value;
        }
    }
}
