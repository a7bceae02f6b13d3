/*
 * Starts the caller-id bridge as a separate dotnet process and feeds it a stub input file through
 * an environment variable. The test reads the first five output lines and closes standard input.
 * It then expects the process to exit within ten seconds with nothing further written, and
 * compares the lines with the expected protocol.
 */
using System.Diagnostics;

namespace Mellanex.Tests.Konsol;

public class CidKoprusuTestleri
{
    [Fact]
    public void Cihaz_cagrilarini_satir_satir_yazar_ve_stdin_kapaninca_biter()
    {
        // Walks from the test output folder to the bridge's own bin folder, reusing this build's
        // configuration folder name (the parent of the base directory) and the net10.0 target
        // folder.
        var dizin = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../016_part/bin",
            new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name, "net10.0"));
        var girdi = Path.GetTempFileName();
        // Tab-separated stub lines of number, line, time and serial; the second line's number is
        // blank, and the expected output has no CID line for it.
        File.WriteAllText(girdi, "05321112233\t1\t2024-01-01 10:00\tSN9\n \t2\t2024-01-01 10:01\tSN9\n05334445566\t2\t2024-01-01 10:05\tSN9\n");
        var bilgi = new ProcessStartInfo("dotnet", $"\"{Path.Combine(dizin, "CidKoprusu.dll")}\"")
            { RedirectStandardInput = true, RedirectStandardOutput = true, Environment = { ["CID_STUB_DOSYA"] = girdi } };
        using var surec = Process.Start(bilgi)!;
        var satirlar = new List<string>();
        // Stops after five lines so the loop does not wait on output the bridge only ends once
        // standard input closes.
        for (string? s; satirlar.Count < 5 && (s = surec.StandardOutput.ReadLine()) != null;) satirlar.Add(s);
        surec.StandardInput.Close();
        // WaitForExit returns false if the process is still running after 10000 ms, which fails
        // the test.
        Assert.True(surec.WaitForExit(10000));
        Assert.Equal("", surec.StandardOutput.ReadToEnd());
        // Expected: a READY line, a SIG line with 1, one CID line for each non-blank number (time
        // before line number) and a closing SIG line with 0.
        Assert.Equal(new[] { "READY", "SIG\t1\tCID-STUB\t0001", "CID\t05321112233\t2024-01-01 10:00\t1\tSN9",
            "CID\t05334445566\t2024-01-01 10:05\t2\tSN9", "SIG\t0\t\t" }, satirlar);
    }
}
