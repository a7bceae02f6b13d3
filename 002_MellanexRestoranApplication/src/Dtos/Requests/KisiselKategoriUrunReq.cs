/*
 * One class pairs an UrunId with a short Sira, and the other wraps a list of those that starts
 * empty.
 */
using System.Collections.Generic;

using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KisiselKategoriUrunReq : MellanexDto
{
    public Guid UrunId { get; set; }
    public short Sira { get; set; }
}

public class KisiselKategoriUrunListesiReq : MellanexDto
{
    public IList<KisiselKategoriUrunReq> Urunler { get; set; } = new List<KisiselKategoriUrunReq>();
}
