/*
 * Exposes license state in three shapes. LisansDurumRes is the full status, with counts of
 * devices, users, branches and waiters, modules, features and per-module levels. LisansKullanimRes
 * is a usage view holding a list of LisansKotaRes, and each LisansKotaRes is one named
 * used-versus-limit pair of ints. Every collection starts empty.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class LisansDurumRes : MellanexDto
{
    public bool GecerliMi { get; set; }

    public bool AnonimMod { get; set; }

    /// <summary>Anonim modda varsa gösterilecek marka adı; yoksa null.</summary>
    public string? AnonimMarkaAdi { get; set; }

    public string? Neden { get; set; }
    public DateTime? BitisTarihi { get; set; }
    public int CihazSayisi { get; set; }
    public int KullaniciSayisi { get; set; }
    public int SubeSayisi { get; set; }
    public int GarsonSayisi { get; set; }
    public string? IsletmeNo { get; set; }

    public string? IsletmeSlug { get; set; }

    public string? Unvan { get; set; }

    public bool SubeKurulumuMu { get; set; }

    public string? KurulumSubeSlug { get; set; }

    public IList<LisansModulu> Moduller { get; set; } = new List<LisansModulu>();

    public LisansDurumKodu DurumKodu { get; set; }

    public string? Uyari { get; set; }

    public IList<string> Ozellikler { get; set; } = [];
    /// <summary>
    /// A byte, so values range from 0 to 255.
    /// </summary>
    public byte AnahtarSurumu { get; set; }
    public bool SubeYonetimiIzni { get; set; }
    public short SubeSlotu { get; set; }
    public string? MerkezIsletmeNo { get; set; }
    /// <summary>
    /// Keyed by LisansModulu, so it holds at most one ModulSeviye per module; Moduller is a
    /// separate list and is not checked against these keys here.
    /// </summary>
    public IDictionary<LisansModulu, ModulSeviye> ModulSeviyeleri { get; set; } = new Dictionary<LisansModulu, ModulSeviye>();
}

public class LisansKullanimRes : MellanexDto
{
    public bool GecerliMi { get; set; }
    public IList<LisansModulu> Moduller { get; set; } = [];
    public string? Neden { get; set; }
    public DateTime? BitisTarihi { get; set; }
    /// <summary>
    /// Nullable, so an absent value differs from zero days.
    /// </summary>
    public int? KalanGun { get; set; }
    public IList<LisansKotaRes> Kotalar { get; set; } = [];
}

public class LisansKotaRes : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public int Kullanilan { get; set; }
    public int Sinir { get; set; }
}
