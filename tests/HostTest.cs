/*
 * Gives each test a freshly started host: the constructor clears saved prefs and the static time,
 * input and ad-ready state, sends console output to a buffer that Said returns, then starts the
 * host. Do feeds command lines to the host in order, and the other helpers find objects by name
 * and read their state.
 */
using System;
using System.IO;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host at the menu, from cleared PlayerPrefs, and plays through its commands.</summary>
public abstract class HostTest
{
	readonly StringWriter output = new StringWriter();

	protected HostTest()
	{
		PlayerPrefs.DeleteAll();
		GameStat.returnTo = 0;
		Time.timeScale = 1;
		Input.axes.Clear();
		Advertisement.ready = HZInterstitialAd.ready = Admob.ready = false;
		Console.SetOut(output);
		Host.Start();
	}

	protected string Said
	{
		get { return output.ToString(); }
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines)
		{
			Host.Run(line);
		}
	}

	protected static void Level(int level)
	{
		Do("click MenuScript.SelectLevel " + level);
	}

	protected static bool On(string name)
	{
		return Host.Find(name).activeInHierarchy;
	}

	protected static T Get<T>(string name)
	{
		return Host.Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Get<Text>(name).text;
	}
}
