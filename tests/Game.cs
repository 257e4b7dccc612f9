using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the player's scenes through Host with fresh PlayerPrefs, offline unless it
// calls Online(), and reads what was printed.
public abstract class Game : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	TcpListener server;

	protected Game() {
		Console.SetOut(output);
		Host.Setup(RuntimePlatform.LinuxPlayer, 800, 480);
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		// Nothing listens on this port: HasConnection() fails at once.
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
	}

	protected string Output { get { return output.ToString(); } }

	protected void Load(string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer, int width = 800) {
		Host.Setup(platform, width, 480);
		Host.Load(scene);
		Host.Step();
	}

	protected static void Run(params string[] lines) {
		foreach (string line in lines) {
			Player.Run(line);
		}
	}

	protected static T Get<T>(string name) where T : class {
		return Host.Find(name).GetComponent<T>();
	}

	protected static bool Param(string name, string parameter) {
		return Get<Animator>(name).GetBool(parameter);
	}

	protected static string Text(string name) {
		return Get<TextMesh>(name).text;
	}

	// A local proxy that answers 200 to every request stands in for the network.
	protected void Online() {
		server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		new Thread(() => {
			try {
				while (true) {
					using (TcpClient client = server.AcceptTcpClient()) {
						NetworkStream stream = client.GetStream();
						var reader = new StreamReader(stream);
						while (!string.IsNullOrEmpty(reader.ReadLine())) {
						}
						byte[] reply = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
						stream.Write(reply, 0, reply.Length);
					}
				}
			} catch (Exception) {
			}
		}) { IsBackground = true }.Start();
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
	}

	public void Dispose() {
		Console.SetOut(console);
		server?.Stop();
		File.Delete("playerprefs.txt");
	}
}
