/*
 * Connects a rocket to the address in the first argument, or the default, and builds a Pilot with
 * the optional speed from the second. It then runs pilot and rocket updates every 50 ms until
 * konec, reporting the result by zdar.
 */
using System;
using System.Globalization;
using System.Threading;
using ProgUstredni;

namespace RaketaAuto
{
	class Program
	{
		static void Main(string[] args)
		{
			string adresa = "127.0.0.1:8000";
			float max_speed = -1.0f;
			if(args.Length > 0) adresa = args[0];
			// The invariant culture makes a dot the decimal separator.
			if(args.Length > 1) max_speed = float.Parse(args[1], CultureInfo.InvariantCulture);

			Raketa raketa = new Raketa(adresa);
			Pilot pilot = new Pilot(raketa, max_speed);

			Console.WriteLine("Vizualizace mozna pres RaketaRucne.exe\n - pred adresu napiste 'autopilot ' <-(mezera)");
			Console.WriteLine("Pripojuji...");
			try
			{
				raketa.Start();
			}
			catch (Exception ) { Console.WriteLine("Selhalo"); Console.ReadLine(); return; }
			Console.WriteLine("Pripojeni id {0}", raketa.id);

			while (true)
			{
				pilot.Update();
				raketa.Update();
				if (raketa.konec) break;
				Thread.Sleep(50);
			}
			Console.WriteLine( raketa.zdar ? "Zdar!" : "Krach!");
			Console.ReadLine();
		}
	}
}
