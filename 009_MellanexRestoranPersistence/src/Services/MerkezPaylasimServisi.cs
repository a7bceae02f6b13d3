/*
 * Runs the exchange in which a branch, identified by a license string, asks the central side for a
 * menu share, an operator approves or rejects it, and the branch then pulls a one-time package
 * built from a template. Requests are MerkezPaylasimIstegi rows whose Durum moves from Beklemede
 * to Onaylandi or Reddedildi, then from Onaylandi to Tamamlandi when PaketGetirAsync consumes the
 * token. Each status change is saved first and then broadcast through IOlayYayinServisi. Templates
 * keep their per-table settings both as a JSON list and as four boolean flags, and the helpers
 * here keep the two in step. A package combines central categories and products (SubeId null) with
 * optional related tables, then is trimmed by PaylasimPaketSuzgeci using the catalog's unlocked
 * columns.
 */
using System.Net;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Lisans;
using Mellanex.Restoran.Application.Dtos.Paylasim;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Extensions;
using Mellanex.Restoran.Persistence.Services.Paylasim;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>Şube panelleri ile merkez menüsü arasındaki paylaşım isteği/onay/paket/şablon sürecini yürütür.</summary>
public class MerkezPaylasimServisi : IMerkezPaylasimServisi
{
	#region Alanlar

	/// <summary>
	/// Set once in the constructor and never reassigned. The context's change tracker is what lets
	/// OnaylaAsync, ReddetAsync, PaketGetirAsync and SablonKaydetAsync save edits to entities they
	/// loaded, without an explicit Update call.
	/// </summary>
	private RestoranDbContext context;
	private ISubeLisansDogrulayici subeLisansDogrulayici;
	private IOlayYayinServisi olayYayinServisi;
	private PaylasimKatalogu katalog;

	#endregion

	#region Ctor

	/// <summary>Paylaşım onayı, paket üretimi, şablon yönetimi ve durum takibi için gerekli bağımlılıkları ayarlar.</summary>
	/// <param name="context">Merkez veritabanına erişim bağlamı.</param>
	/// <param name="subeLisansDogrulayici">Şube lisans anahtarını doğrular.</param>
	/// <param name="olayYayinServisi">Paylaşım olaylarını anlık kanalda yayınlar.</param>
	/// <param name="katalog">Şablon içeriği ve paket süzgeci kataloğu.</param>
	public MerkezPaylasimServisi(
		RestoranDbContext context,
		ISubeLisansDogrulayici subeLisansDogrulayici,
		IOlayYayinServisi olayYayinServisi,
		PaylasimKatalogu katalog)
	{
		this.context = context;
		this.subeLisansDogrulayici = subeLisansDogrulayici;
		this.olayYayinServisi = olayYayinServisi;
		this.katalog = katalog;
	}

	#endregion

	#region Sema ve kayitlar

	/// <summary>Senkronizasyonla paylaşılabilen tabloların şema bilgisini getirir.</summary>
	/// <returns>Paylaşılabilir tablo şemaları.</returns>
	public async Task<MellanexResultDto<List<PaylasimTabloSemasi>>> SemaGetirAsync()
	{
		MellanexResultDto<List<PaylasimTabloSemasi>> status = new MellanexResultDto<List<PaylasimTabloSemasi>>();

		// No status is set on the wrapper, so its default state is returned alongside whatever
		// schema list the catalog produces.
		status.Result = await this.katalog.SemaAsync();

		return status;
	}

	/// <summary>Belirtilen paylaşılabilir tablodaki kayıtları getirir.</summary>
	/// <param name="tablo">Kayıtları okunacak paylaşım tablosu.</param>
	/// <returns>Tablo kayıtları.</returns>
	public async Task<MellanexResultDto<List<PaylasimKayitRes>>> KayitlariGetirAsync(PaylasimTablosu tablo)
	{
		MellanexResultDto<List<PaylasimKayitRes>> status = new MellanexResultDto<List<PaylasimKayitRes>>();

		// The table value is passed to the catalog unchecked; which rows come back is decided
		// entirely by PaylasimKatalogu.
		status.Result = await this.katalog.KayitlarAsync(tablo);

		return status;
	}

	#endregion

	#region Tablo ayarlari

	/// <summary>JSON tablo ayarlarını çözer; boşsa sabit alanlardan türetir.</summary>
	private static List<PaylasimTabloAyari> TabloAyarlariCoz(PaylasimSablonu sablon)
	{
		// The JSON column wins only when it parses to a non-empty list. Null, whitespace, "[]", a
		// JSON null or malformed text all fall through to the flag-derived list below.
		if (!string.IsNullOrWhiteSpace(sablon.TabloAyarlari))
		{
			try
			{
				// JsonAyar uses the web defaults (camelCase names, case-insensitive reads), the
				// same options BayraklariAyarlardanYaz writes with, so stored settings read back
				// consistently.
				List<PaylasimTabloAyari>? ayarlar
					= JsonSerializer.Deserialize<List<PaylasimTabloAyari>>(sablon.TabloAyarlari, JsonAyar);

				if (ayarlar != null && ayarlar.Count > 0)
				{
					return ayarlar;
				}
			}
			catch (JsonException)
			{
				// Bozuk JSON: sabit alanlardan dön.
			}
		}

		// Reached for empty or unusable JSON, so callers always get a full list with one entry per
		// enum value.
		return BayraklardanAyarlar(sablon);
	}

