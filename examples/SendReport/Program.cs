// Sends one anonymous exception report through AnonReportSender. Point it at a report server with
// OBSAVIO_REPORTS_PRIMARY (and OBSAVIO_REPORTS_FALLBACK), e.g. the stand-in in stubs/ReportServer.
using Obsavio.CloudClient;

Exception error;
try { throw new InvalidOperationException("example report"); }
catch (Exception e) { error = e; }

var sent = await new AnonReportSender().SendExceptionReport(error, "example", fatal: false);
Console.WriteLine(sent ? "Report sent." : "Report not accepted.");
