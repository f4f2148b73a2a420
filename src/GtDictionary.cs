/*
 * A string-keyed dictionary of GtType values that adds no behaviour.
 */
using System.Collections.Generic;

namespace FilmPrint
{
    internal class GtDictionary
        : Dictionary<string, GtType>
    {
        public GtDictionary()
        {
        }
    }
}
