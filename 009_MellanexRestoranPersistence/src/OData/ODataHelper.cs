/*
 * Builds the OData entity data model that exposes the response types as entity sets. Each set gets
 * its URL name and a type name without the Res suffix. Property names are lower camel case.
 */
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Persistence.OData;

public static class ODataHelper
{
    /// <summary>
    /// Each call creates a new builder and a new model, and nothing is cached here, so callers
    /// needing one shared model must keep the result.
    /// </summary>
    public static IEdmModel GetEdmModel()
    {
        var build = new ODataConventionModelBuilder();

        // The string is the entity set name used in request URLs, for example Personeller. Setting
        // EntityType.Name renames PersonelRes to Personel in the model. The convention builder
        // must find a key on each type, or GetEdmModel fails.
        build.EntitySet<PersonelRes>("Personeller").EntityType.Name = "Personel";
        build.EntitySet<SalonRes>("Salonlar").EntityType.Name = "Salon";
        build.EntitySet<MasaRes>("Masalar").EntityType.Name = "Masa";
        build.EntitySet<KdsIstasyonRes>("KdsIstasyonlari").EntityType.Name = "KdsIstasyon";
        build.EntitySet<UrunKategoriRes>("UrunKategorileri").EntityType.Name = "UrunKategori";
        build.EntitySet<UrunRes>("Urunler").EntityType.Name = "Urun";
        build.EntitySet<UrunSecenekGrubuRes>("UrunSecenekGruplari").EntityType.Name = "UrunSecenekGrubu";
        build.EntitySet<UrunSecenekRes>("UrunSecenekleri").EntityType.Name = "UrunSecenek";
        build.EntitySet<OdemeTipiRes>("OdemeTipleri").EntityType.Name = "OdemeTipi";

        build.EntitySet<TedarikciRes>("Tedarikciler").EntityType.Name = "Tedarikci";
        build.EntitySet<StokKalemRes>("StokKalemleri").EntityType.Name = "StokKalem";
        build.EntitySet<UrunReceteRes>("UrunReceteleri").EntityType.Name = "UrunRecete";
        build.EntitySet<KomboBilesenRes>("KomboBilesenleri").EntityType.Name = "KomboBilesen";

        build.EntitySet<KasaOturumRes>("KasaOturumlari").EntityType.Name = "KasaOturum";
        build.EntitySet<AdisyonRes>("Adisyonlar").EntityType.Name = "Adisyon";
        build.EntitySet<AdisyonKalemRes>("AdisyonKalemleri").EntityType.Name = "AdisyonKalem";
        build.EntitySet<OdemeRes>("Odemeler").EntityType.Name = "Odeme";
        build.EntitySet<KdsKuyrukRes>("KdsKuyrugu").EntityType.Name = "KdsKuyruk";

        build.EntitySet<StokHareketRes>("StokHareketleri").EntityType.Name = "StokHareket";
        build.EntitySet<PazarYeriAyarRes>("PazarYeriAyarlari").EntityType.Name = "PazarYeriAyar";
        build.EntitySet<PazarYeriSiparisRes>("PazarYeriSiparisleri").EntityType.Name = "PazarYeriSiparis";

        // Applied when GetEdmModel runs, so it covers every set above; a property named Tutar
        // appears in the model as tutar.
        build.EnableLowerCamelCase();

        return build.GetEdmModel();
    }
}
