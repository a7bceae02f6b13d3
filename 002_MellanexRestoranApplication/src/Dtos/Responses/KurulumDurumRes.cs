/*
 * Reports setup status as one flat set of flags and values. It covers presence checks for staff,
 * halls, tables, categories, products, stock items and registers, which modules are required,
 * branch, license and QR menu details, and overall progress flags. The type holds no logic, so the
 * flags are independent and none is derived from another here.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// A set of setup flags; this type does not derive from MellanexDto, and every bool defaults to
/// false.
/// </summary>
public class KurulumDurumRes
{
    public bool PersonelVarMi { get; set; }

    /// <summary>
    /// Holds module names as plain strings, unlike the LisansModulu enum used by the license
    /// responses.
    /// </summary>
    public List<string> Moduller { get; set; } = [];

    public bool SalonVarMi { get; set; }

    public bool MasaVarMi { get; set; }

    public bool KategoriVarMi { get; set; }

    public bool UrunVarMi { get; set; }

    public bool SubeKurulumuMu { get; set; }

    public string? KurulumSubeSlug { get; set; }

    public string? KurulumSubeAdi { get; set; }

    public bool YerelSubeKurulumuMu { get; set; }

    public bool KurulumTuruSecildiMi { get; set; }

    /// <summary>
    /// A nullable enum, so null can be told apart from the enum's zero value.
    /// </summary>
    public KurulumTuru? BeklenenKurulumTuru { get; set; }

    public bool LisansGecerliMi { get; set; }

    public string? LisansNedeni { get; set; }

    public DateTime? LisansBitisTarihi { get; set; }

    public string? IsletmeNo { get; set; }

    public bool QrMenuGerekliMi { get; set; }

    public bool MekanGerekliMi { get; set; }

    public bool KatalogGerekliMi { get; set; }

    public bool MutfakGerekliMi { get; set; }

    public bool StokGerekliMi { get; set; }

    public bool MuhasebeGerekliMi { get; set; }

    public bool StokKalemiVarMi { get; set; }

    public bool KasaVarMi { get; set; }

    public bool QrMenuKayitliMi { get; set; }

    public bool QrMenuYayindaMi { get; set; }

    /// <summary>İşletmenin kamuya açık menü adresi.</summary>
    public string? QrMenuAdresi { get; set; }

    /// <summary>Okunabilir işletme adı.</summary>
    public string? IsletmeAdi { get; set; }

    public string MerkezSubeAdi { get; set; } = string.Empty;

    public List<string> SubeSluglari { get; set; } = [];

    public bool KurulumModuMu { get; set; }

    public bool VeritabaniHazirMi { get; set; }

    public bool KurulumTamamMi { get; set; }
}
