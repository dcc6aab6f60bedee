// Runs the Obsavio service stand-in as a program, told what to do by lines on standard input.
using Obsavio.Grpc;
using Obsavio.Stubs;

await using var stub = await ObsavioServiceStub.StartAsync();
Console.WriteLine($"Obsavio service stand-in on {ObsavioServiceStub.SocketPath(ObsavioServiceStub.PipeName)}");
Console.WriteLine("""
    Commands:
      user <userId> <email> <name>             add a vault user (GetUserId, GetVaultUserNameAlt, GetVaultEmail)
      inrange <DOMAIN\user> <password> <true|false>   set a Windows user's key in range (credential provider stream)
      trayapp lock|firmware|focus|page <page>|updater <version> <note>...   send a tray-app update
      ask idle|ffpath|origins|start <attempt>|authenticode <path>|title <process>|type <pid> <text>   ask the tray app
      status                                   subscribers on each stream
      quit
    """);

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) { continue; }
    try
    {
        switch (words[0])
        {
            case "user":
                stub.AddUser(words[1], words[2], string.Join(' ', words.Skip(3)));
                break;
            case "inrange":
                stub.SetInRange(words[1], words[2], bool.Parse(words[3]));
                break;
            case "trayapp":
                stub.TrayAppUpdates.Publish(words[1] switch
                {
                    "lock" => new TrayAppUpdateMessage { LockWorkstation = new() },
                    "firmware" => new TrayAppUpdateMessage { OpenToFirmwareUpdate = new() },
                    "focus" => new TrayAppUpdateMessage { ReleaseBrowserFocus = new() },
                    "page" => new TrayAppUpdateMessage { OpenToPage = new() { Page = words[2] } },
                    "updater" => new TrayAppUpdateMessage { OpenObsavioUpdater = new() { Version = words[2], PatchNotes = { words.Skip(3) } } },
                    _ => throw new ArgumentException(words[1])
                });
                break;
            case "ask":
                object answer = words[1] switch
                {
                    "idle" => await stub.IdleTime.Ask(new()),
                    "ffpath" => await stub.FFPath.Ask(new()),
                    "origins" => await stub.FFOriginIds.Ask(new()),
                    "start" => await stub.StartServices.Ask(new() { Attempt = int.Parse(words[2]) }),
                    "authenticode" => await stub.Authenticode.Ask(new() { Path = words[2] }),
                    "title" => await stub.TitleProcessId.Ask(new() { ProcessName = words[2] }),
                    "type" => await stub.KeyboardType.Ask(new() { Pid = int.Parse(words[2]), Content = string.Join(' ', words.Skip(3)) }),
                    _ => throw new ArgumentException(words[1])
                };
                Console.WriteLine($"answer: {answer}");
                break;
            case "status":
                Console.WriteLine($"vault {stub.VaultChanges.Subscribers}, keys {stub.KeyUpdates.Subscribers}, in range {stub.InRangeUpdates.Subscribers}, " +
                    $"credential provider {stub.InRangeData.Subscribers}, tray app {stub.TrayAppUpdates.Subscribers}");
                break;
            case "quit":
                return;
            default:
                Console.WriteLine($"unknown command: {words[0]}");
                break;
        }
    }
    catch (Exception e) when (e is IndexOutOfRangeException or FormatException or ArgumentException or TimeoutException)
    {
        Console.WriteLine($"error: {e.Message}");
    }
}
