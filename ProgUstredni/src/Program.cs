/*
 * Fetches a fixed local address over and over and prints each reply, waiting for Enter between
 * requests.
 */
using System;

namespace ProgUstredni
{
	class Program
	{
		private static void Main(string[] args)
		{
			Console.WriteLine("HTTP:");
			string baseUrl = "http://127.0.0.1:8000/";
			while (true)
			{
				string resp = Http.Get(baseUrl);
				Console.WriteLine(resp);
				Console.ReadLine();
			}
		}
	}
}
