namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>Salon kodu ile masa numarasindan masa adi uretir (ornek: K1, M2).</summary>
public static class MasaAdiUretici
{
    public static string Uret(string salonKodu, short numara)
    {
        var salon = SalonKoduUretici.Duzenle(salonKodu);
        // An empty hall code yields just the number, e.g. "7" instead of "K7".
        return salon.Length == 0 ? $"{numara}" : $"{salon}{numara}";
    }
}
