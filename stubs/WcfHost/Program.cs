// Runs the WCF host stand-in as a program, told what to do by lines on standard input.
using Obsavio.Stubs;

using var host = WcfHostStub.Start(args);
Console.WriteLine($"WCF host stand-in serving net.pipe://localhost/{{{string.Join(",", args.Length > 0 ? args : WcfHostStub.HostNames)}}}");
Console.WriteLine("""
    Commands:
      user <DOMAIN\user> <password> <true|false>   set a user's key in range (pushed as UpdateInRange)
      drop                                     drop every connection (the clients reload)
      status                                   connections, operations received, unlocks, Windows users
      quit
    """);

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) { continue; }
    switch (words[0])
    {
        case "user" when words.Length == 4 && bool.TryParse(words[3], out var inRange):
            host.SetUser(words[1], words[2], inRange);
            break;
        case "drop":
            host.DropConnections();
            break;
        case "status":
            Console.WriteLine($"connections {host.Connections} (callbacks open {host.CallbackSessions}); operations {string.Join(",", host.Operations)}; " +
                $"unlocks {string.Join(",", host.Unlocks)}; Windows users {string.Join(",", host.WindowsUsers)}");
            break;
        case "quit":
            return;
        default:
            Console.WriteLine($"unknown or incomplete command: {line}");
            break;
    }
}
