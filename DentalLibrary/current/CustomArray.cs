/*
 * Static helper that splits the string on the separator, keeps an item only if a linear Contains
 * scan hasn't already collected it, and rejoins with that separator; empty pieces dedupe too, so
 * "A//B/" gives "A//B".
 */
using System;
using System.Collections;

namespace DentalLibrary.current
{
	/// <summary>
	/// 字符串数组工具
	/// </summary>
	public class CustomArray
	{
		/// <summary>
		/// 去掉用分隔符连接的列表中重复的项，保留每项第一次出现的位置："A/B/A" 得到 "A/B"。
		/// </summary>
		public static String filterMultiple(String str, char separator)
		{
			ArrayList items = new ArrayList();
			foreach (String item in str.Split(separator))
			{
				if (!items.Contains(item))
				{
					items.Add(item);
				}
			}
			return String.Join(separator.ToString(), (String[])items.ToArray(typeof(String)));
		}
	}
}
