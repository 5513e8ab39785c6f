namespace Beaver.Common
{
    using System.Collections.Generic;

    public static class CollectionUtils
    {
        /**
     * Creates a new, empty HashSet
     *
     * @version 1.0
     */

        public static HashSet<T> EmptyHashSet<T>()
        {
            return new HashSet<T>();
        }

        /**
     * Creates a new HashSet containing the passed arguments
     *
     * @version 1.0
     */

        public static HashSet<T> HashSet<T>(params T[] values)
        {
            var newSet = new HashSet<T>();

            foreach (var value in values)
            {
                newSet.Add(value);
            }

            return newSet;
        }

        /**
     * Clones a HashSet into a new, different instance
     *
     * @version 1.4
     */

        public static HashSet<T> Clone<T>(HashSet<T> origin)
        {
            return new HashSet<T>(origin);
        }
    }
}
