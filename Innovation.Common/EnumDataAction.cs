using System;

namespace Innovation.Common
{
	/// <summary>
	/// 存储过程 CreateUpdateDelete_* 的 @DataAction 取值
	/// </summary>
	public enum EnumDataAction
	{
		Insert = 0,
		Update = 1,
		Delete = 2
	}
}
