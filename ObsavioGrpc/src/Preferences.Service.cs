/*
 * Generated gRPC plumbing for the Preferences service's one server-streaming rpc,
 * SubscribeUpdateKey: protobuf serialize and deserialize helpers, an abstract server base, a
 * client and a binder. A server subclasses PreferencesBase and overrides SubscribeUpdateKey.
 * BindService registers that override as the handler of __Method_SubscribeUpdateKey, the same
 * descriptor the client hands to its CallInvoker, so both ends name the same method.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Obsavio.Grpc {
  /// <summary>
  /// The helpers, server base, client and binder of Preferences, with only the rpcs that the
  /// library and the service stand-in use (SubscribeUpdateKey).
  /// </summary>
  public static partial class Preferences
  {
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage are written straight into the context's buffer
      // writer; any other message is first copied into a byte array.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length is announced before the bytes go into the buffer writer.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// A static readonly field of a generic class is set once per closed type, so this reflection
      /// check runs once per message type.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Buffer messages parse from the payload as a read-only sequence; the others need it copied
      // into a new array first.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The first service in the file descriptor that PreferencesReflection exposes.
      get { return global::Obsavio.Grpc.PreferencesReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Preferences</summary>
    [grpc::BindServiceMethod(typeof(Preferences), "BindService")]
    public abstract partial class PreferencesBase
    {
      public virtual global::System.Threading.Tasks.Task SubscribeUpdateKey(global::Obsavio.Grpc.Empty request, grpc::IServerStreamWriter<global::Obsavio.Grpc.UpdateKeyResponseMessage> responseStream, grpc::ServerCallContext context)
      {
        // A server that does not override this answers callers with status Unimplemented and an
        // empty detail.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }

    /// <summary>Client for Preferences</summary>
    public partial class PreferencesClient : grpc::ClientBase<PreferencesClient>
    {
      public PreferencesClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      public PreferencesClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      protected PreferencesClient() : base()
      {
      }
      protected PreferencesClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual grpc::AsyncServerStreamingCall<global::Obsavio.Grpc.UpdateKeyResponseMessage> SubscribeUpdateKey(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the loose arguments into CallOptions; null headers and a null deadline mean none.
        return SubscribeUpdateKey(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::Obsavio.Grpc.UpdateKeyResponseMessage> SubscribeUpdateKey(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_SubscribeUpdateKey, null, options, request);
      }

      protected override PreferencesClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this to make a copy of the client with a changed configuration.
        return new PreferencesClient(configuration);
      }
    }

    /// <summary>Register service method with a service binder with or without implementation.</summary>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, PreferencesBase serviceImpl)
    {
      // With a null implementation only the method is registered, with no handler; otherwise the
      // handler calls the virtual SubscribeUpdateKey, so a subclass's override is what runs.
      serviceBinder.AddMethod(__Method_SubscribeUpdateKey, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.UpdateKeyResponseMessage>(serviceImpl.SubscribeUpdateKey));
    }
  }
}
#endregion
