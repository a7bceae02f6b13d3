using Mellanex.Library.DTO.Common;

namespace Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;

/// <summary>
/// دسترسی به داده
/// </summary>
public interface IGetById<TResDto> where TResDto : MellanexDto
{
    /// <summary>
    /// دریافت رکورد با استفاده از شناسه
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Task<MellanexResultDto<TResDto>> GetByIdAsync(Guid id);
}
