/*
 * Builds a GET query for the result of an identity authentication. It is keyed by authId and can
 * be narrowed by a user's contact and contact type.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Tools;

namespace PelroVo.Bean.Request
{
    public class UserAuthResultRequest : IHttpRequest
    {
        /// <summary>
        /// 用户
        /// </summary>
        private User user;
        /// <summary>
        /// 认证Id
        /// </summary>
        private string authId;

        public User User { get => user; set => user = value; }
        public string AuthId { get => authId; set => authId = value; }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.GetParamers();
            paramers.AddParamer("authId", authId);
            // authId is always added. The user's contact and contactType are sent only when a User
            // is set, and then both are sent whatever their values.
            if (this.User != null)
            {
                paramers.AddParamer("contact", user.Contact);
                paramers.AddParamer("contactType", user.ContactType);
            }
            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.USER_AUTH_RESULT;
        }
    }
}
