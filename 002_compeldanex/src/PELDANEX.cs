/*
 * Sends signed XML request packages over HTTPS and returns the server's reply, either parsed and
 * signature-checked (Send) or as raw text (Send2). Both paths need SigneCert and VerifyCert set
 * first. The signing certificate is attached to the request package, which signs itself when
 * serialized to GBK bytes, and it is also offered as the TLS client certificate in CreateRequest.
 * Send hands the GBK-decoded reply to ParseResponse, which builds a Response and checks its SHA1
 * RSA signature against VerifyCert. Send never throws for these failures; it records them in
 * LastErr and LastErrMsg, which are shared by every call on the instance, including calls run on
 * other threads by AsynSend.
 */
using System;
using System.Xml;
using System.Text;
using System.Net;
using System.Net.Cache;
using System.IO;
using System.Net.Security;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

namespace com.peldanex
{
	/// <summary>
	/// 与服务器进行交互的类。
	/// </summary>
	public class PELDANEX
	{
		/// <summary>
		/// Default endpoint, replaced through url. The setter rejects null but accepts any other
		/// string, which is first parsed as a Uri inside CreateRequest, so a malformed value only
		/// fails at send time.
		/// </summary>
		private string m_url = "https://172.16.1.11/peldanex/ProcessServlet";
		private string m_strLastErrMsg;
		/// <summary>
		/// Starts as NoError. Each Send or Send2 call overwrites this field and the message, so the
		/// two describe only the most recent failure on this instance.
		/// </summary>
		private PeldanexError m_enumLastError = PeldanexError.NoError;


		/// <summary> 
		/// 服务器URL地址
		/// </summary> 
		public string url
		{ 
			get {return m_url; }
			set {
				if (value==null) throw new Exception("url不能为空");
				m_url = value;
			}
		}

		/// <summary> 
		/// 最后一次发生错误的错误详细信息 
		/// </summary> 
		public string LastErrMsg{ get{ return m_strLastErrMsg; } }

		/// <summary>
		/// Error kind paired with LastErrMsg. Send resets both to NoError and empty just before
		/// parsing a received reply; earlier failures keep their values until another call
		/// overwrites them.
		/// </summary>
		public PeldanexError LastErr{ get{ return m_enumLastError; } }


		private X509Certificate2 m_cerSigneCert = null;

		/// <summary> 
		/// 设置用于签名的公私钥对（即卖方证书） 
		/// </summary> 
		public X509Certificate2 SigneCert 
		{ 
			get{ return m_cerSigneCert; }
			set {
				// A private key is required because this certificate signs every request in
				// CustomPackage.ToXML and is also presented as the TLS client certificate.
				if (value == null || !value.HasPrivateKey) 
					throw new Exception("签名证书必须包含私钥信息");
				m_cerSigneCert = value;
			}
		}


		private X509Certificate2 m_cerVerifyCert = null;

