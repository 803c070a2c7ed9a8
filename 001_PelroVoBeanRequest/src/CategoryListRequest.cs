/*
 * Builds a GET query for a paged category list. It hands all parameter building to a PageBean,
 * either one supplied by the caller or one assembled from this request's offset, limit and tenant
 * name.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;

namespace PelroVo.Bean.Request
{
    public class CategoryListRequest : IHttpRequest
    {
        /// <summary>
        /// 分页参数类
        /// </summary>
        private PageBean pageBean;

        /// <summary>
        /// 查询开始位置(从0开始）
        /// </summary>
        private int? selectOffset;

        /// <summary>
        /// 查询记录总数
        /// </summary>
        private int? selectLimit;

        /// <summary>
        /// 企业名称
        /// </summary>
        private string tenantName;

        public CategoryListRequest()
        {
            
        }

        public CategoryListRequest(PageBean pageBean)
        {
            this.pageBean = pageBean;
        }

        public PageBean PageBean { get => pageBean; set => pageBean = value; }
        public int? SelectOffset { get => selectOffset; set => selectOffset = value; }
        public int? SelectLimit { get => selectLimit; set => selectLimit = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }

        public HttpParamers GetHttpParamers()
        {
            // A PageBean given by the caller wins, and then SelectOffset, SelectLimit and
            // TenantName on this request are ignored. A PageBean built here is stored in the
            // field, so later changes to those three properties do not reach the next call either.
            if (pageBean == null)
            {
                pageBean = new PageBean();
                pageBean.TenantName = tenantName;
                pageBean.SelectOffset = selectOffset;
                pageBean.SelectLimit = selectLimit;
            }

            return pageBean.GetHttpParamers();
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.CATEGORY_LIST;
        }
    }
}
