/*
 * Plain name-number pair.
 */
namespace BeaverLists.CommonList
{
    using System.Collections.Generic;
    public class StringIntPair
    {
        public string Name { get; set; }
        public int Number { get; set; }

        /// <summary>
        /// Scans the given list and returns the first name with that number, or null if none
        /// matches.
        /// </summary>
        public string getNameByNumber(List<StringIntPair> pairs,int number)
        {
            foreach (StringIntPair p in pairs)
            {
                if (p.Number == number)
                {
                    return p.Name;
                }
            }
            return null;
        }
    }
}
