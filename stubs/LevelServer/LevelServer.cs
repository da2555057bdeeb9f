// A small replacement for the game's level-sharing server, written from its callers in SaveLevel:
// /Userlevels/Files.php answers the number of stored levels, /Userlevels/upload.php stores the
// "fileUpload" field of a multipart POST under its file name, and /Userlevels/UserlevelN.xml serves
// a stored level. It listens on 127.0.0.1 and answers one plain HTTP/1.1 request a connection;
// requests that come through the proxy setting carry the full URL, whose path it serves.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class LevelServer
{
	readonly TcpListener listener;
	readonly string folder;
	volatile bool stopped;
	static readonly Encoding latin1 = Encoding.Latin1;

	public LevelServer(int port, string folder)
	{
		this.folder = folder;
		Directory.CreateDirectory(folder);
		listener = new TcpListener(IPAddress.Loopback, port);
	}

	/// <summary>Usage: LevelServer PORT [FOLDER]</summary>
	public static void Main(string[] args)
	{
		LevelServer server = new LevelServer(int.Parse(args[0]), args.Length > 1 ? args[1] : "levels");
		server.Start();
		Console.WriteLine("Level server on 127.0.0.1:" + args[0] + ", files in " + server.folder);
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
					using (TcpClient client = listener.AcceptTcpClient())
						try
						{
							Serve(client.GetStream());
						}
						catch (IOException)
						{
						}
			}
			catch (Exception) when (stopped)
			{
			}
		}) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		stopped = true;
		listener.Stop();
	}

	void Serve(NetworkStream stream)
	{
		string request = Read(stream);
		int head = request.IndexOf("\r\n\r\n");
		string[] line = request.Substring(0, request.IndexOf("\r\n")).Split(' ');
		string path = line[1].StartsWith("/") ? line[1] : new Uri(line[1]).AbsolutePath;
		string status = "200 OK";
		byte[] reply = new byte[0];
		if (path == "/Userlevels/Files.php")
			reply = Encoding.UTF8.GetBytes(Directory.GetFiles(folder, "Userlevel*.xml").Length.ToString());
		else if (path == "/Userlevels/upload.php" && line[0] == "POST")
			Upload(Header(request.Substring(0, head), "content-type"), request.Substring(head + 4));
		else if (path.StartsWith("/Userlevels/Userlevel") && File.Exists(Path.Combine(folder, Path.GetFileName(path))))
			reply = File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(path)));
		else
			status = "404 Not Found";
		byte[] answer = latin1.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write(answer, 0, answer.Length);
		stream.Write(reply, 0, reply.Length);
	}

	/// <summary>Reads the head of a request and as many bytes of its body as its Content-Length says.</summary>
	static string Read(NetworkStream stream)
	{
		string request = "";
		byte[] buffer = new byte[8192];
		int head, read;
		while (((head = request.IndexOf("\r\n\r\n")) < 0 || request.Length < head + 4 + int.Parse(Header(request.Substring(0, head), "content-length") ?? "0"))
			&& (read = stream.Read(buffer, 0, buffer.Length)) > 0)
			request += latin1.GetString(buffer, 0, read);
		return request;
	}

	static string Header(string head, string name)
	{
		return head.Split("\r\n").Where(h => h.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase)).Select(h => h.Substring(name.Length + 1).Trim()).FirstOrDefault();
	}

	/// <summary>Finds the "fileUpload" part of the multipart body and writes its bytes under its file name.</summary>
	void Upload(string contentType, string body)
	{
		string boundary = "--" + contentType.Split("boundary=")[1].Trim('"');
		foreach (string part in body.Split(boundary).Where(p => p.Contains("name=fileUpload") || p.Contains("name=\"fileUpload\"")))
		{
			int head = part.IndexOf("\r\n\r\n");
			string fileName = part.Substring(0, head).Split("filename=")[1].Split(';', '\r')[0].Trim('"');
			string content = part.Substring(head + 4, part.Length - head - 6);
			File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(fileName)), latin1.GetBytes(content));
		}
	}
}
