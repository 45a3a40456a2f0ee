using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Threading;

namespace Scaffold.Client
{
	/// <summary>
	/// Calls the methods of the service interface T on the service at a URL, one HTTP POST per
	/// call in the ServiceWire format.
	/// </summary>
	public class ServiceClient<T>
	{
		public string Url { get; private set; }

		public ServiceClient(string url)
		{
			Url = url;
		}

		/// <summary>
		/// Runs one call such as <c>svc =&gt; svc.Method(a, b)</c> on the service and returns its
		/// result. A fault or a failed connection throws with a readable message.
		/// </summary>
		public R Invoke<R>(Expression<Func<T, R>> call)
		{
			return (R)Send(call.Body);
		}

		public void Invoke(Expression<Action<T>> call)
		{
			Send(call.Body);
		}

		/// <summary>
		/// Runs the call on a worker thread and hands its result, or the exception it threw, to
		/// onResult or onError on the calling (UI) thread.
		/// </summary>
		public void AsyncInvoke<R>(Expression<Func<T, R>> call, Action<R> onResult, Action<Exception> onError)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			ThreadPool.QueueUserWorkItem(delegate
			{
				SendOrPostCallback back;
				try
				{
					R result = Invoke(call);
					back = delegate { if (onResult != null) onResult(result); };
				}
				catch (Exception ex)
				{
					back = delegate { if (onError != null) onError(ex); };
				}
				if (context != null)
					context.Post(back, null);
				else
					back(null);
			});
		}

		private object Send(Expression body)
		{
			MethodCallExpression callExpression = body as MethodCallExpression;
			if (callExpression == null || !typeof(T).IsAssignableFrom(callExpression.Method.DeclaringType))
				throw new ArgumentException("Only a single call of a " + typeof(T).Name + " method can be sent.");
			object[] args = callExpression.Arguments.Select(a => Expression.Lambda(a).Compile().DynamicInvoke()).ToArray();
			byte[] request = ServiceWire.EncodeCall(callExpression.Method, args);
			HttpWebRequest web = (HttpWebRequest)WebRequest.Create(Url);
			web.Method = "POST";
			web.ContentType = ServiceWire.ContentType;
			web.ContentLength = request.Length;
			using (Stream stream = web.GetRequestStream())
				stream.Write(request, 0, request.Length);
			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)web.GetResponse();
			}
			catch (WebException ex)
			{
				// A fault comes with status 500 and its message in the body.
				response = ex.Response as HttpWebResponse;
				if (response == null || response.StatusCode != HttpStatusCode.InternalServerError)
					throw;
			}
			using (response)
			using (Stream stream = response.GetResponseStream())
				return ServiceWire.DecodeResult(stream, callExpression.Method.ReturnType);
		}
	}
}
