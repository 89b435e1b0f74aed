// Stand-in for UnityScript.Lang.Array, the growable array of UnityScript's runtime, which NuGet does
// not serve. It holds only what CreateFirstBorder calls: length, Add, Clear, the indexer and foreach.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();

        public int length => items.Count;

        /// <summary>Setting an index past the end grows the array, with null in the slots between.</summary>
        public object this[int index]
        {
            get => items[index];
            set
            {
                while (items.Count <= index)
                    items.Add(null);
                items[index] = value;
            }
        }

        public void Add(object value) => items.Add(value);

        public void Clear() => items.Clear();

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
