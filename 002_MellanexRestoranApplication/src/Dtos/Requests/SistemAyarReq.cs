/*
 * A batch update of system settings as key/value pairs; Deger is nullable, so a key can be sent
 * with no value.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class SistemAyarGuncelleReq
    {
        public List<SistemAyarKalemReq> Ayarlar { get; set; } = new();
    }

    public class SistemAyarKalemReq
    {
        public string Anahtar { get; set; } = string.Empty;
        public string? Deger { get; set; }
    }
}
