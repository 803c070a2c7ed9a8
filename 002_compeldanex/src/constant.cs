namespace com.peldanex
{
	/// <summary>
	/// 错误定义类型。
	/// </summary>
	public enum PeldanexError : int
	{
		/// <summary>
		/// Error kinds as integers. NoError is 0, so any nonzero value is some failure.
		/// </summary>
		NoError=0,
		SignError=1,
		ConnectError=2,
		ResponseError=3,
		VerifyError=4,
		ParseError=5,
	}

    /// <summary>
	/// 币种。
	/// </summary>
	public enum Currency : int
	{
        /// <summary>
        /// 未指定
        /// </summary>
        Default = 0,
        /// <summary>
		/// 人民币
		/// </summary>
		CNY=1,
		/// <summary>
		/// 港币
		/// </summary>
		HKD=2,
		/// <summary>
		/// 美元
		/// </summary>
		USD=3
	}

  	/// <summary>
	/// 账户类型。
	/// </summary>
	public enum AccountType : int
	{
        /// <summary>
        /// 未指定。
        /// </summary>
        Default = 0,
        /// <summary>
		/// 卡
		/// </summary>
		[System.ComponentModel.Description("00")]
		Card=1,
		/// <summary>
		/// 存折
		/// </summary>
		[System.ComponentModel.Description("01")]
		BankBook=2
	}


    /// <summary>
	/// 账户性质。
	/// </summary>
	public enum AccountProp : int
	{
        /// <summary>
        /// 未指定
        /// </summary>
        [System.ComponentModel.Description("0")]
        Default = 0,
        /// <summary>
		/// 私有/个人
		/// </summary>
        [System.ComponentModel.Description("0")]
		Personal=1,
		/// <summary>
		/// 对公/单位
		/// </summary>
        [System.ComponentModel.Description("1")]
		Enterprise=2
	}

    /// <summary>
	/// 证件类型。
	/// </summary>
	public enum IDType : int
	{
        /// <summary>
        /// 未指定
        /// </summary>
        Default = 0,
        /// <summary>
		/// 身份证
		/// </summary>
		[System.ComponentModel.Description("0")]
		IDCard=1,
		/// <summary>
		/// 临时身份证
		/// </summary>
		[System.ComponentModel.Description("1")]
		ResidenceCertificate=2,
		/// <summary>
		/// 护照
		/// </summary>
		[System.ComponentModel.Description("2")]
		Passport=3,
		/// <summary>
		/// 军官证
		/// </summary>
		[System.ComponentModel.Description("3")]
		OfficerPass=4,
		/// <summary>
		/// 士兵证
		/// </summary>
		[System.ComponentModel.Description("4")]
		SoldiersCard=5,
		/// <summary>
		/// 港澳居民来往内地通行证
		/// </summary>
		[System.ComponentModel.Description("5")]
		HMVisitorPass=6,
		/// <summary>
		/// 台湾同胞来往内地通行证
		/// </summary>
		[System.ComponentModel.Description("6")]
		TVisitorPass=7,
		/// <summary>
		/// 临时身份证
		/// </summary>
		[System.ComponentModel.Description("7")]
		TempIDCard=8,
		/// <summary>
		/// 外国人居留证
		/// </summary>
		[System.ComponentModel.Description("8")]
		ForeignerPass=9,
		/// <summary>
		/// 警官证
		/// </summary>
		[System.ComponentModel.Description("9")]
		PolicePass=10,
		/// <summary>
		/// 其他
		/// </summary>
		[System.ComponentModel.Description("X")]
		Other=11
	}

}
