using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace valmebex.Extensions.Logging;

/// <summary>
/// Hands out loggers from the factory that the application sets; until then they write nothing.
/// </summary>
public static class LogManager
{
	public static ILoggerFactory LoggerFactory { get; set; } = NullLoggerFactory.Instance;

	[MustUseReturnValue]
	public static ILogger CreateLogger(Type type) => LoggerFactory.CreateLogger(type);

	/// <summary>
	/// Writes the message as given, so braces in it are not read as placeholders.
	/// </summary>
	public static void Debug(this ILogger logger, string message)
	{
		logger.LogDebug("{Message}", message);
	}
}
