// Stand-in for the Acomba SDK (a Windows-only COM library that is not served here): only what
// the agent calls. A company is the folder <DataPath>/<Company>, and each table is a plain CSV
// file <table>.csv in it whose first line holds the field names.
using System.Collections.Generic;
using System.IO;

namespace AcombaSDK
{
    public class Company
    {
        private readonly string folder;

        private Company(string folder)
        {
            this.folder = folder;
        }

        public static Company Open(string dataPath, string company)
        {
            string folder = Path.Combine(dataPath, company);
            if (!Directory.Exists(folder))
                throw new DirectoryNotFoundException($"Acomba company not found: {folder}");
            return new Company(folder);
        }

        public List<Dictionary<string, string>> ReadRecords(string table)
        {
            string[] lines = File.ReadAllLines(Path.Combine(folder, table + ".csv"));
            string[] fields = lines[0].Split(',');
            var records = new List<Dictionary<string, string>>();
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Length == 0) continue;
                string[] values = lines[i].Split(',');
                var record = new Dictionary<string, string>();
                for (int f = 0; f < fields.Length; f++)
                    record[fields[f]] = f < values.Length ? values[f] : null;
                records.Add(record);
            }
            return records;
        }
    }
}