		/// <summary> 
		/// 设置验签证书 
		/// </summary> 
		public X509Certificate2 VerifyCert
		{ 
			get{ return m_cerVerifyCert; }
			set {
				// ParseResponse casts PublicKey.Key to RSACryptoServiceProvider to verify reply
				// signatures. A key of another type passes this check, but every verification with
				// it then fails.
				if (value == null || value.PublicKey == null || value.PublicKey.Key == null) 
					throw new Exception("验签证书必须包含公钥信息");
				m_cerVerifyCert = value;
			}
		}
		/// <summary> 
		/// 发送报文并获取银通返回的报文 
		/// </summary> 
		/// <param name="reqPackage">银通请求报文</param> 
		/// <returns> 
		/// 如果发送成功并收到银通返回的报文则返回银通返回的报文，否则返回null 
		/// </returns> 
		public package.Response Send(package.Request reqPackage)
		{

            // Both certificates are checked before anything is serialized or sent, so a missing
            // one fails without any network traffic.
            if (m_cerSigneCert == null)
            {
                m_strLastErrMsg = "未设置签名所用证书";
                m_enumLastError = PeldanexError.SignError;
                return null;
            }
            if (m_cerVerifyCert == null)
            {
                m_strLastErrMsg = "未设置验签所用证书";
                m_enumLastError = PeldanexError.VerifyError;
                return null;
            }
            // Attaching the certificate makes ToXML sign the package. This first serialization
            // only detects signing errors, so they are reported as SignError rather than
            // ResponseError.
            reqPackage.Certificate = SigneCert;
            byte[] bReq;
            try
            {
                bReq = reqPackage.ToGBKBytes();
            }
            catch (Exception e)
            {
                m_enumLastError = PeldanexError.SignError;
                m_strLastErrMsg = "签名错误:" + e.Message;
                return null;
            }

            string sResp;
            HttpWebRequest httpRequest = null;
            MemoryStream msRetResp = null;
            try
            {

                // Logs the signed XML, with the password masked, before BeforeSend runs, so the
                // logged copy does not yet carry the SUBMIT_TIME that BeforeSend stamps on trade
                // requests.
                reqPackage.AddLgoToTXT(reqPackage.ToXML());
             
                httpRequest = CreateRequest(m_url, "POST");
                reqPackage.BeforeSend();
                // Serialized again because BeforeSend may change the document. ToXML re-signs on
                // every call, so the bytes sent carry a signature over the final content.
                bReq = reqPackage.ToGBKBytes();
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must be set before GetRequestStream because CreateRequest turns
                // off write buffering. It is the byte count of the GBK body, not its character
                // count.
                httpRequest.ContentLength = bReq.Length;
                httpRequest.KeepAlive = false;

                Stream reqStream = httpRequest.GetRequestStream();
                reqStream.Write(bReq, 0, bReq.Length);
                reqStream.Close();

                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                Stream sRetResp = httpResponse.GetResponseStream();

                msRetResp = new MemoryStream();
                byte[] buffer = new byte[4096];
                int nCount;
                // Copies the reply in 4096-byte chunks until Read returns 0, then decodes the
                // whole buffer at once, so a two-byte GBK character split across chunks still
                // decodes intact.
                while ((nCount = sRetResp.Read(buffer, 0, buffer.Length)) > 0)
                {
                    msRetResp.Write(buffer, 0, nCount);
                }
                sRetResp.Close();
                sResp = System.Text.Encoding.GetEncoding("GBK").GetString(msRetResp.ToArray());
                reqPackage.AddLgoToTXT(sResp);
            }
            catch (Exception e)
            {
                m_strLastErrMsg = "获取服务器响应错误:" + e.Message;
                m_enumLastError = PeldanexError.ResponseError;
                return null;
            }

			try
			{
				// Cleared here so the catch below can tell whether ParseResponse already recorded
				// a specific ParseError or VerifyError. Only an exception that escapes while the
				// state is still NoError gets labelled a parse error.
				m_strLastErrMsg = "" ;
				m_enumLastError = PeldanexError.NoError;
				return ParseResponse(sResp);
			}
			catch (Exception e)
			{
				if (m_enumLastError == PeldanexError.NoError)
				{
					m_strLastErrMsg = "解释响应报文错误:" + e.Message;
					m_enumLastError = PeldanexError.ParseError;
				}
				return null;
			}
		}

        /// <summary>
        /// 发送异步交易
        /// </summary>
        /// <param name="request">请求报文对象</param>
        /// <param name="callback">收到响应后的回调函数</param>
        public void AsynSend(package.Request request, SendCallback callback)
        {
            //创建一个新线程来等待返回
            (new Thread(SendThread)).Start(new object[] { request, callback });
        }

        /// <summary>
        /// 执行发送请求的线程
        /// </summary>
        /// <param name="ps">线程参数</param>
        private void SendThread(object ps)
        {
            // Unpacks the array built by AsynSend: index 0 is the request and index 1 the
            // callback. The callback runs on this worker thread and receives null when Send fails,
            // with the reason left in LastErr.
            object[] paras = (object[]) ps;
            package.Response response = Send((package.Request)paras[0]);
            //调用回调函数
            ((SendCallback)paras[1])(response);
        }
        /// <summary>
        /// 验证服务器发放的安全证书的回调函数
        /// </summary>
        /// <returns> 证书无错误时返回true </returns>
        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			// Accepts the server certificate only when TLS reports no name, chain or availability
			// error. CreateRequest installs this check globally.
			return errors == SslPolicyErrors.None;
		}

		/// <summary>
		/// Builds a POST-ready request for url. The ServicePointManager and DefaultCachePolicy
		/// assignments are static, so every call resets them for all HTTP traffic in the
		/// application domain, not just for this instance.
		/// </summary>
		private HttpWebRequest CreateRequest(string url, string method)
		{
			Uri u = new Uri(url);
			HttpWebRequest.DefaultCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.Revalidate);

			System.Net.ServicePointManager.SecurityProtocol 
				= SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

			ServicePointManager.ServerCertificateValidationCallback = 
				new RemoteCertificateValidationCallback(
				CheckValidationResult);

			ServicePointManager.CheckCertificateRevocationList = false;
			ServicePointManager.DefaultConnectionLimit = 512;
			ServicePointManager.Expect100Continue = false;

