/*
 * Holds the offset, limit and company name of a list query and renders them as parameters for a
 * request to send.
 */
using ObteniaClient.Http;

namespace PelroVo.Bean.Request
{
    /// <summary>
    /// Paging parameters of a list query, sent as GET parameters when set.
    /// </summary>
    public class PageBean
    {
        /// <summary>
        /// 企业名称
        /// </summary>
        private string tenantName;
        /// <summary>
        /// 查询开始位置(从0开始）
        /// </summary>
        private int? selectOffset;
        /// <summary>
        /// 查询记录总数
        /// </summary>
        private int? selectLimit;

        public string TenantName { get => tenantName; set => tenantName = value; }
        public int? SelectOffset { get => selectOffset; set => selectOffset = value; }
        public int? SelectLimit { get => selectLimit; set => selectLimit = value; }

        public HttpParamers GetHttpParamers()
        {
            // A null field is left out but zero is kept, so offset 0 gives selectOffset=0. An
            // empty name is left out like a null one. Parameters come out in the order offset,
            // limit, name.
            HttpParamers paramers = HttpParamers.GetParamers();
            if (selectOffset != null)
            {
                paramers.AddParamer("selectOffset", selectOffset.ToString());
            }
            if (selectLimit != null)
            {
                paramers.AddParamer("selectLimit", selectLimit.ToString());
            }
            if (!string.IsNullOrEmpty(tenantName))
            {
                paramers.AddParamer("tenantName", tenantName);
            }
            return paramers;
        }
    }
}
