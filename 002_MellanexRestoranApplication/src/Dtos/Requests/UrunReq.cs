/*
 * A full product payload with code, name, category, optional KDS station, barcode, photo, price,
 * VAT, sale unit, module and display flags. It nests option groups and recipe lines. Each
 * UrunReqSecenekGrubu holds its own UrunReqSecenek list, and each UrunReqRecete names a stock
 * item. These nested types carry no product id or own id, since they travel inside the product
 * they belong to.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class UrunReq : MellanexDto
    {
        public string UrunKodu { get; set; } = string.Empty;
        public string Ad { get; set; } = string.Empty;
        public Guid KategoriId { get; set; }
        public Guid? KdsIstasyonId { get; set; }
        public string? Barkod { get; set; }
        public string? Aciklama { get; set; }

        /// <summary>Resmi değiştirmek için PUT'ta doldurulur; boş bırakılırsa mevcut resim korunur.</summary>
        public byte[]? Foto { get; set; }
        public bool FotoSadeceQrMenude { get; set; }
        /// <summary>
        /// FotoSil sits beside the nullable Foto because an empty Foto keeps the current picture,
        /// so removal needs its own flag.
        /// </summary>
        public bool FotoSil { get; set; }

        public decimal Fiyat { get; set; }
        public decimal KdvOrani { get; set; }
        /// <summary>
        /// SatisBirimi defaults to Adet, Modul to Restoran, and MutfaktaGosterilsin to true when
        /// omitted.
        /// </summary>
        public SatisBirimi SatisBirimi { get; set; } = SatisBirimi.Adet;
        public short HazirlikSuresiDk { get; set; }
        public UrunModulu Modul { get; set; } = UrunModulu.Restoran;

        public bool MutfaktaGosterilsin { get; set; } = true;
        public string? TartiPlu { get; set; }
        public bool StokTakipli { get; set; }
        public bool KomboMu { get; set; }
        public bool MenuOnerisiGoster { get; set; }
        public int? Kalori { get; set; }
        public List<Alerjen> Alerjenler { get; set; } = new();
        public string? RenkKodu { get; set; }
        public bool Aktif { get; set; } = true;
        public short Sira { get; set; }

        // POST ile ürünle beraber oluşturulur
        public List<UrunReqSecenekGrubu> SecenekGruplari { get; set; } = new();
        public List<UrunReqRecete> Receteler { get; set; } = new();
    }

    public class UrunReqSecenekGrubu
    {
        public string Ad { get; set; } = string.Empty;
        public bool Zorunlu { get; set; }
        public bool CokluSecim { get; set; }
        /// <summary>
        /// EnAzSecim and EnCokSecim are shorts with no default, so both are 0 when omitted.
        /// </summary>
        public short EnAzSecim { get; set; }
        public short EnCokSecim { get; set; }
        public short Sira { get; set; }
        public List<UrunReqSecenek> Secenekler { get; set; } = new();
    }

    public class UrunReqSecenek
    {
        public string Ad { get; set; } = string.Empty;
        public decimal EkFiyat { get; set; }
        public short Sira { get; set; }
    }

    public class UrunReqRecete
    {
        public Guid StokKalemId { get; set; }
        public decimal Miktar { get; set; }
        public StokBirim? Birim { get; set; }
    }
}
