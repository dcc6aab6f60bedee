/*
 * Loads credential entries from a file by handing its full text to an ICredentialParser and
 * turning the parsed result into a list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Obsavio.Utilities;

namespace Obsavio.Data.Credentials
{
    public class CredParserBasedImporter : ICredentialImporter
    {
        private readonly ICredentialParser parser;
        private readonly string filename;

        public CredParserBasedImporter(
            ICredentialParser parser,
            string filename)
        {
            this.parser = parser;
            this.filename = filename;
        }

        public async Task<List<CredentialFactoryData>> ImportCredentials()
        {
            // A missing file is not an error; the import yields an empty list.
            if (!File.Exists(filename))
            {
                return new List<CredentialFactoryData>();
            }

            var lines = await FileEx.ReadAllLinesAsync(filename);
            // The lines are joined with "\n" so the parser receives the file as one string.
            return parser.Parse(string.Join("\n", lines)).ToList();
        }
    }
}
