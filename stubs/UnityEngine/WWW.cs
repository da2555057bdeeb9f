// Stand-in for the Unity engine's WWW and WWWForm: each request is a real HTTP request, made at
// once, through the standard proxy setting; its text is "" and its error set when no server
// answers or the server answers with an error status. Not the engine.
using System;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal MultipartFormDataContent content = new MultipartFormDataContent();

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			content.Add(new ByteArrayContent(contents), fieldName, fileName);
		}
	}

	public class WWW
	{
		public string text = "";
		public string error;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, form.content).Result;
					if (response.IsSuccessStatusCode)
						text = response.Content.ReadAsStringAsync().Result;
					else
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
