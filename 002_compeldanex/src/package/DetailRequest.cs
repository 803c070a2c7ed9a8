/*
 * Holds one detail record of a batch request and turns it into a FASTTRX_DETAIL XML element. Each
 * string property checks its value with a regular expression when set and throws FormatException
 * on a mismatch, so the full constructor rejects bad input as soon as it is assigned. The default
 * constructor instead leaves the strings null and the amount at -1. Validate then catches required
 * fields that are still unset. ToNode writes the required elements unconditionally and writes the
 * optional ones only when they hold a non-empty string or a non-Default enum value. The intended
 * order is to build, call Validate, then call ToNode, because ToNode itself does no checking.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;

namespace com.peldanex.package
{
	/// <summary>
	/// 批量代付详细数据类。
	/// </summary>
	public class DetailRequest : DetailPackage
	{
		private String m_strSn;
		private String m_strEUserCode;
		private String m_strBankCode;
		private AccountType m_enumAccountType;
		private String m_strAccountNo;
		private String m_strAccountName;
		private String m_strProvince;
		private String m_strCity;
		private String m_strBankName;
		private AccountProp m_enumAccountProp;
		/// <summary>
		/// Holds amounts in fen. -1 means "not set yet", a value the Amount setter can never store.
		/// </summary>
		private long m_nAmount;
		private Currency m_enumCurrency;
		private String m_strProtocol;
		private String m_strProtocolUserID;
		private IDType m_enumIDType;
		private String m_strID;
		private String m_strTel;
		private String m_strCustUserID;
		private String m_strRemark;
		private string m_strAGRMNO;

		/// <summary>
		/// 批量代付详细数据类默认构造函数。
		/// </summary>
		public DetailRequest()
		{
			// -1 cannot come from the Amount setter, so it marks an amount that was never
			// assigned. ToNode skips AMOUNT for it and Validate rejects it. The currency field is
			// left at default(Currency), which is Currency.Default, so CURRENCY is likewise
			// omitted until it is set.
			m_nAmount=-1;
			// With the Default values, ToNode leaves out ACCOUNT_TYPE and ID_TYPE. ACCOUNT_PROP is
			// still written, because ToNode emits it whatever its value.
			m_enumAccountProp=AccountProp.Default;
			m_enumAccountType=AccountType.Default;
			m_enumIDType=IDType.Default;
		}

		/// <summary>
		/// 批量代付详细数据类构造函数。
		/// </summary>
		/// <wiki>
		/// //商户系统产生的参数
		/// String strSn="1234";
		/// String strEUserCode="welcome";
		/// String strBankCode="ABC";
		/// AccountType enumAccountType=AccountType.BankBook;
		/// String strAccountNo="123456789";
		/// String strAccountName="测试接口";
		/// String strProvince="北京";
		/// String strCity="北京市";
		/// String strBankName="中国农业银行";
		/// AccountProp enumAccountProp=AccountProp.Personal;
		/// long nAmount=100;
		/// Currency enumCurrency=Currency.CNY;
		/// String strProtocol="1234567890123456789012345678901234";
		/// String strProtocolUserID=strSn;
		/// IDType enumIDType=IDType.IDCard;
		/// String strID="";
		/// String strTel="12345678901";
		/// String strCustUserID="zhifu-jkr";
		/// String strRemark="代付";
		/// </wiki>
		/// <param name="strSn">商户系统产生的参数，用于唯一标识交易详细数据。</param>
		/// <param name="strEUserCode">银联网络分配的客户代码。</param>
		/// <param name="strBankCode">银行代号，参阅银行代码表。</param>
		/// <param name="enumAccountType">账号类型。</param>
		/// <param name="strAccountNo">账号，20位以内数字。</param>
		/// <param name="strAccountName">账户名。不能以j结尾。</param>
		/// <param name="strProvince">开户行所在省份，不含“省”或“自治区”的文字。仅用作路由使用，账户核查时忽略。</param>
		/// <param name="strCity">开户行所在城市，不含“市”的文字。仅用作路由使用，账户核查时忽略。</param>
		/// <param name="strBankName">银行名称。仅用作路由使用，账户核查时忽略。</param>
		/// <param name="enumAccountProp">账户性质。</param>
		/// <param name="nAmount">交易金额。必须大于0。单位为分。</param>
		/// <param name="enumCurrency">币种。</param>
		/// <param name="strProtocol">协议号。</param>
		/// <param name="strProtocolUserID">协议用户编号。</param>
		/// <param name="enumIDType">持卡人证件类型。</param>
		/// <param name="strID">持卡人证件号。</param>
		/// <param name="strTel">持卡人手机号或者小灵通号。</param>
		/// <param name="strCustUserID">客户方会员编号。</param>
		/// <param name="strRemark">备注。</param>
		/// <param name="strAGRMNO">客户协议号。</param>
		public DetailRequest(
			String strSn,
			String strEUserCode,
			String strBankCode,
			AccountType enumAccountType,
			String strAccountNo,
			String strAccountName,
			String strProvince,
			String strCity,
			String strBankName,
			AccountProp enumAccountProp,
			long nAmount,
			Currency enumCurrency,
			String strProtocol,
			String strProtocolUserID,
			IDType enumIDType,
			String strID,
			String strTel,
			String strCustUserID,
			String strRemark,
			String strAGRMNO
			):this()
		{
			// Every argument goes through its property setter, so the first one that fails its
			// pattern throws FormatException and no object is returned. Sn is checked first, so a
			// five-character strSn fails before any other field is looked at.
			Sn=strSn;
			EUserCode=strEUserCode;
			BankCode=strBankCode;
			AccountType=enumAccountType;
			AccountNo=strAccountNo;
			AccountName=strAccountName;
			Province=strProvince;
			City=strCity;
			BankName=strBankName;
			AccountProp=enumAccountProp;
			// The setter rejects 0 and negative values, so an object built with this constructor
			// always has a real amount and never the -1 sentinel.
			Amount=nAmount;
            Currency = enumCurrency;
			Protocol=strProtocol;
			ProtocolUserID=strProtocolUserID;
			IDType=enumIDType;
			ID=strID;
			Tel=strTel;
			CustUserID=strCustUserID;
			Remark=strRemark;
            AGRMNO = strAGRMNO;
		}

        /// <summary>
        /// The setter does no format check, so null or any length is accepted. Validate still
        /// requires a non-empty value, and ToNode writes AGRMNO only when it is non-empty.
        /// </summary>
        public String AGRMNO
        {
            get { return m_strAGRMNO; }
            set { m_strAGRMNO = value; }
        }

		/// <summary>
		/// 记录号。
		/// </summary>
        /// <wiki>
        /// String strSn="1234";
        /// </wiki>
		public String Sn
		{
			get
			{
				return m_strSn;
			}
			set 
			{
				// Sn is required: null throws, and the pattern allows 1 to 4 characters. "1234" is
				// accepted and "" or "12345" throws.
				if(value!=null&&Regex.IsMatch(value,"^.{1,4}$"))
				{
					m_strSn=value;
				}
				else
				{
					throw new FormatException("记录号格式错误，应为C(1,4)");
				}
			}

		}

		/// <summary>
		/// 银联网络用户编号。
		/// </summary>
        /// <wiki>
        /// String strEUserCode="welcome";
        /// </wiki>
		public String EUserCode
		{
			get
			{
				return m_strEUserCode;
			}
			set 
			{
				// This optional field and the ones like it accept null or 0 to 20 characters. Both
				// an empty string and null lead ToNode to omit the element.
				if(value==null||Regex.IsMatch(value,"^.{0,20}$"))
				{
					m_strEUserCode=value;
				}
				else
				{
					throw new FormatException("银联网络用户编号格式错误，应为C(1,20)");
				}
			}
									
		}

		/// <summary>
		/// 银行代号。
		/// </summary>
        /// <wiki>
        /// String strBankCode="ABC";
        /// </wiki>
		public String BankCode
		{
			get
			{
				return m_strBankCode;
			}
			set 
			{
				// The bank code must be exactly three characters, as in "ABC". Null, "AB" and
				// "ABCD" all throw.
				if(value!=null&&Regex.IsMatch(value,"^.{3}$"))
				{
					m_strBankCode=value;
				}
				else
				{
					throw new FormatException("银行代号格式错误，应为C(3)");
				}
			}
		}
		
		/// <summary>
		/// 账户类型。
		/// </summary>
        /// <wiki>
        /// AccountType enumAccountType=AccountType.BankBook;
        /// </wiki>
		public AccountType AccountType
		{
			get
			{
				return m_enumAccountType;
			}
			set 
			{
				m_enumAccountType=value;
			}
		}
		
		/// <summary>
		/// 账号。
		/// </summary>
        /// <wiki>
        /// String strAccountNo="123456789";
        /// </wiki>
		public String AccountNo
		{
			get
			{
				return m_strAccountNo;
			}
			set 
			{
				// Only ASCII-range digits are allowed, 1 to 32 of them. "123456789" is accepted,
				// while "6222 0001" throws because of the space.
				if(value!=null&&Regex.IsMatch(value,"^\\d{1,32}$"))
				{
					m_strAccountNo=value;
				}
				else
				{
					throw new FormatException("账号格式错误，应为C(1,20)");
				}
			}
		}
		
		/// <summary>
		/// 账户名。
		/// </summary>
        /// <wiki>
        /// String strAccountName="测试接口";
        /// </wiki>
		public String AccountName
		{
			get
			{
				return m_strAccountName;
			}
			set 
			{
				// Any characters are allowed, but there must be 1 to 32 of them. Null and the
				// empty string throw.
				if(value!=null&&Regex.IsMatch(value,"^.{1,32}$"))
				{
					m_strAccountName=value;
				}
				else
				{
					throw new FormatException("账户名错误，应为C(1,20)");
				}
			}
		}
		
		/// <summary>
		/// 开户行所在省份。
		/// </summary>
        /// <wiki>
        /// String strProvince="北京";
        /// </wiki>
		public String Province
		{
			get
			{
				return m_strProvince;
			}
			set 
			{
				// Null is stored as is. Otherwise the value may be empty or up to 20 characters
				// long.
				if(value==null||Regex.IsMatch(value,"^.{0,20}$"))
				{
					m_strProvince=value;
				}
				else
				{
					throw new FormatException("开户行所在省份格式错误，应为C(1,20)，不带“省”或“自治区”");
				}
			}
		}
		
		/// <summary>
		/// 开户行所在城市。
		/// </summary>
        /// <wiki>
        /// String strCity="北京市";
        /// </wiki>
		public String City
		{
			get
			{
				return m_strCity;
			}
			set 
			{
				if(value==null||Regex.IsMatch(value,"^.{0,20}$"))
				{
					m_strCity=value;
				}
				else
				{
					throw new FormatException("开户行所在城市格式错误，应为C(1,20)，不带“市”");
				}
			}
		}
		
		/// <summary>
		/// 开户行名称。用作路由使用。
		/// </summary>
        /// <wiki>
        /// String strBankName="中国农业银行";
        /// </wiki>
		public String BankName
		{
			get
			{
				return m_strBankName;
			}
			set 
			{
				// The bank name allows up to 60 characters, three times the limit on province and
				// city.
				if(value==null||Regex.IsMatch(value,"^.{0,60}$"))
				{
					m_strBankName=value;
				}
				else
				{
					throw new FormatException("开户行名称格式错误，应为C(1,60)");
				}
			}
		}
		
		/// <summary>
		/// 账户性质。
		/// </summary>
        /// <wiki>
        /// AccountProp enumAccountProp=AccountProp.Personal;
        /// </wiki>
		public AccountProp AccountProp
		{
			get
			{
				return m_enumAccountProp;
			}
			set 
			{
				m_enumAccountProp=value;
			}
		}
		
		/// <summary>
		/// 交易金额。
		/// </summary>
        /// <wiki>
        /// long nAmount=100;
        /// </wiki>
		public long Amount
		{
			get
			{
				return m_nAmount;
			}
			set 
			{
				// 1 through 999999999999 are accepted; 0 and negatives throw. The unit is fen, so 100
				// means 1.00.
				if(value>0&&value<=999999999999)
				{
					m_nAmount=value;
				}
				else
				{
					throw new FormatException("金额格式错误，应为N(1,12)，单位为分");
				}
			}
		}
		
		/// <summary>
		/// 币种。
		/// </summary>
        /// <wiki>
        /// Currency enumCurrency=Currency.CNY;
        /// </wiki>
		public Currency Currency
		{
			get
			{
				return m_enumCurrency;
			}
			set 
			{
				m_enumCurrency=value;
			}
		}
		
		/// <summary>
		/// 协议号。
		/// </summary>
        /// <wiki>
        /// String strProtocol="1234567890123456789012345678901234";
        /// </wiki>
		public String Protocol
		{
			get
			{
				return m_strProtocol;
			}
			set 
			{
				// Null or up to 20 characters is accepted. Longer values throw.
				if(value==null||Regex.IsMatch(value,"^.{0,20}$"))
				{
					m_strProtocol=value;
				}
				else
				{
					throw new FormatException("协议号格式错误，应为C(1,20)");
				}
			}
		}
		
		/// <summary>
		/// 协议用户编号。
		/// </summary>
        /// <wiki>
        /// String strProtocolUserID=strSn;
        /// </wiki>
		public String ProtocolUserID
		{
			get
			{
				return m_strProtocolUserID;
			}
			set 
			{
				// Null or up to 60 characters is accepted.
				if(value==null||Regex.IsMatch(value,"^.{0,60}$"))
				{
					m_strProtocolUserID=value;
				}
				else
				{
					throw new FormatException("协议用户编号格式错误，应为C(1,60)");
				}
			}
		}
		
		/// <summary>
		/// 持卡人证件类型。
		/// </summary>
        /// <wiki>
        /// IDType enumIDType=IDType.IDCard;
        /// </wiki>
		public IDType IDType
		{
			get
			{
				return m_enumIDType;
			}
			set 
			{
				m_enumIDType=value;
			}
		}
		
		/// <summary>
		/// 持卡人证件号。
		/// </summary>
        /// <wiki>
        /// String strID="";
        /// </wiki>
		public String ID
		{
			get
			{
				return m_strID;
			}
			set 
			{
				// Null or up to 22 characters is accepted for the ID number.
				if(value==null||Regex.IsMatch(value,"^.{0,22}$"))
				{
					m_strID=value;
				}
				else
				{
					throw new FormatException("证件号格式错误，应为C(1,22)");
				}
			}
		}
		
		/// <summary>
		/// 持卡人手机号或者小灵通号。
		/// </summary>
        /// <wiki>
        /// String strTel="12345678901";
        /// </wiki>
		public String Tel
		{
			get
			{
				return m_strTel;
			}
			set 
			{
				// Null or up to 13 characters is accepted. No digits-only check is made, so any
				// characters pass.
				if(value==null||Regex.IsMatch(value,"^.{0,13}$"))
				{
					m_strTel=value;
				}
				else
				{
					throw new FormatException("手机号/小灵通格式错误，应为C(1,13)");
				}
			}
		}
		
		/// <summary>
		/// 客户方会员编号。
		/// </summary>
        /// <wiki>
        /// String strCustUserID="zhifu-jkr";
        /// </wiki>
		public String CustUserID
		{
			get
			{
				return m_strCustUserID;
			}
			set 
			{   
				// Null or up to 20 characters is accepted.
				if(value==null||Regex.IsMatch(value,"^.{0,20}$"))
				{
					m_strCustUserID=value;
				}
				else
				{
					throw new FormatException("自定义用户号格式错误，应为C(1,20)");
				}
			}
		}
		
		/// <summary>
		/// 备注。
		/// </summary>
        /// <wiki>
        /// String strRemark="代付";
        /// </wiki>
		public String Remark
		{
			get
			{
				return m_strRemark;
			}
			set 
			{   
				// Null or up to 50 characters is accepted.
				if(value==null||Regex.IsMatch(value,"^.{0,50}$"))
				{
					m_strRemark=value;
				}
				else
				{
					throw new FormatException("备注格式错误，应为C(1,50)");
				}
			}
		}

		/// <summary>
		/// The element is created by the given document but not attached to it. The caller must
		/// append the returned node to its own parent. Child order is fixed: SN, AGRMNO,
		/// E_USER_CODE, BANK_CODE, ACCOUNT_TYPE, ACCOUNT_NO, ACCOUNT_NAME, PROVINCE, CITY,
		/// BANK_NAME, ACCOUNT_PROP, AMOUNT, CURRENCY, PROTOCOL, PROTOCOL_USERID, ID_TYPE, ID, TEL,
		/// CUST_USERID, REMARK.
		/// </summary>
		internal XmlElement ToNode(XmlDocument doc)
		{
			XmlElement elRoot=doc.CreateElement("FASTTRX_DETAIL");
			// SN is always written, even when it is still null. Calling Validate first guarantees
			// a value is present.
			elRoot.AppendChild(CreateValueElement(doc,"SN",GetField(m_strSn)));
            // AGRMNO is treated as optional here, although Validate requires it.
            if (m_strAGRMNO!=null&&m_strAGRMNO.Length>0)
            {
                elRoot.AppendChild(CreateValueElement(doc, "AGRMNO", GetField(m_strAGRMNO)));
            }
            if (m_strEUserCode != null && m_strEUserCode.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"E_USER_CODE",GetField(m_strEUserCode)));
			}
			elRoot.AppendChild(CreateValueElement(doc,"BANK_CODE",GetField(m_strBankCode)));
			if (m_enumAccountType!=AccountType.Default)
			{
				elRoot.AppendChild(CreateValueElement(doc,"ACCOUNT_TYPE",GetField(m_enumAccountType)));
			}
			elRoot.AppendChild(CreateValueElement(doc,"ACCOUNT_NO",GetField(m_strAccountNo)));
			elRoot.AppendChild(CreateValueElement(doc,"ACCOUNT_NAME",GetField(m_strAccountName)));
			if (m_strProvince != null && m_strProvince.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"PROVINCE",GetField(m_strProvince)));
			}
			if (m_strCity != null && m_strCity.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"CITY",GetField(m_strCity)));
			}
			if (m_strBankName != null && m_strBankName.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"BANK_NAME",GetField(m_strBankName)));
			}
			// ACCOUNT_PROP has no Default guard. It is emitted even for AccountProp.Default, which
			// carries the same "0" description as Personal.
			elRoot.AppendChild(CreateValueElement(doc,"ACCOUNT_PROP",GetField(m_enumAccountProp)));
			// This skips the -1 "unset" amount, so an object that was never given an amount
			// produces no AMOUNT element.
			if (m_nAmount>0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"AMOUNT",GetField(m_nAmount)));
			}
			if (m_enumCurrency != Currency.Default )
			{
				elRoot.AppendChild(CreateValueElement(doc,"CURRENCY",GetField(m_enumCurrency)));
			}
			if (m_strProtocol != null && m_strProtocol.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"PROTOCOL",GetField(m_strProtocol)));
			}
			if (m_strProtocolUserID != null && m_strProtocolUserID.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"PROTOCOL_USERID",GetField(m_strProtocolUserID)));
			}
			if (m_enumIDType!=IDType.Default)
			{
				elRoot.AppendChild(CreateValueElement(doc,"ID_TYPE",GetField(m_enumIDType)));
			}
			if (m_strID != null && m_strID.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"ID",GetField(m_strID)));
			}
			if (m_strTel != null && m_strTel.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"TEL",GetField(m_strTel)));
			}
			if (m_strCustUserID != null && m_strCustUserID.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"CUST_USERID",GetField(m_strCustUserID)));
			}
			if (m_strRemark != null && m_strRemark.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"REMARK",GetField(m_strRemark)));
			}
			return elRoot;
		}
		/// <summary>
		/// 数据合法性校验。
		/// </summary>
        /// <wiki>
        /// 注意金额必须不小于1，否则会出现FormatException异常。<br />
        /// </wiki>
		public void Validate()
		{
            // Checks run in a fixed order: AGRMNO, SN, bank code, account number, account name,
            // then amount. Only the first failure is reported. For example, a fresh new
            // DetailRequest() fails on AGRMNO before any other field is considered.
            if (m_strAGRMNO == null || m_strAGRMNO == "")
            {
                throw new FormatException("客户协议号不能为空");
            }
            if (m_strSn == null || m_strSn == "")
            {
                throw new FormatException("记录号不能为空");
            }
            if (m_strBankCode == null || m_strBankCode == "")
            {
                throw new FormatException("银行代号不能为空");
            }
            if (m_strAccountNo == null || m_strAccountNo == "")
            {
                throw new FormatException("帐号号不能为空");
            }
            if (m_strAccountName == null || m_strAccountName == "")
            {
                throw new FormatException("账户名不能为空");
            }
            // Catches the -1 left by the default constructor. Any amount that came through the
            // setter is already at least 1.
            if (m_nAmount < 1)
            {
                throw new FormatException("交易金额应为1至999999999999间的整数");
            }
		}

	}
}
