/*
 * Request for one CihazUygulamasi, where Ad and RenkKodu are empty-by-default strings and Sira is
 * a short.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KisiselKategoriReq : MellanexDto
{
    public CihazUygulamasi Uygulama { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string RenkKodu { get; set; } = string.Empty;
    public short Sira { get; set; }
}
