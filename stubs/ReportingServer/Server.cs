// Stands in for the reporting web service the app posts its tracking and registration events to
// (http://reporting.example/services/AppEventWebService.svc/...). Loopback only: start it with
// `--urls http://127.0.0.1:PORT` and give the app `http_proxy=http://127.0.0.1:PORT`.
// Every POST, at any path (absolute-form proxy requests included), is printed, kept and answered 200.
using System;
using System.Collections.Concurrent;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace PreparingForBirth.ReportingServer
{
    public static class Server
    {
        public static WebApplication Build(string[] args, ConcurrentQueue<string> events)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var app = builder.Build();

            app.MapPost("/{**path}", async context =>
            {
                var xml = await new StreamReader(context.Request.Body).ReadToEndAsync();
                events.Enqueue(xml);
                Console.WriteLine("ReportingServer: POST {0}{1} {2}", context.Request.Host, context.Request.Path, xml);
            });

            return app;
        }

        public static void Main(string[] args)
        {
            Build(args, new ConcurrentQueue<string>()).Run();
        }
    }
}
