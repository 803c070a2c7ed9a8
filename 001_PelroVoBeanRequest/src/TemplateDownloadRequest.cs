/*
 * Builds a GET query that downloads one template, keyed only by templateId.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;

namespace PelroVo.Bean.Request
{
    public class TemplateDownloadRequest : IHttpRequest
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        private string templateId;

        public TemplateDownloadRequest(string templateId)
        {
            // Sets the value through the property. This stores the same field that the other
            // constructor leaves null.
            TemplateId = templateId;
        }

        public TemplateDownloadRequest()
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
            return RequestPathConstant.TEMPLATE_DOWNLOAD;
        }
    }
}
