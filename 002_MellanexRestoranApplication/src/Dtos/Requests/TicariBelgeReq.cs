/*
 * A commercial document header with a type, a Cari, an optional source document, dates, currency
 * and rate, plus its item lines. Each line names either a product by UrunId or a service by
 * HizmetAdi, both nullable. It also gives quantity, unit, price, discount percent and VAT rate.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class TicariBelgeReq : MellanexDto
    {
        public BelgeTuru BelgeTuru { get; set; }
        public Guid CariId { get; set; }
        public Guid? KaynakBelgeId { get; set; }
        public DateTime Tarih { get; set; }
        public DateTime? VadeTarihi { get; set; }
        /// <summary>
        /// Currency defaults to "TRY" and Kur to 1, so a body that omits both stays in that
        /// currency at rate 1.
        /// </summary>
        public string DovizKodu { get; set; } = "TRY";
        public decimal Kur { get; set; } = 1;
        public string? Aciklama { get; set; }
        public string? TaramaPdf { get; set; }

        public List<TicariBelgeKalemReq> Kalemler { get; set; } = new();
    }

    public class TicariBelgeKalemReq
    {
        public Guid? UrunId { get; set; }
        public string? HizmetAdi { get; set; }
        public short Sira { get; set; }
        public decimal Miktar { get; set; }
        /// <summary>
        /// An omitted unit on a line falls back to StokBirim.Adet.
        /// </summary>
        public StokBirim Birim { get; set; } = StokBirim.Adet;
        public decimal BirimFiyat { get; set; }
        public decimal IskontoYuzde { get; set; }
        public decimal KdvOrani { get; set; }
    }
}
