namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>Adisyonun ara toplam, iskonto ve vergi kırılımı.</summary>
public sealed record AdisyonToplam(
    decimal AraToplam,
    decimal IndirimTutari,
    decimal KdvTutari,
    decimal GenelToplam);
