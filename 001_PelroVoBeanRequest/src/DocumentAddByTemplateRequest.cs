/*
 * Builds a POST request that adds a document to a contract from a template. The whole object, with
 * its list of template parameters, is serialized to JSON by HttpJsonConvert. Parameters can be
 * assigned as a list or added one by one through AddTemplateParam.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Tools;
using System;
using System.Collections.Generic;

namespace PelroVo.Bean.Request
{
    public class DocumentAddByTemplateRequest : IHttpRequest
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
        /// 文档标题
        /// </summary>
        private String title;
        /// <summary>
        /// 企业名称
        /// </summary>
        private String tenantName;
        /// <summary>
        /// 模板Id
        /// </summary>
        private String templateId;
        /// <summary>
        /// 模板参数
        /// </summary>
        private List<TemplateParam> templateParams;
        /// <summary>
        /// 合同内文档顺序
        /// </summary>
        private int? documentSort;

        public DocumentAddByTemplateRequest()
        {
            
        }

        public DocumentAddByTemplateRequest(string contractId, string title, string templateId)
        {
            this.contractId = contractId;
            this.title = title;
            this.templateId = templateId;
        }

        public string ContractId { get => contractId; set => contractId = value; }
        public string Title { get => title; set => title = value; }
        public string TemplateId { get => templateId; set => templateId = value; }
        public List<TemplateParam> TemplateParams { get => templateParams; set => templateParams = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }
        public string BizId { get => bizId; set => bizId = value; }
        public int? DocumentSort { get => documentSort; set => documentSort = value; }

        /// <summary>
        /// Creates the list on the first call, even when the argument is null. A null parameter is
        /// then skipped, which differs from the other Add helpers in this namespace, which add
        /// whatever they are given.
        /// </summary>
        public void AddTemplateParam(TemplateParam templateParam)
        {
            if (TemplateParams == null)
            {
                TemplateParams = new List<TemplateParam>();
            }
            if (templateParam != null)
            {
                TemplateParams.Add(templateParam);
            }
        }

        public HttpParamers GetHttpParamers()
        {
            // Every member is serialized together, so which keys appear and under what names
            // depends on HttpJsonConvert. A templateParams list left null goes out as whatever the
            // serializer writes for null.
            String paramJson = HttpJsonConvert.SerializeObject(this);
            return HttpParamers.PostJsonParamers(paramJson);
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.ADD_DOCUMENT_BY_TEMPLATE;
        }
    }
}
