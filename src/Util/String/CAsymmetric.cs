using System.Security.Cryptography;
using System.Text;

namespace Vision.Util.String
{
	/// <summary>
	/// Hashes of texts.
	/// </summary>
	public static class CAsymmetric
	{
		/// <summary>
		/// The MD5 of the text's UTF-8 bytes as 32 lower-case hex digits.
		/// </summary>
		public static string GetMd5(string sText)
		{
			using (MD5 oMd5 = MD5.Create())
			{
				StringBuilder oHex = new StringBuilder();
				foreach (byte b in oMd5.ComputeHash(Encoding.UTF8.GetBytes(sText)))
				{
					oHex.Append(b.ToString("x2"));
				}
				return oHex.ToString();
			}
		}
	}
}
