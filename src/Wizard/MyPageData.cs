using System.Collections.Generic;

namespace Wizard
{
	/// <summary>
	/// The server's my-page answer; data is null until the answer is set.
	/// </summary>
	public class MyPageData
	{
		public class Detail
		{
			public List<NetworkDefine.MAINTENANCE_TYPE> maintenance_code_list = new List<NetworkDefine.MAINTENANCE_TYPE>();
		}

		public Detail data;
	}
}
