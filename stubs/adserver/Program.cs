// Stand-in for the house ad's server, which can't be had here. It listens on 127.0.0.1 at the port given
// first on its command line and answers as an HTTP proxy (the WWW stand-in's WWW_PROXY), whatever host a
// request names:
//   .../md.request.php?...          ad-vg-<click URL>-vg-<banner URL>, both on the host it was asked as
//   <click URL>&givelink=1          the link given second on its command line (an https link by default)
//   <banner URL>                    banner.png, a blank 300x250 placeholder
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class AdServer
{
	static void Main(string[] args)
	{
		string link = args.Length > 1 ? args[1] : "https://adserver.example/landing";
		byte[] banner = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "banner.png"));
		var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
		listener.Start();
		Console.WriteLine("ad server listening on 127.0.0.1:" + args[0]);
		while (true)
		{
			using (var client = listener.AcceptTcpClient())
			using (var stream = client.GetStream())
			{
				var reader = new StreamReader(stream, Encoding.ASCII);
				string[] request = (reader.ReadLine() ?? "").Split(' ');
				string host = "";
				for (string line; !string.IsNullOrEmpty(line = reader.ReadLine()); )
					if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
				Uri url;
				if (request.Length < 2 || !Uri.TryCreate(request[1], UriKind.Absolute, out url)) url = new Uri("http://" + host + (request.Length > 1 ? request[1] : "/"));
				string site = url.GetLeftPart(UriPartial.Authority);
				byte[] body = null;
				string type = "text/plain";
				if (url.AbsolutePath.EndsWith("/md.request.php")) body = Encoding.UTF8.GetBytes("ad-vg-" + site + "/click.php?ad=1-vg-" + site + "/banner.png");
				else if (url.AbsolutePath == "/click.php" && url.Query.Contains("givelink=1")) body = Encoding.UTF8.GetBytes(link);
				else if (url.AbsolutePath == "/banner.png") { body = banner; type = "image/png"; }
				string status = body == null ? "404 Not Found" : "200 OK";
				body = body ?? new byte[0];
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
				Console.WriteLine(request[0] + " " + url + " " + status);
			}
		}
	}
}
