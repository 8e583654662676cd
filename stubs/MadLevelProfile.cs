// Stand-in for the level-progress plug-in's profile (MadLevelManager.MadLevelProfile): it records
// a level's completion in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager {
	public static class MadLevelProfile {
		public static void SetCompleted(string level, bool completed) {
			PlayerPrefs.SetString("level_" + level + "_completed", completed.ToString());
		}
	}
}
