namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Sistemin hazır gelen rollerini oluşturan/güncelleyen servis.
/// </summary>
public interface IRolTanimiSeedServisi
{
    /// <summary>
    /// Returns no result, so failures can only surface as exceptions.
    /// </summary>
    Task VarsayilanRolleriKurAsync();
}
