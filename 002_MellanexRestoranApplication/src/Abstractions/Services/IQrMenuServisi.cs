/*
 * Declares the QR menu service contract. Six members return MellanexResultDto<QrMenuDurumRes>, and
 * most take an optional UrunModulu that defaults to null. KaydiKapatAsync is the exception: it
 * requires a module. KayitOlAsync, SablonKaydetAsync and SecimleriKaydetAsync take no module at
 * all.
 */
using System.Collections.Generic;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IQrMenuServisi
{
    Task<MellanexResultDto<QrMenuDurumRes>> DurumGetirAsync(UrunModulu? modul = null);

    Task<MellanexResultDto<QrMenuDurumRes>> KayitOlAsync(QrMenuKayitReq req);

    Task<MellanexResultDto<QrMenuDurumRes>> KaydiKapatAsync(UrunModulu modul);

    Task<MellanexResultDto<QrMenuDurumRes>> AyarKaydetAsync(QrMenuAyarReq req, UrunModulu? modul = null);

    Task<MellanexResultDto<QrMenuDurumRes>> SablonKaydetAsync(QrMenuSablonReq req);

    Task<MellanexResultDto<QrMenuDurumRes>> SecimleriKaydetAsync(List<QrMenuSecimReq> secimler);

    Task<MellanexResultDto<QrMenuPaketi>> OnizlemeGetirAsync(UrunModulu? modul = null);

    /// <summary>
    /// Unlike the other members, this returns raw bytes with no result wrapper, and the nullable
    /// type means callers must handle a null result.
    /// </summary>
    Task<byte[]?> LogoGetirAsync(UrunModulu? modul = null);

    Task<MellanexResultDto<QrMenuGonderimRes>> GonderAsync(UrunModulu? modul = null);

    /// <summary>
    /// Returns a bare Task and takes no module argument, so it reports no outcome value to the
    /// caller.
    /// </summary>
    Task YayindakiMenuleriTazeleAsync();

    Task<MellanexResultDto> YayindanKaldirAsync(UrunModulu? modul = null);
}
