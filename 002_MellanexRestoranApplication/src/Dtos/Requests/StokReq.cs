/*
 * Request shapes for stock. They cover defining a stock item, recording one movement, single and
 * bulk counts, inter-branch transfers and their receipt, and stock requests with their fulfilment
 * or rejection. Header types carry an optional note and a Satirlar list that starts empty. Lines
 * that answer an earlier document, such as a transfer receipt or a request fulfilment, point at
 * existing lines by SatirId. New lines name a StokKalemId instead. Quantities are decimal
 * throughout.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class StokKalemReq : MellanexDto
    {
        public string Ad { get; set; } = string.Empty;
        public Guid? TedarikciId { get; set; }
        public StokBirim Birim { get; set; }
        public int PaketIciAdet { get; set; }
        public decimal KritikSeviye { get; set; }

        /// <summary>
        /// When omitted, the lead time is 2 days, not 0; the other int fields here default to 0.
        /// </summary>
        public int TedarikSuresiGun { get; set; } = 2;

        public int SktUyariGunu { get; set; }
        public string? Barkod { get; set; }
        public decimal MaksimumSeviye { get; set; }
        public bool PartiTakipli { get; set; }
        public bool Aktif { get; set; } = true;
    }

    public class StokHareketReq : MellanexDto
    {
        public Guid StokKalemId { get; set; }
        public StokHareketTipi HareketTipi { get; set; }

        /// <summary>Daima pozitif; hareket tipi yönü işaretini belirler</summary>
        public decimal Miktar { get; set; }
        public decimal BirimFiyat { get; set; }
        public Guid? TedarikciId { get; set; }
        public string? Aciklama { get; set; }
        public string? PartiNo { get; set; }
        public DateTime? SonKullanmaTarihi { get; set; }
    }

    public class StokSayimReq : MellanexDto
    {
        public Guid StokKalemId { get; set; }
        public decimal SayilanMiktar { get; set; }
        public string? Aciklama { get; set; }
    }

    public class StokTopluSayimReq : MellanexDto
    {
        public string? Aciklama { get; set; }
        public List<StokSayimSatiriReq> Satirlar { get; set; } = new();
    }

    public class StokSayimSatiriReq : MellanexDto
    {
        public Guid StokKalemId { get; set; }
        public decimal SayilanMiktar { get; set; }
    }

    public class StokTransferReq : MellanexDto
    {
        /// <summary>
        /// The transfer moves stock from KaynakDepoId to HedefDepoId, and HedefSubeId names the
        /// receiving branch as a separate value.
        /// </summary>
        public Guid HedefSubeId { get; set; }

        public Guid KaynakDepoId { get; set; }
        public Guid HedefDepoId { get; set; }
        public string? Aciklama { get; set; }
        public List<StokTransferSatiriReq> Satirlar { get; set; } = new();
    }

    public class StokTransferSatiriReq : MellanexDto
    {
        public Guid StokKalemId { get; set; }
        public decimal Miktar { get; set; }
    }

    /// <summary>Alıcı şubenin teslim alırken karşıladığı satırlar.</summary>
    public class StokTransferTeslimReq : MellanexDto
    {
        public string? SonucNotu { get; set; }
        public List<StokTransferTeslimSatiriReq> Satirlar { get; set; } = new();
    }

    public class StokTransferTeslimSatiriReq : MellanexDto
    {
        /// <summary>
        /// SatirId refers to a line of the transfer being received, not to a stock item;
        /// TeslimAlinanMiktar is the quantity accepted for that line.
        /// </summary>
        public Guid SatirId { get; set; }
        public decimal TeslimAlinanMiktar { get; set; }
    }

    public class StokTalepKarsilamaSatiriReq : MellanexDto
    {
        /// <summary>
        /// As with transfer receipt, SatirId names a line of the existing stock request, and
        /// KarsilananMiktar is how much of it is met.
        /// </summary>
        public Guid SatirId { get; set; }
        public decimal KarsilananMiktar { get; set; }
    }

    public class StokTalepReddetReq : MellanexDto
    {
        /// <summary>
        /// Unlike the fulfilment request's nullable note, the rejection note is a non-nullable
        /// string that defaults to empty.
        /// </summary>
        public string SonucNotu { get; set; } = string.Empty;
    }

    public class StokTalepKarsilaReq : MellanexDto
    {
        public string? SonucNotu { get; set; }
        public List<StokTalepKarsilamaSatiriReq> Satirlar { get; set; } = new();
    }

    public class StokTalebiReq : MellanexDto
    {
        public string? Aciklama { get; set; }

        public Guid? KdsIstasyonId { get; set; }
        public List<StokTalepSatiriReq> Satirlar { get; set; } = new();
    }

    public class StokTalepSatiriReq : MellanexDto
    {
        public Guid StokKalemId { get; set; }
        public decimal IstenenMiktar { get; set; }
        public string? Not { get; set; }
    }
}
