using Mellanex.Library.DTO.Common;

namespace Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;

/// <summary>
/// Okuma sözleşmelerinin ortak işareti.
/// </summary>
public interface ICommonGets<TResDto> where TResDto : MellanexDto
{
}
