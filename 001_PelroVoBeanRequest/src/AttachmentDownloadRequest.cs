/*
 * Builds a GET query that downloads a contract's attachments. GetHttpParamers gathers the fields
 * that are set, and GetRequestPath names the endpoint. These are the two methods the class
 * implements for IHttpRequest.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;

namespace PelroVo.Bean.Request
{
    public class AttachmentDownloadRequest : IHttpRequest
    {
        /// <summary>
        /// 合同Id
        /// </summary>
        private string contractId;
        /// <summary>
        /// 第三方合同Id
        /// </summary>
        private string bizId;
        /// <summary>
        /// 带二维码 True false
        /// </summary>
        private bool origin = true;
        
        /// <summary>
        /// 企业名称
        /// </summary>
        private string tenantName;

        public AttachmentDownloadRequest()
        {

        }

        public string ContractId { get => contractId; set => contractId = value; }
        public string BizId { get => bizId; set => bizId = value; }
        public bool Origin { get => origin; set => origin = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.GetParamers();
      
            // origin is sent on every call as "True" or "False" from bool.ToString(), and it
            // defaults to true. The other three fields are sent only when non-empty, so a request
            // with neither contractId nor bizId still goes out carrying only origin.
            paramers.AddParamer("origin", origin.ToString());
            if (!string.IsNullOrEmpty(contractId))
            {
                paramers.AddParamer("contractId", contractId);
            }
            if (!string.IsNullOrEmpty(bizId))
            {
                paramers.AddParamer("bizId", bizId);
            }
            if (!string.IsNullOrEmpty(tenantName))
            {
                paramers.AddParamer("tenantName", tenantName);
            }
            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.DOWNLOAD_ATTACHMENT;
        }
    }
}
