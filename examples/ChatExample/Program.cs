// Example of the chat client: starts the chat server stand-in on 127.0.0.1 (port from the first argument, default 7500),
// connects a ChatClient with its token and prints the messages it receives; another client posts one.
// Run: dotnet run --project examples/ChatExample -- 7500
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ChatServerStub;
using ChatService;
using ChatService.Client;
using LibMrs;

static class Program
{
    static async Task Main(string[] args)
    {
        var port = args.Length > 0 ? ushort.Parse(args[0]) : (ushort)7500;
        Manager.Instance.Start();
        var lobby = new[] { "#lobby" };
        using var server = await ChatServer.StartAsync(port, new Dictionary<string, string[]> { ["alice"] = lobby, ["bob"] = lobby });

        using var client = new ChatClient<StringChatMessage>();
        client.Error.Subscribe(e => Console.Error.WriteLine(e.Message));
        var received = client.RaceivedMessage.ToFirstTask();
        await client.ConnectAsync(1, ct => Task.FromResult(("127.0.0.1", port, "alice")), m => (StringChatMessage)m);
        Console.WriteLine($"alice connected to 127.0.0.1:{port}");

        await ChatServer.PostAsync(port, "bob", "#lobby", "hello from bob");
        foreach (var (group, _, message) in await received.WaitAsync(TimeSpan.FromSeconds(10)))
            Console.WriteLine($"{group}: {message}");
    }
}
