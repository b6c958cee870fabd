/*
 * Stands for user32's MessageBeep, which Linux does not have: the framework's system sound of the
 * same kind is played instead (nothing is heard where the platform plays none).
 */
using System.Media;

namespace BralaNex.Utility
{
	internal static class NativeMethods
	{
		/// <summary>
		/// Plays the sound for a message box icon kind: MB_ICONEXCLAMATION (0x30) gives the
		/// exclamation sound, anything else the plain beep. Returns true, as MessageBeep on success.
		/// </summary>
		internal static bool MessageBeep(int type)
		{
			(type == BeepUtility.MB_ICONEXCLAMATION ? SystemSounds.Exclamation : SystemSounds.Beep).Play();
			return true;
		}
	}
}
