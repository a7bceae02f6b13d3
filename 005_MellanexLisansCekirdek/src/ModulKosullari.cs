namespace Mellanex.Lisans.Cekirdek;

/// <summary>
/// Modul bitlerinin birbirine bagimliligi: Boss masaustu modulu olmadan,
/// Kurye satis modulu olmadan acilamaz.
/// </summary>
public static class ModulKosullari
{
    /// <summary>
    /// Maske icin masaustu modulu var mi (2^0 + 2^1 + 2^5 + 2^6 + 2^7)?
    /// Boss (8) bunsuz acilamaz.
    /// </summary>
    public static bool MasaustuModuluVarMi(byte maske) => (maske & 0b11100011) != 0;

    /// <summary>
    /// Maskenin ihlaline dair bir hata dondurur; ihlal yoksa null.
    /// </summary>
    public static ModulKosulHatasi? Denetle(byte maske)
    {
        // Boss is checked first, so a mask breaking both rules reports only the Boss error.
        if (Var(maske, 8) && !MasaustuModuluVarMi(maske))
            return ModulKosulHatasi.BossMasaustuModuluIster;
        // Kurye needs bit 1 or 2 (mask 3), a narrower set than the desktop mask.
        if (Var(maske, 16) && (maske & 3) == 0)
            return ModulKosulHatasi.KuryeSatisModuluIster;
        return null;
    }

    /// <summary>
    /// Kosulu saglanmayan bagimli modulleri maskeden sessizce dusurur.
    /// </summary>
    public static byte Uygula(byte maske)
    {
        // Both tests read the original mask, so dropping Boss cannot affect the Kurye decision.
        // For example, 24 becomes 0.
        var sonuc = maske;
        // 247 clears bit 8 (Boss).
        if (!MasaustuModuluVarMi(maske)) sonuc &= 247;
        // 239 clears bit 16 (Kurye).
        if ((maske & 3) == 0) sonuc &= 239;
        return sonuc;
    }

    private static bool Var(byte maske, byte bit) => (maske & bit) != 0;
}
