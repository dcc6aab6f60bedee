/*
 * Names the observer base specialised to the Bluetooth gRPC client and adds nothing.
 */
using Obsavio.Data;
using Grpc.Core;

namespace Obsavio.Grpc;

internal class BluetoothObserver : GrpcObserver<Bluetooth.BluetoothClient>
{
}
