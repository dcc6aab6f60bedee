namespace Zxcvbnclr
{
	/// <summary>
	/// Password strength as the estimator's entropy in bits, computed by the zxcvbn-core package
	/// (the .NET port of the same estimator, with its dictionaries and keyboard tables).
	/// </summary>
	public class Zxcvbn
	{
		public double ZxcvbnClrMatch(string password)
		{
			return global::Zxcvbn.Zxcvbn.MatchPassword(password ?? "").Entropy;
		}
	}
}
