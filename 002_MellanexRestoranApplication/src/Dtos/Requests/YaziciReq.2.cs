/*
 * One printer's settings: name, type, address and port, line width, character set, header and
 * footer text, usage place, and flags for default and automatic kitchen and payment slips. Ad and
 * Adres carry DataAnnotations Required and StringLength attributes sized by YaziciSabitleri
 * constants. UstBilgi and AltBilgi share one MaxLength.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class YaziciReq : MellanexDto
    {
        [Required]
        [StringLength(YaziciSabitleri.AdUzunluk)]
        public string Ad { get; set; } = string.Empty;
        public YaziciTip Tip { get; set; }
        [Required]
        [StringLength(YaziciSabitleri.AdresUzunlugu)]
        public string Adres { get; set; } = string.Empty;
        /// <summary>
        /// Port and KarakterGenisligi default to YaziciSabitleri constants rather than 0 when
        /// omitted.
        /// </summary>
        public int Port { get; set; } = YaziciSabitleri.VarsayilanTcpPortu;
        public short KarakterGenisligi { get; set; } = YaziciSabitleri.GenisSutunSayisi;
        /// <summary>
        /// Pc857 (Turkish) is the default character set.
        /// </summary>
        public YaziciKarakterKumesi KarakterKumesi { get; set; } = YaziciKarakterKumesi.Pc857;
        [MaxLength(YaziciSabitleri.AltSatirUzunluk)]
        public string? UstBilgi { get; set; }
        [MaxLength(YaziciSabitleri.AltSatirUzunluk)]
        public string? AltBilgi { get; set; }

        /// <summary>Cihaz tipine göre değil, fiş tipine göre seçilir.</summary>
        public YaziciKullanimYeri KullanimYeri { get; set; } = YaziciKullanimYeri.Kasa;
        public bool VarsayilanMi { get; set; }

        public bool OtomatikMutfakFisi { get; set; }

        /// <summary>Sağlanmazsa varsayılan false (ödeme otomatik basılmaz — kasadan tek tek basılır).</summary>
        public bool OtomatikOdemeFisi { get; set; }
        public bool Aktif { get; set; } = true;
    }
}
