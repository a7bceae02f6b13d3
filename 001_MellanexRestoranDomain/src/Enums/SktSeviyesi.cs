namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Starts at 1, so zero is not a named expiry level.
/// </summary>
public enum SktSeviyesi
{
    Normal = 1,       // esik disinda, uyari yok
    Yaklasiyor = 2,   // esigin icinde ama henuz gecmedi
    Kritik = 3,       // son 7 gun
    Gecti = 4         // tarih bugunden once
}
