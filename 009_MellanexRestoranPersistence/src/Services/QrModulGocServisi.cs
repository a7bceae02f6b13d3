using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Başlangıç göçü: QR ayarlarına modül gelmeden önceki kayıtlar Restoran modülüne yazılmıştır. Lisansı yalnız Hızlı
/// Satış'ı açan kurulumda bu kayıtlar Hızlı Satış modülüne taşınır (şubede zaten Hızlı Satış kaydı yoksa). Tekrar
/// çalışması bir şey değiştirmez.
/// </summary>
public class QrModulGocServisi(RestoranDbContext context, ILisansModulDenetleyici lisansModulDenetleyici)
{
    public async Task HizliSatisLisansinaTasiAsync()
    {
        if (lisansModulDenetleyici.ModulAcikMi(LisansModulu.Restoran) || !lisansModulDenetleyici.ModulAcikMi(LisansModulu.HizliSatis))
            return;

        var ayarlar = await context.QrMenuAyarlari.IgnoreQueryFilters().Where(w => !w.RowIsDeleted).ToListAsync();
        var hizliSatisSubeleri = ayarlar.Where(w => w.Modul == UrunModulu.HizliSatis).Select(s => s.SubeId).ToHashSet();
        var tasinacaklar = ayarlar.Where(w => w.Modul == UrunModulu.Restoran && hizliSatisSubeleri.Add(w.SubeId)).ToList();
        if (tasinacaklar.Count == 0) return;

        foreach (var ayar in tasinacaklar)
            ayar.Modul = UrunModulu.HizliSatis;
        await context.SaveChangesAsync();
    }
}
