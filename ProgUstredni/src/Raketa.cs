/*
 * Holds a client-side copy of one rocket's state, kept on a server reached by hostname. Start must
 * be called once before Update. Each server reply passes through setStav, which turns the
 * line-based text into the public fields.
 */
using System;
using System.Globalization;

namespace ProgUstredni
{
	public class Raketa
	{
		public float X, Y, Vx, Vy, Palivo;
		private string hostname;
		/// <summary>
		/// -1 means no id has been assigned yet. The first parsed reply supplies the id, and L, R
		/// and W are read only at that point.
		/// </summary>
		public int id = -1;
		private bool running = false;
		public bool Nahoru = false;
		public bool Doleva = false;
		public bool Doprava = false;
		public bool konec = false;
		public bool zdar = false;
		public float L, R, W;

		public Raketa(string hostname)
		{
			this.hostname = hostname;
		}
		public string Start()
		{
			if (!running)
			{
				running = true;
				var str = Http.Get("http://" + hostname + "/start");
				setStav(str);
				return str;
			}
			else
				throw new Exception("Already started");
		}
		public string Update()
		{
			if (running)
			{
				// Each steering flag is sent as 1 or 0.
				var str = Http.Get("http://" + hostname + "/stav?id=" + id + "&nahoru=" + (Nahoru ? 1 : 0) + "&doleva=" + (Doleva ? 1 : 0) + "&doprava=" + (Doprava ? 1 : 0));
				setStav(str);
				return str;
			}
			else
				throw new Exception("Not started yet");
		}
		private void setStav(string stav)
		{
			// These two literal replies end the run; zdar separates success from a crash.
			if (stav == "Krach!")
			{
				konec = true;
				zdar = false;
			}
			else
			if (stav == "Zdar!")
			{
				konec = true;
				zdar = true;
			}
			else
			{
				var subs = stav.Replace("\r", "").Split('\n');
				int rid = int.Parse(subs[0]);

				if (id == -1)
				{
					id = rid;
					L = float.Parse(subs[4].Split(' ')[0], CultureInfo.InvariantCulture);
					R = float.Parse(subs[4].Split(' ')[1], CultureInfo.InvariantCulture);
					W = R - L;
				}

				// A reply that carries a different id leaves the position, speed and fuel
				// unchanged.
				if (id == rid)
				{
					X = float.Parse(subs[1].Split(' ')[0], CultureInfo.InvariantCulture);
					Y = float.Parse(subs[1].Split(' ')[1], CultureInfo.InvariantCulture);
					Vx = float.Parse(subs[2].Split(' ')[0], CultureInfo.InvariantCulture);
					Vy = float.Parse(subs[2].Split(' ')[1], CultureInfo.InvariantCulture);
					Palivo = float.Parse(subs[3], CultureInfo.InvariantCulture);
				}
			}
		}
	}
}
