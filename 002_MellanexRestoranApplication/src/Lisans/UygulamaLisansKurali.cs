using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Lisans;

/// <summary>
/// Bir cihaz uygulamasının lisansla açık olup olmadığını belirler: tabloda modül karşılığı olmayan
/// uygulama her zaman açıktır, olanlar ise gereken modüllerden biri açıksa açılır.
/// </summary>
public static class UygulamaLisansKurali
{
    /// <param name="uygulama">Lisans denetimi istenen uygulama.</param>
    /// <param name="anahtarSurumu">Lisans anahtarının sürümü; 8 ve altı eski anahtar sayılır.</param>
    /// <param name="modulAcikMi">Bir modülün lisansta açık olup olmadığını söyler.</param>
    public static bool AcikMi(CihazUygulamasi uygulama, byte anahtarSurumu, Func<LisansModulu, bool> modulAcikMi)
    {
        // An app with no entry in the table is open whatever the licence holds.
        if (!LisansSabitleri.UygulamaModulleri.TryGetValue(uygulama, out var gerekenler))
        {
            return true;
        }

        // Eski anahtarlarda bu uygulamalar modül denetimi olmadan açık kabul edilir (0: anahtar yok, eski sayılmaz).
        if (anahtarSurumu is > 0 and <= 8
            && LisansSabitleri.EskiAnahtardaKapisizUygulamalar.Contains(uygulama))
        {
            return true;
        }

        // One open module is enough; an empty module list means the app is closed.
        return gerekenler.Any(modulAcikMi);
    }
}
