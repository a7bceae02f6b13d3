namespace Mellanex.Lisans.Cekirdek
{
/// <summary>Lisans modül kümesi kurallarının ihlali.</summary>
public enum ModulKosulHatasi
{
    /// <summary>
    /// The name says the Boss module requires a desktop module.
    /// </summary>
    BossMasaustuModuluIster = 0,
    /// <summary>
    /// The name says the Kurye module requires a sales module.
    /// </summary>
    KuryeSatisModuluIster = 1,
}
}
