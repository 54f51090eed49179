// Each test starts from clean stand-ins and game statics (their fields cleared, their initializers run again), in the repository's folder, with the output
// captured, and the web behind a proxy on 127.0.0.1 that answers from the test's own pages.
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected StringWriter output = new StringWriter();
	protected JsonNode cloud;

	protected GameTest()
	{
		foreach (var type in typeof(GirlGameConfigs).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()))
			if (!type.IsGenericTypeDefinition)
			{
				foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				if (type.TypeInitializer == null) continue;
				var initializer = new DynamicMethod("reset", null, Type.EmptyTypes, type.Module, true);
				var il = initializer.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				initializer.Invoke(null, null);
			}
		var root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "stubs/cloud.json"))) root = Path.GetDirectoryName(root);
		Directory.SetCurrentDirectory(root);
		Console.SetOut(output);
		Console.SetError(output);
		Web.Reset();
		cloud = JsonNode.Parse(File.ReadAllText("stubs/cloud.json"));
	}

	protected JsonNode Welcome => cloud["functions"]["getWelcomeData"]["FinalObj"];

	// The example's scene on the test's cloud data; the inspector runs after Awake, before the first frame.
	protected GirlGameConfigs Start(float seconds = 1, Action<GirlGameConfigs> inspector = null)
	{
		PlayFab.PlayFabClientAPI.serverData = cloud.ToJsonString();
		Program.SetUpScene();
		inspector?.Invoke(GirlGameConfigs.mee);
		PlayerLoop.Run(seconds);
		return GirlGameConfigs.mee;
	}

	protected static void Run(float seconds) => PlayerLoop.Run(seconds);

	protected string Out => output.ToString();

	protected int Count(string text) => Regex.Matches(Out, Regex.Escape(text)).Count;
}

// The proxy: keeps each request (URL, and the body if any) and answers a page of the test's, else 404.
public static class Web
{
	public static List<string> requests = new List<string>();
	public static Dictionary<string, string> pages = new Dictionary<string, string>();

	static Web()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
#pragma warning disable SYSLIB0014
		WebRequest.DefaultWebProxy = HttpClient.DefaultProxy;
#pragma warning restore SYSLIB0014
		new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
	}

	public static void Reset()
	{
		lock (requests) requests.Clear();
		pages.Clear();
	}

	static void Serve(TcpClient client)
	{
		using (client)
		{
			var stream = client.GetStream();
			var reader = new StreamReader(stream);
			string url = reader.ReadLine().Split(' ')[1];
			int length = 0;
			for (string line; (line = reader.ReadLine()) != string.Empty; )
				if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15));
			var body = new char[length];
			reader.ReadBlock(body, 0, length);
			lock (requests) requests.Add(length > 0 ? url + " " + new string(body) : url);
			bool found = pages.TryGetValue(url, out string page);
			var bytes = Encoding.UTF8.GetBytes(found ? page : "not found");
			stream.Write(Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n"));
			stream.Write(bytes);
		}
	}
}
