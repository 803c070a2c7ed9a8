/*
 * Builds a POST request whose JSON body is this whole object, serialized by HttpJsonConvert. It
 * names a contract and the signatories on it.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Tools;
using System;

namespace PelroVo.Bean.Request
{
    public class ContractNoticeRequest : IHttpRequest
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
        /// 企业名称<br>
        /// 在企业发起的合同中可填写 tenantName 指定企业签署合同
        /// </summary>
        private String tenantName;
        /// <summary>
        /// 签署方Id（多个签署方以逗号分隔）
        /// </summary>
        private String signatoryId;

        public string ContractId { get => contractId; set => contractId = value; }
        public string BizId { get => bizId; set => bizId = value; }
        /// <summary>
        /// Signatory ids are not a list here. Several ids go in as one comma-separated string, for
        /// example "id1,id2".
        /// </summary>
        public string SignatoryId { get => signatoryId; set => signatoryId = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }

        public HttpParamers GetHttpParamers()
        {
            return HttpParamers.PostJsonParamers(HttpJsonConvert.SerializeObject(this));
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.CONTRACT_NOTICE;
        }
    }
}
