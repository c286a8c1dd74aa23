using TORREBEX.Communication;

namespace TORREBEX.Tools
{
    /// <summary>
    /// Row shape for showing raw device data; every field is kept as text, including the on/off
    /// state.
    /// </summary>
    class RawDataView
    {
        /// <summary>
        /// 数据存放元器件位置
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// 数据存放元器件状态
        /// </summary>
        public string OXStr { get; set; }
        /// <summary>
        /// ASCII码内容
        /// </summary>
        public string AsciiValue { get; set; }
    }
}
