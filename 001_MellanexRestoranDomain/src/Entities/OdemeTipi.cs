/*
 * Defines a payment method through independent flags for till entry, cash, posting to a customer
 * account, integration and sending to the OKC. It also holds a kind, a provider, an optional OKC
 * transaction type, a cash drawer setting, a list order and key-value parameters.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class OdemeTipi : MellanexBaseEntity, ISiraliVarlik
{
    public string Ad { get; set; } = string.Empty;
    
    /// <summary>
    /// Bu tipteki ödemeler kasaya girer mi.
    /// </summary>
    public bool KasayaGirer { get; set; } = true;
    
    public bool NakitMi { get; set; }
    
    /// <summary>
    /// Cari hesaba yazar.
    /// </summary>
    public bool CariMi { get; set; }
    
    public bool EntegrasyonluMu { get; set; }
    
    public bool OkcyeGonderilsinMi { get; set; }
    
    /// <summary>
    /// Tur defaults to Nakit while NakitMi defaults to false, because the enum and the flags are
    /// stored independently of each other.
    /// </summary>
    public OdemeTuru Tur { get; set; } = OdemeTuru.Nakit;
    
    public OdemeSaglayicisi Saglayici { get; set; } = OdemeSaglayicisi.Yok;
    
    public OkcIslemTuru? OkcIslemTuru { get; set; }
    
    public bool ParaCekmecesiAcilsin { get; set; }
    
    /// <summary>
    /// Listelemedeki sıra değeri.
    /// </summary>
    public short Sira { get; set; }
    
    /// <summary>
    /// Parametreler is nullable with no initializer, so new instances have no parameter list.
    /// </summary>
    public virtual ICollection<OdemeTipiParametresi>? Parametreler { get; set; }
}
