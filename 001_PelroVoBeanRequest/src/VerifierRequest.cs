/*
 * Builds a multipart POST that uploads a file for verification, with an optional switch asking for
 * an image in the result.
 */
using ObteniaClient.Http;
using ObteniaClient.Tools;
using System.IO;

namespace PelroVo.Bean.Request
{
    public class VerifierRequest : IHttpRequest
    {
        private Stream file;
        private bool? showImg;

        public Stream File { get => file; set => file = value; }
        public bool? ShowImg { get => showImg; set => showImg = value; }

        public HttpParamers GetHttpParamers()
        {
            HttpParamers paramers = HttpParamers.PostParamers();
            // The stream is wrapped with no null check and is not disposed here. The caller keeps
            // ownership until the request has been sent.
            paramers.AddFile("file", new StreamFile(file));
            if (showImg != null)  //不设置显示图片时为空
            {
                paramers.AddParamer("showImg", showImg.ToString());
            }

            return paramers;
        }

        public string GetRequestPath()
        {
            return RequestPathConstant.VERIFIER_URL;
        }
    }
}
