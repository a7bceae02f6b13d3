namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Açılışta marka uygulayıcısı.
/// </summary>
public interface IMarkaUygulayici
{
    /// <summary>
    /// Applies the brand settings at start-up; takes no input and returns nothing.
    /// </summary>
    void Uygula();
}
