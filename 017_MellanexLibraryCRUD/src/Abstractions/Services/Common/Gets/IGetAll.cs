/*
 * Declares a read contract that returns all records of a DTO type inside a result wrapper.
 */
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;

/// <summary>
/// دسترسی به داده‌ی جدول    
/// </summary>
public interface IGetAll<TResDto> where TResDto : MellanexDto
{
    /// <summary>
    /// Query options are typed to the response DTO, so OData filtering and ordering refer to its
    /// properties.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<TResDto>>> GetAllAsync(ODataQueryOptions<TResDto> queryOptions);
}
