// Stand-in for the rocket game server, which is not part of this source: a plain host that lets
// ProgUstredni and RaketaAuto run. Not part of the product; its physics figures are its own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace RaketaServer
{
	class Program
	{
		class Raketa { public float X, Y, Vx, Vy, Palivo = 1000; }

		static float L, R;
		static List<Raketa> rakety = new List<Raketa>();

		static string Dvojice(float a, float b) { return a.ToString(CultureInfo.InvariantCulture) + " " + b.ToString(CultureInfo.InvariantCulture); }

		static string Stav(int id)
		{
			Raketa r = rakety[id - 1];
			if (r.Y <= 0)
				return L <= r.X && r.X <= R && r.Vy > -10 && Math.Abs(r.Vx) < 5 ? "Zdar!" : "Krach!";
			return id + "\n" + Dvojice(r.X, r.Y) + "\n" + Dvojice(r.Vx, r.Vy) + "\n" + r.Palivo.ToString(CultureInfo.InvariantCulture) + "\n" + Dvojice(L, R);
		}

		static int Motor(Raketa r, string zapnuto)
		{
			if (zapnuto != "1" || r.Palivo <= 0) return 0;
			r.Palivo--;
			return 1;
		}

		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8000;
			float[] start = { 0, 300, 100, 200 };
			if (args.Length > 4)
				for (int i = 0; i < 4; i++) start[i] = float.Parse(args[i + 1], CultureInfo.InvariantCulture);
			L = start[2];
			R = start[3];

			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("http://127.0.0.1:" + port + "/");
			while (true)
			{
				var ctx = listener.GetContext();
				var q = ctx.Request.QueryString;
				string odpoved = null;
				int id;
				if (ctx.Request.Url.AbsolutePath == "/start")
				{
					rakety.Add(new Raketa { X = start[0], Y = start[1] });
					odpoved = Stav(rakety.Count);
				}
				else if (ctx.Request.Url.AbsolutePath == "/stav" && int.TryParse(q["id"], out id) && id >= 1 && id <= rakety.Count)
				{
					Raketa r = rakety[id - 1];
					if (r.Y > 0)
					{
						int nahoru = Motor(r, q["nahoru"]), doleva = Motor(r, q["doleva"]), doprava = Motor(r, q["doprava"]);
						r.Vx += (4 * (doprava - doleva) - 0.004f * r.Vx * Math.Abs(r.Vx)) * 0.1f;
						r.Vy += (15 * nahoru - 5 - 0.004f * r.Vy * Math.Abs(r.Vy)) * 0.1f;
						r.X += r.Vx * 0.1f;
						r.Y += r.Vy * 0.1f;
					}
					odpoved = Stav(id);
				}
				else if (ctx.Request.Url.AbsolutePath == "/")
				{
					odpoved = rakety.Count.ToString();
					for (int i = 1; i <= rakety.Count; i++) odpoved += "\n" + Stav(i);
				}
				else
					ctx.Response.StatusCode = 404;
				byte[] data = Encoding.UTF8.GetBytes(odpoved ?? "");
				ctx.Response.OutputStream.Write(data, 0, data.Length);
				ctx.Response.Close();
			}
		}
	}
}
