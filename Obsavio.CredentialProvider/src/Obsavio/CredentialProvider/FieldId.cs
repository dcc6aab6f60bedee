/*
 * Names the tile's fields. Their values run from 0 (TileImage) to 5 (Message) in declaration
 * order, so inserting or reordering members shifts every later number.
 */
using CredentialProvider.Interop;
using System.Collections.Concurrent;
using System.Security;
using static CredentialProvider.Interop._CREDENTIAL_PROVIDER_FIELD_STATE;
using static CredentialProvider.Interop._CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE;
using Obsavio.Utilities;
using Obsavio.WCF;
using Obsavio.SystemInfo;
using System.Security.Cryptography;
using System.ServiceModel;

namespace Obsavio.CredentialProvider {
    public enum FieldId {
        TileImage,
        IconLabel,
        Username,
        Password,
        SubmitButton,
        Message
    }
}
