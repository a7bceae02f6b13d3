/*
 * Holds the single in-process state of an update run behind one lock. Baslat claims the run,
 * Ilerle moves the stage, Bitir or HataVer release it, and Oku hands out snapshots. Callers must
 * win Baslat before reporting progress, since only Baslat, Bitir and HataVer change SuruyorMu.
 */
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Guncelleme;

/// <summary>Süren güncellemenin süreç boyu tek durumu; okuyana kopyası verilir.</summary>
public class GuncellemeDurumu
{
    private readonly object kilit = new();
    private GuncellemeDurumRes durum = new() { Asama = GuncellemeAsamasi.Bosta };

    public bool SuruyorMu { get; private set; }

    /// <summary>Başka güncelleme sürüyorsa false.</summary>
    public bool Baslat(string hedefSurum)
    {
        lock (kilit)
        {
            if (SuruyorMu) return false;
            SuruyorMu = true;
            // Builds a fresh object instead of updating fields, so an error, percentage or
            // description from the previous run does not carry into the new one.
            durum = new GuncellemeDurumRes
            {
                Asama = GuncellemeAsamasi.Indiriliyor, Aciklama = GuncellemeSabitleri.PaketIndiriliyor,
                HedefSurum = hedefSurum, BaslangicTarihi = DateTime.Now,
            };
            return true;
        }
    }

    public void Ilerle(GuncellemeAsamasi asama, string aciklama, int yuzde)
    {
        lock (kilit) (durum.Asama, durum.Aciklama, durum.YuzdeTamamlandi) = (asama, aciklama, yuzde);
    }

    public void Bitir(string aciklama)
    {
        // Finishing forces the percentage to 100 and returns to idle.
        lock (kilit) (durum.Asama, durum.Aciklama, durum.YuzdeTamamlandi, SuruyorMu) = (GuncellemeAsamasi.Bosta, aciklama, 100, false);
    }

    public void HataVer(string hata)
    {
        // Percentage and description stay as last reported, showing where the run stopped.
        lock (kilit) (durum.Asama, durum.Hata, SuruyorMu) = (GuncellemeAsamasi.Hata, hata, false);
    }

    public GuncellemeDurumRes Oku()
    {
        // Copies field by field under the lock, so readers never see a half-applied update and
        // cannot change the shared instance.
        lock (kilit)
            return new GuncellemeDurumRes
            {
                Asama = durum.Asama, Aciklama = durum.Aciklama, YuzdeTamamlandi = durum.YuzdeTamamlandi,
                HedefSurum = durum.HedefSurum, Hata = durum.Hata, BaslangicTarihi = durum.BaslangicTarihi,
            };
    }
}
