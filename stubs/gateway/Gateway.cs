// Stand-in for the payment gateway that com.peldanex.PELDANEX posts its messages to, which can't
// be had here. It checks each message's signature against the merchant's certificate and answers
// with a message signed by the gateway's key, as PELDANEX expects; it keeps no accounts and moves
// no money. Start: mono Gateway.exe PORT (certificates from certs/ beside the program).
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace Gateway
{
    public class GatewayServer
    {
        /// <summary>RET_CODE of an answer to a message whose signature does not hold.</summary>
        public const string BadSignCode = "1001";

        private static readonly Encoding gbk = Encoding.GetEncoding("GBK");
        private readonly HttpListener listener = new HttpListener();
        private readonly X509Certificate2 merchantCert;
        private readonly X509Certificate2 gatewayCert;

        public GatewayServer(int port, X509Certificate2 merchantCert, X509Certificate2 gatewayCert)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.merchantCert = merchantCert;
            this.gatewayCert = gatewayCert;
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                using (HttpListenerResponse response = context.Response)
                {
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    try
                    {
                        byte[] answer = Answer(gbk.GetString(body.ToArray()));
                        response.ContentType = "text/xml; charset=GBK";
                        response.OutputStream.Write(answer, 0, answer.Length);
                    }
                    catch (XmlException)
                    {
                        response.StatusCode = 400;
                    }
                }
            }
        }

        /// <summary>
        /// The signed answer to one message: its TRX_CODE and REQ_SN, with RET_CODE 0000 where the
        /// merchant's signature holds, and BadSignCode with an ERR_MSG where it does not.
        /// </summary>
        private byte[] Answer(string message)
        {
            XmlDocument request = new XmlDocument();
            request.XmlResolver = null;
            request.LoadXml(message);
            string signedMsg = Text(request, "/PELDANEX/INFO/SIGNED_MSG");
            string unsigned = Regex.Replace(message, "<SIGNED_MSG>[0-9a-f]*</SIGNED_MSG>", "");
            byte[] signature = FromHex(signedMsg);
            bool signOk = signature != null && signature.Length > 0 && merchantCert.GetRSAPublicKey()
                .VerifyData(gbk.GetBytes(unsigned), signature, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "GBK", null));
            XmlElement info = doc.CreateElement("INFO");
            doc.AppendChild(doc.CreateElement("PELDANEX")).AppendChild(info);
            Add(info, "TRX_CODE", Text(request, "/PELDANEX/INFO/TRX_CODE"));
            Add(info, "REQ_SN", Text(request, "/PELDANEX/INFO/REQ_SN"));
            Add(info, "RET_CODE", signOk ? "0000" : BadSignCode);
            if (!signOk)
            {
                Add(info, "ERR_MSG", "签名验证失败");
            }
            string answer = doc.OuterXml;
            byte[] sign = gatewayCert.GetRSAPrivateKey()
                .SignData(gbk.GetBytes(answer), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
            answer = answer.Replace("</INFO>", "<SIGNED_MSG>" + ToHex(sign) + "</SIGNED_MSG></INFO>");
            return gbk.GetBytes(answer);
        }

        private static string Text(XmlDocument doc, string xpath)
        {
            XmlNode node = doc.SelectSingleNode(xpath);
            return node == null ? "" : node.InnerText;
        }

        private static void Add(XmlElement parent, string name, string value)
        {
            parent.AppendChild(parent.OwnerDocument.CreateElement(name)).InnerText = value;
        }

        private static byte[] FromHex(string hex)
        {
            if (hex.Length % 2 != 0 || !Regex.IsMatch(hex, "^[0-9a-f]*$"))
            {
                return null;
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        private static string ToHex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string certs = AppDomain.CurrentDomain.BaseDirectory + "certs/";
            new GatewayServer(port, new X509Certificate2(certs + "merchant.cer"),
                new X509Certificate2(certs + "gateway.pfx", "test")).Start();
            Console.WriteLine("gateway stand-in at http://127.0.0.1:" + port + "/peldanex/ProcessServlet");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
