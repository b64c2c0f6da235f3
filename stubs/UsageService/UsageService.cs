// Stand-in for the usage web service that UsageTracking (EvnoMexCommons) calls; the real service is
// not part of this source. It keeps its tables in memory and answers, in JSON, exactly the calls
// that UsageTracking makes: GET/PUT Build; GET macaddress, GET macaddress/{address}, POST
// macaddress; GET tools, GET tools/{name}, POST tools, PUT tools; GET toolsusage, POST toolsusage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace EvnoMex
{
    public class UsageService : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private Build _build = new Build() { Number = "" };
        private readonly List<Macaddress> _macaddress = new List<Macaddress>();
        private readonly List<Tools> _tools = new List<Tools>();
        private readonly List<ToolUsage> _toolsusage = new List<ToolUsage>();

        /// <summary>
        /// Starts listening on http://localhost:{port}/api/.
        /// </summary>
        public UsageService(int port)
        {
            _listener.Prefixes.Add("http://localhost:" + port + "/api/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5089;
            new UsageService(port);
            Console.WriteLine("Usage service stand-in listening on http://localhost:" + port + "/api/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // the listener was closed
                }
                lock (this)
                    Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string[] path = context.Request.Url.AbsolutePath.Substring("/api/".Length).Split('/');
            string key = path.Length > 1 ? Uri.UnescapeDataString(path[1]) : null;
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            object result = null;
            switch (context.Request.HttpMethod + " " + path[0].ToLower() + (key == null ? "" : "/{}"))
            {
                case "GET build":
                    result = _build;
                    break;
                case "PUT build":
                    result = _build = JsonConvert.DeserializeObject<Build>(body);
                    break;
                case "GET macaddress":
                    result = _macaddress;
                    break;
                case "GET macaddress/{}":
                    result = _macaddress.FirstOrDefault(m => m.MacAddress == key);
                    break;
                case "POST macaddress":
                    Macaddress macaddress = JsonConvert.DeserializeObject<Macaddress>(body);
                    macaddress.id = _macaddress.Count + 1;
                    _macaddress.Add(macaddress);
                    result = macaddress;
                    break;
                case "GET tools":
                    result = _tools;
                    break;
                case "GET tools/{}":
                    result = _tools.FirstOrDefault(t => t.name == key);
                    break;
                case "POST tools":
                    Tools tools = JsonConvert.DeserializeObject<Tools>(body);
                    tools.id = (byte)(_tools.Count + 1);
                    _tools.Add(tools);
                    result = tools;
                    break;
                case "PUT tools":
                    Tools update = JsonConvert.DeserializeObject<Tools>(body);
                    Tools tool = _tools.FirstOrDefault(t => t.name == update.name);
                    if (tool != null)
                        tool.date = update.date;
                    result = tool;
                    break;
                case "GET toolsusage":
                    result = _toolsusage;
                    break;
                case "POST toolsusage":
                    ToolUsage toolUsage = JsonConvert.DeserializeObject<ToolUsage>(body);
                    toolUsage.id = _toolsusage.Count + 1;
                    _toolsusage.Add(toolUsage);
                    result = toolUsage;
                    break;
            }
            context.Response.StatusCode = result == null ? 404 : 200;
            byte[] json = Encoding.UTF8.GetBytes(result == null ? "" : JsonConvert.SerializeObject(result));
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = json.Length;
            context.Response.OutputStream.Write(json, 0, json.Length);
            context.Response.Close();
        }
    }
}
