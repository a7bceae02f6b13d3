/*
 * Describes a header, SatinAlmaSiparisiRes, that owns a list of SatinAlmaSatiriRes lines. Both
 * classes hold plain settable properties and compute nothing themselves.
 */
using System;
using System.Collections.Generic;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SatinAlmaSiparisiRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid SubeId { get; set; }
    public string SiparisNo { get; set; } = string.Empty;
    public Guid TedarikciId { get; set; }
    public string? TedarikciAdi { get; set; }
    public Guid DepoId { get; set; }
    public string? DepoAdi { get; set; }
    public string? OlusturanAdi { get; set; }
    public SatinAlmaDurumu Durum { get; set; }
    /// <summary>
    /// SiparisTarihi is non-nullable and reads as DateTime.MinValue if never set. The four later
    /// dates are nullable and stay null until assigned.
    /// </summary>
    public DateTime SiparisTarihi { get; set; }
    public DateTime? BeklenenTeslimTarihi { get; set; }
    public DateTime? GonderimTarihi { get; set; }
    public DateTime? SonTeslimTarihi { get; set; }
    public DateTime? KapanisTarihi { get; set; }
    public decimal ToplamTutar { get; set; }
    public decimal TeslimAlinanTutar { get; set; }
    /// <summary>
    /// TeslimOrani is carried as given. No relation to ToplamTutar and TeslimAlinanTutar is
    /// enforced in this class.
    /// </summary>
    public decimal TeslimOrani { get; set; }
    /// <summary>
    /// GecikmeGunu is a nullable int, so null stays distinct from a delay of zero days.
    /// </summary>
    public int? GecikmeGunu { get; set; }
    public string? Aciklama { get; set; }
    public string? KapanisNedeni { get; set; }
    /// <summary>
    /// Satirlar starts empty, so a header with no lines still yields a usable list.
    /// </summary>
    public List<SatinAlmaSatiriRes> Satirlar { get; set; } = new();
}

public class SatinAlmaSatiriRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid StokKalemId { get; set; }
    public string? StokKalemAdi { get; set; }
    public string? Barkod { get; set; }
    public StokBirim Birim { get; set; }
    public bool PartiTakipli { get; set; }
    public decimal Miktar { get; set; }
    public decimal BirimFiyat { get; set; }
    /// <summary>
    /// SatirToplam, KalanMiktar and TeslimAlinanTutar are stored values. Nothing here checks them
    /// against Miktar, BirimFiyat or TeslimAlinanMiktar.
    /// </summary>
    public decimal SatirToplam { get; set; }
    public decimal TeslimAlinanMiktar { get; set; }
    public decimal KalanMiktar { get; set; }
    public decimal TeslimAlinanTutar { get; set; }
    public decimal SonAlisFiyati { get; set; }
}
