using Xunit;

public class SmokeTest
{
	[Fact]
	public void ReachesMainMenu()
	{
		using (Driver driver = new Driver())
		{
			string printed = driver.Run("wait 1");
			Assert.Contains("[scene] MenuMain", driver.Output);
		}
	}
}
