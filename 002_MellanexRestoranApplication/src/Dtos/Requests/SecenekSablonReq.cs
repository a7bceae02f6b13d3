using Mellanex.Restoran.Application.Dtos.SecenekSablon;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    /// <summary>Bir ürünün mevcut SeçenekGrupları → yeni şablon olarak kaydetme isteği.</summary>
    public class SecenekSablonOlusturReq
    {
        /// <summary>
        /// The product whose current option groups are copied into the new template.
        /// </summary>
        public Guid UrunId { get; set; }
        public string Ad { get; set; } = string.Empty;
    }

    /// <summary>Şablonu ürüne uygulama isteği.</summary>
    public class SecenekSablonUygulaReq
    {
        public Guid UrunId { get; set; }
    }

    /// <summary>Şablon içeriğini düzenleme isteği (ad + gruplar).</summary>
    public class SecenekSablonKaydetReq
    {
        public string Ad { get; set; } = string.Empty;
        /// <summary>
        /// Holds the whole group set of the template as sent with this request.
        /// </summary>
        public List<SablonGrup> Gruplar { get; set; } = new();
    }
}
