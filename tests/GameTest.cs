using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using com.dornetro.unityLibraries;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scenes, the stand-in server on a free loopback port that LGS's setting points at, and
/// what the stand-ins print, read back for each test.
/// </summary>
public abstract class GameTest
{
	static readonly StringWriter printed = new StringWriter();
	protected static readonly string serverUrl;

	static GameTest()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		int port = FreePort();
		StandInServer.Start("127.0.0.1", port);
		serverUrl = "http://127.0.0.1:" + port + "/";
		Console.SetOut(printed);
	}

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("LGS_BASE_URL", serverUrl);
		L2.platformMode = L2.PlatformMode.Android;
		StoreBilling.answerPaid = false;
		GentlmanStone.currentStoneCount = 0;
		Time.timeScale = 1;
		printed.GetStringBuilder().Clear();
	}

	protected static string Printed => printed.ToString();

	protected static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>
	/// Points LGS at a loopback port where nothing listens.
	/// </summary>
	protected static void StopServer()
	{
		Environment.SetEnvironmentVariable("LGS_BASE_URL", "http://127.0.0.1:" + FreePort() + "/");
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	protected static bool Active(string path) => Program.At(path).activeInHierarchy;

	protected static string Label(string path) => Program.At(path).GetComponent<UILabel>().text;

	protected static T Get<T>(string path) where T : class => Program.At(path).GetComponent<T>();
}
