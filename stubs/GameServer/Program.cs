// Stands in for the game's servers: starts the socket stand-in (login and game server) and the HTTP stand-in
// (version/update and log server) on 127.0.0.1 and prints their ports.
// Usage: dotnet run --project stubs/GameServer -- [--port N] [--http-port M]   (0 or none: any free port)
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            int httpPort = 0;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--http-port") httpPort = int.Parse(args[++i]);
            }
            using (SocketServer socket = new SocketServer(port))
            using (HttpServer http = new HttpServer(httpPort, "127.0.0.1:" + socket.Port))
            {
                Console.WriteLine("GAME_SOCKET_ADDRESS=127.0.0.1 GAME_SOCKET_PORT=" + socket.Port);
                Console.WriteLine("GAME_HTTP_HOST=127.0.0.1 GAME_HTTP_PORT=" + http.Port);
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
