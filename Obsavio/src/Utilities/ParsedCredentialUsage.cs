/*
 * Abstract base that makes subclasses define a display name, equality, hashing and ordering.
 */
namespace Obsavio.Utilities
{
    internal abstract class ParsedCredentialUsage : IComparable<ParsedCredentialUsage>
    {
        public abstract string GetPrettyName();

        public abstract override int GetHashCode();

        public abstract override bool Equals(object? obj);

        public abstract int CompareTo(ParsedCredentialUsage? obj);
    }
}
