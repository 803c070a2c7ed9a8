using System;
using System.Xml;
using System.Text.RegularExpressions;

namespace com.peldanex.package
{
	/// <summary>
	/// 单笔代收付详细数据类。
	/// </summary>
	public class SingleTradePackage :BasePackage
	{
		/// <summary>
		/// Single-trade counterpart of DetailRequest. Type, property, currency and ID type are
		/// plain strings that go into the message unchecked.
		/// </summary>
		private String m_strSn;
		private String m_strEUserCode;
		private String m_strBankCode;
		private String m_strAccountType;
		private String m_strAccountNo;
		private String m_strAccountName;
		private String m_strProvince;
		private String m_strCity;
		private String m_strBankName;
		private String m_strAccountProp;
		private long m_nAmount;
		private String m_strCurrency;
		private String m_strProtocol;
		private String m_strProtocolUserID;
		private String m_strIDType;
		private String m_strID;
		private String m_strTel;
		private String m_strCustUserID;
		private String m_strRemark;

		/// <summary>
		/// 代收付详细数据类默认构造函数。
		/// </summary>
		public SingleTradePackage()
		{
			// -1 marks the amount as unset, and Validate rejects it.
			m_nAmount=-1;
			// String defaults: "0" account property, "00" account type, "0" ID type, "CNY"
			// currency.
			m_strAccountProp="0";
			m_strAccountType="00";
			m_strIDType="0";
			m_strCurrency="CNY";
		}

		/// <summary>
		/// 单笔代收付详细数据类构造函数。
		/// </summary>
		/// <wiki>
		/// //商户系统产生的参数
		/// String strSn="1234";
		/// String strEUserCode="welcome";
		/// String strBankCode="ABC";
		/// String enumAccountType="00";
		/// String strAccountNo="123456789"; 
		/// String strAccountName="测试接口";
		/// String strProvince="北京";
		/// String strCity="北京市";
		/// String strBankName="中国农业银行";
		/// String enumAccountProp="0";
		/// long nAmount=100;
		/// String enumCurrency="CNY";
		/// String strProtocol="1234567890123456789012345678901234"; 
		/// String strProtocolUserID=strSn; 
		/// String enumIDType="0"; 
		/// String strID="";
		/// String strTel="12345678901"; 
		/// String strCustUserID="zhifu-jkr"; 
		/// String strRemark="代付"; 
		/// </wiki>
		public SingleTradePackage(
			String strSn,
			String strEUserCode,
			String strBankCode,
			String enumAccountType,
			String strAccountNo,
			String strAccountName,
			String strProvince,
			String strCity,
			String strBankName,
			String enumAccountProp,
			long nAmount,
			String enumCurrency,
			String strProtocol,
			String strProtocolUserID,
			String enumIDType,
			String strID,
			String strTel,
			String strCustUserID,
			String strRemark
			):this()
		{
			// Assignments run through the setters, so the first invalid argument throws.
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
			Amount=nAmount;
			Currency=enumCurrency;
			Protocol=strProtocol;
			ProtocolUserID=strProtocolUserID;
			IDType=enumIDType;
			ID=strID;
			Tel=strTel;
			CustUserID=strCustUserID;
			Remark=strRemark;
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
				// Required, 1 to 4 characters. Null and empty throw.
				if(value!=null && Regex.IsMatch(value,"^.{1,4}$"))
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
				// Optional. Null and empty are both accepted.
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
				// Exactly three characters.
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
		/// 账户类型。不为空。
		/// </summary>
		/// <wiki>
		/// String enumAccountType="00";
		/// </wiki>
		public String AccountType
		{
			get
			{
				return m_strAccountType;
			}
			set 
			{
				// No check. Null is stored as is.
				m_strAccountType=value;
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
				// Digits only, 1 to 32.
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
				// 1 to 32 characters. Null and empty throw.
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
				// Optional, up to 20 characters. Null passes.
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
		/// 账户性质。不为空。
		/// </summary>
		/// <wiki>
		/// String enumAccountProp="0";
		/// </wiki>
		public String AccountProp
		{
			get
			{
				return m_strAccountProp;
			}
			set 
			{
				// No check. The default is "0".
				m_strAccountProp=value;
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
				// 1 to 999999999999 fen is accepted.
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
		/// String enumCurrency="CNY";
		/// </wiki>
		public String Currency
		{
			get
			{
				return m_strCurrency;
			}
			set 
			{
				// No check. The default is "CNY".
				m_strCurrency=value;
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
		/// String enumIDType="0";
		/// </wiki>
		public String IDType
		{
			get
			{
				return m_strIDType;
			}
			set 
			{
				// No check. The default is "0".
				m_strIDType=value;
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

		internal XmlElement ToNode(XmlDocument doc)
		{
			// Writes only SN, E_USER_CODE when non-empty, and BANK_CODE. SingleTradeRequest builds
			// the full body from the properties instead.
			XmlElement elRoot=doc.CreateElement("TRANS_DETAIL");
			elRoot.AppendChild(CreateValueElement(doc,"SN",GetField(m_strSn)));
			if (m_strEUserCode != null && m_strEUserCode.Length > 0)
			{
				elRoot.AppendChild(CreateValueElement(doc,"E_USER_CODE",GetField(m_strEUserCode)));
			}
			elRoot.AppendChild(CreateValueElement(doc,"BANK_CODE",GetField(m_strBankCode)));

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
			
			// Checks run in order, and only the first missing field is reported. The amount must
			// be at least 1, so the unset -1 fails.
			if(m_strSn==null||m_strSn=="")
			{
				throw new FormatException("记录号不能为空");
			}
			if(m_strBankCode==null||m_strBankCode=="")
			{
				throw new FormatException("银行代号不能为空");
			}
			if(m_strAccountNo==null||m_strAccountNo=="")
			{
				throw new FormatException("帐号号不能为空");
			}
			if(m_strAccountName==null||m_strAccountName=="")
			{
				throw new FormatException("账户名不能为空");
			}
			if(m_nAmount<1)
			{
				throw new FormatException("交易金额应为1至999999999999间的整数");
			}
		}

	}	
}
