/*
 * Builds a POST request that switches a template's status. The JSON body holds only templateId and
 * operate, and operate takes Active or Inactive.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Tools;
using System;

namespace PelroVo.Bean.Request
{
    public class TemplateStatusManageRequest : IHttpRequest
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        private string templateId;

        /// <summary>
        /// 操作状态  模板操作: Active（激活）Inactive（停用）
        /// </summary>
        private string operate;

        public TemplateStatusManageRequest(string templateId, string operate)
        {
            TemplateId = templateId;
            Operate = operate;
        }

        public TemplateStatusManageRequest()
        {

        }

        public string TemplateId { get => templateId; set => templateId = value; }
        public string Operate { get => operate; set => operate = value; }

        public HttpParamers GetHttpParamers()
        {
            // A ParamContainer builds the body, so the JSON holds exactly these two keys. Neither
            // value is checked before it is sent.
            String paramJson = HttpJsonConvert.SerializeObject(ParamContainer.NewInstance("templateId", templateId).AddItem("operate", operate));
            return HttpParamers.PostJsonParamers(paramJson);
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.TEMPLATE_STATUS;
        }
    }
}
