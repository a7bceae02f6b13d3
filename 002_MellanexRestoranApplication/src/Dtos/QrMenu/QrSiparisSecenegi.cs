/*
 * Immutable chosen option: group and option Guids, name, extra price.
 */
using System;

namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrSiparisSecenegi(Guid GrupId, Guid SecenekId, string Ad, decimal EkFiyat);
