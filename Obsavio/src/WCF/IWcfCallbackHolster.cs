/*
 * Exposes, as read-only properties, one callback channel for each of five duplex contracts, so
 * code can push messages to the connected clients.
 */
namespace Obsavio.WCF
{
    internal interface IWcfCallbackHolster
    {
        ITrayAppCallback TrayAppCallback { get; }

        IUiServiceCallback UiServiceCallback { get; }

        IApiCallbackServiceCallback ApiServiceCallbackService { get; }

        IBluetoothServiceCallback BluetoothServiceCallback { get; }

        IPreferencesServiceCallback PreferencesServiceCallback { get; }
    }
}
