/*
 * One line of a muhasebe fişi, linked by FisId and placed by Sira, posting a debit and a credit
 * amount to an account code.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class MuhasebeFisSatiri:MellanexBaseEntity
{
    public Guid FisId { get; set; }
    
    public short Sira { get; set; }
    
    public string HesapKodu { get; set; } = string.Empty;
    
    public string? HesapAdi { get; set; }
    /// <summary>
    /// Borc and Alacak are stored as two separate amounts on each line.
    /// </summary>
    public decimal Borc { get; set; }
    public decimal Alacak { get; set; }
    public string? Aciklama { get; set; }
    public virtual MuhasebeFisi? Fis { get; set; } 
}
