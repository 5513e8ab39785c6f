/*
 * Aggregates named numeric totals per section, where a section is keyed by a story ID and a
 * building-section ID and holds its values in a SummarizeSection. addValue finds the section for
 * that pair with a linear search and creates it on first use, so callers never register sections
 * beforehand. Queries either target one section, returning 0 when the pair is unknown, or sum and
 * merge over all sections in the order they were first added. The material-aware overloads pass
 * the material through, so the same name is totalled separately per material.
 */
using System;
using System.Collections.Generic;

namespace BeaverLists.CommonList
{
	public class BaseSummarizer : ISummarizer
	{
		/// <summary>
		/// Sections in first-added order; there is at most one per (storyID, buildSecId) pair,
		/// because both addValue overloads reuse an existing match before appending.
		/// </summary>
		private List<ISummarizeSection> sections;
        public BaseSummarizer()
		{
            sections = new List<ISummarizeSection>();
		}
		/// <summary>
		/// Sums a name over every section, e.g. Volume 0.4 in section (1,2) and 0.6 in (1,3) gives
		/// 1.0; sections that lack the name contribute 0, so an empty summarizer returns 0.
		/// </summary>
		public double getValue(string name)
        {
            double value = 0;

            //Summiere Werte von ALLEN Stationen;
            foreach (ISummarizeSection s in sections)
            {
                value += s.getValue(name);
            }
            return value;
        }
		
		public double getValue(string name, string mat)
        {
            double value = 0;

            //Summiere Werte von ALLEN Stationen;
            foreach (ISummarizeSection s in sections)
            {
                value += s.getValue(name, mat);
            }
            return value;
		}
		
		/// <summary>
		/// Reads only the section for this story and building section; a pair that was never added
		/// yields 0 rather than an error.
		/// </summary>
		public double getValue(int storyID, int buildSecId, string name)
        {
            double value = 0;

            //Hole Teilsecton der Station!;
            ISummarizeSection s = this.getSummarizeSection(storyID, buildSecId);
            if (s != null)
            {
                value = s.getValue(name);
            }

            return value;
		}
		
		public double getValue(int storyID, int buildSecId, string name, string mat)
        {
            double value = 0;

            //Hole Teilsecton der Station!;
            ISummarizeSection s = this.getSummarizeSection(storyID, buildSecId);
            if (s != null)
            {
                value = s.getValue(name, mat);
            }

            return value;
		}
		
		/// <summary>
		/// Adds val to the running total of name in the matching section; a second call with the
		/// same pair and name accumulates, e.g. 0.5 then 0.25 gives 0.75.
		/// </summary>
		public void addValue(int storyID, int buildSecId, string name, double val)
        {
            //Hole Teilsecton der Station!;
            ISummarizeSection s = this.getSummarizeSection(storyID, buildSecId);

            //Wenn vorhanden, addiere neuen Werte!;
            if (s != null)
            {
                s.addValue(name, val);
                return;
            }

            //Ansonsten neuen Teilsection anlegen.;
            s = new SummarizeSection { ParentID = storyID, ID = buildSecId };
            s.addValue(name, val);
            this.sections.Add(s);
		}
		
		/// <summary>
		/// Same flow as the overload without material, but inside the section the total is kept per
		/// name and material.
		/// </summary>
		public void addValue(int storyID, int buildSecId, string name, double val, string mat)
        {
            //Hole Teilsecton der Station!;
            ISummarizeSection s = this.getSummarizeSection(storyID, buildSecId);

            //Wenn vorhanden, addiere neuen Werte!;
            if (s != null)
            {
                s.addValue(name, val, mat);
                return;
            }

            //Ansonsten neuen Teilsection anlegen.;
            s = new SummarizeSection { ParentID = storyID, ID = buildSecId };
            s.addValue(name, val, mat);
            this.sections.Add(s);
		}
		
		/// <summary>
		/// Merges names from all sections without duplicates, keeping first-seen order; the
		/// List.Contains check makes this quadratic in the number of distinct names.
		/// </summary>
		public List<string> getNames()
        {
            List<string> names = new List<string>();
            foreach (ISummarizeSection o in this.sections)
            {
                foreach (string s in o.getNames())
                {
                    if (!names.Contains(s))
                    {
                        names.Add(s);
                    }
                }
            }
		    return names;
		}
		
		public List<string> getMaterials()
        {
            List<string> materials = new List<string>();
            foreach (ISummarizeSection o in this.sections)
            {
                foreach (string s in o.getMaterials())
                {
                    if (!materials.Contains(s))
                    {
                        materials.Add(s);
                    }
                }
            }
            return materials;
		}
		
		/// <summary>
		/// Distinct materials of a single section; the list is empty when the pair is unknown.
		/// </summary>
		public List<string> getMaterials(int storyID, int buildSecID)
        {
            List<string> materials = new List<string>();
            ISummarizeSection o = this.getSummarizeSection(storyID, buildSecID);
            if (o != null)
            {
                foreach (string s in o.getMaterials())
                {
                    if (!materials.Contains(s))
                    {
                        materials.Add(s);
                    }
                }
            }
            return materials;
		}
	    
	    /// <summary>
	    /// Returns the first section whose ParentID equals storyID and whose ID equals buildSecID,
	    /// or null; callers treat null as not yet created.
	    /// </summary>
	    private ISummarizeSection getSummarizeSection(int storyID, int buildSecID)
        {
            ISummarizeSection summarizeSection = null;
            foreach (ISummarizeSection s in this.sections)
            {
                if (s.ParentID == storyID && s.ID == buildSecID)
                {
                    summarizeSection = s;
                    break;
                }
            }
            return summarizeSection;
        }
	}
}
