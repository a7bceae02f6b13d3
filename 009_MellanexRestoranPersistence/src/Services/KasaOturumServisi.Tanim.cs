using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public partial class KasaOturumServisi
    : MellanexService<RestoranDbContext, KasaOturum, KasaOturumAcReq, KasaOturumRes>, IKasaOturumServisi
{
}
