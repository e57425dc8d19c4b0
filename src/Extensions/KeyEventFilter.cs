/*
 * Matches key events against a fixed set of keys given at construction. Duplicate keys collapse in
 * the set, and a filter built with no keys matches nothing. Enter and EnterAndSpace are shared
 * ready-made instances.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace valmebex.Extensions;

public class KeyEventFilter : IKeyEventFilter
{
	public static KeyEventFilter Enter { get; } = new(Key.Enter);
	public static KeyEventFilter EnterAndSpace { get; } = new(Key.Enter, Key.Space);

	private readonly HashSet<Key> keys = [];

	public KeyEventFilter()
	{
	}

	public KeyEventFilter(Key key)
	{
		keys.Add(key);
	}

	public KeyEventFilter(Key key1, Key key2)
	{
		keys.Add(key1);
		keys.Add(key2);
	}

	public KeyEventFilter(Key key1, Key key2, Key key3)
	{
		keys.Add(key1);
		keys.Add(key2);
		keys.Add(key3);
	}

	public KeyEventFilter(params Key[] keys)
	{
		this.keys.UnionWith(keys);
	}

	/// <summary>
	/// Only e.Key is compared, so the state of modifier keys does not affect the match.
	/// </summary>
	[MustUseReturnValue]
	public bool IsMatch(KeyEventArgs e) => keys.Contains(e.Key);
}
