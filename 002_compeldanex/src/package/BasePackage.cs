/*
 * Builds and reads the GBK-encoded PELDANEX XML messages exchanged with the server. Request
 * subclasses assemble a document with an INFO header, a body element and an empty SIGNED_MSG
 * placeholder, and TradeRequest adds transaction totals and detail rows that are recomputed every
 * time ToXML runs. CustomPackage.ToXML signs the serialized text with the attached certificate and
 * splices the lowercase-hex signature into the placeholder; ToGBKBytes turns the result into the
 * bytes that are sent. Response and its subclasses take a received document and copy its INFO
 * fields into strings, using empty strings for anything absent. AddLgoToTXT appends masked copies
 * of messages to a daily text file.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace com.peldanex.package
{
	/// <summary>
    /// 所有报文包的基类，提供了将枚举类型转换为字符串形式，
    /// 以及创建StringElement的两个功能函数。
	/// </summary>
	public class BasePackage
	{
		/// <summary>
		/// 将给定的枚举对象转换为xml字段，通过查找Description描述信息的对应类型
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected String GetField(object e)
		{
			// Null gives an empty string. An enum value gives the Description of the member whose
			// name ToString returns, or that name if the member has no DescriptionAttribute. Any
			// other object gives its ToString.
			if (null==e)
				return string.Empty;
			
			if(e is Enum)
			{
				FieldInfo fi = e.GetType().GetField(e.ToString());
				DescriptionAttribute[] da = (DescriptionAttribute[]) fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
				if(da!=null && da.Length>0)
					return da[0].Description;
				else return e.ToString();
			}
			else return e.ToString();
		}

		protected XmlElement CreateValueElement(XmlDocument doc, string name, string value)
		{
			// Creates a detached element whose only child is a text node holding value; the caller
			// decides where to append it.
			XmlElement el = doc.CreateElement(name);
			el.AppendChild(doc.CreateTextNode(value));
			return el;
		}
	}

	/// <summary>
	/// Shared state for requests and responses. m_package is the whole document, and m_elInfo,
	/// m_elBody and m_elTransRet point into it, so subclasses can append to or read those sections
	/// without repeated XPath lookups.
	/// </summary>
	public class CustomPackage : package.BasePackage
	{
		protected XmlDocument m_package;
		protected XmlElement m_elInfo;
		protected XmlElement m_elBody;
		protected XmlElement m_elTransRet;

		/// <summary>
		/// 用于签名的X.509证书
		/// </summary>
		private System.Security.Cryptography.X509Certificates.X509Certificate2 x509 = null;


		/// <summary>
		/// CustomPackage itself can only be constructed from within this assembly.
		/// </summary>
		internal CustomPackage() {}

		/// <summary>
		/// 用于签名的X.509证书
		/// </summary>
		internal System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate
		{ 
			get{ return x509; }
			set{ x509 = value; }
		}

        /// <summary>
        /// Returns OuterXml, signed when a certificate is attached. The placeholder is searched for
        /// in both serialized forms of an empty element; if neither is present, the text is
        /// returned unsigned. The signature is RSA PKCS#1 with SHA1 over the GBK bytes of the text
        /// with the placeholder removed, and it is written between SIGNED_MSG tags at the
        /// placeholder's position. The document itself never changes, so each call signs the
        /// current content afresh.
        /// </summary>
        internal virtual string ToXML()
        {
            if (m_package == null)
                return string.Empty;
            else
            {
                String xml = m_package.OuterXml;
                if (x509 != null)
                {
                    String sign_before = "<SIGNED_MSG></SIGNED_MSG>";
                    int iBeg = xml.IndexOf(sign_before);
                    if (iBeg == -1)
                    {
                        sign_before = "<SIGNED_MSG />";
                        iBeg = xml.IndexOf(sign_before);
                    }
                    if (iBeg == -1) return xml;
                    // Replace removes every occurrence while the splice below uses only the first;
                    // documents built by Request hold exactly one placeholder.
                    string tmpXml = xml.Replace(sign_before, "");
                    System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                    byte[] hash = sha1.ComputeHash(System.Text.Encoding.GetEncoding("GBK").GetBytes(tmpXml));
                    System.Security.Cryptography.RSAPKCS1SignatureFormatter rsa_f = new System.Security.Cryptography.RSAPKCS1SignatureFormatter();
                    // Uses the attached certificate's PrivateKey; PELDANEX.SigneCert refuses
                    // certificates that lack one.
                    rsa_f.SetKey(x509.PrivateKey);
                    rsa_f.SetHashAlgorithm("SHA1");
                    tmpXml = ToHex(rsa_f.CreateSignature(hash));
                    xml = xml.Substring(0, iBeg)
                            + "<SIGNED_MSG>" + tmpXml + "</SIGNED_MSG>"
                            + xml.Substring(iBeg + sign_before.Length);
                }
                return xml;
            }
        }

        /// <summary>
        /// Lowercase digits, the same form that PELDANEX.GetHexValue accepts when decoding reply
        /// signatures.
        /// </summary>
        private static char[] hexChars = "0123456789abcdef".ToCharArray();
		private string ToHex(byte[] ba)
		{
			if (ba == null)
				return "";
			// Two characters per byte, high nibble first, so 0x3C becomes "3c". Null input returns
			// an empty string.
			char[] baText = new char[ba.Length * 2];

			int i = 0;
			foreach (byte b in ba)
			{
				baText[i++] = hexChars[b >> 4];
				baText[i++] = hexChars[b & 0xf];
			}
			return new string(baText);
		}


		/// <summary>
		/// Encodes as GBK to match the encoding named in the XML declaration. Each call runs ToXML,
		/// so totals and the signature are recomputed every time.
		/// </summary>
		internal byte[] ToGBKBytes()
		{
			string xml = ToXML();
            return System.Text.Encoding.GetEncoding("GBK").GetBytes(xml);
		}


        public void AddLgoToTXT(string logstring)
        {
            // One log file per local day, named yyyyMMdd.txt, in a TortaRa folder under the
            // application base directory. The folder must already exist, because File.Create and
            // StreamWriter do not create directories.
            string FileName = DateTime.Now.ToString("yyyyMMdd");
            string path = AppDomain.CurrentDomain.BaseDirectory + "TortaRa\\"+FileName+".txt";
            if (!System.IO.File.Exists(path))
            {
                System.IO.FileStream f = System.IO.File.Create(path);
                f.Close();
                f.Dispose();
            }
            // Replaces the text of every USER_PASS element with six asterisks before writing. A
            // null message is written as an empty line.
            if (logstring != null)
                logstring = Regex.Replace(logstring, "<USER_PASS>[^<]*</USER_PASS>", "<USER_PASS>******</USER_PASS>");
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true))
            {
                sw.WriteLine(logstring);
            }
        }
	}

	/// <summary>
	/// 各类请求报文的基类，该类的对象代表了和服务器交换的请求报文，可以通过调用ToXML函数来获取该对象对象对应的XML形式。
    /// 通常你不会直接通过该类来知道报文，该类通常是作为各类报文类型的父类来使用
	/// </summary>
	public class Request : CustomPackage
	{
		/// <summary>
		/// Set only by the two protected constructors; the private ones leave it null.
		/// </summary>
		private String m_strReqSn;

		/// <summary>
		/// 创建请求报文第一层，TRX_CODE根据业务的不同来确定。
		/// </summary>
		private Request()
		{
			// Builds the bare skeleton: an XML declaration naming GBK, then a PELDANEX root
			// holding INFO followed by BODY. The other constructors repeat this shape with a
			// caller-chosen body element name.
			m_package = new XmlDocument();
			m_package.AppendChild(m_package.CreateXmlDeclaration("1.0", "GBK", null));
			XmlElement peldanex = m_package.CreateElement("PELDANEX");
			//m_elInfo 即info节点
			m_elInfo = m_package.CreateElement("INFO");
			peldanex.AppendChild(m_elInfo);//info加入AIPG节点下
			m_elBody = m_package.CreateElement("BODY");
            //将节点加入指定节点的子节点列表的末尾
			peldanex.AppendChild(m_elBody);//body节点加入AIPG节点下
			m_package.AppendChild(peldanex);//AIPG节点加入文档节点
		}

		private Request(string trx, string Note)
		{
			m_package = new XmlDocument();
			m_package.AppendChild(m_package.CreateXmlDeclaration("1.0", "GBK", null));
			XmlElement peldanex = m_package.CreateElement("PELDANEX");
			m_elInfo = m_package.CreateElement("INFO");
			peldanex.AppendChild(m_elInfo);
			// The body element takes the name passed as Note.
			m_elBody = m_package.CreateElement(Note);
			peldanex.AppendChild(m_elBody);
			m_package.AppendChild(peldanex);
		}


		/// <summary>
		/// 使用指定的请求报文元素名称创建报文对象。
		/// </summary>
        /// <param name="bodyNodeName">元素名称</param>
		private Request(string bodyNodeName)
		{
			m_package = new XmlDocument();
			m_package.AppendChild(m_package.CreateXmlDeclaration("1.0", "GBK", null));
			XmlElement peldanex = m_package.CreateElement("PELDANEX");
			m_elInfo = m_package.CreateElement("INFO");
			peldanex.AppendChild(m_elInfo);
			m_elBody = m_package.CreateElement(bodyNodeName);
			peldanex.AppendChild(m_elBody);
			m_package.AppendChild(peldanex);
		}


		/// <summary>
		/// 创建报文对象。
		/// </summary>
		/// <param name="trxCode">交易代码。</param>
		/// <param name="version">版本号。</param>
		/// <param name="dataType">报文解释方式。</param>
		/// <param name="userName">用户名。</param>
		/// <param name="password">密码。</param>
		/// <param name="reqSn">请求方流水号。</param>
		/// <param name="Note">报文体元素名称。</param>
		protected Request(string trxCode, string version, int dataType, string userName, string password,string reqSn,string Note)
			: this("200004",Note)
		{
            //将请求包的公共部分加入到请求报文中
			m_elInfo.AppendChild(CreateValueElement("TRX_CODE", trxCode));
			// INFO children are appended in a fixed order: TRX_CODE, VERSION, DATA_TYPE,
			// USER_NAME, USER_PASS, REQ_SN, and finally the empty SIGNED_MSG that ToXML fills with
			// the signature.
			m_elInfo.AppendChild(CreateValueElement("VERSION", version));
			m_elInfo.AppendChild(CreateValueElement("DATA_TYPE", dataType.ToString() ));
			// The user name must be 1 to 20 characters, none of them a newline, and reqSn 1 to 40.
			// A violation throws FormatException and aborts construction.
			if(userName ==null || !Regex.IsMatch(userName, "^.{1,20}$"))throw new FormatException("用户名格式错误，应为C(1,20)");
			m_elInfo.AppendChild(CreateValueElement("USER_NAME", userName ));
			m_elInfo.AppendChild(CreateValueElement("USER_PASS", password));
			if(reqSn ==null || !Regex.IsMatch(reqSn, "^.{1,40}$"))throw new FormatException("交易流水号错误，应为C(40)");
			m_elInfo.AppendChild(CreateValueElement("REQ_SN", reqSn));

			// Empty placeholder needed for signing; without it, CustomPackage.ToXML returns the
			// text unsigned.
			m_elInfo.AppendChild(m_package.CreateElement("SIGNED_MSG"));
			m_strReqSn = reqSn;
		}


		/// <summary>
		/// Puts the same INFO contents as the constructor above, but builds on the skeleton
		/// constructor that takes the body element name directly.
		/// </summary>
		protected Request(string bodyNodeName, string trxCode, string version, int dataType, string userName, string password,string reqSn) : this(bodyNodeName)
		{
			m_elInfo.AppendChild(CreateValueElement("TRX_CODE", trxCode));
			m_elInfo.AppendChild(CreateValueElement("VERSION", version));
			m_elInfo.AppendChild(CreateValueElement("DATA_TYPE", dataType.ToString() ));
			if(userName ==null || !Regex.IsMatch(userName, "^.{1,20}$"))throw new FormatException("用户名格式错误，应为C(1,20)");
			m_elInfo.AppendChild(CreateValueElement("USER_NAME", userName )); 
			m_elInfo.AppendChild(CreateValueElement("USER_PASS", password));
			if(reqSn ==null || !Regex.IsMatch(reqSn, "^.{1,40}$"))throw new FormatException("交易流水号错误，应为C(40)");
			m_elInfo.AppendChild(CreateValueElement("REQ_SN", reqSn));

			m_elInfo.AppendChild(m_package.CreateElement("SIGNED_MSG"));
			m_strReqSn = reqSn;
		}


		/// <summary>
		/// 请求方序列号。
		/// </summary>
		public string ReqSn { get{return m_strReqSn;} }


		/// <summary>
		/// Shorthand that creates the element in this request's own document, so it can be appended
		/// to INFO or BODY.
		/// </summary>
		protected XmlElement CreateValueElement(string name, string value)
		{
			return CreateValueElement(m_package, name, value);
		}

		/// <summary>
		/// Hook that PELDANEX.Send and Send2 call after logging and before the final serialization.
		/// Overrides may change the document because the bytes are produced afterwards.
		/// </summary>
		internal virtual void BeforeSend()
		{
		}
	}


	/// <summary>
	/// 交易类请求报文的父类，由于交易类请求报文有很多共同的特征，所以将其提取到TradeRequest中
	/// </summary>
	public class TradeRequest : package.Request
	{
		//交易明细
        protected List<DetailRequest> details = new List<DetailRequest>();

		/// <summary>
		/// Fixes VERSION to "03", DATA_TYPE to 2 and the body element name to BODY, then appends
		/// LEVEL after SIGNED_MSG. The TRANS_SUM children SUBMIT_TIME, TOTAL_ITEM and TOTAL_SUM
		/// start empty; BeforeSend and ToXML fill them.
		/// </summary>
		internal TradeRequest(string trxCode, string userName, string password,string reqSn, int level,
			string businessCode, string merchantId)
			: base(trxCode, "03", 2, userName, password,reqSn,"BODY")
		{
			//追加Info节点下的特有的情节
            m_elInfo.AppendChild( CreateValueElement("LEVEL", level.ToString()));//报文的安全级别


            XmlElement transSum = m_package.CreateElement("TRANS_SUM");
            // The business code must be 5 or 6 characters and the merchant ID 10 to 15; either
            // violation throws FormatException.
            if (businessCode == null || !Regex.IsMatch(businessCode, "^.{5,6}$")) throw new FormatException("业务代码格式错误，应为：C(5,6)");
            transSum.AppendChild(CreateValueElement("BUSINESS_CODE", businessCode));
            if (merchantId == null || !Regex.IsMatch(merchantId, "^.{10,15}$")) throw new FormatException("银联网络商户ID格式错误，应为：C(10,15)");
            transSum.AppendChild(CreateValueElement("MERCHANT_ID", merchantId));
            transSum.AppendChild(m_package.CreateElement("SUBMIT_TIME"));
            transSum.AppendChild(m_package.CreateElement("TOTAL_ITEM"));
            transSum.AppendChild(m_package.CreateElement("TOTAL_SUM"));
            m_elBody.AppendChild(transSum);
            m_elBody.AppendChild(m_package.CreateElement("TRANS_DETAILS"));
		}

        /// <summary>
        /// There is no duplicate check, so adding the same detail twice counts it twice in
        /// TOTAL_ITEM and TOTAL_SUM.
        /// </summary>
        public void AddDetail(DetailRequest detail)
        {
            details.Add(detail);
        }

        /// <summary>
        /// Rebuilds the totals and detail nodes from the details list on every call, then signs
        /// through the base. For two details with Amount 100 and 250, TOTAL_ITEM becomes 2 and
        /// TOTAL_SUM 350. RemoveAll clears the previous text or nodes first, so repeated calls do
        /// not accumulate.
        /// </summary>
        internal override string ToXML()
        {
            XmlElement xmlItem;
            if ((xmlItem = (XmlElement) m_package.SelectSingleNode("/PELDANEX/BODY/TRANS_SUM/TOTAL_ITEM")) != null)
            {
                xmlItem.RemoveAll();
                xmlItem.AppendChild(m_package.CreateTextNode(details.Count.ToString()));
            }
            if ((xmlItem = (XmlElement) m_package.SelectSingleNode("/PELDANEX/BODY/TRANS_SUM/TOTAL_SUM")) != null)
            {
                // Summed as a long and written as a plain integer with no decimal point.
                long totalSum = 0;
                foreach (DetailRequest detail in details)
                    totalSum += detail.Amount;
                xmlItem.RemoveAll();
                xmlItem.AppendChild(m_package.CreateTextNode(totalSum.ToString()));
            }
            if ((xmlItem = (XmlElement) m_package.SelectSingleNode("/PELDANEX/BODY/TRANS_DETAILS")) != null)
            {
                xmlItem.RemoveAll();
                foreach (DetailRequest detail in details)
                    xmlItem.AppendChild(detail.ToNode(m_package));
            }
            return base.ToXML();
        }

        /// <summary>
        /// Stamps SUBMIT_TIME with local time as 14 digits (year, month, day, hour, minute,
        /// second), replacing any earlier stamp, just before the final serialization.
        /// </summary>
        internal override void BeforeSend()
        {
            XmlElement xmlItem;
            if ((xmlItem = (XmlElement)m_package.SelectSingleNode("/PELDANEX/BODY/TRANS_SUM/SUBMIT_TIME")) != null)
            {
                xmlItem.RemoveAll();
                xmlItem.AppendChild(m_package.CreateTextNode(DateTime.Now.ToString("yyyyMMddHHmmss")));
            }
            base.BeforeSend();
        }

	}


	/// <summary> 
	/// 批量代收交易 
	/// </summary> 
	public class BatchCollectionRequest : package.TradeRequest
	{
		/// <summary>
		/// Supplies only the TRX_CODE from InternalConstants; all validation and layout come from
		/// TradeRequest.
		/// </summary>
		public BatchCollectionRequest(string userName, string password, string reqSn, int level,
			string businessCode, string merchantId)
			: base(InternalConstants.BatchCollectTrxCode, userName, password,reqSn, level
            , businessCode, merchantId)
        {
        }
    }

	/// <summary> 
	/// 银联批量代收２.0接口统一响应报文头数据结构
	/// </summary> 
	public class Response : CustomPackage
	{
		/// <summary> 
		/// 交易代码 
		/// </summary> 
		protected string m_strTrxCode;
		/// <summary> 
		/// 版本号 
		/// </summary> 
		protected string m_strVersion;
		/// <summary> 
		/// 报文解释方式1 表示xml、3 表示交易文件类型的xml 
		/// </summary> 
		protected string m_strDataType;
		/// <summary> 
		/// 请求方流水 
		/// </summary> 
		protected string m_strReqSn;
		/// <summary> 
		/// 响应代码 
		/// </summary> 
		protected string m_strRetCode;
		/// <summary> 
		/// 错误信息 
		/// </summary> 
		protected string m_strErrMsg;
		/// <summary> 
		/// 签名信息 
		/// </summary> 
		protected string m_strSignedMsg;


		/// <summary>
		/// Instances are created inside this assembly and filled either by ParseXML or, in
		/// PELDANEX.ParseResponse, by setting RetCode and ErrMsg directly.
		/// </summary>
		internal Response() { }


        /// <summary>
        /// 请求结果码
        /// </summary>
        protected string trans_ret_code;
        public string Trans_ret_code
        {
            get { return trans_ret_code; }
            set { trans_ret_code = value; }
        }

        /// <summary>
        /// 请求结果描述
        /// </summary>
        protected string trans_ret_msg;
        public string Trans_ret_msg
        {
            get { return trans_ret_msg; }
            set { trans_ret_msg = value; }
        }
        /// <summary> 
        /// 交易代码 
        /// </summary> 
        public string TrxCode { get { return m_strTrxCode; } }
		/// <summary> 
		/// 版本号 
		/// </summary> 
		public string Version { get { return m_strVersion; } }
		/// <summary> 
		/// 报文解释方式1 表示xml、3 表示交易文件类型的xml 
		/// </summary> 
		internal string DataType { get { return m_strDataType; } }
		/// <summary> 
		/// 请求方流水 
		/// </summary> 
		public string ReqSn { get { return m_strReqSn; } }
		/// <summary> 
		/// 响应代码 
		/// </summary> 
		public string RetCode { get { return m_strRetCode; } set{ m_strRetCode = value; } }
		/// <summary> 
		/// 错误信息 
		/// </summary> 
		public string ErrMsg { get { return m_strErrMsg;} set { m_strErrMsg = value; } }
		/// <summary> 
		/// 签名信息 
		/// </summary> 
		internal string SignedMsg { get { return m_strSignedMsg; } }

		/// <summary>
		/// Adopts the caller's document without building a new one, so m_package and the element
		/// fields refer to nodes the caller also holds.
		/// </summary>
		internal virtual void ParseXML(XmlDocument xmlDoc)
		{
			m_package = xmlDoc;
			DoParseXML();
		}


		internal virtual void ParseXML(string xmlText)
		{
			m_package = new XmlDocument();
			m_package.XmlResolver = null;
			// Loads with no resolver, so external references in the text are not fetched.
			// Malformed XML throws XmlException to the caller.
			m_package.LoadXml(xmlText);
			DoParseXML();
		}

		private void DoParseXML()
		{
			// Every lookup tolerates absence: missing sections leave the element fields null, and
			// missing values become empty strings through GetText.
			m_elInfo = (XmlElement)m_package.SelectSingleNode("/PELDANEX/INFO");
			m_elBody = (XmlElement)m_package.SelectSingleNode("/PELDANEX/BODY");
			m_elTransRet = (XmlElement)m_package.SelectSingleNode("/PELDANEX/TRANSRET");
			m_strTrxCode = GetText("/PELDANEX/INFO/TRX_CODE/node()");
			m_strVersion = GetText("/PELDANEX/INFO/VERSION/node()");
			m_strDataType = GetText("/PELDANEX/INFO/DATA_TYPE/node()");
			m_strReqSn = GetText("/PELDANEX/INFO/REQ_SN/node()");
			m_strRetCode = GetText("/PELDANEX/INFO/RET_CODE/node()");
			m_strErrMsg = GetText("/PELDANEX/INFO/ERR_MSG/node()");
			m_strSignedMsg = GetText("/PELDANEX/INFO/SIGNED_MSG/node()");
		}



		protected string GetText(string xpath)
		{
			return GetText(m_package, xpath);
		}

		protected string GetText(XmlNode root, string xpath)
		{
			XmlNode vn = root.SelectSingleNode(xpath);
			// Only a text node counts. An absent or empty element, or content that begins with
			// CDATA or a child element, gives an empty string; a RET_CODE holding 0000 gives
			// "0000".
			if (vn == null || vn.NodeType != XmlNodeType.Text)
				return "";
			return ((XmlText)vn).Value;
		}
	}

    /// <summary>
    /// 响应报文对象
    /// </summary>
    public class BatchCollectionResponse : package.Response
	{
    }


	/// <summary> 
	/// 批量代付交易 
	/// </summary> 
	public class BatchPayRequest : package.TradeRequest
	{
        public BatchPayRequest(string userName, string password, string reqSn, int level
			, string businessCode, string merchantId)
            : base(InternalConstants.BatchPayTrxCode, userName, password, reqSn, level
                , businessCode, merchantId)
        { }
	}

	/// <summary> 
	/// 交易类通用响应报文头数据结构 
	/// </summary> 
	public class TradeResponse : package.Response
	{
		/// <summary>
		/// Null until ParseXML runs, so Details must not be read before parsing.
		/// </summary>
		private List<RetDetailResponse> details;


		internal override void ParseXML(string xmlText)
		{
			base.ParseXML(xmlText);

			details = new List<RetDetailResponse>();
			// Collects every RET_DETAIL under BODY/RET_DETAILS in document order; a reply without
			// BODY gives an empty list.
			if (m_elBody != null) foreach (XmlNode retDetail in m_elBody.SelectNodes("./RET_DETAILS/RET_DETAIL"))
				details.Add(new RetDetailResponse(retDetail));
		}


		internal override void ParseXML(XmlDocument xmlDoc)
		{
			base.ParseXML(xmlDoc);

			details = new List<RetDetailResponse>();
			if (m_elBody != null) foreach (XmlNode retDetail in m_elBody.SelectNodes("./RET_DETAILS/RET_DETAIL"))
				details.Add(new RetDetailResponse(retDetail));
		}

		/// <summary> 
		/// 交易类的返回报文中 RET_DETAIL的个数对应请求报文中的TOTAL_ITEM 
		/// </summary> 
		public RetDetailResponse[] Details { get { return details.ToArray(); } }
	}

    /// <summary>
    /// 响应报文对象
    /// </summary>
    public class BatchPayResponse : package.TradeResponse
    {
    }

    /// <summary>
    /// 代表报文中的要素包
    /// </summary>
    public class DetailPackage : BasePackage
    {
        /// <summary> 
        /// 包根节点 
        /// </summary> 
        protected XmlNode root;


        /// <summary>
        /// Follows the same text-only rule as Response.GetText, but relative to root, which a
        /// subclass must set before calling.
        /// </summary>
        protected string GetText(string xpath)
        {
            XmlNode node = root.SelectSingleNode(xpath);
            if (node == null || node.NodeType != XmlNodeType.Text) return "";
            return ((XmlText)node).Value;
        }
    }
}
