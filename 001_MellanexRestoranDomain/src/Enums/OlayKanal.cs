/*
 * Seven explicitly numbered channel values, 1 to 7; zero, the default, matches none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum OlayKanal { Pos = 1, Kds = 2, Stok = 3, Kasa = 4, Tanim = 5, Oturum = 6, Kurye = 7 }
