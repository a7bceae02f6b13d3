using Mellanex.Lisans.Cekirdek;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Ozellik;

/// <summary>
/// Lisanslanabilir bir özelliğin kaydı: kodu, adı, bağlı olduğu modül, türü, bit numarası ve üst özelliğin kodu.
/// </summary>
public sealed record OzellikKaydi(string Kod, string Ad, LisansModulu Modul, OzellikTuru Tur, int Bit, string? UstKod);
