/*
 * Builds a POST request that edits a template's title and parameters. Parameters can be assigned
 * as a list or added one by one through AddParamers.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Tools;
using System;
using System.Collections.Generic;

namespace PelroVo.Bean.Request
{
    public class TemplateEditRequest : IHttpRequest
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        private string templateId;
        /// <summary>
        /// 模板名称
        /// </summary>
        private string title;
        /// <summary>
        /// 模板参数
        /// </summary>
        private List<TemplateParam> templateParams;

        public string TemplateId { get => templateId; set => templateId = value; }
        public string Title { get => title; set => title = value; }
        public List<TemplateParam> TemplateParams { get => templateParams; set => templateParams = value; }

        /// <summary>
        /// Creates the list on first use and adds the argument with no null or duplicate check.
        /// </summary>
        public void AddParamers(TemplateParam param)
        {
            if (templateParams == null)
            {
                templateParams = new List<TemplateParam>();
            }
            templateParams.Add(param);
        }

        public HttpParamers GetHttpParamers()
        {
            // Only the three keys templateId, title and templateParams are sent. They are built
            // with ParamContainer instead of serializing the object, so exactly these names reach
            // the JSON body.
            String paramJson = HttpJsonConvert.SerializeObject(ParamContainer.NewInstance("templateId", templateId)
            .AddItem("title", title).AddItem("templateParams", templateParams));
            return HttpParamers.PostJsonParamers(paramJson);
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.TEMPLATE_EDIT;
        }
    }
}
