// Stand-in SMTP server (see SmtpSinkServer.cs): dotnet run --project stubs/SmtpSink -- [port] [login] [password] [folder]
using System;
using System.Threading;
using SmtpSink;

var port = args.Length > 0 ? int.Parse(args[0]) : 2525;
var login = args.Length > 1 ? args[1] : "sink";
var password = args.Length > 2 ? args[2] : "sink";
var folder = args.Length > 3 ? args[3] : "mails";
using var stop = new CancellationTokenSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
Console.WriteLine($"SMTP sink on 127.0.0.1:{port}, login '{login}', mails to '{System.IO.Path.GetFullPath(folder)}'");
await SmtpSinkServer.RunAsync(port, login, password, folder, stop.Token);
