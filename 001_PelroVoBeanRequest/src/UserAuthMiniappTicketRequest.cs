/*
 * Builds a POST request for a user identity-authentication ticket. The whole object is serialized
 * to JSON. Its fields match UserAuthPageRequest except callbackPage and manaulSwitch.
 * AddModifyField and AddOtherMode build the two lists step by step.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using PelroVo.Tools;
using System.Collections.Generic;

namespace PelroVo.Bean.Request
{
    public class UserAuthMiniappTicketRequest : IHttpRequest
    {
        private string mode;
        private User user;
        private string username;
        private string idCardNo;
        private string bankNo;
        private string bankMobile;
        private string callbackUrl;
        private List<string> modifyFields;
        private List<string> otherModes;
        private string paperType;

        public UserAuthMiniappTicketRequest()
        {

        }

        public UserAuthMiniappTicketRequest(User user)
        {
            // Assigns through the property. Every other field stays null.
            this.User = user;
        }

        public string Mode { get => mode; set => mode = value; }
        public User User { get => user; set => user = value; }
        public string Username { get => username; set => username = value; }
        public string IdCardNo { get => idCardNo; set => idCardNo = value; }
        public string BankNo { get => bankNo; set => bankNo = value; }
        public string BankMobile { get => bankMobile; set => bankMobile = value; }
        public string CallbackUrl { get => callbackUrl; set => callbackUrl = value; }
        public List<string> ModifyFields { get => modifyFields; set => modifyFields = value; }
        public List<string> OtherModes { get => otherModes; set => otherModes = value; }
        public string PaperType { get => paperType; set => paperType = value; }

        public HttpParamers GetHttpParamers()
        {

            // Every field goes into the JSON, including the nested User and both lists. Unset ones
            // follow HttpJsonConvert's null handling.
            return HttpParamers.PostJsonParamers(HttpJsonConvert.SerializeObject(this));
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.MINIAPP_USER_AUTH;
        }

    
        /// <summary>
        /// Creates the list on first use and returns the list itself. Duplicates and null values
        /// are added as given.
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
        /// Same lazy pattern as AddModifyField: it creates the list when needed, adds the item, and
        /// returns the list itself.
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
