/*
 * Builds a GET query that looks up a company by name, by register number, or by both.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;

namespace PelroVo.Bean.Request
{
    public class CompanyDetailRequsest : IHttpRequest
    {
        /// <summary>
        /// 企业名称
        /// </summary>
        private string companyName;

        /// <summary>
        /// 注册号
        /// </summary>
        private string registerNo;

        public string CompanyName { get => companyName; set => companyName = value; }
        public string RegisterNo { get => registerNo; set => registerNo = value; }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.GetParamers();
            // Each identifier is sent only when non-empty. With both empty, the query has no
            // parameters at all.
            if (!string.IsNullOrEmpty(companyName))
            {
                paramers.AddParamer("companyName", CompanyName);
            }
            if (!string.IsNullOrEmpty(registerNo))
            {
                paramers.AddParamer("registerNo", registerNo);
            }
            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.COMPANY_DETAIL;
        }
    }
}
