/*
 * Stores the e-document settings of one branch: the provider, its API key and password with masked
 * copies, the sender's tax number, title and label, and switches for e-invoice, e-archive and
 * e-dispatch.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// E-Belge ayarlari.
/// </summary>
public class EBelgeAyar : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public EBelgeSaglayici Saglayici { get; set; }
    /// <summary>
    /// Saglayicinin API anahtari.
    /// </summary>
    public string? ApiAnahtari { get; set; }
    /// <summary>
    /// Masked copies are kept as separate strings beside the raw key and password. The entity does
    /// not derive them.
    /// </summary>
    public string? ApiAnahtariMaskeli { get; set; }
    public string? ApiSifresi { get; set; }
    public string? ApiSifresiMaskeli { get; set; }
    public string? GondericiVkn { get; set; }
    public string? GondericiUnvan { get; set; }
    public string? GondericiEtiket { get; set; }
    public bool EFaturaAktif { get; set; }
    public bool EArsivAktif { get; set; }
    public bool EIrsaliyeAktif { get; set; }
    /// <summary>
    /// Defaults to true, so new settings run in sandbox mode until this is changed.
    /// </summary>
    public bool SandboxMi { get; set; } = true;
}
