/*
 * Returns text with each character XORed against the low 16 bits of key, or null when called from
 * another assembly.
 */
using System.Text;
using System.Reflection;

internal class Module1
{
	public static string SERT(string text, int key)
	{
		if (Assembly.GetExecutingAssembly().FullName == Assembly.GetCallingAssembly().FullName)
		{
			StringBuilder builder = new StringBuilder();
			int index = 0;
			while (index < text.Length)
			{
				builder.Append((char)(text[index] ^ key));
				index++;
			}
			return builder.ToString();
		}
		return null;
	}
}
