namespace valmebex.Core;

/// <summary>
/// A marker object that reads as its qualified name, e.g. "Parameter.Invert", in a debugger or a
/// binding trace. Equality stays by reference.
/// </summary>
public sealed class NamedObject
{
	private readonly string name;

	public NamedObject(string name, Type owner)
	{
		this.name = owner.Name + "." + name;
	}

	public override string ToString() => name;
}
