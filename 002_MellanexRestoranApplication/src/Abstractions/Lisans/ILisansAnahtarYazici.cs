using Mellanex.Restoran.Application.Dtos.Lisans;

namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>
/// Anahtarı kurulum dosyasına yazma kapısı.
/// </summary>
public interface ILisansAnahtarYazici
{
    /// <summary>
    /// The result reports the outcome of writing the key to the setup file.
    /// </summary>
    LisansAnahtarYazmaSonucu Yaz(string anahtar);
}
