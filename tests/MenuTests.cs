/*
 * Drives the menu-side scripts through the shared Scene helpers. Each test sets PlayerPrefs or the
 * system language first, builds the objects, and then advances the engine with Engine.Step or
 * Engine.Run. It then asserts on component state and on Application.loadedLevelName. Stored values
 * and language are always set before the first step, which is when the tests expect the scripts to
 * act on them.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 3, 4 and 5: the character's look, the title and the stage select.</summary>
public class MenuTests : Scene {
	[Fact]
	public void TheCharacterWearsTheStoredMesh() {
		// Index 2 differs from the default 0, and the four meshes are separate objects, so
		// Assert.Same can only pass if the stored number picked ChaNo2.
		PlayerPrefs.SetInt("CharacterNo", 2);
		GameObject pot = Obj("pot");
		MeshFilter filter = Add<MeshFilter>(pot);
		CharacterNo look = Add<CharacterNo>(pot);
		look.ChaNo0 = new Mesh();
		look.ChaNo1 = new Mesh();
		look.ChaNo2 = new Mesh();
		look.ChaNo3 = new Mesh();
		Engine.Step(0.02f);
		Assert.Same(look.ChaNo2, filter.mesh);
	}

	[Theory]
	[InlineData(SystemLanguage.Japanese, "スキップ")]
	[InlineData(SystemLanguage.Korean, "Skip")]
	public void TheTitlePlaysAfterTwoSecondsAndSkipLoadsTheMenu(SystemLanguage language, string skip) {
		// The Japanese row expects its own skip label, while the Korean row expects the English
		// word Skip.
		Application.systemLanguage = language;
		GameObject title = Obj("title");
		Add<AudioSource>(title);
		TitleMovie movie = Fill(Add<TitleMovie>(title));
		movie.load.enabled = false;
		// Running 1.9 s and then 0.2 s more straddles the two-second start: neither animation nor
		// audio plays at 1.9 s, and both play by 2.1 s.
		Engine.Run(1.9f);
		Assert.Equal(skip, movie.label.text);
		Assert.False(movie.anime.isPlaying || title.audio.isPlaying);
		Engine.Run(0.2f);
		Assert.True(movie.anime.isPlaying && title.audio.isPlaying);
		// loading stops both at once. One more step completes the switch to the menu level, and
		// the title object is destroyed with the old scene, so Unity's null check title == null
		// holds.
		title.SendMessage("loading");
		Assert.False(movie.anime.isPlaying || title.audio.isPlaying);
		Engine.Step(0.02f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.True(title == null);
	}

	[Fact]
	public void StageSelectKeepsTheReachedStagesAndTogglesTheScroll() {
		// With CompNo 1 and three stage objects, stages 1 and 2 (indexes 0 and 1) must survive the
		// first step and stage 3 must be destroyed. The second stage must also show the Japanese
		// sprite name.
		PlayerPrefs.SetInt("CompNo", 1);
		Application.systemLanguage = SystemLanguage.Japanese;
		stage_del[] stages = { Fill(Add<stage_del>(Obj("1"))), Fill(Add<stage_del>(Obj("2"))), Fill(Add<stage_del>(Obj("3"))) };
		// The menu is an inactive prefab copied with Load, so the copy already has scroll assigned
		// when its Awake runs.
		GameObject m = Prefab("menu");
		Add<menu_ngui>(m).scroll = Obj("scroll");
		menu_ngui menu = Load(m).GetComponent<menu_ngui>();
		Engine.Step(0.02f);
		Assert.Equal("StageNo_ja", stages[1].splite.spriteName);
		Assert.True(stages[0] != null && stages[1] != null && stages[2] == null);
		// close hides the scroll and select shows it again; each button is a fresh object whose
		// OnClick is sent directly.
		Add<scroll_nguiOff>(Obj("close")).SendMessage("OnClick");
		Assert.False(menu.scroll.activeSelf);
		Add<stage_select>(Obj("select")).SendMessage("OnClick");
		Assert.True(menu.scroll.activeSelf);
	}
}
