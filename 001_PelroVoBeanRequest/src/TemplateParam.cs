namespace PelroVo.Bean.Request
{
    /// <summary>
    /// One parameter of a template.
    /// </summary>
    public class TemplateParam
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        private string name;
        /// <summary>
        /// 参数值
        /// </summary>
        private string value;

        public string Name { get => name; set => name = value; }
        public string Value { get => value; set => this.value = value; }
    }
}
