using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Library.CRUD.Abstractions.Services.Common;

/// <summary>
/// دسترسی به داده‌ی تاریخی با امکان بازیابی
/// </summary>
/// <typeparam name="TReq"></typeparam>
/// <typeparam name="TRes"></typeparam>
public interface ICommonWithGetsService<TReq, TRes> : ICommonGets<TRes>, IGetAll<TRes>, IGetById<TRes>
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
