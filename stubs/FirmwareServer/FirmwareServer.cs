// Stand-in for the maker's firmware download server, which can't be had. It serves the files of
// one folder over HTTP on 127.0.0.1, and as "versioninfo.xml" the list of their URLs, one
// <Version> element each (what the program reads to find the firmware on the server).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FirmwareServer
{
    public class FirmwareServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string folder;

        public FirmwareServer(int port, string folder)
        {
            this.folder = Path.GetFullPath(folder);
            Url = string.Format("http://127.0.0.1:{0}/", port);
            listener.Prefixes.Add(Url);
        }

        /// <summary>The address to give the program (its FirmwareFtpUrl setting).</summary>
        public string Url { get; private set; }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "Firmware server" }.Start();
        }

        void Listen()
        {
            try
            {
                while (true)
                    Serve(listener.GetContext());
            }
            catch (HttpListenerException) { } // stopped
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        void Serve(HttpListenerContext context)
        {
            string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/'));
            string path = Path.Combine(folder, name);
            byte[] body = null;
            if (name == "versioninfo.xml")
                body = Encoding.UTF8.GetBytes(new XElement("VersionInfo",
                    Directory.GetFiles(folder).OrderBy(f => f).Select(f => new XElement("Version", Url + Uri.EscapeDataString(Path.GetFileName(f))))).ToString());
            else if (name.Length > 0 && name.IndexOfAny(new[] { '/', '\\' }) < 0 && File.Exists(path))
                body = File.ReadAllBytes(path);

            using (var response = context.Response)
            {
                if (body == null)
                {
                    response.StatusCode = 404;
                    return;
                }
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
