/*
 * One license branch entry: business number, title, branch name, both slugs, status and an
 * optional last-seen time.
 */
namespace Mellanex.Restoran.Application.Dtos.Lisans;

public record LisansSubeKaydi(
    string IsletmeNo,
    string Unvan,
    string SubeAdi,
    string Slug,
    string KisaSlug,
    bool AktifMi,
    string LisansDurumu,
    DateTime? SonGorulme);
