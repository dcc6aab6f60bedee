/*
 * Adds server start and stop to the callback accessors of IWcfCallbackHolster.
 */
namespace Obsavio.WCF
{
    internal interface IWcfServicesManager : IWcfCallbackHolster
    {
        void StartServers();

        void StopServers();
    }
}
