/*
 * Sends raw bytes to a parallel-port printer on Windows only. It opens the device named by the
 * printer's address for exclusive writing and writes the whole buffer in one blocking call, with
 * no port configuration. The returned Task is already complete. A failed open or a short write
 * throws an IOException that wraps the last Win32 error.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Yazdirma;

public class LptYaziciAktarici : IYaziciAktarici
{
    public YaziciTip Tip => YaziciTip.Lpt;

    public Task GonderAsync(Yazici yazici, byte[] veri, CancellationToken cancellationToken = default)
    {
        if (!OperatingSystem.IsWindows())
            throw new PlatformNotSupportedException("LPT yazici aktarimi yalnizca Windows uzerinde calisir.");

        cancellationToken.ThrowIfCancellationRequested();
        using var tutamac = CreateFile(PortYolu(yazici.Adres), GenelYazmaErisimi, 0, nint.Zero, MevcutCihaziAc, 0, nint.Zero);
        if (tutamac.IsInvalid) HataFirlat("LPT portu acilamadi.");
        // A write that returns true but transfers fewer bytes than requested is still a failure.
        if (!WriteFile(tutamac, veri, veri.Length, out var yazilan, nint.Zero) || yazilan != veri.Length)
            HataFirlat("Yaziciya veri yazilamadi.");
        return Task.CompletedTask;
    }

    /// <summary>
    /// The address is trimmed before its first three characters are dropped, so " LPT2 " becomes
    /// "\\.\LPT2".
    /// </summary>
    private static string PortYolu(string adres) => @"\\.\LPT" + adres.Trim()[3..];

    private static void HataFirlat(string mesaj) => throw new IOException(mesaj, new Win32Exception(Marshal.GetLastWin32Error()));

    /// <summary>
    /// These are the Win32 values GENERIC_WRITE and OPEN_EXISTING.
    /// </summary>
    private const uint GenelYazmaErisimi = 0x40000000;
    private const uint MevcutCihaziAc = 3;

    [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern SafeFileHandle CreateFile(string dosyaAdi, uint erisim, uint paylasim, nint guvenlik, uint olusturma, uint nitelikler, nint sablon);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool WriteFile(SafeFileHandle tutamac, byte[] arabellek, int uzunluk, out int yazilan, nint ustUsteBindirme);
}
