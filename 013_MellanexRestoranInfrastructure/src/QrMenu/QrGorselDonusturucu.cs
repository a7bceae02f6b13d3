using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using System.Security.Cryptography;
using SkiaSharp;

namespace Mellanex.Restoran.Infrastructure.QrMenu;

/// <summary>
/// Ürün görselini QR menü için iki boyutta (küçük ve büyük) WebP'ye çevirir. Görsel SkiaSharp'ın
/// codec'iyle açılır; açılamazsa null döner.
/// </summary>
public class QrGorselDonusturucu : IQrGorselDonusturucu
{
    public QrGorselCifti? Donustur(byte[] kaynak)
    {
        if (kaynak is null || kaynak.Length == 0)
        {
            return null;
        }

        // The copy keeps the decoded data independent of the caller's array.
        using var veri = SKData.CreateCopy(kaynak);
        using var codec = SKCodec.Create(veri);
        if (codec is null)
        {
            return null;
        }

        using var bitmap = SKBitmap.Decode(codec);
        if (bitmap is null)
        {
            return null;
        }

        // Both sizes are scaled from the same decoded bitmap, so the original is decoded once; the
        // sizes cap the longest side in pixels.
        var kucuk = Kodla(bitmap, 400);
        var buyuk = Kodla(bitmap, 1200);

        return new QrGorselCifti(
            new QrGorsel(Hashle(kucuk), kucuk),
            new QrGorsel(Hashle(buyuk), buyuk));
    }

    private static byte[] Kodla(SKBitmap kaynak, int enUzunKenar)
    {
        using var olceklenmis = Olcekle(kaynak, enUzunKenar);
        using var resim = SKImage.FromBitmap(olceklenmis);
        // WebP quality 82 of 100.
        using var cikti = resim.Encode(SKEncodedImageFormat.Webp, 82);
        return cikti.ToArray();
    }

    /// <summary>
    /// En-boy oranı korunarak en uzun kenarı <paramref name="enUzunKenar"/> olacak şekilde
    /// küçültür; kaynak zaten sınırın altındaysa bağımsız bir kopyası döndürülür, böylece her
    /// çağıranın sahip olduğu kendi tutamacı olur.
    /// </summary>
    private static SKBitmap Olcekle(SKBitmap kaynak, int enUzunKenar)
    {
        var buyuk = Math.Max(kaynak.Width, kaynak.Height);
        if (buyuk <= enUzunKenar)
        {
            // A copy is returned so the caller's using can dispose it without disposing the shared
            // source.
            return kaynak.Copy();
        }

        var oran = (double)enUzunKenar / buyuk;
        // Example: 3000x2000 with limit 400 gives ratio 0.1333 and 400x267; Max(1, ...) keeps very
        // thin images at least one pixel wide.
        var genislik = Math.Max(1, (int)Math.Round(kaynak.Width * oran));
        var yukseklik = Math.Max(1, (int)Math.Round(kaynak.Height * oran));

        return kaynak.Resize(new SKImageInfo(genislik, yukseklik), SKFilterQuality.High) ?? kaynak.Copy();
    }

    private static string Hashle(byte[] icerik)
        => Convert.ToHexString(SHA256.HashData(icerik)).ToLowerInvariant();
}
