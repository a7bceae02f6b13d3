/*
 * Response shapes for one Teslimat and its payments. TeslimatRes groups, in blank-line-separated
 * blocks, the number, source and status; optional Adisyon and PazarYeriSiparis links; the Kurye;
 * customer contact and position; the amount to collect and payment type; collection totals; notes;
 * and four timestamps. Each entry in Odemeler is a TeslimatOdemeRes with its own OdemeTipi,
 * NakitMi flag, Tutar and AdisyonaIslendiMi flag.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

public class TeslimatRes : MellanexDto
{
    public Guid Id { get; set; }
    public long TeslimatNo { get; set; }
    public TeslimatKaynagi Kaynak { get; set; }
    public TeslimatDurumu Durum { get; set; }

    public Guid? AdisyonId { get; set; }
    public long? AdisyonNo { get; set; }
    public Guid? PazarYeriSiparisId { get; set; }

    public Guid? KuryeId { get; set; }
    public string? KuryeAdi { get; set; }

    public string MusteriAdi { get; set; }
    public string? MusteriTelefon { get; set; }
    public string? MusteriAdres { get; set; }
    /// <summary>
    /// Enlem and Boylam are nullable doubles, so a missing position stays null rather than 0,0.
    /// </summary>
    public double? Enlem { get; set; }
    public double? Boylam { get; set; }
    public int? MesafeMetre { get; set; }
    public int? TahminiSureDk { get; set; }

    public decimal TahsilatTutari { get; set; }
    public bool OnOdemeliMi { get; set; }
    public Guid? OdemeTipiId { get; set; }
    public string? OdemeTipiAdi { get; set; }

    public decimal TahsilEdilenToplam { get; set; }
    public bool AdisyonaIslendiMi { get; set; }

    public string? Not { get; set; }
    public string? BasarisizlikNedeni { get; set; }
    public bool OtomatikAtandiMi { get; set; }

    public DateTime OlusturmaTarihiUtc { get; set; }
    public DateTime? AtamaTarihi { get; set; }
    public DateTime? YolaCikisTarihi { get; set; }
    public DateTime? TeslimTarihi { get; set; }

    /// <summary>
    /// Typed as IEnumerable and defaulted to an empty collection, so callers cannot add through
    /// this property and must assign a new sequence.
    /// </summary>
    public IEnumerable<TeslimatOdemeRes> Odemeler { get; set; } = [];
}

public class TeslimatOdemeRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid OdemeTipiId { get; set; }
    public string? OdemeTipiAdi { get; set; }
    public bool NakitMi { get; set; }
    public decimal Tutar { get; set; }
    public bool AdisyonaIslendiMi { get; set; }
}
