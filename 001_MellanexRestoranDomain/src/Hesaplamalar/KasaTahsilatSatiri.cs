/*
 * Immutable sealed record for one line with three flags (NakitMi, CariMi, KasayaGirer) and a
 * decimal Tutar.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar;

public sealed record KasaTahsilatSatiri(bool NakitMi, bool CariMi, bool KasayaGirer, decimal Tutar);
