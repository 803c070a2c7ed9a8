/*
 * Builds a POST request for an identity-authentication page. It carries the auth mode, the user,
 * personal details such as name, ID card number, bank card number and bank phone, a callback URL
 * and a return page. The whole object is serialized to JSON by HttpJsonConvert. The editable-field
 * and alternative-mode lists can be filled item by item through AddModifyField and AddOtherMode.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Tools;
using System.Collections.Generic;

namespace PelroVo.Bean.Request
{
    public class UserAuthPageRequest : IHttpRequest
    {
        /// <summary>
        /// 认证方式
        /// </summary>
        private string mode;
        /// <summary>
        /// 用户
        /// </summary>
        private User user;
        /// <summary>
        /// 实名信息
        /// </summary>
        private string username;
        /// <summary>
        /// 身份证号（个人）
        /// </summary>
        private string idCardNo;
        /// <summary>
        /// 银行卡号（个人）
        /// </summary>
        private string bankNo;
        /// <summary>
        /// 银行预留手机号（个人）
        /// </summary>
        private string bankMobile;
        /// <summary>
        /// 认证完成后回调地址
        /// 不使用回调功能
        /// 认证完成可访问认证结果查询接口
        /// </summary>
        private string callbackUrl;
        /// <summary>
        /// 认证完成跳转页面
        /// </summary>
        private string callbackPage;
        /// <summary>
        /// 手动认证开关
        /// </summary>
        private bool manaulSwitch;
        /// <summary>
        /// 允许用户变更字段
        /// </summary>
        private List<string> modifyFields;
        /// <summary>
        /// 其他认证方式列表
        /// </summary>
        private List<string> otherModes;
        /// <summary>
        /// 证件类型
        /// </summary>
        private string paperType;

        public string Mode { get => mode; set => mode = value; }
        public User User { get => user; set => user = value; }
        public string Username { get => username; set => username = value; }
        public string IdCardNo { get => idCardNo; set => idCardNo = value; }
        public string BankNo { get => bankNo; set => bankNo = value; }
        public string BankMobile { get => bankMobile; set => bankMobile = value; }
        public string CallbackUrl { get => callbackUrl; set => callbackUrl = value; }
        public string CallbackPage { get => callbackPage; set => callbackPage = value; }
        /// <summary>
        /// ManaulSwitch is a plain bool, not nullable, so it is false unless set. Unlike the
        /// nullable switches elsewhere, it cannot be left unset.
        /// </summary>
        public bool ManaulSwitch { get => manaulSwitch; set => manaulSwitch = value; }
        public List<string> ModifyFields { get => modifyFields; set => modifyFields = value; }
        public List<string> OtherModes { get => otherModes; set => otherModes = value; }
        public string PaperType { get => paperType; set => paperType = value; }

        public HttpParamers GetHttpParamers()
        {
            // The whole object is serialized, so every field listed above goes into the body under
            // the names HttpJsonConvert gives them.
            return HttpParamers.PostJsonParamers(HttpJsonConvert.SerializeObject(this));
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.USER_AUTH_PAGE;
        }

        /// <summary>
        /// Creates the list on first use and returns the list itself, so callers can chain calls or
        /// change it later. Duplicates are kept.
        /// </summary>
        public List<string> AddModifyField(string modifyField)
        {
            if (modifyFields == null)
            {
                modifyFields = new List<string>();
            }
            modifyFields.Add(modifyField);
            return modifyFields;
        }

        /// <summary>
        /// Same lazy pattern as AddModifyField. Items are appended in call order, without any
        /// check.
        /// </summary>
        public List<string> AddOtherMode(string otherMode)
        {
            if (otherModes == null)
            {
                otherModes = new List<string>();
            }
            otherModes.Add(otherMode);
            return otherModes;
        }
    }
}
