namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

/// <summary>Bir partinin anlık bakiyesi.</summary>
public sealed record PartiBakiyesi(Guid Id, DateTime? SonKullanmaTarihi, DateTime GirisTarihi, decimal Kalan);

/// <summary><paramref name="PartiId"/> partisinden düşülecek <paramref name="Miktar"/>.</summary>
public sealed record PartiDusumu(Guid PartiId, decimal Miktar);
