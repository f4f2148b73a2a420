// Stand-in for the Csv package, which the package registry here does not serve: only the members
// FilmPrint calls. The parsing is handed to CsvHelper.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Csv
{
    public static class CsvReader
    {
        /// <summary>
        /// The first line is the header; each later line is yielded as a CsvLine.
        /// </summary>
        public static IEnumerable<CsvLine> ReadFromText(string text)
        {
            using (var reader = new CsvHelper.CsvReader(new StringReader(text), CultureInfo.InvariantCulture))
            {
                if (!reader.Read())
                    yield break;
                reader.ReadHeader();
                while (reader.Read())
                    yield return new CsvLine(reader.HeaderRecord, reader.Parser.Record);
            }
        }
    }

    public class CsvLine
    {
        private readonly string[] headers;
        private readonly string[] values;

        internal CsvLine(string[] headers, string[] values)
        {
            this.headers = headers;
            this.values = values;
        }

        /// <summary>
        /// The field under the header name; a name that is not in the header throws.
        /// </summary>
        public string this[string name]
        {
            get
            {
                int index = Array.IndexOf(headers, name);
                if (index < 0 || index >= values.Length)
                    throw new ArgumentOutOfRangeException(nameof(name), name);
                return values[index];
            }
        }
    }
}
