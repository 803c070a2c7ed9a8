/*
 * Builds one single collection/payment request. Every field is passed as a constructor argument
 * and appended to the body in a fixed order, after the LEVEL element goes into the info header.
 * Only the business code, merchant ID, account number and account name are checked, and a failure
 * throws FormatException. All other strings, including null ones, are written exactly as received.
 * Enum arguments go through GetField before they are written. SUBMIT_TIME is the local clock
 * formatted as yyyyMMddHHmmss, giving 14 digits from year through second.
 */
using System;
using System.Text.RegularExpressions;

namespace com.peldanex.package
{
	/// <summary>
	/// 单笔代收付请求类。
	/// </summary>
	public class SingleRtColPayRequest:Request
	{
		/// <summary>
		/// 单笔代付构造函数。
		/// </summary>
		/// <param name="userName">用户名。</param>
		/// <param name="password">密码。</param>
		/// <param name="businessCode">业务代码</param>
		/// <param name="merchantId">银联网络商户ID。</param>
		/// <param name="reqSn">请求流水号，与交易中的流水号不同。建议在流水号后加上时间戳。</param>
		/// <param name="level">加急标志。</param>
		/// 
		/// <param name="term_code">终端号，可空</param>
		/// <param name="track2">磁道2</param>
		/// <param name="track3">磁道3</param>
		/// <param name="pinCode">PIN密文</param>
		/// <param name="pinFormat">PIN格式</param>
		/// <param name="e_user_code">银行网络客户编号</param>
		/// <param name="validDate">有效期</param>
		/// <param name="cvv2">CVV2</param>
		/// <param name="bankCode">银行代号</param>
		/// <param name="accoutType">银行账户类型</param>
		/// <param name="accountNo">银行账户号码</param>
		/// <param name="accountName">银行账户名</param>
		/// <param name="accountProp">账户性质</param>
		/// <param name="amount">扣款总金额</param>
		/// <param name="currencyType">交易币种</param>
		/// <param name="idType">证件类型</param>
		/// <param name="ID">证件号码</param>
		/// <param name="settAcct">结算账户名</param>
		/// <param name="tel">手机号</param>
		/// <param name="custUserId">平台商户账号</param>
		/// <param name="remark">备注</param>
		public SingleRtColPayRequest(
			string userName,
			string password,
			string reqSn,
			int level,
			string businessCode,
			string merchantId,
			string term_code,
			string track2,
			string track3,
			string pinCode,
			PinMt pinFormat,
			string e_user_code,
			string validDate,
			string cvv2,
			string bankCode,
			AccountType accoutType,
			string accountNo,
			string accountName,
			AccountProp accountProp,
			long amount,
			Currency currencyType,
			IDType idType,
			string ID,
			string settAcct,
			string tel,
			string custUserId,
			string remark
			):base("TRANS","210005","03",2,userName,password,reqSn)
		{
			//业务数据头
			m_elInfo.AppendChild(CreateValueElement("LEVEL",level.ToString()));

			//业务代码
			if (businessCode==null || !Regex.IsMatch(businessCode,"^.{6}$"))
			{
				// The business code must be exactly six characters. When a check throws, the
				// elements already appended stay in the body, but the exception escapes the
				// constructor, so the caller never receives the half-built request.
				throw new FormatException("业务代码格式错误，应为：C(6)");
			}
			m_elBody.AppendChild(CreateValueElement("BUSINESS_CODE",businessCode));

			//商户ID
			if (merchantId == null)
			{
				// Only null is rejected for the merchant ID. An empty or very long ID passes
				// through to the body.
				throw new FormatException("银联网络商户ID格式错误");
			}
			m_elBody.AppendChild(CreateValueElement("MERCHANT_ID",merchantId));
			
			//提交时间
			m_elBody.AppendChild(CreateValueElement("SUBMIT_TIME",DateTime.Now.ToString("yyyyMMddHHmmss")));

			//终端号 可空
			m_elBody.AppendChild(CreateValueElement("TERM_CODE",term_code));
			// The card track, PIN, user code, expiry, CVV2 and bank code values get no format
			// check here. They are written in this order, as received.
			m_elBody.AppendChild(CreateValueElement("TRACK2",track2));
			m_elBody.AppendChild(CreateValueElement("TRACK3",track3));
			m_elBody.AppendChild(CreateValueElement("PIN_CODE",pinCode));
			m_elBody.AppendChild(CreateValueElement("PIN_FORMAT",GetField(pinFormat)));
			m_elBody.AppendChild(CreateValueElement("E_USER_CODE",e_user_code));
			m_elBody.AppendChild(CreateValueElement("VALIDATE",validDate));
			m_elBody.AppendChild(CreateValueElement("CVV2",cvv2));
			m_elBody.AppendChild(CreateValueElement("BANK_CODE",bankCode));
			m_elBody.AppendChild(CreateValueElement("ACCOUNT_TYPE",GetField(accoutType)));

			//账户号码
			if(accountNo != null && Regex.IsMatch(accountNo, "^[0-9]{1,32}$"))
			{
				// The account number must be 1 to 32 digits, the same rule as in DetailRequest.
				// Here, though, the failure happens during construction rather than in a setter.
				m_elBody.AppendChild(CreateValueElement("ACCOUNT_NO",accountNo));
			}
			else
			{
				throw new FormatException("银行账号格式错误，应为：N(1,32)");
			}

			//账户名称
			if(accountName != null && Regex.IsMatch(accountName, "^.{1,60}$"))
			{
				// The account name may be up to 60 characters here, compared with 32 in
				// DetailRequest.
				m_elBody.AppendChild(CreateValueElement("ACCOUNT_NAME",accountName));
			}
			else
			{
				throw new FormatException("银行账户名称格式错误，应为：C(1,60)");
			}

			m_elBody.AppendChild(CreateValueElement("ACCOUNT_PROP",GetField(accountProp)));
			// The amount is not range-checked in this class, so 0 or a negative value is still
			// written.
			m_elBody.AppendChild(CreateValueElement("AMOUNT",GetField(amount)));
			m_elBody.AppendChild(CreateValueElement("CURRENCY",GetField(currencyType)));
			m_elBody.AppendChild(CreateValueElement("ID_TYPE",GetField(idType)));
			m_elBody.AppendChild(CreateValueElement("ID",ID));
			m_elBody.AppendChild(CreateValueElement("SETTACCT",settAcct));
			m_elBody.AppendChild(CreateValueElement("TEL",tel));
			m_elBody.AppendChild(CreateValueElement("CUST_USERID",custUserId));
			m_elBody.AppendChild(CreateValueElement("REMARK",remark));
		}
	}
}
