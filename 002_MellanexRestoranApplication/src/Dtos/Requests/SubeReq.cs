/*
 * One branch record with a name, an optional code, address and phone, a head-office flag and an
 * active flag, plus optional SunucuSlug, SubeIsletmeNo and LisansAnahtari strings.
 */
using Mellanex.Library.DTO.Common;
using System.ComponentModel.DataAnnotations;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class SubeReq : MellanexDto
    {
        public string Ad { get; set; } = string.Empty;
        public string? Kod { get; set; }
        public string? Adres { get; set; }
        public string? Telefon { get; set; }
        public bool MerkezMi { get; set; }
        public bool Aktif { get; set; } = true;

        public string? SunucuSlug { get; set; }
        public string? SubeIsletmeNo { get; set; }
        public string? LisansAnahtari { get; set; }
    }
}
