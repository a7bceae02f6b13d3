namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// E-belge entegratörü.
/// </summary>
public enum EBelgeSaglayici
{
    /// <summary>Test ortamı; gönderilen belgenin hukuki geçerliliği yoktur.</summary>
    Test = 1,
    /// <summary>
    /// These are the live integrators, numbered after Test = 1. Only Test is marked as having no
    /// legal effect.
    /// </summary>
    Izibiz = 2,
    Logo = 3,
    Foriba = 4,
    Uyumsoft = 5,
    Parasut = 6,
    Nilvera = 7,
    Mellanex = 8
}
