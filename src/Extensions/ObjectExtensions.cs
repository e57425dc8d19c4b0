namespace valmebex.Extensions;

public static class ObjectExtensions
{
	/// <summary>
	/// The value's text for a message; null gives "null", and a throwing ToString gives the type's
	/// name instead.
	/// </summary>
	[MustUseReturnValue]
	public static string TryToString(this object? value)
	{
		if (value is null)
		{
			return "null";
		}

		try
		{
			return value.ToString() ?? string.Empty;
		}
		catch (Exception)
		{
			return value.GetType().ToString();
		}
	}
}
