/*
 * Two small requests: one with an optional Id, and one with a Tur string and a push flag.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class BildirimOkunduReq
{
    public Guid? Id { get; set; }
}

public class BildirimTercihiReq
{
    public string Tur { get; set; } = string.Empty;
    public bool PushAcik { get; set; }
}
