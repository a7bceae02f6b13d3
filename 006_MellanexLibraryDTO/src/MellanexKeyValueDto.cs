namespace Mellanex.Library.DTO
{
    /// <summary>
    /// 键值对 
    /// </summary>
    public class MellanexKeyValueDto
    {
        /// <summary>
        /// 键
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
    }
}
