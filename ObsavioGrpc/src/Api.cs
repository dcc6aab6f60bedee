/*
 * Defines the wire contract, client and server base for a gRPC service named by __ServiceName,
 * with 32 RPCs: 31 unary and one server-streaming. Protobuf messages become bytes and back through
 * the three __Helper_ members, and each __Marshaller_ field wraps them for one message type. Each
 * __Method_ field pairs a call kind and method name with a request and a response marshaller.
 * ApiClient sends calls through its CallInvoker using those descriptors. A server subclasses
 * ApiBase, overrides the RPCs it serves and registers the instance through either BindService
 * overload, which maps each descriptor to the matching ApiBase member. All shared state is static
 * and read-only, and it is initialized top to bottom, so the service name and marshallers must be
 * declared before the descriptors that capture them.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Obsavio.Grpc {
  /// <summary>
  /// Holds only static members and two nested types, so nothing here is instantiated. The nested
  /// ApiClient and ApiBase read the private __Method_ fields directly, which nested types may do
  /// with their container's private members. Renaming a descriptor field means updating the client
  /// overloads, the ApiBase member and both BindService overloads that refer to it.
  /// </summary>
  public static class Api
  {
    /// <summary>
    /// This string is the service part of every call path on the wire, as in
    /// "/Obsavio.Grpc.apiService.Api/Login". Client and server must use the same value, so changing
    /// it on one side makes every call fail as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "Obsavio.Grpc.apiService.Api";

    /// <summary>
    /// Writes one outgoing protobuf message into the gRPC serialization context, and every
    /// marshaller in this class uses it for the serialize direction. It either writes straight into
    /// a buffer the context provides or builds a whole byte array first. Both branches end with a
    /// Complete call, which tells the context the payload is finished. There is no null branch, so
    /// the message passed in must be a real instance, even for the Empty type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage can encode into an IBufferWriter without an
      // intermediate array, while any other IMessage can only use the array route below. This is a
      // runtime check on the instance and runs on every call, unlike the per-type cached flag used
      // when reading.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length has to be declared before any bytes are written, because the context
        // sizes the payload from it. The value comes from CalculateSize. For example, for a
        // message whose CalculateSize returns 12, the context is told 12, and WriteTo then writes
        // those 12 encoded bytes.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes the message straight into the buffer writer that the context hands out, so the
        // encoded bytes are never held in a separate array.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // The parameterless Complete closes a payload that was written through the buffer writer.
        // The return that follows keeps the fallback line from running, which would otherwise
        // complete the same context a second time.
        context.Complete();
        return;
      }
      // Fallback for messages without buffer support. ToByteArray encodes the whole message into a
      // new array, and Complete with that array both supplies the payload and finishes it, so no
      // separate length declaration is needed here.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// A static generic class used as a per-type cache. The runtime keeps one copy of its static
    /// field for each closed type argument, so the reflection test below runs once per message type
    /// rather than once per received message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T can be assigned to IBufferMessage, that is, when the message type implements
      /// that interface. The value is computed when __Helper_MessageCache&lt;T&gt; is initialized
      /// for that T, and it never changes afterwards because the field is static readonly.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Parses one incoming payload into a message of type T, using the parser that the calling
    /// marshaller's lambda passes in. The IMessage&lt;T&gt; constraint ties the parser and the
    /// result to the same message type. This is the deserialize half of every __Marshaller_ field
    /// in the class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The branch is chosen from the cached per-type flag rather than from an instance, because
      // no message object exists yet at this point; only the type T is known.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable types parse directly from the payload as a ReadOnlySequence, which may
        // span several memory segments, so the received bytes are not first gathered into one
        // contiguous array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other types need a contiguous array, so PayloadAsNewBuffer copies the payload into a fresh
      // byte[] for the parser to read. That costs one extra allocation the size of the payload for
      // each received message.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each __Marshaller_ field pairs the shared serializer with a lambda that calls the
    /// deserializer with the message type's static Parser. The lambda is needed because
    /// Marshallers.Create takes a one-argument deserializer, while __Helper_DeserializeMessage also
    /// needs the parser. These fields must stay above the __Method_ fields, because static
    /// initializers run in textual order and a descriptor built first would capture a null
    /// marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetVaultUserNameRequestMessage> __Marshaller_Obsavio_Grpc_apiService_GetVaultUserNameRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetVaultUserNameRequestMessage.Parser));
    /// <summary>
    /// This response marshaller is shared by two RPCs, because both __Method_GetVaultUserName and
    /// __Method_GetVaultUserNameAlt declare GetVaultUserNameResponseMessage as their reply. A
    /// change to that message type therefore affects both calls at once.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetVaultUserNameResponseMessage> __Marshaller_Obsavio_Grpc_apiService_GetVaultUserNameResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetVaultUserNameResponseMessage.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetVaultUserNameAlt. There is no separate Alt response
    /// marshaller, because that RPC reuses the GetVaultUserName response type declared just above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage> __Marshaller_Obsavio_Grpc_apiService_GetVaultUserNameAltRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage.Parser));
    /// <summary>
    /// Request side of __Method_GetUserId; the next field covers its response. Both capture nothing
    /// in their lambdas, so one static instance serves every concurrent GetUserId call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetUserIdRequestMessage> __Marshaller_Obsavio_Grpc_apiService_GetUserIdRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetUserIdRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetUserIdResponseMessage> __Marshaller_Obsavio_Grpc_apiService_GetUserIdResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetUserIdResponseMessage.Parser));
    /// <summary>
    /// GetVaultEmail request marshaller. The T of Marshaller&lt;T&gt; and the Parser passed to the
    /// deserializer must name the same message type. Otherwise the lambda infers a different T, and
    /// assigning the result to this field does not compile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetVaultEmailRequestMessage> __Marshaller_Obsavio_Grpc_apiService_GetVaultEmailRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetVaultEmailRequestMessage.Parser));
    /// <summary>
    /// GetVaultEmail response marshaller; __Method_GetVaultEmail is the only descriptor that refers
    /// to it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetVaultEmailResponseMessage> __Marshaller_Obsavio_Grpc_apiService_GetVaultEmailResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetVaultEmailResponseMessage.Parser));
    /// <summary>
    /// Login request marshaller. Like every marshaller here, it holds no per-call state: the
    /// helpers use only their arguments. A single static instance can therefore serve all
    /// concurrent Login calls on both client and server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.LoginRequestMessage> __Marshaller_Obsavio_Grpc_apiService_LoginRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.LoginRequestMessage.Parser));
    /// <summary>
    /// Login response marshaller, read by the client when a Login reply arrives and used by the
    /// server to encode the reply its handler returns.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.LoginResponseMessage> __Marshaller_Obsavio_Grpc_apiService_LoginResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.LoginResponseMessage.Parser));
    /// <summary>
    /// CheckMasterPassword request marshaller; the request is encoded by the same helper as any
    /// other message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckMasterPasswordRequestMessage> __Marshaller_Obsavio_Grpc_apiService_CheckMasterPasswordRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckMasterPasswordRequestMessage.Parser));
    /// <summary>
    /// CheckMasterPassword response marshaller, used only by __Method_CheckMasterPassword.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckMasterPasswordResponseMessage> __Marshaller_Obsavio_Grpc_apiService_CheckMasterPasswordResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckMasterPasswordResponseMessage.Parser));
    /// <summary>
    /// Register request marshaller; the next field is its response counterpart, and
    /// __Method_Register is the only descriptor using either.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.RegisterRequestMessage> __Marshaller_Obsavio_Grpc_apiService_RegisterRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.RegisterRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.RegisterResponseMessage> __Marshaller_Obsavio_Grpc_apiService_RegisterResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.RegisterResponseMessage.Parser));
    /// <summary>
    /// ResendEmailConfirmation request marshaller. It pairs with the response marshaller on the
    /// next field, and both are used only by __Method_ResendEmailConfirmation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage> __Marshaller_Obsavio_Grpc_apiService_ResendEmailConfirmationRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage> __Marshaller_Obsavio_Grpc_apiService_ResendEmailConfirmationResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage.Parser));
    /// <summary>
    /// FirmwareUpdateCheck request marshaller. This RPC is distinct from CheckForUpdate further
    /// down, which sends Empty and has its own response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage> __Marshaller_Obsavio_Grpc_apiService_FirmwareUpdateCheckRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage.Parser));
    /// <summary>
    /// FirmwareUpdateCheck response marshaller, parsing FirmwareUpdateCheckResponseMessage on the
    /// client side.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage> __Marshaller_Obsavio_Grpc_apiService_FirmwareUpdateCheckResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage.Parser));
    /// <summary>
    /// Marshaller for the shared Empty type. It is the request marshaller of RegisterLockInstall,
    /// CheckForUpdate, ReadyToPair, RegisterLockId, GetSerialNumber and
    /// SubscribeUpdateVaultObjects. It is also the response marshaller of RegisterLockId and
    /// SendChangedVaultObjects, so one instance serves seven descriptors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.Empty> __Marshaller_Obsavio_Grpc_common_Empty = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.Empty.Parser));
    /// <summary>
    /// Response-only marshaller. RegisterLockInstall sends Empty, so no request marshaller of its
    /// own exists for it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.RegisterLockInstallResponseMessage> __Marshaller_Obsavio_Grpc_apiService_RegisterLockInstallResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.RegisterLockInstallResponseMessage.Parser));
    /// <summary>
    /// ValidateEmail request marshaller; the following field handles its
    /// ValidateEmailResponseMessage reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ValidateEmailRequestMessage> __Marshaller_Obsavio_Grpc_apiService_ValidateEmailRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ValidateEmailRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ValidateEmailResponseMessage> __Marshaller_Obsavio_Grpc_apiService_ValidateEmailResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ValidateEmailResponseMessage.Parser));
    /// <summary>
    /// The vault-object marshallers from here through DropVaultObject each serve exactly one
    /// descriptor, as one request type and one response type per RPC. Changing one of those message
    /// types affects only its own call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetVaultObjectRequestMessage> __Marshaller_Obsavio_Grpc_apiService_GetVaultObjectRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetVaultObjectRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetVaultObjectResponseMessage> __Marshaller_Obsavio_Grpc_apiService_GetVaultObjectResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetVaultObjectResponseMessage.Parser));
    /// <summary>
    /// GetAllVaultObjects request marshaller. The reply is a single message, not a stream, so the
    /// whole response is parsed at once by the next marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage> __Marshaller_Obsavio_Grpc_apiService_GetAllVaultObjectsRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage> __Marshaller_Obsavio_Grpc_apiService_GetAllVaultObjectsResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage.Parser));
    /// <summary>
    /// UpdateVaultObjects request marshaller, paired with UpdateVaultObjectsResponseMessage on the
    /// next field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage> __Marshaller_Obsavio_Grpc_apiService_UpdateVaultObjectsRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage> __Marshaller_Obsavio_Grpc_apiService_UpdateVaultObjectsResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage.Parser));
    /// <summary>
    /// CreateNewVaultObjects request marshaller. It is a different message type and method name
    /// from AddNewVaultObjects two fields down, so each reaches only its own handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage> __Marshaller_Obsavio_Grpc_apiService_CreateNewVaultObjectsRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage> __Marshaller_Obsavio_Grpc_apiService_CreateNewVaultObjectsResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage.Parser));
    /// <summary>
    /// AddNewVaultObjects request marshaller, paired with its own response type on the next field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage> __Marshaller_Obsavio_Grpc_apiService_AddNewVaultObjectsRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage> __Marshaller_Obsavio_Grpc_apiService_AddNewVaultObjectsResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage.Parser));
    /// <summary>
    /// DeleteVaultObjects request marshaller. It is distinct from DropVaultObject below, which uses
    /// separate message types and a separate method name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage> __Marshaller_Obsavio_Grpc_apiService_DeleteVaultObjectsRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage> __Marshaller_Obsavio_Grpc_apiService_DeleteVaultObjectsResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage.Parser));
    /// <summary>
    /// DropVaultObject request marshaller; its response marshaller follows.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.DropVaultObjectRequestMessage> __Marshaller_Obsavio_Grpc_apiService_DropVaultObjectRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.DropVaultObjectRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.DropVaultObjectResponseMessage> __Marshaller_Obsavio_Grpc_apiService_DropVaultObjectResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.DropVaultObjectResponseMessage.Parser));
    /// <summary>
    /// GetVaultObjectUsers request marshaller, with the matching response marshaller on the next
    /// field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage> __Marshaller_Obsavio_Grpc_apiService_GetVaultObjectUsersRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage> __Marshaller_Obsavio_Grpc_apiService_GetVaultObjectUsersResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage.Parser));
    /// <summary>
    /// ShareVaultObject request marshaller, used only by __Method_ShareVaultObject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ShareVaultObjectRequestMessage> __Marshaller_Obsavio_Grpc_apiService_ShareVaultObjectRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ShareVaultObjectRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ShareVaultObjectResponseMessage> __Marshaller_Obsavio_Grpc_apiService_ShareVaultObjectResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ShareVaultObjectResponseMessage.Parser));
    /// <summary>
    /// ForceMigrate request marshaller; the next field decodes its ForceMigrateResponseMessage
    /// reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ForceMigrateRequestMessage> __Marshaller_Obsavio_Grpc_apiService_ForceMigrateRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ForceMigrateRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ForceMigrateResponseMessage> __Marshaller_Obsavio_Grpc_apiService_ForceMigrateResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ForceMigrateResponseMessage.Parser));
    /// <summary>
    /// This field and the next two are response-only marshallers, for CheckForUpdate, ReadyToPair
    /// and GetSerialNumber. Each of those RPCs takes Empty as its request, so it uses the shared
    /// Empty marshaller on the sending side.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckForUpdateResponseMessage> __Marshaller_Obsavio_Grpc_apiService_CheckForUpdateResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckForUpdateResponseMessage.Parser));
    /// <summary>
    /// ReadyToPair response marshaller; the request side is the shared Empty marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ReadyToPairResponseMessage> __Marshaller_Obsavio_Grpc_apiService_ReadyToPairResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ReadyToPairResponseMessage.Parser));
    /// <summary>
    /// GetSerialNumber response marshaller; its request also goes through the Empty marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetSerialNumberResponseMessage> __Marshaller_Obsavio_Grpc_apiService_GetSerialNumberResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetSerialNumberResponseMessage.Parser));
    /// <summary>
    /// PairWithDummyKey request marshaller, paired with the response marshaller on the next field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.PairWithDummyKeyRequestMessage> __Marshaller_Obsavio_Grpc_apiService_PairWithDummyKeyRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.PairWithDummyKeyRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.PairWithDummyKeyResponseMessage> __Marshaller_Obsavio_Grpc_apiService_PairWithDummyKeyResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.PairWithDummyKeyResponseMessage.Parser));
    /// <summary>
    /// GetAllGroups request marshaller. GetAllUsersForGroup below uses separate types, so a group
    /// listing and a per-group user listing never share a parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetAllGroupsRequestMessage> __Marshaller_Obsavio_Grpc_apiService_GetAllGroupsRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetAllGroupsRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetAllGroupsResponseMessage> __Marshaller_Obsavio_Grpc_apiService_GetAllGroupsResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetAllGroupsResponseMessage.Parser));
    /// <summary>
    /// GetAllUsersForGroup request marshaller, followed by its response counterpart.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage> __Marshaller_Obsavio_Grpc_apiService_GetAllUsersForGroupRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage> __Marshaller_Obsavio_Grpc_apiService_GetAllUsersForGroupResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage.Parser));
    /// <summary>
    /// CheckPublicKey request marshaller, used only by __Method_CheckPublicKey together with the
    /// response marshaller that follows.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckPublicKeyRequestMessage> __Marshaller_Obsavio_Grpc_apiService_CheckPublicKeyRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckPublicKeyRequestMessage.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckPublicKeyResponseMessage> __Marshaller_Obsavio_Grpc_apiService_CheckPublicKeyResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckPublicKeyResponseMessage.Parser));
    /// <summary>
    /// ChangedVaultObjectsMessage travels in both directions. It is the item type streamed by
    /// SubscribeUpdateVaultObjects and the request of SendChangedVaultObjects, so this one
    /// marshaller serves both descriptors, and a change to that message type affects both.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ChangedVaultObjectsMessage> __Marshaller_Obsavio_Grpc_apiService_ChangedVaultObjectsMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ChangedVaultObjectsMessage.Parser));
    /// <summary>
    /// SendAuditLog request marshaller. The method name is SendAuditLog, while both message types
    /// are named AuditLog, so the names do not line up one to one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.AuditLogRequestMessage> __Marshaller_Obsavio_Grpc_apiService_AuditLogRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.AuditLogRequestMessage.Parser));
    /// <summary>
    /// Last marshaller. Every __Method_ field below refers only to marshallers declared above this
    /// point, which keeps the textual-order initialization valid.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.AuditLogResponseMessage> __Marshaller_Obsavio_Grpc_apiService_AuditLogResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.AuditLogResponseMessage.Parser));

    /// <summary>
    /// Each __Method_ field is the immutable description of one RPC: its call kind, the service
    /// name, the method name and the two marshallers. Client and server find a call by its full
    /// path, which is __ServiceName, a slash, and then the method string. For this field the path
    /// ends in /GetVaultUserName, and editing that string on one side only makes the call fail as
    /// unimplemented.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetVaultUserNameRequestMessage, global::Obsavio.Grpc.GetVaultUserNameResponseMessage> __Method_GetVaultUserName = new grpc::Method<global::Obsavio.Grpc.GetVaultUserNameRequestMessage, global::Obsavio.Grpc.GetVaultUserNameResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetVaultUserName",
        __Marshaller_Obsavio_Grpc_apiService_GetVaultUserNameRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_GetVaultUserNameResponseMessage);

    /// <summary>
    /// A separate method name with its own request type, but it shares the response marshaller of
    /// GetVaultUserName. Handlers for both RPCs must therefore produce the same
    /// GetVaultUserNameResponseMessage type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage, global::Obsavio.Grpc.GetVaultUserNameResponseMessage> __Method_GetVaultUserNameAlt = new grpc::Method<global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage, global::Obsavio.Grpc.GetVaultUserNameResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetVaultUserNameAlt",
        __Marshaller_Obsavio_Grpc_apiService_GetVaultUserNameAltRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_GetVaultUserNameResponseMessage);

    /// <summary>
    /// Unary descriptor for GetUserId: one GetUserIdRequestMessage in and one
    /// GetUserIdResponseMessage out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetUserIdRequestMessage, global::Obsavio.Grpc.GetUserIdResponseMessage> __Method_GetUserId = new grpc::Method<global::Obsavio.Grpc.GetUserIdRequestMessage, global::Obsavio.Grpc.GetUserIdResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetUserId",
        __Marshaller_Obsavio_Grpc_apiService_GetUserIdRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_GetUserIdResponseMessage);

    /// <summary>
    /// Unary descriptor for GetVaultEmail; the wire path is __ServiceName followed by
    /// /GetVaultEmail.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetVaultEmailRequestMessage, global::Obsavio.Grpc.GetVaultEmailResponseMessage> __Method_GetVaultEmail = new grpc::Method<global::Obsavio.Grpc.GetVaultEmailRequestMessage, global::Obsavio.Grpc.GetVaultEmailResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetVaultEmail",
        __Marshaller_Obsavio_Grpc_apiService_GetVaultEmailRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_GetVaultEmailResponseMessage);

    /// <summary>
    /// Login is unary: the client sends one LoginRequestMessage and gets back either one
    /// LoginResponseMessage or, on a non-OK status from the server, an RpcException instead of a
    /// reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.LoginRequestMessage, global::Obsavio.Grpc.LoginResponseMessage> __Method_Login = new grpc::Method<global::Obsavio.Grpc.LoginRequestMessage, global::Obsavio.Grpc.LoginResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Login",
        __Marshaller_Obsavio_Grpc_apiService_LoginRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_LoginResponseMessage);

    /// <summary>
    /// Unary descriptor for CheckMasterPassword. The request and response marshallers are specific
    /// to this RPC and shared with no other descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.CheckMasterPasswordRequestMessage, global::Obsavio.Grpc.CheckMasterPasswordResponseMessage> __Method_CheckMasterPassword = new grpc::Method<global::Obsavio.Grpc.CheckMasterPasswordRequestMessage, global::Obsavio.Grpc.CheckMasterPasswordResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckMasterPassword",
        __Marshaller_Obsavio_Grpc_apiService_CheckMasterPasswordRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_CheckMasterPasswordResponseMessage);

    /// <summary>
    /// Unary descriptor for Register, with the path ending in /Register. The client overloads named
    /// Register and RegisterAsync both use it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.RegisterRequestMessage, global::Obsavio.Grpc.RegisterResponseMessage> __Method_Register = new grpc::Method<global::Obsavio.Grpc.RegisterRequestMessage, global::Obsavio.Grpc.RegisterResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Register",
        __Marshaller_Obsavio_Grpc_apiService_RegisterRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_RegisterResponseMessage);

    /// <summary>
    /// Unary descriptor for ResendEmailConfirmation, bound to ApiBase.ResendEmailConfirmation by
    /// both BindService overloads.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage, global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage> __Method_ResendEmailConfirmation = new grpc::Method<global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage, global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ResendEmailConfirmation",
        __Marshaller_Obsavio_Grpc_apiService_ResendEmailConfirmationRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_ResendEmailConfirmationResponseMessage);

    /// <summary>
    /// Unary descriptor for FirmwareUpdateCheck. Unlike CheckForUpdate, this RPC carries a request
    /// message of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage, global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage> __Method_FirmwareUpdateCheck = new grpc::Method<global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage, global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FirmwareUpdateCheck",
        __Marshaller_Obsavio_Grpc_apiService_FirmwareUpdateCheckRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_FirmwareUpdateCheckResponseMessage);

    /// <summary>
    /// Unary descriptor with an Empty request. Clients still have to pass an Empty instance,
    /// because the serializer calls members on whatever it is given and has no null branch.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.RegisterLockInstallResponseMessage> __Method_RegisterLockInstall = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.RegisterLockInstallResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RegisterLockInstall",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_apiService_RegisterLockInstallResponseMessage);

    /// <summary>
    /// Unary descriptor for ValidateEmail, mapping ValidateEmailRequestMessage to
    /// ValidateEmailResponseMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.ValidateEmailRequestMessage, global::Obsavio.Grpc.ValidateEmailResponseMessage> __Method_ValidateEmail = new grpc::Method<global::Obsavio.Grpc.ValidateEmailRequestMessage, global::Obsavio.Grpc.ValidateEmailResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ValidateEmail",
        __Marshaller_Obsavio_Grpc_apiService_ValidateEmailRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_ValidateEmailResponseMessage);

    /// <summary>
    /// Unary descriptor for GetVaultObject. It fetches through one request and one reply, unlike
    /// the streaming subscription declared further down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetVaultObjectRequestMessage, global::Obsavio.Grpc.GetVaultObjectResponseMessage> __Method_GetVaultObject = new grpc::Method<global::Obsavio.Grpc.GetVaultObjectRequestMessage, global::Obsavio.Grpc.GetVaultObjectResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetVaultObject",
        __Marshaller_Obsavio_Grpc_apiService_GetVaultObjectRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_GetVaultObjectResponseMessage);

    /// <summary>
    /// Unary descriptor for GetAllVaultObjects. The whole result comes back as one
    /// GetAllVaultObjectsResponseMessage, so it is received and parsed only after the server has
    /// produced all of it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage, global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage> __Method_GetAllVaultObjects = new grpc::Method<global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage, global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllVaultObjects",
        __Marshaller_Obsavio_Grpc_apiService_GetAllVaultObjectsRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_GetAllVaultObjectsResponseMessage);

    /// <summary>
    /// Unary descriptor for UpdateVaultObjects. Updates sent here do not travel over the
    /// SubscribeUpdateVaultObjects stream; that stream carries ChangedVaultObjectsMessage items
    /// instead.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage, global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage> __Method_UpdateVaultObjects = new grpc::Method<global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage, global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateVaultObjects",
        __Marshaller_Obsavio_Grpc_apiService_UpdateVaultObjectsRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_UpdateVaultObjectsResponseMessage);

    /// <summary>
    /// Unary descriptor for CreateNewVaultObjects, kept separate from AddNewVaultObjects on the
    /// wire by its method name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage, global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage> __Method_CreateNewVaultObjects = new grpc::Method<global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage, global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateNewVaultObjects",
        __Marshaller_Obsavio_Grpc_apiService_CreateNewVaultObjectsRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_CreateNewVaultObjectsResponseMessage);

    /// <summary>
    /// Unary descriptor for AddNewVaultObjects, with the path ending in /AddNewVaultObjects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage, global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage> __Method_AddNewVaultObjects = new grpc::Method<global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage, global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddNewVaultObjects",
        __Marshaller_Obsavio_Grpc_apiService_AddNewVaultObjectsRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_AddNewVaultObjectsResponseMessage);

    /// <summary>
    /// Unary descriptor for DeleteVaultObjects, distinct from DropVaultObject in both its method
    /// name and its message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage, global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage> __Method_DeleteVaultObjects = new grpc::Method<global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage, global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteVaultObjects",
        __Marshaller_Obsavio_Grpc_apiService_DeleteVaultObjectsRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_DeleteVaultObjectsResponseMessage);

    /// <summary>
    /// Unary descriptor for DropVaultObject, bound to ApiBase.DropVaultObject on the server side.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.DropVaultObjectRequestMessage, global::Obsavio.Grpc.DropVaultObjectResponseMessage> __Method_DropVaultObject = new grpc::Method<global::Obsavio.Grpc.DropVaultObjectRequestMessage, global::Obsavio.Grpc.DropVaultObjectResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DropVaultObject",
        __Marshaller_Obsavio_Grpc_apiService_DropVaultObjectRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_DropVaultObjectResponseMessage);

    /// <summary>
    /// Unary descriptor for GetVaultObjectUsers, mapping GetVaultObjectUsersRequestMessage to
    /// GetVaultObjectUsersResponseMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage, global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage> __Method_GetVaultObjectUsers = new grpc::Method<global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage, global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetVaultObjectUsers",
        __Marshaller_Obsavio_Grpc_apiService_GetVaultObjectUsersRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_GetVaultObjectUsersResponseMessage);

    /// <summary>
    /// Unary descriptor for ShareVaultObject, used by the client's ShareVaultObject and
    /// ShareVaultObjectAsync overloads.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.ShareVaultObjectRequestMessage, global::Obsavio.Grpc.ShareVaultObjectResponseMessage> __Method_ShareVaultObject = new grpc::Method<global::Obsavio.Grpc.ShareVaultObjectRequestMessage, global::Obsavio.Grpc.ShareVaultObjectResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ShareVaultObject",
        __Marshaller_Obsavio_Grpc_apiService_ShareVaultObjectRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_ShareVaultObjectResponseMessage);

    /// <summary>
    /// Unary descriptor for ForceMigrate, with its own request and response types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.ForceMigrateRequestMessage, global::Obsavio.Grpc.ForceMigrateResponseMessage> __Method_ForceMigrate = new grpc::Method<global::Obsavio.Grpc.ForceMigrateRequestMessage, global::Obsavio.Grpc.ForceMigrateResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ForceMigrate",
        __Marshaller_Obsavio_Grpc_apiService_ForceMigrateRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_ForceMigrateResponseMessage);

    /// <summary>
    /// Unary descriptor taking Empty. It differs from FirmwareUpdateCheck, which sends
    /// FirmwareUpdateCheckRequestMessage and expects a different response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.CheckForUpdateResponseMessage> __Method_CheckForUpdate = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.CheckForUpdateResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckForUpdate",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_apiService_CheckForUpdateResponseMessage);

    /// <summary>
    /// Unary descriptor for ReadyToPair. It sends Empty and receives ReadyToPairResponseMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.ReadyToPairResponseMessage> __Method_ReadyToPair = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.ReadyToPairResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadyToPair",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_apiService_ReadyToPairResponseMessage);

    /// <summary>
    /// RegisterLockId uses Empty in both directions, the same type that several other RPCs send or
    /// return. A caller learns the outcome from the call's status: OK on return, or an RpcException
    /// otherwise.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.Empty> __Method_RegisterLockId = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RegisterLockId",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// Unary descriptor for GetSerialNumber, taking Empty and returning
    /// GetSerialNumberResponseMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.GetSerialNumberResponseMessage> __Method_GetSerialNumber = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.GetSerialNumberResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSerialNumber",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_apiService_GetSerialNumberResponseMessage);

    /// <summary>
    /// Unary descriptor for PairWithDummyKey, mapping PairWithDummyKeyRequestMessage to
    /// PairWithDummyKeyResponseMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.PairWithDummyKeyRequestMessage, global::Obsavio.Grpc.PairWithDummyKeyResponseMessage> __Method_PairWithDummyKey = new grpc::Method<global::Obsavio.Grpc.PairWithDummyKeyRequestMessage, global::Obsavio.Grpc.PairWithDummyKeyResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PairWithDummyKey",
        __Marshaller_Obsavio_Grpc_apiService_PairWithDummyKeyRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_PairWithDummyKeyResponseMessage);

    /// <summary>
    /// Unary descriptor for GetAllGroups, with the path ending in /GetAllGroups.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetAllGroupsRequestMessage, global::Obsavio.Grpc.GetAllGroupsResponseMessage> __Method_GetAllGroups = new grpc::Method<global::Obsavio.Grpc.GetAllGroupsRequestMessage, global::Obsavio.Grpc.GetAllGroupsResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllGroups",
        __Marshaller_Obsavio_Grpc_apiService_GetAllGroupsRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_GetAllGroupsResponseMessage);

    /// <summary>
    /// Unary descriptor for GetAllUsersForGroup. Its request and reply types are separate from
    /// those of GetAllGroups.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage, global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage> __Method_GetAllUsersForGroup = new grpc::Method<global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage, global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllUsersForGroup",
        __Marshaller_Obsavio_Grpc_apiService_GetAllUsersForGroupRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_GetAllUsersForGroupResponseMessage);

    /// <summary>
    /// Unary descriptor for CheckPublicKey, bound to ApiBase.CheckPublicKey.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.CheckPublicKeyRequestMessage, global::Obsavio.Grpc.CheckPublicKeyResponseMessage> __Method_CheckPublicKey = new grpc::Method<global::Obsavio.Grpc.CheckPublicKeyRequestMessage, global::Obsavio.Grpc.CheckPublicKeyResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckPublicKey",
        __Marshaller_Obsavio_Grpc_apiService_CheckPublicKeyRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_CheckPublicKeyResponseMessage);

    /// <summary>
    /// The only server-streaming descriptor: one Empty request, then any number of
    /// ChangedVaultObjectsMessage items until the server's handler finishes. Because of this call
    /// kind, the client offers no blocking overload, and the binder wraps the handler in
    /// ServerStreamingServerMethod. Changing MethodType here without changing those places breaks
    /// the call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.ChangedVaultObjectsMessage> __Method_SubscribeUpdateVaultObjects = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.ChangedVaultObjectsMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "SubscribeUpdateVaultObjects",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_apiService_ChangedVaultObjectsMessage);

    /// <summary>
    /// Unary counterpart of the stream: the client sends one ChangedVaultObjectsMessage and gets
    /// Empty back. The same message type therefore flows from client to server here and from server
    /// to client in the subscription.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.ChangedVaultObjectsMessage, global::Obsavio.Grpc.Empty> __Method_SendChangedVaultObjects = new grpc::Method<global::Obsavio.Grpc.ChangedVaultObjectsMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendChangedVaultObjects",
        __Marshaller_Obsavio_Grpc_apiService_ChangedVaultObjectsMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// Last descriptor, for SendAuditLog, mapping AuditLogRequestMessage to
    /// AuditLogResponseMessage; both BindService overloads register it last.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.AuditLogRequestMessage, global::Obsavio.Grpc.AuditLogResponseMessage> __Method_SendAuditLog = new grpc::Method<global::Obsavio.Grpc.AuditLogRequestMessage, global::Obsavio.Grpc.AuditLogResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendAuditLog",
        __Marshaller_Obsavio_Grpc_apiService_AuditLogRequestMessage,
        __Marshaller_Obsavio_Grpc_apiService_AuditLogResponseMessage);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns the service at index 0 of the file descriptor exposed by ApiReflection. The lookup
      // is by position, not by name, so it relies on this service being listed first there.
      get { return global::Obsavio.Grpc.ApiReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Api</summary>
    [grpc::BindServiceMethod(typeof(Api), "BindService")]
    public abstract class ApiBase
    {
      /// <summary>
      /// Each RPC is a virtual method that, unless a subclass overrides it, throws RpcException
      /// with StatusCode.Unimplemented, and gRPC reports that status to the caller. A server
      /// overrides only the RPCs it serves, and the rest still answer, with Unimplemented. Unary
      /// handlers return a Task of the response, so an override can be async, and the reply is sent
      /// when the task completes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetVaultUserNameResponseMessage> GetVaultUserName(global::Obsavio.Grpc.GetVaultUserNameRequestMessage request, grpc::ServerCallContext context)
      {
        // The ServerCallContext goes unused in this default body; an override can read the call's
        // deadline, request headers or cancellation token from it.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override to serve GetVaultUserNameAlt. It must return the same response type as
      /// GetVaultUserName, because both descriptors share that reply type.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetVaultUserNameResponseMessage> GetVaultUserNameAlt(global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetUserId handler; it reports Unimplemented to callers until a subclass overrides
      /// it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetUserIdResponseMessage> GetUserId(global::Obsavio.Grpc.GetUserIdRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetVaultEmail handler; an override returns a Task of GetVaultEmailResponseMessage.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetVaultEmailResponseMessage> GetVaultEmail(global::Obsavio.Grpc.GetVaultEmailRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default Login handler. A failure status can be reported by throwing RpcException from the
      /// override, which the caller then receives instead of a LoginResponseMessage.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.LoginResponseMessage> Login(global::Obsavio.Grpc.LoginRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default CheckMasterPassword handler; both BindService overloads register it through a
      /// UnaryServerMethod delegate.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.CheckMasterPasswordResponseMessage> CheckMasterPassword(global::Obsavio.Grpc.CheckMasterPasswordRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default Register handler, reached by clients through __Method_Register.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.RegisterResponseMessage> Register(global::Obsavio.Grpc.RegisterRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default ResendEmailConfirmation handler; it has the same signature pattern as the other
      /// unary handlers: a request plus a ServerCallContext.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage> ResendEmailConfirmation(global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default FirmwareUpdateCheck handler, separate from the CheckForUpdate handler further
      /// down.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage> FirmwareUpdateCheck(global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler whose request is the shared Empty type; an override can still read the caller's
      /// headers from the ServerCallContext.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.RegisterLockInstallResponseMessage> RegisterLockInstall(global::Obsavio.Grpc.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default ValidateEmail handler, answering with Unimplemented until a subclass overrides it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.ValidateEmailResponseMessage> ValidateEmail(global::Obsavio.Grpc.ValidateEmailRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetVaultObject handler; an override returns a Task of
      /// GetVaultObjectResponseMessage.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetVaultObjectResponseMessage> GetVaultObject(global::Obsavio.Grpc.GetVaultObjectRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetAllVaultObjects handler. The whole response message must be built before the
      /// returned task completes, since this is a unary call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage> GetAllVaultObjects(global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default UpdateVaultObjects handler. It is independent of the streaming subscription;
      /// nothing in this class links the two.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage> UpdateVaultObjects(global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default CreateNewVaultObjects handler; the client reaches it only through the
      /// /CreateNewVaultObjects path.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage> CreateNewVaultObjects(global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default AddNewVaultObjects handler; the client reaches it only through the
      /// /AddNewVaultObjects path.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage> AddNewVaultObjects(global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default DeleteVaultObjects handler, distinct from the DropVaultObject handler below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage> DeleteVaultObjects(global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default DropVaultObject handler, registered by both BindService overloads.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.DropVaultObjectResponseMessage> DropVaultObject(global::Obsavio.Grpc.DropVaultObjectRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetVaultObjectUsers handler; an override returns a Task of
      /// GetVaultObjectUsersResponseMessage.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage> GetVaultObjectUsers(global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default ShareVaultObject handler, answering with Unimplemented until a subclass overrides
      /// it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.ShareVaultObjectResponseMessage> ShareVaultObject(global::Obsavio.Grpc.ShareVaultObjectRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default ForceMigrate handler; overrides receive a ForceMigrateRequestMessage.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.ForceMigrateResponseMessage> ForceMigrate(global::Obsavio.Grpc.ForceMigrateRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler taking Empty and returning CheckForUpdateResponseMessage; it differs from
      /// FirmwareUpdateCheck above in both its request and its reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.CheckForUpdateResponseMessage> CheckForUpdate(global::Obsavio.Grpc.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default ReadyToPair handler, taking the shared Empty request type.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.ReadyToPairResponseMessage> ReadyToPair(global::Obsavio.Grpc.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler with Empty in both directions; an override signals success by completing the task
      /// with an Empty and failure by throwing RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.Empty> RegisterLockId(global::Obsavio.Grpc.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetSerialNumber handler, taking Empty and returning
      /// GetSerialNumberResponseMessage.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetSerialNumberResponseMessage> GetSerialNumber(global::Obsavio.Grpc.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default PairWithDummyKey handler; overrides receive a PairWithDummyKeyRequestMessage.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.PairWithDummyKeyResponseMessage> PairWithDummyKey(global::Obsavio.Grpc.PairWithDummyKeyRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetAllGroups handler, registered as a unary method.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetAllGroupsResponseMessage> GetAllGroups(global::Obsavio.Grpc.GetAllGroupsRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetAllUsersForGroup handler; an override returns a Task of
      /// GetAllUsersForGroupResponseMessage.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage> GetAllUsersForGroup(global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default CheckPublicKey handler, answering with Unimplemented until a subclass overrides
      /// it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.CheckPublicKeyResponseMessage> CheckPublicKey(global::Obsavio.Grpc.CheckPublicKeyRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The streaming handler writes items to responseStream and returns a plain Task, and the
      /// stream ends for the client when that task completes. Writes should be awaited one at a
      /// time, because gRPC stream writers accept only one pending write. The context's
      /// cancellation token signals when the client goes away.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task SubscribeUpdateVaultObjects(global::Obsavio.Grpc.Empty request, grpc::IServerStreamWriter<global::Obsavio.Grpc.ChangedVaultObjectsMessage> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Unary handler receiving one ChangedVaultObjectsMessage. Nothing here forwards it to open
      /// subscription streams; any such link has to be written in an override.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.Empty> SendChangedVaultObjects(global::Obsavio.Grpc.ChangedVaultObjectsMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Last handler, for SendAuditLog; both BindService overloads register it last.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Obsavio.Grpc.AuditLogResponseMessage> SendAuditLog(global::Obsavio.Grpc.AuditLogRequestMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Api</summary>
    public class ApiClient : grpc::ClientBase<ApiClient>
    {
      /// <summary>Creates a new client for Api</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ApiClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Api that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ApiClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ApiClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ApiClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Each unary RPC has four client overloads: blocking and async, each taking either loose
      /// headers, deadline and token, or a ready CallOptions. The loose form only packs its
      /// arguments into a CallOptions and forwards, so the behaviour lives in the CallOptions form.
      /// ApiClient is built from a channel or a CallInvoker, and every call goes through the
      /// CallInvoker property.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultUserNameResponseMessage GetVaultUserName(global::Obsavio.Grpc.GetVaultUserNameRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Omitted arguments stay null or default, meaning no extra metadata, no deadline and no
        // cancellation. For example, GetVaultUserName(req, deadline: d) builds CallOptions(null,
        // d, default) and runs the overload below.
        return GetVaultUserName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultUserNameResponseMessage GetVaultUserName(global::Obsavio.Grpc.GetVaultUserNameRequestMessage request, grpc::CallOptions options)
      {
        // BlockingUnaryCall holds the calling thread until the reply arrives and throws
        // RpcException on a non-OK status. The null argument is the host, so no per-call host
        // override is applied.
        return CallInvoker.BlockingUnaryCall(__Method_GetVaultUserName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultUserNameResponseMessage> GetVaultUserNameAsync(global::Obsavio.Grpc.GetVaultUserNameRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async form with loose arguments; it forwards to the CallOptions overload below, just as
        // the blocking form does.
        return GetVaultUserNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultUserNameResponseMessage> GetVaultUserNameAsync(global::Obsavio.Grpc.GetVaultUserNameRequestMessage request, grpc::CallOptions options)
      {
        // AsyncUnaryCall returns at once. Awaiting it, or its ResponseAsync, yields the reply or
        // throws RpcException, and disposing the call object before it finishes cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_GetVaultUserName, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultUserNameResponseMessage GetVaultUserNameAlt(global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Alt variant; it returns the same GetVaultUserNameResponseMessage type as
        // GetVaultUserName, but it is sent on its own method path.
        return GetVaultUserNameAlt(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultUserNameResponseMessage GetVaultUserNameAlt(global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage request, grpc::CallOptions options)
      {
        // Blocking call through __Method_GetVaultUserNameAlt with a
        // GetVaultUserNameAltRequestMessage.
        return CallInvoker.BlockingUnaryCall(__Method_GetVaultUserNameAlt, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultUserNameResponseMessage> GetVaultUserNameAltAsync(global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVaultUserNameAltAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultUserNameResponseMessage> GetVaultUserNameAltAsync(global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage request, grpc::CallOptions options)
      {
        // Async Alt call; the reply is parsed by the marshaller shared with GetVaultUserName.
        return CallInvoker.AsyncUnaryCall(__Method_GetVaultUserNameAlt, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetUserIdResponseMessage GetUserId(global::Obsavio.Grpc.GetUserIdRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetUserId with loose arguments, packed into CallOptions and forwarded.
        return GetUserId(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetUserIdResponseMessage GetUserId(global::Obsavio.Grpc.GetUserIdRequestMessage request, grpc::CallOptions options)
      {
        // Blocking GetUserId through __Method_GetUserId; it returns only after the server replies
        // or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_GetUserId, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetUserIdResponseMessage> GetUserIdAsync(global::Obsavio.Grpc.GetUserIdRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetUserIdAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetUserIdResponseMessage> GetUserIdAsync(global::Obsavio.Grpc.GetUserIdRequestMessage request, grpc::CallOptions options)
      {
        // Async GetUserId; awaiting the returned call gives a GetUserIdResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_GetUserId, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultEmailResponseMessage GetVaultEmail(global::Obsavio.Grpc.GetVaultEmailRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetVaultEmail with loose arguments, forwarded as a CallOptions.
        return GetVaultEmail(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultEmailResponseMessage GetVaultEmail(global::Obsavio.Grpc.GetVaultEmailRequestMessage request, grpc::CallOptions options)
      {
        // Blocking GetVaultEmail; a deadline in the CallOptions bounds how long this thread waits.
        return CallInvoker.BlockingUnaryCall(__Method_GetVaultEmail, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultEmailResponseMessage> GetVaultEmailAsync(global::Obsavio.Grpc.GetVaultEmailRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVaultEmailAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultEmailResponseMessage> GetVaultEmailAsync(global::Obsavio.Grpc.GetVaultEmailRequestMessage request, grpc::CallOptions options)
      {
        // Async GetVaultEmail through the same descriptor as the blocking form.
        return CallInvoker.AsyncUnaryCall(__Method_GetVaultEmail, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.LoginResponseMessage Login(global::Obsavio.Grpc.LoginRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Login with loose arguments. Any headers given here travel as call metadata alongside the
        // LoginRequestMessage.
        return Login(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.LoginResponseMessage Login(global::Obsavio.Grpc.LoginRequestMessage request, grpc::CallOptions options)
      {
        // Blocking Login; a non-OK status from the server surfaces here as RpcException, not as a
        // field of the response.
        return CallInvoker.BlockingUnaryCall(__Method_Login, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.LoginResponseMessage> LoginAsync(global::Obsavio.Grpc.LoginRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoginAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.LoginResponseMessage> LoginAsync(global::Obsavio.Grpc.LoginRequestMessage request, grpc::CallOptions options)
      {
        // Async Login. The returned AsyncUnaryCall also exposes the response headers and the
        // status once the call ends.
        return CallInvoker.AsyncUnaryCall(__Method_Login, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.CheckMasterPasswordResponseMessage CheckMasterPassword(global::Obsavio.Grpc.CheckMasterPasswordRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // CheckMasterPassword with loose arguments, forwarded as a CallOptions.
        return CheckMasterPassword(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.CheckMasterPasswordResponseMessage CheckMasterPassword(global::Obsavio.Grpc.CheckMasterPasswordRequestMessage request, grpc::CallOptions options)
      {
        // Blocking CheckMasterPassword through __Method_CheckMasterPassword.
        return CallInvoker.BlockingUnaryCall(__Method_CheckMasterPassword, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.CheckMasterPasswordResponseMessage> CheckMasterPasswordAsync(global::Obsavio.Grpc.CheckMasterPasswordRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CheckMasterPasswordAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.CheckMasterPasswordResponseMessage> CheckMasterPasswordAsync(global::Obsavio.Grpc.CheckMasterPasswordRequestMessage request, grpc::CallOptions options)
      {
        // Async CheckMasterPassword; awaiting yields a CheckMasterPasswordResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_CheckMasterPassword, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.RegisterResponseMessage Register(global::Obsavio.Grpc.RegisterRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Register with loose arguments, forwarded as a CallOptions.
        return Register(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.RegisterResponseMessage Register(global::Obsavio.Grpc.RegisterRequestMessage request, grpc::CallOptions options)
      {
        // Blocking Register through __Method_Register.
        return CallInvoker.BlockingUnaryCall(__Method_Register, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.RegisterResponseMessage> RegisterAsync(global::Obsavio.Grpc.RegisterRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RegisterAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.RegisterResponseMessage> RegisterAsync(global::Obsavio.Grpc.RegisterRequestMessage request, grpc::CallOptions options)
      {
        // Async Register; disposing the returned call before it finishes cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_Register, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage ResendEmailConfirmation(global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // ResendEmailConfirmation with loose arguments, forwarded as a CallOptions.
        return ResendEmailConfirmation(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage ResendEmailConfirmation(global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage request, grpc::CallOptions options)
      {
        // Blocking ResendEmailConfirmation through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_ResendEmailConfirmation, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage> ResendEmailConfirmationAsync(global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ResendEmailConfirmationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage> ResendEmailConfirmationAsync(global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage request, grpc::CallOptions options)
      {
        // Async ResendEmailConfirmation through the same descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_ResendEmailConfirmation, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage FirmwareUpdateCheck(global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // FirmwareUpdateCheck with loose arguments; this is a different RPC from CheckForUpdate
        // further down.
        return FirmwareUpdateCheck(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage FirmwareUpdateCheck(global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage request, grpc::CallOptions options)
      {
        // Blocking FirmwareUpdateCheck through __Method_FirmwareUpdateCheck.
        return CallInvoker.BlockingUnaryCall(__Method_FirmwareUpdateCheck, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage> FirmwareUpdateCheckAsync(global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FirmwareUpdateCheckAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage> FirmwareUpdateCheckAsync(global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage request, grpc::CallOptions options)
      {
        // Async FirmwareUpdateCheck; awaiting yields a FirmwareUpdateCheckResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_FirmwareUpdateCheck, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.RegisterLockInstallResponseMessage RegisterLockInstall(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The request is typed Empty, but it must still be an instance, because the serializer
        // calls members on it and has no null branch.
        return RegisterLockInstall(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.RegisterLockInstallResponseMessage RegisterLockInstall(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Blocking RegisterLockInstall; it returns a RegisterLockInstallResponseMessage.
        return CallInvoker.BlockingUnaryCall(__Method_RegisterLockInstall, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.RegisterLockInstallResponseMessage> RegisterLockInstallAsync(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RegisterLockInstallAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.RegisterLockInstallResponseMessage> RegisterLockInstallAsync(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Async RegisterLockInstall through __Method_RegisterLockInstall.
        return CallInvoker.AsyncUnaryCall(__Method_RegisterLockInstall, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ValidateEmailResponseMessage ValidateEmail(global::Obsavio.Grpc.ValidateEmailRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // ValidateEmail with loose arguments, forwarded as a CallOptions.
        return ValidateEmail(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ValidateEmailResponseMessage ValidateEmail(global::Obsavio.Grpc.ValidateEmailRequestMessage request, grpc::CallOptions options)
      {
        // Blocking ValidateEmail through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_ValidateEmail, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ValidateEmailResponseMessage> ValidateEmailAsync(global::Obsavio.Grpc.ValidateEmailRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ValidateEmailAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ValidateEmailResponseMessage> ValidateEmailAsync(global::Obsavio.Grpc.ValidateEmailRequestMessage request, grpc::CallOptions options)
      {
        // Async ValidateEmail; awaiting yields a ValidateEmailResponseMessage or throws
        // RpcException.
        return CallInvoker.AsyncUnaryCall(__Method_ValidateEmail, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultObjectResponseMessage GetVaultObject(global::Obsavio.Grpc.GetVaultObjectRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetVaultObject with loose arguments, forwarded as a CallOptions.
        return GetVaultObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultObjectResponseMessage GetVaultObject(global::Obsavio.Grpc.GetVaultObjectRequestMessage request, grpc::CallOptions options)
      {
        // Blocking GetVaultObject for one request and one reply.
        return CallInvoker.BlockingUnaryCall(__Method_GetVaultObject, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultObjectResponseMessage> GetVaultObjectAsync(global::Obsavio.Grpc.GetVaultObjectRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVaultObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultObjectResponseMessage> GetVaultObjectAsync(global::Obsavio.Grpc.GetVaultObjectRequestMessage request, grpc::CallOptions options)
      {
        // Async GetVaultObject through __Method_GetVaultObject.
        return CallInvoker.AsyncUnaryCall(__Method_GetVaultObject, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage GetAllVaultObjects(global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetAllVaultObjects with loose arguments, forwarded as a CallOptions.
        return GetAllVaultObjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage GetAllVaultObjects(global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Blocking GetAllVaultObjects; the whole response message is received before this returns.
        return CallInvoker.BlockingUnaryCall(__Method_GetAllVaultObjects, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage> GetAllVaultObjectsAsync(global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAllVaultObjectsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage> GetAllVaultObjectsAsync(global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Async GetAllVaultObjects through the same descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_GetAllVaultObjects, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage UpdateVaultObjects(global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // UpdateVaultObjects with loose arguments, forwarded as a CallOptions.
        return UpdateVaultObjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage UpdateVaultObjects(global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Blocking UpdateVaultObjects through __Method_UpdateVaultObjects.
        return CallInvoker.BlockingUnaryCall(__Method_UpdateVaultObjects, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage> UpdateVaultObjectsAsync(global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateVaultObjectsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage> UpdateVaultObjectsAsync(global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Async UpdateVaultObjects; awaiting yields an UpdateVaultObjectsResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_UpdateVaultObjects, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage CreateNewVaultObjects(global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // CreateNewVaultObjects with loose arguments, forwarded as a CallOptions.
        return CreateNewVaultObjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage CreateNewVaultObjects(global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Blocking CreateNewVaultObjects; it is sent on its own path, separate from
        // AddNewVaultObjects.
        return CallInvoker.BlockingUnaryCall(__Method_CreateNewVaultObjects, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage> CreateNewVaultObjectsAsync(global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateNewVaultObjectsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage> CreateNewVaultObjectsAsync(global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Async CreateNewVaultObjects through its descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_CreateNewVaultObjects, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage AddNewVaultObjects(global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // AddNewVaultObjects with loose arguments, forwarded as a CallOptions.
        return AddNewVaultObjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage AddNewVaultObjects(global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Blocking AddNewVaultObjects through __Method_AddNewVaultObjects.
        return CallInvoker.BlockingUnaryCall(__Method_AddNewVaultObjects, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage> AddNewVaultObjectsAsync(global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddNewVaultObjectsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage> AddNewVaultObjectsAsync(global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Async AddNewVaultObjects; awaiting yields an AddNewVaultObjectsResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_AddNewVaultObjects, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage DeleteVaultObjects(global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // DeleteVaultObjects with loose arguments, forwarded as a CallOptions.
        return DeleteVaultObjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage DeleteVaultObjects(global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Blocking DeleteVaultObjects; this RPC is distinct from DropVaultObject.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteVaultObjects, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage> DeleteVaultObjectsAsync(global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteVaultObjectsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage> DeleteVaultObjectsAsync(global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage request, grpc::CallOptions options)
      {
        // Async DeleteVaultObjects through its descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteVaultObjects, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.DropVaultObjectResponseMessage DropVaultObject(global::Obsavio.Grpc.DropVaultObjectRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // DropVaultObject with loose arguments, forwarded as a CallOptions.
        return DropVaultObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.DropVaultObjectResponseMessage DropVaultObject(global::Obsavio.Grpc.DropVaultObjectRequestMessage request, grpc::CallOptions options)
      {
        // Blocking DropVaultObject through __Method_DropVaultObject.
        return CallInvoker.BlockingUnaryCall(__Method_DropVaultObject, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.DropVaultObjectResponseMessage> DropVaultObjectAsync(global::Obsavio.Grpc.DropVaultObjectRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DropVaultObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.DropVaultObjectResponseMessage> DropVaultObjectAsync(global::Obsavio.Grpc.DropVaultObjectRequestMessage request, grpc::CallOptions options)
      {
        // Async DropVaultObject; awaiting yields a DropVaultObjectResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_DropVaultObject, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage GetVaultObjectUsers(global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetVaultObjectUsers with loose arguments, forwarded as a CallOptions.
        return GetVaultObjectUsers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage GetVaultObjectUsers(global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage request, grpc::CallOptions options)
      {
        // Blocking GetVaultObjectUsers through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_GetVaultObjectUsers, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage> GetVaultObjectUsersAsync(global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVaultObjectUsersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage> GetVaultObjectUsersAsync(global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage request, grpc::CallOptions options)
      {
        // Async GetVaultObjectUsers through the same descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_GetVaultObjectUsers, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ShareVaultObjectResponseMessage ShareVaultObject(global::Obsavio.Grpc.ShareVaultObjectRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // ShareVaultObject with loose arguments, forwarded as a CallOptions.
        return ShareVaultObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ShareVaultObjectResponseMessage ShareVaultObject(global::Obsavio.Grpc.ShareVaultObjectRequestMessage request, grpc::CallOptions options)
      {
        // Blocking ShareVaultObject through __Method_ShareVaultObject.
        return CallInvoker.BlockingUnaryCall(__Method_ShareVaultObject, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ShareVaultObjectResponseMessage> ShareVaultObjectAsync(global::Obsavio.Grpc.ShareVaultObjectRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ShareVaultObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ShareVaultObjectResponseMessage> ShareVaultObjectAsync(global::Obsavio.Grpc.ShareVaultObjectRequestMessage request, grpc::CallOptions options)
      {
        // Async ShareVaultObject; awaiting yields a ShareVaultObjectResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_ShareVaultObject, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ForceMigrateResponseMessage ForceMigrate(global::Obsavio.Grpc.ForceMigrateRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // ForceMigrate with loose arguments, forwarded as a CallOptions.
        return ForceMigrate(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ForceMigrateResponseMessage ForceMigrate(global::Obsavio.Grpc.ForceMigrateRequestMessage request, grpc::CallOptions options)
      {
        // Blocking ForceMigrate through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_ForceMigrate, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ForceMigrateResponseMessage> ForceMigrateAsync(global::Obsavio.Grpc.ForceMigrateRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ForceMigrateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ForceMigrateResponseMessage> ForceMigrateAsync(global::Obsavio.Grpc.ForceMigrateRequestMessage request, grpc::CallOptions options)
      {
        // Async ForceMigrate through the same descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_ForceMigrate, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.CheckForUpdateResponseMessage CheckForUpdate(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // CheckForUpdate takes an Empty instance, unlike FirmwareUpdateCheck, which takes its own
        // request message.
        return CheckForUpdate(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.CheckForUpdateResponseMessage CheckForUpdate(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Blocking CheckForUpdate; it returns a CheckForUpdateResponseMessage.
        return CallInvoker.BlockingUnaryCall(__Method_CheckForUpdate, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.CheckForUpdateResponseMessage> CheckForUpdateAsync(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CheckForUpdateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.CheckForUpdateResponseMessage> CheckForUpdateAsync(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Async CheckForUpdate through __Method_CheckForUpdate.
        return CallInvoker.AsyncUnaryCall(__Method_CheckForUpdate, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ReadyToPairResponseMessage ReadyToPair(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // ReadyToPair with loose arguments and an Empty request instance.
        return ReadyToPair(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.ReadyToPairResponseMessage ReadyToPair(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Blocking ReadyToPair through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_ReadyToPair, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ReadyToPairResponseMessage> ReadyToPairAsync(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadyToPairAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.ReadyToPairResponseMessage> ReadyToPairAsync(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Async ReadyToPair; awaiting yields a ReadyToPairResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_ReadyToPair, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.Empty RegisterLockId(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // RegisterLockId sends and returns Empty, so the caller learns the outcome only from
        // whether the call throws.
        return RegisterLockId(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.Empty RegisterLockId(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Blocking RegisterLockId; a normal return means the call ended with an OK status.
        return CallInvoker.BlockingUnaryCall(__Method_RegisterLockId, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.Empty> RegisterLockIdAsync(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RegisterLockIdAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.Empty> RegisterLockIdAsync(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Async RegisterLockId; awaiting completes with an Empty message or throws RpcException.
        return CallInvoker.AsyncUnaryCall(__Method_RegisterLockId, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetSerialNumberResponseMessage GetSerialNumber(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetSerialNumber with loose arguments and an Empty request instance.
        return GetSerialNumber(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetSerialNumberResponseMessage GetSerialNumber(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Blocking GetSerialNumber through __Method_GetSerialNumber.
        return CallInvoker.BlockingUnaryCall(__Method_GetSerialNumber, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetSerialNumberResponseMessage> GetSerialNumberAsync(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSerialNumberAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetSerialNumberResponseMessage> GetSerialNumberAsync(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // Async GetSerialNumber through the same descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_GetSerialNumber, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.PairWithDummyKeyResponseMessage PairWithDummyKey(global::Obsavio.Grpc.PairWithDummyKeyRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // PairWithDummyKey with loose arguments, forwarded as a CallOptions.
        return PairWithDummyKey(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.PairWithDummyKeyResponseMessage PairWithDummyKey(global::Obsavio.Grpc.PairWithDummyKeyRequestMessage request, grpc::CallOptions options)
      {
        // Blocking PairWithDummyKey through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_PairWithDummyKey, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.PairWithDummyKeyResponseMessage> PairWithDummyKeyAsync(global::Obsavio.Grpc.PairWithDummyKeyRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PairWithDummyKeyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.PairWithDummyKeyResponseMessage> PairWithDummyKeyAsync(global::Obsavio.Grpc.PairWithDummyKeyRequestMessage request, grpc::CallOptions options)
      {
        // Async PairWithDummyKey; awaiting yields a PairWithDummyKeyResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_PairWithDummyKey, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetAllGroupsResponseMessage GetAllGroups(global::Obsavio.Grpc.GetAllGroupsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetAllGroups with loose arguments, forwarded as a CallOptions.
        return GetAllGroups(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetAllGroupsResponseMessage GetAllGroups(global::Obsavio.Grpc.GetAllGroupsRequestMessage request, grpc::CallOptions options)
      {
        // Blocking GetAllGroups through __Method_GetAllGroups.
        return CallInvoker.BlockingUnaryCall(__Method_GetAllGroups, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetAllGroupsResponseMessage> GetAllGroupsAsync(global::Obsavio.Grpc.GetAllGroupsRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAllGroupsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetAllGroupsResponseMessage> GetAllGroupsAsync(global::Obsavio.Grpc.GetAllGroupsRequestMessage request, grpc::CallOptions options)
      {
        // Async GetAllGroups through the same descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_GetAllGroups, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage GetAllUsersForGroup(global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // GetAllUsersForGroup with loose arguments, forwarded as a CallOptions.
        return GetAllUsersForGroup(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage GetAllUsersForGroup(global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage request, grpc::CallOptions options)
      {
        // Blocking GetAllUsersForGroup through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_GetAllUsersForGroup, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage> GetAllUsersForGroupAsync(global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAllUsersForGroupAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage> GetAllUsersForGroupAsync(global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage request, grpc::CallOptions options)
      {
        // Async GetAllUsersForGroup; awaiting yields a GetAllUsersForGroupResponseMessage.
        return CallInvoker.AsyncUnaryCall(__Method_GetAllUsersForGroup, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.CheckPublicKeyResponseMessage CheckPublicKey(global::Obsavio.Grpc.CheckPublicKeyRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // CheckPublicKey with loose arguments, forwarded as a CallOptions.
        return CheckPublicKey(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.CheckPublicKeyResponseMessage CheckPublicKey(global::Obsavio.Grpc.CheckPublicKeyRequestMessage request, grpc::CallOptions options)
      {
        // Blocking CheckPublicKey through __Method_CheckPublicKey.
        return CallInvoker.BlockingUnaryCall(__Method_CheckPublicKey, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.CheckPublicKeyResponseMessage> CheckPublicKeyAsync(global::Obsavio.Grpc.CheckPublicKeyRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CheckPublicKeyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.CheckPublicKeyResponseMessage> CheckPublicKeyAsync(global::Obsavio.Grpc.CheckPublicKeyRequestMessage request, grpc::CallOptions options)
      {
        // Async CheckPublicKey through the same descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_CheckPublicKey, null, options, request);
      }

      /// <summary>
      /// The streaming RPC has only these two overloads, both non-blocking. The caller reads
      /// ChangedVaultObjectsMessage items from ResponseStream with MoveNext and Current until
      /// MoveNext returns false.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Obsavio.Grpc.ChangedVaultObjectsMessage> SubscribeUpdateVaultObjects(global::Obsavio.Grpc.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Loose arguments are packed into a CallOptions. Without a deadline or a cancellation
        // token the subscription stays open until the server ends it or the call object is
        // disposed.
        return SubscribeUpdateVaultObjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::Obsavio.Grpc.ChangedVaultObjectsMessage> SubscribeUpdateVaultObjects(global::Obsavio.Grpc.Empty request, grpc::CallOptions options)
      {
        // AsyncServerStreamingCall sends the single Empty request and returns at once. Disposing
        // the returned call cancels the stream if it is still running.
        return CallInvoker.AsyncServerStreamingCall(__Method_SubscribeUpdateVaultObjects, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.Empty SendChangedVaultObjects(global::Obsavio.Grpc.ChangedVaultObjectsMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // SendChangedVaultObjects with loose arguments; it sends one ChangedVaultObjectsMessage,
        // the same type the subscription streams back.
        return SendChangedVaultObjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.Empty SendChangedVaultObjects(global::Obsavio.Grpc.ChangedVaultObjectsMessage request, grpc::CallOptions options)
      {
        // Blocking SendChangedVaultObjects; a normal return with Empty means an OK status.
        return CallInvoker.BlockingUnaryCall(__Method_SendChangedVaultObjects, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.Empty> SendChangedVaultObjectsAsync(global::Obsavio.Grpc.ChangedVaultObjectsMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendChangedVaultObjectsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.Empty> SendChangedVaultObjectsAsync(global::Obsavio.Grpc.ChangedVaultObjectsMessage request, grpc::CallOptions options)
      {
        // Async SendChangedVaultObjects through __Method_SendChangedVaultObjects.
        return CallInvoker.AsyncUnaryCall(__Method_SendChangedVaultObjects, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.AuditLogResponseMessage SendAuditLog(global::Obsavio.Grpc.AuditLogRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // SendAuditLog with loose arguments, forwarded as a CallOptions.
        return SendAuditLog(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obsavio.Grpc.AuditLogResponseMessage SendAuditLog(global::Obsavio.Grpc.AuditLogRequestMessage request, grpc::CallOptions options)
      {
        // Blocking SendAuditLog; it returns an AuditLogResponseMessage.
        return CallInvoker.BlockingUnaryCall(__Method_SendAuditLog, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.AuditLogResponseMessage> SendAuditLogAsync(global::Obsavio.Grpc.AuditLogRequestMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendAuditLogAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obsavio.Grpc.AuditLogResponseMessage> SendAuditLogAsync(global::Obsavio.Grpc.AuditLogRequestMessage request, grpc::CallOptions options)
      {
        // Async SendAuditLog, the last RPC on the client.
        return CallInvoker.AsyncUnaryCall(__Method_SendAuditLog, null, options, request);
      }

      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override ApiClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase<ApiClient> calls NewInstance when it builds a copy with changed
        // configuration, as WithHost does, so the copy is again an ApiClient. A subclass of
        // ApiClient that must survive such copies needs its own override returning its own type.
        return new ApiClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(ApiBase serviceImpl)
    {
      // Registers every descriptor with the matching ApiBase method as its handler, then Build
      // freezes the result. The method groups are bound to serviceImpl here, so it must be a real
      // instance, and overrides in a subclass are reached through virtual dispatch. A descriptor
      // left out of this chain would be answered as unimplemented, even if the subclass overrides
      // its method.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetVaultUserName, serviceImpl.GetVaultUserName)
          .AddMethod(__Method_GetVaultUserNameAlt, serviceImpl.GetVaultUserNameAlt)
          .AddMethod(__Method_GetUserId, serviceImpl.GetUserId)
          .AddMethod(__Method_GetVaultEmail, serviceImpl.GetVaultEmail)
          .AddMethod(__Method_Login, serviceImpl.Login)
          .AddMethod(__Method_CheckMasterPassword, serviceImpl.CheckMasterPassword)
          .AddMethod(__Method_Register, serviceImpl.Register)
          .AddMethod(__Method_ResendEmailConfirmation, serviceImpl.ResendEmailConfirmation)
          .AddMethod(__Method_FirmwareUpdateCheck, serviceImpl.FirmwareUpdateCheck)
          .AddMethod(__Method_RegisterLockInstall, serviceImpl.RegisterLockInstall)
          .AddMethod(__Method_ValidateEmail, serviceImpl.ValidateEmail)
          .AddMethod(__Method_GetVaultObject, serviceImpl.GetVaultObject)
          .AddMethod(__Method_GetAllVaultObjects, serviceImpl.GetAllVaultObjects)
          .AddMethod(__Method_UpdateVaultObjects, serviceImpl.UpdateVaultObjects)
          .AddMethod(__Method_CreateNewVaultObjects, serviceImpl.CreateNewVaultObjects)
          .AddMethod(__Method_AddNewVaultObjects, serviceImpl.AddNewVaultObjects)
          .AddMethod(__Method_DeleteVaultObjects, serviceImpl.DeleteVaultObjects)
          .AddMethod(__Method_DropVaultObject, serviceImpl.DropVaultObject)
          .AddMethod(__Method_GetVaultObjectUsers, serviceImpl.GetVaultObjectUsers)
          .AddMethod(__Method_ShareVaultObject, serviceImpl.ShareVaultObject)
          .AddMethod(__Method_ForceMigrate, serviceImpl.ForceMigrate)
          .AddMethod(__Method_CheckForUpdate, serviceImpl.CheckForUpdate)
          .AddMethod(__Method_ReadyToPair, serviceImpl.ReadyToPair)
          .AddMethod(__Method_RegisterLockId, serviceImpl.RegisterLockId)
          .AddMethod(__Method_GetSerialNumber, serviceImpl.GetSerialNumber)
          .AddMethod(__Method_PairWithDummyKey, serviceImpl.PairWithDummyKey)
          .AddMethod(__Method_GetAllGroups, serviceImpl.GetAllGroups)
          .AddMethod(__Method_GetAllUsersForGroup, serviceImpl.GetAllUsersForGroup)
          .AddMethod(__Method_CheckPublicKey, serviceImpl.CheckPublicKey)
          .AddMethod(__Method_SubscribeUpdateVaultObjects, serviceImpl.SubscribeUpdateVaultObjects)
          .AddMethod(__Method_SendChangedVaultObjects, serviceImpl.SendChangedVaultObjects)
          .AddMethod(__Method_SendAuditLog, serviceImpl.SendAuditLog).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ApiBase serviceImpl)
    {
      // Unlike the overload above, a null serviceImpl is accepted here: each descriptor is then
      // registered with a null handler, so a binder can learn the methods without an
      // implementation. Each line must wrap the handler in the delegate type that fits its
      // MethodType, which is UnaryServerMethod for unary calls.
      serviceBinder.AddMethod(__Method_GetVaultUserName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.GetVaultUserNameRequestMessage, global::Obsavio.Grpc.GetVaultUserNameResponseMessage>(serviceImpl.GetVaultUserName));
      // Alt binding; its delegate's response type matches GetVaultUserName's because the two
      // descriptors share that reply type.
      serviceBinder.AddMethod(__Method_GetVaultUserNameAlt, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.GetVaultUserNameAltRequestMessage, global::Obsavio.Grpc.GetVaultUserNameResponseMessage>(serviceImpl.GetVaultUserNameAlt));
      serviceBinder.AddMethod(__Method_GetUserId, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.GetUserIdRequestMessage, global::Obsavio.Grpc.GetUserIdResponseMessage>(serviceImpl.GetUserId));
      serviceBinder.AddMethod(__Method_GetVaultEmail, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.GetVaultEmailRequestMessage, global::Obsavio.Grpc.GetVaultEmailResponseMessage>(serviceImpl.GetVaultEmail));
      // Login binding: the delegate's type arguments must match those of __Method_Login, or the
      // AddMethod overload will not accept it.
      serviceBinder.AddMethod(__Method_Login, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.LoginRequestMessage, global::Obsavio.Grpc.LoginResponseMessage>(serviceImpl.Login));
      serviceBinder.AddMethod(__Method_CheckMasterPassword, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.CheckMasterPasswordRequestMessage, global::Obsavio.Grpc.CheckMasterPasswordResponseMessage>(serviceImpl.CheckMasterPassword));
      serviceBinder.AddMethod(__Method_Register, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.RegisterRequestMessage, global::Obsavio.Grpc.RegisterResponseMessage>(serviceImpl.Register));
      serviceBinder.AddMethod(__Method_ResendEmailConfirmation, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.ResendEmailConfirmationRequestMessage, global::Obsavio.Grpc.ResendEmailConfirmationResponseMessage>(serviceImpl.ResendEmailConfirmation));
      serviceBinder.AddMethod(__Method_FirmwareUpdateCheck, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.FirmwareUpdateCheckRequestMessage, global::Obsavio.Grpc.FirmwareUpdateCheckResponseMessage>(serviceImpl.FirmwareUpdateCheck));
      // Unary binding whose request type is Empty, the same shape as CheckForUpdate, ReadyToPair
      // and GetSerialNumber below.
      serviceBinder.AddMethod(__Method_RegisterLockInstall, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.RegisterLockInstallResponseMessage>(serviceImpl.RegisterLockInstall));
      serviceBinder.AddMethod(__Method_ValidateEmail, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.ValidateEmailRequestMessage, global::Obsavio.Grpc.ValidateEmailResponseMessage>(serviceImpl.ValidateEmail));
      // The vault-object bindings from here through ShareVaultObject each pair one descriptor with
      // the ApiBase method of the same name.
      serviceBinder.AddMethod(__Method_GetVaultObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.GetVaultObjectRequestMessage, global::Obsavio.Grpc.GetVaultObjectResponseMessage>(serviceImpl.GetVaultObject));
      serviceBinder.AddMethod(__Method_GetAllVaultObjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.GetAllVaultObjectsRequestMessage, global::Obsavio.Grpc.GetAllVaultObjectsResponseMessage>(serviceImpl.GetAllVaultObjects));
      serviceBinder.AddMethod(__Method_UpdateVaultObjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.UpdateVaultObjectsRequestMessage, global::Obsavio.Grpc.UpdateVaultObjectsResponseMessage>(serviceImpl.UpdateVaultObjects));
      serviceBinder.AddMethod(__Method_CreateNewVaultObjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.CreateNewVaultObjectsRequestMessage, global::Obsavio.Grpc.CreateNewVaultObjectsResponseMessage>(serviceImpl.CreateNewVaultObjects));
      serviceBinder.AddMethod(__Method_AddNewVaultObjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.AddNewVaultObjectsRequestMessage, global::Obsavio.Grpc.AddNewVaultObjectsResponseMessage>(serviceImpl.AddNewVaultObjects));
      serviceBinder.AddMethod(__Method_DeleteVaultObjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.DeleteVaultObjectsRequestMessage, global::Obsavio.Grpc.DeleteVaultObjectsResponseMessage>(serviceImpl.DeleteVaultObjects));
      serviceBinder.AddMethod(__Method_DropVaultObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.DropVaultObjectRequestMessage, global::Obsavio.Grpc.DropVaultObjectResponseMessage>(serviceImpl.DropVaultObject));
      serviceBinder.AddMethod(__Method_GetVaultObjectUsers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.GetVaultObjectUsersRequestMessage, global::Obsavio.Grpc.GetVaultObjectUsersResponseMessage>(serviceImpl.GetVaultObjectUsers));
      serviceBinder.AddMethod(__Method_ShareVaultObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.ShareVaultObjectRequestMessage, global::Obsavio.Grpc.ShareVaultObjectResponseMessage>(serviceImpl.ShareVaultObject));
      serviceBinder.AddMethod(__Method_ForceMigrate, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.ForceMigrateRequestMessage, global::Obsavio.Grpc.ForceMigrateResponseMessage>(serviceImpl.ForceMigrate));
      // CheckForUpdate binding with an Empty request; it is separate from the FirmwareUpdateCheck
      // binding above.
      serviceBinder.AddMethod(__Method_CheckForUpdate, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.CheckForUpdateResponseMessage>(serviceImpl.CheckForUpdate));
      serviceBinder.AddMethod(__Method_ReadyToPair, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.ReadyToPairResponseMessage>(serviceImpl.ReadyToPair));
      // RegisterLockId is bound with Empty as both its request and its response type arguments.
      serviceBinder.AddMethod(__Method_RegisterLockId, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.Empty>(serviceImpl.RegisterLockId));
      serviceBinder.AddMethod(__Method_GetSerialNumber, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.GetSerialNumberResponseMessage>(serviceImpl.GetSerialNumber));
      // PairWithDummyKey binding, a unary delegate over its own request and response types.
      serviceBinder.AddMethod(__Method_PairWithDummyKey, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.PairWithDummyKeyRequestMessage, global::Obsavio.Grpc.PairWithDummyKeyResponseMessage>(serviceImpl.PairWithDummyKey));
      serviceBinder.AddMethod(__Method_GetAllGroups, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.GetAllGroupsRequestMessage, global::Obsavio.Grpc.GetAllGroupsResponseMessage>(serviceImpl.GetAllGroups));
      serviceBinder.AddMethod(__Method_GetAllUsersForGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.GetAllUsersForGroupRequestMessage, global::Obsavio.Grpc.GetAllUsersForGroupResponseMessage>(serviceImpl.GetAllUsersForGroup));
      // CheckPublicKey binding, the last unary one before the streaming entry.
      serviceBinder.AddMethod(__Method_CheckPublicKey, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.CheckPublicKeyRequestMessage, global::Obsavio.Grpc.CheckPublicKeyResponseMessage>(serviceImpl.CheckPublicKey));
      // The one server-streaming binding: ServerStreamingServerMethod matches the handler
      // signature with a responseStream parameter, in line with MethodType.ServerStreaming on
      // __Method_SubscribeUpdateVaultObjects.
      serviceBinder.AddMethod(__Method_SubscribeUpdateVaultObjects, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.ChangedVaultObjectsMessage>(serviceImpl.SubscribeUpdateVaultObjects));
      // SendChangedVaultObjects is bound as unary, with ChangedVaultObjectsMessage in and Empty
      // out.
      serviceBinder.AddMethod(__Method_SendChangedVaultObjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.ChangedVaultObjectsMessage, global::Obsavio.Grpc.Empty>(serviceImpl.SendChangedVaultObjects));
      // Last registration. Both BindService overloads list the same 32 descriptors in the same
      // order, so a new RPC has to be added to both.
      serviceBinder.AddMethod(__Method_SendAuditLog, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Obsavio.Grpc.AuditLogRequestMessage, global::Obsavio.Grpc.AuditLogResponseMessage>(serviceImpl.SendAuditLog));
    }

  }
}
#endregion
