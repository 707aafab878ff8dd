// Stand-in for the UnityHTTP client (a third-party plugin that no registry serves): a real HTTP
// request whose Hashtable goes as a JSON body. The callback runs when the answer is in;
// response.Text is "" when the request fails, response.Object is null unless the body is a JSON
// object.
using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace UnityHTTP
{
	public class Response
	{
		public string Text = string.Empty;

		public Hashtable Object
		{
			get
			{
				try
				{
					return JsonConvert.DeserializeObject<Hashtable>(Text);
				}
				catch (JsonException)
				{
					return null;
				}
			}
		}
	}

	public class Request
	{
		static readonly HttpClient client = new HttpClient();

		readonly string method;
		readonly string uri;
		readonly Hashtable data;

		public Response response = new Response();

		public Request(string method, string uri, Hashtable data)
		{
			this.method = method;
			this.uri = uri;
			this.data = data;
		}

		public void Send(Action<Request> callback)
		{
			try
			{
				HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), uri);
				message.Content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
				response.Text = client.SendAsync(message).Result.Content.ReadAsStringAsync().Result;
			}
			catch (Exception)
			{
				response.Text = string.Empty;
			}
			callback(this);
		}
	}
}
