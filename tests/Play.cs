using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

// Engine state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One launch of the game through the example's host, driven with its event lines. Every static of the
/// engine, the stand-ins and the scripts starts fresh, as in a new process.
/// </summary>
public class Play
{
	readonly Host host;
	readonly StringWriter output = new StringWriter();

	/// <summary>setup runs on the fresh state before the launch, as prefs a phone has kept.</summary>
	public Play(Action setup = null, params string[] args)
	{
		Fresh(typeof(Engine).Assembly);
		Fresh(typeof(Game).Assembly);
		Console.SetOut(output);
		if(setup != null) setup();
		host = new Host(new[] { "--seed", "7" }.Concat(args).ToArray());
	}

	/// <summary>A launch that has reached the gameplay scene.</summary>
	public static Play Gameplay(Action setup = null, params string[] args)
	{
		Play play = new Play(setup, args);
		play.Do("wait 2.1");
		return play;
	}

	/// <summary>A run in a course past the tutorial.</summary>
	public static Play Run(Action setup = null, params string[] args)
	{
		Play play = Gameplay(() =>
		{
			PlayerPrefs.SetInt("newTutorial", 1);
			if(setup != null) setup();
		}, args);
		play.Do("tap Game StartGame");
		return play;
	}

	/// <summary>A run of a player with no lives left, past the first race and its landscape alert.</summary>
	public static Play NoLives()
	{
		return Run(() =>
		{
			PlayerPrefs.SetInt("races", 1);
			PlayerPrefs.SetInt("orientationAlert", 1);
		});
	}

	/// <summary>The active course sections, nearest first.</summary>
	public static IEnumerable<GameObject> Sections()
	{
		return Engine.objects.Where(g => g.name == "Track" && g.activeInHierarchy).OrderBy(g => g.transform.position.z);
	}

	/// <summary>Carries out the lines and returns what they printed; no script may throw.</summary>
	public string Do(params string[] lines)
	{
		int start = output.GetStringBuilder().Length;
		foreach(string line in lines) host.Do(line);
		string printed = output.ToString().Substring(start);
		Assert.DoesNotContain("exception:", printed);
		return printed;
	}

	public void Close()
	{
		host.Close();
	}

	/// <summary>The line `show` prints for that object, without its name.</summary>
	public string Screen(string path)
	{
		string line = Do("show").Split('\n').FirstOrDefault(l => l.StartsWith(path + ":"));
		return line == null ? null : line.Substring(path.Length + 1).Trim();
	}

	/// <summary>The object a tap would reach, else a hidden one of that name.</summary>
	public GameObject Find(string name)
	{
		return host.Find(name, true) ?? Engine.objects.FirstOrDefault(g => g.name == name);
	}

	static void Fresh(Assembly assembly)
	{
		foreach(Type type in assembly.GetTypes().Where(t => !t.Name.StartsWith("<") && !t.IsGenericTypeDefinition))
		{
			foreach(FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
			{
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
			if(type.TypeInitializer == null) continue;
			// Reflection does not run a type initializer twice; a call from emitted code does.
			DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
			ILGenerator il = init.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			init.Invoke(null, null);
		}
	}
}
