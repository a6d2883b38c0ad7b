using System;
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
			// The argument's '.' is swapped for ',' before parsing, so the value parses as
			// intended only under a culture whose decimal separator is a comma.
			if(args.Length > 1) max_speed = float.Parse(args[1].Replace('.', ','));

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

			// The pilot sets the controls before raketa.Update, so each cycle acts on the state
			// read in the previous one; the loop polls about every 50 ms.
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
