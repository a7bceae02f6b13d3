/*
 * Sends raw bytes to a serial-port printer on Windows only. It opens the port named by the
 * printer's address and reads the port's current settings. It then overwrites the speed with the
 * printer's Port value and sets 8 data bits, no parity and one stop bit. Finally it writes the
 * whole buffer in one blocking call. The returned Task is already complete, so all work happens
 * before the caller's await. Each Win32 failure becomes an IOException that wraps the last Win32
 * error code.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Yazdirma;

public class ComYaziciAktarici : IYaziciAktarici
{
    /// <summary>
    /// These are the Win32 values GENERIC_WRITE and OPEN_EXISTING, plus the DCB flag bits for
    /// binary mode, DTR_CONTROL_ENABLE and RTS_CONTROL_ENABLE. The last three are NOPARITY and
    /// ONESTOPBIT.
    /// </summary>
    private const uint GenelYazmaErisimi = 0x40000000;
    private const uint MevcutCihaziAc = 3;
    private const uint IkiliAktarim = 0x1;
    private const uint DtrEtkin = 0x10;
    private const uint RtsEtkin = 0x1000;
    private const byte SekizVeriBiti = 8;
    private const byte PariteYok = 0;
    private const byte TekDurmaBiti = 0;

    public YaziciTip Tip => YaziciTip.Com;

    public Task GonderAsync(Yazici yazici, byte[] veri, CancellationToken cancellationToken = default)
    {
        if (!OperatingSystem.IsWindows())
            throw new PlatformNotSupportedException("COM yazici aktarimi yalnizca Windows uzerinde calisir.");

        cancellationToken.ThrowIfCancellationRequested();
        // A share mode of 0 opens the port exclusively, so the open fails while another handle
        // holds it. OPEN_EXISTING fails if no such port exists. The using statement closes the
        // handle even when a later step throws.
        using var tutamac = CreateFile(PortYolu(yazici.Adres), GenelYazmaErisimi, 0, nint.Zero, MevcutCihaziAc, 0, nint.Zero);
        // HataFirlat always throws, so execution never reaches configuration with an invalid
        // handle.
        if (tutamac.IsInvalid) HataFirlat("COM portu acilamadi.");

        Yapilandir(tutamac, yazici.Port);
        // A short write counts as failure, just like a false return.
        if (!WriteFile(tutamac, veri, veri.Length, out var yazilan, nint.Zero) || yazilan != veri.Length)
            HataFirlat("Yaziciya veri yazilamadi.");

        return Task.CompletedTask;
    }

    /// <summary>
    /// Drops the first three characters of the address and adds the device prefix, so "COM12"
    /// becomes "\\.\COM12". The address is not trimmed, and one shorter than three characters
    /// throws.
    /// </summary>
    private static string PortYolu(string adres) => @"\\.\COM" + adres[3..];

    private static void Yapilandir(SafeFileHandle tutamac, int baudHizi)
    {
        // GetCommState needs the structure's own byte size in its first field before it is called.
        var ayar = new SeriPortAyari { Uzunluk = (uint)Marshal.SizeOf<SeriPortAyari>() };
        if (!GetCommState(tutamac, ref ayar))
            HataFirlat("COM portu ayarlari okunamadi.");

        ayar.BaudHizi = (uint)baudHizi;
        // Replaces the whole flag word, so bits not listed here (such as parity checking and
        // handshaking) end up cleared rather than kept from the port's previous state.
        ayar.Bayraklar = IkiliAktarim | DtrEtkin | RtsEtkin;
        ayar.VeriBiti = SekizVeriBiti;
        ayar.Parite = PariteYok;
        ayar.DurmaBiti = TekDurmaBiti;

        if (!SetCommState(tutamac, ref ayar))
            HataFirlat("COM portu ayarlanamadi.");
    }

    /// <summary>
    /// The error code must be read right after the failing call, because SetLastError = true keeps
    /// it only until the next interop call.
    /// </summary>
    private static void HataFirlat(string mesaj)
        => throw new IOException(mesaj, new Win32Exception(Marshal.GetLastWin32Error()));

    [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern SafeFileHandle CreateFile(
        string dosyaAdi,
        uint erisim,
        uint paylasim,
        nint guvenlik,
        uint olusturma,
        uint nitelikler,
        nint sablon);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool GetCommState(SafeFileHandle tutamac, ref SeriPortAyari ayar);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool SetCommState(SafeFileHandle tutamac, ref SeriPortAyari ayar);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool WriteFile(
        SafeFileHandle tutamac,
        byte[] arabellek,
        int uzunluk,
        out int yazilan,
        nint ustUsteBindirme);

    /// <summary>
    /// Mirrors the Win32 DCB layout field by field. Bayraklar stands in for the packed bitfield
    /// word, so field order and sizes must not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SeriPortAyari
    {
        public uint Uzunluk;
        public uint BaudHizi;
        public uint Bayraklar;
        public ushort Ayrilmis;
        public ushort XonSiniri;
        public ushort XoffSiniri;
        public byte VeriBiti;
        public byte Parite;
        public byte DurmaBiti;
        public sbyte XonKarakteri;
        public sbyte XoffKarakteri;
        public sbyte HataKarakteri;
        public sbyte DosyaSonuKarakteri;
        public sbyte OlayKarakteri;
        public ushort AyrilmisIki;
    }
}
