using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Mappers;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;


namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{
    public async Task<MellanexResultDto<PaketMusteriRes>> GetPaketMusteriAsync(string telefon)
    {
        var response = new MellanexResultDto<PaketMusteriRes>();

        var aranan = Kirp(telefon);

        if (string.IsNullOrEmpty(aranan))
            return response.Set(HttpStatusCode.BadRequest, "Telefon numarası zorunludur.");

        // Carilerde ara
        var cari = await _context.Cariler
            .Where(w => w.Tur == 1 && w.Telefon == aranan && !w.RowIsDeleted)
            .Select(s => new { s.Ad, s.Telefon, s.Adres })
            .FirstOrDefaultAsync();

        // Adisyonlarda da ara — son sipariş tarihi ve bilgileri için
        var adisyonlar = await Table
            .Where(w => w.MusteriTelefon == aranan && !w.RowIsDeleted)
            .OrderByDescending(o => o.AcilisTarihi)
            .Select(s => new
            {
                s.MusteriAdi,
                s.MusteriTelefon,
                s.MusteriAdres,
                s.AcilisTarihi
            })
            .Take(50)
            .ToListAsync();

        // Not found only when both the account lookup and the order lookup come back empty.
        if (cari == null && adisyonlar.Count == 0)
            return response.Set(HttpStatusCode.NotFound, "Bu telefon numarasıyla kayıtlı sipariş bulunamadı.");

        // The orders are sorted newest first, so the first one holds the latest details and date.
        var enSonAdisyon = adisyonlar.Count > 0 ? adisyonlar[0] : null;

        // Account fields win over order fields. SiparisSayisi counts only the loaded orders, so it
        // never goes above 50.
        response.Result = new PaketMusteriRes
        {
            MusteriAdi = cari?.Ad ?? enSonAdisyon?.MusteriAdi,
            MusteriTelefon = cari?.Telefon ?? enSonAdisyon?.MusteriTelefon,
            MusteriAdres = cari?.Adres ?? enSonAdisyon?.MusteriAdres,
            SiparisSayisi = adisyonlar.Count,
            SonSiparisTarihi = enSonAdisyon?.AcilisTarihi
        };

        return response;
    }

    public async Task<bool> RiskLimitiniAsanlarAsync(Cari cari, decimal tutar)
    {
        // A limit of zero or below means no limit, so the check never fails and no movements are
        // loaded.
        if (cari.RiskLimiti <= 0)
            return false;

        var cariHareketleri = await _context.CariHareketleri
            .Where(w => w.CariId == cari.Id && !w.RowIsDeleted)
            .Select(s => new { s.Tur, s.Tutar })
            .ToListAsync();

        // Starts from the opening balance; each Alacak movement adds its amount and every other
        // type subtracts it. Example: opening 100, Alacak 50, one other movement of 30, gives 120.
        var guncelBakiye = cari.AcilisBakiyesi
                         + cariHareketleri.Sum(h => h.Tur == CariHareketTuru.Alacak ? h.Tutar : -h.Tutar);

        // Reaching the limit exactly is not exceeding it. With balance 120, amount 30 and limit
        // 150 the result is false; amount 31 makes it true.
        return (guncelBakiye + tutar) > cari.RiskLimiti;
    }
}
