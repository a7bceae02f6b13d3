/*
 * Checks whether a masa can be assigned to an adisyon, returning an HTTP status with a message
 * when it cannot and null when it can.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi
{
    /// <summary>
    /// A null result means the masa is usable. haricAdisyonId leaves that adisyon's own links out
    /// of the check, so re-checking an existing adisyon does not conflict with itself.
    /// </summary>
    private async Task<(System.Net.HttpStatusCode Statu, string? Neden)?> MasaUygunlugunuDogrulaAsync(
        Guid? masaId,
        Guid? haricAdisyonId)
    {
        if (!masaId.HasValue)
            return (System.Net.HttpStatusCode.BadRequest, "Masa satışı için masa seçilmelidir.");

        // Only active, non-deleted Masalar rows count, so an inactive or soft-deleted masa gives
        // NotFound.
        var masaVar = await _context.Masalar.AnyAsync(w =>
            w.Id == masaId.Value &&
            w.RowIsActive &&
            !w.RowIsDeleted);
        if (!masaVar)
            return (System.Net.HttpStatusCode.NotFound, "Masa bulunamadı.");

        // Conflict needs an active link to this masa whose adisyon is non-deleted and has Durum
        // Acik. Links to adisyonlar in any other state are ignored.
        var adisyonAtamasi = await _context.AdisyonMasalari.AnyAsync(w =>
            w.MasaId == masaId.Value &&
            w.RowIsActive &&
            !w.RowIsDeleted &&
            (haricAdisyonId == null || w.AdisyonId != haricAdisyonId.Value) &&
            _context.Adisyonlar.Any(a =>
                a.Id == w.AdisyonId &&
                a.Durum == AdisyonDurum.Acik &&
                !a.RowIsDeleted));
        if (adisyonAtamasi)
            return (System.Net.HttpStatusCode.Conflict, "Seçilen masada açık adisyon var.");

        return null;
    }
}
