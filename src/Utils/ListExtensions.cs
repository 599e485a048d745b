using System.Collections.Generic;

namespace AmnesiaOfWho.Utils
{
    public static class ListExtensions
    {
        /// <summary>
        /// Adds the item unless the list already holds it.
        /// </summary>
        public static void AddOnce<T>(this List<T> list, T item)
        {
            if (!list.Contains(item))
                list.Add(item);
        }
    }
}
