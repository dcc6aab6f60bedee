/*
 * Runs HTTP-based gRPC over a local named pipe instead of TCP. CreateHandler builds a
 * SocketsHttpHandler whose ConnectCallback opens a new pipe on this machine for every connection
 * the handler needs, whatever host and port the request named.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace Obsavio.Grpc;

    class NamedPipesConnectionFactory
    {
        private readonly string _pipeName;
        private readonly TokenImpersonationLevel? _impersonationLevel;

        public NamedPipesConnectionFactory(string pipeName, TokenImpersonationLevel? impersonationLevel = null)
        {
            _pipeName = pipeName;
            _impersonationLevel = impersonationLevel;
        }

        /// <summary>
        /// The connection context is ignored. Each call opens a client stream to the named pipe on
        /// the local machine, using Anonymous impersonation when no level was given.
        /// </summary>
        public async ValueTask<Stream> ConnectAsync(SocketsHttpConnectionContext _,
            CancellationToken cancellationToken = default)
        {
            var clientStream = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut, PipeOptions.WriteThrough | PipeOptions.Asynchronous, this._impersonationLevel.GetValueOrDefault(TokenImpersonationLevel.Anonymous));
            try
            {
                await clientStream.ConnectAsync(cancellationToken).ConfigureAwait(false);
                return clientStream;
            }
            catch
            {
                // If connecting fails or is cancelled, the stream is disposed before rethrowing,
                // so no pipe handle is left behind. On success the handler owns the stream.
                clientStream.Dispose();
                throw;
            }
        }
        
        public static SocketsHttpHandler CreateHandler(string pipeName, TokenImpersonationLevel? impersonationLevel = null)
        {
            return new ()
            {
                KeepAlivePingPolicy = HttpKeepAlivePingPolicy.Always,
                ConnectCallback = new NamedPipesConnectionFactory(pipeName, impersonationLevel).ConnectAsync
            };
        }
    }
