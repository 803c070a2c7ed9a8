using System;
using System.Xml;

namespace com.peldanex.package
{
	/// <summary>
	/// 用于查询请求的对象类。
	/// </summary>
	public class QtransRequest : Request
	{
		/// <summary>
		/// 查询请求类的构造函数。
		/// </summary>
		/// <param name="QUERY_SN">待查询的原交易流水号。由接入方内部之生成，用于唯一标识该原交易</param>
		/// <param name="trxCode">交易代码</param>
		/// <param name="userName">客户名</param>
		/// <param name="password">客户密码</param>
		/// <param name="reqSn">本次请求流水号,由接入方内部之生成，用于唯一标识此次交易查询请求。</param>
		/// <param name="level">加急级别，0:非加急（正常到账）、1:普通加急、2:特殊加急 客户须强制输入</param>
		/// <param name="businessCode">业务代码，商户后台分配</param>
		/// <param name="merchantId">银联网络分配的商户代码</param>
		public QtransRequest(
			String QUERY_SN,
			String trxCode,
			String userName,
			String password ,
			String reqSn,
			int level,
			String businessCode,
			String merchantId
			):base(trxCode,"05",2,userName,password,reqSn,"QTRANSREQ")
		{

			// LEVEL goes under the info header, not the body.
			m_elInfo.AppendChild(CreateValueElement("LEVEL",level.ToString()));
			
			// The body of a transaction query carries only the original serial number and the
			// merchant.
			m_elBody.AppendChild(CreateValueElement("QUERY_SN",QUERY_SN));
			m_elBody.AppendChild(CreateValueElement("MERCHANT_ID",merchantId));			

		}

		/// <summary>
		/// 按月、日汇总查询请求
		/// </summary>
		/// <param name="STATUS">交易状态</param>
		/// <param name="TYPE">汇总查询类型 1：月汇总；  2：日汇总；</param>
		/// <param name="CONTFEE">手续费</param>
		/// <param name="START_DAY">月查询（起止月份,格式：MM(月份) 日查询（起止日期. 格式 ：dd（日）</param>
		/// <param name="END_DAY">月查询（起止月份,格式：MM(月份) 日查询（起止日期. 格式 ：dd（日）</param>
		/// <param name="trxCode">交易代码</param>
		/// <param name="userName">客户名</param>
		/// <param name="password">客户密码</param>
		/// <param name="reqSn">本次请求流水号,由接入方内部之生成，用于唯一标识此次交易查询请求。</param>
		/// <param name="level">加急级别，0:非加急（正常到账）、1:普通加急、2:特殊加急 客户须强制输入</param>
		/// <param name="businessCode">业务代码，商户后台分配</param>
		/// <param name="merchantId">银联网络分配的商户代码</param>
		public QtransRequest(
			String STATUS,
			String TYPE,
			String CONTFEE,
			String START_DAY,
			String END_DAY,
			String trxCode,
			String userName,
			String password ,
			String reqSn,
			int level,
			String businessCode,
			String merchantId
			):base(trxCode,"05",2,userName,password,reqSn,"QTRANSREQ")
		{

			m_elInfo.AppendChild(CreateValueElement("LEVEL",level.ToString()));
			
			// The summary query writes MERCHANT_ID, STATUS, TYPE, CONTFEE, START_DAY and END_DAY, in
			// that order.
			m_elBody.AppendChild(CreateValueElement("MERCHANT_ID",merchantId));			
			m_elBody.AppendChild(CreateValueElement("STATUS",STATUS));
			m_elBody.AppendChild(CreateValueElement("TYPE",TYPE));	
			m_elBody.AppendChild(CreateValueElement("CONTFEE",CONTFEE));
			m_elBody.AppendChild(CreateValueElement("START_DAY",START_DAY));
			m_elBody.AppendChild(CreateValueElement("END_DAY",END_DAY));											

		}

		/// <summary>
		/// 退款请求
		/// </summary>
		/// <param name="REQ_SN">原交易批次号</param>
		/// <param name="SN">原交易记录号</param>
		/// <param name="ACCOUNT_NO">账号</param>
		/// <param name="ACCOUNT_NAME">账户名</param>
		/// <param name="AMOUNT">金额</param>
		/// <param name="userName">客户名</param>
		/// <param name="password">客户密码</param>
		/// <param name="reqSn">本次请求流水号,由接入方内部之生成，用于唯一标识此次请求。</param>
		/// <param name="level">加急级别，0:非加急（正常到账）、1:普通加急、2:特殊加急 客户须强制输入</param>
		/// <param name="businessCode">业务代码，商户后台分配</param>
		/// <param name="merchantId">银联网络分配的商户代码</param>
		public QtransRequest(
			String REQ_SN,
			String SN,
			String ACCOUNT_NO,
			String ACCOUNT_NAME,
			String AMOUNT,		
			String userName,
			String password ,
			String reqSn,
			int level,
			String businessCode,
			String merchantId
			):base("REFUND","05",2,userName,password,reqSn,"REFUND")
		{

			// The refund fixes both the transaction code and the element name to "REFUND" and
			// ignores any caller-chosen code.
			m_elInfo.AppendChild(CreateValueElement("LEVEL",level.ToString()));
			
			m_elBody.AppendChild(CreateValueElement("BUSINESS_CODE",businessCode));	
			m_elBody.AppendChild(CreateValueElement("MERCHANT_ID",merchantId));	
			// The original batch number goes out as ORGBATCHID, and the original record number as
			// ORGBATCHSN.
			m_elBody.AppendChild(CreateValueElement("ORGBATCHID",REQ_SN));	
						
			m_elBody.AppendChild(CreateValueElement("ORGBATCHSN",SN));
			m_elBody.AppendChild(CreateValueElement("ACCOUNT_NO",ACCOUNT_NO));
			m_elBody.AppendChild(CreateValueElement("ACCOUNT_NAME",ACCOUNT_NAME));
			// Amount is passed through as text without any range check.
			m_elBody.AppendChild(CreateValueElement("AMOUNT",AMOUNT));
			

		}



	}
}
