using CredentialProvider.Interop;

namespace Obsavio.CredentialProvider
{
    /// <summary>
    /// The state of one account's tile: its fields, where the submit button sits and the message
    /// text. Each change is kept here, and sent to the logon UI when the tile has an events sink.
    /// </summary>
    internal class CredentialProviderUiManager
    {
        public CredentialProviderFieldCollection Fields { get; }

        public CredentialProviderTile Tile { get; }

        /// <summary>Submit button field ID to the field it is placed next to.</summary>
        public Dictionary<uint, uint> SubmitButtonAdjacency { get; } = new();

        public CredentialProviderUiManager(WindowsUser user, CredentialProviderDescriptors descriptors)
        {
            Fields = new CredentialProviderFieldCollection();
            foreach (FieldId id in Enum.GetValues(typeof(FieldId)))
            {
                Fields[id] = new CredentialProviderField
                {
                    Descriptor = descriptors[id],
                    State = _CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_DISPLAY_IN_SELECTED_TILE,
                    InteractiveState = _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE.CPFIS_NONE
                };
            }

            // The password layout: image and name on both tiles, the password box focused with the
            // submit button beside it, no message.
            Fields[FieldId.TileImage].State = _CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_DISPLAY_IN_BOTH;
            Fields[FieldId.IconLabel].State = _CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_DISPLAY_IN_BOTH;
            Fields[FieldId.IconLabel].Value = user.FullyQualifiedName;
            Fields[FieldId.Username].Value = user.FullyQualifiedName;
            Fields[FieldId.Password].InteractiveState = _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE.CPFIS_FOCUSED;
            Fields[FieldId.Message].State = _CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_HIDDEN;
            SubmitButtonAdjacency[(uint)FieldId.SubmitButton] = (uint)FieldId.Password;

            Tile = new CredentialProviderTile(this, user);
        }

        public void SetFieldState(FieldId id, _CREDENTIAL_PROVIDER_FIELD_STATE state)
        {
            Fields[id].State = state;
            Tile.Events?.SetFieldState(Tile, (uint)id, state);
        }

        public void SetFieldInteractiveState(FieldId id, _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE state)
        {
            Fields[id].InteractiveState = state;
            Tile.Events?.SetFieldInteractiveState(Tile, (uint)id, state);
        }

        public void SetFieldSubmitButton(FieldId button, FieldId adjacentTo)
        {
            SubmitButtonAdjacency[(uint)button] = (uint)adjacentTo;
            Tile.Events?.SetFieldSubmitButton(Tile, (uint)button, (uint)adjacentTo);
        }

        public void SetMessage(string message)
        {
            Fields[FieldId.Message].Value = message;
            Tile.Events?.SetFieldString(Tile, (uint)FieldId.Message, message);
        }
    }
}
