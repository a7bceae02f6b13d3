/*
 * Request shapes for purchase orders. The order header names a supplier, an optional depot and an
 * expected date, and carries its lines. The delivery request's lines point back at existing order
 * lines by SatirId rather than naming stock items. SatinAlmaSorgusu holds optional filters and two
 * flags for listing orders.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class SatinAlmaSiparisiReq : MellanexDto
    {
        public Guid TedarikciId { get; set; }

        /// <summary>Teslim sonrası stok işlenecek depo</summary>
        public Guid? DepoId { get; set; }

        public DateTime? BeklenenTeslimTarihi { get; set; }

        public string? Aciklama { get; set; }

        /// <summary>
        /// Initialized to an empty list, so a body that omits Satirlar binds to zero lines rather
        /// than null; the delivery request's Satirlar does the same.
        /// </summary>
        public List<SatinAlmaSatiriReq> Satirlar { get; set; } = new();
    }

    public class SatinAlmaTeslimReq : MellanexDto
    {
        public string? Not { get; set; }
        public List<SatinAlmaTeslimSatiriReq> Satirlar { get; set; } = new();
    }

    public class SatinAlmaTeslimSatiriReq : MellanexDto
    {
        public Guid SatirId { get; set; }
        public decimal Miktar { get; set; }

        /// <summary>Boşsa satırın fiyatı kullanılır</summary>
        public decimal? BirimFiyat { get; set; }

        public string? PartiNo { get; set; }
        public DateTime? SonKullanmaTarihi { get; set; }
    }

    public class SatinAlmaSorgusu : MellanexDto
    {
        public SatinAlmaDurumu? Durum { get; set; }
        public Guid? TedarikciId { get; set; }
        public DateTime? BaslangicTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }
        public bool YalnizAciklar { get; set; }
        public bool YalnizGecikenler { get; set; }
    }
}