	/// <summary>Türlere özel bayraklardan dahil listesini üretir.</summary>
	private static List<PaylasimTabloAyari> BayraklardanAyarlar(PaylasimSablonu sablon)
	{
		// Only flag-backed tables are mapped: Secenekler and SecenekGruplari both follow
		// SeceneklerDahil, Salonlar and Masalar both follow MekanDahil, Receteler follows
		// RecetelerDahil and KomboBilesenleri follows KombolarDahil.
		Dictionary<PaylasimTablosu, bool> dahiller = new Dictionary<PaylasimTablosu, bool>
		{
			[PaylasimTablosu.Secenekler] = sablon.SeceneklerDahil,
			[PaylasimTablosu.SecenekGruplari] = sablon.SeceneklerDahil,
			[PaylasimTablosu.Receteler] = sablon.RecetelerDahil,
			[PaylasimTablosu.Receteler] = sablon.RecetelerDahil,
			[PaylasimTablosu.KomboBilesenleri] = sablon.KombolarDahil,
			[PaylasimTablosu.Salonlar] = sablon.MekanDahil,
			[PaylasimTablosu.Masalar] = sablon.MekanDahil
		};

		// Each PaylasimTablosu value yields one setting. A table missing from the map, such as
		// OdemeTipleri, gets Dahil = false if VarsayilanKapaliTablolar contains it and true
		// otherwise.
		return (from PaylasimTablosu tablo in Enum.GetValues<PaylasimTablosu>()
				select new PaylasimTabloAyari
				{
					Tablo = tablo,
					Dahil = dahiller.GetValueOrDefault(tablo, !PaylasimKatalogSabitleri.VarsayilanKapaliTablolar.Contains(tablo))
				}).ToList();
	}

	/// <summary>Ayar listesini geriye dönük uyumlu bayraklara yansıtır.</summary>
	private static void BayraklariAyarlardanYaz(PaylasimSablonu sablon, List<PaylasimTabloAyari> ayarlar)
	{
		// A table missing from the list counts as included here. AcikMi treats a missing table as
		// excluded, so the same list can read differently in the two places.
		bool Dahil(PaylasimTablosu tablo)
		{
			return ayarlar.FirstOrDefault(w => w.Tablo == tablo)?.Dahil ?? true;
		}

		// Only four flags exist, so SecenekGruplari and Masalar settings are not mirrored. For
		// example, Salonlar on and Masalar off still yields MekanDahil = true.
		sablon.SeceneklerDahil = Dahil(PaylasimTablosu.Secenekler);
		sablon.RecetelerDahil = Dahil(PaylasimTablosu.Receteler);
		sablon.KombolarDahil = Dahil(PaylasimTablosu.KomboBilesenleri);
		sablon.MekanDahil = Dahil(PaylasimTablosu.Salonlar);
		// The JSON is rewritten from exactly this list, so on the next read TabloAyarlariCoz
		// returns these settings rather than re-deriving them from the flags.
		sablon.TabloAyarlari = JsonSerializer.Serialize(ayarlar, JsonAyar);
	}

	#endregion

	#region Istek akisi

	/// <inheritdoc />
	public async Task<MellanexResultDto<PaylasimIstekRes>> IstekAlAsync(string subeLisansi, PaylasimIstekReq req)
	{
		MellanexResultDto<PaylasimIstekRes> status = new MellanexResultDto<PaylasimIstekRes>();

		// The ternary skips the database lookup when the license does not resolve; either a null
		// identity or an unresolved name ends in 403.
		SubeLisansKimligi? kimlik = this.subeLisansDogrulayici.SubeKimligiCoz(subeLisansi);
		string? subeAdi = kimlik == null ? null : await this.SubeAdiCozAsync(kimlik, req);

		if (kimlik == null || subeAdi == null)
		{
			return status.Set(HttpStatusCode.Forbidden, "Şube lisansı doğrulanamadı; veri eşitlemesi reddedildi.");
		}

		Guid sablonIdOrNull;
		// An empty or unparseable SablonId, e.g. "abc", counts as no selection rather than an
		// error, and PaketGetirAsync later falls back to the default template. A parsed id must
		// match a template that is neither deleted nor inactive, or the request is refused with
		// 404.
		Guid? sablonId = Guid.TryParse(req.SablonId, out sablonIdOrNull) ? (Guid?)sablonIdOrNull : null;

		// Boş seçimde merkez varsayılanı kullanılır; seçilen şablon doğrulanır.
		if (sablonId.HasValue && !await this.Sablonlar().AnyAsync(w => w.Id == sablonId && w.RowIsActive))
		{
			return status.Set(HttpStatusCode.NotFound, "Paylaşım şablonu bulunamadı.");
		}

		// A new request starts as Beklemede with a random 32-hex-digit token ("N" format).
		// DurumGetirAsync only exposes that token once the request is approved.
		MerkezPaylasimIstegi istek = new MerkezPaylasimIstegi
		{
			SubeAdi = subeAdi,
			SubeKimligi = kimlik.Slug,
			SablonId = sablonId,
			Durum = PaylasimDurumu.Beklemede,
			Token = Guid.NewGuid().ToString("N"),
			IstekTarihi = DateTime.UtcNow
		};

		// The request is saved before IstekDegistiAsync so that the broadcast describes a stored
		// row.
		this.context.Set<MerkezPaylasimIstegi>().Add(istek);
		await this.context.SaveChangesAsync();

		// Bekleyen isteklerin canlı yenilenmesi için değişiklik yayınlanır.
		await this.IstekDegistiAsync(istek);

		status.Result = new PaylasimIstekRes { IstekId = istek.Id, Durum = istek.Durum };

		return status;
	}

