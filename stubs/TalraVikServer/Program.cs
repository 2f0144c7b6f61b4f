// Small working replacement for the TalraVik server ("Acomba Cloud"), which can't be had here.
// It listens on 127.0.0.1:<port>, accepts the agent's POST /<table> with HTTP basic
// authentication, answers 401 to other credentials, stores each table's last body as
// <folder>/<table>.json and prints a line per request.
// Usage: TalraVikServer.exe <port> <username> <password> <folder>
using System;
using System.IO;
using System.Net;
using System.Text;

namespace TalraVikServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{args[1]}:{args[2]}"));
            Directory.CreateDirectory(args[3]);
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
            listener.Start();
            Console.WriteLine($"TalraVik stand-in listening on http://127.0.0.1:{args[0]}/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string table = context.Request.Url.AbsolutePath.Trim('/');
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                if (context.Request.Headers["Authorization"] != expected)
                    context.Response.StatusCode = 401;
                else if (context.Request.HttpMethod != "POST" || table.Length == 0 || table.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    context.Response.StatusCode = 400;
                else
                    File.WriteAllText(Path.Combine(args[3], table + ".json"), body);
                Console.WriteLine($"{DateTime.Now:s} {context.Request.HttpMethod} /{table} {body.Length} bytes -> {context.Response.StatusCode}");
                context.Response.Close();
            }
        }
    }
}
