using System;
using System.Linq;
namespace TORREBEX.Tools
{
	public class UpdateCodeHelper
	{
		private static string UpdateCodeHead;
		public static bool IsUsePrivateCode
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Control characters and anything at or above 0x7F become head + four hex digits + '^',
		/// e.g. 'é' (0xE9) becomes "^00E9^".
		/// </summary>
		public static string StrToUnicode(string text)
		{
			if (!UpdateCodeHelper.IsUsePrivateCode)
			{
				return text;
			}
			string result = "";
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] < ' ' || text[i] >= '\u007f')
				{
					result += string.Format(UpdateCodeHelper.UpdateCodeHead + "{0:X4}^", (int)text[i]);
				}
				else
				{
					result += text[i].ToString();
				}
			}
			return result;
		}
		public static string UnicodeToStr(string text)
		{
			if (!UpdateCodeHelper.IsUsePrivateCode)
			{
				return text;
			}
			// Text with no head marker contains no escapes and is returned unchanged.
			if (!text.Contains(UpdateCodeHelper.UpdateCodeHead))
			{
				return text;
			}
			string result = "";
			string[] parts = text.Split(new char[]
			{
				'^'
			});
			for (int i = 0; i < parts.Length; i++)
			{
				// Each escape is head + four hex digits + '^', so the odd segments of the split are the
				// hex codes and the even ones plain text, whatever their length.
				if (i % 2 == 1)
				{
					result += ((char)int.Parse(parts[i], System.Globalization.NumberStyles.HexNumber)).ToString();
				}
				else
				{
					result += parts[i];
				}
			}
			return result;
		}
		static UpdateCodeHelper()
		{
			UpdateCodeHelper.UpdateCodeHead = "^";
		}
	}
}
