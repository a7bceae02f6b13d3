// Entry point of the stand-in servers; the app itself is built in Sunucu.Olustur so tests can start it in-process.
DisSunucular.Sunucu.Olustur(args).Run();

// Declared internal on purpose: the .NET 10 web SDK otherwise makes the top-level Program public, which would clash
// with the API's public Program in a test project that references both.
internal partial class Program { }
