/*
 * Pairs a UrunModulu defaulting to Restoran with a Sablon string defaulting to empty.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class QrMenuSablonReq
{
    public UrunModulu Modul { get; set; } = UrunModulu.Restoran;
    public string Sablon { get; set; } = string.Empty;
}
