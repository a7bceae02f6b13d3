/*
 * Builds unique product codes for a category and unique salon codes, adding each issued code to
 * the caller's set so later calls skip it. Product codes come from the category's prefix and
 * counter, with the prefix rebuilt from the category name when it fails the template check.
 */
using System;
using System.Collections.Generic;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Domain.Kodlar;

namespace Mellanex.Restoran.Persistence.Services.Paylasim;

public static class PaylasimKodlayici
{
    public static void SablonuHazirla(UrunKategori kategori)
    {
        // The counter restarts at 1 even when the existing prefix is kept.
        kategori.SonrakiKodDegeri = 1;
        if (KodUretici.SablonTanimliMi(kategori.KodOneki)) return;

        kategori.KodOneki = SalonKoduUretici.Uret(kategori.Ad);
        kategori.KodBasamak = 4;
    }

    public static string UrunKoduUret(UrunKategori kategori, ISet<string> kullanilanlar)
    {
        if (!KodUretici.SablonTanimliMi(kategori.KodOneki))
            kategori.KodOneki = SalonKoduUretici.Uret(kategori.Ad);

        if (kategori.SonrakiKodDegeri < 1) kategori.SonrakiKodDegeri = 1;

        const int guvenlik = 999999;
        for (int i = 0; i < guvenlik; i++)
        {
            var kod = KodUretici.Uret(kategori.KodOneki, kategori.KodAyraci, kategori.KodBasamak, kategori.SonrakiKodDegeri);
            // The counter advances even on a collision, so the next call resumes past taken codes.
            kategori.SonrakiKodDegeri++;
            if (kullanilanlar.Add(kod)) return kod;
        }

        throw new InvalidOperationException("Yeni ürün kodu üretilemedi.");
    }

    public static string SalonKoduUret(string salonAdi, ISet<string> kullanilanlar)
    {
        var temel = SalonKoduUretici.Uret(salonAdi);
        if (string.IsNullOrWhiteSpace(temel)) temel = "SLN";

        var kod = temel;
        var sira = 2;
        // On a collision, retries the base with suffixes 2, 3 and so on, each passed through
        // Duzenle.
        while (!kullanilanlar.Add(kod))
        {
            kod = SalonKoduUretici.Duzenle(temel + sira);
            sira++;
        }

        return kod;
    }
}
