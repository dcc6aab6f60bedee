#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Obsavio.Grpc {

  /// <summary>Holder for reflection information generated from bluetooth.proto</summary>
  public static class BluetoothReflection {
    /// <summary>
    /// Assigned exactly once, by the static constructor, and never reassigned afterwards, so every
    /// reader sees the same instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// Any read of this property triggers the static constructor, so the first caller pays the cost
    /// of decoding and building the descriptor. Message classes in this file reach their own
    /// descriptors through this property.
    /// </summary>
    public static pbr::FileDescriptor Descriptor { get { return descriptor; } }

    /// <summary>
    /// Static constructor. The runtime runs it once, on first use of this class, and it is
    /// thread-safe without any explicit locking. If anything in it throws, the class stays unusable
    /// for the life of the process, and every later access rethrows the same
    /// TypeInitializationException. Any edit here can therefore break every message type in this
    /// file at once, not just the one touched.
    /// </summary>
    static BluetoothReflection() {
      // The string is a base64 encoding of the serialized file descriptor for bluetooth.proto. It
      // is split into chunks only to keep lines short; Concat rejoins them with no separators, so
      // a chunk must never be trimmed, wrapped or padded. A malformed chunk makes FromBase64String
      // throw a FormatException inside the static constructor. Changes to the schema belong in the
      // .proto file and the generator, not in this text, because the bytes and the type table
      // below must describe the same messages.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg9ibHVldG9vdGgucHJvdG8SHkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2Vy",
            "dmljZRoMY29tbW9uLnByb3RvImcKGVBhaXJXaXRoS2V5UmVxdWVzdE1lc3Nh",
            "Z2USCwoDdWlkGAEgASgJEhMKC3dpbmRvd3NVc2VyGAIgASgJEhgKC3JlY292",
            "ZXJ5S2V5GAMgASgMSACIAQFCDgoMX3JlY292ZXJ5S2V5Ij0KGlBhaXJXaXRo",
            "S2V5UmVzcG9uc2VNZXNzYWdlEg4KBnN0YXR1cxgBIAEoBRIPCgdzdWNjZXNz",
            "GAIgASgIIjEKH0dldFBhaXJpbmdTdGF0dXNSZXNwb25zZU1lc3NhZ2USDgoG",
            "c3RhdHVzGAEgASgFIm8KJkdldERldmljZXNJblBhaXJpbmdNb2RlUmVzcG9u",
            "c2VNZXNzYWdlEg4KBnN0YXR1cxgBIAEoBRI1CgdkZXZpY2VzGAIgAygLMiQu",
            "RXZlcnlrZXkuR3JwYy5jb21tb24uU2Nhbm5lZERldmljZTIiaAojR2V0UGFp",
            "cmVkS2V5c0luUmFuZ2VSZXNwb25zZU1lc3NhZ2USDgoGc3RhdHVzGAEgASgF",
            "EjEKBGtleXMYAiADKAsyIy5FdmVyeWtleS5HcnBjLmNvbW1vbi5FdmVyeWtl",
            "eUluZm8yIkkKFE90YUtleVJlcXVlc3RNZXNzYWdlEjEKA2tleRgBIAEoCzIk",
            "LkV2ZXJ5a2V5LkdycGMuY29tbW9uLlNjYW5uZWREZXZpY2UyIjgKFU90YUtl",
            "eVJlc3BvbnNlTWVzc2FnZRIOCgZzdGF0dXMYASABKAUSDwoHc3VjY2VzcxgC",
            "IAEoCCJZCiRCbHVldG9vdGhEZXZpY2VTdGF0dXNSZXNwb25zZU1lc3NhZ2US",
            "DgoGc3RhdHVzGAEgASgFEhAKCGJ0U3RhdHVzGAIgASgFEg8KB3N1Y2Nlc3MY",
            "AyABKAgiQwoYT3RhUHJvZ3Jlc3NVcGRhdGVNZXNzYWdlEhAKCHByb2dyZXNz",
            "GAEgASgBEhUKDWVzdGltYXRlZFRpbWUYAiABKAEiFQoTT3RhQ29tcGxldGVk",
            "TWVzc2FnZSISChBPdGFGYWlsZWRNZXNzYWdlIpUCChhPdGFVcGRhdGVSZXNw",
            "b25zZU1lc3NhZ2USVQoRb3RhUHJvZ3Jlc3NVcGRhdGUYASABKAsyOC5FdmVy",
            "eWtleS5HcnBjLmJsdWV0b290aFNlcnZpY2UuT3RhUHJvZ3Jlc3NVcGRhdGVN",
            "ZXNzYWdlSAASSwoMb3RhQ29tcGxldGVkGAIgASgLMjMuRXZlcnlrZXkuR3Jw",
            "Yy5ibHVldG9vdGhTZXJ2aWNlLk90YUNvbXBsZXRlZE1lc3NhZ2VIABJFCglv",
            "dGFGYWlsZWQYAyABKAsyMC5FdmVyeWtleS5HcnBjLmJsdWV0b290aFNlcnZp",
            "Y2UuT3RhRmFpbGVkTWVzc2FnZUgAQg4KDHJlc3BvbnNlVHlwZSJ4ChRFdmVy",
            "eWtleUZvdW5kTWVzc2FnZRIwCgNrZXkYASABKAsyIy5FdmVyeWtleS5HcnBj",
            "LmNvbW1vbi5FdmVyeWtleUluZm8yEhcKD3N0cm9uZ2x5SW5SYW5nZRgCIAEo",
            "CBIVCg13ZWFrbHlJblJhbmdlGAMgASgIIn0KGUV2ZXJ5a2V5T3V0T2ZSYW5n",
            "ZU1lc3NhZ2USMAoDa2V5GAEgASgLMiMuRXZlcnlrZXkuR3JwYy5jb21tb24u",
            "RXZlcnlrZXlJbmZvMhIXCg9zdHJvbmdseUluUmFuZ2UYAiABKAgSFQoNd2Vh",
            "a2x5SW5SYW5nZRgDIAEoCCLOAQoUSW5SYW5nZVVwZGF0ZU1lc3NhZ2USTQoN",
            "ZXZlcnlrZXlGb3VuZBgBIAEoCzI0LkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3Ro",
            "U2VydmljZS5FdmVyeWtleUZvdW5kTWVzc2FnZUgAElcKEmV2ZXJ5a2V5T3V0",
            "T2ZSYW5nZRgCIAEoCzI5LkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2Vydmlj",
            "ZS5FdmVyeWtleU91dE9mUmFuZ2VNZXNzYWdlSABCDgoMcmVzcG9uc2VUeXBl",
            "IlAKI0JsdWV0b290aERldmljZVN0YXR1c0NoYW5nZWRNZXNzYWdlEhEKCW5l",
            "d1N0YXR1cxgBIAEoBRIWCg5zdXBwb3J0c05hdGl2ZRgCIAEoCCItChpQYWly",
            "aW5nS2V5TmFtZUZvdW5kTWVzc2FnZRIPCgdrZXlOYW1lGAEgASgJIhkKF1Bh",
            "aXJpbmdDb21wbGV0ZWRNZXNzYWdlIqUEChlQYWlyaW5nQWJvcnRSZWFzb25N",
            "ZXNzYWdlEhMKC2Fib3J0UmVhc29uGAEgASgFEnAKE3ByZW1hdHVyZURpc2Nv",
            "bm5lY3QYAiABKAsyUS5FdmVyeWtleS5HcnBjLmJsdWV0b290aFNlcnZpY2Uu",
            "UGFpcmluZ0Fib3J0UmVhc29uTWVzc2FnZS5QcmVtYXR1cmVEaXNjb25uZWN0",
            "SW5mb0gAEmwKEWNvdWxkbnRQb3N0UnNhS2V5GAMgASgLMk8uRXZlcnlrZXku",
            "R3JwYy5ibHVldG9vdGhTZXJ2aWNlLlBhaXJpbmdBYm9ydFJlYXNvbk1lc3Nh",
            "Z2UuQ291bGRudFBvc3RSc2FLZXlJbmZvSAAScgoUY291bGRudEZldGNoVXNl",
            "ckRhdGEYBCABKAsyUi5FdmVyeWtleS5HcnBjLmJsdWV0b290aFNlcnZpY2Uu",
            "UGFpcmluZ0Fib3J0UmVhc29uTWVzc2FnZS5Db3VsZG50RmV0Y2hVc2VyRGF0",
            "YUluZm9IABozChdQcmVtYXR1cmVEaXNjb25uZWN0SW5mbxIYChBzdGF0ZVdo",
            "ZW5BYm9ydGVkGAEgASgFGjEKFUNvdWxkbnRQb3N0UnNhS2V5SW5mbxIYChBz",
            "dGF0ZVdoZW5BYm9ydGVkGAEgASgFGi8KGENvdWxkbnRGZXRjaFVzZXJEYXRh",
            "SW5mbxITCgtmZXRjaFJlc3VsdBgBIAEoBUIGCgR0eXBlImEKFFBhaXJpbmdG",
            "YWlsZWRNZXNzYWdlEkkKBnJlYXNvbhgBIAEoCzI5LkV2ZXJ5a2V5LkdycGMu",
            "Ymx1ZXRvb3RoU2VydmljZS5QYWlyaW5nQWJvcnRSZWFzb25NZXNzYWdlIlAK",
            "HFBhaXJpbmdQcm9ncmVzc1VwZGF0ZU1lc3NhZ2USGgoScHJvZ3Jlc3NQZXJj",
            "ZW50YWdlGAEgASgBEhQKDGN1cnJlbnRTdGF0ZRgCIAEoBSLxAwoUUGFpcmlu",
            "Z1VwZGF0ZU1lc3NhZ2USawocYmx1ZXRvb3RoRGV2aWNlU3RhdHVzQ2hhbmdl",
            "ZBgBIAEoCzJDLkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2VydmljZS5CbHVl",
            "dG9vdGhEZXZpY2VTdGF0dXNDaGFuZ2VkTWVzc2FnZUgAElkKE3BhaXJpbmdL",
            "ZXlOYW1lRm91bmQYAiABKAsyOi5FdmVyeWtleS5HcnBjLmJsdWV0b290aFNl",
            "cnZpY2UuUGFpcmluZ0tleU5hbWVGb3VuZE1lc3NhZ2VIABJTChBwYWlyaW5n",
            "Q29tcGxldGVkGAMgASgLMjcuRXZlcnlrZXkuR3JwYy5ibHVldG9vdGhTZXJ2",
            "aWNlLlBhaXJpbmdDb21wbGV0ZWRNZXNzYWdlSAASTQoNcGFpcmluZ0ZhaWxl",
            "ZBgEIAEoCzI0LkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2VydmljZS5QYWly",
            "aW5nRmFpbGVkTWVzc2FnZUgAEl0KFXBhaXJpbmdQcm9ncmVzc1VwZGF0ZRgF",
            "IAEoCzI8LkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2VydmljZS5QYWlyaW5n",
            "UHJvZ3Jlc3NVcGRhdGVNZXNzYWdlSABCDgoMcmVzcG9uc2VUeXBlIlIKGlBh",
            "aXJpbmdEZXZpY2VVcGRhdGVNZXNzYWdlEjQKBmRldmljZRgBIAEoCzIkLkV2",
            "ZXJ5a2V5LkdycGMuY29tbW9uLlNjYW5uZWREZXZpY2UyMo8TCglCbHVldG9v",
            "dGgShAEKC1BhaXJXaXRoS2V5EjkuRXZlcnlrZXkuR3JwYy5ibHVldG9vdGhT",
            "ZXJ2aWNlLlBhaXJXaXRoS2V5UmVxdWVzdE1lc3NhZ2UaOi5FdmVyeWtleS5H",
            "cnBjLmJsdWV0b290aFNlcnZpY2UuUGFpcldpdGhLZXlSZXNwb25zZU1lc3Nh",
            "Z2UScAoQR2V0UGFpcmluZ1N0YXR1cxIbLkV2ZXJ5a2V5LkdycGMuY29tbW9u",
            "LkVtcHR5Gj8uRXZlcnlrZXkuR3JwYy5ibHVldG9vdGhTZXJ2aWNlLkdldFBh",
            "aXJpbmdTdGF0dXNSZXNwb25zZU1lc3NhZ2USfgoXR2V0RGV2aWNlc0luUGFp",
            "cmluZ01vZGUSGy5FdmVyeWtleS5HcnBjLmNvbW1vbi5FbXB0eRpGLkV2ZXJ5",
            "a2V5LkdycGMuYmx1ZXRvb3RoU2VydmljZS5HZXREZXZpY2VzSW5QYWlyaW5n",
            "TW9kZVJlc3BvbnNlTWVzc2FnZRJ4ChRHZXRQYWlyZWRLZXlzSW5SYW5nZRIb",
            "LkV2ZXJ5a2V5LkdycGMuY29tbW9uLkVtcHR5GkMuRXZlcnlrZXkuR3JwYy5i",
            "bHVldG9vdGhTZXJ2aWNlLkdldFBhaXJlZEtleXNJblJhbmdlUmVzcG9uc2VN",
            "ZXNzYWdlEnUKBk90YUtleRI0LkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2Vy",
            "dmljZS5PdGFLZXlSZXF1ZXN0TWVzc2FnZRo1LkV2ZXJ5a2V5LkdycGMuYmx1",
            "ZXRvb3RoU2VydmljZS5PdGFLZXlSZXNwb25zZU1lc3NhZ2USegoVQmx1ZXRv",
            "b3RoRGV2aWNlU3RhdHVzEhsuRXZlcnlrZXkuR3JwYy5jb21tb24uRW1wdHka",
            "RC5FdmVyeWtleS5HcnBjLmJsdWV0b290aFNlcnZpY2UuQmx1ZXRvb3RoRGV2",
            "aWNlU3RhdHVzUmVzcG9uc2VNZXNzYWdlEm4KE1N1YnNjcmliZU90YVVwZGF0",
            "ZXMSGy5FdmVyeWtleS5HcnBjLmNvbW1vbi5FbXB0eRo4LkV2ZXJ5a2V5Lkdy",
            "cGMuYmx1ZXRvb3RoU2VydmljZS5PdGFVcGRhdGVSZXNwb25zZU1lc3NhZ2Uw",
            "ARJuChVTZW5kT3RhUHJvZ3Jlc3NVcGRhdGUSOC5FdmVyeWtleS5HcnBjLmJs",
            "dWV0b290aFNlcnZpY2UuT3RhUHJvZ3Jlc3NVcGRhdGVNZXNzYWdlGhsuRXZl",
            "cnlrZXkuR3JwYy5jb21tb24uRW1wdHkSZAoQU2VuZE90YUNvbXBsZXRlZBIz",
            "LkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2VydmljZS5PdGFDb21wbGV0ZWRN",
            "ZXNzYWdlGhsuRXZlcnlrZXkuR3JwYy5jb21tb24uRW1wdHkSXgoNU2VuZE90",
            "YUZhaWxlZBIwLkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2VydmljZS5PdGFG",
            "YWlsZWRNZXNzYWdlGhsuRXZlcnlrZXkuR3JwYy5jb21tb24uRW1wdHkSbgoX",
            "U3Vic2NyaWJlSW5SYW5nZVVwZGF0ZXMSGy5FdmVyeWtleS5HcnBjLmNvbW1v",
            "bi5FbXB0eRo0LkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2VydmljZS5JblJh",
            "bmdlVXBkYXRlTWVzc2FnZTABEmYKEVNlbmRFdmVyeWtleUZvdW5kEjQuRXZl",
            "cnlrZXkuR3JwYy5ibHVldG9vdGhTZXJ2aWNlLkV2ZXJ5a2V5Rm91bmRNZXNz",
            "YWdlGhsuRXZlcnlrZXkuR3JwYy5jb21tb24uRW1wdHkScAoWU2VuZEV2ZXJ5",
            "a2V5T3V0T2ZSYW5nZRI5LkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2Vydmlj",
            "ZS5FdmVyeWtleU91dE9mUmFuZ2VNZXNzYWdlGhsuRXZlcnlrZXkuR3JwYy5j",
            "b21tb24uRW1wdHkSbwoYU3Vic2NyaWJlUGFpcmluZ1Byb2dyZXNzEhsuRXZl",
            "cnlrZXkuR3JwYy5jb21tb24uRW1wdHkaNC5FdmVyeWtleS5HcnBjLmJsdWV0",
            "b290aFNlcnZpY2UuUGFpcmluZ1VwZGF0ZU1lc3NhZ2UwARKEAQogU2VuZEJs",
            "dWV0b290aERldmljZVN0YXR1c0NoYW5nZWQSQy5FdmVyeWtleS5HcnBjLmJs",
            "dWV0b290aFNlcnZpY2UuQmx1ZXRvb3RoRGV2aWNlU3RhdHVzQ2hhbmdlZE1l",
            "c3NhZ2UaGy5FdmVyeWtleS5HcnBjLmNvbW1vbi5FbXB0eRJyChdTZW5kUGFp",
            "cmluZ0tleU5hbWVGb3VuZBI6LkV2ZXJ5a2V5LkdycGMuYmx1ZXRvb3RoU2Vy",
            "dmljZS5QYWlyaW5nS2V5TmFtZUZvdW5kTWVzc2FnZRobLkV2ZXJ5a2V5Lkdy",
            "cGMuY29tbW9uLkVtcHR5EmwKFFNlbmRQYWlyaW5nQ29tcGxldGVkEjcuRXZl",
            "cnlrZXkuR3JwYy5ibHVldG9vdGhTZXJ2aWNlLlBhaXJpbmdDb21wbGV0ZWRN",
            "ZXNzYWdlGhsuRXZlcnlrZXkuR3JwYy5jb21tb24uRW1wdHkSZgoRU2VuZFBh",
            "aXJpbmdGYWlsZWQSNC5FdmVyeWtleS5HcnBjLmJsdWV0b290aFNlcnZpY2Uu",
            "UGFpcmluZ0ZhaWxlZE1lc3NhZ2UaGy5FdmVyeWtleS5HcnBjLmNvbW1vbi5F",
            "bXB0eRJ2ChlTZW5kUGFpcmluZ1Byb2dyZXNzVXBkYXRlEjwuRXZlcnlrZXku",
            "R3JwYy5ibHVldG9vdGhTZXJ2aWNlLlBhaXJpbmdQcm9ncmVzc1VwZGF0ZU1l",
            "c3NhZ2UaGy5FdmVyeWtleS5HcnBjLmNvbW1vbi5FbXB0eRJ6Ch1TdWJzY3Jp",
            "YmVQYWlyaW5nRGV2aWNlVXBkYXRlcxIbLkV2ZXJ5a2V5LkdycGMuY29tbW9u",
            "LkVtcHR5GjouRXZlcnlrZXkuR3JwYy5ibHVldG9vdGhTZXJ2aWNlLlBhaXJp",
            "bmdEZXZpY2VVcGRhdGVNZXNzYWdlMAESdgobU2VuZFBhaXJpbmdEZXZpY2VE",
            "aXNjb3ZlcmVkEjouRXZlcnlrZXkuR3JwYy5ibHVldG9vdGhTZXJ2aWNlLlBh",
            "aXJpbmdEZXZpY2VVcGRhdGVNZXNzYWdlGhsuRXZlcnlrZXkuR3JwYy5jb21t",
            "b24uRW1wdHlCEKoCDUV2ZXJ5a2V5LkdycGNiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Obsavio.Grpc.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairWithKeyRequestMessage), global::Obsavio.Grpc.PairWithKeyRequestMessage.Parser, new[]{ "Uid", "WindowsUser", "RecoveryKey" }, new[]{ "RecoveryKey" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairWithKeyResponseMessage), global::Obsavio.Grpc.PairWithKeyResponseMessage.Parser, new[]{ "Status", "Success" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.GetPairingStatusResponseMessage), global::Obsavio.Grpc.GetPairingStatusResponseMessage.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.GetDevicesInPairingModeResponseMessage), global::Obsavio.Grpc.GetDevicesInPairingModeResponseMessage.Parser, new[]{ "Status", "Devices" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.GetPairedKeysInRangeResponseMessage), global::Obsavio.Grpc.GetPairedKeysInRangeResponseMessage.Parser, new[]{ "Status", "Keys" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.OtaKeyRequestMessage), global::Obsavio.Grpc.OtaKeyRequestMessage.Parser, new[]{ "Key" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.OtaKeyResponseMessage), global::Obsavio.Grpc.OtaKeyResponseMessage.Parser, new[]{ "Status", "Success" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.BluetoothDeviceStatusResponseMessage), global::Obsavio.Grpc.BluetoothDeviceStatusResponseMessage.Parser, new[]{ "Status", "BtStatus", "Success" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.OtaProgressUpdateMessage), global::Obsavio.Grpc.OtaProgressUpdateMessage.Parser, new[]{ "Progress", "EstimatedTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.OtaCompletedMessage), global::Obsavio.Grpc.OtaCompletedMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.OtaFailedMessage), global::Obsavio.Grpc.OtaFailedMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.OtaUpdateResponseMessage), global::Obsavio.Grpc.OtaUpdateResponseMessage.Parser, new[]{ "OtaProgressUpdate", "OtaCompleted", "OtaFailed" }, new[]{ "ResponseType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.ObsavioFoundMessage), global::Obsavio.Grpc.ObsavioFoundMessage.Parser, new[]{ "Key", "StronglyInRange", "WeaklyInRange" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.ObsavioOutOfRangeMessage), global::Obsavio.Grpc.ObsavioOutOfRangeMessage.Parser, new[]{ "Key", "StronglyInRange", "WeaklyInRange" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.InRangeUpdateMessage), global::Obsavio.Grpc.InRangeUpdateMessage.Parser, new[]{ "ObsavioFound", "ObsavioOutOfRange" }, new[]{ "ResponseType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.BluetoothDeviceStatusChangedMessage), global::Obsavio.Grpc.BluetoothDeviceStatusChangedMessage.Parser, new[]{ "NewStatus", "SupportsNative" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingKeyNameFoundMessage), global::Obsavio.Grpc.PairingKeyNameFoundMessage.Parser, new[]{ "KeyName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingCompletedMessage), global::Obsavio.Grpc.PairingCompletedMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingAbortReasonMessage), global::Obsavio.Grpc.PairingAbortReasonMessage.Parser, new[]{ "AbortReason", "PrematureDisconnect", "CouldntPostRsaKey", "CouldntFetchUserData" }, new[]{ "Type" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingAbortReasonMessage.Types.PrematureDisconnectInfo), global::Obsavio.Grpc.PairingAbortReasonMessage.Types.PrematureDisconnectInfo.Parser, new[]{ "StateWhenAborted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingAbortReasonMessage.Types.CouldntPostRsaKeyInfo), global::Obsavio.Grpc.PairingAbortReasonMessage.Types.CouldntPostRsaKeyInfo.Parser, new[]{ "StateWhenAborted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingAbortReasonMessage.Types.CouldntFetchUserDataInfo), global::Obsavio.Grpc.PairingAbortReasonMessage.Types.CouldntFetchUserDataInfo.Parser, new[]{ "FetchResult" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingFailedMessage), global::Obsavio.Grpc.PairingFailedMessage.Parser, new[]{ "Reason" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingProgressUpdateMessage), global::Obsavio.Grpc.PairingProgressUpdateMessage.Parser, new[]{ "ProgressPercentage", "CurrentState" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingUpdateMessage), global::Obsavio.Grpc.PairingUpdateMessage.Parser, new[]{ "BluetoothDeviceStatusChanged", "PairingKeyNameFound", "PairingCompleted", "PairingFailed", "PairingProgressUpdate" }, new[]{ "ResponseType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obsavio.Grpc.PairingDeviceUpdateMessage), global::Obsavio.Grpc.PairingDeviceUpdateMessage.Parser, new[]{ "Device" }, null, null, null, null),
          }));
    }
  }
}

#endregion Designer generated code