	/// <summary>Lisanstan türetilen şube adını çözer; kayıtlı şube bulunamazsa eski formatta gönderilen ada veya slug'a düşer.</summary>
	private async Task<string?> SubeAdiCozAsync(SubeLisansKimligi kimlik, PaylasimIstekReq req)
	{
		// Query filters are bypassed so no global filter on Subeler narrows the match; LisansaAit
		// applies the license criteria.
		string? subeAdi = await this.context.Subeler
			.IgnoreQueryFilters()
			.LisansaAit(kimlik)
			.Select(s => s.Ad)
			.FirstOrDefaultAsync();

		// A found name is returned as is. If nothing is found but the license carries
		// SubeIsletmeNo, null is returned here too, which IstekAlAsync turns into 403.
		if (subeAdi != null || kimlik.SubeIsletmeNo != null)
		{
			return subeAdi;
		}

		// Eski (kimliksiz) formatta başka bir şube slug'ıyla çakışıyorsa yetkisiz say.
		bool baskaKayitVar = await this.context.Subeler
			.IgnoreQueryFilters()
			.AnyAsync(w => w.SunucuSlug == kimlik.Slug);

		// Legacy licenses without SubeIsletmeNo: a slug already used by a branch row is refused.
		// Otherwise the trimmed request name is used ("  Şube A " becomes "Şube A"), or the slug
		// when no name was sent.
		return baskaKayitVar ? null : (string.IsNullOrWhiteSpace(req.SubeAdi) ? kimlik.Slug : req.SubeAdi.Trim());
	}

	/// <inheritdoc />
	public async Task<MellanexResultDto<List<PaylasimIstekSatiri>>> IstekleriGetirAsync(PaylasimDurumu? durum)
	{
		MellanexResultDto<List<PaylasimIstekSatiri>> status = new MellanexResultDto<List<PaylasimIstekSatiri>>();

		// Soft-deleted requests never appear in the list.
		IQueryable<MerkezPaylasimIstegi> sorgu = this.context.Set<MerkezPaylasimIstegi>().Where(w => !w.RowIsDeleted);

		// Without a filter, pending requests come first and then everything newest first. With a
		// filter, only that status is returned, newest first.
		sorgu = durum == null ? sorgu.OrderBy(o => o.Durum == PaylasimDurumu.Beklemede ? 0 : 1).ThenByDescending(o => o.IstekTarihi)
							  : sorgu.Where(w => w.Durum == durum).OrderByDescending(o => o.IstekTarihi);

		// SablonAdi comes from a correlated subquery that ignores the template's deleted flag, so
		// names of soft-deleted templates still show. It is null when SablonId is null (default
		// template) or no row matches.
		List<PaylasimIstekSatiri> satirlar = await sorgu.Select(s => new PaylasimIstekSatiri
		{
			Id = s.Id,
			SubeAdi = s.SubeAdi,
			SablonAdi = this.context.PaylasimSablonlari.Where(w => w.Id == s.SablonId).Select(x => x.Ad).FirstOrDefault(),
			Durum = s.Durum,
			IstekTarihi = s.IstekTarihi,
			YanitTarihi = s.YanitTarihi,
			RedNedeni = s.RedNedeni
		}).ToListAsync();

		status.Result = satirlar;

		return status;
	}

