/*
 * Builds the catalog of central, shareable data. For each PaylasimTablosu value it reports a
 * display name, parent table, live record count, group, default inclusion and the columns that can
 * be shared. Every record query bypasses the context's global query filters and applies its own
 * rules: rows must not be soft-deleted and must belong to the central scope. Dependent tables are
 * narrowed by subqueries built from their parent's queryable, so each chain is translated into one
 * database query. Column lists are read from the EF Core model through VarlikTurleri. The injected
 * context is the only shared state, so counts in SemaAsync are awaited one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Paylasim;

namespace Mellanex.Restoran.Persistence.Services.Paylasim
{
    public class PaylasimKatalogu
    {
        /// <summary>
        /// Every query in this class runs on this single context, so its calls must not overlap.
        /// </summary>
        private RestoranDbContext fim;

        public PaylasimKatalogu(RestoranDbContext context)
        {
            fim = context;
        }

        /// <summary>
        /// Collects one schema entry per enum value, in declaration order. It indexes TabloAdlari
        /// directly, so every enum value needs a name entry or a KeyNotFoundException is thrown. A
        /// table with no parent gets a null UstTablo, and a table with no group falls back to
        /// "Menü".
        /// </summary>
        public async Task<List<PaylasimTabloSemasi>> SemaAsync()
        {
            var sonuc = new List<PaylasimTabloSemasi>();

            foreach (PaylasimTablosu tablo in Enum.GetValues<PaylasimTablosu>())
            {
                sonuc.Add(new PaylasimTabloSemasi
                {
                    Tablo = tablo,
                    Ad = PaylasimKatalogSabitleri.TabloAdlari[tablo],
                    UstTablo = PaylasimKatalogSabitleri.UstTablolar.TryGetValue(tablo, out var ust) ? ust : null,
                    KayitSayisi = (await KayitlarAsync(tablo)).Count,
                    Grup = PaylasimKatalogSabitleri.TabloGruplari.GetValueOrDefault(tablo, "Menü"),
                    VarsayilanDahil = !PaylasimKatalogSabitleri.VarsayilanKapaliTablolar.Contains(tablo),
                    Sutunlar = Sutunlar(tablo),
                });
            }

            return sonuc;
        }

        /// <summary>
        /// Lists the columns a user may choose. Keys, foreign keys, shadow properties and names in
        /// SistemSutunlari are dropped. Each remaining column is labelled from SutunEtiketleri, or
        /// by its own name if it has no label. VarlikTurleri must contain the table, or the lookup
        /// throws.
        /// </summary>
        public List<PaylasimSutunu> Sutunlar(PaylasimTablosu tablo)
        {
            var varlik = fim.Model.FindEntityType(VarlikTurleri[tablo]);
            // If the mapped type is not part of this context's model, no columns are reported
            // instead of throwing.
            if (varlik is null)
            {
                return new List<PaylasimSutunu>();
            }

            return varlik.GetProperties()
                .Where(w => !w.IsShadowProperty() && !w.IsForeignKey() && !w.IsPrimaryKey())
                .Where(w => !PaylasimKatalogSabitleri.SistemSutunlari.Contains(w.Name))
                .Select(s => new PaylasimSutunu
                {
                    Ad = s.Name,
                    Etiket = PaylasimKatalogSabitleri.SutunEtiketleri.TryGetValue(s.Name, out var etiket)
                        ? etiket
                        : s.Name,
                    Kilit = KilitCoz(s.Name),
                })
                .OrderBy(o => o.Kilit == PaylasimSutunKilidi.Zorunlu ? 0 : 1)
                .ToList();
        }

        /// <summary>
        /// Returns id, display name and an optional parent label for every central row of the
        /// table. Most tables sort by name, KDS stations and payment types sort by Sira, and
        /// recipes and combo components keep database order.
        /// </summary>
        public async Task<List<PaylasimKayitRes>> KayitlarAsync(PaylasimTablosu tablo)
        {
            return tablo switch
            {
                PaylasimTablosu.Kategoriler => await Kategoriler().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad }).ToListAsync(),
                PaylasimTablosu.Urunler => await Urunler().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad, UstAd = s.Kategori == null ? null : s.Kategori.Ad }).ToListAsync(),
                PaylasimTablosu.SecenekGruplari => await SecenekGruplari().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad, UstAd = s.Urun == null ? null : s.Urun.Ad }).ToListAsync(),
                PaylasimTablosu.Secenekler => await Secenekler().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad, UstAd = s.Grup == null ? null : s.Grup.Ad }).ToListAsync(),
                PaylasimTablosu.Receteler => await Receteler()
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.StokKalem == null ? string.Empty : s.StokKalem.Ad, UstAd = s.Urun == null ? null : s.Urun.Ad }).ToListAsync(),
                PaylasimTablosu.StokKalemleri => await StokKalemleri().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad }).ToListAsync(),
                PaylasimTablosu.KomboBilesenleri => await Kombolar()
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.BilesenUrun == null ? string.Empty : s.BilesenUrun.Ad, UstAd = s.KomboUrun == null ? null : s.KomboUrun.Ad }).ToListAsync(),
                PaylasimTablosu.Salonlar => await Salonlar().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad }).ToListAsync(),
                PaylasimTablosu.KdsIstasyonlari => await KdsIstasyonlari().OrderBy(o => o.Sira)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad }).ToListAsync(),
                PaylasimTablosu.OlcuBirimleri => await Merkezi<OlcuBirimi>().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad, UstAd = s.Kisaltma }).ToListAsync(),
                PaylasimTablosu.Tedarikciler => await Merkezi<Tedarikci>().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad, UstAd = s.YetkiliKisi }).ToListAsync(),
                PaylasimTablosu.OdemeTipleri => await Merkezi<OdemeTipi>().OrderBy(o => o.Sira)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad }).ToListAsync(),
                PaylasimTablosu.GiderTurleri => await Merkezi<GiderTuru>().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad }).ToListAsync(),
                PaylasimTablosu.CariGruplari => await Merkezi<CariGrup>().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad }).ToListAsync(),
                PaylasimTablosu.SecenekSablonlari => await Merkezi<SecenekSablonu>().OrderBy(o => o.Ad)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.Ad }).ToListAsync(),
                _ => await Masalar().OrderBy(o => o.MasaNo)
                    .Select(s => new PaylasimKayitRes { Id = s.Id, Ad = s.MasaNo, UstAd = s.Salon == null ? null : s.Salon.Ad }).ToListAsync(),
            };
        }

        /// <summary>
        /// KodDegeri is checked first, so a name that appears in both sets is locked as KodDegeri
        /// rather than Zorunlu.
        /// </summary>
        private static PaylasimSutunKilidi KilitCoz(string ad)
        {
            if (PaylasimKatalogSabitleri.KodDegerleri.Contains(ad)) { return PaylasimSutunKilidi.KodDegeri; }
            if (PaylasimKatalogSabitleri.ZorunluSutunlar.Contains(ad)) { return PaylasimSutunKilidi.Zorunlu; }
            return PaylasimSutunKilidi.Yok;
        }

        /// <summary>
        /// Central categories are those with no SubeId. IgnoreQueryFilters removes the context's
        /// global filters, so the soft-delete check is repeated here by hand.
        /// </summary>
        private IQueryable<UrunKategori> Kategoriler()
        {
            return fim.Set<UrunKategori>().IgnoreQueryFilters()
                .Where(w => w.SubeId == null && !w.RowIsDeleted);
        }

        private IQueryable<Urun> Urunler()
        {
            return fim.Set<Urun>().IgnoreQueryFilters()
                .Where(w => w.SubeId == null && !w.RowIsDeleted);
        }

        private IQueryable<UrunSecenekGrubu> SecenekGruplari()
        {
            // This projection stays an IQueryable, so Contains becomes a subquery in SQL. Only
            // option groups of central, non-deleted products are included.
            var urunler = Urunler().Select(s => s.Id);
            return fim.Set<UrunSecenekGrubu>().IgnoreQueryFilters()
                .Where(w => !w.RowIsDeleted && urunler.Contains(w.UrunId));
        }

        private IQueryable<UrunSecenek> Secenekler()
        {
            // Options build on the option-group chain, so each option needs a live group under a
            // live central product.
            var gruplar = SecenekGruplari().Select(s => s.Id);
            return fim.Set<UrunSecenek>().IgnoreQueryFilters()
                .Where(w => !w.RowIsDeleted && gruplar.Contains(w.GrupId));
        }

        private IQueryable<UrunRecete> Receteler()
        {
            var urunler = Urunler().Select(s => s.Id);
            return fim.Set<UrunRecete>().IgnoreQueryFilters()
                .Where(w => !w.RowIsDeleted && urunler.Contains(w.UrunId));
        }

        private IQueryable<StokKalem> StokKalemleri()
        {
            // Stock items are not scoped directly; an item is listed only if some central recipe
            // uses it. An item used by several recipes still appears once, because the filter is a
            // membership test.
            var kalemler = Receteler().Select(s => s.StokKalemId);
            return fim.Set<StokKalem>().IgnoreQueryFilters()
                .Where(w => !w.RowIsDeleted && kalemler.Contains(w.Id));
        }

        private IQueryable<KomboBilesen> Kombolar()
        {
            // Only combos whose owning product is central are included; the component product is
            // not checked here.
            var urunler = Urunler().Select(s => s.Id);
            return fim.Set<KomboBilesen>().IgnoreQueryFilters()
                .Where(w => !w.RowIsDeleted && urunler.Contains(w.KomboUrunId));
        }

        private IQueryable<Salon> Salonlar()
        {
            // The central branch is the one with MerkezMi set. If there is none, no halls are
            // returned. If several branches have the flag, the halls of all of them are included.
            var merkez = fim.Subeler.IgnoreQueryFilters()
                .Where(w => w.MerkezMi && !w.RowIsDeleted).Select(s => s.Id);
            return fim.Salonlar.IgnoreQueryFilters()
                .Where(w => !w.RowIsDeleted && merkez.Contains(w.SubeId));
        }

        /// <summary>
        /// Used for tables treated as central as a whole: only soft-deleted rows are excluded, with
        /// no branch scoping. The MellanexBaseEntity constraint is what lets the filter refer to
        /// RowIsDeleted.
        /// </summary>
        public IQueryable<T> Merkezi<T>() where T : MellanexBaseEntity
        {
            return fim.Set<T>().IgnoreQueryFilters().Where(w => !w.RowIsDeleted);
        }

        /// <summary>
        /// Uses the same central-branch subquery as Salonlar.
        /// </summary>
        public IQueryable<KdsIstasyon> KdsIstasyonlari()
        {
            var merkez = fim.Subeler.IgnoreQueryFilters()
                .Where(w => w.MerkezMi && !w.RowIsDeleted).Select(s => s.Id);
            return fim.Set<KdsIstasyon>().IgnoreQueryFilters()
                .Where(w => !w.RowIsDeleted && merkez.Contains(w.SubeId));
        }

        private IQueryable<Masa> Masalar()
        {
            // Tables inherit the hall scoping, so only tables in halls of the central branch are
            // included.
            var salonlar = Salonlar().Select(s => s.Id);
            return fim.Masalar.IgnoreQueryFilters()
                .Where(w => !w.RowIsDeleted && salonlar.Contains(w.SalonId));
        }

        /// <summary>
        /// Maps each table to its entity type for the model lookup in Sutunlar. Every enum value
        /// needs an entry here.
        /// </summary>
        public static readonly IReadOnlyDictionary<PaylasimTablosu, Type> VarlikTurleri = new Dictionary<PaylasimTablosu, Type>
        {
            [PaylasimTablosu.Kategoriler] = typeof(UrunKategori),
            [PaylasimTablosu.Urunler] = typeof(Urun),
            [PaylasimTablosu.SecenekGruplari] = typeof(UrunSecenekGrubu),
            [PaylasimTablosu.Secenekler] = typeof(UrunSecenek),
            [PaylasimTablosu.Receteler] = typeof(UrunRecete),
            [PaylasimTablosu.StokKalemleri] = typeof(StokKalem),
            [PaylasimTablosu.KomboBilesenleri] = typeof(KomboBilesen),
            [PaylasimTablosu.Salonlar] = typeof(Salon),
            [PaylasimTablosu.Masalar] = typeof(Masa),
            [PaylasimTablosu.KdsIstasyonlari] = typeof(KdsIstasyon),
            [PaylasimTablosu.OlcuBirimleri] = typeof(OlcuBirimi),
            [PaylasimTablosu.Tedarikciler] = typeof(Tedarikci),
            [PaylasimTablosu.OdemeTipleri] = typeof(OdemeTipi),
            [PaylasimTablosu.GiderTurleri] = typeof(GiderTuru),
            [PaylasimTablosu.CariGruplari] = typeof(CariGrup),
            [PaylasimTablosu.SecenekSablonlari] = typeof(SecenekSablonu),
        };
    }
}
