/*
 * A minimal pair of an AuthUserId Guid and a KullaniciAdi string; unlike its neighbours it has no
 * MellanexDto base.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public class AuthKullaniciRes
{
    public Guid AuthUserId { get; set; }
    public string KullaniciAdi { get; set; } = string.Empty;
}
