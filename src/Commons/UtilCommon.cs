using System;

namespace BizAgi.Commons
{
	/// <summary>
	/// Checks shared by the library's classes.
	/// </summary>
	public static class UtilCommon
	{
		/// <summary>
		/// Checks a precondition: throws when it does not hold.
		/// </summary>
		public static void Assert(bool bCondition)
		{
			if (!bCondition)
			{
				throw new InvalidOperationException("Assertion failed.");
			}
		}
	}
}
