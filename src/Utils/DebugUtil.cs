/*
 * Holds one mutable global static bool, ShowDebugs, initially false.
 */
using UnityEngine;

namespace Utils
{
	public class DebugUtil
	{
		public static bool ShowDebugs = false;
	}
}