	/// <inheritdoc />
	public async Task<MellanexResultDto> OnaylaAsync(Guid istekId)
	{
		MellanexResultDto status = new MellanexResultDto();

		MerkezPaylasimIstegi? istek = await this.IstegiBulAsync(istekId);

		if (istek == null)
		{
			return status.Set(HttpStatusCode.NotFound, "Paylaşım isteği bulunamadı.");
		}

		// Only Beklemede requests can move, so approving twice or approving a rejected request
		// returns 400 without any save.
		if (istek.Durum != PaylasimDurumu.Beklemede)
		{
			return status.Set(HttpStatusCode.BadRequest, "Bu istek artık beklemede değil.");
		}

		istek.Durum = PaylasimDurumu.Onaylandi;
		istek.YanitTarihi = DateTime.UtcNow;
		// The save persists the tracked request loaded by IstegiBulAsync before the change is
		// broadcast.
		await this.context.SaveChangesAsync();

		// Paneller onay değişikliğinden haberdar edilir.
		await this.IstekDegistiAsync(istek);

		return status;
	}

	/// <inheritdoc />
	public async Task<MellanexResultDto> ReddetAsync(Guid istekId, string neden)
	{
		MellanexResultDto status = new MellanexResultDto();

		MerkezPaylasimIstegi? istek = await this.IstegiBulAsync(istekId);

		if (istek == null)
		{
			return status.Set(HttpStatusCode.NotFound, "Paylaşım isteği bulunamadı.");
		}

		if (istek.Durum != PaylasimDurumu.Beklemede)
		{
			return status.Set(HttpStatusCode.BadRequest, "Bu istek artık beklemede değil.");
		}

		// The reason is checked after the state, so an empty reason on an already answered request
		// reports "not pending" instead.
		if (string.IsNullOrWhiteSpace(neden))
		{
			return status.Set(HttpStatusCode.BadRequest, "Reddetme nedeni zorunludur.");
		}

		istek.Durum = PaylasimDurumu.Reddedildi;
		// The trimmed reason is stored and later returned by DurumGetirAsync and
		// IstekleriGetirAsync.
		istek.RedNedeni = neden.Trim();
		istek.YanitTarihi = DateTime.UtcNow;
		await this.context.SaveChangesAsync();

		await this.IstekDegistiAsync(istek);

		return status;
	}

	/// <inheritdoc />
	public async Task<MellanexResultDto<PaylasimDurumRes>> DurumGetirAsync(Guid istekId)
	{
		MellanexResultDto<PaylasimDurumRes> status = new MellanexResultDto<PaylasimDurumRes>();

		MerkezPaylasimIstegi? istek = await this.IstegiBulAsync(istekId);

		if (istek == null)
		{
			return status.Set(HttpStatusCode.NotFound, "Paylaşım isteği bulunamadı.");
		}

		// The token is revealed only while Durum is Onaylandi; after Tamamlandi or Reddedildi it
		// comes back null, so the branch can fetch the package at most once.
		status.Result = new PaylasimDurumRes
		{
			Durum = istek.Durum,
			Token = istek.Durum == PaylasimDurumu.Onaylandi ? istek.Token : null,
			RedNedeni = istek.RedNedeni
		};

		return status;
	}

	#endregion

	#region Paket

	/// <inheritdoc />
	public async Task<MellanexResultDto<MenuPaylasimPaketi>> PaketGetirAsync(string token)
	{
		MellanexResultDto<MenuPaylasimPaketi> status = new MellanexResultDto<MenuPaylasimPaketi>();

		// Lookup is by exact token match; an unknown, deleted, pending, rejected or already
		// completed request all get the same 403.
		MerkezPaylasimIstegi? istek = await this.context.Set<MerkezPaylasimIstegi>()
			.FirstOrDefaultAsync(w => w.Token == token && !w.RowIsDeleted);

		if (istek == null || istek.Durum != PaylasimDurumu.Onaylandi)
		{
			return status.Set(HttpStatusCode.Forbidden, "Geçersiz ya da onaylanmamış paylaşım anahtarı.");
		}

		// Şablon seçilmemişse varsayılan şablon kullanılır.
		PaylasimSablonu? sablon = istek.SablonId == null
			? VarsayilanSablon()
			: await this.Sablonlar().AsNoTracking().FirstOrDefaultAsync(w => w.Id == istek.SablonId);

		// Reached when the chosen template was soft-deleted after the request was made. Sablonlar
		// does not check RowIsActive, so an inactive template still produces a package here.
		if (sablon == null)
		{
			return status.Set(HttpStatusCode.NotFound, "Paylaşım şablonu bulunamadı.");
		}

		// The package is built before the status changes. If building throws, the request stays
		// Onaylandi and the same token can be retried.
		status.Result = await this.PaketiOlusturAsync(sablon);

		// Anahtar tek kullanımlıktır; istek tamamlandı olarak işaretlenir.
		istek.Durum = PaylasimDurumu.Tamamlandi;
		// After this save the token fails the Onaylandi check on any later call.
		istek.YanitTarihi = DateTime.UtcNow;
		await this.context.SaveChangesAsync();

		await this.IstekDegistiAsync(istek);

		return status;
	}

	#endregion

	#region Sablonlar

