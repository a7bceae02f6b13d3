/*
 * A product category with a name, colour, order, photo and code fields: prefix, separator, digit
 * count and the next code value.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class UrunKategoriReq : MellanexDto
    {
        public string Ad { get; set; } = string.Empty;
        /// <summary>
        /// Colour defaults to the hex string #607D8B when omitted, unlike the nullable code fields.
        /// </summary>
        public string RenkKodu { get; set; } = "#607D8B";
        public bool Aktif { get; set; } = true;
        public short Sira { get; set; }
        public string? KodOneki { get; set; }
        public string? KodAyraci { get; set; }
        public short KodBasamak { get; set; }
        public int SonrakiKodDegeri { get; set; }
        public byte[]? Foto { get; set; }
        public bool FotoSadeceQrMenude { get; set; }

        /// <summary>Patch PUT'ta 'foto alanı gönderilmedi' ile 'foto NULL yapılmak istendi' ayrı olsun diye.</summary>
        public bool FotoSil { get; set; }
    }
}
