namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>Kurulumda kaydedilen anahtarı okuma kapısı.</summary>
public interface ILisansAnahtarKaynagi
{
    /// <summary>
    /// Reads the key saved during setup.
    /// </summary>
    string Oku();
}
