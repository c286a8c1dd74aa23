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
			string text2 = "";
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] < ' ' || text[i] >= '\u007f')
				{
					text2 += string.Format(UpdateCodeHelper.UpdateCodeHead + "{0:X4}^", (int)text[i]);
				}
				else
				{
					text2 += text[i].ToString();
				}
			}
			return text2;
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
			string text2 = "";
			string[] array = text.Split(new char[]
			{
				'^'
			});
			for (int i = 0; i < array.Length; i++)
			{
				// Each escape is head + four hex digits + '^', so the odd segments of the split are the
				// hex codes and the even ones plain text, whatever their length.
				if (i % 2 == 1)
				{
					text2 += ((char)int.Parse(array[i], System.Globalization.NumberStyles.HexNumber)).ToString();
				}
				else
				{
					text2 += array[i];
				}
			}
			return text2;
		}
		static UpdateCodeHelper()
		{
			UpdateCodeHelper.UpdateCodeHead = "^";
		}
	}
}
