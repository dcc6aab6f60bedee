/*
 * Two credential-loading contracts: an importer that gathers CredentialFactoryData asynchronously,
 * and a parser that turns file text into the same type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsavio.Data.Credentials
{
	public interface ICredentialImporter
	{
		Task<List<CredentialFactoryData>> ImportCredentials();
	}

	public interface ICredentialParser
	{
		IEnumerable<CredentialFactoryData> Parse(string fileContent);
	}
}
