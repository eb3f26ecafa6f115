/*
 * Builds its objects by hand after Engine.Reset instead of loading the level, then drives their
 * scripts through frames and SendMessage. The assembly attribute stops xunit from running tests
 * side by side, because every test shares static state such as PlayerPrefs, the scene and
 * counters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Destroy_Object and UI_Events_Manager, run through the frame loop and animation events
public class Engine_Events_Tests
{
	[Fact]
	public void Destroy_Object_destroys_its_object_once_its_timer_has_been_played()
	{
		Engine.Reset();
		GameObject debris = new GameObject("Debris");
		debris.AddComponent<Destroy_Object>().DestroyTimer = 1.5f;
		// The first frame lets the script start. 1.4 s later the object is still there; at 1.6 s
		// it is past its 1.5 s timer and gone.
		Engine.Play();
		Engine.Play(1.4f);
		Assert.NotNull(GameObject.Find("Debris"));
		Engine.Play(0.2f);
		Assert.Null(GameObject.Find("Debris"));
	}

	[Fact]
	public void UI_Events_Manager_animation_events_turn_the_animator_off_and_load_the_main_menu()
	{
		Engine.Reset();
		SceneManager.LoadScene(2);
		GameObject popup = new GameObject("Win_PopUp");
		Animator animator = popup.AddComponent<Animator>();
		popup.AddComponent<UI_Events_Manager>();
		Engine.Play();
		popup.SendMessage("DisableAnimatorComponent");
		Assert.False(animator.enabled);
		popup.SendMessage("LoadMainMenuLevel");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Null(GameObject.Find("Win_PopUp"));
	}
}
