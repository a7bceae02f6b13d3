using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;
/// <summary>
/// Bir şubedeki OKC cihazının bağlantı ayarları
/// </summary>
public class OkcCihaz: MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// The defaults are a Gmp3 device over WebSocket, Ethernet framing, body-only length and CRC16.
    /// </summary>
    public OkcCihazTipi CihazTipi { get; set; } = OkcCihazTipi.Gmp3;
    public OkcAktarimi Aktarim { get; set; } = OkcAktarimi.WebSocket;
    
    public string? KopruAdresi { get; set; }
    
    public string? CihazAdresi { get; set; }
    
    /// <summary>
    /// The port defaults to 0 and is unused when SeriPortu is set.
    /// </summary>
    public int CihazPortu { get; set; }
    public string? SeriPortu { get; set; }
    
    /// <summary>
    /// Mesaj çerçeveleme biçimi.
    /// </summary>
    public OkcCercevelemesi Cerceveleme { get; set; } = OkcCercevelemesi.Ethernet;
    /// <summary>
    /// Mesaj uzunluğunun hesaplanma biçimi.
    /// </summary>
    public OkcUzunlukModu UzunlukModu { get; set; } = OkcUzunlukModu.SadeceGovde;
    /// <summary>
    /// Mesaj sağlama yöntemi.
    /// </summary>
    public OkcSaglamasi Saglama { get; set; } = OkcSaglamasi.Crc16;
    /// <summary>
    /// The timeout is in milliseconds. The default of 60000 is one minute.
    /// </summary>
    public int ZamanAsimiMs { get; set; } = 60000;
    /// <summary>
    /// Şubede birden fazla cihaz varsa varsayılan olarak kullanılacak cihaz.
    /// </summary>
    public bool VarsayilanMi { get; set; }
    
    /// <summary>
    /// Matched against OkcTerminalSeriNo on Odeme.
    /// </summary>
    public string TerminalSeriNo { get; set; } = string.Empty;
}