	/// <inheritdoc />
	public async Task<MellanexResultDto<List<SablonOzeti>>> SablonlariGetirAsync()
	{
		MellanexResultDto<List<SablonOzeti>> status = new MellanexResultDto<List<SablonOzeti>>();

		// Only active templates are listed. When none exist, the synthetic default from
		// VarsayilanSablon is shown instead.
		List<PaylasimSablonu> sablonlar = await this.Sablonlar()
			.AsNoTracking()
			.Where(w => w.RowIsActive)
			.OrderBy(o => o.Ad)
			.ToListAsync();

		if (sablonlar.Count == 0)
		{
			sablonlar = new List<PaylasimSablonu> { VarsayilanSablon() };
		}

		List<SablonOzeti> ozetler = new List<SablonOzeti>();

		foreach (PaylasimSablonu sablon in sablonlar)
		{
			// Awaited one at a time because a DbContext does not support concurrent operations.
			// Each summary runs two count queries.
			ozetler.Add(await this.OzetCikarAsync(sablon));
		}

		status.Result = ozetler;

		return status;
	}

	/// <inheritdoc />
	public async Task<MellanexResultDto<List<PaylasimSablonuRes>>> SablonTanimlariAsync()
	{
		MellanexResultDto<List<PaylasimSablonuRes>> status = new MellanexResultDto<List<PaylasimSablonuRes>>();

		// Unlike SablonlariGetirAsync, inactive templates are included and there is no default
		// fallback, so the list can be empty.
		List<PaylasimSablonu> sablonlar = await this.Sablonlar()
			.AsNoTracking()
			.OrderBy(o => o.Ad)
			.ToListAsync();

		List<PaylasimSablonuRes> sonuc = new List<PaylasimSablonuRes>();

		foreach (PaylasimSablonu sablon in sablonlar)
		{
			sonuc.Add(await this.YanitaCevirAsync(sablon));
		}

		status.Result = sonuc;

		return status;
	}

	/// <inheritdoc />
	public async Task<MellanexResultDto<PaylasimSablonuRes>> SablonKaydetAsync(Guid? id, PaylasimSablonuReq req)
	{
		MellanexResultDto<PaylasimSablonuRes> status = new MellanexResultDto<PaylasimSablonuRes>();

		if (string.IsNullOrWhiteSpace(req.Ad))
		{
			return status.Set(HttpStatusCode.BadRequest, "Şablon adı zorunludur.");
		}

		string ad = req.Ad.Trim();

		// Names must be unique among non-deleted templates, including inactive ones. When id is
		// null every row counts; when editing, the template's own row is excluded.
		if (await this.Sablonlar().AnyAsync(w => w.Ad == ad && w.Id != id))
		{
			return status.Set(HttpStatusCode.Conflict, "Bu adla bir paylaşım şablonu zaten var.");
		}

		// Editing a missing or soft-deleted template ends in 404 without changes.
		PaylasimSablonu? sablon = id == null
			? new PaylasimSablonu()
			: await this.Sablonlar().FirstOrDefaultAsync(w => w.Id == id);

		if (sablon == null)
		{
			return status.Set(HttpStatusCode.NotFound, "Paylaşım şablonu bulunamadı.");
		}

		sablon.Ad = ad;
		sablon.Aciklama = string.IsNullOrWhiteSpace(req.Aciklama) ? null : req.Aciklama.Trim();
		sablon.SeceneklerDahil = req.SeceneklerDahil;
		sablon.RecetelerDahil = req.RecetelerDahil;
		sablon.KombolarDahil = req.KombolarDahil;
		sablon.MekanDahil = req.MekanDahil;
		// Duplicate category ids are dropped; an empty list later means all central categories.
		sablon.KategoriIdleri = req.KategoriIdleri.Distinct().ToList();

		// Tablo ayarları gönderildiyse geriye dönük alanlar da bunlardan türetilir.
		if (req.Tablolar.Count > 0)
		{
			// When table settings are sent, the four flags just copied from the request are
			// overwritten from them. For example, SeceneklerDahil = false with Secenekler Dahil =
			// true in Tablolar stores true.
			BayraklariAyarlardanYaz(sablon, req.Tablolar);
		}
		else
		{
			// Without table settings, the flags are expanded to a full list and written back. The
			// flags keep their values and TabloAyarlari is always refreshed.
			BayraklariAyarlardanYaz(sablon, BayraklardanAyarlar(sablon));
		}

		if (id == null)
		{
			// Only new templates are added; an existing one is already tracked from the lookup
			// above.
			this.context.Set<PaylasimSablonu>().Add(sablon);
		}

		await this.context.SaveChangesAsync();

		// RowIsActive is compared with the value present after the first save, and a second save
		// runs only when it differs from req.Aktif.
		if (sablon.RowIsActive != req.Aktif)
		{
			sablon.RowIsActive = req.Aktif;
			await this.context.SaveChangesAsync();
		}

		status.Result = await this.YanitaCevirAsync(sablon);

		return status;
	}

