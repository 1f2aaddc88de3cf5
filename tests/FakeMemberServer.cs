/*
 * Runs a local HttpListener on a free loopback port, points ApiHelper at it, and answers each
 * request on a background thread with whatever the test's function returns for that request's
 * body. Paths and Bodies collect what arrived, in order, for the test to assert on. Dispose closes
 * the listener, which stops the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using 이미지무한생성기.Helper;

namespace 이미지무한생성기.Tests
{
    /// <summary>
    /// An HttpListener on 127.0.0.1 that ApiHelper is pointed at. It answers every post with the
    /// text the test gives for it and records each path and form body.
    /// </summary>
    internal sealed class FakeMemberServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly List<string> Paths = new List<string>();
        public readonly List<string> Bodies = new List<string>();

        public FakeMemberServer(Func<string, string> answer)
        {
            int port = FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            PointApiHelperAt(port);
            // GetContext blocks until a request arrives. Once Dispose closes the listener it
            // throws, and the empty catch ends the thread quietly. The thread is marked as a
            // background thread, so it never holds the test process open.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        // Paths and Bodies are added under one lock so that their entries stay
                        // paired by index.
                        lock (Bodies)
                        {
                            Paths.Add(context.Request.Url.AbsolutePath);
                            Bodies.Add(body);
                        }
                        byte[] reply = Encoding.UTF8.GetBytes(answer(body));
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Points ApiHelper at a local port; with nothing listening there, no answer comes.</summary>
        public static void PointApiHelperAt(int port)
        {
            ApiHelper.Method = "http://";
            ApiHelper.Host = "127.0.0.1:" + port;
        }

        public static int FreePort()
        {
            // Binding port 0 lets the system pick an unused port, and stopping the probe frees
            // that port for the caller.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
