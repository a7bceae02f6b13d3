/*
 * Immutable data record for one rule; its generated equality compares the Kosullar and Hedefler
 * lists by reference, not by contents.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

public record KampanyaKurali(Guid Id, string Ad, short Oncelik, bool Birlesemez, DateTime? BaslangicTarihi, DateTime? BitisTarihi, KampanyaEtkiTipi EtkiTipi, decimal EtkiDegeri, short AlAdet, short OdeAdet, IReadOnlyList<KampanyaKosulKurali> Kosullar, IReadOnlyList<KampanyaHedefKurali> Hedefler);
