/*
 * Builds a POST request that adds one signatory to a contract. The contract is found by contractId
 * or bizId, and the whole object is serialized to JSON by HttpJsonConvert.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Tools;
using System;

namespace PelroVo.Bean.Request
{
    public class SignatoryAddRequest : IHttpRequest
    {
        /// <summary>
        /// 合同Id，与业务Id任选其一<br>
        /// 使用 contractId 指定合同
        /// </summary>
        private String contractId;
        /// <summary>
        /// 第三方合同Id，与合同Id任选其一<br>
        /// 使用 bizId 指定合同
        /// </summary>
        private String bizId;
        /// <summary>
        /// 企业名称
        /// </summary>
        private String tenantName;
        /// <summary>
        /// 签署方
        /// </summary>
        private Signatory signatory;

        public SignatoryAddRequest()
        {
            
        }

        /// <summary>
        /// Fills only contractId and the signatory. bizId and tenantName stay null and are set
        /// through the properties when needed.
        /// </summary>
        public SignatoryAddRequest(string contractId, Signatory signatory)
        {
            this.contractId = contractId;
            this.signatory = signatory;
        }

        public string ContractId { get => contractId; set => contractId = value; }
        public Signatory Signatory { get => signatory; set => signatory = value; }
        public string BizId { get => bizId; set => bizId = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }

        public HttpParamers GetHttpParamers()
        {
            // The nested Signatory object is serialized together with this request, so its own
            // fields make up part of the JSON body.
            String paramJson = HttpJsonConvert.SerializeObject(this);
            return HttpParamers.PostJsonParamers(paramJson);
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.ADD_SIGNATORY;
        }
    }
}
