namespace Mellanex.Restoran.Application.Ozellik;

/// <summary>
/// Özelliğin türü: alt modül mü, yoksa işlem mi.
/// </summary>
public enum OzellikTuru
{
    /// <summary>
    /// The values start at 1, so a default of 0 means no type was set. Do not renumber these values
    /// if they are stored.
    /// </summary>
    AltModul = 1,
    Islem = 2,
}
