/*
 * Builds a GET query that removes one template, keyed only by templateId, which is added even when
 * unset.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;

namespace PelroVo.Bean.Request
{
    public class TemplateRemoveRequest : IHttpRequest
    {
        /// <summary>
        /// 模板Id
        /// </summary>
        private string templateId;

        public TemplateRemoveRequest(string templateId)
        {
            TemplateId = templateId;
        }

        public TemplateRemoveRequest()
        {

        }

        public string TemplateId { get => templateId; set => templateId = value; }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.GetParamers();
            paramers.AddParamer("templateId", templateId);
            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.TEMPLATE_REMOVE;
        }
    }
}
