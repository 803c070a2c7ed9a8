/*
 * Builds a single TRANS request from a SingleTradePackage, copying selected package properties
 * into the body at construction time. Account type, account property, currency and ID type are
 * fixed literals ("00", "0", "CNY", "0") rather than the package's own values. VALIDATE, CVV2,
 * SETTACCT, SETTGROUPFLAG and SUMMARY are written empty. The package's Validate is not called
 * here, so any required checks must happen before the package is passed in.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;


namespace com.peldanex.package
{
	/// <summary>
	/// 单笔代收付请求类。
	/// </summary>
	public class SingleTradeRequest:Request
	{
        /// <summary>
        /// Assigned only by addSingles; the constructor's package argument is not stored here.
        /// </summary>
        private SingleTradePackage single; //原来创建的代收付详细数据类

		/// <summary>
		/// 单笔代收付构造函数。
		/// </summary>
		/// <param name="single">代收付详细数据类。</param>
		/// <param name="trxCode">交易代码。</param>
		/// <param name="userName">用户名。</param>
		/// <param name="password">密码。</param>
		/// <param name="reqSn">请求流水号，与交易中的流水号不同。建议在流水号后加上时间戳。</param>
		/// <param name="level">加急标志。</param>
		/// <param name="businessCode">业务代码</param>
		/// <param name="merchantId">银联网络商户ID。</param>
		public SingleTradeRequest
            (SingleTradePackage single, string trxCode, string userName, string password, string reqSn, int level, string businessCode, string merchantId)
            : base(trxCode, "03", 2, userName, password, reqSn, "TRANS")
		{
			//业务数据头
			m_elInfo.AppendChild(CreateValueElement("LEVEL",level.ToString()));
			
			//解析参数
			
			m_elBody.AppendChild(CreateValueElement("BUSINESS_CODE", businessCode));
			m_elBody.AppendChild(CreateValueElement("MERCHANT_ID",merchantId));
            m_elBody.AppendChild(CreateValueElement("SUBMIT_TIME", DateTime.Now.ToString("yyyyMMddHHmmss")));
            // E_USER_CODE is filled from merchantId, not from the package's EUserCode.
            m_elBody.AppendChild(CreateValueElement("E_USER_CODE", merchantId));
            m_elBody.AppendChild(CreateValueElement("VALIDATE", ""));
            m_elBody.AppendChild(CreateValueElement("CVV2", ""));

            // Package values are read once, here. Later changes to the package or a call to
            // addSingles do not alter the body that has already been built.
            m_elBody.AppendChild(CreateValueElement("BANK_CODE", single.BankCode));
            m_elBody.AppendChild(CreateValueElement("ACCOUNT_TYPE", "00"));
            m_elBody.AppendChild(CreateValueElement("ACCOUNT_NO", single.AccountNo));
            m_elBody.AppendChild(CreateValueElement("ACCOUNT_NAME", single.AccountName));

			//帳戶性質 0-私人 
            m_elBody.AppendChild(CreateValueElement("ACCOUNT_PROP", "0"));
			//金額                        
            m_elBody.AppendChild(CreateValueElement("AMOUNT", single.Amount.ToString()));
            //幣種 "CNY" 
            m_elBody.AppendChild(CreateValueElement("CURRENCY", "CNY"));
            //证件类型 0-身份证
            m_elBody.AppendChild(CreateValueElement("ID_TYPE", "0"));
			//証件號碼
            m_elBody.AppendChild(CreateValueElement("ID", single.ID));
            //结算账户名 可空 <xs:element name="SETTACCT" type="peldanex:C40" minOccurs="0" />
            m_elBody.AppendChild(CreateValueElement("SETTACCT", ""));
			//手機號碼
            m_elBody.AppendChild(CreateValueElement("TEL", single.Tel));
			//平台商戶帳號
			m_elBody.AppendChild(CreateValueElement("CUST_USERID",single.CustUserID));
            //结算组标志 可空
            m_elBody.AppendChild(CreateValueElement("SETTGROUPFLAG", ""));
            //摘要 可空
            m_elBody.AppendChild(CreateValueElement("SUMMARY", ""));
			//備註
			m_elBody.AppendChild(CreateValueElement("REMARK",single.Remark));
		}

		/// <summary>
		/// 设置代收付详细数据。
		/// </summary>
		/// <param name="single">代收付详细数据类。</param>
		public void addSingles(SingleTradePackage single)
		{
			// Only replaces the stored reference; nothing in the request body is rebuilt.
			this.single=single;
		}

	}
}
