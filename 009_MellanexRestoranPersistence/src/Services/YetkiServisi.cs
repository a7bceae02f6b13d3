/*
 * Works out which permission codes a staff member holds, using rows in the RolYetkileri table, and
 * edits and seeds those rows. Some rows belong to a base role and have no definition id; others
 * belong to a role definition. Reads go through two memory-cache maps, one per kind of row, each
 * kept for ten minutes. The methods here that save changes clear both maps afterwards, so the next
 * read rebuilds them. Checks and listings resolve in the same order: a definition that has active
 * codes wins, then a top role with no definition, then the base role's rows. Branch access is
 * expressed as branch-scoped codes built from the Subeler table and merged into the catalog.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yetki;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Yetki;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Rol yetkileri servisi.
/// Okunanlar 10 dk bellek önbelleğinde tutulur; kaydetme sonrası temizlenir.
/// </summary>
public class YetkiServisi : IYetkiServisi
{
	/// <summary>
	/// Both entries use an absolute expiry of this span, so changes saved outside this class become
	/// visible within ten minutes at most.
	/// </summary>
	private static readonly TimeSpan OnbellekSuresi = TimeSpan.FromMinutes(10);
	/// <summary>
	/// Cache key for the base-role map built by HaritaOkuAsync from rows without a definition id.
	/// </summary>
	private const string OnbellekAnahtari = "mellanex.rol-yetkileri";
	/// <summary>
	/// Cache key for the definition-id map built by TanimHaritasiOkuAsync.
	/// </summary>
	private const string TanimOnbellekAnahtari = "mellanex.rol-tanimi-yetkileri";

	private readonly RestoranDbContext _context;
	private readonly IYetkiKatalogu _katalog;
	private readonly IAktifPersonelServisi _aktifPersonelServisi;
	private readonly IMemoryCache _onbellek;
	private readonly IKurulumTuruKaynagi _kurulumTuru;

	public YetkiServisi(RestoranDbContext context, IYetkiKatalogu katalog, IAktifPersonelServisi aktifPersonelServisi, IMemoryCache onbellek, IKurulumTuruKaynagi kurulumTuru)
	{
		_context = context;
		_katalog = katalog;
		_aktifPersonelServisi = aktifPersonelServisi;
		_onbellek = onbellek;
		_kurulumTuru = kurulumTuru;
	}

	/// <summary>
	/// When there is no current staff member the definition id is null, so only the role-based
	/// rules apply.
	/// </summary>
	public async Task<bool> RolYetkiliMiAsync(PersonelRol rol, string yetkiKodu)
	{
		var personel = await _aktifPersonelServisi.GetirAsync();
		return await PersonelYetkiliMiAsync(rol, personel?.RolTanimiId, yetkiKodu);
	}

	/// <summary>
	/// A definition id with no active codes falls through the first block. Because the next two
	/// checks require no definition id, that staff member is then judged by the base role's rows.
	/// </summary>
	public async Task<bool> PersonelYetkiliMiAsync(PersonelRol rol, Guid? rolTanimiId, string yetkiKodu)
	{
		if (rolTanimiId.HasValue)
		{
			var tanimYetkileri = await RolTanimiYetkileriAsync(rolTanimiId.Value);
			if (tanimYetkileri.Count > 0)
				return tanimYetkileri.Contains(yetkiKodu);
		}

		// Tanımı olmayan üst rol tüm yetkilere sahiptir.
		if (!rolTanimiId.HasValue && await _kurulumTuru.UstRolMuAsync(rol))
			return true;

		// Tanımı olmayan bu rol, merkeze özel kodlar dışındaki her yetkiye sahiptir.
		if (!rolTanimiId.HasValue && rol == PersonelRol.Yonetici)
			return !YetkiSabitleri.MerkezeOzelMi(yetkiKodu);

		// Ordinary roles, and definitions without active codes, end here. Codes are compared
		// ordinally, so case must match.
		return (await RolYetkileriAsync(rol)).Contains(yetkiKodu);
	}

	/// <summary>
	/// An unknown id, or one whose rows are all deleted or inactive, yields an empty array, which
	/// callers treat as having no definition.
	/// </summary>
	public async Task<IReadOnlyCollection<string>> RolTanimiYetkileriAsync(Guid rolTanimiId)
	{
		var harita = await TanimHaritasiOkuAsync();
		return harita.TryGetValue(rolTanimiId, out var kodlar) ? kodlar : Array.Empty<string>();
	}

	private async Task<IReadOnlyDictionary<Guid, IReadOnlyCollection<string>>> TanimHaritasiOkuAsync()
	{
		if (_onbellek.TryGetValue(TanimOnbellekAnahtari, out IReadOnlyDictionary<Guid, IReadOnlyCollection<string>>? onbellekten) && onbellekten != null)
			return onbellekten;

		// Query filters are bypassed, so deleted and inactive rows are excluded explicitly here.
		var satirlar = await _context.RolYetkileri.IgnoreQueryFilters().Where(w => w.RolTanimiId != null && !w.RowIsDeleted && w.RowIsActive)
			.Select(s => new { RolTanimiId = s.RolTanimiId!.Value, s.YetkiKodu }).ToListAsync();

		// Each set uses ordinal comparison, and duplicate rows for the same code collapse into one
		// entry.
		var harita = satirlar.GroupBy(g => g.RolTanimiId)
			.ToDictionary(k => k.Key, v => (IReadOnlyCollection<string>)v.Select(s => s.YetkiKodu).ToHashSet(StringComparer.Ordinal));

		_onbellek.Set(TanimOnbellekAnahtari, harita, OnbellekSuresi);
		return harita;
	}

	public async Task<bool> RolTanimliMiAsync(PersonelRol rol)
	{
		// Yonetici and top roles count as configured even with no rows. Other roles need at least
		// one active base row.
		if (rol == PersonelRol.Yonetici || await _kurulumTuru.UstRolMuAsync(rol))
			return true;

		var harita = await HaritaOkuAsync();
		return harita.TryGetValue(rol, out var kodlar) && kodlar.Count > 0;
	}

	public async Task<IReadOnlyCollection<string>> RolYetkileriAsync(PersonelRol rol)
	{
		var harita = await HaritaOkuAsync();
		// The returned set is the cached instance, shared by every caller until the cache is
		// cleared.
		return harita.TryGetValue(rol, out var kodlar) ? kodlar : [];
	}

	public async Task<MellanexResultDto<YetkiHaritasiRes>> HaritaGetirAsync()
	{
		var sonuc = new MellanexResultDto<YetkiHaritasiRes>();
		var harita = await HaritaOkuAsync();

		// One entry per enum value carries that role's base rows.
		var roller = Enum.GetValues<PersonelRol>()
			.Select(rol => new RolYetkiRes
			{
				Rol = rol,
				RolAdi = AuthSabitleri.RolGorunenAdlari[rol],
				Yetkiler = harita.TryGetValue(rol, out var kodlar) ? kodlar.ToList() : []
			}).ToList();

		// Each non-deleted definition, in Sira order, is then appended with its base role as Rol,
		// so one role can appear once plain and once per definition built on it.
		var tanimlar = await _context.RolTanimlari.Where(w => !w.RowIsDeleted).OrderBy(o => o.Sira)
			.Select(s => new { s.Id, s.Ad, s.TabanRol, s.Moduller }).ToListAsync();

		foreach (var tanim in tanimlar)
		{
			roller.Add(new()
			{
				Rol = tanim.TabanRol,
				RolTanimiId = tanim.Id,
				RolAdi = tanim.Ad,
				Moduller = [.. tanim.Moduller],
				Yetkiler = [.. await RolTanimiYetkileriAsync(tanim.Id)]
			});
		}

		var subeTanimlari = await SubeTanimlariAsync();

		sonuc.Result = new YetkiHaritasiRes
		{
			Tanimlar = [.. _katalog.Tanimlar, .. subeTanimlari],
			Roller = roller
		};
		return sonuc;
	}

	public async Task<MellanexResultDto<BenimYetkilerimRes>> BenimYetkilerimAsync()
	{
		var sonuc = new MellanexResultDto<BenimYetkilerimRes>();

		var personel = await _aktifPersonelServisi.GetirAsync();
		// With no active staff record the response is 403 and Result stays unset.
		if (personel == null)
			return sonuc.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

		var yetkiler = await KullaniciYetkileriAsync(personel.Rol, personel.RolTanimiId);

		sonuc.Result = new BenimYetkilerimRes
		{
			Rol = personel.Rol,
			RolAdi = AuthSabitleri.RolGorunenAdlari[personel.Rol],
			Yetkiler = yetkiler.ToList(),
			Moduller = [.. yetkiler.Where(kod => kod.StartsWith("modul.", StringComparison.Ordinal))],
			IzinliSubeler = (await IzinliSubelerAsync(personel.Rol, personel.RolTanimiId, personel.SubeId == Guid.Empty ? null : personel.SubeId))?.ToList()
		};

		return sonuc;
	}

	/// <summary>Personelin rolüne ve varsa rol tanımına göre etkin yetki kodlarını çözer.</summary>
	private async Task<IReadOnlyCollection<string>> KullaniciYetkileriAsync(PersonelRol rol, Guid? rolTanimiId)
	{
		// Unlike PersonelYetkiliMiAsync there is no separate Yonetici rule, so Yonetici without a
		// definition gets its base rows.
		if (rolTanimiId.HasValue)
		{
			var tanimYetkileri = await RolTanimiYetkileriAsync(rolTanimiId.Value);
			if (tanimYetkileri.Count > 0)
				return tanimYetkileri;
		}

		// A top role without a definition gets every catalog code plus every branch code, which
		// IzinliSubelerAsync reads as access to all branches.
		if (!rolTanimiId.HasValue && await _kurulumTuru.UstRolMuAsync(rol))
		{
			var hepsi = new List<string>();
			hepsi.AddRange(_katalog.Tanimlar.Select(tanim => tanim.Kod));
			hepsi.AddRange((await SubeTanimlariAsync()).Select(tanim => tanim.Kod));
			return hepsi;
		}

		return await RolYetkileriAsync(rol);
	}

	public async Task<MellanexResultDto<RolYetkiRes>> RolYetkileriniKaydetAsync(RolYetkiKaydetReq req)
	{
		var sonuc = new MellanexResultDto<RolYetkiRes>();

		// Kök rol kısıtlanırsa kilitlenme olur (her ihtimale karşı)
		if (!req.RolTanimiId.HasValue && await _kurulumTuru.UstRolMuAsync(req.Rol))
		{
			return sonuc.Set(HttpStatusCode.BadRequest, "Yönetici rolünün yetkileri kısıtlanamaz.");
		}

		// Yalnızca bilinen kodlar saklanır; istemciden gelen uydurma bir
		// kod ne kapıya yansıyabilir ne de tabloyu şişirebilir.
		var katalogKodlari = (_katalog.Tanimlar.Concat(await SubeTanimlariAsync()).Select(tanim => tanim.Kod))
			.ToHashSet(StringComparer.Ordinal);
		var kaydedilecekKodlar = req.Yetkiler.Where(katalogKodlari.Contains).ToHashSet(StringComparer.Ordinal);

		// With a definition id, all of its rows are selected whatever their Rol. Without one, only
		// this role's rows that have no definition are selected. Soft-deleted rows are included so
		// they can be revived instead of duplicated.
		var rolSatirlari = await _context.RolYetkileri.IgnoreQueryFilters().Where(w =>
			w.RolTanimiId == req.RolTanimiId
			&& (req.RolTanimiId != null || w.Rol == req.Rol)).ToListAsync();

		foreach (var satir in rolSatirlari)
		{
			// IgnoreQueryFilters ile mevcut satırları çektiğimiz için RowIsDeleted
			// (global filtre) dışarıda kalıyordu; doğrudan kendimiz güncelliyoruz.
			satir.RowIsDeleted = !kaydedilecekKodlar.Contains(satir.YetkiKodu);
			satir.RowIsActive = !satir.RowIsDeleted;
		}

		var eldekiler = rolSatirlari.Select(s => s.YetkiKodu).ToHashSet(StringComparer.Ordinal);
		// Only codes with no row at all, deleted or not, are inserted; in the example that is c.
		foreach (var kod in kaydedilecekKodlar.Where(kod => !eldekiler.Contains(kod)))
		{
			_context.RolYetkileri.Add(new()
			{
				Rol = req.Rol,
				RolTanimiId = req.RolTanimiId,
				YetkiKodu = kod
			});
		}

		await _context.SaveChangesAsync();
		// Clearing after the save keeps later reads from serving the old maps.
		OnbellegiTemizle();

		sonuc.Result = new RolYetkiRes
		{
			Rol = req.Rol,
			RolAdi = AuthSabitleri.RolGorunenAdlari[req.Rol],
			Yetkiler = [.. kaydedilecekKodlar]
		};
		return sonuc;
	}

	public async Task VarsayilanlariKurAsync(IReadOnlyCollection<YetkiTanimRes> tanimlar, IReadOnlyDictionary<PersonelRol, string[]> varsayilanlar)
	{
		var tanimToplayici = new List<RolYetki>();

		// Every row is read, including deleted ones, so a code a user removed still counts as
		// known and is not restored.
		var tabloda = (await _context.RolYetkileri.IgnoreQueryFilters()
			.Select(s => new { s.Rol, s.YetkiKodu }).ToListAsync());
		var rollerTabloda = tabloda.Select(s => s.Rol).Distinct().ToHashSet();

		// Tabloda zaten satırı olan bir role yalnızca tabloda hiç geçmeyen kodlar eklenir.
		var bilinenKodlar = tabloda.Select(s => s.YetkiKodu).ToHashSet(StringComparer.Ordinal);

		foreach (var (rol, kodlar) in varsayilanlar)
		{
			// Example: the table holds only code a. A role that already has rows with defaults a
			// and b gets b. A role with no rows gets all of its defaults.
			var eklenecek = rollerTabloda.Contains(rol)
				? kodlar.Where(kod => !bilinenKodlar.Contains(kod))
				: kodlar;

			tanimToplayici.AddRange(eklenecek.Distinct()
				.Select(kod => new RolYetki { Rol = rol, YetkiKodu = kod }));
		}

		// Definitions also receive defaults of their base role that appear nowhere in the table.
		tanimToplayici.AddRange(await RolTanimlarinaYeniKodlarAsync(varsayilanlar, bilinenKodlar));

		// This runs even when nothing is added, so catalog cleanup alone can trigger the save.
		var temizlenenVar = await KatalogDisiSatirlariTemizleAsync(tanimlar);

		// With nothing to add or mark, nothing is saved and the cache is left alone.
		if (tanimToplayici.Count == 0 && !temizlenenVar) return;

		_context.RolYetkileri.AddRange(tanimToplayici);
		await _context.SaveChangesAsync();
		OnbellegiTemizle();
	}

	/// <summary>
	/// Katalogda bulunmayan ve şube kapsamı olmayan kodlara ait satırları
	/// silinmiş olarak işaretler; böyle bir satır varsa true döner.
	/// </summary>
	private async Task<bool> KatalogDisiSatirlariTemizleAsync(IReadOnlyCollection<YetkiTanimRes> tanimlar)
	{
		// Only the codes passed in as tanimlar count as valid here; branch codes are spared below
		// instead.
		var gecerliler = tanimlar.Select(tanim => tanim.Kod).ToHashSet(StringComparer.Ordinal);

		// All non-deleted rows are loaded and filtered in memory. A branch-scoped code is kept
		// even if that branch has no entry in tanimlar.
		var bilinmeyenKodlar = (await _context.RolYetkileri.IgnoreQueryFilters().Where(w => !w.RowIsDeleted).ToListAsync())
			.Where(satir => !gecerliler.Contains(satir.YetkiKodu)
				&& !YetkiSabitleri.SubeKapsamiCoz(satir.YetkiKodu).HasValue)
			.ToList();

		foreach (var satir in bilinmeyenKodlar)
		{
			// The rows are tracked, so the caller's SaveChangesAsync persists these flags.
			satir.RowIsDeleted = true;
			satir.RowIsActive = false;
		}

		return bilinmeyenKodlar.Count > 0;
	}

	/// <summary>
	/// Rol tanımlarına, taban rolün varsayılanlarından tabloda henüz hiç
	/// geçmeyen kodları ekleyecek satırları hazırlar.
	/// </summary>
	private async Task<List<RolYetki>> RolTanimlarinaYeniKodlarAsync(IReadOnlyDictionary<PersonelRol, string[]> varsayilanlar, HashSet<string> bilinenKodlar)
	{
		if (bilinenKodlar.Count == 0) return [];  // Tabloda hiç kod yoksa tanımlara bir şey eklenmez

		var tanimlar = await _context.RolTanimlari.IgnoreQueryFilters().Where(w => !w.RowIsDeleted).Select(s => new { s.Id, s.TabanRol }).ToListAsync();

		return tanimlar.SelectMany(tanim =>
		{
			// Definitions whose base role has no defaults get nothing.
			var kodlar = varsayilanlar.TryGetValue(tanim.TabanRol, out var varsayilan) ? varsayilan : [];
			return kodlar.Where(kod => !bilinenKodlar.Contains(kod))
				.Distinct().Select(kod => new RolYetki { Rol = tanim.TabanRol, RolTanimiId = tanim.Id, YetkiKodu = kod });
		}).ToList();
	}

	/// <summary>
	/// Her şube ayrı bir katalog kalemi olarak sunulur. Kod şubenin kimliğini
	/// taşır (<see cref="YetkiSabitleri.SubeKapsami"/>); böylece kapı ve arayüz
	/// aynı şubeyi aynı şekilde çözer.
	/// </summary>
	private async Task<List<YetkiTanimRes>> SubeTanimlariAsync()
	{
		// Deleted branches are left out. Their codes then leave the catalog, and
		// RolYetkileriniKaydetAsync drops them the next time that role is saved.
		var subeler = await _context.Subeler.IgnoreQueryFilters().Where(w => !w.RowIsDeleted).OrderBy(o => o.Ad)
			.Select(s => new { s.Id, s.Ad }).ToListAsync();

		return subeler.Select(s => new YetkiTanimRes
		{
			Kod = YetkiSabitleri.SubeKapsami(s.Id),
			Ad = string.Format("{0} şubesinin verisi", s.Ad),
			Grup = "Şube erişimi"
		}).ToList();
	}

	/// <summary>
	/// Public so other code that changes permission data can force both maps to be rebuilt.
	/// </summary>
	public void OnbellegiTemizle()
	{
		_onbellek.Remove(OnbellekAnahtari);
		_onbellek.Remove(TanimOnbellekAnahtari);
	}

	private async Task<Dictionary<PersonelRol, HashSet<string>>> HaritaOkuAsync()
	{
		if (_onbellek.TryGetValue(OnbellekAnahtari, out Dictionary<PersonelRol, HashSet<string>>? onbellekten) && onbellekten != null)
			return onbellekten;

		// Only rows without a definition feed this map; definition rows live in the other cache
		// entry.
		var satirlar = await _context.RolYetkileri.IgnoreQueryFilters().Where(w => !w.RowIsDeleted && w.RowIsActive && w.RolTanimiId == null)
			.Select(s => new { s.Rol, s.YetkiKodu }).ToListAsync();

		var harita = satirlar.GroupBy(g => g.Rol)
			.ToDictionary(k => k.Key, v => v.Select(s => s.YetkiKodu).ToHashSet(StringComparer.Ordinal));

		_onbellek.Set(OnbellekAnahtari, harita, OnbellekSuresi);
		return harita;
	}

	/// <summary>
	/// Personelin erişebildiği şubeleri çözer. Tüm şubelere erişebiliyorsa
	/// ya da kendi şubesi yoksa null döner; aksi halde liste, personelin şube
	/// kapsamı kodlarından (<see cref="YetkiSabitleri.SubeKapsamiCoz"/>) ve
	/// kendi şubesinden oluşur.
	/// </summary>
	public async Task<IReadOnlyCollection<Guid>> IzinliSubelerAsync(PersonelRol rol, Guid? rolTanimiId, Guid? kendiSubesi)
	{
		if (!kendiSubesi.HasValue) return null;
		// Yonetici skips this shortcut and always gets an explicit list.
		if (rol != PersonelRol.Yonetici && await PersonelYetkiliMiAsync(rol, rolTanimiId, "kapsam.tum-subeler"))
			return null;

		// Example: the effective codes include scopes for branches B1 and B2 and the own branch is
		// B3, giving {B1, B2, B3}. Codes that are not branch-scoped resolve to null and OfType
		// drops them.
		var izinliler = (await KullaniciYetkileriAsync(rol, rolTanimiId))
			.Select(YetkiSabitleri.SubeKapsamiCoz).OfType<Guid>().ToHashSet();
		// The set keeps the own branch listed once even if a scope code names it too.
		izinliler.Add(kendiSubesi.Value);

		return izinliler;
	}
}
