// Stand-in for the Task Force team sync service, which cannot be had here. One HTTP server on
// 127.0.0.1 that answers the program's ServiceClient (Scaffold.Client.ServiceWire format) for
// every service registered in the path table below, with its state kept in a data folder.
//
//   mono ServiceStub.exe PORT DATAFOLDER account:user:password [account:user:password ...]
//
// e.g. mono ServiceStub.exe 8123 /tmp/taskforce acme:alice:secret acme:bob:secret, and the
// profile's Task Force address is then http://127.0.0.1:8123/
// The same server stands in for the maker's web service, its update folder (DATAFOLDER/Update)
// and Twitter (VendorService.cs); the program's appSettings entry VendorServiceUrl points there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Caltevan.Client;
using Scaffold.Client;

[assembly: System.Reflection.AssemblyVersion("1.0.0")]

namespace ServiceStub
{
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: ServiceStub.exe PORT DATAFOLDER account:user:password ...");
				return 2;
			}
			Host host = Start(int.Parse(args[0]), args[1], args.Skip(2).ToArray());
			Console.WriteLine("Task Force stand-in listening on " + host.Prefix);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		/// <summary>
		/// Starts the server with every service registered; the tests call this too.
		/// </summary>
		public static Host Start(int port, string dataFolder, string[] users)
		{
			Directory.CreateDirectory(dataFolder);
			Host host = new Host(port);
			SyncService sync = new SyncService(Path.Combine(dataFolder, "synchronization.xml"), users);
			host.Services["/API/Synchronization.aspx"] = new Service(typeof(ISynchronization), sync);
			host.Services["/API/Instance.aspx"] = new Service(typeof(IInstance), new InstanceService(host));
			host.Services["/API/Grindstone2.aspx"] = new Service(typeof(Valdeno.Client.IGrindstone2), new VendorService(dataFolder));
			host.Folders["/Update/"] = Directory.CreateDirectory(Path.Combine(dataFolder, "Update")).FullName;
			host.Services["/Twitter.aspx"] = new Service(typeof(Quasavex.ITwitterService), new TwitterService(dataFolder));
			host.Start();
			return host;
		}
	}

	public class Service
	{
		public readonly Type Contract;
		public readonly object Implementation;
		public Service(Type contract, object implementation) { Contract = contract; Implementation = implementation; }
	}

	/// <summary>
	/// HttpListener with a path table: a POST whose path ends with a key of Services is a call of
	/// that service; a GET under a key of Folders is a file of that folder.
	/// </summary>
	public class Host
	{
		public readonly Dictionary<string, Service> Services = new Dictionary<string, Service>(StringComparer.OrdinalIgnoreCase);
		public readonly Dictionary<string, string> Folders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public readonly string Prefix;
		private readonly HttpListener Listener = new HttpListener();

		public Host(int port)
		{
			Prefix = "http://127.0.0.1:" + port + "/";
			Listener.Prefixes.Add(Prefix);
		}

		public void Start()
		{
			Listener.Start();
			new Thread(() =>
			{
				while (Listener.IsListening)
				{
					HttpListenerContext context;
					try { context = Listener.GetContext(); }
					catch (Exception) { return; }
					ThreadPool.QueueUserWorkItem(_ => Serve(context));
				}
			}) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			Listener.Close();
		}

		private void Serve(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			byte[] body;
			try
			{
				var service = Services.FirstOrDefault(s => path.EndsWith(s.Key, StringComparison.OrdinalIgnoreCase));
				var folder = Folders.FirstOrDefault(f => path.StartsWith(f.Key, StringComparison.OrdinalIgnoreCase));
				if (context.Request.HttpMethod == "POST" && service.Value != null)
				{
					bool fault;
					lock (service.Value.Implementation)
						body = ServiceWire.Handle(service.Value.Implementation, service.Value.Contract, context.Request.InputStream, out fault);
					context.Response.StatusCode = fault ? 500 : 200;
					context.Response.ContentType = ServiceWire.ContentType;
				}
				else if (folder.Value != null && File.Exists(Path.Combine(folder.Value, Path.GetFileName(path))))
					body = File.ReadAllBytes(Path.Combine(folder.Value, Path.GetFileName(path)));
				else
				{
					// The home page (what "open in the web browser" shows) lists the services.
					context.Response.StatusCode = path == "/" ? 200 : 404;
					context.Response.ContentType = "text/html; charset=utf-8";
					body = Encoding.UTF8.GetBytes("<html><body><h1>Task Force stand-in</h1><p>" + (path == "/" ? "" : "Nothing at " + WebUtility.HtmlEncode(path) + ". ") + "Services:</p><ul>" + string.Concat(Services.Keys.Select(k => "<li>" + Prefix + k.TrimStart('/') + "</li>")) + "</ul></body></html>");
				}
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(path + ": " + ex.Message);
			}
			finally
			{
				context.Response.Close();
			}
		}
	}
}

namespace ServiceStub
{
	/// <summary>
	/// The instance service: this server's version and the services of its path table.
	/// </summary>
	public class InstanceService : IInstance
	{
		private readonly Host Host;
		public InstanceService(Host host) { Host = host; }

		public Caltevan.Client.Instance.ServiceDescriptor[] GetServices()
		{
			return Host.Services.Select(s => new Caltevan.Client.Instance.ServiceDescriptor
			{
				Title = Path.GetFileNameWithoutExtension(s.Key),
				Url = Host.Prefix + s.Key.TrimStart('/'),
				Interface = s.Value.Contract.FullName,
				ClientAssembly = s.Value.Contract.Assembly.GetName().Name
			}).ToArray();
		}

		public Caltevan.Client.Instance.Version GetVersion()
		{
			var version = typeof(InstanceService).Assembly.GetName().Version;
			return new Caltevan.Client.Instance.Version { Major = version.Major, Minor = version.Minor, Build = version.Build };
		}
	}
}