	/// <inheritdoc />
	public async Task<MellanexResultDto> SablonSilAsync(Guid id)
	{
		MellanexResultDto status = new MellanexResultDto();

		// Already deleted templates are filtered out, so deleting twice returns 404.
		PaylasimSablonu? sablon = await this.Sablonlar().FirstOrDefaultAsync(w => w.Id == id);

		if (sablon == null)
		{
			return status.Set(HttpStatusCode.NotFound, "Paylaşım şablonu bulunamadı.");
		}

		// Soft delete: geçmiş isteklerdeki bağ kopmasın diye satır silinmiş olarak işaretlenir.
		sablon.RowIsDeleted = true;
		await this.context.SaveChangesAsync();

		return status;
	}

	/// <summary>Silinmemiş şablon kümesi.</summary>
	private IQueryable<PaylasimSablonu> Sablonlar()
	{
		// Excludes only deleted rows. Callers that need active templates add their own RowIsActive
		// filter.
		return this.context.Set<PaylasimSablonu>().Where(w => !w.RowIsDeleted);
	}

	/// <summary>Hiç şablon yokken sunulan, boş kimlikli varsayılan şablon (seçenek, reçete ve kombo dahil).</summary>
	private static PaylasimSablonu VarsayilanSablon()
	{
		// MekanDahil and TabloAyarlari stay at their defaults, so its table settings come from
		// BayraklardanAyarlar.
		return new PaylasimSablonu
		{
			Id = Guid.Empty,
			Ad = "Merkezi Menü",
			SeceneklerDahil = true,
			RecetelerDahil = true,
			KombolarDahil = true
		};
	}

	/// <summary>Şablonun kapsadığı merkezi kategori kümesi (KategoriIdleri boşsa tüm silinmemiş kategoriler).</summary>
	private IQueryable<UrunKategori> SablonKategorileri(PaylasimSablonu sablon)
	{
		// An empty id list selects every non-deleted central category (SubeId null); otherwise
		// only the listed ids match.
		List<Guid> idler = sablon.KategoriIdleri;

		return this.context.Set<UrunKategori>()
			.IgnoreQueryFilters()
			.Where(w => w.SubeId == null && !w.RowIsDeleted && (idler.Count == 0 || idler.Contains(w.Id)));
	}

	/// <summary>Şablonun kapsadığı merkezi ürün kümesi (seçili kategorilere ait silinmemiş ürünler).</summary>
	private IQueryable<Urun> SablonUrunleri(PaylasimSablonu sablon)
	{
		// Left as a query, not a list, so the category filter becomes a subquery of the product
		// query.
		IQueryable<Guid> kategoriler = this.SablonKategorileri(sablon).Select(s => s.Id);

		return this.context.Set<Urun>()
			.IgnoreQueryFilters()
			.Where(w => w.SubeId == null && !w.RowIsDeleted && kategoriler.Contains(w.KategoriId));
	}

	/// <summary>Şablon bayrakları ve seçili ürünlerden şubeye gidecek paketi üretir.</summary>
	private async Task<MenuPaylasimPaketi> PaketiOlusturAsync(PaylasimSablonu sablon)
	{
		MenuPaylasimPaketi paket = new MenuPaylasimPaketi();

		// Categories and products are loaded for every template; the flags below only decide which
		// related tables are added.
		paket.Kategoriler = await this.SablonKategorileri(sablon).AsNoTracking().ToListAsync();
		paket.Urunler = await this.SablonUrunleri(sablon).AsNoTracking().ToListAsync();

		List<Guid> urunIdler = paket.Urunler.Select(s => s.Id).ToList();

		// These four blocks are chosen by the boolean flags; the per-table list is consulted only
		// afterwards.
		if (sablon.SeceneklerDahil)
		{
			await this.SecenekleriEkleAsync(paket, urunIdler);
		}

		if (sablon.RecetelerDahil)
		{
			await this.ReceteleriEkleAsync(paket, urunIdler);
		}

		if (sablon.KombolarDahil)
		{
			await this.KombolariEkleAsync(paket, urunIdler);
		}

		if (sablon.MekanDahil)
		{
			await this.MekaniEkleAsync(paket);
		}

		// Tablo bazlı ayarlara göre tanımlar eklenir ve yalnız serbest sütunlar bırakılır.
		List<PaylasimTabloAyari> ayarlar = TabloAyarlariCoz(sablon);

		// Reads the seven definition tables according to the table settings before the column
		// filter runs, so they are trimmed as well.
		await this.TanimlariEkleAsync(paket, ayarlar);

		// For each table the filter receives only the names of columns the catalog marks with
		// Kilit == Yok.
		PaylasimPaketSuzgeci.Uygula(paket, ayarlar, tablo => this.katalog.Sutunlar(tablo)
			.Where(w => w.Kilit == PaylasimSutunKilidi.Yok)
			.Select(s => s.Ad));

		return paket;
	}

