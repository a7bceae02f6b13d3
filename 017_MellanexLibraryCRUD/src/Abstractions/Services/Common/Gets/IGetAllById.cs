using Mellanex.Library.DTO.Common;

namespace Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;

/// <summary>
/// دسترسی به داده‌ی تاریخی    
/// </summary>
public interface IGetAllById<TResDto> where TResDto : MellanexDto
{
    /// <summary>
    /// Unlike GetAllAsync, this lookup takes no query options, so callers cannot filter, sort or
    /// page the records returned for this identifier.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<TResDto>>> IGetAllByIdAsync(Guid id);
}
