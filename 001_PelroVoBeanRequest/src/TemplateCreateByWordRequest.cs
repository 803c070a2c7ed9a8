/*
 * Builds a multipart POST that creates a contract template from an uploaded Word file. It sends
 * the template title, the tenant name, and an optional switch that renames duplicated template
 * parameters.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using System.IO;

namespace PelroVo.Bean.Request
{
    public class TemplateCreateByWordRequest : IHttpRequest
    {
        /// <summary>
        /// 租户名
        /// </summary>
        private string tenantName;
        /// <summary>
        /// 合同模板名 合同模板名不允许重名
        /// </summary>
        private string title;
        /// <summary>
        /// 自动重命名合同参数名,当在模板中有重复命名的参数时，系统自动通过改名的方式，将参数名重命名，
        /// </summary>
        private bool? renameRepeatParam;
        /// <summary>
        /// word文件模板
        /// </summary>
        private Stream file;

        public string TenantName { get => tenantName; set => tenantName = value; }
        public string Title { get => title; set => title = value; }
        public bool? RenameRepeatParam { get => renameRepeatParam; set => renameRepeatParam = value; }
        public Stream File { get => file; set => file = value; }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.PostParamers();
            // tenantName and title are added on every call, even when null. The field comment says
            // template titles must be unique.
            paramers.AddParamer("tenantName", tenantName);
            paramers.AddParamer("title", title);
            // The file part is skipped when no stream is set. DocumentAddByFileRequest and
            // VerifierRequest, by contrast, wrap the stream without checking.
            if (file != null)
            {
                paramers.AddFile("file", new StreamFile(file));
            }
            // Left out when null. Otherwise it is sent as "True" or "False".
            if (renameRepeatParam != null)
            {
                paramers.AddParamer("renameRepeatParam", renameRepeatParam.ToString());
            }
                      
            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.TEMPLATE_WORD_CREATE;
        }
    }
}
