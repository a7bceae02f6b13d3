/*
 * Publishes domain events in two steps: it records each event as a queue row in the database, then
 * pushes a JSON message to live subscribers and the mobile bridge, and finally stamps the row as
 * processed.
 */
using Mellanex.Restoran.Application.Abstractions.Realtime;
using Mellanex.Restoran.Application.Abstractions.MobilKopru;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Mellanex.Restoran.Persistence.Services;

#region Olay Yayın Servisi
public class OlayYayinServisi : IOlayYayinServisi
{
    private readonly IMobilKopruYayinci _mobilKopruYayinci;
    private readonly RestoranDbContext _context;
    private readonly ICanliYayinServisi _canliYayinServisi;
    /// <summary>
    /// Shared serializer settings for the stored payload and the broadcast body: camelCase names,
    /// null properties omitted, reference cycles ignored and enums written as strings.
    /// </summary>
    private static readonly JsonSerializerOptions JsonAyarlari = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        ReferenceHandler = ReferenceHandler.IgnoreCycles,
        Converters = { new JsonStringEnumConverter() },
    };

    public OlayYayinServisi(RestoranDbContext context, ICanliYayinServisi canliYayinServisi,
        IMobilKopruYayinci mobilKopruYayinci)
    {
        _mobilKopruYayinci = mobilKopruYayinci;
        _context = context;
        _canliYayinServisi = canliYayinServisi;
    }

    public async Task YayinlaAsync(OlayKanal kanal, string agregaTipi, Guid agregaId, string olayTipi,
        object veri)
    {
        var olay = new OlayKuyrugu
        {
            Kanal = kanal,
            AgregaTipi = agregaTipi,
            AgregaId = agregaId,
            OlayTipi = olayTipi,
            Veri = JsonSerializer.Serialize(veri, JsonAyarlari),
        };
        await _context.OlayKuyruklari.AddAsync(olay);
        // The row is saved before broadcasting so values filled in during saving, such as Sira and
        // RowCreatedDate, can be copied into the message. This save also commits any other pending
        // changes in the same context.
        await _context.SaveChangesAsync();

        // The message carries the original object rather than the stored JSON string, so the
        // payload is serialised as part of the whole body.
        var mesaj = new OlayMesajiRes
        {
            Sira = olay.Sira,
            Kanal = kanal,
            AgregaTipi = agregaTipi,
            AgregaId = agregaId,
            OlayTipi = olayTipi,
            Veri = veri,
            OlusmaTarihi = olay.RowCreatedDate,
        };
        var govde = JsonSerializer.Serialize(mesaj, JsonAyarlari);
        await _canliYayinServisi.YayinlaAsync(kanal, govde);
        _mobilKopruYayinci.Yayinla(kanal, govde);

        // Set only after both broadcasts return; if either throws, IslenmeTarihi stays unset and
        // the row remains recorded as unprocessed.
        olay.IslenmeTarihi = DateTime.UtcNow;
        await _context.SaveChangesAsync();
    }
}
#endregion
