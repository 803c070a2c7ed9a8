namespace PelroVo.Bean.Request
{
    /// <summary>
    /// 签章统计信息
    /// </summary>
    public class SealSigStatisticsInfo
    {
    }
}
