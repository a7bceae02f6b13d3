/*
 * Three credential payloads. The first changes a password given the current one. The second
 * confirms a permission code with a password or manager code for an optional user. The third sets
 * a new manager code after the current password is given.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class SifreDegistirmeReq
    {
        public string MevcutSifre { get; set; } = string.Empty;
        public string YeniSifre { get; set; } = string.Empty;
    }

    public class YetkiOnayReq : Mellanex.Library.DTO.Common.MellanexDto
    {
        /// <summary>Boşsa oturumdaki kullanıcının kendi şifresi doğrulanır.</summary>
        public string? KullaniciAdi { get; set; }
        public string YetkiKodu { get; set; } = string.Empty;
        /// <summary>Kullanıcının şifresi veya yönetici kodu.</summary>
        public string Kod { get; set; } = string.Empty;
    }

    public class YoneticiKoduReq : Mellanex.Library.DTO.Common.MellanexDto
    {
        public string MevcutSifre { get; set; } = string.Empty;
        public string YeniKod { get; set; } = string.Empty;
    }
}
