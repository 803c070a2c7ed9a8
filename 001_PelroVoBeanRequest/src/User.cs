namespace PelroVo.Bean.Request
{
    /// <summary>
    /// A person, named by a contact and its type.
    /// </summary>
    public class User
    {
        /// <summary>
        /// 联系方式
        /// </summary>
        private string contact;
        /// <summary>
        /// 联系方式类型
        /// </summary>
        private string contactType;

        public string Contact { get => contact; set => contact = value; }
        public string ContactType { get => contactType; set => contactType = value; }
    }
}