			HttpWebRequest httpRequest =(HttpWebRequest)WebRequest.Create(u);
            // Presents the signing certificate for TLS client authentication. Redirects are not
            // followed, so a redirect reply is read as the response body.
            httpRequest.ClientCertificates.Add(m_cerSigneCert);
			httpRequest.AllowAutoRedirect = false;
			httpRequest.AllowWriteStreamBuffering = false;
			httpRequest.Method = method;
			return httpRequest;
		}

        private package.Response ParseResponse(string xmlText)
        {
            XmlDocument resXmlDoc = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities that the
            // reply refers to.
            resXmlDoc.XmlResolver = null;
            try
            {
                resXmlDoc.LoadXml(xmlText);
            }
            catch (Exception e)
            {
                m_strLastErrMsg = "解释响应报文错误:" + e.Message;
                m_enumLastError = PeldanexError.ParseError;
                return null;
            }
            // TRX_CODE decides how the reply is mapped. Codes 310016, 100014 and 100011 fill only
            // RetCode and ErrMsg, with a default message when ERR_MSG is absent or empty; any
            // other code goes through Response.ParseXML. With no TRX_CODE text, response stays
            // null and null is returned without a signature check.
            XmlNode transCode = resXmlDoc.SelectSingleNode("/PELDANEX/INFO/TRX_CODE/node()");
            package.Response response = null;
            if (transCode != null)
            {
                string code = transCode.Value;

                //根据TRX_CODE的不同返回不同类型的response
                if ("310016".Equals(code))
                {
                    response = new package.Response();
                    transCode = resXmlDoc.SelectSingleNode("/PELDANEX/INFO/RET_CODE/node()");
                    // A reply of this kind with no RET_CODE throws here; Send catches the
                    // exception and reports ParseError.
                    response.RetCode = transCode.Value;
                    transCode = resXmlDoc.SelectSingleNode("/PELDANEX/INFO/ERR_MSG/node()");
                    if (transCode != null && !"".Equals(transCode.Value))
                    {
                        response.ErrMsg = transCode.Value;
                    }
                    else
                    {
                        // With no ERR_MSG, a RetCode of "0000" gets the accepted-for-processing
                        // text and any other code gets the rejected text.
                        if ("0000".Equals(response.RetCode))
                        {
                            response.ErrMsg = "受理成功，请稍后进行交易结果查询";
                        }
                        else
                        {
                            response.ErrMsg = "受理失败";
                        }
                    }
                }
                else if ("100014".Equals(code) || "100011".Equals(code))
                {
                    response = new package.Response();
                    transCode = resXmlDoc.SelectSingleNode("/PELDANEX/INFO/RET_CODE/node()");
                    response.RetCode = transCode.Value;
                    transCode = resXmlDoc.SelectSingleNode("/PELDANEX/INFO/ERR_MSG/node()");
                    if (transCode != null && !"".Equals(transCode.Value))
                    {
                        response.ErrMsg = transCode.Value;
                    }
                    else
                    {
                        response.ErrMsg = "交易成功";
                    }
                }
                else
                {
                    response = new package.Response();
                    response.ParseXML(resXmlDoc);
                }
            }
            //处理响应结果中的验签
            if (response != null)
            {
                //验签
                response.Certificate = m_cerVerifyCert;
                // The signature covers the reply text with its whole SIGNED_MSG element removed,
                // mirroring CustomPackage.ToXML. The pattern matches only digits and lowercase
                // letters, so a signature in uppercase hex stays in the text and verification
                // fails.
                XmlNode signNode = resXmlDoc.SelectSingleNode("/PELDANEX/INFO/SIGNED_MSG/node()");
                string sSignedMsg = (signNode == null) ? "" : signNode.Value;
                String beforeXmlSplit = System.Text.RegularExpressions.Regex.Replace(xmlText, @"<SIGNED_MSG>[0-9a-z]*</SIGNED_MSG>", "");
                // A missing SIGNED_MSG gives an empty string and so an empty array. Odd length or
                // any character that is not lowercase hex gives null, which fails the check below.
                byte[] signBytes = ToBytes(sSignedMsg);

                try
                {
                    // Any exception, such as the cast failing for a non-RSA key, counts as a
                    // failed verification rather than a parse error.
                    if (signBytes == null
                        || !((RSACryptoServiceProvider)m_cerVerifyCert.PublicKey.Key).VerifyData(System.Text.Encoding.GetEncoding("GBK").GetBytes(beforeXmlSplit),
                                           "SHA1", signBytes))
                    {
                        m_enumLastError = PeldanexError.VerifyError;
                        m_strLastErrMsg = "验证签名失败";
                        return null;
                    }
                }
                catch
                {
                    m_enumLastError = PeldanexError.VerifyError;
                    m_strLastErrMsg = "验证签名失败";
                    return null;
                }
            }
            return response;
        }

		/// <summary>
		/// Maps one lowercase hex digit to 0–15. Uppercase letters and every other character return
		/// the 0xFF sentinel, which no valid nibble can equal.
		/// </summary>
		private byte GetHexValue(char c)
		{
			if (c >= '0' && c <= '9') return (byte)(c - '0');
			if (c >= 'a' && c <= 'f') return (byte)(c - 'a' + 10);
			return 0xFF;
		}

		/// <summary>
		/// Decodes two characters per byte, high nibble first, so "0a1f" gives {0x0A, 0x1F}. Odd
		/// length or any invalid digit returns null.
		/// </summary>
		private byte[] ToBytes(string hexStr)
		{
			if ((hexStr.Length & 1) != 0) return null;
			byte[] buffer = new byte[hexStr.Length / 2];
			for (int i = 0; i < hexStr.Length; i += 2)
			{
				byte hi = GetHexValue(hexStr[i]);
				byte lo = GetHexValue(hexStr[i + 1]);
				if (hi == 0xFF || lo == 0xFF) return null;
				buffer[i >> 1] = (byte)(hi << 4 | lo);
			}
			return buffer;
		}

		/// <summary> 
		/// 发送报文并获取银通返回的报文 
		/// </summary> 
		/// <param name="reqPackage">银通请求报文</param> 
		/// <returns> 
		/// 如果发送成功并收到银通返回的报文则返回银通返回的报文，否则返回null 
		/// </returns> 
		public string Send2(package.Request reqPackage)
		{
			// Uses the same certificate checks as Send but returns the reply text exactly as
			// received, with no ParseResponse and no signature check. A missing certificate
			// returns an empty string; later failures return null.
			if (m_cerSigneCert == null)
			{
				m_strLastErrMsg = "未设置签名所用证书";
				m_enumLastError = PeldanexError.SignError;
				return "";
			}
			if (m_cerVerifyCert == null)
			{
				m_strLastErrMsg = "未设置验签所用证书";
				m_enumLastError = PeldanexError.VerifyError;
				return "";
			}
			reqPackage.Certificate = SigneCert;
			byte[] bReq;
			try
			{
				bReq = reqPackage.ToGBKBytes();
			}
			catch (Exception e)
			{
				m_enumLastError = PeldanexError.SignError;
				m_strLastErrMsg = "签名错误:" + e.Message;
				return null;
			}

			string sResp;
			HttpWebRequest httpRequest = null;
			try
			{
                reqPackage.AddLgoToTXT(reqPackage.ToXML());
                
                httpRequest = CreateRequest(m_url, "POST");
                reqPackage.BeforeSend();
				bReq = reqPackage.ToGBKBytes();
				httpRequest.ContentType = "application/x-www-form-urlencoded";
				httpRequest.ContentLength = bReq.Length;
                httpRequest.KeepAlive = false;

				Stream reqStream = httpRequest.GetRequestStream();
                reqStream.Write(bReq, 0, bReq.Length);
				reqStream.Close();
            }
            catch
            {
                // A failure while connecting or writing records ConnectError but does not return.
                // Control reaches the response block, and if reading the reply then fails, that
                // block's catch replaces the error with ResponseError and returns null.
                m_strLastErrMsg = "连接远程服务器失败";
                m_enumLastError = PeldanexError.ConnectError;
            }
            MemoryStream msRetResp = null;
			try
			{
				HttpWebResponse httpResponse = (HttpWebResponse) httpRequest.GetResponse();
				Stream sRetResp = httpResponse.GetResponseStream();

				msRetResp = new MemoryStream();
				byte[] buffer = new byte[4096];
				int nCount;
				while ((nCount=sRetResp.Read(buffer, 0, buffer.Length)) > 0)
				{
					msRetResp.Write(buffer, 0, nCount);
				}
				sRetResp.Close();
                sResp = System.Text.Encoding.GetEncoding("GBK").GetString(msRetResp.ToArray());
			}
			catch (Exception e)
			{
				m_strLastErrMsg = "获取服务器响应错误["+reqPackage.ToXML()+"]:" + e.Message;
				m_enumLastError = PeldanexError.ResponseError;
				return null;
			}
            // The reply is logged only on success. LastErr is not reset on this path, so it may
            // still hold an earlier call's error.
            reqPackage.AddLgoToTXT(sResp);
            return sResp;
		}
	}
}
