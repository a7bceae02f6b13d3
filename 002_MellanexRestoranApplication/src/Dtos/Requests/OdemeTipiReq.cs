/*
 * Initial values are Tur Nakit, KasayaGirer true, Saglayici Yok, OkcIslemTuru null, Sira 0 and
 * Aktif true; NakitMi, CariMi, EntegrasyonluMu, OkcyeGonderilsinMi and ParaCekmecesiAcilsin start
 * false.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class OdemeTipiReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public OdemeTuru Tur { get; set; } = OdemeTuru.Nakit;
    public bool KasayaGirer { get; set; } = true;
    public bool NakitMi { get; set; }
    public bool CariMi { get; set; }
    public OdemeSaglayicisi Saglayici { get; set; } = OdemeSaglayicisi.Yok;
    public bool EntegrasyonluMu { get; set; }
    public bool OkcyeGonderilsinMi { get; set; }
    public OkcIslemTuru? OkcIslemTuru { get; set; }
    public bool ParaCekmecesiAcilsin { get; set; }
    public short Sira { get; set; }
    public bool Aktif { get; set; } = true;
}
