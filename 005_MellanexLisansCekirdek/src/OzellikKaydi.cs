namespace Mellanex.Lisans.Cekirdek;

/// <summary>
/// Bir modul icindeki tek bir ozellik kaydi. Bit konumu global degil, modul icindeki siradir.
/// </summary>
public sealed record OzellikKaydi(
    string Kod,
    string Ad,
    byte ModulBiti,
    OzellikTuru Tur,
    int Bit,
    string? UstKod);