	/// <summary>Seçili ürünlerin seçenek grupları ve seçenekleri.</summary>
	private async Task SecenekleriEkleAsync(MenuPaylasimPaketi paket, List<Guid> urunIdler)
	{
		// Groups must be loaded first because option rows are found through the group ids. An
		// empty product list yields empty groups and options.
		paket.SecenekGruplari = await this.context.Set<UrunSecenekGrubu>()
			.IgnoreQueryFilters()
			.AsNoTracking()
			.Where(w => urunIdler.Contains(w.UrunId) && !w.RowIsDeleted)
			.ToListAsync();

		List<Guid> grupIdler = paket.SecenekGruplari.Select(s => s.Id).ToList();

		paket.Secenekler = await this.context.Set<UrunSecenek>()
			.IgnoreQueryFilters()
			.AsNoTracking()
			.Where(w => grupIdler.Contains(w.GrupId) && !w.RowIsDeleted)
			.ToListAsync();
	}

	/// <summary>Seçili ürünlerin reçeteleri ve bunlarda geçen stok kalemleri.</summary>
	private async Task ReceteleriEkleAsync(MenuPaylasimPaketi paket, List<Guid> urunIdler)
	{
		paket.Receteler = await this.context.Set<UrunRecete>()
			.IgnoreQueryFilters()
			.AsNoTracking()
			.Where(w => urunIdler.Contains(w.UrunId) && !w.RowIsDeleted)
			.ToListAsync();

		// Stock items are fetched by id alone, so every item any included recipe references is
		// added once.
		List<Guid> kalemIdler = paket.Receteler.Select(s => s.StokKalemId).Distinct().ToList();

		paket.StokKalemleri = await this.context.Set<StokKalem>()
			.IgnoreQueryFilters()
			.AsNoTracking()
			.Where(w => kalemIdler.Contains(w.Id))
			.ToListAsync();
	}

	/// <summary>Seçili ürünler arasındaki kombo bileşen ilişkileri.</summary>
	private async Task KombolariEkleAsync(MenuPaylasimPaketi paket, List<Guid> urunIdler)
	{
		// Both ends must be in the package's products. A combo whose component lies outside the
		// template's categories loses that link.
		paket.KomboBilesenleri = await this.context.Set<KomboBilesen>()
			.IgnoreQueryFilters()
			.AsNoTracking()
			.Where(w => urunIdler.Contains(w.KomboUrunId) && urunIdler.Contains(w.BilesenUrunId) && !w.RowIsDeleted)
			.ToListAsync();
	}

	/// <summary>Merkez salon ve masa iskeleti.</summary>
	private async Task MekaniEkleAsync(MenuPaylasimPaketi paket)
	{
		// Only the first row returned with MerkezMi set is used as the source of salons.
		Guid merkez = await this.context.Subeler.IgnoreQueryFilters()
			.Where(w => w.MerkezMi && !w.RowIsDeleted).Select(s => s.Id).FirstOrDefaultAsync();

		paket.Salonlar = await this.context.Salonlar.IgnoreQueryFilters()
			.AsNoTracking().Where(w => w.SubeId == merkez && !w.RowIsDeleted).ToListAsync();

		List<Guid> salonIdler = paket.Salonlar.Select(s => s.Id).ToList();

		// Tables are limited to the salons just loaded, so they follow the same central branch.
		paket.Masalar = await this.context.Masalar.IgnoreQueryFilters()
			.AsNoTracking().Where(w => salonIdler.Contains(w.SalonId) && !w.RowIsDeleted).ToListAsync();
	}

	/// <summary>Tablo ayarı dahil mi (ayar yoksa kapalı sayılır).</summary>
	private static bool AcikMi(List<PaylasimTabloAyari> ayarlar, PaylasimTablosu tablo)
	{
		// A missing entry or Dahil = false both count as off.
		return ayarlar.Any(w => w.Tablo == tablo && w.Dahil);
	}

	/// <summary>İlişkisiz tanımları, ayar dahil ise paket dizisi olarak ekler.</summary>
	private async Task TanimlariEkleAsync(MenuPaylasimPaketi paket, List<PaylasimTabloAyari> ayarlar)
	{
		// Tablo ayarı açıksa kaynağı listeler; değilse boş liste döner.
		async Task<List<T>> Cek<T>(PaylasimTablosu tablo, IQueryable<T> kaynak) where T : class
		{
			// When the table is off, its query is never run and an empty list is assigned.
			return AcikMi(ayarlar, tablo)
				? await kaynak.AsNoTracking().ToListAsync()
				: [];
		}

		// Each definition query comes from the catalog and is awaited in turn on the shared
		// context.
		paket.KdsIstasyonlari = await Cek(PaylasimTablosu.KdsIstasyonlari, this.katalog.KdsIstasyonlari());
		paket.OlcuBirimleri = await Cek(PaylasimTablosu.OlcuBirimleri, this.katalog.Merkezi<OlcuBirimi>());
		paket.Tedarikciler = await Cek(PaylasimTablosu.Tedarikciler, this.katalog.Merkezi<Tedarikci>());
		paket.OdemeTipleri = await Cek(PaylasimTablosu.OdemeTipleri, this.katalog.Merkezi<OdemeTipi>());
		paket.GiderTurleri = await Cek(PaylasimTablosu.GiderTurleri, this.katalog.Merkezi<GiderTuru>());
		paket.CariGruplari = await Cek(PaylasimTablosu.CariGruplari, this.katalog.Merkezi<CariGrup>());
		paket.SecenekSablonlari = await Cek(PaylasimTablosu.SecenekSablonlari, this.katalog.Merkezi<SecenekSablonu>());
	}

