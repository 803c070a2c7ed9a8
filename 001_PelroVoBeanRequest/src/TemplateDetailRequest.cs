/*
 * Builds a GET query for one template's details, keyed only by templateId.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;

namespace PelroVo.Bean.Request
{
    public class TemplateDetailRequest : IHttpRequest
    {
        /// <summary>
        /// 模板Id
        /// </summary>
        private string templateId;

        public string TemplateId { get => templateId; set => templateId = value; }

        public TemplateDetailRequest(string templateId)
        {
            this.templateId = templateId;
        }

        public TemplateDetailRequest()
        {

        }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.GetParamers();
            // templateId is added even when null or empty. Nothing here checks it.
            paramers.AddParamer("templateId", templateId);
            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.TEMPLATE_DETAIL;
        }
    }
}
