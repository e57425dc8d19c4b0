/*
 * Checks that ResourceReferenceCollection finds ResourceReference values by key and refuses
 * duplicate keys, null and items of other types, and that a reference turns read-only once EndInit
 * runs.
 */
using System.ComponentModel;
using valmebex.Converters;

namespace valmebex.Tests;

public class ResourceReferenceTests
{
	[Fact]
	public void AddedReferenceIsFoundByItsKey()
	{
		var collection = new ResourceReferenceCollection();
		var brush = new object();

		collection.Add(new ResourceReference("Warning", brush));

		Assert.True(collection.TryGetValue("Warning", out var found));
		Assert.Same(brush, found);
		Assert.False(collection.TryGetValue("Error", out _));
	}

	[Fact]
	public void AddRefusesDuplicateKeyNullAndOtherItems()
	{
		var collection = new ResourceReferenceCollection();
		collection.Add(new ResourceReference(1, "one"));

		// A second item with key 1 must throw and leave the first value in place, as the last two
		// asserts confirm.
		Assert.Throws<ArgumentException>(() => collection.Add(new ResourceReference(1, "again")));
		Assert.Throws<ArgumentNullException>(() => collection.Add(null!));
		Assert.Throws<InvalidCastException>(() => collection.Add("not a reference"));
		Assert.True(collection.TryGetValue(1, out var kept));
		Assert.Equal("one", kept);
	}

	[Fact]
	public void ReferenceIsReadOnlyAfterEndInitButEarlierCopyIsNot()
	{
		var reference = new ResourceReference("key", "value");
		// Assigning to copy and to the interface each take a separate copy, so EndInit reaches
		// only the boxed one, which is then unboxed back into reference while copy stays writable.
		var copy = reference;
		ISupportInitialize initialized = reference;

		initialized.BeginInit();
		initialized.EndInit();
		reference = (ResourceReference)initialized;

		Assert.Throws<InvalidOperationException>(() => reference.Key = "other");
		Assert.Throws<InvalidOperationException>(() => reference.Value = "other");
		copy.Key = "other";
		copy.Value = "changed";
		Assert.Equal("other", copy.Key);
		Assert.Equal("changed", copy.Value);
	}

	[Fact]
	public void ConstructorRefusesNullKey()
	{
		Assert.Throws<ArgumentNullException>(() => new ResourceReference(null!, "value"));
	}
}