	/// <summary>Bir şablonu yönetim listesi özetine çevirir.</summary>
	private async Task<SablonOzeti> OzetCikarAsync(PaylasimSablonu sablon)
	{
		SablonOzeti ozet = new SablonOzeti
		{
			Id = sablon.Id == Guid.Empty ? "merkezi" : sablon.Id.ToString(),
			Ad = sablon.Ad,
			Aciklama = sablon.Aciklama,
			KategoriSayisi = await this.SablonKategorileri(sablon).CountAsync(),
			UrunSayisi = await this.SablonUrunleri(sablon).CountAsync(),
			Icerik = IcerikAdlari(sablon)
		};

		return ozet;
	}

	/// <summary>Bir şablonu düzenleme yanıtına çevirir (içerik bayrakları + kapsam sayıları).</summary>
	private async Task<PaylasimSablonuRes> YanitaCevirAsync(PaylasimSablonu sablon)
	{
		// Tablolar goes through TabloAyarlariCoz, so a template without stored JSON still returns
		// a full list derived from its flags.
		PaylasimSablonuRes res = new PaylasimSablonuRes
		{
			Id = sablon.Id,
			Ad = sablon.Ad,
			Aciklama = sablon.Aciklama,
			SeceneklerDahil = sablon.SeceneklerDahil,
			RecetelerDahil = sablon.RecetelerDahil,
			KombolarDahil = sablon.KombolarDahil,
			MekanDahil = sablon.MekanDahil,
			KategoriIdleri = sablon.KategoriIdleri,
			Tablolar = TabloAyarlariCoz(sablon),
			Aktif = sablon.RowIsActive,
			KategoriSayisi = await this.SablonKategorileri(sablon).CountAsync(),
			UrunSayisi = await this.SablonUrunleri(sablon).CountAsync()
		};

		return res;
	}

	/// <summary>Şablon özetindeki paket içerik adları.</summary>
	private static List<string> IcerikAdlari(PaylasimSablonu sablon)
	{
		// Categories and products are always listed because every package contains them.
		List<string> sonuc = new List<string> { "Kategori ve ürünler" };

		if (sablon.SeceneklerDahil)
		{
			sonuc.Add("Seçenekler");
		}

		if (sablon.RecetelerDahil)
		{
			sonuc.Add("Reçeteler");
		}

		if (sablon.KombolarDahil)
		{
			sonuc.Add("Menü (kombo) içerikleri");
		}

		if (sablon.MekanDahil)
		{
			sonuc.Add("Salon ve masalar");
		}

		List<PaylasimTabloAyari> ayarlar = TabloAyarlariCoz(sablon);

		// Only tables that are off by default and switched on here are appended, using TabloAdlari
		// labels; default-on tables are not named.
		sonuc.AddRange(PaylasimKatalogSabitleri.VarsayilanKapaliTablolar
			.Where(w => AcikMi(ayarlar, w))
			.Select(s => PaylasimKatalogSabitleri.TabloAdlari[s]));

		return sonuc;
	}

	#endregion

	#region Yardimci

	/// <summary>Paylaşım isteğindeki değişikliği (`PaylasimIstegiDegisti`) anlık olay kanalında yayınlar.</summary>
	private Task IstekDegistiAsync(MerkezPaylasimIstegi istek)
	{
		// Published on the Tanim channel with entity "PaylasimIstegi". Durum is sent as its enum
		// name, e.g. "Onaylandi".
		return this.olayYayinServisi.YayinlaAsync(
			OlayKanal.Tanim,
			"PaylasimIstegi",
			istek.Id,
			"PaylasimIstegiDegisti",
			new
			{
				Id = istek.Id,
				SubeAdi = istek.SubeAdi,
				Durum = istek.Durum.ToString()
			});
	}

	/// <summary>İstek kimliğine göre kaydı getirir.</summary>
	private Task<MerkezPaylasimIstegi?> IstegiBulAsync(Guid istekId)
	{
		// Returns a tracked entity, so state edits made by callers are written by their
		// SaveChangesAsync.
		return this.context.Set<MerkezPaylasimIstegi>().FirstOrDefaultAsync(w => w.Id == istekId && !w.RowIsDeleted);
	}

	/// <summary>Şablon ayarları için paylaşımlı JSON seçenekleri.</summary>
	private static readonly JsonSerializerOptions JsonAyar = new JsonSerializerOptions(
		JsonSerializerDefaults.Web);

	#endregion
}
