namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Çerçeve uzunluğunun neyi kapsadığı.
/// </summary>
public enum OkcUzunlukModu
{
    /// <summary>
    /// The modes differ in what the length covers: the body plus the LRC, the body alone, or the
    /// whole block.
    /// </summary>
    GovdeVeLrc = 1,
    SadeceGovde = 2,
    TumBlok = 3
}
