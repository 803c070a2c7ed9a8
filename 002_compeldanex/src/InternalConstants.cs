using System;

namespace com.peldanex
{
	/// <summary>
	/// 内部静态参数=》用于构建报文。
	/// </summary>
	internal class InternalConstants
	{
		/// <summary>
		/// Name of the text encoding used for the messages.
		/// </summary>
		internal const String Encode="GBK";
        /// <summary>
        /// Name of the root element of every message.
        /// </summary>
        internal const String RootNode = "PELDANEX";
  
        /// <summary>
        /// 商户查询_交易交易代码(无业务代码)
        /// </summary>
        internal const String QueryTrxCode = "200001";

		/// <summary>
		/// 批量代付_交易代码
		/// </summary>
        internal const String BatchPayTrxCode = "310016";
		/// <summary>
		/// 批量代收_交易代码
		/// </summary>
		internal const String BatchCollectTrxCode="310016";

		/// <summary>
		/// 单笔签约交易代码
		/// </summary>
        internal const String PorceSignInTrxCode = "220000";

        /// <summary>
        /// 单笔委托收款_交易代码
        /// </summary>
        internal const String SingleColTrxCode = "100011";
        internal const String PorceSingleColTrxCode = "100013";
        /// <summary>
        /// 扣款重整_交易代码
        /// </summary>
        internal const String ColChongZhengTrxCode = "100012";

        /// <summary>
        /// 主动查询交易状态交易交易代码(无业务代码)
        /// </summary>
        internal const String trxCheckTrxCode = "200003";

        /// <summary>
        /// 签约申请交易代码
        /// </summary>
        internal const String newSignApplyTrxCode = "210007";
        /// <summary>
        /// 签约申请交易状态接受结果异步返回交易代码
        /// </summary>
        internal const String newSignSyncTrxCode = "210008";
        /// <summary>
        /// 解签约交易代码
        /// </summary>
        internal const String SignCheckTrxCode = "210002";
        /// <summary>
        /// 签约协议验证代码
        /// </summary>
        internal const String SignVarifyTrxCode = "210006";
        /// <summary>
        /// 签约待核实交易代码
        /// </summary>
        internal const String SignReleaseTrxCode = "210005";
        /// <summary>
        /// 签约结果异步返回交易代码
        /// </summary>
        internal const String SignNotifyCode = "210003";
    }
}
