using System.Collections.Generic;

namespace ObteniaClient.Http
{
    /// <summary>
    /// The HTTP method and parameters of a request: query or form pairs, file parts, or a JSON
    /// body. A POST that holds files is sent as multipart.
    /// </summary>
    public class HttpParamers
    {
        /// <summary>
        /// 请求方式 GET/POST
        /// </summary>
        private string method;
        /// <summary>
        /// 请求参数，按添加顺序保存，值可为null
        /// </summary>
        private List<KeyValuePair<string, string>> paramers = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// 上传文件
        /// </summary>
        private List<KeyValuePair<string, StreamFile>> files = new List<KeyValuePair<string, StreamFile>>();
        /// <summary>
        /// JSON请求体
        /// </summary>
        private string jsonParamer;

        private HttpParamers(string method)
        {
            this.method = method;
        }

        public static HttpParamers GetParamers()
        {
            return new HttpParamers("GET");
        }

        public static HttpParamers PostParamers()
        {
            return new HttpParamers("POST");
        }

        public static HttpParamers PostJsonParamers(string json)
        {
            HttpParamers paramers = new HttpParamers("POST");
            paramers.jsonParamer = json;
            return paramers;
        }

        public void AddParamer(string name, string value)
        {
            paramers.Add(new KeyValuePair<string, string>(name, value));
        }

        public void AddFile(string name, StreamFile file)
        {
            files.Add(new KeyValuePair<string, StreamFile>(name, file));
        }

        public string Method { get => method; }
        public List<KeyValuePair<string, string>> Paramers { get => paramers; }
        public List<KeyValuePair<string, StreamFile>> Files { get => files; }
        public string JsonParamer { get => jsonParamer; }
    }
}
