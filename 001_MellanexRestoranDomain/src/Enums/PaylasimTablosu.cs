/*
 * Sixteen shareable tables numbered 1 to 16, and zero matches none; each number is given
 * explicitly, so stored values keep their meaning if members are reordered.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum PaylasimTablosu
{
    Kategoriler = 1,
    Urunler = 2,
    SecenekGruplari = 3,
    Secenekler = 4,
    Receteler = 5,
    StokKalemleri = 6,
    KomboBilesenleri = 7,
    Salonlar = 8,
    Masalar = 9,
    KdsIstasyonlari = 10,
    OlcuBirimleri = 11,
    Tedarikciler = 12,
    OdemeTipleri = 13,
    GiderTurleri = 14,
    CariGruplari = 15,
    SecenekSablonlari = 16
}
