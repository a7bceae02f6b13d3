using Mellanex.Restoran.Application.Abstractions.Services;

namespace Mellanex.Restoran.Persistence.Services;

public partial class RaporServisi : IRaporServisi
{
}
