/*
 * Configures a payment type: its name, cash, till and account flags, the OdemeTuru kind, an
 * integration flag, the device settings for card types, the provider, sort order and active flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OdemeTipiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public bool NakitMi { get; set; }
    public bool KasayaGirer { get; set; }
    public bool CariMi { get; set; }
    public OdemeTuru Tur { get; set; }
    public bool EntegrasyonluMu { get; set; }

    // Tur=Kart olan tiplerde POS/OKC davranışının kaynağı.
    public bool OkcyeGonderilsinMi { get; set; }
    /// <summary>
    /// Nullable, so a type can leave the device operation unset even when OkcyeGonderilsinMi is
    /// true.
    /// </summary>
    public OkcIslemTuru? OkcIslemTuru { get; set; }
    public bool ParaCekmecesiAcilsin { get; set; }

    public OdemeSaglayicisi Saglayici { get; set; }

    public short Sira { get; set; }
    public bool Aktif { get; set; }
}
