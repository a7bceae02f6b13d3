/*
 * Holds the fixed values for license activation, which binds a license key to one installation:
 * the server path, where the installation ID is stored, the machine ID registry location, startup
 * wait limits, log templates, user-facing messages and a retry schedule in minutes.
 */
using System.Collections.Generic;

namespace Mellanex.Restoran.Application.Constants
{
    /// <summary>
    /// Lisans etkinleştirme (cihaz bağlama) sabitleri.
    /// </summary>
    public static class EtkinlestirmeSabitleri
    {
        public const string EtkinlestirmeYolu = "/api/lisans/etkinlestir";

        public const string KurulumKimligiDosyaAdi = "kurulum-kimligi";

        public const string KurulumKimligiAyari = "Kurulum:Kimlik";

        public const string BaskaKurulumdaMesaji = "Bu lisans anahtarı başka bir kurulumda kullanılıyor.";

        public const string GecersizAnahtarMesaji = "Lisans anahtarı geçersiz.";

        public const string UlasilamadiMesaji = "Lisans sunucusuna ulaşılamadı; ilk etkinleştirme için internet gerekir.";

        public const string YenilemeUlasilamadiUyarisi = "Lisans sunucusuna ulaşılamadı; etkinleştirme denetlenemedi.";

        public const string KayitDosyaAdi = "lisans-etkinlestirme.key";

        /// <summary>Makine kimliğinin okunduğu kayıt yolu.</summary>
        public const string MakineKimligiKayitYolu = @"SOFTWARE\Microsoft\Cryptography";

        public const string MakineKimligiDegerAdi = "MachineGuid";

        /// <summary>Makine kimliğinden alınan, kurulum kimliğine girecek parçanın uzunluğu.</summary>
        public const int MakineParcasiUzunlugu = 16;

        /// <summary>
        /// Both startup values are in milliseconds; the upper limit of 30000 is 120 times the 250
        /// starting value.
        /// </summary>
        public const int BaslangicBeklemeMs = 250;

        public const int BaslangicEnCokBeklemeMs = 30000;

        /// <summary>
        /// Separates the fields stored in the activation record file.
        /// </summary>
        public const char KayitAyiraci = ':';

        public const byte EtkinlestirmeGerektirenSurum = 9;

        public const string NedenEtkinlestirmeBekliyor = "Lisans bu kurulumda henüz etkinleştirilmedi. İnternet bağlantısı gelince otomatik etkinleştirilecek; beklemek istemiyorsanız lisans anahtarını yeniden girin.";

        public const string BaslangicEtkinlestirmeLog = "Etkinleştirme kaydı yok; anahtar arka planda etkinleştiriliyor";

        public const string NedenBaskaKurulumdaEtkin = "Bu lisans anahtarı başka bir kurulumda etkin";

        /// <summary>
        /// {Mesaj} is a named logging placeholder, filled from the first argument passed with this
        /// template.
        /// </summary>
        public const string EtkinlestirmeUlasilamadiLog = "Lisans etkinleştirme isteği sunucuya ulaşamadı: {Mesaj}";

        /// <summary>
        /// {Yol} is filled the same way.
        /// </summary>
        public const string KurulumKimligiYazilamadiLog = "Kurulum kimliği yazılamadı: {Yol}";

        /// <summary>
        /// Five intervals in rising order, from 1 up to 30 minutes.
        /// </summary>
        public static readonly IReadOnlyList<int> YenidenDenemeDakikalari = [1, 2, 5, 15, 30];
    }
}
