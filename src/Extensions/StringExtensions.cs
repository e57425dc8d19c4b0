namespace valmebex.Extensions;

public static class StringExtensions
{
	/// <summary>
	/// The text without <paramref name="tail" /> at its end; unchanged when it does not end with it.
	/// </summary>
	[MustUseReturnValue]
	public static string RemoveTail(this string text, string tail) => text.EndsWith(tail, StringComparison.Ordinal)
																		  ? text[..^tail.Length]
																		  : text;

	/// <summary>
	/// False for null, empty or white space only.
	/// </summary>
	[MustUseReturnValue]
	public static bool HasContent(this string? text) => !string.IsNullOrWhiteSpace(text);
}
