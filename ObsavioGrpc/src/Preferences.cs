#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Obsavio.Grpc {
  public static partial class Preferences
  {
    /// <summary>
    /// This full name is sent on every call as part of the path, for example
    /// "/Obsavio.Grpc.preferencesService.Preferences/GetKeys". Client and server must agree on it
    /// exactly, including case. If it is renamed on one side only, every call fails as an
    /// unimplemented method even though the message types still match.
    /// </summary>
    static readonly string __ServiceName = "Obsavio.Grpc.preferencesService.Preferences";

    /// <summary>
    /// Request marshaller of GetKeys and of no other call. Its deserialize lambda captures
    /// GetKeysRequestMessage.Parser, so bytes the server receives for this call are rebuilt as that
    /// type only.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetKeysRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetKeysRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetKeysRequestMessage.Parser));
    /// <summary>
    /// Pairs with the marshaller above to make up GetKeys. On the client it parses the reply bytes
    /// and on the server it writes them, so both ends must share the same message definition for
    /// the fields to line up.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetKeysResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetKeysResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetKeysResponseMessage.Parser));
    /// <summary>
    /// The most widely shared marshaller here. Empty is the request of all three Subscribe calls
    /// and of CurrentUserHasObsavio, CurrentUserHasLockPassword, GetSubscriptionPopupFlag,
    /// UnsetSubscriptionPopupFlag and GetExtensionExists. It is also the reply of SetCurrentUser,
    /// SetAutoLock, SetTxPower, SetLowBatteryEmail, UnsetSubscriptionPopupFlag,
    /// ResetUpdateDevicePasswordUIOpen, SetDeviceUnlock, the four Update calls and all five Send
    /// calls, so a change to Empty reaches every one of them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.Empty> __Marshaller_Obsavio_Grpc_common_Empty = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.Empty.Parser));
    /// <summary>
    /// Used only as the reply of CurrentUserHasObsavio. That call's request is Empty, so everything
    /// the client learns from it arrives in this type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CurrentUserHasObsavioResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_CurrentUserHasObsavioResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CurrentUserHasObsavioResponseMessage.Parser));
    /// <summary>
    /// Request marshaller of SetCurrentUser. The reply is Empty, so the caller gets nothing back
    /// beyond the call's status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetCurrentUserRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetCurrentUserRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetCurrentUserRequestMessage.Parser));
    /// <summary>
    /// Shared by SetKeyNameAuthenticated and SetKeyName as their request type. The two calls send
    /// identical bodies and differ only in the method name placed in the path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetKeyNameRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetKeyNameRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetKeyNameRequestMessage.Parser));
    /// <summary>
    /// Reply type of five calls: SetKeyNameAuthenticated, SetKeyName, FreezeKey, UnFreezeKey and
    /// RemoveKey. Like the Empty marshaller, its field name carries common rather than
    /// preferencesService, yet it resolves to a type in the same Obsavio.Grpc namespace.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2> __Marshaller_Obsavio_Grpc_common_AuthenticatedKeyModificationResponse2 = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2.Parser));
    /// <summary>
    /// Request of GetKeyName. The call is unary, so one request yields one
    /// GetKeyNameResponseMessage or an error status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetKeyNameRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetKeyNameRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetKeyNameRequestMessage.Parser));
    /// <summary>
    /// Reply of GetKeyName, parsed on the client with the GetKeyNameResponseMessage.Parser captured
    /// in the lambda.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetKeyNameResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetKeyNameResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetKeyNameResponseMessage.Parser));
    /// <summary>
    /// Request of SetAutoLock. The reply is Empty, so the chosen setting travels only in this
    /// message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetAutoLockRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetAutoLockRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetAutoLockRequestMessage.Parser));
    /// <summary>
    /// Request of SetTxPower, which is also answered with Empty; the value being set exists only in
    /// this body.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetTxPowerRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetTxPowerRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetTxPowerRequestMessage.Parser));
    /// <summary>
    /// Request of SetLowBatteryEmail. Like the other plain setters, its reply is Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetLowBatteryEmailRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetLowBatteryEmailRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetLowBatteryEmailRequestMessage.Parser));
    /// <summary>
    /// Request type of both SetLockPassword and SetLockPasswordForAllKeys. A field added to this
    /// message is seen by both calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetLockPasswordRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetLockPasswordRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetLockPasswordRequestMessage.Parser));
    /// <summary>
    /// Reply type of the same two lock-password calls, so client code handling either call reads
    /// the same fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetLockPasswordResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetLockPasswordResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetLockPasswordResponseMessage.Parser));
    /// <summary>
    /// Reply of CurrentUserHasLockPassword and of no other call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CurrentUserHasLockPasswordResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_CurrentUserHasLockPasswordResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CurrentUserHasLockPasswordResponseMessage.Parser));
    /// <summary>
    /// Reply of GetSubscriptionPopupFlag. UnsetSubscriptionPopupFlag uses Empty in both directions
    /// and never touches this type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetSubscriptionPopupFlagResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetSubscriptionPopupFlagResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetSubscriptionPopupFlagResponseMessage.Parser));
    /// <summary>
    /// Request of ManageSubscription, paired with the reply marshaller below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ManageSubscriptionRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_ManageSubscriptionRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ManageSubscriptionRequestMessage.Parser));
    /// <summary>
    /// Reply of ManageSubscription. No other call reads or writes this type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ManageSubscriptionResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_ManageSubscriptionResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ManageSubscriptionResponseMessage.Parser));
    /// <summary>
    /// Request of CheckSubscriptionStatus. It is a separate type from ManageSubscription's request
    /// even though both concern the subscription calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckSubscriptionStatusRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_CheckSubscriptionStatusRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckSubscriptionStatusRequestMessage.Parser));
    /// <summary>
    /// Reply of CheckSubscriptionStatus, parsed with its own Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckSubscriptionStatusResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_CheckSubscriptionStatusResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckSubscriptionStatusResponseMessage.Parser));
    /// <summary>
    /// Request of CheckTwoFactorAuth. This is separate from TwoFactorCheckResponseMessage, which
    /// belongs to the subscribe and send pair near the end.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckTwoFactorAuthRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_CheckTwoFactorAuthRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckTwoFactorAuthRequestMessage.Parser));
    /// <summary>
    /// Reply of CheckTwoFactorAuth, the one-shot query that sits beside the two-factor stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckTwoFactorAuthResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_CheckTwoFactorAuthResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckTwoFactorAuthResponseMessage.Parser));
    /// <summary>
    /// Request of SetTwoFactorAuth. Unlike the plain setters, this call returns a typed reply
    /// rather than Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetTwoFactorAuthRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetTwoFactorAuthRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetTwoFactorAuthRequestMessage.Parser));
    /// <summary>
    /// Reply of SetTwoFactorAuth. It is the only setter reply here apart from the lock-password and
    /// key-modification ones.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetTwoFactorAuthResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetTwoFactorAuthResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetTwoFactorAuthResponseMessage.Parser));
    /// <summary>
    /// Request of ResetUpdateDevicePasswordUIOpen, which replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.ResetUpdateDevicePasswordUIOpenRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_ResetUpdateDevicePasswordUIOpenRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.ResetUpdateDevicePasswordUIOpenRequestMessage.Parser));
    /// <summary>
    /// Request of SetDeviceUnlock, which is answered with Empty. Reading the value back goes
    /// through GetDeviceUnlock and its own pair of types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.SetDeviceUnlockRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_SetDeviceUnlockRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.SetDeviceUnlockRequestMessage.Parser));
    /// <summary>
    /// Request of GetDeviceUnlock.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetDeviceUnlockRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetDeviceUnlockRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetDeviceUnlockRequestMessage.Parser));
    /// <summary>
    /// Reply of GetDeviceUnlock, the read side of the device-unlock setting.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetDeviceUnlockResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetDeviceUnlockResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetDeviceUnlockResponseMessage.Parser));
    /// <summary>
    /// Request of FreezeKey, which replies with the shared AuthenticatedKeyModificationResponse2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.FreezeKeyRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_FreezeKeyRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.FreezeKeyRequestMessage.Parser));
    /// <summary>
    /// Request of UnFreezeKey. It is a distinct type from FreezeKey's request even though both
    /// calls share one reply type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.UnFreezeKeyRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_UnFreezeKeyRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.UnFreezeKeyRequestMessage.Parser));
    /// <summary>
    /// Request of RemoveKey, again answered with AuthenticatedKeyModificationResponse2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.RemoveKeyRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_RemoveKeyRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.RemoveKeyRequestMessage.Parser));
    /// <summary>
    /// Reply of GetExtensionExists, whose request is Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetExtensionExistsResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetExtensionExistsResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetExtensionExistsResponseMessage.Parser));
    /// <summary>
    /// Request of GetRSSIInRangeThreshold. Updating the same threshold uses a different request
    /// type and replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetRSSIInRangeThresholdRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetRSSIInRangeThresholdRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetRSSIInRangeThresholdRequestMessage.Parser));
    /// <summary>
    /// Reply of GetRSSIInRangeThreshold.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetRSSIInRangeThresholdResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetRSSIInRangeThresholdResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetRSSIInRangeThresholdResponseMessage.Parser));
    /// <summary>
    /// Request of UpdateRSSIInRangeThreshold.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.UpdateRSSIInRangeThresholdRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_UpdateRSSIInRangeThresholdRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.UpdateRSSIInRangeThresholdRequestMessage.Parser));
    /// <summary>
    /// Request of GetRSSICloseThreshold. The second threshold has its own get and update types that
    /// are never mixed with the in-range ones.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetRSSICloseThresholdRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetRSSICloseThresholdRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetRSSICloseThresholdRequestMessage.Parser));
    /// <summary>
    /// Reply of GetRSSICloseThreshold.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetRSSICloseThresholdResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetRSSICloseThresholdResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetRSSICloseThresholdResponseMessage.Parser));
    /// <summary>
    /// Request of UpdateRSSICloseThreshold.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.UpdateRSSICloseThresholdRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_UpdateRSSICloseThresholdRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.UpdateRSSICloseThresholdRequestMessage.Parser));
    /// <summary>
    /// Request of GetLatestRSSI, a read with no matching update call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetLatestRSSIRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetLatestRSSIRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetLatestRSSIRequestMessage.Parser));
    /// <summary>
    /// Reply of GetLatestRSSI.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetLatestRSSIResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetLatestRSSIResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetLatestRSSIResponseMessage.Parser));
    /// <summary>
    /// Request of GetAuthorizationCooldown.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetAuthorizationCooldownRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetAuthorizationCooldownRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetAuthorizationCooldownRequestMessage.Parser));
    /// <summary>
    /// Reply of GetAuthorizationCooldown.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetAuthorizationCooldownResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetAuthorizationCooldownResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetAuthorizationCooldownResponseMessage.Parser));
    /// <summary>
    /// Request of GetLastAuthorized.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetLastAuthorizedRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetLastAuthorizedRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetLastAuthorizedRequestMessage.Parser));
    /// <summary>
    /// Reply of GetLastAuthorized.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.GetLastAuthorizedResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_GetLastAuthorizedResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.GetLastAuthorizedResponseMessage.Parser));
    /// <summary>
    /// Request of UpdateAuthorizationCooldown, which replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.UpdateAuthorizationCooldownRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_UpdateAuthorizationCooldownRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.UpdateAuthorizationCooldownRequestMessage.Parser));
    /// <summary>
    /// Request of UpdateLastAuthorized, which is also answered with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.UpdateLastAuthorizedRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_UpdateLastAuthorizedRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.UpdateLastAuthorizedRequestMessage.Parser));
    /// <summary>
    /// Request of CheckCachedKek.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckCachedKekRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_CheckCachedKekRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckCachedKekRequestMessage.Parser));
    /// <summary>
    /// Reply of CheckCachedKek.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.CheckCachedKekResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_CheckCachedKekResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.CheckCachedKekResponseMessage.Parser));
    /// <summary>
    /// Element type of the SubscribeUpdateKey stream. The server writes one of these for each item
    /// it pushes, and each item is serialized separately by this marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.UpdateKeyResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_UpdateKeyResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.UpdateKeyResponseMessage.Parser));
    /// <summary>
    /// Request of SendKeyInfoChanged, a unary call that replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.KeyInfoChangedRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_KeyInfoChangedRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.KeyInfoChangedRequestMessage.Parser));
    /// <summary>
    /// Request of SendKeyRemoved, which replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.KeyRemovedRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_KeyRemovedRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.KeyRemovedRequestMessage.Parser));
    /// <summary>
    /// Request of SendDeviceUnlockChanged. It is distinct from SetDeviceUnlockRequestMessage even
    /// though both concern device unlock.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.DeviceUnlockChangedRequestMessage> __Marshaller_Obsavio_Grpc_preferencesService_DeviceUnlockChangedRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.DeviceUnlockChangedRequestMessage.Parser));
    /// <summary>
    /// Used in both directions. It is each element streamed by SubscribeTwoFactorCheck and also the
    /// request body of SendTwoFactorCheck, so one change to the message affects both calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.TwoFactorCheckResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_TwoFactorCheckResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.TwoFactorCheckResponseMessage.Parser));
    /// <summary>
    /// Shared in the same way: it is each element of the SubscribeAuthorizeUser stream and the
    /// request of SendAuthorizeUser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obsavio.Grpc.UserAuthorizationCheckResponseMessage> __Marshaller_Obsavio_Grpc_preferencesService_UserAuthorizationCheckResponseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Obsavio.Grpc.UserAuthorizationCheckResponseMessage.Parser));

    /// <summary>
    /// First Method field. Its marshallers are already assigned because static initializers run in
    /// declaration order; moving a Method above a marshaller it reads would leave that argument
    /// null. The generic parameters tie each marshaller to its message type, so passing the wrong
    /// marshaller fails to compile. GetKeys is unary: one GetKeysRequestMessage in, one
    /// GetKeysResponseMessage out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetKeysRequestMessage, global::Obsavio.Grpc.GetKeysResponseMessage> __Method_GetKeys = new grpc::Method<global::Obsavio.Grpc.GetKeysRequestMessage, global::Obsavio.Grpc.GetKeysResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetKeys",
        __Marshaller_Obsavio_Grpc_preferencesService_GetKeysRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_GetKeysResponseMessage);

    /// <summary>
    /// Unary with an Empty request, so the client sends no arguments. CurrentUserHasLockPassword
    /// further down has the same shape.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.CurrentUserHasObsavioResponseMessage> __Method_CurrentUserHasObsavio = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.CurrentUserHasObsavioResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CurrentUserHasObsavio",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_preferencesService_CurrentUserHasObsavioResponseMessage);

    /// <summary>
    /// SetCurrentUser replies with Empty, so success or failure reaches the client only through the
    /// call's status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetCurrentUserRequestMessage, global::Obsavio.Grpc.Empty> __Method_SetCurrentUser = new grpc::Method<global::Obsavio.Grpc.SetCurrentUserRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetCurrentUser",
        __Marshaller_Obsavio_Grpc_preferencesService_SetCurrentUserRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// Uses the same request and reply types as SetKeyName below. On the wire the only difference
    /// is the method name in the path, so a server binds each name to its own handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetKeyNameRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2> __Method_SetKeyNameAuthenticated = new grpc::Method<global::Obsavio.Grpc.SetKeyNameRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetKeyNameAuthenticated",
        __Marshaller_Obsavio_Grpc_preferencesService_SetKeyNameRequestMessage,
        __Marshaller_Obsavio_Grpc_common_AuthenticatedKeyModificationResponse2);

    /// <summary>
    /// Twin of SetKeyNameAuthenticated. Renaming either string breaks callers of that name while
    /// the other keeps working, since nothing else tells them apart.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetKeyNameRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2> __Method_SetKeyName = new grpc::Method<global::Obsavio.Grpc.SetKeyNameRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetKeyName",
        __Marshaller_Obsavio_Grpc_preferencesService_SetKeyNameRequestMessage,
        __Marshaller_Obsavio_Grpc_common_AuthenticatedKeyModificationResponse2);

    /// <summary>
    /// GetKeyName is a unary read that takes its own request type rather than Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetKeyNameRequestMessage, global::Obsavio.Grpc.GetKeyNameResponseMessage> __Method_GetKeyName = new grpc::Method<global::Obsavio.Grpc.GetKeyNameRequestMessage, global::Obsavio.Grpc.GetKeyNameResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetKeyName",
        __Marshaller_Obsavio_Grpc_preferencesService_GetKeyNameRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_GetKeyNameResponseMessage);

    /// <summary>
    /// SetAutoLock is unary and replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetAutoLockRequestMessage, global::Obsavio.Grpc.Empty> __Method_SetAutoLock = new grpc::Method<global::Obsavio.Grpc.SetAutoLockRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAutoLock",
        __Marshaller_Obsavio_Grpc_preferencesService_SetAutoLockRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// SetTxPower is unary with an Empty reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetTxPowerRequestMessage, global::Obsavio.Grpc.Empty> __Method_SetTxPower = new grpc::Method<global::Obsavio.Grpc.SetTxPowerRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTxPower",
        __Marshaller_Obsavio_Grpc_preferencesService_SetTxPowerRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// SetLowBatteryEmail is unary with an Empty reply. A client awaiting it learns only that the
    /// call completed or which status it failed with.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetLowBatteryEmailRequestMessage, global::Obsavio.Grpc.Empty> __Method_SetLowBatteryEmail = new grpc::Method<global::Obsavio.Grpc.SetLowBatteryEmailRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLowBatteryEmail",
        __Marshaller_Obsavio_Grpc_preferencesService_SetLowBatteryEmailRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// SetLockPassword shares both marshallers with SetLockPasswordForAllKeys. The two calls are
    /// told apart only by their name strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetLockPasswordRequestMessage, global::Obsavio.Grpc.SetLockPasswordResponseMessage> __Method_SetLockPassword = new grpc::Method<global::Obsavio.Grpc.SetLockPasswordRequestMessage, global::Obsavio.Grpc.SetLockPasswordResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLockPassword",
        __Marshaller_Obsavio_Grpc_preferencesService_SetLockPasswordRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_SetLockPasswordResponseMessage);

    /// <summary>
    /// Same request and reply as SetLockPassword. If a server binds only one of the two names,
    /// calls to the other come back with an unimplemented status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetLockPasswordRequestMessage, global::Obsavio.Grpc.SetLockPasswordResponseMessage> __Method_SetLockPasswordForAllKeys = new grpc::Method<global::Obsavio.Grpc.SetLockPasswordRequestMessage, global::Obsavio.Grpc.SetLockPasswordResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLockPasswordForAllKeys",
        __Marshaller_Obsavio_Grpc_preferencesService_SetLockPasswordRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_SetLockPasswordResponseMessage);

    /// <summary>
    /// This takes Empty, so like CurrentUserHasObsavio the result depends only on server-held user
    /// state.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.CurrentUserHasLockPasswordResponseMessage> __Method_CurrentUserHasLockPassword = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.CurrentUserHasLockPasswordResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CurrentUserHasLockPassword",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_preferencesService_CurrentUserHasLockPasswordResponseMessage);

    /// <summary>
    /// GetSubscriptionPopupFlag takes Empty and returns its typed flag message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.GetSubscriptionPopupFlagResponseMessage> __Method_GetSubscriptionPopupFlag = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.GetSubscriptionPopupFlagResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSubscriptionPopupFlag",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_preferencesService_GetSubscriptionPopupFlagResponseMessage);

    /// <summary>
    /// The only call with Empty on both sides, so it carries no data in either direction. The one
    /// Empty marshaller serves as both its request and its response marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.Empty> __Method_UnsetSubscriptionPopupFlag = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UnsetSubscriptionPopupFlag",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// ManageSubscription is unary with dedicated request and reply types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.ManageSubscriptionRequestMessage, global::Obsavio.Grpc.ManageSubscriptionResponseMessage> __Method_ManageSubscription = new grpc::Method<global::Obsavio.Grpc.ManageSubscriptionRequestMessage, global::Obsavio.Grpc.ManageSubscriptionResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ManageSubscription",
        __Marshaller_Obsavio_Grpc_preferencesService_ManageSubscriptionRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_ManageSubscriptionResponseMessage);

    /// <summary>
    /// CheckSubscriptionStatus is unary with dedicated request and reply types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.CheckSubscriptionStatusRequestMessage, global::Obsavio.Grpc.CheckSubscriptionStatusResponseMessage> __Method_CheckSubscriptionStatus = new grpc::Method<global::Obsavio.Grpc.CheckSubscriptionStatusRequestMessage, global::Obsavio.Grpc.CheckSubscriptionStatusResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckSubscriptionStatus",
        __Marshaller_Obsavio_Grpc_preferencesService_CheckSubscriptionStatusRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_CheckSubscriptionStatusResponseMessage);

    /// <summary>
    /// CheckTwoFactorAuth is a single request and reply. It does not use
    /// TwoFactorCheckResponseMessage, which belongs to the SubscribeTwoFactorCheck and
    /// SendTwoFactorCheck pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.CheckTwoFactorAuthRequestMessage, global::Obsavio.Grpc.CheckTwoFactorAuthResponseMessage> __Method_CheckTwoFactorAuth = new grpc::Method<global::Obsavio.Grpc.CheckTwoFactorAuthRequestMessage, global::Obsavio.Grpc.CheckTwoFactorAuthResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckTwoFactorAuth",
        __Marshaller_Obsavio_Grpc_preferencesService_CheckTwoFactorAuthRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_CheckTwoFactorAuthResponseMessage);

    /// <summary>
    /// SetTwoFactorAuth returns its own reply message, unlike the setters that return Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetTwoFactorAuthRequestMessage, global::Obsavio.Grpc.SetTwoFactorAuthResponseMessage> __Method_SetTwoFactorAuth = new grpc::Method<global::Obsavio.Grpc.SetTwoFactorAuthRequestMessage, global::Obsavio.Grpc.SetTwoFactorAuthResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTwoFactorAuth",
        __Marshaller_Obsavio_Grpc_preferencesService_SetTwoFactorAuthRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_SetTwoFactorAuthResponseMessage);

    /// <summary>
    /// ResetUpdateDevicePasswordUIOpen sends a request message and gets Empty back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.ResetUpdateDevicePasswordUIOpenRequestMessage, global::Obsavio.Grpc.Empty> __Method_ResetUpdateDevicePasswordUIOpen = new grpc::Method<global::Obsavio.Grpc.ResetUpdateDevicePasswordUIOpenRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ResetUpdateDevicePasswordUIOpen",
        __Marshaller_Obsavio_Grpc_preferencesService_ResetUpdateDevicePasswordUIOpenRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// SetDeviceUnlock writes the setting and GetDeviceUnlock reads it. SendDeviceUnlockChanged
    /// uses yet another request type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.SetDeviceUnlockRequestMessage, global::Obsavio.Grpc.Empty> __Method_SetDeviceUnlock = new grpc::Method<global::Obsavio.Grpc.SetDeviceUnlockRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDeviceUnlock",
        __Marshaller_Obsavio_Grpc_preferencesService_SetDeviceUnlockRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// GetDeviceUnlock is a unary read with dedicated request and reply types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetDeviceUnlockRequestMessage, global::Obsavio.Grpc.GetDeviceUnlockResponseMessage> __Method_GetDeviceUnlock = new grpc::Method<global::Obsavio.Grpc.GetDeviceUnlockRequestMessage, global::Obsavio.Grpc.GetDeviceUnlockResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDeviceUnlock",
        __Marshaller_Obsavio_Grpc_preferencesService_GetDeviceUnlockRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_GetDeviceUnlockResponseMessage);

    /// <summary>
    /// FreezeKey, UnFreezeKey and RemoveKey each take their own request type, but all three reply
    /// with AuthenticatedKeyModificationResponse2, as the two key-name calls do. Client code that
    /// handles that reply can therefore serve five calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.FreezeKeyRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2> __Method_FreezeKey = new grpc::Method<global::Obsavio.Grpc.FreezeKeyRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FreezeKey",
        __Marshaller_Obsavio_Grpc_preferencesService_FreezeKeyRequestMessage,
        __Marshaller_Obsavio_Grpc_common_AuthenticatedKeyModificationResponse2);

    /// <summary>
    /// UnFreezeKey has the same reply type as FreezeKey but a different request marshaller and
    /// name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.UnFreezeKeyRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2> __Method_UnFreezeKey = new grpc::Method<global::Obsavio.Grpc.UnFreezeKeyRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UnFreezeKey",
        __Marshaller_Obsavio_Grpc_preferencesService_UnFreezeKeyRequestMessage,
        __Marshaller_Obsavio_Grpc_common_AuthenticatedKeyModificationResponse2);

    /// <summary>
    /// RemoveKey is the last of the five calls that reply with
    /// AuthenticatedKeyModificationResponse2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.RemoveKeyRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2> __Method_RemoveKey = new grpc::Method<global::Obsavio.Grpc.RemoveKeyRequestMessage, global::Obsavio.Grpc.AuthenticatedKeyModificationResponse2>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveKey",
        __Marshaller_Obsavio_Grpc_preferencesService_RemoveKeyRequestMessage,
        __Marshaller_Obsavio_Grpc_common_AuthenticatedKeyModificationResponse2);

    /// <summary>
    /// GetExtensionExists takes Empty, so it has no arguments, and returns its own typed reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.GetExtensionExistsResponseMessage> __Method_GetExtensionExists = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.GetExtensionExistsResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetExtensionExists",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_preferencesService_GetExtensionExistsResponseMessage);

    /// <summary>
    /// GetRSSIInRangeThreshold is a unary read; UpdateRSSIInRangeThreshold below writes the same
    /// threshold.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetRSSIInRangeThresholdRequestMessage, global::Obsavio.Grpc.GetRSSIInRangeThresholdResponseMessage> __Method_GetRSSIInRangeThreshold = new grpc::Method<global::Obsavio.Grpc.GetRSSIInRangeThresholdRequestMessage, global::Obsavio.Grpc.GetRSSIInRangeThresholdResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRSSIInRangeThreshold",
        __Marshaller_Obsavio_Grpc_preferencesService_GetRSSIInRangeThresholdRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_GetRSSIInRangeThresholdResponseMessage);

    /// <summary>
    /// UpdateRSSIInRangeThreshold replies with Empty, so the new value is confirmed only by the
    /// call's status or by reading it back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.UpdateRSSIInRangeThresholdRequestMessage, global::Obsavio.Grpc.Empty> __Method_UpdateRSSIInRangeThreshold = new grpc::Method<global::Obsavio.Grpc.UpdateRSSIInRangeThresholdRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateRSSIInRangeThreshold",
        __Marshaller_Obsavio_Grpc_preferencesService_UpdateRSSIInRangeThresholdRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// GetRSSICloseThreshold is the read side of the second threshold and uses its own request and
    /// reply types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetRSSICloseThresholdRequestMessage, global::Obsavio.Grpc.GetRSSICloseThresholdResponseMessage> __Method_GetRSSICloseThreshold = new grpc::Method<global::Obsavio.Grpc.GetRSSICloseThresholdRequestMessage, global::Obsavio.Grpc.GetRSSICloseThresholdResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRSSICloseThreshold",
        __Marshaller_Obsavio_Grpc_preferencesService_GetRSSICloseThresholdRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_GetRSSICloseThresholdResponseMessage);

    /// <summary>
    /// UpdateRSSICloseThreshold replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.UpdateRSSICloseThresholdRequestMessage, global::Obsavio.Grpc.Empty> __Method_UpdateRSSICloseThreshold = new grpc::Method<global::Obsavio.Grpc.UpdateRSSICloseThresholdRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateRSSICloseThreshold",
        __Marshaller_Obsavio_Grpc_preferencesService_UpdateRSSICloseThresholdRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// GetLatestRSSI is a unary read with no matching update call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetLatestRSSIRequestMessage, global::Obsavio.Grpc.GetLatestRSSIResponseMessage> __Method_GetLatestRSSI = new grpc::Method<global::Obsavio.Grpc.GetLatestRSSIRequestMessage, global::Obsavio.Grpc.GetLatestRSSIResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLatestRSSI",
        __Marshaller_Obsavio_Grpc_preferencesService_GetLatestRSSIRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_GetLatestRSSIResponseMessage);

    /// <summary>
    /// GetAuthorizationCooldown reads the cooldown; UpdateAuthorizationCooldown below writes it
    /// with a different request type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetAuthorizationCooldownRequestMessage, global::Obsavio.Grpc.GetAuthorizationCooldownResponseMessage> __Method_GetAuthorizationCooldown = new grpc::Method<global::Obsavio.Grpc.GetAuthorizationCooldownRequestMessage, global::Obsavio.Grpc.GetAuthorizationCooldownResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAuthorizationCooldown",
        __Marshaller_Obsavio_Grpc_preferencesService_GetAuthorizationCooldownRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_GetAuthorizationCooldownResponseMessage);

    /// <summary>
    /// GetLastAuthorized reads the value that UpdateLastAuthorized writes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.GetLastAuthorizedRequestMessage, global::Obsavio.Grpc.GetLastAuthorizedResponseMessage> __Method_GetLastAuthorized = new grpc::Method<global::Obsavio.Grpc.GetLastAuthorizedRequestMessage, global::Obsavio.Grpc.GetLastAuthorizedResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLastAuthorized",
        __Marshaller_Obsavio_Grpc_preferencesService_GetLastAuthorizedRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_GetLastAuthorizedResponseMessage);

    /// <summary>
    /// UpdateAuthorizationCooldown replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.UpdateAuthorizationCooldownRequestMessage, global::Obsavio.Grpc.Empty> __Method_UpdateAuthorizationCooldown = new grpc::Method<global::Obsavio.Grpc.UpdateAuthorizationCooldownRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateAuthorizationCooldown",
        __Marshaller_Obsavio_Grpc_preferencesService_UpdateAuthorizationCooldownRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// UpdateLastAuthorized also replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.UpdateLastAuthorizedRequestMessage, global::Obsavio.Grpc.Empty> __Method_UpdateLastAuthorized = new grpc::Method<global::Obsavio.Grpc.UpdateLastAuthorizedRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateLastAuthorized",
        __Marshaller_Obsavio_Grpc_preferencesService_UpdateLastAuthorizedRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// CheckCachedKek is unary with dedicated request and reply types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.CheckCachedKekRequestMessage, global::Obsavio.Grpc.CheckCachedKekResponseMessage> __Method_CheckCachedKek = new grpc::Method<global::Obsavio.Grpc.CheckCachedKekRequestMessage, global::Obsavio.Grpc.CheckCachedKekResponseMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckCachedKek",
        __Marshaller_Obsavio_Grpc_preferencesService_CheckCachedKekRequestMessage,
        __Marshaller_Obsavio_Grpc_preferencesService_CheckCachedKekResponseMessage);

    /// <summary>
    /// First of three ServerStreaming methods. The client sends one Empty and then reads
    /// UpdateKeyResponseMessage items until the server ends the stream or the call is cancelled.
    /// Unlike the two later subscriptions, no Send call takes this stream's element type as its
    /// request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.UpdateKeyResponseMessage> __Method_SubscribeUpdateKey = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.UpdateKeyResponseMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "SubscribeUpdateKey",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_preferencesService_UpdateKeyResponseMessage);

    /// <summary>
    /// SendKeyInfoChanged is unary and replies with Empty; its request type differs from the
    /// UpdateKeyResponseMessage items of the stream above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.KeyInfoChangedRequestMessage, global::Obsavio.Grpc.Empty> __Method_SendKeyInfoChanged = new grpc::Method<global::Obsavio.Grpc.KeyInfoChangedRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendKeyInfoChanged",
        __Marshaller_Obsavio_Grpc_preferencesService_KeyInfoChangedRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// SendKeyRemoved is unary and replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.KeyRemovedRequestMessage, global::Obsavio.Grpc.Empty> __Method_SendKeyRemoved = new grpc::Method<global::Obsavio.Grpc.KeyRemovedRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendKeyRemoved",
        __Marshaller_Obsavio_Grpc_preferencesService_KeyRemovedRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// SendDeviceUnlockChanged is unary and replies with Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.DeviceUnlockChangedRequestMessage, global::Obsavio.Grpc.Empty> __Method_SendDeviceUnlockChanged = new grpc::Method<global::Obsavio.Grpc.DeviceUnlockChangedRequestMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendDeviceUnlockChanged",
        __Marshaller_Obsavio_Grpc_preferencesService_DeviceUnlockChangedRequestMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// Server-streaming call: after an Empty request the client reads TwoFactorCheckResponseMessage
    /// items. SendTwoFactorCheck below takes the same type as its request, so this pair moves one
    /// message type in both directions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.TwoFactorCheckResponseMessage> __Method_SubscribeTwoFactorCheck = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.TwoFactorCheckResponseMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "SubscribeTwoFactorCheck",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_preferencesService_TwoFactorCheckResponseMessage);

    /// <summary>
    /// SendTwoFactorCheck is unary with a request whose type is named as a response. That is why it
    /// reuses the stream's marshaller on the request side, and why its reply is Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.TwoFactorCheckResponseMessage, global::Obsavio.Grpc.Empty> __Method_SendTwoFactorCheck = new grpc::Method<global::Obsavio.Grpc.TwoFactorCheckResponseMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendTwoFactorCheck",
        __Marshaller_Obsavio_Grpc_preferencesService_TwoFactorCheckResponseMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

    /// <summary>
    /// SubscribeAuthorizeUser is the third server-streaming call and has the same shape as
    /// SubscribeTwoFactorCheck: an Empty request, then a stream of
    /// UserAuthorizationCheckResponseMessage items.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.UserAuthorizationCheckResponseMessage> __Method_SubscribeAuthorizeUser = new grpc::Method<global::Obsavio.Grpc.Empty, global::Obsavio.Grpc.UserAuthorizationCheckResponseMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "SubscribeAuthorizeUser",
        __Marshaller_Obsavio_Grpc_common_Empty,
        __Marshaller_Obsavio_Grpc_preferencesService_UserAuthorizationCheckResponseMessage);

    /// <summary>
    /// SendAuthorizeUser is the unary counterpart of that stream and replies with Empty. A new
    /// Method field must stay below every marshaller it reads, for the initialization-order reason
    /// noted at GetKeys.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obsavio.Grpc.UserAuthorizationCheckResponseMessage, global::Obsavio.Grpc.Empty> __Method_SendAuthorizeUser = new grpc::Method<global::Obsavio.Grpc.UserAuthorizationCheckResponseMessage, global::Obsavio.Grpc.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendAuthorizeUser",
        __Marshaller_Obsavio_Grpc_preferencesService_UserAuthorizationCheckResponseMessage,
        __Marshaller_Obsavio_Grpc_common_Empty);

  }
}
#endregion
