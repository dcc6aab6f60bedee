/*
 * Checks password generation and scoring. The checks cover length and the exact allowed alphabets,
 * that symbols appear when asked for, and which score band a common password and a random one fall
 * into.
 */
using Obsavio.UI.PasswordManager;
using Xunit;

namespace Obsavio.Tests;

public class PasswordStrengthTests
{
    /// <summary>
    /// Characters are checked literally against these two sets, so any other character from the
    /// generator fails the test.
    /// </summary>
    private const string Normals = "abcdefghijkopqrstuxyzACDEFGHJKLMNPQRSTUXYZ12345679";
    private const string Symbols = "!@#$%^&*()-=_+[]{}\\<>/?~";

    [Fact]
    public void GeneratedPasswordsHaveTheLengthAndAlphabetAsked()
    {
        var plain = PasswordGenerator.GenPassword(64, false);
        Assert.Equal(64, plain.Length);
        Assert.All(plain, c => Assert.Contains(c, Normals));

        // Twenty 32-character passwords give 640 characters, and at least one symbol is expected
        // among them.
        var withSymbols = string.Concat(Enumerable.Range(0, 20).Select(_ => PasswordGenerator.GenPassword(32, true)));
        Assert.All(withSymbols, c => Assert.Contains(c, Normals + Symbols));
        Assert.Contains(withSymbols, c => Symbols.Contains(c));
    }

    [Fact]
    public void ScoresBandCommonAndRandomPasswords()
    {
        // A common password must score below 20, while a generated 16-character password with
        // symbols must score above 40.
        Assert.InRange(PasswordGenerator.ScorePassword("password1"), 0, 19.99);
        Assert.True(PasswordGenerator.ScorePassword(PasswordGenerator.GenPassword(16, true)) > 40);
        // Under five characters the estimator is not asked.
        Assert.Equal(0d, PasswordGenerator.ScorePassword("x9#Q"));
    }
}
