/*
 * Settings for one scale. They hold the brand, the prefixes for weight and price barcodes, the
 * digit counts for the PLU and data fields, divisors for weight and price, and an optional network
 * address and port. Marka defaults to TartiMarkasi.Tanimsiz.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class TartiAyariReq : MellanexDto
    {
        public string Ad { get; set; } = string.Empty;
        public TartiMarkasi Marka { get; set; } = TartiMarkasi.Tanimsiz;

        /// <summary>Ağırlık barkodunun öneki.</summary>
        public string AgirlikOneki { get; set; } = string.Empty;

        /// <summary>Fiyat barkodunun öneki.</summary>
        public string FiyatOneki { get; set; } = string.Empty;

        /// <summary>Barkodda PLU alanında kaç hane.</summary>
        public short PluHaneSayisi { get; set; }
        /// <summary>Barkodda veri alanında kaç hane.</summary>
        public short VeriHaneSayisi { get; set; }
        /// <summary>
        /// Both divisors are plain ints with no default, so an omitted value binds as 0, as does
        /// Port.
        /// </summary>
        public int AgirlikBoleni { get; set; }
        public int FiyatBoleni { get; set; }

        public string? Adres { get; set; }
        public int Port { get; set; }

        public bool VarsayilanMi { get; set; }
        public bool Aktif { get; set; } = true;
    }
}
