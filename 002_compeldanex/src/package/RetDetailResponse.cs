/*
 * Reads one returned detail record. It takes the record number, return code and message text from
 * the SN, RET_CODE and ERR_MSG children of the given node. All three are read once, in the
 * constructor. The setters store values without any checks.
 */
using System;
using System.Xml;

namespace com.peldanex.package
{
    /// <summary>
    /// 批量代付/代收详细数据返回类。
    /// </summary>
    public class RetDetailResponse : DetailPackage
    {
        private String m_strSn;
        private String m_strRetCode;
        private String m_strErrMsg;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public RetDetailResponse(XmlNode root)
        {
            // The node is stored before the reads below because their "./" paths are relative to
            // it.
            this.root = root;
            Sn = GetText("./SN/node()");
            RetCode = GetText("./RET_CODE/node()");
            ErrMsg = GetText("./ERR_MSG/node()");
        }
		
		/// <summary>
		/// 记录号。
		/// </summary>
		public String Sn
		{
			get
			{
				return m_strSn;
			}
			set 
			{
				m_strSn=value;
			}
		}
		
		/// <summary>
		/// 返回代码。
		/// </summary>
		public String RetCode
		{
			get
			{
				return m_strRetCode;
			}
			set 
			{
				m_strRetCode=value;
			}
		}
		
		/// <summary>
		/// 返回信息。
		/// </summary>
		public String ErrMsg
		{
			get
			{
				return m_strErrMsg;
			}
			set 
			{
				m_strErrMsg=value;
			}
		}
		
	}
}
