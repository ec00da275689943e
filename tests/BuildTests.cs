using Xunit;

public class BuildTests {
	[Fact]
	public void ScriptsLoad () => Assert.NotNull (typeof (GameManager));
}
