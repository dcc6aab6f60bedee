// Part of the Obsavio service stand-in (see ObsavioServiceStub.cs): the plumbing that relays what
// the stand-in is told to the clients subscribed to a stream, and asks the clients of a
// bidirectional stream and collects their answers.
using System.Collections.Concurrent;
using System.Threading.Channels;
using Grpc.Core;

namespace Obsavio.Stubs;

/// <summary>The subscribers of one server stream: every message published goes to each of them.</summary>
public sealed class Broadcast<T>
{
    private readonly ConcurrentDictionary<Channel<T>, bool> subscribers = new();
    private readonly Func<IEnumerable<T>> initial;
    private TaskCompletionSource subscribed = new(TaskCreationOptions.RunContinuationsAsynchronously);

    /// <param name="initial">Messages each new subscriber gets first (the current state).</param>
    public Broadcast(Func<IEnumerable<T>> initial = null) { this.initial = initial; }

    /// <summary>How many subscriptions were ever made.</summary>
    public int SubscriptionCount;

    public int Subscribers => subscribers.Count;

    /// <summary>Completes once a subscriber is there.</summary>
    public Task WhenSubscribed() => Subscribers > 0 ? Task.CompletedTask : subscribed.Task;

    public void Publish(T message)
    {
        foreach (var channel in subscribers.Keys) { channel.Writer.TryWrite(message); }
    }

    internal async Task Serve(IServerStreamWriter<T> stream, ServerCallContext context)
    {
        var channel = Channel.CreateUnbounded<T>();
        foreach (var message in initial?.Invoke() ?? Enumerable.Empty<T>()) { channel.Writer.TryWrite(message); }
        subscribers[channel] = true;
        Interlocked.Increment(ref SubscriptionCount);
        Interlocked.Exchange(ref subscribed, new(TaskCreationOptions.RunContinuationsAsynchronously)).TrySetResult();
        try
        {
            await foreach (var message in channel.Reader.ReadAllAsync(context.CancellationToken))
            {
                await stream.WriteAsync(message);
            }
        }
        catch (OperationCanceledException) { }
        finally { subscribers.TryRemove(channel, out _); }
    }
}

/// <summary>
/// One bidirectional stream on which the service asks the client (the tray app) a question and the
/// client writes its answer back; every answer is recorded.
/// </summary>
public sealed class Questions<TQuestion, TAnswer>
{
    private readonly Broadcast<TQuestion> questions = new();
    private readonly ConcurrentQueue<TaskCompletionSource<TAnswer>> pending = new();

    public ConcurrentQueue<TAnswer> Answers { get; } = new();

    public Broadcast<TQuestion> Stream => questions;

    /// <summary>Waits for a client, sends it the question and returns its answer.</summary>
    public async Task<TAnswer> Ask(TQuestion question, TimeSpan? timeout = null)
    {
        await questions.WhenSubscribed().WaitAsync(timeout ?? TimeSpan.FromSeconds(10));
        var answer = new TaskCompletionSource<TAnswer>(TaskCreationOptions.RunContinuationsAsynchronously);
        pending.Enqueue(answer);
        questions.Publish(question);
        return await answer.Task.WaitAsync(timeout ?? TimeSpan.FromSeconds(10));
    }

    internal async Task Serve(IAsyncStreamReader<TAnswer> answers, IServerStreamWriter<TQuestion> stream, ServerCallContext context)
    {
        var reading = Task.Run(async () =>
        {
            try
            {
                while (await answers.MoveNext(context.CancellationToken))
                {
                    Answers.Enqueue(answers.Current);
                    if (pending.TryDequeue(out var waiting)) { waiting.TrySetResult(answers.Current); }
                }
            }
            catch (Exception e) when (e is OperationCanceledException or IOException or RpcException) { }
        });
        await questions.Serve(stream, context);
        await reading;
    }
}
