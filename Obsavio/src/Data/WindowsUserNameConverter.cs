/*
 * Gives StoreValueAsStringConverter the function that rebuilds a WindowsUserName from its stored
 * string.
 */
using Obsavio.Utilities;
using Newtonsoft.Json.Linq;
using System;


namespace Obsavio.Data
{
    // VVV HELPERS VVV //

    internal class WindowsUserNameConverter : StoreValueAsStringConverter<WindowsUserName>
    {
        protected override Func<string, WindowsUserName> Deserialize => (s) => new WindowsUserName(s);
    }
}
