/*
 * Asynchronous queries for a PersonelRes, a yes/no check and an id; the record and id may be null.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IAktifPersonelServisi
{
    Task<PersonelRes?> GetirAsync();
    Task<bool> KayitliPersonelVarMiAsync();
    Task<Guid?> IdGetirAsync();
}
