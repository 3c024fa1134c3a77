using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game from the example's scene and drives it with the example's commands.
static class Game
{
    public static GameDetails Details
    {
        get { return Singleton<GameDetails>.Instance; }
    }

    // A new start, in a new folder unless one is given; with no server given, the entry page is down.
    public static string Start(string dataPath = null, string serverUrl = "http://127.0.0.1:9/lib/bnvrz.php")
    {
        dataPath = dataPath ?? Directory.CreateTempSubdirectory().FullName;
        Scene.Load(dataPath, serverUrl);
        Engine.RunFrame();
        return dataPath;
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    // Each target held for over a second, then lost.
    public static void Scan(params string[] targets)
    {
        foreach (string target in targets)
        {
            Do("found " + target, "wait 1.1", "lost " + target);
        }
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name).activeSelf;
    }

    public static Animator Animator(string name)
    {
        return GameObject.Find(name).GetComponent<Animator>();
    }

    public static string Message(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }
}

// An entry page of the tests' own on 127.0.0.1: keeps each posted body and answers reply.
sealed class EntryPage : System.IDisposable
{
    private readonly HttpListener _listener = new HttpListener();
    public readonly List<string> Bodies = new List<string>();
    public readonly string Url;

    public EntryPage(string reply)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        Url = root + "lib/bnvrz.php";
        _listener.Prefixes.Add(root);
        _listener.Start();
        Task.Run(() =>
        {
            while (true)
            {
                HttpListenerContext context = _listener.GetContext();
                Bodies.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(reply));
                context.Response.Close();
            }
        });
    }

    public void Dispose()
    {
        _listener.Close();
    }
}
