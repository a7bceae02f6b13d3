namespace Mellanex.Restoran.Persistence.Senkron;

/// <summary>
/// Verinin nereye kadar geldiğini anlatan sayaç. Tarih eşitse id karar verir.
/// </summary>
public sealed record SenkronDamgasi(DateTime Tarih, Guid Id)
    {
    /// <summary>
    /// On a full tie the first argument is returned.
    /// </summary>
    public static SenkronDamgasi Kucugu(SenkronDamgasi a, SenkronDamgasi b) => Karsilastir(a, b) <= 0 ? a : b;

    public static SenkronDamgasi Buyugu(SenkronDamgasi a, SenkronDamgasi b) => Karsilastir(a, b) >= 0 ? a : b;

    /// <summary>
    /// Dates decide first; Id only breaks ties, so two different rows at the same time still order
    /// deterministically.
    /// </summary>
    private static int Karsilastir(SenkronDamgasi a, SenkronDamgasi b)
        {
        var tarih = a.Tarih.CompareTo(b.Tarih);

        return tarih != 0 ? tarih : a.Id.CompareTo(b.Id);
        }
    }
