/*
 * Builds a multipart POST that adds a document to a contract from an uploaded file. The text
 * fields travel as form values and the stream travels as a file part named "file". The file suffix
 * names the format, such as .doc, .pdf, .html or .ofd.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using System;
using System.IO;

namespace PelroVo.Bean.Request
{
    public class DocumentAddByFileRequest : IHttpRequest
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
        /// 文档文件
        /// </summary>
        private Stream file;
        /// <summary>
        /// 文档文件后缀（文件格式）<br>
        /// .doc（word文件）<br>
        /// .pdf（pdf）<br>
        /// .html（html代码块文件）<br>
        /// .ofd（ofd）
        /// </summary>
        private String fileSuffix;
        /// <summary>
        /// 企业名称
        /// </summary>
        private String tenantName;
        /// <summary>
        /// 合同内文档顺序
        /// </summary>
        private int? documentSort;

        public DocumentAddByFileRequest()
        {
            
        }

        /// <summary>
        /// Fills only the id, title, stream and suffix. bizId, tenantName and documentSort stay
        /// null until they are set through the properties.
        /// </summary>
        public DocumentAddByFileRequest(string contractId, string title, Stream file, string fileSuffix)
        {
            this.contractId = contractId;
            this.title = title;
            this.file = file;
            this.fileSuffix = fileSuffix;
        }

        public string ContractId { get => contractId; set => contractId = value; }
        public string Title { get => title; set => title = value; }
        public string FileSuffix { get => fileSuffix; set => fileSuffix = value; }
        public Stream File { get => file; set => file = value; }
        public string BizId { get => bizId; set => bizId = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }
        public int? DocumentSort { get => documentSort; set => documentSort = value; }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.PostParamers();
            // Unlike the GET requests, these text fields are added even when null or empty. How
            // HttpParamers treats a null value decides what is actually sent.
            paramers.AddParamer("contractId", contractId);
            paramers.AddParamer("bizId", bizId);
            paramers.AddParamer("title", title);
            paramers.AddParamer("fileSuffix", fileSuffix);
            paramers.AddParamer("tenantName", tenantName);      
            // documentSort is optional and sent as its decimal text, so a sort of 2 becomes "2".
            if (this.documentSort != null)
            {
                paramers.AddParamer("documentSort", documentSort.ToString());
            }
            // The stream is only wrapped and is neither opened nor disposed here. The caller owns
            // it and must keep it open and positioned at the data until the request has been sent.
            paramers.AddFile("file", new StreamFile(file));
            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.ADD_DOCUMENT_BY_FILE;
        }
    }
}
