using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Tools;
using System;

namespace PelroVo.Bean.Request
{
    /// <summary>
    /// JSON POST that voids a contract. The whole object is serialized.
    /// </summary>
    public class ContractInvalidRequest : IHttpRequest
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
        /// 签章Id<br>
        /// 手机号验证方签名时使用手机号验证添加身份<br>
        /// 不单独使用
        /// </summary>
        private String sealId;
        /// <summary>
        /// 作废原因
        /// </summary>
        private String reason;
        /// <summary>
        /// 立即删除文件<br>
        /// true 删除，false保留
        /// </summary>
        private bool deleteDoc;
        /// <summary>
        /// 自动验证<br>
        /// true自动完成验证，false需要手动验证
        /// </summary>
        private bool autoSign=true;

        public string ContractId { get => contractId; set => contractId = value; }
        public string BizId { get => bizId; set => bizId = value; }
        public string SealId { get => sealId; set => sealId = value; }
        public string Reason { get => reason; set => reason = value; }
        public bool DeleteDoc { get => deleteDoc; set => deleteDoc = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }
        public bool AutoSign { get => autoSign; set => autoSign = value; }

        public HttpParamers GetHttpParamers()
        {
            return HttpParamers.PostJsonParamers(HttpJsonConvert.SerializeObject(this));
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.INVALID_CONTRACT;
        }
    }
}
