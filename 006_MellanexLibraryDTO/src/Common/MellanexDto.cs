namespace Mellanex.Library.DTO.Common
{
    /// <summary>
    /// 基础 dto
    /// </summary>
    public class MellanexDto
    {
        /// <summary>
        /// Empty base type with no members; the parameterless constructor leaves nothing to
        /// initialise.
        /// </summary>
        public MellanexDto()
        {
        }
    }
}
