/*
 * Sends raw bytes to a network printer over TCP. It makes up to three connection attempts, each
 * limited to five seconds. It waits 250 ms after the first failure and 500 ms after the second.
 * The connected stream is then written and flushed under a separate five-second limit.
 * Cancellation by the caller stops both retries and the write.
 */
using System.Net.Sockets;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Yazdirma;

public class TcpYaziciAktarici : IYaziciAktarici
{
    private static readonly TimeSpan BaglantiZamanAsimi = TimeSpan.FromSeconds(5);
    private static readonly TimeSpan YazmaZamanAsimi = TimeSpan.FromSeconds(5);

    public YaziciTip Tip => YaziciTip.Tcp;

    public async Task GonderAsync(Yazici yazici, byte[] veri, CancellationToken cancellationToken = default)
    {
        // The write time limit starts only after a connection exists, so the time spent connecting
        // does not count against it.
        using var istemci = await BaglanAsync(yazici, cancellationToken);
        using var zamanAsimi = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        // The linked source aborts the write when either the caller cancels or five seconds pass.
        zamanAsimi.CancelAfter(YazmaZamanAsimi);
        await using var akis = istemci.GetStream();
        await akis.WriteAsync(veri, zamanAsimi.Token);
        await akis.FlushAsync(zamanAsimi.Token);
    }

    private static async Task<TcpClient> BaglanAsync(Yazici yazici, CancellationToken cancellationToken)
    {
        Exception? sonHata = null;
        // Three attempts: a failure on attempt 1 waits 250 ms, on attempt 2 waits 500 ms, and on
        // attempt 3 exits the loop and throws the last recorded error.
        for (var deneme = 1; deneme <= 3; deneme++)
        {
            var (istemci, hata) = await BaglanmayiDeneAsync(yazici, cancellationToken);
            if (istemci is not null) return istemci;
            sonHata = hata;
            if (deneme < 3) await Task.Delay(TekrarBeklemeSuresi(deneme), cancellationToken);
        }

        throw sonHata ?? new SocketException();
    }

    private static async Task<(TcpClient? Istemci, Exception? Hata)> BaglanmayiDeneAsync(Yazici yazici, CancellationToken cancellationToken)
    {
        // NoDelay turns off Nagle buffering, so small print jobs go out without waiting to be
        // batched.
        var istemci = new TcpClient { NoDelay = true };
        using var zamanAsimi = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        zamanAsimi.CancelAfter(BaglantiZamanAsimi);
        try
        {
            await istemci.ConnectAsync(yazici.Adres, yazici.Port, zamanAsimi.Token);
            return (istemci, null);
        }
        catch (Exception hata) when (!cancellationToken.IsCancellationRequested && TekrarDenenebilirMi(hata))
        {
            // Each attempt builds a fresh TcpClient, so a failed one is disposed here before the
            // next try.
            istemci.Dispose();
            return (null, hata);
        }
        catch
        {
            istemci.Dispose();
            throw;
        }
    }

    private static bool TekrarDenenebilirMi(Exception hata)
        => hata is SocketException or TimeoutException or OperationCanceledException;

    private static TimeSpan TekrarBeklemeSuresi(int deneme) => TimeSpan.FromMilliseconds(250 * deneme);
}
