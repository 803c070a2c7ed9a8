/*
 * Holds the data for one contract attachment: an id, a title, and two flags for whether the
 * attachment must be supplied and whether it must be signed. It has no HTTP logic, and callers
 * fill it through a constructor or the properties.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;

namespace PelroVo.Bean.Request
{
    public class Attachment
    {
        /// <summary>
        /// 附件Id，更新附件信息时使用
        /// </summary>
        private string id;
        /// <summary>
        /// 附件标题
        /// </summary>
        private string title;
        /// <summary>
        /// 是否为必传附件
        /// </summary>
        private bool required;
        /// <summary>
        /// 是否为需要签署的附件
        /// </summary>
        private bool needSign;

        public Attachment()
        {
            
        }

        /// <summary>
        /// Leaves id null. The field comment says the id is only needed when updating an attachment
        /// that already exists.
        /// </summary>
        public Attachment(string title, bool required, bool needSign)
        {
            this.title = title;
            this.required = required;
            this.needSign = needSign;
        }

        public string Id { get => id; set => id = value; }
        public string Title { get => title; set => title = value; }
        public bool Required { get => required; set => required = value; }
        public bool NeedSign { get => needSign; set => needSign = value; }
    }
}
