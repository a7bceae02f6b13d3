/*
 * Prints raw bytes through the Windows print spooler, on Windows only. The printer is looked up by
 * the name stored in its address. The bytes are copied into unmanaged memory and written as one
 * RAW document that holds one page. Nested finally blocks undo each step in reverse order: end
 * page, end document, free memory, close printer. This order holds even when a step in between
 * throws. Failures throw InvalidOperationException without the Win32 error code. The returned Task
 * is already complete.
 */
using System.Runtime.InteropServices;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Yazdirma;

public class WindowsYaziciAktarici : IYaziciAktarici
{
    /// <summary>
    /// The RAW datatype makes the spooler pass the bytes to the device unchanged, without driver
    /// rendering.
    /// </summary>
    private const string HamVeriTipi = "RAW";
    private const string BelgeAdi = "MELLANEX Fis";
    /// <summary>
    /// Level 1 tells StartDocPrinter to read a DOC_INFO_1 structure, whose layout BelgeBilgisi
    /// follows.
    /// </summary>
    private const int BelgeSeviyesi = 1;

    public YaziciTip Tip => YaziciTip.Windows;

    public Task GonderAsync(Yazici yazici, byte[] veri, CancellationToken cancellationToken = default)
    {
        if (!OperatingSystem.IsWindows()) throw new PlatformNotSupportedException("Windows yazici aktarimi yalnizca Windows uzerinde calisir.");
        cancellationToken.ThrowIfCancellationRequested();
        HamVeriYaz(yazici.Adres, veri);
        return Task.CompletedTask;
    }

    private static void HamVeriYaz(string yaziciAdi, byte[] veri)
    {
        // If opening fails, nothing has been allocated or opened yet, so throwing here needs no
        // cleanup.
        if (!OpenPrinter(yaziciAdi, out var yaziciTutamaci, nint.Zero)) throw new InvalidOperationException("Windows yazicisi acilamadi.");
        // WritePrinter takes a pointer, so the managed array is copied into a native buffer that
        // is freed in the finally block.
        var arabellek = Marshal.AllocHGlobal(veri.Length);
        try
        {
            Marshal.Copy(veri, 0, arabellek, veri.Length);
            BelgeyiGonder(yaziciTutamaci, arabellek, veri.Length);
        }
        finally
        {
            Marshal.FreeHGlobal(arabellek);
            ClosePrinter(yaziciTutamaci);
        }
    }

    private static void BelgeyiGonder(nint yaziciTutamaci, nint arabellek, int uzunluk)
    {
        var belge = new BelgeBilgisi { BelgeAdi = BelgeAdi, VeriTipi = HamVeriTipi };
        // StartDocPrinter is checked before its try block, so EndDocPrinter runs only for a
        // document that actually started.
        if (!StartDocPrinter(yaziciTutamaci, BelgeSeviyesi, belge)) throw new InvalidOperationException("Yazici belgesi baslatilamadi.");
        try
        {
            if (!StartPagePrinter(yaziciTutamaci)) throw new InvalidOperationException("Yazici belgesi baslatilamadi.");
            try
            {
                // A short write counts as failure. The exception still passes through
                // EndPagePrinter and EndDocPrinter on its way out.
                if (!WritePrinter(yaziciTutamaci, arabellek, uzunluk, out var yazilan) || yazilan != uzunluk)
                    throw new InvalidOperationException("Yaziciya veri yazilamadi.");
            }
            finally
            {
                EndPagePrinter(yaziciTutamaci);
            }
        }
        finally
        {
            EndDocPrinter(yaziciTutamaci);
        }
    }

    [DllImport("winspool.drv", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool OpenPrinter(string pPrinterName, out nint phPrinter, nint pDefault);

    [DllImport("winspool.drv", SetLastError = true)]
    private static extern bool ClosePrinter(nint hPrinter);

    [DllImport("winspool.drv", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool StartDocPrinter(nint hPrinter, int level, [In] BelgeBilgisi di);

    [DllImport("winspool.drv", SetLastError = true)]
    private static extern bool EndDocPrinter(nint hPrinter);

    [DllImport("winspool.drv", SetLastError = true)]
    private static extern bool StartPagePrinter(nint hPrinter);

    [DllImport("winspool.drv", SetLastError = true)]
    private static extern bool EndPagePrinter(nint hPrinter);

    [DllImport("winspool.drv", SetLastError = true)]
    private static extern bool WritePrinter(nint hPrinter, nint pBytes, int dwCount, out int dwWritten);

    /// <summary>
    /// Declared as a class so it marshals by reference as the pointer that StartDocPrinter expects.
    /// The field order matches DOC_INFO_1: document name, output file, datatype. Leaving
    /// CiktiDosyasi null sends output to the printer instead of a file.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private class BelgeBilgisi
    {
        [MarshalAs(UnmanagedType.LPWStr)] public string BelgeAdi = string.Empty;
        [MarshalAs(UnmanagedType.LPWStr)] public string? CiktiDosyasi;
        [MarshalAs(UnmanagedType.LPWStr)] public string VeriTipi = HamVeriTipi;
    }
}
