using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;

namespace valmebex.Extensions;

public static class SecureStringExtensions
{
	[MustUseReturnValue]
	public static bool IsNullOrEmpty([NotNullWhen(false)] this SecureString? value) => value is null || value.Length == 0;

	/// <summary>
	/// Copies the plain text out through unmanaged memory, which is zeroed and freed afterwards.
	/// </summary>
	[MustUseReturnValue]
	public static string ToUnsecureString(this SecureString value)
	{
		var pointer = IntPtr.Zero;

		try
		{
			pointer = Marshal.SecureStringToGlobalAllocUnicode(value);

			return Marshal.PtrToStringUni(pointer) ?? string.Empty;
		}
		finally
		{
			Marshal.ZeroFreeGlobalAllocUnicode(pointer);
		}
	}
}
