using com.peldanex.package;

namespace com.peldanex {
    /// <summary>
    /// AIPG提交事件委托方法
    /// </summary>
    /// <param name="resp">返回报文对象</param>
    public delegate void SendCallback(Response resp);
}
