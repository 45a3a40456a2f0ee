/*
 * Defines a contract reporting an instance's available services and version, with plain field-only
 * classes holding each service's details and its three-part version number.
 */
using System;
namespace Caltevan.Client
{
	public interface IInstance
	{
		Caltevan.Client.Instance.ServiceDescriptor[] GetServices();
		Caltevan.Client.Instance.Version GetVersion();
	}
}

namespace Caltevan.Client.Instance
{
	public class ServiceDescriptor
	{
		public string Title;
		public string Description;
		public string Url;
		public string Interface;
		public string ClientAssembly;
	}
	
	public class Version
	{
		public int Major;
		public int Minor;
		public int Build;
	}
}
