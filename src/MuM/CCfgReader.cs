using System;
using System.Collections.Generic;
using System.IO;

namespace MuM
{
    public struct CCfgReader
    {
        public IDictionary<String, String> Values;

        /// <summary>
        /// Reads the key=value lines of the file; a line without '=' is skipped. Returns how many
        /// lines were read, 0 when the file is missing.
        /// </summary>
        public Int32 Read(String fileName)
        {
            Int32 count = 0;
            String[] pair = null;

            Values = new Dictionary<String, String>();
            if (!File.Exists(fileName))
                return 0;

            foreach (String line in File.ReadAllLines(fileName))
            {
                pair = line.Split('=', 2);
                if (pair.Length < 2)
                    continue;

                Values[pair[0].Trim()] = pair[1].Trim();
                count++;
            }
            return count;
        }
    }
}
