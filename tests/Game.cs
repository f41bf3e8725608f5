using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a clean engine with a scene built as the start builds it.</summary>
static class Game
{
	/// <summary>Loads the scene after setup (PlayerPrefs, flags) and runs its first frame.</summary>
	public static void Load(string scene, Action setup = null)
	{
		Host.Reset();
		setup?.Invoke();
		Host.SceneBuilder = Scenes.Build;
		Application.LoadLevel(scene);
		Host.Frame(0.02f);
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	public static MainMenuScriptNew Menu(Action setup = null)
	{
		Load("Main Bus Selection", setup);
		return Find<MainMenuScriptNew>();
	}

	/// <summary>The garage panel switched on from the main menu.</summary>
	public static BusSelectionScriptNew Garage(Action setup = null)
	{
		GameObject panel = Menu(setup).BusSelection;
		panel.SetActive(true);
		Host.Frame(0.02f);
		return panel.GetComponent<BusSelectionScriptNew>();
	}

	/// <summary>A level with its objective confirmed.</summary>
	public static GameplayScript Level(string scene = "GamePlay", Action setup = null)
	{
		Load(scene, setup);
		Find<ObjectiveDialogScript>().OkButtonClicked();
		return Find<GameplayScript>();
	}

	public static Collider Player => GameObject.Find("Player").GetComponent<Collider>();

	public static void Enter(Component zone, Collider other)
	{
		zone.gameObject.SendMessage("OnTriggerEnter", other);
	}

	public static GameObject[] Objs(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => Scenes.Obj(name + i)).ToArray();
	}
}
