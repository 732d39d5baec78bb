using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace com.dornetro.unityLibraries
{
	public partial class L2
	{
		/// <summary>
		/// The game's server. Its base URL is the setting LGS_BASE_URL, by default the stand-in server on
		/// this machine.
		/// </summary>
		public static class LGS
		{
			static readonly HttpClient client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

			/// <summary>
			/// POSTs json to the base URL + api, signed with the four keys; ok gets the answer's body, error
			/// runs when every try fails (unreachable, timed out or an error status). Both run on the
			/// caller's thread before this returns.
			/// </summary>
			public static void APIRequestSimpleText(string api, string json, string key1, string key2, string key3, string key4, int retryCount, int timeoutSeconds, Action<string> ok, Action error)
			{
				string baseUrl = Environment.GetEnvironmentVariable("LGS_BASE_URL") ?? "http://127.0.0.1:8931/";
				string signature = Convert.ToHexString(HMACSHA256.HashData(Encoding.UTF8.GetBytes(key1 + key2 + key3 + key4), Encoding.UTF8.GetBytes(json)));
				for (int i = 0; i <= retryCount; i++)
				{
					string answer = Request(baseUrl + api, json, signature, timeoutSeconds);
					if (answer != null)
					{
						ok(answer);
						return;
					}
				}
				error();
			}

			static string Request(string url, string json, string signature, int timeoutSeconds)
			{
				try
				{
					using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(json, Encoding.UTF8, "application/json") })
					using (CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)))
					{
						request.Headers.Add("X-Signature", signature);
						using (HttpResponseMessage response = client.Send(request, timeout.Token))
						{
							return response.IsSuccessStatusCode ? new StreamReader(response.Content.ReadAsStream()).ReadToEnd() : null;
						}
					}
				}
				catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
				{
					return null;
				}
			}

			/// <summary>
			/// The server's clock; with the stand-in server, this machine's.
			/// </summary>
			public static class Time
			{
				public static int Ymd => int.Parse(DateTime.Now.ToString("yyyyMMdd"));

				public static long GetUnixTime()
				{
					return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				}
			}
		}
	}
}
