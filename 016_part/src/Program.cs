/*
 * Bridges a native caller-ID library to standard output as tab-separated lines. Main points DLL
 * lookup at the program folder, registers two callbacks, prints READY, then blocks until stdin
 * closes before unregistering. Caller-ID events print CID lines, and signal events print SIG lines
 * only when the connection state changes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

internal static class Program
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    private delegate void CallerIdDelegate(string deviceSerial, string line, string phoneNumber, string dateTime, string other);

    //   deviceModel NULL/bos ise cihaz baglantisi koptu demektir (baglanti algisi bunu kullanir)
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    private delegate void SignalDelegate(string deviceModel, string deviceSerial, int s1, int s2, int s3, int s4);

    [DllImport("cid.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern void SetEvents(CallerIdDelegate a, SignalDelegate b);

    [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool SetDllDirectory(string path);

    /// <summary>
    /// Static fields keep the delegates reachable, so they are not garbage-collected while native
    /// code holds them.
    /// </summary>
    private static CallerIdDelegate _caller;
    private static SignalDelegate _signal;
    /// <summary>
    /// Starts false, so signals with an empty model print nothing until a device first appears.
    /// </summary>
    private static bool _bagli;
    private static readonly object _kilit = new object();

    private static void Yaz(string satir)
    {
        // The lock keeps concurrent callers from interleaving their lines.
        lock (_kilit)
        {
            Console.Out.WriteLine(satir);
            Console.Out.Flush();
        }
    }

    private static void Main()
    {
        string dizin = AppContext.BaseDirectory;
        // This runs before the first call into cid.dll, which loads that library from this folder.
        SetDllDirectory(dizin);
        Directory.SetCurrentDirectory(dizin);

        _caller = (deviceSerial, line, phoneNumber, dateTime, other) =>
        {
            if (string.IsNullOrWhiteSpace(phoneNumber)) return;
            Yaz("CID\t" + phoneNumber + "\t" + dateTime + "\t" + line + "\t" + deviceSerial);
        };
        _signal = (deviceModel, deviceSerial, s1, s2, s3, s4) =>
        {
            bool yeni = !string.IsNullOrEmpty(deviceModel);
            // For example, a non-empty model while already connected returns here, and a later
            // empty model prints "SIG\t0\t\t".
            if (yeni == _bagli) return;
            _bagli = yeni;
            Yaz(yeni ? "SIG\t1\t" + deviceModel + "\t" + deviceSerial : "SIG\t0\t\t");
        };

        // If loading the DLL or entry point fails, the program prints ERR and exits without READY.
        try { SetEvents(_caller, _signal); }
        catch (Exception e) { Yaz("ERR\t" + e.Message); return; }

        Yaz("READY");

        try
        {
            // stdin kapanana kadar bekle (kullanici / surecti kapatinca biter)
            while (Console.In.ReadLine() != null) { }
        }
        catch { }

        // Callbacks are cleared before exit so native code stops invoking them.
        try { SetEvents(null, null); } catch { }
    }
}
