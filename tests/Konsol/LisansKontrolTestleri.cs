/*
 * Runs the licence checker in-process by loading its assembly and calling its entry point with an
 * argument array. The tests expect exit code 2 for a missing argument and, for a key the vendor
 * did not sign, exit 0 with an output file marking it invalid.
 */
using System.Reflection;

namespace Mellanex.Tests.Konsol;

public class LisansKontrolTestleri
{
    private static int Calistir(params string[] argumanlar) =>
        (int)Assembly.Load("LisansKontrol").EntryPoint!.Invoke(null, new object[] { argumanlar })!;

    [Fact]
    public void Eksik_arguman_cikis_kodu_2()
    {
        Assert.Equal(2, Calistir("tek.txt"));
    }

    [Fact]
    public void Saticinin_imzalamadigi_key_gecersiz_yazilir()
    {
        string key = Path.GetTempFileName(), cikti = Path.GetTempFileName();
        // A well-formed-looking key of prefix plus 160 'A' characters that carries no valid
        // signature.
        File.WriteAllText(key, "RBX1-" + new string('A', 160));
        Assert.Equal(0, Calistir(key, cikti));
        Assert.Equal(new[] { "gecerli=0;", "tur=Merkez;", "modul=0;" }, File.ReadAllLines(cikti));
    }
}
