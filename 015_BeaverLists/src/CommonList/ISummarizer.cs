/*
 * Declares a summarizer of named double values keyed by storey ID and building section ID,
 * optionally also by material, with reads by name alone or by the two IDs.
 */
using System.Collections.Generic;

namespace BeaverLists.CommonList
{
	public interface ISummarizer
	{
		double getValue(string name);
		double getValue(string name, string mat);
		double getValue(int storyID, int buildSecId, string name);
		double getValue(int storyID, int buildSecId, string name, string mat);
		void addValue(int storyID, int buildSecId, string name, double val);
		void addValue(int storyID, int buildSecId, string name, double val, string mat);
		List<string> getNames();
		List<string> getMaterials();
		List<string> getMaterials(int storyID, int buildSecId);
	}
}
