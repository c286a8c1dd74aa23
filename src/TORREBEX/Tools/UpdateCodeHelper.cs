using TORREBEX.Log;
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
				if (array[i].Length >= 4)
				{
					// The first segment comes before any marker, so it is always plain text.
					if (i == 0)
					{
						text2 += array[i];
					}
					else
					{
						// The first four characters after a marker are the hex code; the rest is
						// literal text.
						string s = array[i].Substring(0, 4);
						text2 += ((char)int.Parse(s, System.Globalization.NumberStyles.HexNumber)).ToString();
						s = array[i].Substring(4, array[i].Length - 4);
						text2 += s;
					}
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
