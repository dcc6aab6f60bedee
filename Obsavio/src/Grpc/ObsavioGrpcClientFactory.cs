/*
 * Builds gRPC clients for the app's services, all of which reach the same local named pipe. Every
 * client getter calls GetChannel, so each client gets its own channel and handler rather than a
 * shared connection. Only the logger factory is shared.
 */
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;

namespace Obsavio.Grpc;

class ObsavioGrpcClientFactory
{
    // Create a loggerFactory for the program
    static ILoggerFactory loggerFactory = LoggerFactory.Create(logging =>
    {
        // Logs to the console at Error level and above. The factory is created once, when the
        // class is first used, and every channel reuses it.
        logging
            .AddConsole()
            .SetMinimumLevel(LogLevel.Error);
    });
    public static GrpcChannel GetChannel()
    {
        // The localhost address supplies only the scheme and authority for requests, because the
        // handler connects to the pipe regardless of host and port. The plain http scheme means
        // unencrypted HTTP/2 over the pipe.
        return GrpcChannel.ForAddress("http://localhost:5001", new GrpcChannelOptions
        {
            HttpHandler = NamedPipesConnectionFactory.CreateHandler("OBSAVIO_PIPE"),
            LoggerFactory = loggerFactory,
        });
    }

    public static Preferences.PreferencesClient GetPreferencesClient()
    {
        // A new channel per client means the caller owns it; nothing here caches or disposes
        // channels.
        return new Preferences.PreferencesClient(GetChannel());
    }

    public static AccountRecovery.AccountRecoveryClient GetAccountRecoveryClient()
    {
        return new AccountRecovery.AccountRecoveryClient(GetChannel());
    }

    public static BrowserAuthenticator.BrowserAuthenticatorClient GetBrowserAuthenticatorClient()
    {
        return new BrowserAuthenticator.BrowserAuthenticatorClient(GetChannel());
    }


    public static Api.ApiClient GetApiClient()
    {
        return new Api.ApiClient(GetChannel());
    }

    public static CredentialProvider.CredentialProviderClient GetCredentialProviderClient()
    {
        return new CredentialProvider.CredentialProviderClient(GetChannel());
    }
    
    public static Bluetooth.BluetoothClient GetBluetoothClient()
    {
        return new Bluetooth.BluetoothClient(GetChannel());
    }

    public static TrayApp.TrayAppClient GetTrayAppClient()
    {
        return new TrayApp.TrayAppClient(GetChannel());
    }
}
