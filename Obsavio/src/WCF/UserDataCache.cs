/*
 * Caches user lookups made over gRPC in two dictionaries, one keyed by e-mail and one by user ID.
 * A lookup by e-mail fills both maps, so a later lookup by that ID can answer from memory. A
 * lookup by ID makes an entry holding only the ID and fills just the field that was asked for.
 * Nothing is ever evicted, and the dictionaries are used without locks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsavio.Data;

namespace Obsavio.WCF
{
    /// <summary>
    /// Caches vault user data (names, IDs and e-mails) fetched from the API service.
    /// </summary>
    internal class UserDataCache : IUserDataService
    {
        /// <summary>
        /// Maps an e-mail to the owner record returned by the API; once an entry exists it is never
        /// fetched again.
        /// </summary>
        private readonly Dictionary<VaultEmail, KeyOwner> emailLookup;
        /// <summary>
        /// Maps a user ID to partly known data; an entry can exist with only UserId set.
        /// </summary>
        private readonly Dictionary<UserID, VaultUserData> idLookup;

        public UserDataCache()
        {
            this.emailLookup = new Dictionary<VaultEmail, KeyOwner>();
            this.idLookup = new Dictionary<UserID, VaultUserData>();
        }

        /// <summary>
        /// Resolves the e-mail to an ID, then looks up the name. GetUserId copies the name into any
        /// new ID entry it creates, so the second step then needs no remote call.
        /// </summary>
        public async Task<String> GetVaultUserName(VaultEmail email)
        {
            var vaultId = await GetUserId(email);
            return await GetVaultUserNameAlt(vaultId.UserId);
        }
        
        public async Task<String> GetVaultUserNameAlt(UserID userId)
        {
            // A channel is opened on every call, even when the answer is cached, and is disposed
            // when the method returns.
            using var client = Grpc.ObsavioGrpcClientFactory.GetChannel();
            if (!this.idLookup.ContainsKey(userId))
            {
                this.idLookup[userId] = new VaultUserData
                {
                    UserId = userId
                };
            }

            if (this.idLookup[userId].Username == null)
            {
                // value is the very object stored in the map, so setting its Username updates the
                // cache.
                var value = this.idLookup[userId];
                var response = await new Grpc.Api.ApiClient(client).GetVaultUserNameAltAsync(new Grpc.GetVaultUserNameAltRequestMessage
                {
                    UserId = userId.ToString()
                });

                value.Username = response.UserName;
            }

            return this.idLookup[userId].Username;
        }

        /// <summary>
        /// On a miss, the API result is stored before the ID map is checked; a cached entry is
        /// reused without asking the API again.
        /// </summary>
        public async Task<KeyOwner> GetUserId(VaultEmail email)
        {
            using var client = Grpc.ObsavioGrpcClientFactory.GetChannel();
            if (!this.emailLookup.ContainsKey(email))
            {
                var response = await new Grpc.Api.ApiClient(client).GetUserIdAsync(new Grpc.GetUserIdRequestMessage
                {
                    Email = email.ToString()
                });

                this.emailLookup[email] = new KeyOwner(response.UserId, response.Email, response.Name);
            }

            // Seeds the ID map with the ID, e-mail and name just learned, but only when that ID
            // has no entry yet; an existing entry keeps its current fields.
            if (!this.idLookup.ContainsKey(this.emailLookup[email].UserId))
            {
                this.idLookup[this.emailLookup[email].UserId] = new VaultUserData
                {
                    UserId = this.emailLookup[email].UserId,
                    VaultEmail = email,
                    Username = this.emailLookup[email].Name
                };
            }

            return this.emailLookup[email];
        }

        public async Task<IPC.ApiResponse<VaultEmail>> GetVaultEmail(UserID userId)
        {
            using var client = Grpc.ObsavioGrpcClientFactory.GetChannel();
            if (!this.idLookup.ContainsKey(userId))
            {
                this.idLookup[userId] = new VaultUserData
                {
                    UserId = userId
                };
            }

            // The ?. makes a missing e-mail and an e-mail whose text is null both count as
            // unknown, and either one triggers a fetch.
            if (this.idLookup[userId].VaultEmail?.ToString() == null)
            {
                var response = await new Grpc.Api.ApiClient(client).GetVaultEmailAsync(new Grpc.GetVaultEmailRequestMessage
                {
                    UserId = userId.ToString()
                });

                // Only status 0 is cached. Any other status still returns the API's e-mail with
                // that code but leaves the entry unfilled, so the next call asks again.
                if (response.Status == 0)
                {
                    this.idLookup[userId].VaultEmail = (VaultEmail)response.VaultEmail;
                }

                // The numeric status is cast straight to ApiStatusCode, so the two sides' code
                // values must line up.
                return new IPC.ApiResponse<VaultEmail>((IPC.ApiStatusCode)response.Status, (VaultEmail)response.VaultEmail);
            }
            else
            {
                // A cached e-mail is always reported with NoError, whatever status the call that
                // first filled it returned.
                return new IPC.ApiResponse<VaultEmail>(IPC.ApiStatusCode.NoError, this.idLookup[userId].VaultEmail);
            }
        }
        

        /// <summary>
        /// Mutable record filled piece by piece; any field can be null until its lookup has run.
        /// </summary>
        private class VaultUserData
        {

            public VaultEmail VaultEmail { get; set; }

            public UserID UserId { get; set; }

            public string Username { get; set; }
        }
    }
}
