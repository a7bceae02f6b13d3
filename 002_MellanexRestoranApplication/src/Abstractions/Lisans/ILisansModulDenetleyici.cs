/*
 * Read-only view of the current license: module on/off and level checks, feature codes, validity
 * with a reason and end date, and limits for devices, users, branches and waiters. It also carries
 * the business identifiers held in the key.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>
/// Modül lisanslamanın çekirdek sözleşmesi.
/// </summary>
public interface ILisansModulDenetleyici
{
    bool ModulAcikMi(LisansModulu modul);

    ModulSeviye SeviyeGetir(LisansModulu modul);

    bool OzellikAcikMi(string ozellikKodu);

    bool GecerliMi { get; }

    string GecersizlikNedeni { get; }

    DateTime? BitisTarihi { get; }

    IReadOnlyList<LisansModulu> ModulListesi { get; }

    byte AnahtarSurumu { get; }

    int CihazSiniri { get; }

    int CihazTuruSiniri(CihazUygulamasi uygulama);

    int KullaniciSiniri { get; }

    int SubeSiniri { get; }
    int GarsonSiniri { get; }

    string IsletmeNo { get; }

    string IsletmeSlug { get; }

    IReadOnlyList<string> SubeSluglari { get; }
}
