namespace PelroVo.Bean.Request
{
    /// <summary>
    /// 骑缝章操作人
    /// </summary>
    public class Stamper
    {
    }
}
