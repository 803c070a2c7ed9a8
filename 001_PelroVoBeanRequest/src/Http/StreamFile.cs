using System.IO;

namespace ObteniaClient.Http
{
    /// <summary>
    /// One file part of a multipart request.
    /// </summary>
    public class StreamFile
    {
        /// <summary>
        /// 文件流
        /// </summary>
        private Stream stream;

        public StreamFile(Stream stream)
        {
            this.stream = stream;
        }

        public Stream Stream { get => stream; }
    }
}
