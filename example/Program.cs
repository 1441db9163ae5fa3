// The example host: does the Unity host's part for the options window. The argument names the platform
// (Android, IPhonePlayer); then one click a line, as ../shared/JOBS.md lists them.
using System;
using System.Diagnostics;
using UnityEngine;

if (args.Length > 0) Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
Scene.Build();
Console.WriteLine(Scene.Screen());
var clock = Stopwatch.StartNew();
for (string line; (line = Console.ReadLine()) != null;)
{
	Time.deltaTime = (float)clock.Elapsed.TotalSeconds;
	clock.Restart();
	try
	{
		Scene.SendAll("Update");
		Scene.Click(line);
	}
	catch (Exception e)
	{
		Console.WriteLine(e);
	}
	Console.WriteLine(Scene.Screen());
}
