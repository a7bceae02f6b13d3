/*
 * Decodes the license key in the file named by the first argument and writes validity, type and
 * module mask to the file named by the second.
 */
using System;
using System.IO;
using Mellanex.Lisans.Cekirdek;

internal class Program
{
    private static int Main(string[] argumanlar)
    {
        if (argumanlar.Length != 2)
        {
            // Exit code 2 means the argument count is wrong, and no output file is written.
            return 2;
        }

        LisansCozumu cozum = LisansAnahtarCozucu.Coz(File.ReadAllText(argumanlar[0]).Trim());

        // Compares UTC dates only, so a key stays valid through its expiry day; a key without an
        // expiry date never expires.
        bool gecerli = cozum.GecerliMi
            && (!cozum.BitisTarihi.HasValue || cozum.BitisTarihi.Value.Date >= DateTime.UtcNow.Date);

        // When no modules are given, all eight bits are set.
        byte modulMaskesi = cozum.ModullerBelirtilmemis ? (byte)255 : cozum.ModulMaskesi;
        string tur = cozum.SubeMi ? "Sube" : "Merkez";

        File.WriteAllLines(argumanlar[1], new[]
        {
            $"gecerli={(gecerli ? '1' : '0')};",
            "tur=" + tur + ";",
            $"modul={modulMaskesi};"
        });

        return 0;
    }
}
