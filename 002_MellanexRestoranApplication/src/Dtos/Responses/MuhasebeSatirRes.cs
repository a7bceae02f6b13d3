/*
 * Five plain response classes whose amounts are all decimals; only MuhasebeFisSatiriRes carries an
 * Id and a FisId, and HesapAdi is nullable wherever it appears, so callers must handle rows
 * without it.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public class MuhasebeFisSatiriRes
{
    public Guid Id { get; set; }
    public Guid FisId { get; set; }
    public short Sira { get; set; }
    public string HesapKodu { get; set; } = string.Empty;
    public string? HesapAdi { get; set; }
    public decimal Borc { get; set; }
    public decimal Alacak { get; set; }
    public string? Aciklama { get; set; }
}

/// <summary>
/// Same line fields as MuhasebeFisSatiriRes minus Id and FisId, so a row of this type cannot be
/// traced back to a stored line.
/// </summary>
public class YevmiyeSatiriRes
{
    public short Sira { get; set; }
    public string HesapKodu { get; set; } = string.Empty;
    public string? HesapAdi { get; set; }
    public decimal Borc { get; set; }
    public decimal Alacak { get; set; }
    public string? Aciklama { get; set; }
}

public class DefterKebirHareketRes
{
    public DateTime Tarih { get; set; }
    public string FisNo { get; set; } = string.Empty;
    public decimal Borc { get; set; }
    public decimal Alacak { get; set; }
    public decimal YuruyenBakiye { get; set; }
}

public class DonemSonucKalemiRes
{
    public string HesapKodu { get; set; } = string.Empty;
    public string? HesapAdi { get; set; }
    public decimal Tutar { get; set; }
}

/// <summary>
/// Seviye is an int, and the sums and balances are four separate decimals, each zero unless set.
/// </summary>
public class ResmiMizanSatiriRes
{
    public string HesapKodu { get; set; } = string.Empty;
    public string? HesapAdi { get; set; }
    public int Seviye { get; set; }
    public decimal BorcToplam { get; set; }
    public decimal AlacakToplam { get; set; }
    public decimal BorcBakiye { get; set; }
    public decimal AlacakBakiye { get; set; }
}
