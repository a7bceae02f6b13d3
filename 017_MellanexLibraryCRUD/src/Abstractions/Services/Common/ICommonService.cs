using Mellanex.Library.DTO.Common;

namespace Mellanex.Library.CRUD.Abstractions.Services.Common;

/// <summary>
/// دسترسی به داده‌ی تاریخی
/// </summary>
/// <typeparam name="TReq"></typeparam>
/// <typeparam name="TRes"></typeparam>
public interface ICommonService<TReq, TRes>
    where TReq : MellanexDto
    where TRes : MellanexDto
{

    /// <summary>
    /// افزودن
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    Task<MellanexResultDto<TRes>> AddAsync(TReq request);

    /// <summary>
    /// بازنگری
    /// </summary>
    /// <param name="id"></param>
    /// <param name="request"></param>
    /// <returns></returns>
    Task<MellanexResultDto<TRes>> UpdateAsync(Guid id, TReq request);

    /// <summary>
    /// بایگانی
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Task<MellanexResultDto> RemoveAsync(Guid id);
}
