/*
 * Gathers the feature codes that controllers enforce through OzellikKisitiAttribute and checks
 * them against the registry returned by OzellikKayitlari. The constructor scans first and then
 * throws if any enforced code is missing from the registry. A mistyped code in an attribute
 * therefore fails when the catalog is constructed, not when a request reaches that action.
 */
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Ozellik;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Yetkilendirme;

/// <summary>
/// Controller'lari yansimayla tarayip <see cref="OzellikKisitiAttribute"/> ile isaretli ozellik kodlarini toplar;
/// kayit defterinde bulunmayan bir kod varsa olusturulurken hata verir.
/// </summary>
public sealed class OzellikKatalogu : IOzellikKatalogu
{
    public OzellikKatalogu()
    {
        UygulananKodlar = Tara();
        // Ordinal comparison, so a code that differs from a registry entry only in case counts as
        // unknown.
        var bilinen = Tumu.Select(o => o.Kod).ToHashSet(StringComparer.Ordinal);
        var bilinmeyen = UygulananKodlar.Where(kod => !bilinen.Contains(kod)).ToList();
        if (bilinmeyen.Count > 0)
        {
            throw new InvalidOperationException("OzellikKisiti kodlari kayit defterinde yok: " + string.Join(", ", bilinmeyen));
        }
    }

    public IReadOnlyList<OzellikKaydi> Tumu => OzellikKayitlari.Tumu();
    public IReadOnlyList<string> UygulananKodlar { get; }

    private static IReadOnlyList<string> Tara()
    {
        var kodlar = new HashSet<string>(StringComparer.Ordinal);
        // Scans only concrete types in the assembly holding Program that derive from
        // ControllerBase.
        foreach (var tip in typeof(Program).Assembly.GetTypes()
                     .Where(tip => typeof(ControllerBase).IsAssignableFrom(tip) && !tip.IsAbstract))
        {
            foreach (var nitelik in tip.GetCustomAttributes<OzellikKisitiAttribute>(inherit: true))
            {
                kodlar.Add(nitelik.OzellikKodu);
            }

            // DeclaredOnly leaves out public methods inherited from a base controller; only that
            // base's class-level attributes arrive, through inherit: true.
            foreach (var metot in tip.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                foreach (var nitelik in metot.GetCustomAttributes<OzellikKisitiAttribute>(inherit: true))
                {
                    kodlar.Add(nitelik.OzellikKodu);
                }
            }
        }

        // The set has already removed duplicates, so a code used on several actions appears once.
        return [.. kodlar];
    }
}
