// Plain stand-in for the game's server: not the game's server. It prints each request's path and
// body on one line and answers 200 with a small JSON body; it keeps no balances.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class StandInServer
{
	/// <summary>
	/// Usage: Server [address [port]]; by default the address and port that LGS's setting defaults to.
	/// </summary>
	static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "127.0.0.1", args.Length > 1 ? int.Parse(args[1]) : 8931);
		Thread.Sleep(Timeout.Infinite);
	}

	public static HttpListener Start(string address, int port)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://" + address + ":" + port + "/");
		listener.Start();
		new Thread(() => Serve(listener)) { IsBackground = true }.Start();
		return listener;
	}

	static void Serve(HttpListener listener)
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
			{
				return;
			}
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			Console.WriteLine("server: " + context.Request.Url.AbsolutePath + " " + body);
			byte[] answer = Encoding.UTF8.GetBytes(@"{""result"":""ok""}");
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}
	}
}
