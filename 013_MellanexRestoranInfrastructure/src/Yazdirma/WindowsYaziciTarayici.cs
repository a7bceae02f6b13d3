/*
 * Lists the printing targets a user can choose from. Off Windows it returns an empty result. On
 * Windows it fills three lists. Spooler printer names come from EnumPrinters. COM port names come
 * from the DOS device names reported by QueryDosDevice. LPT names are a fixed list. Each scan
 * catches its own exceptions, logs a warning and returns an empty list, so a failure in one scan
 * leaves the other lists intact.
 */
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;

namespace Mellanex.Restoran.Infrastructure.Yazdirma;

public class WindowsYaziciTarayici : IYaziciTarayici
{
    /// <summary>
    /// OR-ed together these give 6, which asks for both local printers and network printer
    /// connections.
    /// </summary>
    private const int PRINTER_ENUM_LOCAL = 2;
    private const int PRINTER_ENUM_CONNECTIONS = 4;
    private readonly ILogger<WindowsYaziciTarayici> _logger;

    public WindowsYaziciTarayici(ILogger<WindowsYaziciTarayici> logger)
    {
        _logger = logger;
    }

    public YaziciTaramaSonucu Tara()
    {
        if (!OperatingSystem.IsWindows())
            return new YaziciTaramaSonucu();

        return new YaziciTaramaSonucu
        {
            WindowsYazicilari = WindowsYazicilariniOku(),
            ComPortlari = SeriPortlariniOku(),
            LptPortlari = ["LPT1", "LPT2", "LPT3"]
        };
    }

    private IReadOnlyList<string> WindowsYazicilariniOku()
    {
        try
        {
            // The first call passes no buffer only to learn the required byte count. Its false
            // return is expected and ignored.
            EnumPrinters(PRINTER_ENUM_LOCAL | PRINTER_ENUM_CONNECTIONS, null, 4, nint.Zero, 0, out var ihtiyac, out _);
            if (ihtiyac == 0) return [];

            var arabellek = Marshal.AllocHGlobal(ihtiyac);
            try
            {
                // The second call fills the buffer and reports how many PRINTER_INFO_4 records it
                // holds.
                if (!EnumPrinters(PRINTER_ENUM_LOCAL | PRINTER_ENUM_CONNECTIONS, null, 4, arabellek, ihtiyac, out _, out var adet))
                    return [];

                var yazicilar = new List<string>(adet);
                // The records sit back to back at the start of the buffer. The strings they point
                // to are in the same buffer, so they must be read before it is freed.
                var boyut = Marshal.SizeOf<PRINTER_INFO_4>();
                for (var i = 0; i < adet; i++)
                {
                    // Record i starts i times the record size into the buffer. On 64-bit the size
                    // is 24 (two 8-byte pointers, a 4-byte uint and 4 bytes of padding), so record
                    // 2 starts at byte 48.
                    var ad = Marshal.PtrToStructure<PRINTER_INFO_4>(arabellek + i * boyut).pPrinterName;
                    if (!string.IsNullOrWhiteSpace(ad)) yazicilar.Add(ad);
                }

                return yazicilar;
            }
            finally
            {
                Marshal.FreeHGlobal(arabellek);
            }
        }
        catch (Exception hata)
        {
            _logger.LogWarning(hata, "Windows yazicilari taranamadi.");
            return [];
        }
    }

    private IReadOnlyList<string> SeriPortlariniOku()
    {
        try
        {
            // With a null device name, QueryDosDevice writes every DOS device name separated by
            // NUL characters. It returns 0 on failure, including when 65,536 characters are not
            // enough, and that case yields an empty list.
            var arabellek = new char[65_536];
            var uzunluk = QueryDosDevice(null, arabellek, arabellek.Length);
            if (uzunluk == 0) return [];

            var sonuc = new string(arabellek, 0, uzunluk);
            var portlar = new List<string>();

            // Keeps names that start with COM followed by a digit. "COM3" and "com7" pass, while
            // "COM" and "COMX" do not. The ordinal sort puts "COM10" before "COM2". Distinct
            // compares case-sensitively, even though the filter and sort ignore case.
            portlar.AddRange(sonuc.Split('\0', StringSplitOptions.RemoveEmptyEntries)
                .Where(ad => ad.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && ad.Length > 3 && char.IsDigit(ad[3]))
                .Distinct()
                .OrderBy(ad => ad, StringComparer.OrdinalIgnoreCase));

            return portlar.AsReadOnly();
        }
        catch (Exception hata)
        {
            _logger.LogWarning(hata, "Seri portlar taranamadi.");
            return [];
        }
    }

    [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern int QueryDosDevice(string? lpDeviceName, char[] lpTargetPath, int ucchMax);

    [DllImport("winspool.drv", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool EnumPrinters(
        int flags,
        string? name,
        int level,
        nint pPrinterEnum,
        int cbBuf,
        out int pcbNeeded,
        out int pcReturned);

    /// <summary>
    /// Mirrors the Win32 PRINTER_INFO_4 layout of name, server and attributes. The field order sets
    /// the stride used in the read loop.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct PRINTER_INFO_4
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pPrinterName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pServerName;
        public uint Attributes;
    }
}
