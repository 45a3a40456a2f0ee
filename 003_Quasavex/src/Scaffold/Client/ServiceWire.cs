using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Scaffold.Client
{
	/// <summary>
	/// The wire format shared by ServiceClient and the services that answer it: a call is an HTTP
	/// POST of &lt;Call Method="Name"&gt; with one &lt;Arg&gt; per parameter, the answer is
	/// &lt;Result&gt; or, with status 500, &lt;Fault&gt; holding a readable message. Values are
	/// written by XmlSerializer; a null value is an empty element marked Null="true".
	/// </summary>
	public static class ServiceWire
	{
		public const string ContentType = "text/xml; charset=utf-8";

		private static XElement Wrap(string name, object value, Type type)
		{
			XElement element = new XElement(name);
			if (value == null)
				element.SetAttributeValue("Null", "true");
			else
			{
				XDocument doc = new XDocument();
				using (var writer = doc.CreateWriter())
					new XmlSerializer(Nullable.GetUnderlyingType(type) ?? type).Serialize(writer, value);
				element.Add(doc.Root);
			}
			return element;
		}

		private static object Unwrap(XElement element, Type type)
		{
			if ((string)element.Attribute("Null") == "true" || !element.HasElements)
				return null;
			using (var reader = element.Elements().First().CreateReader())
				return new XmlSerializer(Nullable.GetUnderlyingType(type) ?? type).Deserialize(reader);
		}

		private static byte[] ToBytes(XElement element)
		{
			return Encoding.UTF8.GetBytes(element.ToString(SaveOptions.DisableFormatting));
		}

		/// <summary>
		/// Encodes one call of a method with its arguments, for the request body.
		/// </summary>
		public static byte[] EncodeCall(MethodInfo method, object[] args)
		{
			ParameterInfo[] parameters = method.GetParameters();
			XElement call = new XElement("Call", new XAttribute("Method", method.Name));
			for (int i = 0; i < parameters.Length; i++)
				call.Add(Wrap("Arg", args[i], parameters[i].ParameterType));
			return ToBytes(call);
		}

		/// <summary>
		/// Reads an answer: the result of the given type, or throws the fault it carries.
		/// </summary>
		public static object DecodeResult(Stream body, Type resultType)
		{
			XElement answer = XElement.Load(body);
			if (answer.Name == "Fault")
				throw new InvalidOperationException(answer.Value);
			return resultType == typeof(void) ? null : Unwrap(answer, resultType);
		}

		/// <summary>
		/// Serves one request body on a service object that implements the given interface and
		/// returns the answer body; fault tells whether it is a fault (to be sent with status 500).
		/// </summary>
		public static byte[] Handle(object service, Type contract, Stream body, out bool fault)
		{
			try
			{
				XElement call = XElement.Load(body);
				string name = (string)call.Attribute("Method");
				XElement[] args = call.Elements("Arg").ToArray();
				MethodInfo method = contract.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				if (method == null)
					throw new MissingMethodException(contract.Name, name);
				ParameterInfo[] parameters = method.GetParameters();
				object[] values = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
					values[i] = Unwrap(args[i], parameters[i].ParameterType);
				object result;
				try
				{
					result = method.Invoke(service, values);
				}
				catch (TargetInvocationException ex)
				{
					throw ex.InnerException;
				}
				fault = false;
				return ToBytes(Wrap("Result", result, method.ReturnType == typeof(void) ? typeof(object) : method.ReturnType));
			}
			catch (Exception ex)
			{
				fault = true;
				return ToBytes(new XElement("Fault", ex.Message));
			}
		}
	}
}
