/*
 * Sends a blocking GET to the given URL, lets the runtime undo gzip encoding, and returns the
 * whole response body as one string. The nested using blocks dispose the reader, the stream and
 * the response even if reading throws.
 */
using System;
using System.IO;
using System.Net;

namespace ProgUstredni
{
	public class Http
	{
		public static string Get(String url)
		{
			string result = "";
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.AutomaticDecompression = DecompressionMethods.GZip;
			using (HttpWebResponse wResponse = (HttpWebResponse)request.GetResponse())
			{
				using (Stream stream = wResponse.GetResponseStream())
				{
					using (StreamReader sReader = new StreamReader(stream))
					{
						result= sReader.ReadToEnd();
					}
				}
			}
			return result;
		}
	}
}
