/*
 * Enum of other password managers, holding a single entry, Obsavio, at zero.
 */
namespace Obsavio.Utilities
{
    public enum OtherPasswordManager
    {
        Obsavio = 0
    }
}
