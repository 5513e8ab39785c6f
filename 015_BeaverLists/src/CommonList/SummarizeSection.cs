/*
 * Holds the named totals of one section as a list of SummarizeValue entries, each with a name, a
 * running value and an optional material. addValue adds onto a matching entry or appends a new
 * one, and getValue returns 0 for unknown names, so callers never create entries first. Entries
 * added without a material keep Material as null, and the name-only lookups match by name alone.
 */
using System;
using System.Collections.Generic;

namespace BeaverLists.CommonList
{
	public class SummarizeSection : ISummarizeSection
	{
		private List<SummarizeValue> summarizedValues;
		
        //ID von Station
        public int ID { get; set; }

        //ID von Baugliederungsteil
        public int ParentID { get; set; }

        public SummarizeSection()
		{
            summarizedValues = new List<SummarizeValue>();
		}
	    
	    /// <summary>
	    /// Matches the first entry with this name whatever its material, so when a name was added
	    /// for several materials only that first entry's value is returned, not their sum.
	    /// </summary>
	    public double getValue(string name)
        {
            double value = 0;

            SummarizeValue s = this.getSummarizeValue(name);
            if (s != null)
            {
                value = s.Value;
            }

            return value;
        }
	    
	    public double getValue(string name, string mat)
        {
            SummarizeValue s = this.getSummarizeValue(name, mat);
            if (s == null)
            {
                return 0;
            }
            return s.Value;
        }
	    
	    /// <summary>
	    /// The name-only lookup means a value added without a material lands on the first entry
	    /// with that name, even one created by the material overload.
	    /// </summary>
	    public void addValue(string name, double val)
        {
            SummarizeValue s = this.getSummarizeValue(name);
            if (s != null)
            {
                s.Value += val;
                return;
            }
            this.summarizedValues.Add(new SummarizeValue { Name = name, Value = val });
        }
	    
	    /// <summary>
	    /// Totals are kept per (name, material): Volume 0.3 for material A and 0.2 for B make two
	    /// entries, and a further 0.1 for A raises the first to 0.4.
	    /// </summary>
	    public void addValue(string name, double val, string mat)
        {
            SummarizeValue s = this.getSummarizeValue(name, mat);
            if (s != null)
            {
                s.Value += val;
                return;
            }
            this.summarizedValues.Add(new SummarizeValue { Name = name, Value = val, Material = mat });
        }
	
	    /// <summary>
	    /// Not deduplicated: a name stored for two materials appears twice; BaseSummarizer.getNames
	    /// removes the duplicates.
	    /// </summary>
	    public List<string> getNames()
        {
            List<string> names = new List<string>(this.summarizedValues.Count);
            foreach (SummarizeValue s in this.summarizedValues)
            {
                names.Add(s.Name);
            }
            return names;
        }
	    
	    /// <summary>
	    /// Distinct materials in insertion order; entries added without a material contribute a
	    /// null item.
	    /// </summary>
	    public List<string> getMaterials()
        {
            List<string> materials = new List<string>();
            foreach (SummarizeValue s in this.summarizedValues)
            {
                if (!materials.Contains(s.Material))
                {
                    materials.Add(s.Material);
                }
            }
            return materials;
        }
	    
	    private SummarizeValue getSummarizeValue(string name)
        {
            SummarizeValue summarizeValue = null;
            foreach (SummarizeValue s in this.summarizedValues)
            {
                if (s.Name == name)
                {
                    summarizeValue = s;
                    break;
                }
            }
            return summarizeValue;
        }
	    
	    private SummarizeValue getSummarizeValue(string name, string mat)
        {

            SummarizeValue summarizeValue = null;
            foreach (SummarizeValue s in this.summarizedValues)
            {
                if (s.Name == name && s.Material == mat)
                {
                    summarizeValue = s;
                    break;
                }
            }
            return summarizeValue;
        }
	    
	}

    public class SummarizeValue
    {
        public SummarizeValue()
        {
        }

        public string Name
        {
            get;
            set;
        }
        public double Value
        {
            get;
            set;
        }
        public string Material
        {
            get;
            set;
        }
    }
}
