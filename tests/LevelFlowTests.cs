using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class LevelFlowTests
{
	readonly ITestOutputHelper log;
	public LevelFlowTests(ITestOutputHelper log) { this.log = log; }

	[Fact]
	public void Explore()
	{
		using (Driver driver = new Driver())
		{
			driver.EnterLevel("MenuMars", "MARS-4");
			AudioSource beam = GameObject.Find("Sounds").GetComponents<AudioSource>()[18];
			int last = -1; bool playing = false; float volume = 0;
			for (int frame = 0; frame < 60 * 20; frame++)
			{
				string printed = driver.Run("wait 0.0167");
				int beams = Engine.Objects.Select(o => o.GetComponent<Enemy7Control>()).Count(e => e != null && e.state == 4);
				if (beams != last || beam.isPlaying != playing || printed.Contains("Sounds#18") || (beam.volume != volume))
					log.WriteLine(Time.time + " beams=" + beams + " playing=" + beam.isPlaying + " vol=" + beam.volume + (printed.Contains("Sounds#18") ? " PLAY" : ""));
				last = beams; playing = beam.isPlaying; volume = beam.volume;
			}
			log.WriteLine(string.Join(",", Engine.Objects.Where(o => o.activeInHierarchy && o.tag == "EnemyShot").Select(o => o.name)));
		}
	}
}
