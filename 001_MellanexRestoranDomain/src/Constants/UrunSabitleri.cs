namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Ürünlere ait sabitler.
/// </summary>
public static class UrunSabitleri
{
    public const string FotoIcerikTipi = "image/webp";
    /// <summary>
    /// 3145728 bytes is 3 × 1024 × 1024, which is 3 MiB.
    /// </summary>
    public const int EnCokFotoBaytSayisi = 3145728;
}
