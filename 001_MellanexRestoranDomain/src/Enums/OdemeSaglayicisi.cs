/*
 * Payment providers numbered 1 to 17. Yok, the no-provider member, takes the value 1, so the
 * enum's default of 0 matches no member.
 */
namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Ödeme sağlayıcısı.
/// </summary>
public enum OdemeSaglayicisi
{
    Yok = 1,
    Iyzico = 2,
    PayTR = 3,
    Paycell = 4,
    Param = 5,
    Sipay = 6,
    Craftgate = 7,
    BankaSanalPos = 8,
    Multinet = 9,
    Pluxee = 10,
    Edenred = 11,
    Setcard = 12,
    Metropol = 13,
    Paye = 14,
    Winwin = 15,
    BankaHavalesi = 16,
    Diger = 17
}
