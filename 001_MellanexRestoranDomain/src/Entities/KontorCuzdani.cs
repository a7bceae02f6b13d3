using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir sahibin (işletme, bayi veya BOSS'un kendisi) elindeki ve dağıtıma
/// açık bakiye bilgisi. Bütün kurumların kendi elindeki bakiyesi de
/// yine bir cüzdan olarak tutulur.
/// </summary>
public class KontorCuzdani:MellanexBaseEntity
{
    /// <summary>
    /// New wallets default to the Isletme owner type unless it is set explicitly.
    /// </summary>
    public KontorSahipTipi SahipTipi { get; set; } = KontorSahipTipi.Isletme;

    /// <summary>
    /// Hangi üst cüzdana bağlı olduğu. Üst cüzdan yoksa null.
    /// </summary>
    public Guid? UstCuzdaniId { get; set; }

    /// <summary>
    /// Harcanabilir anlık bakiye — banka hesabındaki bakiyeyle aynı mantık.
    /// </summary>
    public int Bakiye { get; set; }

    /// <summary>
    /// Bu eşiğin altına düşünce "az kontör kaldı" uyarısı üretilir.
    /// 0 ise uyarı üretilmez.
    /// </summary>
    public int DusukBakiyeEsigi { get; set; }

    /// <summary>
    /// Bu cüzdanda biriken kontörlerin geçerlilik bitiş tarihi.
    /// Boşsa süresiz.
    /// </summary>
    public DateTime? SonKullanma { get; set; }
}
