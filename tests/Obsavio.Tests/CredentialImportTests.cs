/*
 * Checks that CredParserBasedImporter reads a file, hands its content to the ICredentialParser it
 * was given, and returns that parser's entries. A path that does not exist gives an empty list.
 */
using Obsavio.Data;
using Obsavio.Data.Credentials;
using Xunit;

namespace Obsavio.Tests;

public class CredentialImportTests
{
    /// <summary>A caller's parser: one "url,username,password" a line.</summary>
    private class CsvParser : ICredentialParser
    {
        /// <summary>
        /// Fields are taken by position, with no quoting: the first is the URL, the second the
        /// username, the third the password.
        /// </summary>
        public IEnumerable<CredentialFactoryData> Parse(string fileContent) =>
            fileContent.Split('\n').Select(line => line.Split(','))
                .Select(f => new CredentialFactoryData { Urls = new[] { f[0] }, Username = f[1], Password = f[2] });
    }

    [Fact]
    public async Task ImporterHandsTheFileToTheCallersParser()
    {
        var file = Path.GetTempFileName();
        await File.WriteAllLinesAsync(file, new[] { "https://a.example,alice,pw1", "https://b.example,bob,pw2" });

        var importer = new CredParserBasedImporter(new CsvParser(), file);
        var imported = await importer.ImportCredentials();

        Assert.Equal(new[] { "alice", "bob" }, imported.Select(c => c.Username));
        Assert.Equal("pw2", imported[1].Password);
        // The same file imported again adds no distinct entries.
        Assert.Equal(2, imported.Concat(await importer.ImportCredentials()).Distinct().Count());
        File.Delete(file);
    }

    [Fact]
    public async Task MissingFileGivesAnEmptyList()
    {
        // The file is missing, and the result is an empty list rather than an exception.
        Assert.Empty(await new CredParserBasedImporter(new CsvParser(), "/nonexistent/export.csv").ImportCredentials());
    }
}
