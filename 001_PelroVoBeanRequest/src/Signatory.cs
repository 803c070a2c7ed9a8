using System.Collections.Generic;

namespace PelroVo.Bean.Request
{
    /// <summary>
    /// A party that signs a contract, with its signing actions.
    /// </summary>
    public class Signatory
    {
        /// <summary>
        /// 签署方类型
        /// </summary>
        private string tenantType;
        /// <summary>
        /// 签署方名称
        /// </summary>
        private string tenantName;
        /// <summary>
        /// 接收人
        /// </summary>
        private User receiver;
        /// <summary>
        /// 签署动作
        /// </summary>
        private List<SignAction> actions;

        public string TenantType { get => tenantType; set => tenantType = value; }
        public string TenantName { get => tenantName; set => tenantName = value; }
        public User Receiver { get => receiver; set => receiver = value; }
        public List<SignAction> Actions { get => actions; set => actions = value; }
    }
}
