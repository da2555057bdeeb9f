// A small replacement for the game's level-sharing server, written from its callers in SaveLevel:
// /Userlevels/Files.php answers the number of stored levels, /Userlevels/upload.php stores the
// "fileUpload" field of a multipart POST under its file name, and /Userlevels/UserlevelN.xml serves
// a stored level. Requests that come through the proxy setting carry the full URL, which the
// "http://+:PORT/" prefix accepts.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public class LevelServer
{
	readonly HttpListener listener = new HttpListener();
	readonly string folder;

	public LevelServer(int port, string folder)
	{
		this.folder = folder;
		Directory.CreateDirectory(folder);
		listener.Prefixes.Add("http://+:" + port + "/");
	}

	/// <summary>Usage: LevelServer PORT [FOLDER]</summary>
	public static void Main(string[] args)
	{
		LevelServer server = new LevelServer(int.Parse(args[0]), args.Length > 1 ? args[1] : "levels");
		server.Start();
		Console.WriteLine("Level server on port " + args[0] + ", files in " + server.folder);
		Thread.Sleep(Timeout.Infinite);
	}

	public void Start()
	{
		listener.Start();
		new Thread(() =>
		{
			try
			{
				while (true)
					Serve(listener.GetContext());
			}
			catch (Exception) when (!listener.IsListening)
			{
			}
		}) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Close();
	}

	void Serve(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath;
		byte[] reply = new byte[0];
		if (path == "/Userlevels/Files.php")
			reply = Encoding.UTF8.GetBytes(Directory.GetFiles(folder, "Userlevel*.xml").Length.ToString());
		else if (path == "/Userlevels/upload.php" && context.Request.HttpMethod == "POST")
			Upload(context.Request);
		else if (path.StartsWith("/Userlevels/Userlevel") && File.Exists(Path.Combine(folder, Path.GetFileName(path))))
			reply = File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(path)));
		else
			context.Response.StatusCode = 404;
		context.Response.OutputStream.Write(reply, 0, reply.Length);
		context.Response.Close();
	}

	/// <summary>Finds the "fileUpload" part of the multipart body and writes its bytes under its file name.</summary>
	void Upload(HttpListenerRequest request)
	{
		MemoryStream body = new MemoryStream();
		request.InputStream.CopyTo(body);
		Encoding latin1 = Encoding.Latin1;
		string text = latin1.GetString(body.ToArray());
		string boundary = "--" + request.ContentType.Split("boundary=")[1].Trim('"');
		foreach (string part in text.Split(boundary).Where(p => p.Contains("name=fileUpload") || p.Contains("name=\"fileUpload\"")))
		{
			int head = part.IndexOf("\r\n\r\n");
			string fileName = part.Substring(0, head).Split("filename=")[1].Split(';', '\r')[0].Trim('"');
			string content = part.Substring(head + 4, part.Length - head - 6);
			File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(fileName)), latin1.GetBytes(content));
		}
	}
}
