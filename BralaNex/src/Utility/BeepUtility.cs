/*
 * Plays the system exclamation sound through MessageBeep and throws a Win32Exception when that
 * call reports failure.
 */
using System.ComponentModel;

namespace BralaNex.Utility
{
	public static class BeepUtility
	{
		public const int MB_ICONEXCLAMATION = 0x30;
		
		public static void Beep()
		{
			if (!NativeMethods.MessageBeep(BeepUtility.MB_ICONEXCLAMATION)) {
				throw new Win32Exception();
			}
		}
	}
}
