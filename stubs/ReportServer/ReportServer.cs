// Stand-in for the cloud's anonymous report server: a small HTTP server on this machine that
// accepts POST /send with a JSON body, keeps what it received and answers with its status code
// (200 unless told otherwise). AnonReportSender reaches it when OBSAVIO_REPORTS_PRIMARY or
// OBSAVIO_REPORTS_FALLBACK points at it.
using System.Collections.Concurrent;
using System.Net;
using System.Text.Json.Nodes;

namespace Obsavio.Stubs;

public sealed class ReportServer : IDisposable
{
    private readonly HttpListener listener = new();

    public ReportServer(int port)
    {
        Url = $"http://127.0.0.1:{port}/";
        listener.Prefixes.Add(Url);
        listener.Start();
        _ = Task.Run(Serve);
    }

    /// <summary>The base address to give the sender; reports arrive at Url + "send".</summary>
    public string Url { get; }

    /// <summary>The status code answered to every report.</summary>
    public HttpStatusCode Answer { get; set; } = HttpStatusCode.OK;

    public ConcurrentQueue<JsonObject> Received { get; } = new();

    public event Action<JsonObject> OnReport;

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or InvalidOperationException) { return; }

            var response = context.Response;
            if (context.Request.HttpMethod != "POST" || context.Request.Url?.AbsolutePath != "/send")
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
            }
            else
            {
                using var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding);
                if (JsonNode.Parse(await reader.ReadToEndAsync()) is JsonObject report)
                {
                    Received.Enqueue(report);
                    OnReport?.Invoke(report);
                    response.StatusCode = (int)Answer;
                }
                else
                {
                    response.StatusCode = (int)HttpStatusCode.BadRequest;
                }
            }
            response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }

    /// <summary>Runs the server until Ctrl+C; prints each report as it arrives.</summary>
    public static void Main(string[] args)
    {
        var port = args.Length > 0 ? int.Parse(args[0]) : 8051;
        using var server = new ReportServer(port);
        server.OnReport += report => Console.WriteLine(report.ToJsonString());
        Console.WriteLine($"Report server listening on {server.Url} (POST /send)");
        var stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
        stop.Wait();
    }
}
