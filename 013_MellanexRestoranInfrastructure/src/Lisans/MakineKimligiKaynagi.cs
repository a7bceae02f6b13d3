/*
 * Returns an identifier for the current machine: the MachineGuid registry value on Windows, or the
 * machine name on other systems and when that value is missing, empty or unreadable.
 */
using System.Security;
using Microsoft.Win32;

namespace Mellanex.Restoran.Infrastructure.Lisans;

public static class MakineKimligiKaynagi
{
    // Windows'ta makinenin kurulum GUID'i, bulunamazsa makine adı.
    public static string Oku()
    {
        if (!OperatingSystem.IsWindows())
        {
            return Environment.MachineName;
        }

        try
        {
            // The 64-bit view is opened explicitly so a 32-bit process reads the 64-bit registry
            // rather than its redirected view.
            using var anahtar = RegistryKey.OpenBaseKey(
                RegistryHive.LocalMachine,
                RegistryView.Registry64);
            using var alt = anahtar.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography");
            var guid = alt?.GetValue("MachineGuid") as string;
            return string.IsNullOrWhiteSpace(guid)
                ? Environment.MachineName
                : guid;
        }
        catch (Exception ex) when (ex is SecurityException or UnauthorizedAccessException or IOException)
        {
            // Only security, access and I/O errors fall back here; other exceptions propagate.
            return Environment.MachineName;
        }
    }
}
