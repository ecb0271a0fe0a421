// Stand-in for ATL's CStringArray, a native string array in the original: only the members the
// add-in calls. It is not the ATL library.
using System;
using System.Collections.Generic;

namespace ATL
{
    public struct CStringArray
    {
        private List<String> items;

        public void Add(String value)
        {
            (items ??= new List<String>()).Add(value);
        }

        public Int32 GetSize()
        {
            return items == null ? 0 : items.Count;
        }

        public String GetAt(Int32 index)
        {
            return items[index];
        }
    }
}
