/*
 * Checks that the static PackUriHelper.Create and the instance Create build the same pack URI for
 * the assembly holding ResourceReference, both for a file inside it and for its component root.
 */
using valmebex.Converters;
using valmebex.Helper;

namespace valmebex.Tests;

public class PackUriHelperTests
{
	private static readonly System.Reflection.Assembly library = typeof(ResourceReference).Assembly;

	[Fact]
	public void CreateGivesPackUriOfFileInLibrary()
	{
		const string expected = "pack://application:,,,/valmebex;component/Images/Logo.png";

		Assert.Equal(expected, PackUriHelper.Create(library, "Images/Logo.png").ToString());
		Assert.Equal(expected, new PackUriHelper(library).Create("Images/Logo.png").ToString());
	}

	[Fact]
	public void CreateWithoutFileGivesComponentRoot()
	{
		// Without a file name the URI ends at the slash after component.
		const string expected = "pack://application:,,,/valmebex;component/";

		Assert.Equal(expected, PackUriHelper.Create(library).ToString());
		Assert.Equal(expected, new PackUriHelper(library).Create().ToString());
	}
}
