using UnityEngine;
using Xunit;

public class ManagerTests
{
	// A relaunch: the Manager's object goes, a new one is made as Global_scene makes it.
	static Manager Relaunch(Manager old) {
		Object.Destroy(old.gameObject);
		Engine.Frame();
		return Host.MakeManager();
	}

	[Fact]
	public void RecordsSettingsAndRelaunch() {
		Engine.Reset();
		Manager m = Host.MakeManager();
		Assert.True(m.audio.isPlaying);

		// Level 1: 4 balls in 100 s fail, 7 balls in 200 s pass and unlock level 2.
		m.SetLevelScore(1, 4, 100, 0);
		Assert.Equal(1, m.GetHighestLevel());
		m.SetLevelScore(1, 7, 200, 0);
		Assert.Equal(2, m.GetHighestLevel());
		int balls, pts, bonus;
		float time;
		m.GetPoints(1, out balls, out time, out pts, out bonus);
		Assert.Equal(500, pts);
		m.GetLevelRequirement(1, out balls, out time, out pts);
		Assert.Equal((7, 210f, 490), (balls, time, pts));

		// Settings and the bowling best come back after a relaunch; music stays off.
		m.SetMusic(false);
		m.SetSoundFx(false);
		m.SetScreenOrienation(ScreenOrientation.LandscapeLeft);
		m.SaveBowlingScore(120, 3);
		m.SaveBowlingScore(90, 1);
		m = Relaunch(m);
		Assert.False(m.MusicOn());
		Assert.False(m.SoundFxOn());
		Assert.False(m.audio.isPlaying);
		Assert.Equal(ScreenOrientation.LandscapeLeft, m.GetScreenOrientation());
		Assert.Equal(2, m.GetHighestLevel());
		m.GetBowlingHigestScore(out pts, out bonus);
		Assert.Equal((120, 3), (pts, bonus));
		m.SaveBowlingScore(150, 4);

		// The file keeps the bests that ResetData and a relaunch lose, and a best read back keeps
		// its points: a worse run does not replace it.
		m.SetLevelScore(1, 8, 0, 0);
		m.WriteHighestScore();
		m.ResetData();
		Assert.Equal(1, m.GetHighestLevel());
		m.GetBowlingHigestScore(out pts, out bonus);
		Assert.Equal(0, pts);
		m = Relaunch(m);
		m.ReadHighestScore();
		Assert.Equal(2, m.GetHighestLevel());
		m.SetLevelScore(1, 7, 80, 0);
		m.GetHighestScore(1, out balls, out time, out pts);
		Assert.Equal((8, 0f, 800), (balls, time, pts));
		m.GetBowlingHigestScore(out pts, out bonus);
		Assert.Equal((150, 4), (pts, bonus));

		Assert.True(m.OFIsInitialized());
		m.OFOpenDashboard();
	}

	[Fact]
	public void PassRules() {
		Engine.Reset();
		Manager m = Host.MakeManager();

		// Exactly the target (490) passes, one point less does not.
		m.SetLevelScore(1, 7, 211, 0);
		Assert.Equal(1, m.GetHighestLevel());
		m.SetLevelScore(1, 7, 210, 0);
		Assert.Equal(2, m.GetHighestLevel());

		// Level 9's target (2720) doubles the per-ball gain: 16 balls fail, 28 pass, and the
		// highest level stays 9.
		for (int level = 2; level <= 8; level++)
			m.SetLevelScore(level, 9, 0, 0);
		Assert.Equal(9, m.GetHighestLevel());
		m.SetLevelScore(9, 16, 0, 0);
		Assert.False(m.isPassed(9));
		m.SetLevelScore(9, 28, 0, 0);
		Assert.True(m.isPassed(9));
		Assert.Equal(9, m.GetHighestLevel());

		m.SetSelectedLevel(12);
		Assert.Equal(9, m.GetSelectedLevel());
	}
}
