/*
 * Starts stage 1 through StartStage before every test, then works the scenery objects. "enter" and
 * "exit" move a named collider into or out of a trigger, and "hit" collides two objects. The
 * checks read back renderers, audio sources, animation names, positions, material values and the
 * stage board.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
	public SceneryTests()
	{
		StartStage();
	}

	[Fact]
	public void TriggersHideShowAnimateAndSound()
	{
		Run("enter HideTrigger Body");
		Assert.Null(Find("Tree"));
		Run("exit HideTrigger Body", "enter TriggerHide Body", "enter DisableObjects Body");
		Assert.NotNull(Find("Tree"));
		Assert.False(Get<Renderer>("RoofTiles").enabled);
		Assert.False(Get<Renderer>("Windows").enabled);
		Run("exit TriggerHide Body", "exit DisableObjects Body");
		Assert.True(Get<Renderer>("RoofTiles").enabled && Get<Renderer>("Windows").enabled);

		Assert.False(Get<Renderer>("ToggleObjectTrigger").enabled);
		Run("enter ToggleObjectTrigger Body");
		Assert.True(Get<Renderer>("ToggleObjectTrigger").enabled);
		Assert.Contains("Animator Gate: Go = True", Output("enter Gate Body"));

		// Sound triggers answer only the car's Body collider, not Wall.
		Run("enter SoundTrigger Wall");
		Assert.False(Get<AudioSource>("Success").isPlaying);
		Run("enter SoundTrigger Body");
		Assert.True(Get<AudioSource>("Success").isPlaying);
		SoundManager.instance.Stop(SoundManager.Sound_Type.Success);
		// Stop runs first so that the button alone must start the sound again.
		Run("tap SoundButton");
		Assert.True(Get<AudioSource>("Success").isPlaying);

		// Two hits leave exactly one active spark, not two.
		Run("hit EffectCollider Body", "hit EffectCollider Body");
		Assert.Single(Engine.Objects, go => go.name == "Spark(Clone)" && go.activeInHierarchy);
	}

	[Fact]
	public void AnimationsMoversAndBoards()
	{
		Assert.Equal("default", Get<Animation>("NPCCar").playing);
		Assert.Null(Get<Animation>("Flag").playing);
		Run("wait 1.1");
		Assert.Equal("wave", Get<Animation>("Flag").playing);

		// The NPC car starts past x = 20. A hit from Target stops it at 20, and a later hit from
		// CliusCar1 plus a second of waiting leaves it there.
		Assert.True(20 < Find("NPCCarMove").transform.position.x);
		Run("hit NPCCarMove Target");
		Assert.Equal(20, Find("NPCCarMove").transform.position.x, 0);
		Run("hit NPCCarMove CliusCar1", "wait 1");
		Assert.Equal(20, Find("NPCCarMove").transform.position.x, 0);

		// The water's x offset is expected to be time × 0.5 wrapped into 0 to 1, compared to one
		// decimal.
		Assert.Equal(Time.time * 0.5f % 1, Get<Renderer>("Water").material.offset.x, 1);
		Assert.Equal(2001, Get<Renderer>("Glass").material.renderQueue);
		Assert.NotNull(Get<Renderer>("WebTest").material.mainTexture);

		StageBoard board = Get<StageBoard>("StageBoard");
		board.Show();
		board.ChangeStage(3);
		Assert.Equal("3", Label("Label stage"));
		board.Hide();
		Assert.Null(Find("BoardPanel"));
	}
}
