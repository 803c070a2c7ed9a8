/*
 * Builds a GET query that downloads a contract. It picks the contract by id and adds a
 * comma-joined list of extra items to include, such as attachments, dynamic forms or approvals.
 * Items can be assigned as a whole list or added one at a time through AddDownloadItem.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelroVo.Bean.Request
{
    public class ContractDownloadRequest : IHttpRequest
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
        /// 合同下载设置<br>
        /// ATTACHMENTS（附件）<br>
        /// DYNAMICS（动态表单）<br>
        /// APPROVALS（审批信息）
        /// </summary>
        private List<string> downloadItems;

        public string ContractId { get => contractId; set => contractId = value; }
        public string BizId { get => bizId; set => bizId = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }
        public List<string> DownloadItems { get => downloadItems; set => downloadItems = value; }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.GetParamers();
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

            // The downloadItems parameter is added on every call. With no items,
            // GetDownloadItemString returns null, and that null is what AddParamer receives.
            paramers.AddParamer("downloadItems", GetDownloadItemString());
            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.DOWNLOAD_CONTRACT;
        }

        /// <summary>
        /// 下载选项字符串（用逗号拼接）
        /// </summary>
        /// <returns>下载选项字符串</returns>
        public string GetDownloadItemString()
        {
            // A null list and an empty list are treated the same, so either one yields null and
            // not an empty string.
            if (downloadItems == null || downloadItems.Count==0)
            {
                return null;
            }
            // Example: the items ATTACHMENTS then APPROVALS give "ATTACHMENTS,APPROVALS".
            // Insertion order is kept, duplicates are not removed, and a null item becomes an
            // empty slot between commas.
            return string.Join(",", downloadItems.ToArray());
        }

        /// <summary>
        /// Creates the list on first use and returns the list itself, not a copy. Changes a caller
        /// makes to the returned list therefore show up in the next request.
        /// </summary>
        public List<string> AddDownloadItem(string item)
        {
            if (downloadItems == null)
            {
                downloadItems = new List<string>();
            }
            downloadItems.Add(item);
            return downloadItems;
        }
    }
}
