using Mellanex.Restoran.Application.Dtos.Lisans;

namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>
/// Şube lisansını doğrulayan kapı.
/// </summary>
public interface ISubeLisansDogrulayici
{
    /// <summary>Geçerliyse imzalı şube kimliği, değilse <c>null</c>.</summary>
    SubeLisansKimligi? SubeKimligiCoz(string subeLisansi);
}
