namespace Mellanex.Restoran.Application.Abstractions.EDonusum;

/// <summary>
/// Mali mühür ile imzalama kontratı.
/// </summary>
public interface IMaliMuhurSaglayici
{
    /// <summary>
    /// Callers check Hazir before calling Imzala.
    /// </summary>
    bool Hazir { get; }

    /// <summary>Veriyi mali mühürle imzalar.</summary>
    byte[] Imzala(byte[] veri);

    /// <summary>Mühürün açık anahtarı (Base64).</summary>
    string AcikAnahtarBase64 { get; }
}
