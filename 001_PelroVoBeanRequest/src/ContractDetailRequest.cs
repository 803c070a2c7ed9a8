/*
 * Builds a GET query for a contract's details. The contract is picked by contractId or bizId,
 * optionally for a tenant. Five nullable switches ask for extra sections: sign records, operator
 * records, locations, related contracts and seal statistics.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using System;

namespace PelroVo.Bean.Request
{
    public class ContractDetailRequest : IHttpRequest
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
        /// 查询签署记录
        /// </summary>
        private bool? queryActionOperate;
        /// <summary>
        /// 查询签署人操作记录
        /// </summary>
        private bool? queryActionOperator;
        /// <summary>
        /// 查询签署位置
        /// </summary>
        private bool? queryLocation;
        /// <summary>
        /// 查询关联合同
        /// </summary>
        private bool? queryRelatedContract;
        /// <summary>
        /// 查询印章统计
        /// </summary>
        private bool? querySealStats;

        public string ContractId { get => contractId; set => contractId = value; }
        public string BizId { get => bizId; set => bizId = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }
        public bool? QueryActionOperate { get => queryActionOperate; set => queryActionOperate = value; }
        public bool? QueryActionOperator { get => queryActionOperator; set => queryActionOperator = value; }
        public bool? QueryLocation { get => queryLocation; set => queryLocation = value; }
        public bool? QueryRelatedContract { get => queryRelatedContract; set => queryRelatedContract = value; }
        public bool? QuerySealStats { get => querySealStats; set => querySealStats = value; }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.GetParamers();

            // When both ids are set, both are sent. Nothing here enforces the either-or rule in
            // the field comments, and empty strings count as unset.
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

            // Each switch has three states. null leaves the parameter out entirely, while true or
            // false is sent as "True" or "False" through Nullable<bool>.ToString().
            if (QueryActionOperate != null)
            {
                paramers.AddParamer("queryActionOperate", QueryActionOperate.ToString());
            }
            if (QueryActionOperator != null)
            {
                paramers.AddParamer("queryActionOperator", QueryActionOperator.ToString());
            }
            if (QueryLocation != null)
            {
                // Some checks read the properties and some values read the backing fields. These
                // are the same storage, so test and value always agree.
                paramers.AddParamer("queryLocation", queryLocation.ToString());
            }
            if (QueryRelatedContract != null)
            {
                paramers.AddParamer("queryRelatedContract", queryRelatedContract.ToString());
            }
            if (QuerySealStats != null)
            {
                paramers.AddParamer("querySealStats", querySealStats.ToString());
            }
            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.CONTRACT_DETAIL;
        }
    }
}
