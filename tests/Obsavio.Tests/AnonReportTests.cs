/*
 * Sends reports through AnonReportSender to two local ReportServer instances, a primary and a
 * fallback, and then checks what each one received. xUnit builds a new instance of this class for
 * every test, so each test gets its own two servers on fresh ports, and the constructor points
 * both environment variables at them. Dispose clears the variables and stops both servers. The
 * tests cover the fields of an exception report, the extra reports for each loader exception, the
 * switch to the fallback when the primary can't be reached, and a false result without a fallback
 * when the primary answers with an error status.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Obsavio.CloudClient;
using Obsavio.Stubs;
using Xunit;

namespace Obsavio.Tests;

/// <summary>
/// Reports through AnonReportSender to the report server stand-in, pointed at by the sender's
/// settings (environment variables, so these tests run one at a time).
/// </summary>
public class AnonReportTests : IDisposable
{
    /// <summary>
    /// Each server gets its own port from FreePort, so the primary and the fallback never share
    /// one.
    /// </summary>
    private readonly ReportServer primary = new(FreePort());
    private readonly ReportServer fallback = new(FreePort());

    public AnonReportTests()
    {
        Environment.SetEnvironmentVariable("OBSAVIO_REPORTS_PRIMARY", primary.Url);
        Environment.SetEnvironmentVariable("OBSAVIO_REPORTS_FALLBACK", fallback.Url);
    }

    public void Dispose()
    {
        // Setting a variable to null removes it, so code that runs later in the same process sees
        // neither URL.
        Environment.SetEnvironmentVariable("OBSAVIO_REPORTS_PRIMARY", null);
        Environment.SetEnvironmentVariable("OBSAVIO_REPORTS_FALLBACK", null);
        primary.Dispose();
        fallback.Dispose();
    }

    /// <summary>
    /// Binding to port 0 on loopback lets the OS pick an unused port. The listener is stopped at
    /// once, so the port is released either for a ReportServer to bind or, in the fallback test, to
    /// be left with nothing listening on it.
    /// </summary>
    internal static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public async Task ExceptionReportArrivesWithItsOwnAndTheCommonFields()
    {
        Exception thrown;
        // Throwing and catching gives the exception a real stack trace. The inner
        // ArgumentException is what puts the "Inner Exception (depth = 1)" section into
        // stackTrace.
        try { throw new InvalidOperationException("outer", new ArgumentException("inner")); }
        catch (Exception e) { thrown = e; }

        // The tag, depth, parent and fatal arguments come back as the report fields of the same
        // names, as the tuple assertion below shows field by field.
        Assert.True(await new AnonReportSender().SendExceptionReport(thrown, "tag1", 2, 99, false));

        var report = Assert.Single(primary.Received);
        Assert.Equal("System.InvalidOperationException", (string)report["type"]);
        Assert.Equal(("outer", "tag1", 2, 99, false), ((string)report["message"], (string)report["tag"], (int)report["depth"], (int)report["parent"], (bool)report["fatal"]));
        // The report carries the hash code of the very exception object that was passed in.
        Assert.Equal(thrown.GetHashCode(), (int)report["hashcode"]);
        Assert.Contains("Inner Exception (depth = 1)", (string)report["stackTrace"]);
        Assert.Equal(("windows", Utilities.Helper.GetUniqueMachineId(), Utilities.Helper.GetVersion().ToString(), AppDomain.CurrentDomain.FriendlyName),
            ((string)report["platform"], (string)report["machineId"], (string)report["appVersion"], (string)report["exe"]));
        Assert.False(report.ContainsKey("missingType"));
        Assert.Empty(fallback.Received);
    }

    [Fact]
    public async Task TypeLoadFailureSendsAReportPerLoaderException()
    {
        var rtle = new ReflectionTypeLoadException(new Type[0], new Exception[] { new TypeLoadException("a"), new FileNotFoundException("b") });

        Assert.True(await new AnonReportSender().SendExceptionReport(rtle, "reflection"));

        // Three reports in all: one for the ReflectionTypeLoadException itself and one for each of
        // its two loader exceptions, which are tagged rtleInner. The types are sorted before the
        // comparison, so the order in which they are sent does not matter.
        Assert.Equal(3, primary.Received.Count);
        Assert.Equal(new[] { "System.IO.FileNotFoundException", "System.TypeLoadException" },
            primary.Received.Where(r => (string)r["tag"] == "rtleInner").Select(r => (string)r["type"]).Order());
    }

    [Fact]
    public async Task UnreachablePrimarySendsToTheFallback()
    {
        // The freshly released port has no listener, so the connection to the primary fails and
        // the sender turns to the fallback, which still points at its running server.
        Environment.SetEnvironmentVariable("OBSAVIO_REPORTS_PRIMARY", $"http://127.0.0.1:{FreePort()}/");

        Assert.True(await new AnonReportSender().SendReportData(new UACReport { ServiceName = "ObsavioService" }));

        Assert.Equal("ObsavioService", (string)Assert.Single(fallback.Received)["serviceName"]);
    }

    [Fact]
    public async Task NonSuccessAnswerIsFalseWithoutTryingTheFallback()
    {
        // The primary answers with status 500. The send counts as failed and, unlike a connection
        // failure, does not fall through to the fallback.
        primary.Answer = HttpStatusCode.InternalServerError;

        Assert.False(await new AnonReportSender().SendReportData(new DTUReport { BluetoothOpResult = 3 }));

        Assert.Single(primary.Received);
        Assert.Empty(fallback.Received);
    }
}
